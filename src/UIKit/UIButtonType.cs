/*
 * Button types, with Custom as the zero value.
 */
namespace MonoTouch.UIKit
{
	public enum UIButtonType
	{
		Custom,
		RoundedRect,
		DetailDisclosure,
		InfoLight,
		InfoDark,
		ContactAdd,
	}
}
