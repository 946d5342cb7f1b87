/*
 * Modal presentation styles, with FullScreen at zero.
 */
namespace MonoTouch.UIKit
{
	public enum UIModalPresentationStyle
	{
		FullScreen,
		PageSheet,
		FormSheet,
		CurrentContext
	}
}
