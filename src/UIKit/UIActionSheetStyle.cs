/*
 * Action sheet styles. Automatic is -1, and BlackOpaque is 1 though listed last.
 */
namespace MonoTouch.UIKit
{
	public enum UIActionSheetStyle
	{
		Automatic = -1,
		Default = 0,
		BlackTranslucent = 2,
		BlackOpaque = 1,
	}
}
