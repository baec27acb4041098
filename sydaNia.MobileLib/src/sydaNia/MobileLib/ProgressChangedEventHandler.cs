/*
 * Sender-plus-arguments callback that reports progress through ProgressChangedEventArgs.
 */
namespace sydaNia.MobileLib
{
	public delegate void ProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);
}
