using System;
using System.Linq;
using System.Threading;
using MonoDevelop.IPhone.Designer;
using MonoTouch.Design.Client;
using Xamarin.Designer;
using Xamarin.Designer.VisualItems;
using Xwt;
using Xwt.Drawing;
using Xunit;

namespace MonoTouch.Design.Tests
{
	public class DesignerTests
	{
		[Fact]
		public void OutlinePanelShowsTheSessionTree ()
		{
			var session = Sample.Open ();
			var panel = new IPhoneDesignerOutlinePanel ();
			panel.Load (session);

			Assert.Equal (2, panel.Nodes.Count);
			var vc = panel.Nodes [0];
			Assert.Equal ("MainController", vc.Label);
			Assert.Equal ("First Responder", Assert.Single (panel.Nodes [1].Children).Label);
			Assert.Equal (new [] { "UIView", "First Responder", "Exit", "UIScreenEdgePanGestureRecognizer" }, vc.Children.Select (n => n.Label));
			var view = vc.Children [0];
			Assert.Equal (new [] { "Go", "UIStackView", "Constraint" }, view.Children.Select (n => n.Label));
			Assert.All (new [] { vc, view, view.Children [2] }, n => Assert.Equal (new Size (24, 24), n.Icon.Size));

			session.DeleteItem (session.Find<IPhoneDesignerItem> ("vc1"));
			Assert.Equal ("shopRef", Assert.Single (panel.Nodes).Item.Id);
			Assert.Equal ("s2", Assert.Single (session.RootItem.Children).Id);
			Assert.Equal ("s2", (string) Assert.Single (session.Document.Root.Descendants ("scene")).Attribute ("sceneID"));

			var other = Sample.Open ();
			panel.Load (other);
			Assert.Equal (2, panel.Nodes.Count);
			session.DeleteItem (session.Find<IPhoneDesignerItem> ("shopRef"));
			Assert.Equal (2, panel.Nodes.Count);

			var over = new DragOverEventArgs ();
			var drop = new DragEventArgs ();
			panel.SendDragOver (over);
			panel.SendDragDrop (drop);
			Assert.Equal (DragDropAction.None, over.AllowedAction);
			Assert.False (drop.Success);
		}

		[Fact]
		public void ExceptionCalloutShowsTheModelError ()
		{
			var session = Sample.Open ();
			var surface = new IPhoneDesignerSurface (session);
			var button = session.Find<IPhoneDesignerItem> ("b1");
			var callout = new ExceptionCallout (button);
			Assert.False (callout.Visible);

			button.Model.Error = new ExceptionInfo { ClassName = "NSException", Message = "boom", Frames = new [] { new StackFrameInfo { Details = "at Main" } } };
			callout.Refresh ();
			surface.AddVisualItem (callout);
			surface.SendClick (callout);
			var table = (Table) ((HBox) IPhoneDesignerService.Instance.Popover.Content).Children [0];
			Assert.Contains ("<b>NSException</b>", table.Children.OfType<Label> ().First ().Markup);
			Assert.Equal (new Size (32, 32), table.Children.OfType<ImageView> ().Single ().Image.Size);
			Assert.Equal (1, table.Children.OfType<ListBox> ().Single ().DataSource.RowCount);

			session.DeleteItem (button);
			Assert.Empty (surface.VisualItems);
		}

		class DragOp : IPhoneDesignerDragOperation
		{
			public DragOp (DragOperation drag) : base (drag) { }
		}

		static Image Image (double w, double h)
		{
			return new ImageBuilder (w, h).ToBitmap ();
		}

		[Fact]
		public void DragImageFollowsThePointerAndReturnsOnFailure ()
		{
			var drag = new DragOperation ();
			var op = new DragOp (drag);
			Assert.Same (ImageUtil.TransparentImage, drag.Image);
			Desktop.MouseLocation = new Point (500, 500);
			var frame = new Rectangle (1, 2, 100, 50);
			op.SetDragImage (Image (100, 50), frame);
			op.ShowDragImage ();
			Assert.Throws<InvalidOperationException> (() => op.SetDragImage (Image (0, 0)));

			op.SetDragImage (Image (200, 100), animated: true);
			var bounds = Rectangle.Zero;
			for (int i = 0; i < 200 && bounds.Width != 200; i++) {
				Thread.Sleep (20);
				bounds = WindowBounds (op);
			}
			Assert.Equal (new Rectangle (400, 450, 200, 100), bounds);

			drag.OnFinished (false);
			Thread.Sleep (50);
			Assert.Equal (frame, WindowBounds (op));
			op.HideDragImage ();
		}

