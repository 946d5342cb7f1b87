/*
 * Sets properties on a screen-edge pan gesture recognizer; after an "edges." property is set, the
 * rectEdge element keyed "edges" is removed if only its key attribute is left.
 */
using System;
using System.Xml.Linq;

namespace MonoTouch.Design.Client
{
	public class UIScreenEdgePanGestureRecognizer : SceneObjectPropertyResolver
	{
		public UIScreenEdgePanGestureRecognizer (ModelObject view, Version xcodeVersion)
			: base (view, xcodeVersion)
		{
		}

		public override void SetValue (string propertyName, string propertyValue, Action<string []> refresher)
		{
			if (propertyName.StartsWith ("edges.")){
				// Fetched before the base setter runs so the same element can be checked for
				// emptiness afterwards.
				var edges = Model.Element.ElementByKey ("edges", "rectEdge");
				base.SetValue (propertyName, propertyValue, refresher);
				if (edges.OnlyHasKeyAttribute ())
					edges.Remove ();
			} else {
				base.SetValue (propertyName, propertyValue, refresher);
			}
		}
	}
}
