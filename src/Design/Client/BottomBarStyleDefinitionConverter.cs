/*
 * Turns a bottom bar definition into a display string such as "Opaque Black Tab Bar" and parses it
 * back. Parsing lowercases the input first, so every match ignores case. None and Inferred come
 * from the enum name.
 */
using System;
using System.Linq;
using MonoTouch.Design.Interface;

namespace MonoTouch.Design.Client
{
	public class BottomBarStyleDefinitionConverter : StoryboardConverter<BottomBarStyleDefinition>
	{
		public BottomBarStyleDefinitionConverter ()
		{
		}
		
		public override BottomBarStyleDefinition ConvertBack (ModelObject model, string val)
		{
			// After lowercasing, "None" and "NONE" both reach the shared None instance.
			val = val.ToLowerInvariant ();
			switch(val)
			{
				case "none":
				return BottomBarStyleDefinition.None;
				case "inferred":
				return BottomBarStyleDefinition.Inferred;
			}
			
			// Each flag is a substring test. Example: "Opaque Toolbar" gives Explicit, not
			// translucent, not black, toolbar.
			return new BottomBarStyleDefinition () {
				Type = BottomBarStyleDefinition.StyleType.Explicit,
				IsTranslucent = val.Contains ("translucent"),
				IsBlack = val.Contains ("black"),
				IsTabBar = val.Contains ("tab bar"),
			};
		}
		
		public override string ConvertTo (ModelObject model, BottomBarStyleDefinition definition)
		{
			switch(definition.Type)
			{
				case BottomBarStyleDefinition.StyleType.Explicit:
					var components = new string[] {
						definition.IsTranslucent ? "Translucent" : "Opaque",
						definition.IsBlack ? "Black" : null,
						definition.IsTabBar ? "Tab Bar" : "Toolbar",
					};
					// Example: translucent, not black, tab bar gives "Translucent Tab Bar".
					return String.Join (" ", components.Where (d => d != null));
			}
			// None and Inferred become "None" and "Inferred", which ConvertBack matches after
			// lowercasing.
			return definition.Type.ToString ();
		}
		
	}
}
