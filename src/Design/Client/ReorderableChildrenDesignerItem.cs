/*
 * Designer item whose children can be reordered; it offers one drop area per child plus a final
 * one after the last child.
 */
using System.Collections.Generic;
using MonoTouch.UIKit;
using Xamarin.Designer;
using Xwt.Drawing;

namespace MonoTouch.Design.Client
{
	public class ReorderableChildrenDesignerItem : ViewDesignerItem
	{
		public override bool CanReorderChildren {
			get { return true; }
		}

		public ReorderableChildrenDesignerItem (IPhoneDesignerSession session) : base (session)
		{
		}

		/// <summary>
		/// Each area pairs a child with the previous child, or with this item for the first child
		/// or when the previous child has a zero allocation; for example, children A and B give (A,
		/// this), (B, A), then (B, this).
		/// </summary>
		protected override IEnumerable<DropArea> GatherReorderDropAreasCore (ModelObject child)
		{
			using (var eChild = ChildItems.GetEnumerator ()) {
				DesignerItem previousChild;

				for (previousChild = null; eChild.MoveNext (); previousChild = eChild.Current) {
					var currentChild = eChild.Current;
					var previous = previousChild != null
						&& previousChild.Allocation != Xwt.Rectangle.Zero
						? previousChild : this;

					yield return new DropArea (currentChild, previous);
				}

				if (previousChild != null) {
					yield return new DropArea (previousChild, this);
				}
			}
		}
	}
}
