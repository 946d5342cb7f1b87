/*
 * Three plain enums for drawable depth, multisample and stencil format options.
 */
namespace MonoTouch.GLKit
{
	public enum GLKViewDrawableDepthFormat
	{
		None, Format16, Format24
	}
	
	public enum GLKViewDrawableMultisample
	{
		None, Sample4x
	}
	
	public enum GLKViewDrawableStencilFormat
	{
		FormatNone, Format8
	}
}
