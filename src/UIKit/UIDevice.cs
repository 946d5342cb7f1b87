/*
 * Battery states and device orientations, each beginning with Unknown at zero.
 */
namespace MonoTouch.UIKit
{
	public enum UIDeviceBatteryState
	{
		Unknown,
		Unplugged,
		Charging,
		Full
	}

	public enum UIDeviceOrientation
	{
		Unknown,
		Portrait,
		PortraitUpsideDown,
		LandscapeLeft,
		LandscapeRight,
		FaceUp,
		FaceDown
	}
}
