/*
 * Status bar animations, with None at zero.
 */
namespace MonoTouch.UIKit
{
	public enum UIStatusBarAnimation
	{
		None,
		Fade,
		Slide
	}
}
