using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ICSharpCode.NRefactory.TypeSystem;
using MonoTouch.Design;
using MonoTouch.Design.Client;
using MonoTouch.Design.SourceGeneration;
using Xamarin.Designer;

namespace MonoTouch.Design.Tests
{
	class TestTypeInfo : ITypeInfo
	{
		public ITypeDefinition TypeDefinition { get; set; }
		public string ObjCName { get; set; }
		public bool IsUserType { get; set; }
		public IMethodInfo[] Handlers { get; set; }
		public bool CanGenerateOutletWithName (string name) { return true; }
		public IMethodInfo[] FindEligibleHandlers (ITypeDefinition sender) { return Handlers; }
		public IMethodInfo FindHandlerBySelector (string sel) { return null; }
		public void UpdateType (System.Collections.Generic.IEnumerable<System.Tuple<ITypeInfo, string>> actions, System.Collections.Generic.IEnumerable<System.Tuple<ITypeInfo, string>> outlets) { }
	}

	// The host's part: user types are those named in the storyboard's customClass.
	class TestIde : IIdeServiceProvider
	{
		public MethodValue Displayed;
		public bool Keep = true;
		public ITypeInfo GetTypeInfo (string className) { return new TestTypeInfo { ObjCName = className, IsUserType = !className.StartsWith ("UI") }; }
		public Task<bool> DisplayAction (ITypeInfo source, ITypeInfo target, MethodValue value) { Displayed = value; return Task.FromResult (Keep); }
		public void JumpToFile (string fileName, int lineNumber) { }
	}

	static class Sample
	{
		public static IPhoneDesignerSession Open (TestIde ide = null)
		{
			var session = new IPhoneDesignerSession (ide ?? new TestIde ());
			session.Open (Path.Combine (System.AppContext.BaseDirectory, "Main.storyboard"));
			return session;
		}

		public static DesignerItem Find (DesignerItem item, string id)
		{
			return item.Id == id ? item : item.Children.Select (c => Find (c, id)).FirstOrDefault (c => c != null);
		}

		public static T Find<T> (this IPhoneDesignerSession session, string id) where T : DesignerItem
		{
			return (T) Find (session.RootItem, id);
		}
	}
}
