/*
 * A key/value pair whose identity is the key alone. Two items with equal keys are equal and hash
 * alike whatever their values, while ToString shows the value.
 */
using System;

namespace sydaNia.Mobile.API
{
    public class NoValueItem
    {
        private object _Key;
        private object _Value;

        public NoValueItem(object key, object val)
        {
            _Key = key;
            _Value = val;
        }

        public object Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        public object Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public override string ToString()
        {
            // Throws NullReferenceException when Value is null.
            return _Value.ToString();
        }

        public override bool Equals(object o)
        {
            NoValueItem c = o as NoValueItem;
            if (c == null)
                return false;
            // A null key equals only another null key; items (1, "a") and (1, "b") compare equal.
            if (Key == null ? c.Key == null : Key.Equals(c.Key))
                return true;
            return false;
        }

        public override int GetHashCode()
        {
            // Matches Equals, so equal keys give equal hashes; Key is settable, so changing it
            // alters the hash of an item already in a hash-based collection.
            return Key == null ? 0 : Key.GetHashCode();
        }
    }
}
