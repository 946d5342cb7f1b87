using System;

#if !MONOMAC
using NSAction = global::System.Action;
#endif

namespace MonoTouch.UIKit {
	[Flags]
	public enum UIControlState : uint {
		Normal = 0,
		Highlighted = 1 << 0,
		Disabled = 1 << 1,
		Selected = 1 << 2,
		
		Application = 0xFF0000,  // Additional flags available for application use
		Reserved    = 0xFF000000, // Reserved by UIKit
	}
}
