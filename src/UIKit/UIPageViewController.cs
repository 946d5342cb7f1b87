/*
 * Page view navigation directions, orientations, spine locations and transition styles, each
 * numbered from zero.
 */
namespace MonoTouch.UIKit
{
	public enum UIPageViewControllerNavigationDirection
	{
		Forward,
		Reverse
	}

	public enum UIPageViewControllerNavigationOrientation
	{
		Horizontal,
		Vertical
	}

	public enum UIPageViewControllerSpineLocation
	{
		None,
		Min,
		Mid,
		Max
	}

	public enum UIPageViewControllerTransitionStyle
	{
		PageCurl,
		Scroll
	}
}
