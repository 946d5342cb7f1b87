/*
 * Gets and sets a designer property on the model's storyboard element. A property that the
 * session has a resolver for goes through it; "key.name" is attribute name of the child element
 * keyed key; any other property is an attribute of the element itself.
 */
using System;
using System.Xml.Linq;

namespace MonoTouch.Design.Client
{
	public class PropertyResolver
	{
		public PropertyResolver (ModelObject model)
		{
			Model = model;
		}

		public ModelObject Model { get; private set; }

		public IPhoneDesignerSession Session { get; set; }

		protected virtual string GetRealPropertyName (string basePropertyName)
		{
			return basePropertyName;
		}

		public virtual string GetValue (string propertyName)
		{
			var name = GetRealPropertyName (propertyName);
			var resolver = Session == null ? null : Session.StoryboardResolvers.GetResolverFor (name);
			if (resolver != null)
				return resolver.GetStringValue (Model, Model.Element);
			var dot = name.IndexOf ('.');
			var e = dot < 0 ? Model.Element : Model.Element.ElementByKey (name.Substring (0, dot));
			return e == null ? null : e.AttributeOrDefault (name.Substring (dot + 1));
		}

		public virtual void SetValue (string propertyName, string value, Action<string[]> refresher)
		{
			var name = GetRealPropertyName (propertyName);
			var resolver = Session == null ? null : Session.StoryboardResolvers.GetResolverFor (name);
			if (resolver != null) {
				resolver.SetStringValue (Model, Model.Element, value);
				return;
			}
			var dot = name.IndexOf ('.');
			var e = dot < 0 ? Model.Element : Model.Element.ElementByKey (name.Substring (0, dot), name.Substring (0, dot));
			e.SetAttributeValue (name.Substring (dot + 1), value);
		}
	}

	public class SceneObjectPropertyResolver : PropertyResolver
	{
		public SceneObjectPropertyResolver (ModelObject model, Version xcodeVersion) : base (model)
		{
		}
	}
}
