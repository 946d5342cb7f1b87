/*
 * Tab bar item positioning and system tab items, each numbered implicitly from zero.
 */
namespace MonoTouch.UIKit
{
	public enum UITabBarItemPositioning
	{
		Automatic,
		Fill,
		Centered
	}

	public enum UITabBarSystemItem
	{
		More,
		Favorites,
		Featured,
		TopRated,
		Recents,
		Contacts,
		History,
		Bookmarks,
		Search,
		Downloads,
		MostRecent,
		MostViewed,
	}
}
