/*
 * Maps an index character to the list position stored in the first entry of that character's
 * bucket.
 */
namespace sydaNia.MobileLib.Contacts
{
    using sydaNia.MobileLib.AddressBase;
    using System;

    internal class IndexTable
    {
        private Contact[][] m_indexTable;
        private Contacts m_ListOfContacts;

        public int GetIndexOfItem(char Index)
        {
            int num;
            int num2;
            if (Index == '#')
            {
                return 0;
            }
            string str = Convert.ToString(Index);
            str = str.ToUpper();
            try
            {
                Index = str[0];
                // '@' is 64, so 'A' gives 1 and 'Z' gives 26 (0x1a). '#' returns 0 early; other
                // chars, and any exception while reading the table, give -1.
                num = Index - '@';
                if ((num < 0) || (num > 0x1a))
                {
                    return -1;
                }
                num2 = this.m_indexTable[num][0].ListIndex;
            }
            catch
            {
                num2 = -1;
            }
            return num2;
        }
    }
}
