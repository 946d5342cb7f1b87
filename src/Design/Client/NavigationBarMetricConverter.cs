/*
 * Turns a navigation bar metric into a display string such as "Translucent Black Navigation Bar
 * With Prompt" and parses it back. None and Inferred map to their names and back to the shared
 * instances. Parsing is case-sensitive and checks the prefix, the suffix and the word Black.
 */
using System;
using System.Linq;
using MonoTouch.Design.Interface;

namespace MonoTouch.Design.Client
{
	public class NavigationBarMetricConverter : StoryboardConverter<SimulatedNavigationBarMetric>
	{
		public NavigationBarMetricConverter ()
		{
		}
		
		public override SimulatedNavigationBarMetric ConvertBack (ModelObject model, string val)
		{
			switch(val)
			{
				case "None":
				return SimulatedNavigationBarMetric.None;
				case "Inferred":
				return SimulatedNavigationBarMetric.Inferred;
			}
			
			// Example: "Opaque Black Navigation Bar" gives no prompt, not translucent,
			// BlackOpaque. A string that passes none of the tests gives a Default metric.
			return new SimulatedNavigationBarMetric () {
				HasPrompt = val.EndsWith ("With Prompt"),
				Translucent = val.StartsWith ("Translucent"),
				Style = val.Contains ("Black") ? NavigationBarStyle.BlackOpaque : NavigationBarStyle.Default,
			};
		}
		
		public override string ConvertTo (ModelObject model, SimulatedNavigationBarMetric metric)
		{
			switch(metric.Style)
			{
				case NavigationBarStyle.None:
				return "None";
				case NavigationBarStyle.Inferred:
				return "Inferred";
			}
			var components = new[] {
					metric.Translucent ? "Translucent" : "Opaque",
					metric.Style == NavigationBarStyle.BlackOpaque ? "Black" : null,
					"Navigation Bar",
					metric.HasPrompt ? "With Prompt" : null,
				};
			// Nulls are dropped before joining. A translucent Default bar without a prompt becomes
			// "Translucent Navigation Bar", which ConvertBack maps back to the same values.
			return String.Join (" ", components.Where (d => !String.IsNullOrEmpty (d)));
		}
	}
}
