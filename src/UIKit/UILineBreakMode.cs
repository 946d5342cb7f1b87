using System;

#if !MONOMAC
using NSAction = global::System.Action;
#endif

namespace MonoTouch.UIKit {
	public enum UILineBreakMode {
		WordWrap,
		CharacterWrap,
		Clip,
		HeadTruncation,
		TailTruncation,
		MiddleTruncation,
	}
}
