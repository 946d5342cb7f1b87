/*
 * Date picker modes, with Time at zero.
 */
namespace MonoTouch.UIKit
{
	public enum UIDatePickerMode
	{
		Time,
		Date,
		DateAndTime,
		CountDownTimer
	}
}
