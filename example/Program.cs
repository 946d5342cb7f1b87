/*
 * The IDE host's part, as a console program: opens the storyboard or xib file given as its
 * argument, prints the outline panel's tree and each view controller's simulated metrics, and
 * starts and releases a designer server through the pooled connection provider.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using MonoDevelop.IPhone.Designer;
using MonoTouch.Design;
using MonoTouch.Design.Client;
using MonoTouch.Design.SourceGeneration;
using Xamarin.Designer;

namespace Example
{
	// This host knows no user types and shows no source.
	class Host : IIdeServiceProvider
	{
		public ITypeInfo GetTypeInfo (string className) { return null; }
		public Task<bool> DisplayAction (ITypeInfo source, ITypeInfo target, MethodValue value) { return Task.FromResult (false); }
		public void JumpToFile (string fileName, int lineNumber) { }
	}

	static class Program
	{
		static readonly string[] Metrics = { "TopBar", "BottomBar", "StatusBar", "Destination" };

		static int Main (string[] args)
		{
			if (args.Length != 1) {
				Console.Error.WriteLine ("usage: dotnet run --project example -- FILE");
				return 1;
			}
			var session = new IPhoneDesignerSession (new Host ());
			try {
				session.Open (args [0]);
			} catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is XmlException || e is InvalidDataException) {
				Console.Error.WriteLine ("Cannot open {0}: {1}", args [0], e.Message);
				return 1;
			}

			var panel = new IPhoneDesignerOutlinePanel ();
			panel.Load (session);
			foreach (var node in panel.Nodes)
				Print (node, 0);

			foreach (var vc in Items (session.RootItem).OfType<ViewControllerDesignerItem> ()) {
				Console.WriteLine ("{0} {1}:", vc.DisplayName, vc.Id);
				foreach (var m in Metrics)
					Console.WriteLine ("  {0}: {1}", m, vc.GetPropertyValue ("ibInspectedSimulated" + m + "Metrics"));
			}

			using (var provider = new PooledConnectionProvider (1, a => new ServerProcessConnection (a))) {
				var connection = provider.GetConnection (new ConnectionAttributes (DeviceFamily.IPhone, null, null, 9, 0));
				Console.WriteLine ("Designer server started, process {0}", connection.Process.Id);
			}
			Console.WriteLine ("Designer server ended");
			return 0;
		}

		static void Print (OutlineNode node, int depth)
		{
			Console.WriteLine (new string (' ', depth * 2) + node.Label);
			foreach (var child in node.Children)
				Print (child, depth + 1);
		}

		static System.Collections.Generic.IEnumerable<DesignerItem> Items (DesignerItem item)
		{
			return new [] { item }.Concat (item.Children.SelectMany (Items));
		}
	}
}
