using System;

namespace sydaNia.MobileLib.Contacts
{
    /// <summary>
    /// Arguments of ContactInfo.EditActionHandler; the handler gets no data beyond the sender.
    /// </summary>
    public class SelectedLineEventArgs : EventArgs
    {
    }
}
