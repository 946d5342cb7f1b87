/*
 * Opens a storyboard or xib, makes the models of its objects and builds the item tree: a
 * storyboard gives a scene item for each scene, holding its view controller, placeholders, exit
 * and other objects; a xib gives its top-level objects. Views hold their subviews, then their
 * constraints. Changes made between BeginUpdates and CommitUpdates are logged, so that
 * RollbackUpdates can undo them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xamarin.Designer;

namespace MonoTouch.Design.Client
{
	public class IPhoneDesignerSession : DesignerSession
	{
		Stack<Action> undo;
		int updates;

		public IPhoneDesignerSession (IIdeServiceProvider ide)
		{
			Ide = ide;
			SdkTarget = new IosSdkTarget ();
			StoryboardResolvers = new StoryboardResolverRegistry ();
		}

		public IIdeServiceProvider Ide { get; private set; }

		public IosSdkTarget SdkTarget { get; private set; }

		public StoryboardResolverRegistry StoryboardResolvers { get; private set; }

		/// <summary>
		/// The Xcode version of the connection, which some property resolvers take.
		/// </summary>
		public Version XcodeVersion { get; set; }

		public XDocument Document { get; private set; }

		/// <summary>
		/// Loads the file; one that is not a storyboard or xib document throws an InvalidDataException.
		/// </summary>
		public void Open (string path)
		{
			var doc = XDocument.Load (path);
			if (doc.Root.Name != "document" || !((string) doc.Root.Attribute ("type") ?? "").StartsWith ("com.apple.InterfaceBuilder3.CocoaTouch"))
				throw new InvalidDataException (path + " is not a storyboard or xib document.");
			Document = doc;
			Document.Changing += HandleChanging;
			Build ();
		}

		void Build ()
		{
			var root = new RootDesignerItem { Id = "root" };
			var scenes = Document.Root.Element ("scenes");
			if (scenes != null) {
				foreach (var s in scenes.Elements ("scene")) {
					var scene = new SceneDesignerItem { Id = (string) s.Attribute ("sceneID") };
					foreach (var e in s.Elements ("objects").Elements ()) {
						var item = CreateObjectItem (e);
						scene.AddChild (item);
						if (item is ViewControllerDesignerItem && scene.ViewController == null)
							scene.ViewController = (ViewControllerDesignerItem) item;
						else if (e.Name == "exit")
							scene.Exit = (SceneObjectDesignerItem) item;
					}
					root.AddChild (scene);
				}
			} else {
				foreach (var e in Document.Root.Elements ("objects").Elements ())
					root.AddChild (CreateObjectItem (e));
			}
			RootItem = root;
		}

		IPhoneDesignerItem CreateObjectItem (XElement e)
		{
			if (e.ElementByKey ("frame") != null)
				return CreateViewItem (e);
			SceneObjectDesignerItem item;
			if (e.Name == "placeholder") {
				var placeholder = new Placeholder (e);
				item = new SceneObjectDesignerItem (this) { Model = placeholder };
				item.SetCustomDisplayName (placeholder.PlaceholderIdentifier == "IBFirstResponder" ? "First Responder" : "File's Owner");
			} else if (e.Name == "exit") {
				item = new SceneObjectDesignerItem (this) { Model = new ModelObject (e) };
				item.SetCustomDisplayName ("Exit");
			} else if (e.Name.LocalName.EndsWith ("Controller") || (string) e.Attribute ("sceneMemberID") == "viewController") {
				item = new ViewControllerDesignerItem (this) { Model = new ProxiedViewController (e) };
				var view = e.ElementByKey ("view");
				if (view != null)
					item.AddChild (CreateViewItem (view));
			} else {
				item = new SceneObjectDesignerItem (this) { Model = new ProxiedUiKitObject (e) };
			}
			item.Id = item.Model.Id;
			return item;
		}

		ViewDesignerItem CreateViewItem (XElement e)
		{
			var view = new ProxiedView (e);
			var item = e.Name == "stackView" ? new ReorderableChildrenDesignerItem (this) : new ViewDesignerItem (this);
			item.Model = view;
			item.Id = view.Id;
			foreach (var subview in e.Elements ("subviews").Elements ())
				item.AddChild (CreateViewItem (subview));
			foreach (var constraint in view.Constraints)
				item.AddChild (new ConstraintDesignerItem (this) { Model = constraint, Id = constraint.Id });
			return item;
		}

		/// <summary>
		/// Removes the item and its object from the document. A scene is shown through its view
		/// controller, so deleting the controller removes its scene too.
		/// </summary>
		public void DeleteItem (IPhoneDesignerItem item)
		{
			OnItemRemoved (item);
			var scene = item.Parent as SceneDesignerItem;
			if (scene != null && scene.ViewController == item) {
				item.Model.Element.Ancestors ("scene").First ().Remove ();
				scene.Parent.RemoveChild (scene);
			} else {
				item.Model.Element.Remove ();
				item.Parent.RemoveChild (item);
			}
		}

		public void BeginUpdates ()
		{
			if (updates++ == 0)
				undo = new Stack<Action> ();
		}

		public void CommitUpdates ()
		{
			if (--updates == 0)
				undo = null;
		}

		/// <summary>
		/// Undoes the changes of the current updates; with rebuild, the items are made anew.
		/// </summary>
		public void RollbackUpdates (bool rebuild)
		{
			var actions = undo;
			updates = 0;
			undo = null;
			while (actions != null && actions.Count > 0)
				actions.Pop () ();
			if (rebuild)
				Build ();
		}

		void HandleChanging (object sender, XObjectChangeEventArgs e)
		{
			if (undo == null)
				return;
			var attribute = sender as XAttribute;
			var node = sender as XNode;
			if (e.ObjectChange == XObjectChange.Add) {
				undo.Push (() => { if (attribute != null) attribute.Remove (); else node.Remove (); });
			} else if (e.ObjectChange == XObjectChange.Remove) {
				var parent = ((XObject) sender).Parent;
				var previous = node == null ? null : node.PreviousNode;
				undo.Push (() => {
					if (attribute != null)
						parent.Add (attribute);
					else if (previous != null)
						previous.AddAfterSelf (node);
					else
						parent.AddFirst (node);
				});
			} else if (e.ObjectChange == XObjectChange.Name) {
				var element = (XElement) sender;
				var name = element.Name;
				undo.Push (() => element.Name = name);
			} else if (attribute != null) {
				var value = attribute.Value;
				undo.Push (() => attribute.Value = value);
			}
		}
	}
}
