/*
 * A two-float offset value with member-wise equality: Equals, == and != all compare Horizontal and
 * Vertical directly, and the hash combines both fields, so offsets that compare equal also hash
 * alike.
 */
using System;

namespace MonoTouch.UIKit {
	// 	sizeof (UIOffset) == 8
	public struct UIOffset {
		#region Public instance properties
		public float Horizontal;
		public float Vertical;
		#endregion

		#region Public instance constructors
		public UIOffset (float horizontal, float vertical)
		{
			Horizontal = horizontal;
			Vertical = vertical;
		}
		#endregion

		#region Object overrides
		public override bool Equals (object obj)
		{
			if (!(obj is UIOffset)) return false;
			UIOffset that = (UIOffset) obj;
			return (that.Horizontal == Horizontal && that.Vertical == Vertical);
		}

		public override int GetHashCode ()
		{
			return Horizontal.GetHashCode () ^ Vertical.GetHashCode ();
		}
		#endregion

		#region Operator overloads
		public static bool operator == (UIOffset left, UIOffset right)
		{
			// Both operands of & are always evaluated, but because both are plain comparisons the
			// result is the same as with &&.
			return left.Horizontal == right.Horizontal & left.Vertical == right.Vertical;
		}
		
		public static bool operator != (UIOffset left, UIOffset right)
		{
			return left.Horizontal != right.Horizontal | left.Vertical != right.Vertical;
		}
		#endregion
	}
}
