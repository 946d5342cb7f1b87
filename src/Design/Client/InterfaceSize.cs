/*
 * Simulated interface sizes. Inferred is the zero value and None comes last.
 */
using System.ComponentModel;

namespace MonoTouch.Design.Client
{
	/// <summary>
	/// TypeDescriptor-based consumers such as property grids convert these values through
	/// InterfaceSizeConverter.
	/// </summary>
	[TypeConverter(typeof(InterfaceSizeConverter))]
	public enum InterfaceSize
	{
		Inferred,
		/// <summary>
		/// For iPad this means no constraints 
		/// </summary>
		Freeform,
		Retina35,
		/// <summary>
		/// For iPhone this means 4"
		/// </summary>
		Retina4,
		
		/// <summary>
		/// Uses the detail contrainst as defined by Apple for the given
		/// UITargetDevice.
		/// </summary>
		Detail,
		/// <summary>
		/// Uses the master contrainst as defined by Apple for the given
		/// UITargetDevice.
		/// </summary>
		Master,
		/// <summary>
		/// Uses the full screen contrainst as defined by Apple for the given
		/// UITargetDevice.
		/// </summary>
		FullScreen,
		/// <summary>
		/// Uses the page sheet contrainst as defined by Apple for the given
		/// UITargetDevice.
		/// </summary>
		PageSheet,
		/// <summary>
		/// Uses the form sheet contrainst as defined by Apple for the given
		/// UITargetDevice.
		/// </summary>
		FormSheet,
		None,
	}
}
