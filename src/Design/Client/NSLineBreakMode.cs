/*
 * Line break modes, numbered from zero in listed order.
 */
using MonoTouch.Design.Interface;

namespace MonoTouch.Design.Client
{
	public enum NSLineBreakMode
	{
		WordWrapping,
		CharWrapping,
		Clipping,
		TruncatingHead,
		TruncatingTail,
		TruncatingMiddle,
	}
}
