/*
 * Touch phases in order, with Began at zero.
 */
namespace MonoTouch.UIKit
{
	public enum UITouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Cancelled
	}
}
