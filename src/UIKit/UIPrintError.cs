/*
 * Print error codes, numbered one to four.
 */
namespace MonoTouch.UIKit
{
	public enum UIPrintError
	{
		NotAvailable   = 1,
		NoContent      = 2,
		UnknownImageFormat  = 3,
		JobFailed      = 4
	}
}
