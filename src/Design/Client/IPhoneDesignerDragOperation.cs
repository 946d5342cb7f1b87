/*
 * Shows a borderless window that follows the mouse pointer during a drag and displays an image
 * whose hot point sits under the pointer. ShowDragImage creates the window and starts a timer that
 * runs about every 16 ms. On each tick, an animated image change moves a progress value toward 0,
 * which blends size and hot point from the old image to the new one, and then the window is
 * repositioned. The timer stops once dragging is cleared by FreezeDragImage or HideDragImage. A
 * failed drop moves the window to the saved original frame, and HideDragImage disposes the window.
 * The DragImage canvas owns the current image and disposes the previous one when it is replaced.
 */
using System;
using MonoTouch.Design;
using Xamarin.Designer;
using Xwt;
using Xwt.Drawing;

namespace MonoTouch.Design.Client {
	/// <summary>
	/// Helps with managing drag and drop in the IDE.
	/// Uses a WindowFrame to display the drag symbol.
	/// </summary>
	/// <remarks>
	/// The drag symbol can be changed dynamically via SetDragImage.
	/// If the drag fails, the drag image is moved back to the original frame of the dragged object
	/// using <see cref="FreezeDragImage"/>.
	/// Call <see cref="HideDragImage"/> to instantly hide the window.
	/// </remarks>
	public class IPhoneDesignerDragOperation {
		/// <summary>
		/// Together with the 0.07 step in DragUpdate, an animated resize takes 15 ticks (1 / 0.07 ≈
		/// 14.3, rounded up), or about 240 ms.
		/// </summary>
		static readonly TimeSpan UpdateInterval = TimeSpan.FromMilliseconds (16);

		/// <summary>
		/// Runs from 1 down to 0 during an animated resize; 0 means no animation is in progress.
		/// </summary>
		double scalingProgress;
		Size oldSize;
		Size newSize;
		Image newImage;
		double oldHotX;
		double oldHotY;
		double newHotX;
		double newHotY;

		DragImage image;
		WindowFrame window;
		double hotX;
		double hotY;
		bool dragging;

		Rectangle? originalFrame;

		protected internal IPhoneDesignerDragOperation (DragOperation drag)
		{
			image = CreateDragImage ();
			Drag = drag;
			// The toolkit's own drag image is set to ImageUtil.TransparentImage, so the visible
			// image comes from the window shown by ShowDragImage.
			Drag.SetDragImage (ImageUtil.TransparentImage, 0, 0);
		}

		/// <summary>
		/// Gets the drag operation.
		/// </summary>
		/// <value>The drag operation.</value>
		public DragOperation Drag { get; private set; }

		/// <summary>
		/// Sets the drag image. The drag cursor will be hot at the center of the image.
		/// </summary>
		/// <param name="image">Image.</param>
		/// <param name="originalFrame">Original frame in screen coordinates.</param>
		/// <param name="animated">If set to <c>true</c>, quickly scales to the new size of the image under the cursor.</param>
		public void SetDragImage (Image image, Rectangle? originalFrame = null, bool animated = false)
		{
			SetDragImage (image, image.Width / 2, image.Height / 2, originalFrame, animated);
		}

		/// <summary>
		/// Sets the drag image. The cursor will be hot at a specific point of the image.
		/// </summary>
		/// <param name="image">Image to show at the beginning of the drag image.</param>
		/// <param name="hotX">Hot location of the image relative to its size and the origin of the image.</param>
		/// <param name="hotY">Hot location of the image relative to its size and the origin of the image.</param>
		/// <param name="originalFrameScreen">The original frame of the dragged object in screen coordinates.
		/// Used when resetting the drag.</param>
		/// <param name="animated">If set to <c>true</c>, quickly scales to the new size of the image under the cursor.</param>
		public void SetDragImage (Image image, double hotX, double hotY, Rectangle? originalFrameScreen = null, bool animated = false)
		{
			if (originalFrameScreen.HasValue) {
				originalFrame = originalFrameScreen;
			}
			// Animation needs a previous size to start from, so the first image set is never
			// animated.
			animated &= this.image.ImageSize != Size.Zero;
			if (animated) {
				scalingProgress = 1;
				this.oldHotX = this.hotX;
				this.oldHotY = this.hotY;
				this.newHotX = hotX;
				this.newHotY = hotY;
				oldSize = this.image.ImageSize;
				newSize = image.Size;
				this.newImage = image;
				// Starts from the new image scaled to the old size, so nothing jumps. For example,
				// old 100x50 and new 200x100 give factors 0.5 and 0.5. DragUpdate then grows it
				// back to the new size, while hotX and hotY keep their old values until the first
				// tick.
				this.image.SetImage (image.Scale (oldSize.Width / newSize.Width, oldSize.Height / newSize.Height));
			} else {
				scalingProgress = 0;
				this.hotX = hotX;
				this.hotY = hotY;
				this.image.SetImage (image);
			}
		}

