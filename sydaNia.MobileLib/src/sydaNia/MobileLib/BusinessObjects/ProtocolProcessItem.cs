/*
 * Holds one process entry of a protocol: address and contact data, employee details, on-site and
 * instruction state, and four schedule dates. Each date is kept twice, as a DateTime and as a
 * string, and the paired setters keep both in step. The internal string setters parse through
 * BaseItem.GetDateFromString, and the public DateTime setters format through
 * BaseItem.SetDateFromDateTime. The read-only date properties just return the stored fields, so a
 * date only changes through those setters. IsRedundant combines instruction state, on-site flag,
 * real check date and ChangeState to decide whether an entry can be skipped.
 */
using System;

namespace sydaNia.MobileLib.BusinessObjects
{
    public class ProtocolProcessItem : BaseItem
    {
        public int RealProgress = -1;
        
        public string ProjectProcess_ID;

        public string Project_ID;
        public string Address_ID;
        public string AddressName;      // Adressenname
        public string AddressPerson;    // bestimmte Person (NAME + VORNAME)
        public string Contact_ID;
        public string ContactName;      // Kontakt

        public string Protocol_ID;
        public string InstructState;
        public int EmployeeTotal;
        private string m_EmployeeDetail;
        public bool OnSite;

        private DateTime m_dtStartDate;             // Geplanter vom
        private string m_sStartDate;

        private DateTime m_dtEndDate;               // Geplanter bis
        private string m_sEndDate;

        private DateTime m_dtRealStartDate;         // Beginn (real)
        private string m_sRealStartDate;

        private DateTime m_dtRealCheckDate;         // Fertig (real)
        private string m_sRealCheckDate;

        public bool AlreadyChecked;             //local used only (flag), needed for automatic synchronisation

        /// <summary>
        /// Initialised for every instance, so IsRedundant can query it directly on a freshly built
        /// item.
        /// </summary>
        public ProcessChangeBitField ChangeState = new ProcessChangeBitField(); 

        /// <summary>
        /// 
        /// </summary>
        /// <param name="id"></param>
        public ProtocolProcessItem(string id) : base(id)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="id"></param>
        /// <param name="tag"></param>
        public ProtocolProcessItem(string id, object tag) : base (id, tag)
        {
        }

        public string EmployeeDetail
        {
            get
            {
                // Null and empty both come back as null, so callers only need a null check. Stored
                // text may hold the two-character sequence backslash plus n, which is turned into
                // a real line break on read: "A\nB" stored literally yields A and B on two lines,
                // while the setter keeps the raw form.
                if (string.IsNullOrEmpty(m_EmployeeDetail))
                    return null;
                return m_EmployeeDetail.Replace("\\n", "\n");
            }
            set { m_EmployeeDetail = value; }
        }

        public DateTime StartDate
        {
            get { return m_dtStartDate; }
        }
        public string StartDateString
        {
            get { return m_sStartDate; }
        }

        public DateTime EndDate
        {
            get { return m_dtEndDate; }
        }
        public string EndDateString
        {
            get { return m_sEndDate; }
        }

        public DateTime RealStartDate
        {
            get { return m_dtRealStartDate; }
        }
        public string RealStartDateString
        {
            get { return m_sRealStartDate; }
        }

        public DateTime RealCheckDate
        {
            get { return m_dtRealCheckDate; }
        }
        public string RealCheckDateString
        {
            get { return m_sRealCheckDate; }
        }

        /// <summary>
        /// check if process is empty and can be skipped
        /// </summary>
        /// <param name="aPTPI"></param>
        /// <returns></returns>
        public static bool IsRedundant(ProtocolProcessItem aPTPI)
        {
            // All four conditions must hold: no instruction state, not on site, a real check date
            // still at DateTime.MinValue (the field's default) and an empty change state. Any one
            // of them set keeps the entry. The item must not be null, as its fields are read
            // directly.
            if (string.IsNullOrEmpty(aPTPI.InstructState) &&
                !aPTPI.OnSite &&
                aPTPI.m_dtRealCheckDate == DateTime.MinValue &&
                aPTPI.ChangeState.IsEqual(ProcessChangeBitField.ChangeState._Empty))
            {
                return true;
            }

            return false;
        }
        public string GetAddressText(AddressViewTypes aAddressViewType, string aNullText, char aSeparator)
        {
            // The view type, null text and separator are passed through unchanged; how person and
            // name are combined is decided by Utility.GetCombinedAddressText.
            return Utility.GetCombinedAddressText(aAddressViewType, AddressPerson, AddressName, aNullText, aSeparator);
        }

        internal void SetStartDate(string aDate)
        {
            // The string keeps its exact original text, while the DateTime holds whatever
            // BaseItem.GetDateFromString derives from it.
            this.m_sStartDate = aDate;
            this.m_dtStartDate = BaseItem.GetDateFromString(aDate);
        }
        public void SetStartDate(DateTime aDate)
        {
            // Here the DateTime is the source; the string field is rewritten by reference from it,
            // so both views stay consistent.
            this.m_dtStartDate = aDate;
            BaseItem.SetDateFromDateTime(aDate, ref this.m_sStartDate);
        }


        internal void SetEndDate(string aDate)
        {
            // Same pattern as SetStartDate(string), for the planned end date.
            this.m_sEndDate = aDate;
            this.m_dtEndDate = BaseItem.GetDateFromString(aDate);
        }
        public void SetEndDate(DateTime aDate)
        {
            this.m_dtEndDate = aDate;
            BaseItem.SetDateFromDateTime(aDate, ref this.m_sEndDate);
        }


        internal void SetRealStartDate(string aDate)
        {
            this.m_sRealStartDate = aDate;
            this.m_dtRealStartDate = BaseItem.GetDateFromString(aDate);
        }
        public void SetRealStartDate(DateTime aDate)
        {
            this.m_dtRealStartDate = aDate;
            BaseItem.SetDateFromDateTime(aDate, ref this.m_sRealStartDate);
        }


        internal void SetRealCheckDate(string aDate)
        {
            this.m_sRealCheckDate = aDate;
            // This DateTime is the value IsRedundant compares against DateTime.MinValue.
            this.m_dtRealCheckDate = BaseItem.GetDateFromString(aDate);
        }
        public void SetRealCheckDate(DateTime aDate)
        {
            this.m_dtRealCheckDate = aDate;
            // Setting DateTime.MinValue here makes the entry eligible for IsRedundant again if the
            // other three conditions also hold.
            BaseItem.SetDateFromDateTime(aDate, ref this.m_sRealCheckDate);
        }
    }
}
