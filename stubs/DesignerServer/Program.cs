/*
 * Stand-in for the designer server process: it renders nothing, and runs until its standard
 * input closes, the way the client ends a server it no longer needs.
 */
using System;

namespace DesignerServer
{
	static class Program
	{
		static void Main ()
		{
			while (Console.In.ReadLine () != null) {
			}
		}
	}
}
