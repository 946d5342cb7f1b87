/*
 * Navigation bar styles. The metric compares None and Inferred by style alone.
 */
using MonoTouch.Design.Interface;

namespace MonoTouch.Design.Client
{
	public enum NavigationBarStyle
	{
		None,
		Inferred,
		Default,
		BlackOpaque,
		BlackTranslucent,
	}
}
