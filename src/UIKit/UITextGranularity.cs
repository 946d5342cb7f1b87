/*
 * Text granularity levels, plus layout directions that reuse the text direction values, so Right
 * is 2 in both.
 */
namespace MonoTouch.UIKit
{
	public enum UITextGranularity
	{
		Character,
		Word,
		Sentence,
		Paragraph,
		Line,
		Document
	}

	public enum UITextLayoutDirection
	{
		Right	= UITextDirection.Right,
		Left	= UITextDirection.Left,
		Up	    = UITextDirection.Up,
		Down	= UITextDirection.Down
	}
}
