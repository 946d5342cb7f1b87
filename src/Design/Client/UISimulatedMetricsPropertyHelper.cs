/*
 * The base metrics, the status bar and the destination size, always have a value: where the
 * storyboard holds no element for one, it reads as Inferred, or None in a xib, which cannot
 * infer one. A value set to Inferred on a xib is stored as None for the same reason.
 */
using System;

namespace MonoTouch.Design.Client
{
	public static class UISimulatedMetricsPropertyHelper
	{
		public static class IosBaseMetrics
		{
			public static readonly string[] StatusBarMetrics = { "Default", "Light Content", "Black Opaque" };
		}

		static string BaseMetricKey (string propertyName)
		{
			switch (propertyName) {
			case "ibInspectedSimulatedStatusBarMetrics": return "simulatedStatusBarMetrics";
			case "ibInspectedSimulatedDestinationMetrics": return "simulatedDestinationMetrics";
			default: return null;
			}
		}

		public static string GetValue (ModelObject model, string propertyName)
		{
			var key = BaseMetricKey (propertyName);
			if (key == null || model.Element.ElementByKey (key) != null)
				return null;
			return model.IsFromXib () ? "None" : "Inferred";
		}

		public static string FilterSimulatedMetricValue (ModelObject model, string propertyName, string value)
		{
			if (BaseMetricKey (propertyName) != null && model.IsFromXib () && string.Equals (value, "Inferred", StringComparison.OrdinalIgnoreCase))
				return "None";
			return value;
		}
	}
}
