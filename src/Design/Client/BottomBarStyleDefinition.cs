/*
 * Describes a simulated bottom bar as Explicit, None or Inferred, with translucent, black and
 * tab-bar flags. Shared None and Inferred instances come from the static constructor. Equality
 * compares all four properties, so a None carrying set flags does not equal the shared None.
 */
using System;

namespace MonoTouch.Design.Client
{
	public class BottomBarStyleDefinition : IEquatable<BottomBarStyleDefinition>
	{
		public static readonly BottomBarStyleDefinition None;
		public static readonly BottomBarStyleDefinition Inferred;
		
		public StyleType Type { get; set; }
		
		public bool IsTranslucent { get; set; }
		
		public bool IsBlack { get; set; }
		
		public bool IsTabBar { get; set; }
		
		public BottomBarStyleDefinition ()
		{
		}
		
		public override bool Equals (object obj)
		{
			var other = obj as BottomBarStyleDefinition;
			return other != null && Equals (other);
		}
		
		public bool Equals (BottomBarStyleDefinition other)
		{
			return other != null && this.Type == other.Type && this.IsTranslucent == other.IsTranslucent && this.IsBlack == other.IsBlack && this.IsTabBar == other.IsTabBar;
		}
		
		static BottomBarStyleDefinition ()
		{
			None = new BottomBarStyleDefinition () {
				Type = StyleType.None
			};
			Inferred = new BottomBarStyleDefinition () {
				Type = StyleType.Inferred
			};
		}
		
		/// <summary>
		/// Explicit is value zero, so a newly constructed definition counts as Explicit until Type
		/// is set.
		/// </summary>
		public enum StyleType
		{
			Explicit,
			None,
			Inferred
		}
	}
}