		static Rectangle WindowBounds (IPhoneDesignerDragOperation op)
		{
			var window = (WindowFrame) typeof (IPhoneDesignerDragOperation).GetField ("window", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue (op);
			return window.ScreenBounds;
		}

		[Fact]
		public void ConflictTagShowsATipWhileHovered ()
		{
			var surface = new IPhoneDesignerSurface (Sample.Open ());
			var tag = new ItemWithConflictTagVisualItem ();
			surface.AddVisualItem (tag);
			tag.OnMouseEntered ();
			var tip = surface.VisualItems.OfType<BubbleFrameItem> ().Single ();
			Assert.Equal ("Constraint Conflict", ((LabelVisualItem) ((VBoxItem) tip.Content).Children [0]).Text);
			tag.OnMouseLeft ();
			Assert.Equal (new VisualItem [] { tag }, surface.VisualItems);
			tag.OnMouseEntered ();
			surface.RemoveVisualItem (tag);
			Assert.Empty (surface.VisualItems);
		}

		[Fact]
		public void StackViewOffersReorderDropAreas ()
		{
			var session = Sample.Open ();
			var stack = session.Find<ViewDesignerItem> ("st1");
			Assert.IsType<ReorderableChildrenDesignerItem> (stack);
			var l1 = session.Find<ViewDesignerItem> ("l1");
			var l2 = session.Find<ViewDesignerItem> ("l2");
			l1.Allocation = new Rectangle (0, 0, 200, 20);
			var areas = stack.GatherReorderDropAreas (l1.Model).Select (a => Tuple.Create (a.Item, a.Neighbour)).ToArray ();
			Assert.Equal (new [] { Tuple.Create<IDesignerItem, IDesignerItem> (l1, stack), Tuple.Create<IDesignerItem, IDesignerItem> (l2, l1), Tuple.Create<IDesignerItem, IDesignerItem> (l2, stack) }, areas);
			Assert.Empty (session.Find<ViewDesignerItem> ("v1").GatherReorderDropAreas (l1.Model));
		}

		[Fact]
		public void SceneObjectsHaveNamesFlagsAndDockImages ()
		{
			var session = Sample.Open ();
			var responder = session.Find<SceneObjectDesignerItem> ("fr1");
			Assert.Equal ("First Responder", responder.DisplayName);
			Assert.False (responder.CanCopy);
			Assert.False (responder.CanDelete);
			responder.DockFrame = new Rectangle (0, 0, 8, 4);
			Assert.Equal (new Size (4, 4), responder.DockImage.Size);
			Assert.Equal ("NSObject", responder.ClassDescriptor.Name);
			var exit = session.Find<SceneObjectDesignerItem> ("ex1");
			Assert.Equal ("Exit", exit.DisplayName);
			Assert.True (exit.CanDelete);
			Assert.Null (exit.ClassDescriptor);
		}

		[Fact]
		public void ScaledImageScalesFromItsBaseSize ()
		{
			ScaledImage scaled = Image (20, 10);
			Assert.Equal (new Size (40, 30), scaled.Scale (2, 3).Size);
			Assert.Equal (new Size (20, 10), ((Image) scaled).Size);
			Assert.Throws<InvalidCastException> (() => { ScaledImage s = Image (0, 0); });
		}

		[Fact]
		public void WidgetQuirksCallTheInstalledDisablers ()
		{
			var widget = new ScrollView ();
			WidgetQuirks.DisableOverscroll (widget);
			Widget seen = null;
			WidgetQuirks.Initialize (w => seen = w, s => seen = s);
			WidgetQuirks.DisableWidgetScrolling (widget);
			Assert.Same (widget, seen);
			WidgetQuirks.Initialize (null, null);
			seen = null;
			WidgetQuirks.DisableOverscroll (widget);
			Assert.Null (seen);
		}
	}
}
