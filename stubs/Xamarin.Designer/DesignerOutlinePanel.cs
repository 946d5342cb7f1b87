/*
 * Small working replacement for the designer framework's outline panel: a tree of nodes, one an
 * item, kept by item Id. Loading a session starts a new tree from its root item, and an item
 * that the session removes leaves the tree with its descendants. The drag events of the tree
 * reach the drag hooks only where the panel supports dragging.
 */
using System.Collections.Generic;
using Xwt;
using Xwt.Drawing;

namespace Xamarin.Designer
{
	public class OutlineNode : TreePosition
	{
		public OutlineNode (DesignerItem item, string label, Image icon, OutlineNode parent)
		{
			Item = item;
			Label = label;
			Icon = icon;
			Parent = parent;
		}

		public DesignerItem Item { get; private set; }
		public string Label { get; private set; }
		public Image Icon { get; private set; }
		public OutlineNode Parent { get; private set; }
		public List<OutlineNode> Children { get; } = new List<OutlineNode> ();
	}

	public class DesignerOutlinePanel
	{
		protected DesignerSession session;
		protected Dictionary<string, TreePosition> positions = new Dictionary<string, TreePosition> ();
		DesignerItem selectedItem;

		public List<OutlineNode> Nodes { get; } = new List<OutlineNode> ();

		public DesignerItem SelectedItem {
			get { return selectedItem; }
			set { selectedItem = value; OnSelectionChanged (); }
		}

		public void Load (DesignerSession session)
		{
			if (this.session != null)
				this.session.ItemRemoved -= HandleItemRemoved;
			Nodes.Clear ();
			positions.Clear ();
			this.session = session;
			session.ItemRemoved += HandleItemRemoved;
			AddItem (session.RootItem, null);
		}

		void HandleItemRemoved (object sender, DesignerItemEventArgs e)
		{
			RemoveItem (e.Item);
		}

		protected virtual void AddItem (DesignerItem item, TreePosition pos)
		{
			var parent = (OutlineNode) pos;
			var node = new OutlineNode (item, GetNodeLabel (item), GetNodeIcon (item), parent);
			(parent == null ? Nodes : parent.Children).Add (node);
			positions [item.Id] = node;
			foreach (var child in item.Children)
				AddItem (child, node);
		}

		protected virtual void RemoveItem (DesignerItem item)
		{
			TreePosition pos;
			if (!positions.TryGetValue (item.Id, out pos))
				return;
			var node = (OutlineNode) pos;
			(node.Parent == null ? Nodes : node.Parent.Children).Remove (node);
			Forget (node);
		}

		void Forget (OutlineNode node)
		{
			positions.Remove (node.Item.Id);
			foreach (var child in node.Children)
				Forget (child);
		}

		protected virtual void OnSelectionChanged () { }

		protected virtual Image GetNodeIcon (DesignerItem item)
		{
			return item.ClassDescriptor == null ? null : item.ClassDescriptor.Icon;
		}

		protected virtual string GetNodeLabel (DesignerItem item)
		{
			return item.Id;
		}

		protected virtual bool SupportsDragging {
			get { return true; }
		}

		public void SendDragStarted (DragStartedEventArgs e)
		{
			if (SupportsDragging)
				HandleDragStarted (this, e);
		}

		public void SendDragOver (DragOverEventArgs e)
		{
			if (SupportsDragging)
				HandleDragOver (this, e);
		}

		public void SendDragDrop (DragEventArgs e)
		{
			if (SupportsDragging)
				HandleDragDrop (this, e);
		}

		protected virtual void HandleDragStarted (object sender, DragStartedEventArgs e) { }

		protected virtual void HandleDragOver (object sender, DragOverEventArgs e)
		{
			e.AllowedAction = DragDropAction.Move;
		}

		protected virtual void HandleDragDrop (object sender, DragEventArgs e)
		{
			e.Success = true;
		}
	}
}
