/*
 * Callback raised when background work finishes, with the sender and completion arguments.
 */
namespace sydaNia.MobileLib
{
	public delegate void RunWorkerCompletedEventHandler(object sender, RunWorkerCompletedEventArgs e);
}
