/*
 * Puts a dark red circular badge near a designer item and shows it only while the item's model
 * carries an error. Clicking the badge builds a popover listing the exception's class name, its
 * message and its stack frames, and activating a frame opens that file at that line. The popover
 * content is cached until Refresh clears it, so Refresh must be called whenever the model's error
 * changes. While attached to a designer, the callout listens for item removal and takes itself off
 * the surface when its own item goes away.
 */
using System;
using System.Linq;
using MonoTouch.Design.Client.Resources;
using Xamarin.Designer;
using Xamarin.Designer.VisualItems;
using Xwt;
using Xwt.Drawing;

namespace MonoTouch.Design.Client
{
	public class ExceptionCallout : VisualItem
	{
		private const double DIAMETER = 20;
		private Widget popoverContent;

		public ExceptionCallout (IPhoneDesignerItem item)
		{
			this.Item = item;
			this.UseScale = true;
			this.AlignToVisibleAllocation = true;
			
			this.Shape = new CircleShape (DIAMETER) {
				FillColor = Colors.DarkRed,
				HighlightFillColor = Colors.DarkRed.WithIncreasedLight (0.1),
			};
			
			// The offset is -(20 + 7) = -27 on both axes, which moves the badge up and left from
			// the item's center-right point.
			this.AlignTo (item, ItemAlignment.CenterRight, Alignment.Center, new Size (-DIAMETER-(DIAMETER*.35), -DIAMETER-(DIAMETER*.35)));
			
			// Sets the initial visibility and click handling from any error the model already has.
			this.Refresh ();
			
			this.ZOrder = 20;
		}
		
		public IPhoneDesignerItem Item { get; private set; }
		
		public void Refresh ()
		{
			// Dropping the cached popover makes the next click rebuild it from the current error.
			popoverContent = null;
			var hasEx = this.Item.Model.Error != null;
			this.Visible = hasEx;
			this.HandleMouseEvents = hasEx;
		}

		protected override void OnDesignerAttached ()
		{
			base.OnDesignerAttached ();
			((IPhoneDesignerSurface)this.Designer).Session.ItemRemoved += HandleItemRemoved;
		}

		protected override void OnDesignerDetached ()
		{
			base.OnDesignerDetached ();
			var d = (IPhoneDesignerSurface)this.Designer;
			// Casting a null Designer gives null, so the unsubscribe is skipped when no designer
			// remains.
			if (d != null) {
				d.Session.ItemRemoved -= HandleItemRemoved;
			}
		}

		void HandleItemRemoved (object sender, DesignerItemEventArgs e)
		{
			//If I was removed, tell the designer to remove me from the visual items
			if (e.Item == this.Item)
				this.Designer.RemoveVisualItem (this);
		}
		
		protected override void OnDraw (Context ctx)
		{
			ctx.Save ();
			
			base.OnDraw (ctx);
			
			ctx.SetColor (Colors.White);

			ctx.Save ();
			// The 0.4 horizontal scale turns the arc into a narrow ellipse. X is divided by 0.4 so
			// that after scaling the origin still lands on Position.X; the center at 27.5 scaled
			// becomes 11 units across.
			ctx.Scale (0.4, 1);
			ctx.Translate (this.Position.X/0.4, this.Position.Y);
			ctx.Arc (DIAMETER * 1.375, 23.0 / 3, DIAMETER / 5, -90, 270);
			ctx.Fill ();
			ctx.Restore ();

			ctx.Translate (this.Position);
			// A small circle at (11, 15) with radius about 1.22 sits below the ellipse.
			ctx.Arc (DIAMETER / 10 * 5.5, DIAMETER / 10 * 7.5, 11.0 / 9, -90, 270);
			ctx.Fill ();
			
			ctx.Restore ();
		}

		protected override void OnClicked ()
		{
			base.OnClicked ();
			
			var exception = this.Item.Model.Error;

			// The error may have cleared since the last Refresh. If so, the badge is hidden again
			// instead of showing an empty popover.
			if (exception == null) {
				if (this.Visible)
					LoggingService.LogWarning ("ExceptionCallout was visible even though there was no error");
				this.Refresh ();
				return;
			}
			
			if (popoverContent == null) {
				
				DesignerService.NativeToolkit.Invoke (() => {
					// i is the next free table row; the class name row is optional, so the message
					// lands in row 0 or row 1.
					var i = 0;
					
					var table = new Table ();
					table.Margin = 5;

					if (exception.ClassName != null) {
						var exname = new Label { Markup = Strings.ExceptionThrown ("<b>" + exception.ClassName + "</b>") };
						
						table.Attach (exname, 1, 2, i, i + 1);
						
						i++;
					}
					
					var img = Image.FromResource (typeof(ExceptionCallout), "warning-48.png");
					// The icon spans rows 0 through i, so it sits beside the class name as well
					// when that row exists.
					table.Attach (new Xwt.ImageView (img.WithSize (IconSize.Large)), 0, 1, 0, 1 + i, AttachOptions.Shrink, AttachOptions.Shrink);
					
					var message = new Label (exception.Message) {
						Wrap = WrapMode.Word,
						MinWidth = 450
					};
					
					table.Attach (message, 1, 2, i, i + 1);
					
					i++;
					
					if (exception.Frames != null && exception.Frames.Length > 0) {
						var callStackDataField = new DataField<string> ();
						var model = new ListStore (callStackDataField);
						var callStackListView = new ListBox {
							DataSource = model,
							MinHeight = 175
						};
						callStackListView.Views.Add (new TextCellView (callStackDataField));
						
						foreach (var frame in exception.Frames) {
							var rowIdx = model.AddRow ();
							model.SetValue (rowIdx, callStackDataField, frame.Details);
						}

						callStackListView.RowActivated += (sender, e) => {
							// RowIndex maps straight onto Frames because the rows were added in
							// Frames order.
							var selectedFrame = exception.Frames[e.RowIndex];
							
							if (!string.IsNullOrEmpty (selectedFrame.FileName)) {
								try {
									if (System.IO.File.Exists (selectedFrame.FileName))
										((IPhoneDesignerSession)this.Designer.Session).Ide.JumpToFile (selectedFrame.FileName, selectedFrame.LineNumber);
								} catch (Exception ex) {
									ex.Data.Add ("selectedFrame.FileName", selectedFrame.FileName);
									ex.Data.Add ("selectedFrame.LineNumber", selectedFrame.LineNumber);
									LoggingService.LogError ("ExceptionCallout could not jump to file", ex);
								}
							}
						};

						table.Attach (callStackListView, 1, 2, i, i + 1);

						i++;
					}

					var hbox = new HBox ();
					hbox.PackStart (table);

					popoverContent = hbox;
				});
			}
			
			// The cached popoverContent is reused on later clicks until Refresh clears it.
			IPhoneDesignerService.Instance.ShowPopover (popoverContent, Xwt.Popover.Position.Top, this.Designer.Renderer.EmbeddableSurface, this.Designer.WorldToWindowRect (this.Allocation));
		}
	}
}
