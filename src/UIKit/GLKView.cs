/*
 * Drawable options for a GL view with explicit values. In each enum the zero value is None or the
 * first format.
 */
namespace MonoTouch.UIKit
{
	public enum GLKViewDrawableColorFormat
	{
		RGBA8888	= 0,
		RGB565		= 1
	}

	public enum GLKViewDrawableDepthFormat
	{
		None	= 0,
		Format16	= 1,
		Format24	= 2
	}

	public enum GLKViewDrawableMultisample
	{
		None		= 0,
		Sample4x	= 1
	}

	public enum GLKViewDrawableStencilFormat
	{
		None	= 0,
		Format8	= 1
	}
}
