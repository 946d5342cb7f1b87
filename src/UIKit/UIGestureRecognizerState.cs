/*
 * Gesture recognizer states. Recognized aliases Ended, both with value 3.
 */
namespace MonoTouch.UIKit
{
	public enum UIGestureRecognizerState
	{
		Possible,
		Began,
		Changed,
		Ended,
		Cancelled,
		Failed,
		Recognized = Ended
	}
}
