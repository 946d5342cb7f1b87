/*
 * Plain enum of three video gravity values, numbered 0 to 2 in declaration order.
 */
namespace MonoTouch.AVFoundation
{
	public enum AVLayerVideoGravity
	{
		ResizeAspect, ResizeAspectFill, Resize
	}
}
