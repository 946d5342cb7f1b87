/*
 * Autocapitalization types, with None at zero.
 */
namespace MonoTouch.UIKit
{
	public enum UITextAutocapitalizationType
	{
		None,
		Words,
		Sentences,
		AllCharacters
	}
}
