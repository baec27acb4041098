/*
 * Describes one member of a protocol with contact and address data, an on-site flag and a
 * change-state bit field, and decides whether the member can be left out.
 */
using System;

namespace sydaNia.MobileLib.BusinessObjects
{
    public class ProtocolMemberItem : BaseItem
    {

        #region Data members
        
        public string   ProjectMember_ID;
        public string   Address_ID;
        public string   ContactName;
        public string   AddressName;
        public string   AddressPerson;
        public Boolean  OnSite;
        public MemberChangeBitField ChangeState = new MemberChangeBitField();
        
        #endregion Data members


        #region Public Methods / Properties

        public ProtocolMemberItem(string id) : base(id) { }
        public ProtocolMemberItem(string id, object tag) : base(id, tag) { }

        /// <summary>
        /// Redundant only when both conditions hold, not on site and no change bits set; an on-site
        /// member, or one with any change, is kept.
        /// </summary>
        public static bool IsRedundant(ProtocolMemberItem aPTMI)
        {
            // ne pas inclure les lignes qui ne sont pas sur sites
            if (!aPTMI.OnSite && aPTMI.ChangeState.IsEqual(MemberChangeBitField.ChangeState._Empty))
            {
                return true;
            }

            return false;
        }

        public string GetAddressText(AddressViewTypes aAddressViewType, string aNullText, char aSeparator)
        {
            // Formatting is left to Utility, which receives the person and the name in that order.
            return Utility.GetCombinedAddressText(aAddressViewType, AddressPerson, AddressName, aNullText, aSeparator);
        }

        #endregion Public Methods / Properties

    }
}
