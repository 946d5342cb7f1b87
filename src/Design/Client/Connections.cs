/*
 * A connection to a designer server process, started for a set of connection attributes. The
 * server's path comes from the DESIGNER_SERVER setting (an environment variable), or else is
 * DesignerServer.dll beside this program; a .dll is run by the dotnet host. The server runs
 * until its standard input closes.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace MonoTouch.Design.Client
{
	public interface IConnectionProvider
	{
		ServerProcessConnection GetConnection (ConnectionAttributes attributes);
		void InvalidateConnection (ConnectionAttributes attributes);
	}

	public class ServerProcessConnection : IDisposable
	{
		public static string ServerPath {
			get { return Environment.GetEnvironmentVariable ("DESIGNER_SERVER") ?? Path.Combine (AppContext.BaseDirectory, "DesignerServer.dll"); }
		}

		public ServerProcessConnection (ConnectionAttributes attributes)
		{
			Attributes = attributes;
			Start ();
		}

		public event EventHandler Recycling;

		public ConnectionAttributes Attributes { get; private set; }

		public Process Process { get; private set; }

		void Start ()
		{
			var path = ServerPath;
			var dll = path.EndsWith (".dll", StringComparison.OrdinalIgnoreCase);
			var info = new ProcessStartInfo (dll ? "dotnet" : path) { RedirectStandardInput = true, UseShellExecute = false };
			if (dll)
				info.ArgumentList.Add (path);
			Process = Process.Start (info);
		}

		/// <summary>
		/// Tells the listeners that this server goes away, then restarts it.
		/// </summary>
		public void Recycle ()
		{
			if (Recycling != null)
				Recycling (this, EventArgs.Empty);
			Stop ();
			Start ();
		}

		void Stop ()
		{
			if (Process == null)
				return;
			Process.StandardInput.Close ();
			if (!Process.WaitForExit (5000))
				Process.Kill ();
			Process = null;
		}

		public void Dispose ()
		{
			Stop ();
		}
	}
}
