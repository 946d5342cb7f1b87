/*
 * Describes one design-server connection: Xcode and SDK paths, SDK version, device family, view
 * mode and previewer flag. Apart from the public LockViewAs setter, values change only through the
 * With and Locked methods. These return the same object when nothing differs, or else a
 * member-wise copy with the change applied. Every copy reruns UpdatePrefer32Bit, so device and
 * view rules override the 32-bit flag. Equals and GetHashCode let equal settings act as one
 * dictionary key, as the connection pool uses them.
 */
using System;
using System.IO;

namespace MonoTouch.Design.Client
{
	[Serializable]
	public sealed class ConnectionAttributes
	{
		public ConnectionAttributes (int sdkMajorVersion, int sdkMinorVersion)
		{
			SdkMajorVersion = sdkMajorVersion;
			SdkMinorVersion = sdkMinorVersion;
		}
		
		public ConnectionAttributes (string xcodePath, string sdkPath, int sdkMajorVersion, int sdkMinorVersion) : this (sdkMajorVersion, sdkMinorVersion)
		{
			SdkPath = sdkPath;
			
			XcodeAppRoot = xcodePath;
			// If reading the Xcode version fails for any reason, the version falls back to 0.0
			// instead of failing construction.
			try {
				XcodeVersion = DesignSession.ReadXcodeVersion (xcodePath);
			} catch {
				XcodeVersion = new Version (0, 0);
			}
		}

		public ConnectionAttributes (DeviceFamily device, string xcodePath, string sdkPath, int sdkMajorVersion, int sdkMinorVersion) : this (xcodePath, sdkPath, sdkMajorVersion, sdkMinorVersion)
		{
			Device = device;
			// Apple TV is always shown as Desktop; UpdatePrefer32Bit still sets Prefer32Bit true
			// because its device check comes before the view check.
			if (device == DeviceFamily.AppleTV)
				ViewAs = ViewAs.Desktop;
			UpdatePrefer32Bit ();
		}
		
		public bool Prefer32Bit { get; private set; }
		
		public string SdkPath { get; private set; }

		public string XcodeAppRoot { get; private set; }

		public string XcodeDeveloperRoot {
			get {
				// For example, a root of "/Applications/Xcode.app" gives
				// "/Applications/Xcode.app/Contents/Developer".
				return Path.Combine (XcodeAppRoot, "Contents", "Developer");
			}
		}

		public Version XcodeVersion { get; private set; }

		public int SdkMajorVersion { get; private set; }

		public int SdkMinorVersion { get; private set; }

		public Version SdkVersion { get { return new Version (SdkMajorVersion, SdkMinorVersion); } }

		public bool LockViewAs { get; set; }

		public DeviceFamily Device { get; private set; }

		public ViewAs ViewAs { get; private set; }

		public bool XamlPreviewer { get; private set; }

		public ConnectionAttributes WithDevice (DeviceFamily device)
		{
			var atts = this;
			if (this.Device != device) {
				atts = (ConnectionAttributes)this.MemberwiseClone ();
				atts.Device = device;
				atts.UpdatePrefer32Bit ();
			}
			return atts;
		}

		public ConnectionAttributes LockedViewAs (ViewAs value)
		{
			// Always copies, even when the value already matches, and locks the copy so later
			// WithViewAs calls return it unchanged.
			var atts = (ConnectionAttributes)MemberwiseClone ();
			atts.LockViewAs = true;
			atts.ViewAs = value;
			atts.UpdatePrefer32Bit ();
			return atts;
		}

		public ConnectionAttributes WithPrefer32Bit (bool value)
		{
			if (value == this.Prefer32Bit)
				return this;
			var atts = (ConnectionAttributes)MemberwiseClone ();
			atts.Prefer32Bit = value;
			// The device and view rules win over the requested value: on Apple TV,
			// WithPrefer32Bit(false) yields a copy whose Prefer32Bit is true again.
			atts.UpdatePrefer32Bit ();
			return atts;
		}

		public ConnectionAttributes WithViewAs (ViewAs value)
		{
			if (LockViewAs)
				return this;
			var atts = this;
			if (this.ViewAs != value) {
				atts = (ConnectionAttributes)MemberwiseClone ();
				atts.ViewAs = value;
				atts.UpdatePrefer32Bit ();
			}
			return atts;
		}

		public ConnectionAttributes WithXamlPreviewer (bool xamlPreviewer)
		{
			var atts = this;
			if (XamlPreviewer != xamlPreviewer) {
				atts = (ConnectionAttributes)MemberwiseClone ();
				atts.XamlPreviewer = xamlPreviewer;
				atts.UpdatePrefer32Bit ();
			}
			return atts;
		}

		public override bool Equals (object obj)
		{
			var a = obj as ConnectionAttributes;
			if (a == null)
				return false;
			// XcodeVersion and LockViewAs are left out, so copies that differ only in those
			// compare equal and share one pool.
			return a.SdkPath == SdkPath
				&& a.XcodeAppRoot == XcodeAppRoot
				&& a.SdkMajorVersion == SdkMajorVersion
				&& a.SdkMinorVersion == SdkMinorVersion
				&& a.Device == Device
				&& a.Prefer32Bit == Prefer32Bit
				&& a.ViewAs == ViewAs
				&& a.XamlPreviewer == XamlPreviewer;
		}

		public override int GetHashCode ()
		{
			// Hashes only fields that Equals also compares, so equal objects always hash alike.
			return (SdkPath == null ? 0 : SdkPath.GetHashCode ())
				^ (SdkMajorVersion.GetHashCode ())
				^ (SdkMinorVersion.GetHashCode ())
				^ (Device.GetHashCode ())
				^ (ViewAs.GetHashCode ());
		}

		public override string ToString ()
		{
			return string.Format ("[ConnectionAttributes: Device={0}, SdkPath={1}, SdkVersion={2}.{3}, ViewAs={4}]", Device, SdkPath, SdkMajorVersion, SdkMinorVersion, ViewAs);
		}

		/// <summary>
		/// Apple TV forces true and Desktop view forces false; any other combination keeps the
		/// current value.
		/// </summary>
		void UpdatePrefer32Bit ()
		{
			if (Device == DeviceFamily.AppleTV) {
				//user don't have a choice for this device
				Prefer32Bit = true;
			} else if (ViewAs == ViewAs.Desktop) {
				Prefer32Bit = false;
			}
		}
	}
}
