/*
 * Picker capture modes, camera devices, flash modes, quality types and sources. Flash runs from
 * Off at -1 to On at 1. Quality has three levels at 0 to 2 and three fixed resolutions at 3 to 5.
 */
namespace MonoTouch.UIKit
{
	public enum UIImagePickerControllerCameraCaptureMode
	{
		Photo,
		Video
	}

	public enum UIImagePickerControllerCameraDevice
	{
		Rear,
		Front
	}

	public enum UIImagePickerControllerCameraFlashMode
	{
		Off		= -1,
		Auto	= 0,
		On		= 1
	}

	public enum UIImagePickerControllerQualityType
	{
		High	= 0,
		Medium	= 1,
		Low		= 2,

		At640x480	= 3,
		At1280x720	= 4,
		At960x540	= 5,
	}

	public enum UIImagePickerControllerSourceType
	{
		PhotoLibrary,
		Camera,
		SavedPhotosAlbum
	}
}
