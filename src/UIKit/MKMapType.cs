/*
 * Map display types, numbered zero to two.
 */
namespace MonoTouch.UIKit
{
	public enum MKMapType
	{
		Standard,
		Satellite,
		Hybrid
	}
}
