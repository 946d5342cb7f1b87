/*
 * Gets the version of an Xcode install; in the plist a value element follows its key, so the key's
 * next node is parsed, and a missing key throws.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace MonoTouch.Design
{
	public static class DesignSession
	{
		/// <summary>
		/// Reads CFBundleShortVersionString from Contents/version.plist under the Xcode path.
		/// </summary>
		public static Version ReadXcodeVersion (string xcodePath)
		{
			var plist = XDocument.Load (Path.Combine (xcodePath, "Contents", "version.plist"));
			var key = plist.Descendants ("key").First (k => k.Value == "CFBundleShortVersionString");
			return Version.Parse (((XElement) key.NextNode).Value);
		}
	}
}
