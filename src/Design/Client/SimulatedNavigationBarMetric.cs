/*
 * Describes a simulated navigation bar by style, prompt and translucency. Two shared instances
 * built in the static constructor, None and Inferred, stand for no bar and a bar derived from
 * context. The resolver and converter return these shared objects. Equality depends on the style:
 * for None and Inferred only Style is compared, and for any other style all three properties must
 * match.
 */
using System;
using MonoTouch.Design.Interface;

namespace MonoTouch.Design.Client
{
	/// <summary>
	/// Metric for simulating the apperance of a Navigation
	/// Bar to help the shape in Interface Builder
	/// </summary>
	public class SimulatedNavigationBarMetric : IEquatable<SimulatedNavigationBarMetric>
	{
		/// <summary>
		/// Shared instance with Style None that the resolver and converter hand out for a bar that
		/// is not shown.
		/// </summary>
		public static readonly SimulatedNavigationBarMetric None;
		/// <summary>
		/// Shared instance with Style Inferred, returned when the layout stores no explicit bar.
		/// </summary>
		public static readonly SimulatedNavigationBarMetric Inferred;
		
		
		/// <summary>
		/// Gets or sets the basic style of the navigation bar
		/// </summary>
		/// <value>The style of the bar.</value>
		public NavigationBarStyle Style { get; set; }
		
		/// <summary>
		/// Gets or sets a value indicating whether has prompt at the
		/// top of the simulated nav bar.
		/// </summary>
		/// <value><c>true</c> if this instance has prompt; otherwise, <c>false</c>.</value>
		public bool HasPrompt { get; set; }
		
		/// <summary>
		/// Gets or sets a value indicating whether this instance is translucent.
		/// </summary>
		/// <value><c>true</c> if this instance is translucent; otherwise, <c>false</c>.</value>
		public bool Translucent { get; set; }
		
		
		/// <summary>
		/// Initializes a new instance of the <see cref="MonoTouch.Design.Client.SimulatedNavigationBarMetric"/> class.
		/// </summary>
		public SimulatedNavigationBarMetric()
		{
		}
		
		/// <summary>
		/// Determines whether the specified <see cref="System.Object"/> is equal to the current <see cref="MonoTouch.Design.Client.SimulatedNavigationBarMetric"/>.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object"/> to compare with the current <see cref="MonoTouch.Design.Client.SimulatedNavigationBarMetric"/>.</param>
		/// <returns><c>true</c> if the specified <see cref="System.Object"/> is equal to the current
		/// <see cref="MonoTouch.Design.Client.SimulatedNavigationBarMetric"/>; otherwise, <c>false</c>.</returns>
		public override bool Equals (object obj)
		{
			// The type test comes before the cast, so null or any other type yields false instead
			// of throwing.
			return (obj is SimulatedNavigationBarMetric) && Equals ((SimulatedNavigationBarMetric) obj);
		}
		
		public bool Equals(SimulatedNavigationBarMetric other)
		{
			// For example, two None metrics with different HasPrompt values compare equal, because
			// only the style is checked here.
			if (other == null)
				return false;
			if (Style == NavigationBarStyle.None || Style == NavigationBarStyle.Inferred)
				return other.Style == Style;
			return this.Style ==other.Style && this.HasPrompt == other.HasPrompt && this.Translucent == other.Translucent;
		}

		static SimulatedNavigationBarMetric ()
		{
			None = new SimulatedNavigationBarMetric () {
				Style = NavigationBarStyle.None
			};
			Inferred = new SimulatedNavigationBarMetric () {
				Style = NavigationBarStyle.Inferred
			};
		}
		
	}	
}
