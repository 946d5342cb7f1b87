/*
 * Reads and writes the edges that a controller's layout extends under, stored as a keyed
 * extendedEdge element with top and bottom set to YES for each edge that is on.
 */
using System.Xml.Linq;
using MonoTouch.Design.Interface;

namespace MonoTouch.Design.Client
{
	public class ExtendedEdgeResolver : StoryboardResolver<ExtendedEdgeType>
	{
		public ExtendedEdgeResolver (string key) : base (key)
		{
		}

		public override string XmlName { get { return "extendedEdge"; } }

		protected override ExtendedEdgeType GetValueFromXElement (ModelObject model, XElement e)
		{
			return (e.AttributeOrDefault ("top") == "YES" ? ExtendedEdgeType.Top : ExtendedEdgeType.None)
				| (e.AttributeOrDefault ("bottom") == "YES" ? ExtendedEdgeType.Bottom : ExtendedEdgeType.None);
		}

		protected override void InternalUpdateElementWithValue (ModelObject model, XElement e, ExtendedEdgeType value)
		{
			e.SetAttributeValue ("top", value.HasFlag (ExtendedEdgeType.Top) ? "YES" : null);
			e.SetAttributeValue ("bottom", value.HasFlag (ExtendedEdgeType.Bottom) ? "YES" : null);
		}
	}
}
