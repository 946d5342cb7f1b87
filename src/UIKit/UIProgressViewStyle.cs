/*
 * Progress view styles, with Default at zero.
 */
namespace MonoTouch.UIKit
{
	public enum UIProgressViewStyle
	{
		Default,
		Bar
	}
}
