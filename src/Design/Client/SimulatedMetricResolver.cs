/*
 * Reads and writes a simulated metric kept as an enum name in one attribute of a keyed element,
 * such as statusBarStyle="lightContent". A missing element gives the default; a nil element is
 * None, and one without the attribute is Default. Writing Inferred removes the element, and None makes it nil.
 */
using System;
using System.Xml.Linq;
using MonoTouch.Design.Interface;

namespace MonoTouch.Design.Client
{
	public class SimulatedMetricResolver<T> : StoryboardResolver<T> where T : struct
	{
		string xmlName;
		string attribute;
		IStoryboardConverter converter;

		public SimulatedMetricResolver (string key, string xmlName, string attribute, IStoryboardConverter converter) : base (key)
		{
			this.xmlName = xmlName;
			this.attribute = attribute;
			this.converter = converter;
		}

		public override string XmlName { get { return xmlName; } }

		protected override IStoryboardConverter Converter { get { return converter; } }

		protected override T GetValueFromXElement (ModelObject model, XElement e)
		{
			var value = e.Name == "nil" ? "None" : e.AttributeOrDefault (attribute) ?? "Default";
			T result;
			return Enum.TryParse (value, true, out result) ? result : default (T);
		}

		protected override void InternalUpdateElementWithValue (ModelObject model, XElement e, T value)
		{
			var name = value.ToString ();
			if (name == "Inferred") {
				e.Remove ();
			} else if (name == "None") {
				e.Name = "nil";
				e.SetAttributeValue (attribute, null);
			} else {
				e.Name = xmlName;
				e.SetAttributeValue (attribute, name.ToCamelCase ());
			}
		}
	}
}
