/*
 * Reads and writes a simulated toolbar or tab bar as a keyed layout element whose name tells the
 * two apart. A missing element reads as None for xib models and Inferred otherwise. "nil" reads as
 * None, and any other element reads as Explicit with flags taken from its attributes and name.
 * Writing records the value in currentStyle first, and XmlName reads that field, so the name
 * XmlName reports follows the last value written.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using MonoTouch.Design.Interface;

namespace MonoTouch.Design.Client
{
	public class SimulatedToolbarMetricsResolver : StoryboardResolver<BottomBarStyleDefinition>
	{
		/// <summary>
		/// Stays null until the first update; until then XmlName reports the toolbar name.
		/// </summary>
		BottomBarStyleDefinition currentStyle;
		
		public SimulatedToolbarMetricsResolver (string propertyName)
			: base (propertyName)
		{
		}
		
		public override string XmlName {
			get {
				return currentStyle != null && currentStyle.IsTabBar ? "simulatedTabBarMetrics" : "simulatedToolbarMetrics";
			}
		}
		
		protected override IStoryboardConverter Converter {
			get {
				return new BottomBarStyleDefinitionConverter ();
			}
		}
		
		public override BottomBarStyleDefinition GetValue (ModelObject model, XElement parent, BottomBarStyleDefinition defaultValue)
		{
			var elm = parent.ElementByKey (Key);
			if (elm == null) {
				return model.IsFromXib () ? BottomBarStyleDefinition.None : BottomBarStyleDefinition.Inferred;
			}
			return base.GetValue (model, parent, defaultValue);
		}
		
		protected override BottomBarStyleDefinition GetValueFromXElement (ModelObject model, XElement e)
		{
			
			if (e.Name == "nil")
				return BottomBarStyleDefinition.None;
			// Casting a missing attribute to string gives null, so no barStyle means not black,
			// and no translucent means translucent.
			var barStyle = (string)e.Attribute ("barStyle");
			var translucent = (string)e.Attribute ("translucent");
			var name = e.Name;
			
			return new BottomBarStyleDefinition () {
				Type = BottomBarStyleDefinition.StyleType.Explicit,
				IsBlack = barStyle == "black",
				IsTranslucent = translucent != "NO",
				IsTabBar = name == "simulatedTabBarMetrics"
			};
		}
		
		protected override void InternalUpdateElementWithValue (ModelObject model, XElement e, BottomBarStyleDefinition value)
		{
			// Stored before the element is renamed so that XmlName agrees with the name written
			// below.
			currentStyle = value;
			switch (value.Type) {
			// A xib drops the element for None, while other models keep a nil element with
			// barStyle cleared.
			case BottomBarStyleDefinition.StyleType.None:
				if (model.IsFromXib ())
					e.Remove ();	
				else {
					e.Name = "nil";
					e.SetAttributeValue ("barStyle", null);
				}
				break;
			case BottomBarStyleDefinition.StyleType.Inferred:
				e.Remove ();	
				break;
			// Example: IsTabBar and IsBlack true with IsTranslucent false write a
			// simulatedTabBarMetrics element with barStyle="black" and translucent="NO".
			default:
				e.Name = value.IsTabBar ? "simulatedTabBarMetrics" : "simulatedToolbarMetrics";
				e.SetAttributeValue ("barStyle", value.IsBlack ?  "black" : null);
				e.SetAttributeValue ("translucent", value.IsTranslucent ?  null : "NO");
				break;
			}
		}
	}
}
