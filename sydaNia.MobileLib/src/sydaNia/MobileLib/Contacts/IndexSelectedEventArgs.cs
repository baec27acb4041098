using System;

namespace sydaNia.MobileLib.Contacts
{
    /// <summary>
    /// The letter chosen in the IndexControl and the first list position for it.
    /// </summary>
    public class IndexSelectedEventArgs : EventArgs
    {
        public IndexSelectedEventArgs(char letter, uint index)
        {
            Letter = letter;
            Index = index;
        }

        public char Letter { get; private set; }

        public uint Index { get; private set; }
    }
}
