/*
 * Bar metrics for default and landscape phone layouts.
 */
namespace MonoTouch.UIKit
{
	public enum UIBarMetrics
	{
		Default,
		LandscapePhone
	}
}
