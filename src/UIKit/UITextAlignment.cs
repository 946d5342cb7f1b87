/*
 * Text alignments, with Left at zero.
 */
namespace MonoTouch.UIKit
{
	public enum UITextAlignment 
	{
		Left,
		Center,
		Right
	}
}
