/*
 * Event types and subtypes. Subtypes have explicit values: MotionShake is 1 and the remote control
 * subtypes run from 100 to 109, so subtypes are not consecutive from zero.
 */
namespace MonoTouch.UIKit
{
	public enum UIEventSubtype
	{
		None	= 0,
		
		MotionShake	= 1,
		
		RemoteControlPlay	= 100,
		RemoteControlPause	= 101,
		RemoteControlStop	= 102,
		RemoteControlTogglePlayPause	= 103,
		RemoteControlNextTrack	= 104,
		RemoteControlPreviousTrack	= 105,
		RemoteControlBeginSeekingBackward	= 106,
		RemoteControlEndSeekingBackward	= 107,
		RemoteControlBeginSeekingForward	= 108,
		RemoteControlEndSeekingForward	= 109
	}

	public enum UIEventType
	{
		Touches,
		Motion,
		RemoteControl
	}
}
