/*
 * Status bar styles, with None and Inferred before the explicit ones.
 */
namespace MonoTouch.Design.Client
{
	public enum StatusBarStyle
	{
		None,
		Inferred,
		Default,
		BlackOpaque,
		BlackTranslucent,
		LightContent,
	}
}
