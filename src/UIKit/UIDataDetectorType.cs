/*
 * Bit flags for data detector kinds; All sets every bit of the uint.
 */
using System;

namespace MonoTouch.UIKit
{
	[Flags]
	public enum UIDataDetectorType : uint
	{
		PhoneNumber = 1 << 0,
		Link		= 1 << 1,
		Address		= 1 << 2,
		CalendarEvent = 1 << 3,
		
		None = 0,
		All = UInt32.MaxValue
	}
}
