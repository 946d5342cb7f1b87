/*
 * Bar styles. BlackOpaque aliases Black, value 1, so the next member, BlackTranslucent, gets value
 * 2.
 */
using System;

namespace MonoTouch.UIKit
{
	public enum UIBarStyle
	{
		Default,
		Black,
		[Obsolete ("Use UIBarStyle.Black")]
		BlackOpaque = Black,
		[Obsolete ("Use UIBarStyle.Black and set the translucency property to true")]
		BlackTranslucent
	}
}
