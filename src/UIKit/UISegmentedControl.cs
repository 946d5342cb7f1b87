/*
 * Segment positions, and segmented control styles with explicit values zero to three.
 */
namespace MonoTouch.UIKit
{
	public enum UISegmentedControlSegment
	{
		Any,
		Left,
		Center,
		Right,
		Alone
	}

	public enum UISegmentedControlStyle
	{
		Plain		= 0,
		Bordered	= 1,
		Bar			= 2,
		Bezeled		= 3,
	}
}
