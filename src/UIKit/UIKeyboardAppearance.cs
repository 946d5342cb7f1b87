/*
 * Keyboard appearances, with Default at zero.
 */
namespace MonoTouch.UIKit
{
	public enum UIKeyboardAppearance
	{
		Default,
		Alert
	}
}
