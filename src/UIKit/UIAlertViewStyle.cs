/*
 * Alert view input styles, with Default as zero.
 */
namespace MonoTouch.UIKit
{
	public enum UIAlertViewStyle
	{
		Default,
		SecureTextInput,
		PlainTextInput,
		LoginAndPasswordInput
	}
}
