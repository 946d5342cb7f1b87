/*
 * Keeps an image together with an unscaled base size and returns copies sized as multiples of that
 * base; images with a fixed size convert to it implicitly.
 */
using System;
using Xwt;
using Xwt.Drawing;

namespace MonoTouch.Design.Client
{
	public class ScaledImage
	{
		Image image;

		public ScaledImage (Image image, Size unscaledSize)
		{
			this.image = image;
			this.Size = unscaledSize;
		}

		public Size Size { get; private set; }
		public double Width { get { return Size.Width; } }
		public double Height { get { return Size.Height; } }

		public Image Scale (double fX, double fY)
		{
			// Factors multiply the base size, not the image's current size: a 20x10 base with fX 2
			// and fY 3 gives 40x30.
			return image.WithSize (Size.Width * fX, Size.Height * fY);
		}

		public Image Scale (double f)
		{
			return Scale (f, f);
		}

		public static implicit operator ScaledImage (Image i)
		{
			// An image without a fixed size has no size to use as the base.
			if (!i.HasFixedSize) {
				throw new InvalidCastException ("Image without fixed size cannot be cast as ScaledImage. Use ScaledImage(Image, Size) constructor instead.");
			}
			return new ScaledImage (i, i.Size);
		}

		public static explicit operator Image (ScaledImage si)
		{
			// Converting back yields the image at its base size, as Scale(1) would.
			return si.image.WithSize (si.Size);
		}
	}
}
