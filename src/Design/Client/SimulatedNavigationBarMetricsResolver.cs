/*
 * Reads and writes a navigation bar metric as a keyed layout element. When reading, a missing
 * element gives None for xib models and Inferred otherwise. A "nil" element gives None, and any
 * other element is parsed from its attributes. When writing, Inferred, or None on a xib, removes
 * the element, and None elsewhere becomes a nil element. An explicit style writes only the
 * attributes that differ from their defaults.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using MonoTouch.Design.Interface;

namespace MonoTouch.Design.Client
{
	public class SimulatedNavigationBarMetricsResolver : StoryboardResolver<SimulatedNavigationBarMetric>
	{
		public SimulatedNavigationBarMetricsResolver (string propertyName)
			: base (propertyName)
		{
		}
		
		public override string XmlName {
			get {
				return "simulatedNavigationBarMetrics";
			}
		}
		
		protected override IStoryboardConverter Converter {
			get {
				return new NavigationBarMetricConverter ();
			}
		}
		public override SimulatedNavigationBarMetric GetValue (ModelObject model, XElement parent, SimulatedNavigationBarMetric defaultValue)
		{
			var elm = parent.ElementByKey (Key);
			if (elm == null) {
				// The passed defaultValue is ignored for a missing element; the model's source
				// format alone picks None or Inferred.
				return model.IsFromXib () ? SimulatedNavigationBarMetric.None : SimulatedNavigationBarMetric.Inferred;
			}
			return base.GetValue (model, parent, defaultValue);
		}
		
		protected override SimulatedNavigationBarMetric GetValueFromXElement (ModelObject model, XElement e)
		{
			
			if (e.Name == "nil")
				return SimulatedNavigationBarMetric.None;
			// The writer drops prompted and translucent when they are true, so here any value
			// other than NO counts as true. Only barStyle "black" gives BlackOpaque. Example:
			// barStyle="black" translucent="NO" reads as BlackOpaque, prompted, opaque.
			return new SimulatedNavigationBarMetric () {
				HasPrompt = e.AttributeOrDefault ("prompted") != "NO",
				Style = e.AttributeOrDefault ("barStyle") == "black" ? NavigationBarStyle.BlackOpaque : NavigationBarStyle.Default,
				Translucent = e.AttributeOrDefault ("translucent") != "NO"
			};
		}
		
		protected override void InternalUpdateElementWithValue (ModelObject model, XElement e, SimulatedNavigationBarMetric value)
		{
			// Removing the element is how Inferred is stored, which matches the missing-element
			// branch of GetValue.
			if ( value.Style == NavigationBarStyle.Inferred ||
			     (value.Style == NavigationBarStyle.None && model.IsFromXib ())) {
				e.Remove ();
			} else if (value.Style == NavigationBarStyle.None) {
				e.Name = "nil";
				e.SetAttributeValue ("barStyle", null);
				e.SetAttributeValue ("prompted", null);
			} else {
				// The name is reset because the element may currently be nil. A null value removes
				// the attribute, so Default with prompt and translucency writes a bare element.
				e.Name = XmlName;
				e.SetAttributeValue ("barStyle", value.Style == NavigationBarStyle.Default ? null : "black");
				e.SetAttributeValue ("prompted", value.HasPrompt ? null : "NO");
				e.SetAttributeValue ("translucent", value.Translucent ? null : "NO");
			}
		}
	}
}
