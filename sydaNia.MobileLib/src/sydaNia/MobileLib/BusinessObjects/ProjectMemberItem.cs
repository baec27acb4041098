/*
 * Adds address and contact fields to BaseItem for a project member. It builds a combined address
 * text through Utility and offers static case-insensitive comparisons by address name or by
 * address person for sorting lists of members.
 */
using System;

namespace sydaNia.MobileLib.BusinessObjects
{
    public class ProjectMemberItem : BaseItem
    {
        #region fields
        public string AddressName;
        public string AddressPerson;
        public string Address_ID;
        public string Contact_ID;
        public string ContactName;
        public string Function;
        public string ObjType;
        #endregion
        public ProjectMemberItem(string id) : base(id) { }
        public ProjectMemberItem(string id,object tag) : base(id,tag) { }

        public string GetAddressText(AddressViewTypes aAddressViewType, string aNullText, char aSeparator)
        {
            return Utility.GetCombinedAddressText(aAddressViewType, AddressPerson, AddressName, aNullText, aSeparator);
        }

        /// <summary>
        /// String.Compare with ignoreCase true; a null name sorts before any non-null name.
        /// </summary>
        public static Comparison<ProjectMemberItem> AddressNameComparison = (x, y) => String.Compare(x.AddressName, y.AddressName, true);
        public static Comparison<ProjectMemberItem> AddressPersonComparison = (x, y) => String.Compare(x.AddressPerson, y.AddressPerson, true);
    }
}
