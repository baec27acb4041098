/*
 * Declares the callback signature for notifications that carry RenamedEventArgs.
 */
namespace OpenNETCF.IO
{
	public delegate void RenamedEventHandler(object sender, RenamedEventArgs e);	
}
