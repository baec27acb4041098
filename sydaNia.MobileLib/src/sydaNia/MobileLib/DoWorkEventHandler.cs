/*
 * Callback that runs background work, taking the sender and DoWorkEventArgs.
 */
namespace sydaNia.MobileLib
{
	public delegate void DoWorkEventHandler(object sender, DoWorkEventArgs e);
}
