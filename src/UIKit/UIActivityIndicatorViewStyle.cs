/*
 * Activity indicator styles, WhiteLarge at zero through Gray at two.
 */
namespace MonoTouch.UIKit
{
	public enum UIActivityIndicatorViewStyle
	{
		WhiteLarge = 0,
		White = 1,
		Gray = 2,
	}
}
