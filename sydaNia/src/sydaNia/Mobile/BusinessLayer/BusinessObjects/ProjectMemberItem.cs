/*
 * Represents a member of a project with address and contact IDs, names and a function.
 * GetAddressText builds display text from the person and name fields through Utility. Two static
 * comparison delegates let member lists be sorted by address name or by address person.
 */
using System;
using sydaNia.Mobile.API;

namespace sydaNia.Mobile.BusinessLayer.BusinessObjects
{
	public class ProjectMemberItem : BaseItem
	{
        private string m_Address_ID;
        private string m_AddressName;
        private string m_AddressPerson;
        private string m_Contact_ID;
        private string m_ContactName;
        private string m_Function;

        public ProjectMemberItem(string id) : base(id) { }
        public ProjectMemberItem(string id, object tag) : base(id, tag) { }
		
        public string Address_ID { get { return m_Address_ID; } set { m_Address_ID = value; } }
        public string AddressName { get { return m_AddressName; } set { m_AddressName = value; } }
        public string AddressPerson { get { return m_AddressPerson; } set { m_AddressPerson = value; } }
        public string Contact_ID { get { return m_Contact_ID; } set { m_Contact_ID = value; } }
        public string ContactName { get { return m_ContactName; } set { m_ContactName = value; } }
        public string Function { get { return m_Function; } set { m_Function = value; } }

        /// <summary>
        /// The person is passed before the name. Utility decides, based on the view type, how the
        /// two are combined and when aNullText appears.
        /// </summary>
        public string GetAddressText(AddressViewTypes aAddressViewType, string aNullText, char aSeparator)
        {
            return Utility.GetCombinedAddressText(aAddressViewType, m_AddressPerson, m_AddressName, aNullText, aSeparator);
        }

        /// <summary>
        /// string.Compare with ignoreCase true makes "abc" and "ABC" sort as equal. A null name
        /// sorts before any non-null one. This delegate can be passed to
        /// List&lt;ProjectMemberItem&gt;.Sort.
        /// </summary>
        public static Comparison<ProjectMemberItem> AddressNameComparison = 
            new System.Comparison<ProjectMemberItem>( 
            delegate(ProjectMemberItem x, ProjectMemberItem y) { return string.Compare(x.m_AddressName, y.m_AddressName, true); } );

        /// <summary>
        /// This works like AddressNameComparison but orders members by the person field.
        /// </summary>
        public static Comparison<ProjectMemberItem> AddressPersonComparison = 
            new System.Comparison<ProjectMemberItem>( 
            delegate(ProjectMemberItem x, ProjectMemberItem y) { return string.Compare(x.m_AddressPerson, y.m_AddressPerson, true); } );
		
	}
}
