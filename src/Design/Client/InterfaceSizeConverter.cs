/*
 * Converts interface sizes to display strings and back. ConvertTo covers each listed size, and any
 * unlisted value gives an empty string. ConvertBack recognises the names that ConvertTo gives and
 * none, ignoring case, and maps everything else to one of the two Retina sizes.
 */
using System;

namespace MonoTouch.Design.Client
{
	public class InterfaceSizeConverter : StoryboardConverter<InterfaceSize>
	{
		public InterfaceSizeConverter () { }

		public override string ConvertTo (ModelObject model, InterfaceSize size)
		{
			switch (size) {
			case InterfaceSize.Retina35:
				return "Retina 3.5 Full Screen";
			case InterfaceSize.Retina4:
				return "Retina 4 Full Screen";
			case InterfaceSize.Inferred:
			case InterfaceSize.Freeform:
			case InterfaceSize.Detail:
			case InterfaceSize.Master:
				return size.ToString();
			case InterfaceSize.PageSheet:
				return "Page Sheet";
			case InterfaceSize.FormSheet:
				return "Form Sheet";
			case InterfaceSize.FullScreen:
				return "iPad Full Screen";
			default:
				return string.Empty;
			}
		}

		public override InterfaceSize ConvertBack (ModelObject model, string value)
		{
			switch (value.ToLowerInvariant())
			{
			case "inferred":
				return InterfaceSize.Inferred;
			case "freeform":
				return InterfaceSize.Freeform;
			case "none":
				return InterfaceSize.None;
			case "detail":
				return InterfaceSize.Detail;
			case "master":
				return InterfaceSize.Master;
			case "page sheet":
				return InterfaceSize.PageSheet;
			case "form sheet":
				return InterfaceSize.FormSheet;
			case "ipad full screen":
				return InterfaceSize.FullScreen;
			default:
				// This prefix check is case-sensitive, unlike the switch: "Retina 4 Full Screen"
				// gives Retina4, and any other value falls through to Retina35.
				return value.StartsWith("Retina 4") ? InterfaceSize.Retina4 : InterfaceSize.Retina35;
			}
		}
	}
}
