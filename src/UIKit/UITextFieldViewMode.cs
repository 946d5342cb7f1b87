/*
 * Text field view modes, from Never at zero to Always at three.
 */
namespace MonoTouch.UIKit
{
	public enum UITextFieldViewMode
	{
		Never,
		WhileEditing,
		UnlessEditing,
		Always,
	}
}
