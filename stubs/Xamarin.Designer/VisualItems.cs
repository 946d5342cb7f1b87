/*
 * Small working replacement for the designer framework's stock visual items: shapes, a bubble
 * frame, a vertical box and a label. They hold their content and values; nothing is drawn.
 */
using System.Collections.Generic;
using Xwt;
using Xwt.Drawing;

namespace Xamarin.Designer.VisualItems
{
	public class CircleShape : Shape
	{
		double diameter;
		public CircleShape (double diameter) { this.diameter = diameter; }
		public override Size Size { get { return new Size (diameter, diameter); } }
		public Color FillColor { get; set; }
		public Color HighlightFillColor { get; set; }
	}

	public class ErrorTagShape : Shape
	{
		public override Size Size { get { return new Size (16, 16); } }
	}

	public class LabelVisualItem : VisualItem
	{
		public LabelVisualItem () { }
		public LabelVisualItem (string text) { Text = text; }
		public string Text { get; set; }
		public Font Font { get; set; }
	}

	public class VBoxItem : VisualItem
	{
		public double Spacing { get; set; }
		public List<VisualItem> Children { get; } = new List<VisualItem> ();
		public void PackStart (VisualItem item) { Children.Add (item); }
	}

	public class BubbleFrameItem : VisualItem
	{
		public Color BackgroundColor { get; set; }
		public double Padding { get; set; }
		public ItemAlignment ArrowPosition { get; set; }
		public VisualItem Content { get; private set; }
		public void SetContent (VisualItem content) { Content = content; }
	}
}
