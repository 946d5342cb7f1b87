/*
 * Search bar icon kinds, with Search at zero.
 */
namespace MonoTouch.UIKit
{
	public enum UISearchBarIcon
	{
		Search,
		Clear,
		Bookmark,
		ResultsList
	}
}
