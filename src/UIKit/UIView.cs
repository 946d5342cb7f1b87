/*
 * Autoresizing bit flags plus a plain content mode enum, with composite masks built by OR-ing
 * single flags.
 */
using System;

namespace MonoTouch.UIKit
{
	[Flags]
	public enum UIViewAutoresizing {
		None				= 0,

		FlexibleLeftMargin	= 1 << 0,
		FlexibleWidth		= 1 << 1,
		FlexibleRightMargin	= 1 << 2,

		FlexibleTopMargin	= 1 << 3,
		FlexibleHeight		= 1 << 4,
		FlexibleBottomMargin = 1 << 5,

		/// <summary>
		/// Margins are 1|4|8|32 = 45 and dimensions are 2|16 = 18. All is therefore 63, which
		/// covers each of the six single flags.
		/// </summary>
		FlexibleMargins = FlexibleLeftMargin|FlexibleRightMargin|FlexibleTopMargin|FlexibleBottomMargin,
		FlexibleDimensions = FlexibleWidth|FlexibleHeight,
		All = FlexibleMargins|FlexibleDimensions
	}
	public enum UIViewContentMode {
		ScaleToFill,
		ScaleAspectFit,
		ScaleAspectFill,
		Redraw,
		Center,
		Top,
		Bottom,
		Left,
		Right,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
	}
}
