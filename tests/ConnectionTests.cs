/*
 * Checks three client pieces through their public results. The first test runs the constraint
 * resolver on a hand-written view tree with one layout guide. The second builds connection
 * attributes around a temporary folder that holds an Xcode-style version plist. The third follows
 * the pooled connection provider as it starts, reuses, replaces and ends server processes.
 */
using System;
using System.IO;
using System.Linq;
using MonoTouch.Design.Client;
using Xunit;

namespace MonoTouch.Design.Tests
{
	public class ConnectionTests
	{
		[Fact]
		public void ConstraintResolverFindsAnchoringConstraints ()
		{
			// a hangs on p and b hangs on a; c and d hang only on each other; e hangs on the guide
			// and on p's leading margin.
			var view = new ProxiedView (System.Xml.Linq.XElement.Parse (@"<view id='p'><subviews><view id='a'/><view id='b'/><view id='c'/><view id='d'/><view id='e'/></subviews><constraints>
				<constraint firstItem='a' firstAttribute='top' secondItem='p' secondAttribute='top' id='1'/>
				<constraint firstItem='b' firstAttribute='top' secondItem='a' secondAttribute='bottom' id='2'/>
				<constraint firstItem='c' firstAttribute='leading' secondItem='d' secondAttribute='trailing' id='3'/>
				<constraint firstItem='d' firstAttribute='leading' secondItem='c' secondAttribute='trailing' id='4'/>
				<constraint firstItem='e' firstAttribute='top' secondItem='guide' secondAttribute='bottom' id='5'/>
				<constraint firstItem='e' firstAttribute='leadingMargin' secondItem='p' secondAttribute='leadingMargin' id='6'/>
				</constraints></view>"));
			var r = new ConstraintResolver (view, new [] { new LayoutGuide (System.Xml.Linq.XElement.Parse ("<guide id='guide'/>")) });
			Assert.Equal (new [] { "2" }, r.FindSupportingConstraints ("b").Select (c => c.Id));
			Assert.True (r.HasSupportingConstraint ("e", LayoutAttribute.Top));
			Assert.True (r.HasSupportingConstraint ("e", LayoutAttribute.LeadingMargin));
			// A loop between c and d alone is expected not to count as support.
			Assert.False (r.HasSupportingConstraint ("c"));
			// a has only a top constraint, so asking for Leading gives false.
			Assert.False (r.HasSupportingConstraint ("a", LayoutAttribute.Leading));
		}

		[Fact]
		public void ConnectionAttributesCopyCompareAndReadXcodeVersion ()
		{
			var xcode = Directory.CreateTempSubdirectory ().FullName;
			Directory.CreateDirectory (Path.Combine (xcode, "Contents"));
			File.WriteAllText (Path.Combine (xcode, "Contents", "version.plist"), "<plist><dict><key>CFBundleShortVersionString</key><string>7.3.1</string></dict></plist>");
			var a = new ConnectionAttributes (DeviceFamily.IPhone, xcode, "/sdk", 9, 3);
			Assert.Equal (new Version (7, 3, 1), a.XcodeVersion);
			// A folder with no plist is expected to give version 0.0.
			Assert.Equal (new Version (0, 0), new ConnectionAttributes ("/none", "/sdk", 9, 3).XcodeVersion);
			Assert.Same (a, a.WithDevice (DeviceFamily.IPhone));
			var pad = a.WithDevice (DeviceFamily.IPad);
			Assert.NotEqual (a, pad);
			// Equality is by value: switching back to iPhone gives an object equal to a.
			Assert.Equal (a, pad.WithDevice (DeviceFamily.IPhone));
			var locked = a.LockedViewAs (ViewAs.Desktop);
			// Once the view mode is locked, WithViewAs is expected to return the same instance.
			Assert.Same (locked, locked.WithViewAs (ViewAs.Device));
			var tv = new ConnectionAttributes (DeviceFamily.AppleTV, xcode, "/sdk", 9, 3);
			Assert.Equal (ViewAs.Desktop, tv.ViewAs);
			Assert.True (tv.Prefer32Bit);
		}

		[Fact]
		public void PooledConnectionProviderStartsReusesRecyclesAndEndsServers ()
		{
			var attributes = new ConnectionAttributes (9, 3);
			var provider = new PooledConnectionProvider (2, a => new ServerProcessConnection (a));
			var first = provider.GetConnection (attributes);
			var process = first.Process;
			Assert.False (process.HasExited);
			Assert.Same (first, provider.GetConnection (new ConnectionAttributes (9, 3)));

			provider.InvalidateConnection (attributes);
			Assert.True (process.HasExited);
			var second = provider.GetConnection (attributes);
			Assert.NotSame (first, second);
			// After invalidation, the first connection's Process is expected to be a live process
			// again, not the exited one captured earlier.
			Assert.False (first.Process.HasExited);

			var running = new [] { first.Process, second.Process };
			provider.Dispose ();
			Assert.All (running, p => Assert.True (p.HasExited));
		}
	}
}
