/*
 * Remote notification flags. None is zero and each kind has its own bit.
 */
using System;

namespace MonoTouch.UIKit
{
	[Flags]
	public enum UIRemoteNotificationType
	{
		None	= 0,
		
		Badge	= 1 << 0,
		Sound	= 1 << 1,
		Alert	= 1 << 2,
		
		NewsstandContentAvailability	= 1 << 3,
	}
}
