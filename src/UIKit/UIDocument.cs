/*
 * Document change kinds, save operations, and a set of document state flags. The states are
 * distinct powers of two that combine, and Normal is zero.
 */
using System;

namespace MonoTouch.UIKit
{
	public enum UIDocumentChangeKind
	{
		Done,
		Undone,
		Redone,
		Cleared
	}

	public enum UIDocumentSaveOperation
	{
		ForCreating,
		ForOverwriting
	}

	[Flags]
	public enum UIDocumentState : int
	{
		Normal          = 0,
		Closed          = 1,
		InConflict      = 2,
		SavingError     = 4,
		EditingDisabled = 8
	}
}
