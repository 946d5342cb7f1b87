/*
 * Duplex, orientation and output options for printing, each starting at zero.
 */
namespace MonoTouch.UIKit
{
	public enum UIPrintInfoDuplex
	{
		None,
		LongEdge,
		ShortEdge
	}

	public enum UIPrintInfoOrientation
	{
		Portrait,
		Landscape
	}

	public enum UIPrintInfoOutputType
	{
		General,
		Photo,
		Grayscale
	}
}
