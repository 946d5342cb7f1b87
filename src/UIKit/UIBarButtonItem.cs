/*
 * Bar button styles and system button kinds, both numbered from zero in listed order, so inserting
 * a member shifts every later value.
 */
using System;

namespace MonoTouch.UIKit
{
	public enum UIBarButtonItemStyle
	{
		Plain,
		Bordered,
		Done
	}

	public enum UIBarButtonSystemItem
	{
		Done,
		Cancel,
		Edit,
		Save,
		Add,
		FlexibleSpace,
		FixedSpace,
		Compose,
		Reply,
		Action,
		Organize,
		Bookmarks,
		Search,
		Refresh,
		Stop,
		Camera,
		Trash,
		Play,
		Pause,
		Rewind,
		FastForward,
		Undo,
		Redo,
		PageCurl,
	}
}
