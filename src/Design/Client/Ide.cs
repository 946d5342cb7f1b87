/*
 * What the designer asks of the IDE that hosts it: the user's types, showing an event handler in
 * the target type, and opening a file at a line. The host program implements it.
 */
using System.Threading.Tasks;
using MonoTouch.Design.SourceGeneration;

namespace MonoTouch.Design.Client
{
	public interface IIdeServiceProvider
	{
		ITypeInfo GetTypeInfo (string className);

		/// <summary>
		/// Shows the handler in the target type; the result tells whether the user kept it.
		/// </summary>
		Task<bool> DisplayAction (ITypeInfo source, ITypeInfo target, MethodValue value);

		void JumpToFile (string fileName, int lineNumber);
	}

	public interface IMethodInfo
	{
		string CliName { get; }
		string ObjCName { get; }
	}
}
