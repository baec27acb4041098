/*
 * Maps upper-case letters A to Z to list indexes fed in ascending order, holding all of it in
 * static state shared by every instance. GetIndexOfItem returns 0 for '#' and -1 while the table
 * is empty; otherwise it returns the stored index or the last index given to Add.
 */
using System;
using System.Collections;

namespace sydaNia.MobileLib.Contacts
{
	class IndexTable
	{
        private static char m_last = '@';
		private static uint m_lastIndex = 0;
		private static Hashtable positions;

		static IndexTable()
		{
			positions = new Hashtable(27);
		}

		public void Add(char currentLetter, uint index)
		{
			m_lastIndex = index;
            currentLetter = Char.ToUpper(currentLetter);
			// Example after Clear: Add('c', 5) maps A, B and C to 5, then Add('f', 9) maps D, E
			// and F to 9. A letter not above the last one, or a non-letter, only updates
			// m_lastIndex.
			if (m_last < currentLetter)
			{
                if ((currentLetter >= 'A' && currentLetter <= 'Z')) {
				for(char letter = currentLetter; letter > m_last; letter--)
				{
					AddItem(letter, index);
				}
				m_last = currentLetter;
			}
		    }
		}

		public void Add(string letter, uint index)
		{
			char currentLetter = string.IsNullOrEmpty(letter) ? '\0' : letter[0];
			Add(currentLetter, index);
		}

		private void AddItem(char letter, uint index)
		{
			IndexID indexID = new IndexID(letter);
			IndexData indexData = new IndexData(indexID, index);
			try
			{
				positions.Add(indexID, indexData);
			}
			catch(ArgumentException)
			{}
		}

		public void Clear()
		{
			m_lastIndex = 0;
            m_last = '@';
			positions.Clear();
		}

		public int GetIndexOfItem(char myItem)
		{
			if (myItem == '#')
			{
				return 0;
			}
			if (positions.Count <= 0)
				return -1;
			IndexID indexID = new IndexID(myItem);
			object indexData = positions[indexID];
			if (indexData != null)
			{
				IndexData data = (IndexData)indexData;
				return (int) data.Index;
			}
			return (int)m_lastIndex;
		}

		public bool IsEmpty()
		{
			return positions.Count <= 0;
		}

	}
}
