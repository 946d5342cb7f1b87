/*
 * The iOS SDK as the designer sees it: class descriptors and icons. The SDK's icon art is not
 * part of this library, so every icon is a blank placeholder of the icon's size; UIKit classes
 * have icons, other classes none.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Designer;
using Xwt.Drawing;

namespace MonoTouch.Design.Client
{
	public class IosSdkTarget
	{
		public enum SdkImages
		{
			FirstResponder,
			GenericObject,
		}

		class ClassDescriptor : IClassDescriptor
		{
			public string Name { get; set; }
			public string DisplayName { get; set; }
			public Image Icon { get; set; }
		}

		static Image Blank (bool large)
		{
			return new ImageBuilder (large ? 32 : 16, large ? 32 : 16).ToBitmap ();
		}

		public static Image GetIconForClass (string className, bool large)
		{
			return className != null && className.StartsWith ("UI") ? Blank (large) : null;
		}

		public Image GetImage (SdkImages image)
		{
			return Blank (false);
		}

		public Image GetImageForConstraint (Constraint constraint)
		{
			return Blank (false);
		}

		/// <summary>
		/// Describes the first class of the hierarchy, or the custom class when one is set; the
		/// icon is the first one that the hierarchy has.
		/// </summary>
		public object GetClassDescriptor (IEnumerable<string> classNames, ITypeInfo typeInfo, bool largeIcon, string customClass)
		{
			var name = customClass ?? classNames.First ();
			return new ClassDescriptor {
				Name = name,
				DisplayName = name,
				Icon = classNames.Select (c => GetIconForClass (c, largeIcon)).FirstOrDefault (i => i != null),
			};
		}
	}
}
