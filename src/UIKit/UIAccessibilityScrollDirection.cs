/*
 * Accessibility scroll directions counted from one, so Right is 1 and Down is 4.
 */
namespace MonoTouch.UIKit
{
	public enum UIAccessibilityScrollDirection
	{
		Right = 1,
		Left,
		Up,
		Down
	}
}
