/*
 * Menu arrow directions, with Default at zero ahead of the four directions.
 */
namespace MonoTouch.UIKit
{
	public enum UIMenuControllerArrowDirection
	{
		Default,
		Up,
		Down, 
		Left,
		Right,
	}
}
