/*
 * Wraps an NRefactory method so its C# name and its Objective-C name, read through GetObjCName,
 * are exposed as IMethodInfo.
 */
using ICSharpCode.NRefactory.TypeSystem;

namespace MonoTouch.Design.Client
{
	public sealed class SimpleMethodInfo : IMethodInfo
	{
		public SimpleMethodInfo (IMethod method)
		{
			Method = method;
		}
		public string CliName {
			get {
				return Method.Name;
			}
		}
		public string ObjCName {
			get {
				return Method.GetObjCName ();
			}
		}
		public IMethod Method { get; private set; }
	}
}
