/*
 * Converts status bar styles to and from their stored strings; three styles use the shared iOS
 * base status-bar metric names, and the rest use their enum names.
 */
using System;

namespace MonoTouch.Design.Client
{
	public class StatusBarStyleConverter : StoryboardConverter<StatusBarStyle>
	{
		public StatusBarStyleConverter () { }

		public override StatusBarStyle ConvertBack (ModelObject model, string val)
		{
			switch (val) {
			case "None": return StatusBarStyle.None;
			case "Inferred": return StatusBarStyle.Inferred;
			case "Default": return StatusBarStyle.Default;
			default:
				// Strings not matched above fall back by prefix: "Light..." gives LightContent,
				// and anything else gives BlackOpaque.
				return val.StartsWith ("Light") ? StatusBarStyle.LightContent : StatusBarStyle.BlackOpaque;
			}
		}

		public override string ConvertTo (ModelObject model, StatusBarStyle style)
		{
			var statusBarMetrics = UISimulatedMetricsPropertyHelper.IosBaseMetrics.StatusBarMetrics;

			switch (style) {
			case StatusBarStyle.Default: return statusBarMetrics[0];
			case StatusBarStyle.LightContent: return statusBarMetrics[1];
			case StatusBarStyle.BlackOpaque: return statusBarMetrics[2];
			default: return style.ToString ();
			}
		}
	}
}
