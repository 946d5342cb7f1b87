/*
 * Interface idioms and layout directions, each starting at zero.
 */
namespace MonoTouch.UIKit
{
	public enum UIUserInterfaceIdiom
	{
		Phone,
		Pad
	}

	public enum UIUserInterfaceLayoutDirection
	{
		LeftToRight,
		RightToLeft
	}
}
