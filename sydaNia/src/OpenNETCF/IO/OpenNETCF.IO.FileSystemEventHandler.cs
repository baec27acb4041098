/*
 * Declares the callback signature for file-system change notifications.
 */
namespace OpenNETCF.IO
{ 
	public delegate void FileSystemEventHandler(object sender, FileSystemEventArgs e);
}
