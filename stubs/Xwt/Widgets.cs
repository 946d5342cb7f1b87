/*
 * Stand-in for the Xwt toolkit's widgets, windows, drag and application types. Widgets hold
 * their values and children; nothing is shown. Input reaches a widget through its public On*
 * methods, as the toolkit's backend would deliver it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xwt.Drawing;

namespace Xwt
{
	public enum Alignment { Start, Center, End }
	public enum Key { Return, Escape, Tab }
	public enum WrapMode { None, Word }
	public enum AttachOptions { Expand = 1, Fill = 2, Shrink = 4 }
	public enum DragDropAction { None, Move }

	public class KeyEventArgs : EventArgs
	{
		public KeyEventArgs (Key key) { Key = key; }
		public Key Key { get; private set; }
	}

	public class Toolkit
	{
		public void Invoke (Action action) { action (); }
		// There is one toolkit, so every object belongs to it.
		public void ValidateObject (object obj) { }
	}

	public class WidgetSurface
	{
		public Toolkit ToolkitEngine { get; } = new Toolkit ();
	}

	public class Widget : IDisposable
	{
		public event EventHandler<KeyEventArgs> KeyReleased;
		public event EventHandler LostFocus;

		public double MinWidth { get; set; }
		public double MinHeight { get; set; }
		public double Margin { get; set; }
		public Font Font { get; set; }
		public bool HasFocus { get; private set; }
		public Rectangle Bounds { get; set; }
		public WidgetSurface Surface { get; } = new WidgetSurface ();
		public bool IsDisposed { get; private set; }

		public void SetFocus () { HasFocus = true; }
		/// <summary>
		/// Does nothing here; in Xwt it schedules a redraw of the widget.
		/// </summary>
		public void QueueDraw () { }

		public void OnKeyReleased (KeyEventArgs args)
		{
			if (KeyReleased != null)
				KeyReleased (this, args);
		}

		public void OnLostFocus ()
		{
			HasFocus = false;
			if (LostFocus != null)
				LostFocus (this, EventArgs.Empty);
		}

		public void Dispose () { IsDisposed = true; }
	}

	public class TextEntry : Widget
	{
		public string Text { get; set; }
		public Alignment TextAlignment { get; set; }
		public bool MultiLine { get; set; }
		public bool ShowFrame { get; set; }
	}

	public class Label : Widget
	{
		public Label () { }
		public Label (string text) { Text = text; }
		public string Text { get; set; }
		public string Markup { get; set; }
		public WrapMode Wrap { get; set; }
	}

	public class ImageView : Widget
	{
		public ImageView (Image image) { Image = image; }
		public Image Image { get; private set; }
	}

	public class Box : Widget
	{
		public List<Widget> Children { get; } = new List<Widget> ();
		public void PackStart (Widget widget, bool expand = false) { Children.Add (widget); }
	}

	public class VBox : Box { }
	public class HBox : Box { }

	public class Table : Widget
	{
		public List<Widget> Children { get; } = new List<Widget> ();
		public void Attach (Widget widget, int left, int right, int top, int bottom) { Children.Add (widget); }
		public void Attach (Widget widget, int left, int right, int top, int bottom, AttachOptions xOptions, AttachOptions yOptions) { Children.Add (widget); }
	}

	public class Canvas : Widget
	{
		protected virtual void OnDraw (Context ctx, Rectangle dirtyRect) { }
	}

	public class ScrollView : Widget { }

	public interface IDataField { }
	public class DataField<T> : IDataField { }

	public class ListStore
	{
		List<Dictionary<IDataField, object>> rows = new List<Dictionary<IDataField, object>> ();
		public ListStore (params IDataField[] fields) { }
		public int RowCount { get { return rows.Count; } }
		public int AddRow () { rows.Add (new Dictionary<IDataField, object> ()); return rows.Count - 1; }
		public void SetValue<T> (int row, IDataField field, T value) { rows [row] [field] = value; }
		public T GetValue<T> (int row, IDataField field) { return (T) rows [row] [field]; }
	}

	public class CellView { }
	public class TextCellView : CellView { public TextCellView (IDataField field) { } }

	public class ListViewRowEventArgs : EventArgs
	{
		public ListViewRowEventArgs (int row) { RowIndex = row; }
		public int RowIndex { get; private set; }
	}

	public class ListBox : Widget
	{
		public event EventHandler<ListViewRowEventArgs> RowActivated;
		public ListStore DataSource { get; set; }
		public List<CellView> Views { get; } = new List<CellView> ();

		public void OnRowActivated (int row)
		{
			if (RowActivated != null)
				RowActivated (this, new ListViewRowEventArgs (row));
		}
	}

	public class WindowFrame : IDisposable
	{
		public Rectangle ScreenBounds { get; set; }
		public bool Visible { get; private set; }
		public bool IsDisposed { get; private set; }
		public void Show () { Visible = true; }
		public void Dispose () { Visible = false; IsDisposed = true; }
	}

	public class Window : WindowFrame
	{
		public bool Decorated { get; set; }
		public bool ShowInTaskbar { get; set; }
		public double Padding { get; set; }
		public Widget Content { get; set; }
	}

	public class Popover : IDisposable
	{
		public enum Position { Top, Bottom }

		public Popover (Widget content) { Content = content; }
		public Widget Content { get; private set; }
		public bool Visible { get; private set; }
		/// <summary>
		/// Only marks the popover visible; Xwt shows it beside the reference widget.
		/// </summary>
		public void Show (Position arrowPosition, Widget referenceWidget, Rectangle positionRect) { Visible = true; }
		public void Dispose () { Visible = false; }
	}

	public static class Desktop
	{
		public static Point MouseLocation { get; set; }
	}

	public abstract class TreePosition { }

	public class DragFinishedEventArgs : EventArgs
	{
		public DragFinishedEventArgs (bool deleteSource) { DeleteSource = deleteSource; }
		public bool DeleteSource { get; private set; }
	}

	public class DragOverEventArgs : EventArgs
	{
		public DragDropAction AllowedAction { get; set; }
	}

	public class DragEventArgs : EventArgs
	{
		public bool Success { get; set; }
	}

	public class DragStartedEventArgs : EventArgs { }

	public class DragOperation
	{
		public event EventHandler<DragFinishedEventArgs> Finished;
		public Image Image { get; private set; }

		public void SetDragImage (Image image, double hotX, double hotY) { Image = image; }

		public void OnFinished (bool deleteSource)
		{
			if (Finished != null)
				Finished (this, new DragFinishedEventArgs (deleteSource));
		}
	}

	public static class Application
	{
		// Runs continuations at once on the calling thread, as a UI loop that is never busy would.
		class InlineScheduler : TaskScheduler
		{
			protected override void QueueTask (Task task) { TryExecuteTask (task); }
			protected override bool TryExecuteTaskInline (Task task, bool queued) { return TryExecuteTask (task); }
			protected override IEnumerable<Task> GetScheduledTasks () { return new Task [0]; }
		}

		public static TaskScheduler UITaskScheduler { get; } = new InlineScheduler ();

		// Calls the function every interval until it returns false.
		public static void TimeoutInvoke (TimeSpan interval, Func<bool> function)
		{
			Timer timer = null;
			// The function runs on thread-pool timer threads, and calls may overlap when one
			// outlasts the interval, unlike Xwt, which calls it on the UI thread and returns an
			// IDisposable to stop it.
			timer = new Timer (_ => {
				if (!function ())
					timer.Dispose ();
			}, null, interval, interval);
		}
	}
}
