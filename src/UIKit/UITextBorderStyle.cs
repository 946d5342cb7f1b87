/*
 * Text border styles, with None at zero.
 */
namespace MonoTouch.UIKit
{
	public enum UITextBorderStyle
	{
		None,
		Line,
		Bezel,
		RoundedRect
	}
}
