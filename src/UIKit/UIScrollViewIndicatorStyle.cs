/*
 * Scroll indicator styles, with Default at zero.
 */
namespace MonoTouch.UIKit
{
	public enum UIScrollViewIndicatorStyle
	{
		Default,
		Black,
		White,
	}
}
