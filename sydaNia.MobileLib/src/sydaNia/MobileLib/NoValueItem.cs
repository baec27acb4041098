using System;
using System.Collections.Generic;

namespace sydaNia.MobileLib
{
    /// <summary>
    /// Leerer Wert mit Key und ToString-Ausgabe für Komboboxen
    /// </summary>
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

        // Function provides the String that is to be used for display, instead of default "NamespaceName.KeyValuePair"
        public override string ToString()
        {
            // Throws if Value is null; the combo box shows this text.
            return _Value.ToString();
        }


        // Function determines if the object equals to the input object.
        public override bool Equals(Object o)
        {
            NoValueItem p = o as NoValueItem;
            if (p == null)
                return false;

            // Equality uses only Key, so two items with the same key and different display values
            // count as equal.
            if (Key == null ? p.Key == null : Key.Equals(p.Key))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        public override int GetHashCode()
        {
            // Kept in step with Equals: the hash depends on Key alone, and a null key hashes to 0.
            return Key == null ? 0 : Key.GetHashCode();
        }



    }

}
