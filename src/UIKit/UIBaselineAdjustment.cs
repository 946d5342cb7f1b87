/*
 * Baseline adjustment options, numbered zero to two.
 */
namespace MonoTouch.UIKit
{
	public enum UIBaselineAdjustment
	{
		AlignBaselines,
		AlignCenters,
		None
	}
}
