/*
 * Corner flags with one bit per corner. AllCorners sets every bit of the unsigned value.
 */
using System;

namespace MonoTouch.UIKit
{
	[Flags]
	public enum UIRectCorner : uint
	{
		TopLeft		= 1U << 0,
		TopRight	= 1U << 1,
		BottomLeft	= 1U << 2,
		BottomRight	= 1U << 3,
		// All corners.
		AllCorners	= UInt32.MaxValue,
	}
}
