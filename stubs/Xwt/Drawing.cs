/*
 * Stand-in for the Xwt toolkit's drawing types: geometry, colours, fonts, images and the drawing
 * context. Values are held and computed; nothing is drawn.
 */
using System;
using System.IO;
using System.Reflection;

namespace Xwt
{
	public struct Point
	{
		public double X, Y;
		public Point (double x, double y) { X = x; Y = y; }
	}

	public struct Size
	{
		public static readonly Size Zero = new Size (0, 0);
		public double Width, Height;
		public Size (double width, double height) { Width = width; Height = height; }
		public static bool operator == (Size a, Size b) { return a.Width == b.Width && a.Height == b.Height; }
		public static bool operator != (Size a, Size b) { return !(a == b); }
		public override bool Equals (object o) { return o is Size && (Size) o == this; }
		public override int GetHashCode () { return Width.GetHashCode () ^ Height.GetHashCode (); }
	}

	public struct Rectangle
	{
		public static readonly Rectangle Zero = new Rectangle (0, 0, 0, 0);
		public double X, Y, Width, Height;
		public Rectangle (double x, double y, double width, double height) { X = x; Y = y; Width = width; Height = height; }
		public Size Size { get { return new Size (Width, Height); } }
		public static bool operator == (Rectangle a, Rectangle b) { return a.X == b.X && a.Y == b.Y && a.Size == b.Size; }
		public static bool operator != (Rectangle a, Rectangle b) { return !(a == b); }
		public override bool Equals (object o) { return o is Rectangle && (Rectangle) o == this; }
		public override int GetHashCode () { return X.GetHashCode () ^ Y.GetHashCode () ^ Size.GetHashCode (); }
	}
}

namespace Xwt.Drawing
{
	public struct Color
	{
		public double Red, Green, Blue, Light;
		public Color (double red, double green, double blue) { Red = red; Green = green; Blue = blue; Light = (Math.Max (red, Math.Max (green, blue)) + Math.Min (red, Math.Min (green, blue))) / 2; }
		/// <summary>
		/// Here raising Light changes only the Light field and leaves Red, Green and Blue as they
		/// were, unlike Xwt, where Light is derived from the colour and raising it changes its RGB
		/// values.
		/// </summary>
		public Color WithIncreasedLight (double amount) { var c = this; c.Light = Math.Min (1, Light + amount); return c; }
	}

	public static class Colors
	{
		public static readonly Color White = new Color (1, 1, 1);
		public static readonly Color DarkRed = new Color (0.55, 0, 0);
	}

	public enum FontWeight { Normal, Bold }

	public class Font
	{
		public string Family { get; private set; }
		public double Size { get; private set; }
		public FontWeight Weight { get; private set; }

		// Parses a description such as "Helvetica 17": the family, then the size.
		public static Font FromName (string name)
		{
			var i = name.LastIndexOf (' ');
			return new Font { Family = name.Substring (0, i), Size = double.Parse (name.Substring (i + 1), System.Globalization.CultureInfo.InvariantCulture) };
		}

		public Font WithWeight (FontWeight weight)
		{
			var f = (Font) MemberwiseClone ();
			f.Weight = weight;
			return f;
		}
	}

	public enum IconSize { Small = 16, Medium = 24, Large = 32 }

	public class Image : IDisposable
	{
		protected internal Image (Size size) { Size = size; }

		public Size Size { get; private set; }
		public double Width { get { return Size.Width; } }
		public double Height { get { return Size.Height; } }
		public bool HasFixedSize { get { return Size != Size.Zero; } }
		public bool IsDisposed { get; private set; }

		// Reads a PNG resource of the type's assembly; its size comes from the PNG header.
		public static Image FromResource (Type type, string resource)
		{
			using (var s = type.Assembly.GetManifestResourceStream (resource)) {
				if (s == null)
					throw new ArgumentException ("Resource not found: " + resource);
				var header = new byte [24];
				s.ReadExactly (header, 0, 24);
				return new Image (new Size (ReadInt (header, 16), ReadInt (header, 20)));
			}
		}

		static int ReadInt (byte[] b, int i)
		{
			return b [i] << 24 | b [i + 1] << 16 | b [i + 2] << 8 | b [i + 3];
		}

		public Image WithSize (double width, double height) { return new Image (new Size (width, height)); }
		public Image WithSize (Size size) { return WithSize (size.Width, size.Height); }
		public Image WithSize (IconSize size) { return WithSize ((int) size, (int) size); }
		public Image Scale (double scaleX, double scaleY) { return WithSize (Width * scaleX, Height * scaleY); }

		// Fits the image inside the box, keeping its proportions.
		public Image WithBoxSize (double width, double height)
		{
			var f = Math.Min (width / Width, height / Height);
			return Scale (f, f);
		}

		public void Dispose () { IsDisposed = true; }
	}

	public class ImageBuilder : IDisposable
	{
		Size size;
		public ImageBuilder (double width, double height) { size = new Size (width, height); }
		/// <summary>
		/// Gives an image that only has the builder's size; Xwt renders what was drawn on the
		/// builder's context.
		/// </summary>
		public Image ToBitmap () { return new Image (size); }
		public void Dispose () { }
	}

	/// <summary>
	/// Every drawing call here is empty, unlike Xwt's Context, which draws through its backend.
	/// </summary>
	public class Context
	{
		public void Save () { }
		public void Restore () { }
		public void SetColor (Color color) { }
		public void Scale (double x, double y) { }
		public void Translate (double x, double y) { }
		public void Translate (Point p) { }
		public void Arc (double xc, double yc, double radius, double angle1, double angle2) { }
		public void Fill () { }
		public void DrawImage (Image image, double x, double y, double alpha) { }
	}
}
