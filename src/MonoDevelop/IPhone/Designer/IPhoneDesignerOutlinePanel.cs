/*
 * Fills the outline tree from a designer item hierarchy with scenes flattened away. The root adds
 * its children directly, and a scene is shown through its view controller, whose node then holds
 * the scene's other children. Removing such a controller also removes the scene's exit item.
 * Labels come from a display name, class descriptor or type name. Icons fall back to constraint
 * images and are scaled to 24x24. Dragging is off, and selection changes and drag events do
 * nothing.
 */
using Xamarin.Designer;
using Xwt;
using Xwt.Drawing;
using MonoTouch.Design.Client;
namespace MonoDevelop.IPhone.Designer
{
	public class IPhoneDesignerOutlinePanel: DesignerOutlinePanel
	{
		protected override void AddItem (DesignerItem item, TreePosition pos)
		{
			if (item is RootDesignerItem) {
				foreach (DesignerItem c in item.Children)
					AddItem (c, pos);
			} else if (item is SceneDesignerItem) {
				SceneDesignerItem sc = (SceneDesignerItem) item;
				// positions is keyed by item id, so a controller that already has a node is not
				// added a second time when its scene is reached again.
				if (!positions.ContainsKey (sc.ViewController.Id))
					AddItem (sc.ViewController, pos);
			} else {
				base.AddItem (item, pos);
				// Reading positions[item.Id] depends on base.AddItem having just recorded this
				// controller's node. Skipping the controller itself keeps it from being nested
				// under its own node.
				if (item is ViewControllerDesignerItem && item.Parent is SceneDesignerItem) {
					SceneDesignerItem scene = (SceneDesignerItem) item.Parent;
					foreach (DesignerItem child in scene.Children)
						if (child != item)
							AddItem (child, positions[item.Id]);
				}
			}
		}
		
		protected override void RemoveItem (DesignerItem item)
		{
			if (item is ViewControllerDesignerItem && item.Parent is SceneDesignerItem)
				RemoveItem (((SceneDesignerItem) item.Parent).Exit);
			// The recursive call passes the scene's Exit, which may be null. This check turns that
			// case into a no-op.
			if (item != null)
				base.RemoveItem (item);
		}

		protected override void OnSelectionChanged ()
		{
		}
		
		protected override Image GetNodeIcon (DesignerItem item)
		{
			var icon = base.GetNodeIcon (item);
			// A constraint icon is looked up only when the base class supplies no icon.
			if (icon == null) {
				ConstraintDesignerItem ci = item as ConstraintDesignerItem;
				if (ci != null)
					icon = ((IPhoneDesignerSession)session).SdkTarget.GetImageForConstraint (ci.Constraint);
			}
			if (icon != null)
				icon = icon.WithSize (24, 24);
			return icon;
		}
		
		protected override string GetNodeLabel (DesignerItem item)
		{
			var idi = item as IPhoneDesignerItem;
			if (idi != null)
				return idi.DisplayName;
			else
				return item.ClassDescriptor != null ? item.ClassDescriptor.DisplayName : item.GetType ().Name;
		}

		protected override bool SupportsDragging {
			get { return false; }
		}

		protected override void HandleDragOver (object sender, DragOverEventArgs e)
		{
		}

		protected override void HandleDragDrop (object sender, DragEventArgs e)
		{
		}

		protected override void HandleDragStarted (object sender, DragStartedEventArgs e)
		{
		}
	}
}
