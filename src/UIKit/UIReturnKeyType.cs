/*
 * Return key types, with Default at zero.
 */
namespace MonoTouch.UIKit
{
	public enum UIReturnKeyType
	{
		Default,
		Go,
		Google,
		Join,
		Next,
		Route,
		Search,
		Send,
		Yahoo,
		Done,
		EmergencyCall
	}
}
