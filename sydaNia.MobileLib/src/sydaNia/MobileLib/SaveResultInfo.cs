using System.Collections.Generic;

namespace sydaNia.MobileLib
{
	/// <summary>
	/// Zusammenfassung für SaveResultInfo.
	/// </summary>
	public class SaveResultInfo
	{
		/// <summary>
		/// Holds one message per SaveResults key. Adding the same key twice with Add throws
		/// ArgumentException.
		/// </summary>
		public Dictionary<SaveResults, string> Items = new Dictionary<SaveResults, string>();
	}
}
