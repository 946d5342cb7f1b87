/*
 * Popover arrow directions as bit flags. Any combines the four bits to make 15, and Unknown sets
 * every bit.
 */
using System;

namespace MonoTouch.UIKit
{
	[Flags]
	public enum UIPopoverArrowDirection : uint
	{
		Up		= 1U << 0,
		Down	= 1U << 1,
		Left	= 1U << 2,
		Right	= 1U << 3,
		Any		= Up | Down | Left | Right,
		Unknown	= UInt32.MaxValue,
	}
}
