/*
 * Converts interface sizes to display strings and back. ConvertTo covers each listed size, and any
 * unlisted value gives an empty string. ConvertBack recognises only inferred, freeform and none,
 * ignoring case, and maps everything else to one of the two Retina sizes.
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
			default:
				// This prefix check is case-sensitive, unlike the switch: "Retina 4 Full Screen"
				// gives Retina4, while "Page Sheet" or "Master" fall through to Retina35.
				return value.ToString().StartsWith("Retina 4") ? InterfaceSize.Retina4 : InterfaceSize.Retina35;
			}
		}
	}
}
