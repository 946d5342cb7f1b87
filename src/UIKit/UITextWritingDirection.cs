/*
 * Writing directions: Natural is -1, LeftToRight 0 and RightToLeft 1.
 */
namespace MonoTouch.UIKit
{
	public enum UITextWritingDirection
	{
		Natural		= -1,
		LeftToRight	= 0,
		RightToLeft	= 1
	}
}
