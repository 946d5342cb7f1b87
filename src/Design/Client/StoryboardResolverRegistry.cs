/*
 * The resolvers of a session, by the storyboard key that each one reads.
 */
using System.Collections.Generic;
using MonoTouch.Design.Interface;

namespace MonoTouch.Design.Client
{
	public class StoryboardResolverRegistry
	{
		/// <summary>
		/// Keyed by each resolver's Key with the default comparer, so a property name must match
		/// the storyboard key exactly, case included.
		/// </summary>
		Dictionary<string, StoryboardResolver> resolvers = new Dictionary<string, StoryboardResolver> ();

		public StoryboardResolverRegistry ()
		{
			Add (new SimulatedNavigationBarMetricsResolver ("simulatedTopBarMetrics"));
			Add (new SimulatedToolbarMetricsResolver ("simulatedBottomBarMetrics"));
			Add (new SimulatedMetricResolver<StatusBarStyle> ("simulatedStatusBarMetrics", "simulatedStatusBarMetrics", "statusBarStyle", new StatusBarStyleConverter ()));
			// Here the key and the element name differ: the value is found by its key attribute,
			// but a missing one is added as a simulatedScreenMetrics element.
			Add (new SimulatedMetricResolver<InterfaceSize> ("simulatedDestinationMetrics", "simulatedScreenMetrics", "type", new InterfaceSizeConverter ()));
			Add (new ContentStretchResolver ("contentStretch"));
			Add (new ExtendedEdgeResolver ("edgesForExtendedLayout"));
		}

		void Add (StoryboardResolver resolver)
		{
			// Assigns through the indexer, so a later resolver with the same key replaces the
			// earlier one instead of throwing.
			resolvers [resolver.Key] = resolver;
		}

		public StoryboardResolver GetResolverFor (string name)
		{
			StoryboardResolver r;
			return resolvers.TryGetValue (name, out r) ? r : null;
		}

		/// <summary>
		/// Null both when no resolver has the name and when the one found reads a different value
		/// type.
		/// </summary>
		public StoryboardResolver<T> GetResolverFor<T> (string name)
		{
			return GetResolverFor (name) as StoryboardResolver<T>;
		}
	}
}
