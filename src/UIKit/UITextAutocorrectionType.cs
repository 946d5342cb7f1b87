/*
 * Autocorrection settings, Default at zero followed by No and Yes.
 */
namespace MonoTouch.UIKit
{
	public enum UITextAutocorrectionType
	{
		Default,
		No,
		Yes
	}
}
