/*
 * Decides whether a subview is anchored by constraints, either directly to the parent view or a
 * layout guide, or indirectly through other subviews that are anchored. The public calls start
 * with a fresh visited set. The private iterator walks the constraints touching the view and
 * recurses into the other item, stopping at views already on the current path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Designer;

namespace MonoTouch.Design.Client
{
	public class ConstraintResolver
	{
		IEnumerable<ProxiedView> subViews;
		IEnumerable<Constraint> constraints;
		IEnumerable<LayoutGuide> layoutGuides;
		string parentViewId;

		public ConstraintResolver (ProxiedView parentView, IEnumerable<LayoutGuide> layoutGuides = null)
			: this (parentView.Id, parentView.Subviews, parentView.Constraints, layoutGuides)
		{
		}

		public ConstraintResolver (string parentViewId, IEnumerable<ProxiedView> subViews, IEnumerable<Constraint> constraints, IEnumerable<LayoutGuide> layoutGuides = null)
		{
			this.parentViewId = parentViewId;
			this.subViews = subViews;
			this.constraints = constraints;
			this.layoutGuides = layoutGuides ?? Enumerable.Empty<LayoutGuide> ();
		}

		public bool HasSupportingConstraint (string view, params LayoutAttribute[] layoutTypes)
		{
			return HasSupportingConstraint (new HashSet<string> (), view, layoutTypes);
		}

		public Constraint[] FindSupportingConstraints (string view, params LayoutAttribute[] layoutTypes)
		{
			return FindSupportingConstraints (new HashSet<string> (), view, layoutTypes).ToArray ();
		}

		bool HasSupportingConstraint (HashSet<string> visited, string view, params LayoutAttribute[] layoutTypes)
		{
			// Copying the set keeps sibling branches apart, so a view reached along two different
			// paths is checked on both.
			return FindSupportingConstraints (new HashSet<string> (visited), view, layoutTypes).Any ();
		}

		IEnumerable<Constraint> FindSupportingConstraints (HashSet<string> visited, string view, params LayoutAttribute[] layoutTypes)
		{
			if (view == parentViewId)
				yield break;

			// A view already on the current path yields nothing, which breaks cycles such as A
			// pinned to B and B pinned to A.
			if (!visited.Add (view))
				yield break;

			// Passing no attributes means every attribute is considered.
			ICollection<LayoutAttribute> attributes = layoutTypes.Length > 0
				? layoutTypes
				: Enum.GetValues (typeof (LayoutAttribute)).Cast<LayoutAttribute> ().ToArray ();

			var matches = constraints
				.Where (c => c.FirstItem == view || c.SecondItem == view)
				.Where (c => attributes.Contains (c.FirstAttribute) || attributes.Contains (c.SecondAttribute));

			foreach (var c in matches) {
				var otherViewId = c.FirstItem == view ? c.SecondItem : c.FirstItem;

				// A constraint with no other item, or one whose other item is the parent, anchors
				// the view directly.
				if (otherViewId == null || otherViewId == parentViewId) {
					yield return c;
					continue;
				}

				var lg = layoutGuides.FirstOrDefault (v => v.Id == otherViewId);
				if (lg != null) {
					yield return c;
					continue;
				}

				// Otherwise the constraint counts only if the other view is itself supported; for
				// example, with A pinned to B and B pinned to the parent, the A–B constraint is
				// returned.
				if (HasSupportingConstraint (visited, otherViewId, layoutTypes))
					yield return c;
			}
		}
	}
}
