/*
 * The designer's model of a storyboard or xib document: each object wraps its XML element.
 * A model belongs to a storyboard when its document's type is a storyboard; otherwise it comes
 * from a xib.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using MonoTouch.Design.Client;

namespace MonoTouch.Design
{
	/// <summary>
	/// All properties but Error are read from the element or its root on each access, so edits to
	/// the XML show at once.
	/// </summary>
	public class ModelObject
	{
		public ModelObject (XElement element)
		{
			Element = element;
		}

		public XElement Element { get; private set; }

		public string Id { get { return (string) Element.Attribute ("id"); } }

		/// <summary>
		/// The document's root element when it is a storyboard, or null for a xib.
		/// </summary>
		public XElement Storyboard {
			get {
				// AncestorsAndSelf ends at the topmost element: the document root, or the top of a
				// detached subtree.
				var root = Element.AncestorsAndSelf ().Last ();
				// The substring test is case-sensitive, and a root without a type attribute reads
				// as empty, so it counts as a xib.
				return ((string) root.Attribute ("type") ?? "").Contains ("Storyboard") ? root : null;
			}
		}

		/// <summary>
		/// The exception that the designer server reported for this object, or null.
		/// </summary>
		public ExceptionInfo Error { get; set; }
	}

	public class ExceptionInfo
	{
		public string ClassName { get; set; }
		public string Message { get; set; }
		public StackFrameInfo[] Frames { get; set; }
	}

	public class StackFrameInfo
	{
		public string Details { get; set; }
		public string FileName { get; set; }
		public int LineNumber { get; set; }
	}

	public static class ModelObjectExtensions
	{
		public static bool IsFromXib (this ModelObject model)
		{
			return model.Storyboard == null;
		}

		public static bool IsFromIPad (this ModelObject model)
		{
			// Only an exact targetRuntime value on the root counts; a missing attribute gives
			// false.
			return (string) model.Element.AncestorsAndSelf ().Last ().Attribute ("targetRuntime") == "iOS.CocoaTouch.iPad";
		}
	}

	public class ModelObjectWithConnections : ModelObject
	{
		public ModelObjectWithConnections (XElement element) : base (element) { }

		public string CustomClass { get { return (string) Element.Attribute ("customClass"); } }

		/// <summary>
		/// Outlets and actions of an object go to its scene's view controller, or to the object
		/// itself outside a scene.
		/// </summary>
		public ModelObjectWithConnections GetOutletDestination ()
		{
			// The nearest scene comes first, and the first child of its objects element marked
			// viewController wins.
			var controller = Element.Ancestors ("scene").Elements ("objects").Elements ().FirstOrDefault (e => (string) e.Attribute ("sceneMemberID") == "viewController");
			// Each call makes a new wrapper, so compare by Element, not by reference; outside a
			// scene the object is its own destination.
			return controller == null ? this : new ProxiedViewController (controller);
		}

		public ITypeInfo GetTypeInfo (IPhoneDesignerSession session)
		{
			var po = this as ProxiedUiKitObject;
			// The lookup prefers customClass, then the UIKit name; a Placeholder without
			// customClass looks up NSObject.
			return session.Ide.GetTypeInfo (CustomClass ?? (po == null ? "NSObject" : po.ClassName));
		}
	}

	public class Placeholder : ModelObjectWithConnections
	{
		public Placeholder (XElement element) : base (element) { }

		public string PlaceholderIdentifier { get { return (string) Element.Attribute ("placeholderIdentifier"); } }
	}

	public class ProxiedUiKitObject : ModelObjectWithConnections
	{
		public ProxiedUiKitObject (XElement element) : base (element) { }

		/// <summary>
		/// The UIKit class that the element stands for: "button" is UIButton.
		/// </summary>
		public string ClassName { get { return "UI" + Element.Name.LocalName.ToPascalCase (); } }

		/// <summary>
		/// Distinct keeps the first of each name, in order: if ClassName is UIView, the list
		/// UIView, UIView, UIResponder, NSObject becomes UIView, UIResponder, NSObject.
		/// </summary>
		public string[] ClassHierarchy {
			get { return new [] { ClassName }.Concat (BaseClasses).Distinct ().ToArray (); }
		}

		/// <summary>
		/// Subclasses list their ancestors most derived first, ending at NSObject.
		/// </summary>
		protected virtual string[] BaseClasses { get { return new [] { "NSObject" }; } }
	}

	public class ProxiedViewController : ProxiedUiKitObject
	{
		public ProxiedViewController (XElement element) : base (element) { }

		protected override string[] BaseClasses { get { return new [] { "UIViewController", "UIResponder", "NSObject" }; } }

		public bool IsInitialViewController {
			// False in a xib; otherwise the root's initialViewController is compared with Id.
			get { return Storyboard != null && (string) Storyboard.Attribute ("initialViewController") == Id; }
			set {
				// Setting false removes the attribute only when this controller holds it, since
				// SetAttributeValue with null deletes it and would unmark another controller.
				if (value)
					Storyboard.SetAttributeValue ("initialViewController", Id);
				else if (IsInitialViewController)
					Storyboard.SetAttributeValue ("initialViewController", null);
			}
		}

		/// <summary>
		/// The frame of the controller's view, or empty when it has none.
		/// </summary>
		public RectangleF DocumentFrame {
			get {
				var view = Element.ElementByKey ("view");
				var rect = view == null ? null : view.ElementByKey ("frame");
				// A missing view or frame gives Empty; a missing x, y, width or height reads as 0.
				return rect == null ? RectangleF.Empty : new RectangleF (Float (rect, "x"), Float (rect, "y"), Float (rect, "width"), Float (rect, "height"));
			}
		}

		static float Float (XElement e, string name)
		{
			// The invariant culture parses "12.5" alike under every locale; a value that is not a
			// number throws FormatException.
			return float.Parse (e.AttributeOrDefault (name) ?? "0", CultureInfo.InvariantCulture);
		}
	}

	public class ProxiedView : ProxiedUiKitObject
	{
		public ProxiedView (XElement element) : base (element) { }

		protected override string[] BaseClasses { get { return new [] { "UIView", "UIResponder", "NSObject" }; } }

		public IEnumerable<ProxiedView> Subviews {
			// Every direct child of a subviews element becomes a ProxiedView whatever its name,
			// and the wrappers are made anew on each enumeration.
			get { return Element.Elements ("subviews").Elements ().Select (e => new ProxiedView (e)); }
		}

		public IEnumerable<Constraint> Constraints {
			get { return Element.Elements ("constraints").Elements ("constraint").Select (e => new Constraint (e)); }
		}
	}

	public class Constraint : ModelObject
	{
		public Constraint (XElement element) : base (element) { }

		/// <summary>
		/// Items are ids as stored; a missing second item gives null.
		/// </summary>
		public string FirstItem { get { return (string) Element.Attribute ("firstItem"); } }
		public string SecondItem { get { return (string) Element.Attribute ("secondItem"); } }
		public LayoutAttribute FirstAttribute { get { return Attribute ("firstAttribute"); } }
		public LayoutAttribute SecondAttribute { get { return Attribute ("secondAttribute"); } }

		LayoutAttribute Attribute (string name)
		{
			var value = (string) Element.Attribute (name);
			// Case is ignored, so "leadingMargin" gives LeadingMargin; a missing attribute gives
			// NotAnAttribute, and an unknown name throws ArgumentException.
			return value == null ? LayoutAttribute.NotAnAttribute : (LayoutAttribute) Enum.Parse (typeof (LayoutAttribute), value, true);
		}
	}

	public class LayoutGuide : ModelObject
	{
		public LayoutGuide (XElement element) : base (element) { }
	}

	/// <summary>
	/// Member names are the XML values that Constraint parses, so renaming one breaks reading;
	/// NotAnAttribute is 0, the default.
	/// </summary>
	public enum LayoutAttribute
	{
		NotAnAttribute,
		Left,
		Right,
		Top,
		Bottom,
		Leading,
		Trailing,
		Width,
		Height,
		CenterX,
		CenterY,
		Baseline,
		LeftMargin,
		RightMargin,
		TopMargin,
		BottomMargin,
		LeadingMargin,
		TrailingMargin,
		CenterXWithinMargins,
		CenterYWithinMargins,
		FirstBaseline,
		LastBaseline,
	}

	/// <summary>
	/// Both is Top | Bottom, value 3.
	/// </summary>
	[Flags]
	public enum ExtendedEdgeType
	{
		None = 0,
		Top = 1,
		Bottom = 2,
		Both = Top | Bottom,
	}

	public enum DeviceFamily
	{
		IPhone,
		IPad,
		AppleTV,
	}

	public enum ViewAs
	{
		Device,
		Desktop,
	}
}
