using System;

namespace OpenNETCF.IO
{
    /// <summary>
    /// Delegate for rename event handler
    /// </summary>
    public delegate void RenamedEventHandler(object sender, RenamedEventArgs e);
}
