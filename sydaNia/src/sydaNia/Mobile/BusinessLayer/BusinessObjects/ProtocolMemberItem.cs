/*
 * Represents a member of a protocol, holding a ProjectMember_ID plus address and contact fields.
 * GetAddressText builds display text through the same Utility call that ProjectMemberItem uses.
 * Unlike ProjectMemberItem, it has no contact ID, no function and no sort comparisons.
 */
using sydaNia.Mobile.API;

namespace sydaNia.Mobile.BusinessLayer.BusinessObjects
{
	public class ProtocolMemberItem : BaseItem
	{
		private string m_ProjectMember_ID;
		private string m_Address_ID;
		private string m_AddressName;
		private string m_AddressPerson;
		private string m_ContactName;

        public ProtocolMemberItem(string id) : base(id) { }
        public ProtocolMemberItem(string id, object tag) : base(id, tag) { }
		

		public string ProjectMember_ID { get { return m_ProjectMember_ID; } set { m_ProjectMember_ID = value; } }
		public string Address_ID { get { return m_Address_ID; } set { m_Address_ID = value; } }
		public string AddressName { get { return m_AddressName; } set { m_AddressName = value; } }
		public string AddressPerson { get { return m_AddressPerson; } set { m_AddressPerson = value; } }
		public string ContactName { get { return m_ContactName; } set { m_ContactName = value; } }

        /// <summary>
        /// This reads the public properties rather than the backing fields; the result is the same
        /// because the accessors are plain pass-throughs.
        /// </summary>
        public string GetAddressText(AddressViewTypes aAddressViewType, string aNullText, char aSeparator)
        {
            return Utility.GetCombinedAddressText(aAddressViewType, AddressPerson, AddressName, aNullText, aSeparator);
        }
        		
	}
}
