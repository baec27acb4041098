/*
 * Passes the clicked letter and its index from an index bar to event handlers through read-only
 * properties.
 */
using System;

namespace sydaNia.MobileLib.Contacts
{
    public class IndexBarClickedEventArgs : EventArgs
    {
        internal char m_letter;
        internal uint m_index;

        public IndexBarClickedEventArgs(char letter, uint index)
        {
            m_letter = letter;
            m_index = index;
        }

        public uint Index
        {
            get { return m_index; }
        }

        public char Letter
        {
            get { return m_letter; }
        }
    }
}
