/*
 * Interface orientations with explicit values. LandscapeLeft is 4 and LandscapeRight is 3, out of
 * listed order.
 */
namespace MonoTouch.UIKit
{
	public enum UIInterfaceOrientation
	{
		Portrait				= 1,
		PortraitUpsideDown		= 2,
		LandscapeLeft			= 4,
		LandscapeRight			= 3,
	}
}
