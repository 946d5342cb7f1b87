/*
 * A resolver reads one value from a storyboard: the child element whose key attribute is Key,
 * under the model's element. Its converter turns the value into the string that the designer's
 * properties show, and back.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;

namespace MonoTouch.Design.Interface
{
	public interface IStoryboardConverter
	{
		string ConvertTo (ModelObject model, object value);
		object ConvertBack (ModelObject model, string value);
	}

	public abstract class StoryboardResolver
	{
		protected StoryboardResolver (string key)
		{
			Key = key;
		}

		public string Key { get; private set; }

		public virtual string XmlName { get { return Key; } }

		public abstract string GetStringValue (ModelObject model, XElement parent);

		public abstract void SetStringValue (ModelObject model, XElement parent, string value);
	}

	public abstract class StoryboardResolver<T> : StoryboardResolver
	{
		protected StoryboardResolver (string key) : base (key)
		{
		}

		protected virtual IStoryboardConverter Converter { get { return null; } }

		public virtual T GetValue (ModelObject model, XElement parent, T defaultValue)
		{
			var e = parent.ElementByKey (Key);
			return e == null ? defaultValue : GetValueFromXElement (model, e);
		}

		/// <summary>
		/// Writes the value into the keyed element, which is added first when it is missing.
		/// </summary>
		public void UpdateElementWithValue (ModelObject model, XElement parent, T value)
		{
			InternalUpdateElementWithValue (model, parent.ElementByKey (Key, XmlName), value);
		}

		protected abstract T GetValueFromXElement (ModelObject model, XElement e);

		protected abstract void InternalUpdateElementWithValue (ModelObject model, XElement e, T value);

		// Without a converter of its own, the type's TypeDescriptor converter is used.
		public override string GetStringValue (ModelObject model, XElement parent)
		{
			var value = GetValue (model, parent, default (T));
			return Converter != null ? Converter.ConvertTo (model, value) : TypeDescriptor.GetConverter (typeof (T)).ConvertToInvariantString (value);
		}

		public override void SetStringValue (ModelObject model, XElement parent, string value)
		{
			var v = Converter != null ? (T) Converter.ConvertBack (model, value) : (T) TypeDescriptor.GetConverter (typeof (T)).ConvertFromInvariantString (value);
			UpdateElementWithValue (model, parent, v);
		}
	}
}
