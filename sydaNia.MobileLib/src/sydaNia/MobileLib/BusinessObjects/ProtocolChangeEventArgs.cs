using System;

namespace sydaNia.MobileLib.BusinessObjects
{
    /// <summary>
    /// The protocol that became current, with its index in the collection.
    /// </summary>
    public class ProtocolChangeEventArgs : EventArgs
    {
        public readonly int Index;
        public readonly ProtocolItem Protocol;

        public ProtocolChangeEventArgs(int aIndex, ProtocolItem aProtocol)
        {
            Index = aIndex;
            Protocol = aProtocol;
        }
    }
}
