/*
 * Maps inspector property names to stored controller values in both directions. GetValue first
 * asks UISimulatedMetricsPropertyHelper. If that gives nothing, it derives the synthetic
 * "ibInspected" flags from the model's storyboard, device and extended-edge state, and otherwise
 * defers to the base resolver. SetValue filters the value through the same helper and routes
 * synthetic properties to the real stored ones. It then calls the refresher with the names of
 * dependent properties whose shown value has changed.
 */
using System;
using System.Drawing;
using Xamarin.Designer;

namespace MonoTouch.Design.Client
{
	/// <summary>
	/// All controllers can be seen as editing in the context of a storyboard,
	/// so there is a lot of overlap in IB property management.
	/// </summary>
	public class UIBaseControllerPropertyResolver : PropertyResolver
	{
		public UIBaseControllerPropertyResolver (ModelObject controller) : base (controller) { }

		/// <summary>
		/// Strips the "ibInspected" prefix and passes the rest through ToCamelCase, so that
		/// inspector-only names resolve to stored names; all other names pass through unchanged.
		/// </summary>
		protected override string GetRealPropertyName (string basePropertyName)
		{
			if (basePropertyName.StartsWith ("ibInspected")) {
				return basePropertyName.Substring ("ibInspected".Length).ToCamelCase ();
			}

			return basePropertyName;
		}

		public override string GetValue (string propertyName)
		{
			// A non-null answer from the metrics helper takes precedence over every rule below.
			string desired = UISimulatedMetricsPropertyHelper.GetValue (Model, propertyName);
			if (desired != null)
				return desired;

			if (propertyName.StartsWith ("ibInspected")) {
				string metricsPropertyName = propertyName.Substring ("ibInspected".Length);

				if (metricsPropertyName.StartsWith ("Supports"))
					return "true";
				// A name starting with "Has" gets the iPad flag, and any other name with this
				// suffix gets its negation; a model outside a storyboard counts as not iPad.
				if (metricsPropertyName.EndsWith ("IPadTargetRuntime")) {
					var isIpadTarget = Model.Storyboard != null && Model.IsFromIPad ();
					
					return metricsPropertyName.StartsWith ("Has")
						? isIpadTarget.ToDesignerString ()
						: (!isIpadTarget).ToDesignerString ();
				}
				
				// This follows the same pattern: an "IsIn" prefix reports storyboard membership,
				// and any other prefix reports its negation.
				if (metricsPropertyName.EndsWith ("Storyboard")) {
					var isInStoryboard = Model.Storyboard != null;

					return metricsPropertyName.StartsWith ("IsIn")
						? isInStoryboard.ToDesignerString ()
						: (!isInStoryboard).ToDesignerString ();
				}

				// Reads the extended-layout edge flags, defaulting to Both, and reports whether
				// the edge named by the suffix is set; a suffix other than TopBars or BottomBars
				// gives false.
				if (metricsPropertyName.StartsWith ("ExtendsLayoutUnder")) {
					var ef = Session.StoryboardResolvers.GetResolverFor<ExtendedEdgeType> ("edgesForExtendedLayout");
					var e = ef.GetValue (Model, Model.Element, ExtendedEdgeType.Both);

					return ((metricsPropertyName.EndsWith ("TopBars") && e.HasFlag (ExtendedEdgeType.Top))
					        || (metricsPropertyName.EndsWith ("BottomBars") && e.HasFlag (ExtendedEdgeType.Bottom)))
						.ToDesignerString ();
				}
			}

			if (propertyName == "designatedEntryPoint")
				return ((ProxiedViewController)Model).IsInitialViewController.ToDesignerString ();

			if (propertyName == "ibInspectedFreeformSize") {
				SizeF frame = ((ProxiedViewController)Model).DocumentFrame.Size;
				// A stored freeform size wins; otherwise the document frame is formatted as
				// "width, height".
				return (base.GetValue (propertyName) 
				        ?? string.Format ("{0}, {1}", frame.Width.ToDesignerString (), frame.Height.ToDesignerString ()));
			}

			if (propertyName == "ibInspectedHasFreeformScreenSizeMetrics") {
				// IB shows only one control for "Freeform" or "Simulate Inferred", so we
				// need to detect it here
				var dm = base.GetValue ("ibInspectedSimulatedDestinationMetrics");
				// Only the Freeform destination metric, in any letter case, yields "1".
				return string.Equals (dm, "Freeform", StringComparison.OrdinalIgnoreCase) ? "1" : "0";
			}

			if (propertyName == "canRenderAsXamCustomControl")
				return (base.GetValue ("customClass") != null).ToDesignerString ();

			return base.GetValue (propertyName);
		}

		public override void SetValue (string propertyName, string value, Action<string[]> refresher)
		{
			// Filtering happens before any routing, so every branch below sees the adjusted value.
			value = UISimulatedMetricsPropertyHelper.FilterSimulatedMetricValue (Model, propertyName, value);

			if (propertyName == "designatedEntryPoint")
				((ProxiedViewController)Model).IsInitialViewController = value.ToDesignerBool ();

			else if (propertyName.StartsWith ("ibInspectedExtendsLayoutUnder")) {
				var ef = Session.StoryboardResolvers.GetResolverFor<ExtendedEdgeType> ("edgesForExtendedLayout");
				var e = ef.GetValue (Model, Model.Element, ExtendedEdgeType.Both);
				var changed = propertyName.EndsWith ("TopBars") ? ExtendedEdgeType.Top : ExtendedEdgeType.Bottom;
				// Adds or clears only the edge named by the property and keeps the other edge as
				// read; for example, unchecking TopBars removes Top and leaves Bottom untouched.
				var final = value.ToDesignerBool () ? e | changed : e & ~changed;

				ef.UpdateElementWithValue (Model, Model.Element, final);
			}
			else if (propertyName == "ibInspectedHasFreeformScreenSizeMetrics") {
				// IB shows only one control for "Freeform" or "Simulate Inferred", so we
				// need to deal with it here. Note that since this is a base metric, even
				// if we do not currently have entries in the xml, we should still write
				// "inferred" or "none".
				value = (value == "1" ? "freeform" : (Model.IsFromXib () ? "none" : "inferred"));
				// The checkbox itself is never stored: "1" becomes freeform, and anything else
				// becomes none for xib models and inferred otherwise.
				base.SetValue ("ibInspectedSimulatedDestinationMetrics", value, refresher);
			}
			else {
				if (propertyName == "renderAsXamCustomControl" && !value.ToDesignerBool ())
					value = null;

				if (propertyName == "customClass") {
					// An empty class name is stored as absent, and clearing the class also clears
					// the custom-render flag so that it cannot outlive the class.
					if (string.IsNullOrEmpty (value))
						value = null;
					base.SetValue (propertyName, value, refresher);

					if (value == null) {
						base.SetValue ("renderAsXamCustomControl", null, refresher);
						refresher (new [] { "canRenderAsXamCustomControl", "renderAsXamCustomControl" });
					}
					else
						refresher (new [] { "canRenderAsXamCustomControl" });
				}
				else {
					base.SetValue (propertyName, value, refresher);

					// The freeform checkbox is derived from this metric, so it has to be refreshed
					// as well.
					if (propertyName == "ibInspectedSimulatedDestinationMetrics")
						refresher (new [] { "ibInspectedHasFreeformScreenSizeMetrics" });
				}
			}
		}
	}
}
