/*
 * Swipe directions as bit flags, so one value can combine several directions.
 */
using System;

namespace MonoTouch.UIKit
{
	[Flags]
	public enum UISwipeGestureRecognizerDirection
	{
		Right = 1 << 0,
		Left = 1 << 1,
		Up = 1 << 2,
		Down = 1 << 3
	}
}
