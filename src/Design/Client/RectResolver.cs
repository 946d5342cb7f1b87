/*
 * Reads and writes a rectangle stored as a keyed rect element with x, y, width and height; a
 * missing element gives DefaultValue when no other default is passed.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using MonoTouch.Design.Interface;

namespace MonoTouch.Design.Client
{
	public class RectResolver : StoryboardResolver<float[]>
	{
		static readonly string[] names = { "x", "y", "width", "height" };

		public RectResolver (string key) : base (key)
		{
		}

		public float[] DefaultValue { get; set; }

		public override string XmlName { get { return "rect"; } }

		protected override IStoryboardConverter Converter { get { return new RectConverter (); } }

		public override float[] GetValue (ModelObject model, XElement parent, float[] defaultValue)
		{
			return base.GetValue (model, parent, defaultValue ?? DefaultValue);
		}

		protected override float[] GetValueFromXElement (ModelObject model, XElement e)
		{
			return names.Select (n => float.Parse (e.AttributeOrDefault (n) ?? "0", CultureInfo.InvariantCulture)).ToArray ();
		}

		protected override void InternalUpdateElementWithValue (ModelObject model, XElement e, float[] value)
		{
			for (int i = 0; i < names.Length; i++)
				e.SetAttributeValue (names [i], value [i].ToDesignerString ());
		}

		/// <summary>
		/// Shows a rectangle as "x, y, width, height".
		/// </summary>
		class RectConverter : StoryboardConverter<float[]>
		{
			public override string ConvertTo (ModelObject model, float[] value)
			{
				return value == null ? null : string.Join (", ", value.Select (f => f.ToDesignerString ()));
			}

			public override float[] ConvertBack (ModelObject model, string value)
			{
				return value.Split (',').Select (s => float.Parse (s, CultureInfo.InvariantCulture)).ToArray ();
			}
		}
	}
}
