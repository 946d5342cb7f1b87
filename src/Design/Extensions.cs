/*
 * Helpers for the storyboard XML and for the designer's property strings: bools are "true" or
 * "false", numbers use the invariant culture.
 */
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace MonoTouch.Design
{
	public static class Extensions
	{
		/// <summary>
		/// The child element whose key attribute is key. With a name, a missing one is added under
		/// that name.
		/// </summary>
		public static XElement ElementByKey (this XElement parent, string key, string name = null)
		{
			var e = parent.Elements ().FirstOrDefault (c => (string) c.Attribute ("key") == key);
			if (e == null && name != null)
				parent.Add (e = new XElement (name, new XAttribute ("key", key)));
			return e;
		}

		public static string AttributeOrDefault (this XElement e, string name)
		{
			return (string) e.Attribute (name);
		}

		public static bool OnlyHasKeyAttribute (this XElement e)
		{
			return !e.HasElements && e.Attributes ().All (a => a.Name == "key");
		}

		public static string ToCamelCase (this string s)
		{
			return string.IsNullOrEmpty (s) ? s : char.ToLowerInvariant (s [0]) + s.Substring (1);
		}

		public static string ToPascalCase (this string s)
		{
			return string.IsNullOrEmpty (s) ? s : char.ToUpperInvariant (s [0]) + s.Substring (1);
		}

		public static bool ToDesignerBool (this string s)
		{
			bool b;
			return bool.TryParse (s, out b) && b;
		}

		public static string ToDesignerString (this bool b)
		{
			return b ? "true" : "false";
		}

		public static string ToDesignerString (this float f)
		{
			return f.ToString (CultureInfo.InvariantCulture);
		}
	}
}
