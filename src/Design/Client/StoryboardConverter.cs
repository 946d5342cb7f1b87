/*
 * Base of the converters between a storyboard value and its display string. It is also a
 * TypeConverter, so TypeDescriptor.GetConverter finds it through a [TypeConverter] attribute;
 * that way no model is at hand and null is passed.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using MonoTouch.Design.Interface;

namespace MonoTouch.Design.Client
{
	public abstract class StoryboardConverter<T> : TypeConverter, IStoryboardConverter
	{
		public abstract string ConvertTo (ModelObject model, T value);

		public abstract T ConvertBack (ModelObject model, string value);

		string IStoryboardConverter.ConvertTo (ModelObject model, object value)
		{
			return ConvertTo (model, (T) value);
		}

		object IStoryboardConverter.ConvertBack (ModelObject model, string value)
		{
			return ConvertBack (model, value);
		}

		public override bool CanConvertFrom (ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof (string) || base.CanConvertFrom (context, sourceType);
		}

		public override bool CanConvertTo (ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof (string) || base.CanConvertTo (context, destinationType);
		}

		public override object ConvertFrom (ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			return value is string ? ConvertBack (null, (string) value) : base.ConvertFrom (context, culture, value);
		}

		public override object ConvertTo (ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			return destinationType == typeof (string) && value is T ? ConvertTo (null, (T) value) : base.ConvertTo (context, culture, value, destinationType);
		}
	}
}
