using System;

namespace OpenNETCF.IO
{
    /// <summary>
    /// Delegate to event arguments
    /// </summary>
    public delegate void FileSystemEventHandler(object sender, FileSystemEventArgs e);
}
