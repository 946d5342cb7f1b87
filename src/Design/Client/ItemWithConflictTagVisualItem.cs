/*
 * Conflict badge item. While the pointer is over it, a white bubble tip with a bold title and a
 * short message is shown above it. The tip is removed on mouse leave or when the item is detached
 * from the designer.
 */
using Xamarin.Designer;
using Xamarin.Designer.VisualItems;
using Xwt.Drawing;

namespace MonoTouch.Design.Client
{
	public class ItemWithConflictTagVisualItem : Xamarin.Designer.VisualItem
	{
		BubbleFrameItem tip;

		public ItemWithConflictTagVisualItem ()
		{
			Shape = new ErrorTagShape ();
		}

		protected override void OnDesignerDetached ()
		{
			base.OnDesignerDetached ();

			if (tip != null) {
				Designer.RemoveVisualItem (tip);
				tip = null;
			}
		}

		public override void OnMouseEntered ()
		{
			base.OnMouseEntered ();

			// The tip is built anew on every hover and placed at the highest z-order so that it
			// draws above other items.
			tip = new BubbleFrameItem () {
				ZOrder = int.MaxValue,
				BackgroundColor = Colors.White,
				Padding = 4
			};

			var box = new VBoxItem {
				Spacing = 2
			};
			var font = Font.FromName ("Arial 10");
			box.PackStart (new LabelVisualItem ("Constraint Conflict") {
				Font = font.WithWeight (FontWeight.Bold)
			});
			box.PackStart (new LabelVisualItem {
				Font = font,
				Text = "This view has contraint conflicts"
			});
			tip.SetContent (box);

			Designer.AddVisualItem (tip);

			tip.AlignTo (this, ItemAlignment.Top);
			tip.ArrowPosition = ItemAlignment.BottomLeft;
		}

		public override void OnMouseLeft ()
		{
			base.OnMouseLeft ();

			Designer.RemoveVisualItem (tip);
			tip = null;
		}
	}
}
