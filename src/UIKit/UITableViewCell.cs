/*
 * Table cell enums; DoubleLineEtched shares SingleLineEtched's value, 2, so the two are
 * indistinguishable.
 */
namespace MonoTouch.UIKit
{
	public enum UITableViewCellSeparatorStyle {
		None,
		SingleLine,
		SingleLineEtched,
		DoubleLineEtched = SingleLineEtched
	}
	public enum UITableViewCellStyle {
		Default,
		Value1,
		Value2,
		Subtitle,
	}
}
