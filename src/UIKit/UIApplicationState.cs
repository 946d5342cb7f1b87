/*
 * Application states, with Active as the zero value.
 */
namespace MonoTouch.UIKit
{
	public enum UIApplicationState
	{
		Active,
		Inactive,
		Background
	}
}
