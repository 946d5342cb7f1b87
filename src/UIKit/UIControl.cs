/*
 * Content alignments, each enum with Center at zero.
 */
namespace MonoTouch.UIKit
{
	public enum UIControlContentHorizontalAlignment
	{
		Center,
		Left,
		Right,
		Fill
	}

	public enum UIControlContentVerticalAlignment
	{
		Center,
		Top,
		Bottom,
		Fill
	}
}
