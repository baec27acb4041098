/*
 * Base for business items keyed by a string ID, with an optional tag and a modify date kept as
 * text; items can be checked for validity and sorted by that date.
 */
using System;

namespace sydaNia.Mobile.BusinessLayer.BusinessObjects
{
	public abstract class BaseItem
	{
		private string m_id;
		private object m_tag;
		private string m_modifyDate;

		public BaseItem(string id)
		{
			m_id = id;
		}

		public BaseItem(string id, object tag)
		{
			m_id = id;
			m_tag = tag;
		}

		public string ID { get { return m_id; } set { m_id = value; } }
		public object Tag { get { return m_tag; } set { m_tag = value; } }
        /// <summary>
        /// A missing or unparseable stored date reads as DateTime.MinValue instead of throwing.
        /// </summary>
        public DateTime ModifyDate { get { try { return m_modifyDate == null ? DateTime.MinValue : DateTime.Parse(m_modifyDate); } catch { return DateTime.MinValue; } } }

        public void SetModifyDate(string aModifyDate) { m_modifyDate = aModifyDate; }
		/// <summary>
		/// The sortable "s" format lets ModifyDate parse the value back.
		/// </summary>
		public void SetModifyDate(DateTime aModifyDate) { m_modifyDate = aModifyDate.ToString("s"); }

        public static bool IsValid(BaseItem item) { return (item != null && item.m_id != null); }

		/// <summary>
		/// Throws when the ID is null, which IsValid checks for.
		/// </summary>
		public override int GetHashCode() { return m_id.GetHashCode(); }

        /// <summary>
        /// Items with no stored date sort before dated ones, and two undated items compare equal.
        /// </summary>
        public static Comparison<BaseItem> ModifyDateComparison = (x, y) =>
        {
            return x.m_modifyDate != null
            ? y.m_modifyDate != null
            ? DateTime.Compare(x.ModifyDate, y.ModifyDate)
            : 1
            : y.m_modifyDate == null
            ? 0
            : -1;
        };
	}
}
