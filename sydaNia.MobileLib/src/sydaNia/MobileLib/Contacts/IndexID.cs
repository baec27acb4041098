/*
 * Wraps one letter, upper-cased, as an index key, so equality and hashing ignore case and keys for
 * the same letter match in hashed collections.
 */
using System;

namespace sydaNia.MobileLib.Contacts
{
    /// <summary>
    /// / Klasse, welche die Sortier-ID für den Index repräsentiert
    /// </summary>
    internal class IndexID
    {
        private readonly char letter;
        public IndexID(char id)
        {
            letter = Char.ToUpper(id);
        }

        public IndexID(string id)
        {
            // Only the first character counts, so "abc" and "A" give equal keys; an empty string
            // throws.
            letter = id.ToUpper()[0];
        }

        public override bool Equals(object obj)
        {
            IndexID id = obj as IndexID;
            if (id == null) return false;
            return letter == id.letter;
        }

        public override int GetHashCode()
        {
            return letter.GetHashCode();
        }

        public override string ToString()
        {
            return letter.ToString();
        }
    }
}
