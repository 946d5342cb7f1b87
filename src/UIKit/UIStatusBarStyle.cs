/*
 * Plain enum of three status bar styles, valued 0, 1 and 2.
 */
namespace MonoTouch.UIKit
{
	public enum UIStatusBarStyle {
		Default,
		BlackTranslucent,
		BlackOpaque
	}
}
