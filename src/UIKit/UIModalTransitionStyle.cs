/*
 * Modal transition styles, with CoverVertical at zero.
 */
namespace MonoTouch.UIKit
{
	public enum UIModalTransitionStyle
	{
		CoverVertical,
		FlipHorizontal,
		CrossDissolve,
		PartialCurl
	}
}
