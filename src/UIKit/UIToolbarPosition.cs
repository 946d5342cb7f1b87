/*
 * Toolbar positions, with Any at zero.
 */
namespace MonoTouch.UIKit
{
	public enum UIToolbarPosition
	{
		Any,
		Bottom,
		Top
	}
}
