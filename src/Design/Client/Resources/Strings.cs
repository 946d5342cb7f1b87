/*
 * Formats the message that names the type of a thrown exception.
 */
namespace MonoTouch.Design.Client.Resources
{
	public static class Strings
	{
		public static string ExceptionThrown (string className)
		{
			return string.Format ("An exception of type {0} was thrown.", className);
		}
	}
}
