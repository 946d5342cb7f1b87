/*
 * Overscan compensation modes, with Scale at zero.
 */
namespace MonoTouch.UIKit
{
	public enum UIScreenOverscanCompensation
	{
		Scale,
		InsetBounds,
		InsetApplicationFrame
	}
}