		/// <summary>
		/// Stops the dragging and is usually called after the drag has finished.
		/// If <paramref name="success"/> is false, the drag image is moved back to the original frame.
		/// </summary>
		/// <param name="success">If set to <c>true</c>, the source was deleted from its container, false otherwise.</param>
		public void FreezeDragImage(bool success)
		{
			dragging = false;
			// Only a failed drop with a saved frame moves the window back; otherwise the window
			// stays where it is until HideDragImage.
			if (!success && window != null && originalFrame.HasValue) {
				window.ScreenBounds = originalFrame.Value;
			}
		}

		/// <summary>
		/// Stops the dragging and is usually called after the drag has finished.
		/// The drag image is disposed.
		/// </summary>
		public void HideDragImage()
		{
			dragging = false;
			if (window != null) {
				window.Dispose ();
				window = null;
			}
		}

		/// <summary>
		/// Shows the drag image. 
		/// </summary>
		public virtual void ShowDragImage ()
		{
			// Repeated calls must not create a second window or a second timer.
			if (dragging) {
				return;
			}
			dragging = true;
			window = CreateWindow (image);
			UpdateWindow ();
			window.Show ();
			// Needed for the first show, not the updates :/
			image.QueueDraw ();
			if (Drag != null) {
				// HandleFinished removes this subscription, so it runs once for each show.
				Drag.Finished += HandleFinished;
			}
			// The timer keeps calling DragUpdate for as long as it returns true.
			Xwt.Application.TimeoutInvoke (UpdateInterval, DragUpdate);
		}

		protected virtual WindowFrame CreateWindow (Widget content)
		{
			return new Window {
				Decorated = false,
				ShowInTaskbar = false,
				Padding = 0,
				Content = content,
			};
		}

		protected virtual DragImage CreateDragImage ()
		{
			return new DragImage (this);
		}

		void HandleFinished (object sender, DragFinishedEventArgs e)
		{
			Drag.Finished -= HandleFinished;
			FreezeDragImage (e.DeleteSource);
		}

		bool DragUpdate ()
		{
			if (!dragging) {
				return false;
			}
			if (scalingProgress > 0) {
				// Example: with the hot point going from 10 to 50 and progress at 0.93, hotX is 50
				// - 40 * 0.93 = 12.8; the sizes are blended the same way.
				scalingProgress = Math.Max (0, scalingProgress - 0.07);
				this.hotX = newHotX - (newHotX - oldHotX) * scalingProgress;
				this.hotY = newHotY - (newHotY - oldHotY) * scalingProgress;
				double width = newSize.Width - (newSize.Width - oldSize.Width) * scalingProgress;
				double height = newSize.Height - (newSize.Height - oldSize.Height) * scalingProgress;
				// Each frame is scaled from newImage rather than from the previous frame, so
				// scaling does not compound, and SetImage disposes the previous scaled copy.
				image.SetImage (newImage.Scale (width / newSize.Width, height / newSize.Height));
			}
			UpdateWindow ();
			return true;
		}

		protected virtual void UpdateWindow ()
		{
			if (window == null) {
				return;
			}
			var mp = Desktop.MouseLocation;
			// Puts the hot point under the pointer and sizes the window to the current image.
			window.ScreenBounds = new Rectangle (mp.X - hotX, mp.Y - hotY, image.ImageSize.Width, image.ImageSize.Height);
		}

		protected class DragImage : Canvas {
			Image image;
			IPhoneDesignerDragOperation parent;
			public DragImage (IPhoneDesignerDragOperation parent)
			{
				this.parent = parent;
			}

			public Size ImageSize {
				get {
					return this.image == null ? Size.Zero : this.image.Size;
				}
			}

			public void SetImage (Image image)
			{
				Surface.ToolkitEngine.ValidateObject (image);
				// ImageSize sets the window bounds, so an image without a fixed size is rejected.
				if (!image.HasFixedSize) {
					throw new InvalidOperationException ("Image must have fixed size");
				}
				if (this.image != null) {
					this.image.Dispose ();
				}
				this.image = image;
				QueueDraw ();
			}

			protected override void OnDraw (Context ctx, Rectangle dirtyRect)
			{
				var s = image.Size;
				var r = Bounds.Size;
				// Centers the image inside the canvas.
				ctx.DrawImage (image, r.Width / 2 - s.Width / 2, r.Height / 2 - s.Height / 2, 1);
				// Repositions the window after every redraw as well as on timer ticks.
				parent.UpdateWindow ();
			}
		}
	}
}
