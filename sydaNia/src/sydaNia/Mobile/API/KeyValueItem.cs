using System;

namespace sydaNia.MobileLib
{
	/// <summary>
	/// Class, that can be used to implement a Key - Value pair object, that can be added to controls like a combobox.
	/// Note that the key must be unique!!  Two items are equal when their keys are equal.
	/// </summary>
	public class KeyValueItem
	{
		private object _Key;
		private object _Value;

		/// <summary>
		/// Public Constructor of the objetc
		/// </summary>
		/// <param name="key">An unique key identifier</param>
		/// <param name="val">Any value</param>
		public KeyValueItem(object key, object val)
		{
			_Key = key;
			_Value = val;
		}

		/// <summary>
		/// Converts the value property into a String object
		/// </summary>
		/// <returns>A string representation of the value property</returns>
		public override string ToString()
		{
			// Throws if the value is null; a combobox shows this text for the item, so a null
			// value cannot be displayed.
			return _Value.ToString();
		}

		/// <summary>
		/// The Key property
		/// </summary>
		public object Key
		{
			// Changing the key changes equality and the hash code of this item.
			set { _Key = value; }
			get { return _Key; }
		}

		/// <summary>
		/// The Value property
		/// </summary>
		public object Value
		{
			set { _Value = value; }
			get { return _Value; }
		}

		/// <summary>
		/// Overridden Equals function, that evaluates if the current Key equals to the Key of the parameter item
		/// </summary>
		/// <param name="o">The KeyValueItem to compare</param>
		/// <returns>True, if both Keys are equal</returns>
		public override bool Equals(object o)
		{
			KeyValueItem kvp = o as KeyValueItem;

			if (kvp == null) { return false; }

			// Two null keys count as equal, matching GetHashCode returning 0 for a null key.
			if (_Key == null && kvp.Key == null ||
					_Key != null && _Key.Equals(kvp.Key))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Required to be implemented, because Equals was overridden.
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Hash comes only from the key so items equal by key land in the same bucket; changing
			// Key after adding the item to a hashed collection would lose it there.
			return _Key == null ? 0 : _Key.GetHashCode();
		}
	}
}
