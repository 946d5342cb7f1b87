/*
 * Cell and table options for table views. Most enums number from zero, but DataMode starts at one,
 * so Static is 2. RowAnimation runs to Middle at 6 and then jumps to Automatic at 100. CellState
 * is a flag set whose DefaultMask is zero.
 */
using System;

namespace MonoTouch.UIKit
{
	public enum UITableViewCellAccessory
	{
		None,
		DisclosureIndicator,
		DetailDisclosureButton,
		Checkmark
	}

	public enum UITableViewCellEditingStyle
	{
		None,
		Delete,
		Insert
	}

	public enum UITableViewCellSelectionStyle
	{
		None,
		Blue,
		Gray
	}

	[Flags]
	public enum UITableViewCellState
	{
		DefaultMask					= 0,
		ShowingEditControlMask		= 1 << 0,
		ShowingDeleteConfirmationMask	= 1 << 1
	}

	public enum UITableViewDataMode
	{
		Prototypes = 1,
		Static
	}

	public enum UITableViewRowAnimation
	{
		Fade,
		Right,
		Left,
		Top,
		Bottom,
		None,
		Middle,
		
		Automatic = 100,
	}

	public enum UITableViewScrollPosition
	{
		None,
		Top,
		Middle,
		Bottom
	}

	public enum UITableViewStyle
	{
		Plain,
		Grouped,
	}
}
