/*
 * The designer's items: each holds its model and reads and writes its properties through the
 * property resolver that fits the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MonoTouch.Design.Interface;
using Xamarin.Designer;
using Xwt;
using Xwt.Drawing;

namespace MonoTouch.Design.Client
{
	/// <summary>
	/// An item backed by one model object of its session; Model must be set before DisplayName, the
	/// property methods or GetTypeInfo are read, as each of them dereferences it.
	/// </summary>
	public class IPhoneDesignerItem : DesignerItem
	{
		public IPhoneDesignerItem (IPhoneDesignerSession session)
		{
			Session = session;
		}

		public IPhoneDesignerSession Session { get; private set; }

		public ModelObject Model { get; set; }

		public bool IsPlaceholder { get { return Model is Placeholder; } }

		public virtual bool CanCopy { get { return true; } }

		public virtual bool CanDelete { get { return true; } }

		public virtual string DisplayName {
			get {
				// A userLabel attribute wins; else the class descriptor's display name, else the
				// element name with its first letter raised, so an element named tableView shows
				// as TableView.
				return Model.Element.AttributeOrDefault ("userLabel")
					?? (ClassDescriptor != null ? ClassDescriptor.DisplayName : Model.Element.Name.LocalName.ToPascalCase ());
			}
		}

		/// <summary>
		/// Makes a new resolver on each call, picked by the model: controllers and screen-edge pan
		/// recognizers get their own kinds, the latter also given the session's Xcode version.
		/// </summary>
		PropertyResolver CreatePropertyResolver ()
		{
			PropertyResolver resolver;
			if (Model is ProxiedViewController)
				resolver = new UIBaseControllerPropertyResolver (Model);
			else if (Model.Element.Name == "screenEdgePanGestureRecognizer")
				resolver = new UIScreenEdgePanGestureRecognizer (Model, Session.XcodeVersion);
			else
				resolver = new PropertyResolver (Model);
			// Without a session, the resolver skips the registry's storyboard resolvers and reads
			// only plain attributes.
			resolver.Session = Session;
			return resolver;
		}

		public string GetPropertyValue (string name)
		{
			return CreatePropertyResolver ().GetValue (name);
		}

		public void SetPropertyValue (string name, string value)
		{
			// The refresher passed does nothing, so property names it reports after the write are
			// ignored.
			CreatePropertyResolver ().SetValue (name, value, names => { });
		}

		public ITypeInfo GetTypeInfo ()
		{
			var model = Model as ModelObjectWithConnections;
			// Null for models that are not ModelObjectWithConnections.
			return model == null ? null : model.GetTypeInfo (Session);
		}
	}

	public class RootDesignerItem : DesignerItem
	{
	}

	public class SceneDesignerItem : DesignerItem
	{
		/// <summary>
		/// The session sets this to the first view controller among the scene's objects, and
		/// deleting that controller removes the whole scene.
		/// </summary>
		public ViewControllerDesignerItem ViewController { get; set; }
		public SceneObjectDesignerItem Exit { get; set; }
	}

	public class ViewControllerDesignerItem : SceneObjectDesignerItem
	{
		public ViewControllerDesignerItem (IPhoneDesignerSession session) : base (session)
		{
		}
	}

	public class ViewDesignerItem : IPhoneDesignerItem
	{
		public ViewDesignerItem (IPhoneDesignerSession session) : base (session)
		{
		}

		public virtual bool CanReorderChildren {
			get { return false; }
		}

		public override IClassDescriptor ClassDescriptor {
			get {
				var view = (ProxiedView) Model;
				// Worked out once from the view's class hierarchy, type info and custom class,
				// then kept through the setter; the cast needs a ProxiedView model.
				return base.ClassDescriptor ?? (ClassDescriptor = (IClassDescriptor) Session.SdkTarget.GetClassDescriptor (view.ClassHierarchy, GetTypeInfo (), false, view.CustomClass));
			}
			protected set {
				base.ClassDescriptor = value;
			}
		}

		/// <summary>
		/// The subviews among the children, in their order; constraints are left out.
		/// </summary>
		protected IEnumerable<DesignerItem> ChildItems {
			get { return Children.OfType<ViewDesignerItem> (); }
		}

		/// <summary>
		/// Where a child may be dropped to reorder it; none unless the children can be reordered.
		/// </summary>
		public IEnumerable<DropArea> GatherReorderDropAreas (ModelObject child)
		{
			return CanReorderChildren ? GatherReorderDropAreasCore (child) : Enumerable.Empty<DropArea> ();
		}

		/// <summary>
		/// Subclasses that reorder children override this; the base gives no areas.
		/// </summary>
		protected virtual IEnumerable<DropArea> GatherReorderDropAreasCore (ModelObject child)
		{
			return Enumerable.Empty<DropArea> ();
		}
	}

	public class ConstraintDesignerItem : IPhoneDesignerItem
	{
		public ConstraintDesignerItem (IPhoneDesignerSession session) : base (session)
		{
		}

		public Constraint Constraint { get { return (Constraint) Model; } }
	}

	public class IPhoneDesignerSurface : DesignerSurface
	{
		public IPhoneDesignerSurface (IPhoneDesignerSession session)
		{
			// Kept in the base Session; the typed Session below casts it back.
			base.Session = session;
		}

		public new IPhoneDesignerSession Session { get { return (IPhoneDesignerSession) base.Session; } }
	}

	/// <summary>
	/// Shows popovers over the designer surface; the one shown last stays in Popover.
	/// </summary>
	public class IPhoneDesignerService
	{
		public static readonly IPhoneDesignerService Instance = new IPhoneDesignerService ();

		public Popover Popover { get; private set; }

		public void ShowPopover (Widget content, Popover.Position position, Widget reference, Rectangle rect)
		{
			// The previous popover is disposed before a new one takes its place.
			if (Popover != null)
				Popover.Dispose ();
			Popover = new Popover (content);
			Popover.Show (position, reference, rect);
		}
	}

	public static class ImageUtil
	{
		/// <summary>
		/// A 1 by 1 bitmap, built once and shared.
		/// </summary>
		public static readonly Image TransparentImage = new ImageBuilder (1, 1).ToBitmap ();
	}
}
