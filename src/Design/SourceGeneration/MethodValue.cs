/*
 * An action handler as the designer stores it on an object: the C# and Objective-C names of the
 * method and the id of the object that sends it. Stored values are serialized as JSON.
 */
using System.Text.Json;

namespace MonoTouch.Design.SourceGeneration
{
	public class MethodValue
	{
		public string CliName { get; set; }
		public string ObjCName { get; set; }
		public string SourceId { get; set; }
	}

	public static class DesignerObjectHelper
	{
		public static string Serialize<T> (T value)
		{
			return JsonSerializer.Serialize (value);
		}
	}
}
