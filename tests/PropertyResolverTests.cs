using System.Collections.Generic;
using MonoTouch.Design.Client;
using Xunit;

namespace MonoTouch.Design.Tests
{
	public class PropertyResolverTests
	{
		[Fact]
		public void BaseControllerReadsAndWritesItsProperties ()
		{
			var session = Sample.Open ();
			var vc = session.Find<ViewControllerDesignerItem> ("vc1");
			var r = new UIBaseControllerPropertyResolver (vc.Model) { Session = session };
			var refreshed = new List<string> ();

			Assert.Equal ("true", r.GetValue ("ibInspectedExtendsLayoutUnderTopBars"));
			r.SetValue ("ibInspectedExtendsLayoutUnderTopBars", "false", refreshed.AddRange);
			Assert.Equal ("false", r.GetValue ("ibInspectedExtendsLayoutUnderTopBars"));
			Assert.Equal ("true", r.GetValue ("ibInspectedExtendsLayoutUnderBottomBars"));

			Assert.Equal ("true", r.GetValue ("designatedEntryPoint"));
			Assert.Equal ("true", r.GetValue ("ibInspectedIsInStoryboard"));
			Assert.Equal ("true", r.GetValue ("ibInspectedIsNotIPadTargetRuntime"));
			Assert.Equal ("320, 568", r.GetValue ("ibInspectedFreeformSize"));
			Assert.Equal ("Translucent Black Navigation Bar", r.GetValue ("ibInspectedSimulatedTopBarMetrics"));
			Assert.Equal ("Light Content", r.GetValue ("ibInspectedSimulatedStatusBarMetrics"));

			Assert.Equal ("0", r.GetValue ("ibInspectedHasFreeformScreenSizeMetrics"));
			r.SetValue ("ibInspectedHasFreeformScreenSizeMetrics", "1", refreshed.AddRange);
			Assert.Equal ("1", r.GetValue ("ibInspectedHasFreeformScreenSizeMetrics"));

			r.SetValue ("renderAsXamCustomControl", "true", refreshed.AddRange);
			r.SetValue ("customClass", "", refreshed.AddRange);
			Assert.Null (r.GetValue ("customClass"));
			Assert.Null (r.GetValue ("renderAsXamCustomControl"));
			Assert.Equal ("false", r.GetValue ("canRenderAsXamCustomControl"));
			Assert.Contains ("renderAsXamCustomControl", refreshed);
		}

		[Fact]
		public void ScreenEdgePanReadsAndWritesItsEdges ()
		{
			var session = Sample.Open ();
			var gesture = session.Find<SceneObjectDesignerItem> ("g1");
			gesture.SetPropertyValue ("edges.left", "YES");
			Assert.Equal ("YES", gesture.GetPropertyValue ("edges.left"));
			Assert.Equal ("rectEdge", gesture.Model.Element.ElementByKey ("edges").Name);
			gesture.SetPropertyValue ("edges.left", null);
			Assert.Null (gesture.Model.Element.ElementByKey ("edges"));
		}
	}
}
