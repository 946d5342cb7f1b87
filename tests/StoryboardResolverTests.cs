using System;
using System.ComponentModel;
using System.Xml.Linq;
using MonoTouch.Design.Client;
using Xunit;

namespace MonoTouch.Design.Tests
{
	public class StoryboardResolverTests
	{
		static ModelObject Model (string inner, string type = "Storyboard.XIB")
		{
			var doc = XElement.Parse ("<document type=\"com.apple.InterfaceBuilder3.CocoaTouch." + type + "\"><viewController id=\"vc\">" + inner + "</viewController></document>");
			return new ModelObject (doc.Element ("viewController"));
		}

		[Fact]
		public void NavigationBarMetricResolvesAndConverts ()
		{
			var m = Model ("<simulatedNavigationBarMetrics key=\"top\" barStyle=\"black\" prompted=\"NO\"/>");
			var r = new SimulatedNavigationBarMetricsResolver ("top");
			var v = r.GetValue (m, m.Element, null);
			Assert.Equal (new SimulatedNavigationBarMetric { Style = NavigationBarStyle.BlackOpaque, Translucent = true }, v);
			var c = new NavigationBarMetricConverter ();
			Assert.Equal ("Translucent Black Navigation Bar", c.ConvertTo (m, v));
			Assert.Equal (v, c.ConvertBack (m, "Translucent Black Navigation Bar"));
			Assert.Same (SimulatedNavigationBarMetric.None, c.ConvertBack (m, "None"));
			Assert.Same (SimulatedNavigationBarMetric.Inferred, c.ConvertBack (m, "Inferred"));
			Assert.Equal (new SimulatedNavigationBarMetric { Style = NavigationBarStyle.Default }, c.ConvertBack (m, "garbage"));

			r.UpdateElementWithValue (m, m.Element, SimulatedNavigationBarMetric.None);
			Assert.Equal ("nil", m.Element.ElementByKey ("top").Name);
			Assert.Same (SimulatedNavigationBarMetric.None, r.GetValue (m, m.Element, null));
			r.UpdateElementWithValue (m, m.Element, SimulatedNavigationBarMetric.Inferred);
			Assert.Same (SimulatedNavigationBarMetric.Inferred, r.GetValue (m, m.Element, null));
			var xib = Model ("", "XIB");
			Assert.Same (SimulatedNavigationBarMetric.None, r.GetValue (xib, xib.Element, null));
		}

		[Fact]
		public void ToolbarAndTabBarMetricsResolveAndConvert ()
		{
			var m = Model ("");
			var r = new SimulatedToolbarMetricsResolver ("bottom");
			Assert.Same (BottomBarStyleDefinition.Inferred, r.GetValue (m, m.Element, null));
			var tab = new BottomBarStyleDefinition { IsTabBar = true, IsBlack = true };
			r.UpdateElementWithValue (m, m.Element, tab);
			var e = m.Element.ElementByKey ("bottom");
			Assert.Equal ("simulatedTabBarMetrics", e.Name);
			Assert.Equal ("NO", (string) e.Attribute ("translucent"));
			Assert.Equal ("simulatedTabBarMetrics", r.XmlName);
			Assert.Equal (tab, r.GetValue (m, m.Element, null));
			var c = new BottomBarStyleDefinitionConverter ();
			Assert.Equal ("Opaque Black Tab Bar", c.ConvertTo (m, tab));
			Assert.Equal (tab, c.ConvertBack (m, "OPAQUE BLACK TAB BAR"));
			Assert.Same (BottomBarStyleDefinition.None, c.ConvertBack (m, "NONE"));
		}

		[Fact]
		public void StatusBarStyleConverts ()
		{
			var c = new StatusBarStyleConverter ();
			Assert.Equal ("Light Content", c.ConvertTo (null, StatusBarStyle.LightContent));
			Assert.Equal (StatusBarStyle.LightContent, c.ConvertBack (null, "Light Content"));
			Assert.Equal (StatusBarStyle.BlackOpaque, c.ConvertBack (null, c.ConvertTo (null, StatusBarStyle.BlackOpaque)));
			Assert.Equal ("Inferred", c.ConvertTo (null, StatusBarStyle.Inferred));
		}

		[Fact]
		public void InterfaceSizeConvertsThroughTypeDescriptor ()
		{
			var c = TypeDescriptor.GetConverter (typeof (InterfaceSize));
			Assert.Equal ("Retina 4 Full Screen", c.ConvertToString (InterfaceSize.Retina4));
			Assert.Equal (InterfaceSize.Retina4, c.ConvertFromString ("Retina 4 Full Screen"));
			Assert.Equal (InterfaceSize.Freeform, c.ConvertFromString ("FREEFORM"));
			foreach (InterfaceSize size in Enum.GetValues (typeof (InterfaceSize)))
				if (size != InterfaceSize.None)
					Assert.Equal (size, c.ConvertFromString (c.ConvertToString (size)));
		}

		[Fact]
		public void ContentStretchReadsRectOrDefault ()
		{
			var r = new ContentStretchResolver ("contentStretch");
			var m = Model ("<rect key=\"contentStretch\" x=\"0.5\" y=\"0\" width=\"0.25\" height=\"1\"/>");
			Assert.Equal (new [] { 0.5f, 0f, 0.25f, 1f }, r.GetValue (m, m.Element, null));
			Assert.Equal (new [] { 0f, 0f, 1f, 1f }, r.GetValue (m, new XElement ("view"), null));
		}

		[Fact]
		public void BaseMetricsAreNeverMissing ()
		{
			var xib = Model ("", "XIB");
			Assert.Equal ("None", UISimulatedMetricsPropertyHelper.GetValue (xib, "ibInspectedSimulatedStatusBarMetrics"));
			Assert.Equal ("None", UISimulatedMetricsPropertyHelper.FilterSimulatedMetricValue (xib, "ibInspectedSimulatedStatusBarMetrics", "Inferred"));
			Assert.Equal ("Inferred", UISimulatedMetricsPropertyHelper.GetValue (Model (""), "ibInspectedSimulatedDestinationMetrics"));
			Assert.Null (UISimulatedMetricsPropertyHelper.GetValue (Model ("<simulatedStatusBarMetrics key=\"simulatedStatusBarMetrics\"/>"), "ibInspectedSimulatedStatusBarMetrics"));
		}
	}
}
