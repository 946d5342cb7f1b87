/*
 * Animation curves, with EaseInOut at zero.
 */
namespace MonoTouch.UIKit
{
    public enum UIViewAnimationCurve
    {
        EaseInOut,
        EaseIn,
        EaseOut,
        Linear
    }
}
