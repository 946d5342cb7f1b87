/*
 * Text directions: Forward and Backward first, then four directions starting at value 2.
 */
namespace MonoTouch.UIKit
{
	public enum UITextDirection
	{
		Forward,
		Backward,
		Right,
		Left,
		Up,
		Down
	}
}
