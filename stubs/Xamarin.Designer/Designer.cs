/*
 * Small working replacement for the shared designer framework: items and their tree, the
 * session and surface bases, visual items and their placement, class descriptors, logging and
 * the native toolkit. Only the members that the iOS designer calls, plus what holds their state.
 */
using System;
using System.Collections.Generic;
using Xwt;
using Xwt.Drawing;

namespace Xamarin.Designer
{
	public interface IDesignerItem
	{
		Rectangle Allocation { get; }
	}

	public interface IClassDescriptor
	{
		string Name { get; }
		string DisplayName { get; }
		Image Icon { get; }
	}

	public class DesignerItem : IDesignerItem
	{
		List<DesignerItem> children = new List<DesignerItem> ();

		public string Id { get; set; }
		public DesignerItem Parent { get; private set; }
		public IList<DesignerItem> Children { get { return children.AsReadOnly (); } }
		public Rectangle Allocation { get; set; }
		public virtual IClassDescriptor ClassDescriptor { get; protected set; }

		public void AddChild (DesignerItem child)
		{
			child.Parent = this;
			children.Add (child);
		}

		public void RemoveChild (DesignerItem child)
		{
			if (children.Remove (child))
				child.Parent = null;
		}
	}

	public class DesignerItemEventArgs : EventArgs
	{
		public DesignerItemEventArgs (DesignerItem item) { Item = item; }
		public DesignerItem Item { get; private set; }
	}

	public class DesignerSession
	{
		public event EventHandler<DesignerItemEventArgs> ItemRemoved;

		public DesignerItem RootItem { get; protected set; }

		protected void OnItemRemoved (DesignerItem item)
		{
			if (ItemRemoved != null)
				ItemRemoved (this, new DesignerItemEventArgs (item));
		}
	}

	public class DropArea
	{
		public DropArea (IDesignerItem item, IDesignerItem neighbour)
		{
			Item = item;
			Neighbour = neighbour;
		}

		public IDesignerItem Item { get; private set; }
		public IDesignerItem Neighbour { get; private set; }
	}

	public class DesignerRenderer
	{
		public Widget EmbeddableSurface { get; } = new Canvas ();
	}

	public class DesignerSurface
	{
		List<VisualItem> visualItems = new List<VisualItem> ();

		public DesignerSession Session { get; protected set; }
		public DesignerRenderer Renderer { get; } = new DesignerRenderer ();
		public bool IgnoreKeyEvents { get; set; }
		public IList<VisualItem> VisualItems { get { return visualItems.AsReadOnly (); } }
		public Dictionary<Widget, Rectangle> ChildWidgets { get; } = new Dictionary<Widget, Rectangle> ();

		public void AddVisualItem (VisualItem item)
		{
			visualItems.Add (item);
			item.Designer = this;
			item.OnDesignerAttached ();
		}

		public void RemoveVisualItem (VisualItem item)
		{
			if (item == null || !visualItems.Remove (item))
				return;
			item.OnDesignerDetached ();
			item.Designer = null;
		}

		public void AddChild (Widget child, Rectangle rect) { ChildWidgets [child] = rect; }
		public void RemoveChild (Widget child) { ChildWidgets.Remove (child); }

		// The surface is neither scrolled nor zoomed, so world and window coordinates agree.
		public Rectangle WorldToWindowRect (Rectangle rect) { return rect; }

		// A click as the surface delivers it: only to a visible item that handles the mouse.
		public void SendClick (VisualItem item)
		{
			if (item.Visible && item.HandleMouseEvents)
				item.OnClicked ();
		}
	}

	public enum ItemAlignment { Top, CenterRight, BottomLeft }

	public class Shape
	{
		public virtual Size Size { get { return Size.Zero; } }
	}

	public class VisualItem : IDesignerItem
	{
		public DesignerSurface Designer { get; internal set; }
		public Shape Shape { get; set; }
		public bool UseScale { get; set; }
		public bool AlignToVisibleAllocation { get; set; }
		public int ZOrder { get; set; }
		public bool Visible { get; set; } = true;
		public bool HandleMouseEvents { get; set; } = true;
		public Point Position { get; set; }
		public Rectangle Allocation {
			get { var s = Shape == null ? Size.Zero : Shape.Size; return new Rectangle (Position.X, Position.Y, s.Width, s.Height); }
		}

		public void AlignTo (IDesignerItem target, ItemAlignment alignment)
		{
			AlignTo (target, alignment, Alignment.Center, Size.Zero);
		}

		// Places the item at the anchor of the target's allocation, moved by the offset.
		public void AlignTo (IDesignerItem target, ItemAlignment alignment, Alignment align, Size offset)
		{
			var r = target.Allocation;
			var x = alignment == ItemAlignment.CenterRight ? r.X + r.Width : alignment == ItemAlignment.Top ? r.X + r.Width / 2 : r.X;
			var y = alignment == ItemAlignment.CenterRight ? r.Y + r.Height / 2 : alignment == ItemAlignment.Top ? r.Y : r.Y + r.Height;
			Position = new Point (x + offset.Width, y + offset.Height);
		}

		protected internal virtual void OnDesignerAttached () { }
		protected internal virtual void OnDesignerDetached () { }
		protected virtual void OnDraw (Context ctx) { }
		protected internal virtual void OnClicked () { }
		public virtual void OnMouseEntered () { }
		public virtual void OnMouseLeft () { }
	}

	public static class LoggingService
	{
		public static void LogError (string message, params object[] args)
		{
			// A message with placeholders is formatted; otherwise the arguments follow it.
			if (args.Length > 0)
				message = message.Contains ("{0}") ? string.Format (message, args) : message + " " + string.Join (" ", args);
			Console.Error.WriteLine (message);
		}

		public static void LogWarning (string message)
		{
			Console.Error.WriteLine (message);
		}
	}

	public static class DesignerService
	{
		public static Toolkit NativeToolkit { get; } = new Toolkit ();
	}
}
