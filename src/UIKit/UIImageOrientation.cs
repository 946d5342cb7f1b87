/*
 * Image orientations, the four plain ones first, then the mirrored ones.
 */
namespace MonoTouch.UIKit
{
	public enum UIImageOrientation
	{
		Up,
		Down,
		Left,
		Right,
		UpMirrored,
		DownMirrored,
		LeftMirrored,
		RightMirrored,
	}
}
