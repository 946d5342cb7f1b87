/*
 * Spell-checking settings, with Default at zero.
 */
namespace MonoTouch.UIKit
{
	public enum UITextSpellCheckingType
	{
		Default,
		No,
		Yes
	}
}
