/*
 * Simulated orientations. Inferred is zero, so an unset value is inferred.
 */
namespace MonoTouch.Design.Client
{
	public enum InterfaceOrientation
	{
		Inferred,
		Portrait,
		Landscape
	}
}
