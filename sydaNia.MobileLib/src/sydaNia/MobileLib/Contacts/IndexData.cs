/*
 * Holds an IndexID together with an unsigned index; only the index can be read back, and ToString
 * returns it as a decimal number.
 */
using System;

namespace sydaNia.MobileLib.Contacts
{
    internal class IndexData
	{
		private IndexID id;
		private uint index;

        public IndexData(IndexID id, uint index)
        {
            this.id = id;
            this.index = index;
        }

		public uint Index
		{
			get { return this.index; }
		}

        public override string ToString()
        {
            return index.ToString();
        }
    }
}
