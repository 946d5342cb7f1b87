/*
 * Storage directions, Forward 0 and Backward 1, the same values as in the text directions.
 */
namespace MonoTouch.UIKit
{
	public enum UITextStorageDirection
	{
		Forward		= 0,
		Backward	= 1
	}
}
