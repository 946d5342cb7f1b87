/*
 * Holds two callbacks, stored by Initialize in static fields, for turning off widget scrolling and
 * scroll view overscroll. Before Initialize, or after it is given null, the Disable calls do
 * nothing. A later Initialize replaces both callbacks.
 */
using System;
using Xwt;

using SD = System.Drawing;

namespace MonoTouch.Design.Client
{
	public class WidgetQuirks{
		static Action<Widget> internalScrollDisabler;
		static Action<ScrollView> internalOverscrollDisabler;
		
		public static void Initialize(Action<Widget> scrollDisabler, Action<ScrollView> overscrollDisabler)
		{
			internalScrollDisabler = scrollDisabler;
			internalOverscrollDisabler = overscrollDisabler;
		}
		
		
		public static void DisableWidgetScrolling (Widget widget)
		{
			if (internalScrollDisabler != null)
				internalScrollDisabler (widget);
		}
		
		public static void DisableOverscroll (ScrollView scrollView)
		{
			if (internalOverscrollDisabler != null)
				internalOverscrollDisabler (scrollView);
		}
	}
}
