using System;

#if !MONOMAC
using NSAction = global::System.Action;
#endif

namespace MonoTouch.UIKit {
	public enum UIKeyboardType {
		Default,
		ASCIICapable,
		NumbersAndPunctuation,
		Url,
		NumberPad,
		PhonePad,
		NamePhonePad,
		EmailAddress,
		DecimalPad,
		Twitter,
		WebSearch,
	}
}
