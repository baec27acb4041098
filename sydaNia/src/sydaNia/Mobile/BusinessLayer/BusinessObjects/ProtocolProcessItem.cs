/*
 * Protocol record for one project process, built on BaseItem, linking a process, project,
 * protocol, address and contact by ID and holding staff counts and details, an on-site flag,
 * progress and four dates. Dates are stored as strings set directly or from a DateTime in the "s"
 * form, and each read-only DateTime property parses its string on demand with DateTime.MinValue as
 * fallback. EmployeeDetail converts literal backslash-n sequences to line breaks when read, and
 * GetAddressText passes address formatting on to API.Utility.
 */
using System;

namespace sydaNia.Mobile.BusinessLayer.BusinessObjects
{
    #region Klassendefinition

    public class ProtocolProcessItem : BaseItem
    {
        #region Private Deklarationen

        private string m_ProjectProcess_ID;
        private string m_Project_ID;
        private string m_Address_ID;
        private string m_AddressName;
        private string m_AddressPerson;
        private string m_Contact_ID;
        private string m_ContactName;
        private string m_Protocol_ID;
        private string m_InstructState;
        private int m_EmployeeTotal;
        private string m_EmployeeDetail;
        private bool m_OnSite;
        private string m_StartDate;
        private string m_EndDate;
        private string m_RealStartDate;
        private string m_RealCheckDate;
        /// <summary>
        /// Starts at the default 0, so an unset value reads the same as an assigned 0.
        /// </summary>
        private int m_RealProgress;
        
        #endregion

        #region Konstruktoren

        public ProtocolProcessItem(string id) : base(id) { }
        public ProtocolProcessItem(string id, object tag) : base(id, tag) { }

        #endregion

        #region Properties

        public string ProjectProcess_ID
        {
            get { return m_ProjectProcess_ID; }
            set { m_ProjectProcess_ID = value; }
        }
        public string Project_ID
        {
            get { return m_Project_ID; }
            set { m_Project_ID = value; }
        }
        public string Address_ID
        {
            get { return m_Address_ID; }
            set { m_Address_ID = value; }
        }
        public string AddressName
        {
            get { return m_AddressName; }
            set { m_AddressName = value; }
        }
        public string AddressPerson
        {
            get { return m_AddressPerson; }
            set { m_AddressPerson = value; }
        }
        public string Contact_ID
        {
            get { return m_Contact_ID; }
            set { m_Contact_ID = value; }
        }
        public string ContactName
        {
            get { return m_ContactName; }
            set { m_ContactName = value; }
        }
        public string Protocol_ID
        {
            get { return m_Protocol_ID; }
            set { m_Protocol_ID = value; }
        }
        public string InstructState
        {
            get { return m_InstructState; }
            set { m_InstructState = value; }
        }
        public int EmployeeTotal
        {
            get { return m_EmployeeTotal; }
            set { m_EmployeeTotal = value; }
        }
        /// <summary>
        /// Conversion happens on read, not on assignment, so the stored text keeps its literal
        /// backslash-n sequences and each read builds a new string; unlike the cleaned ProjectItem
        /// fields, nothing is trimmed.
        /// </summary>
        public string EmployeeDetail
        {
            get
            {
                // Empty text reads as null, so callers see a single value for no detail.
                if (string.IsNullOrEmpty(m_EmployeeDetail))
                    return null;

                // E.g. stored A, backslash, n, B is returned as A, newline, B.
                return m_EmployeeDetail.Replace(@"\n", "\n");
            }
            set { m_EmployeeDetail = value; }
        }
        public bool OnSite
        {
            get { return m_OnSite; }
            set { m_OnSite = value; }
        }
        /// <summary>
        /// Parsed on every read; null, empty or unparsable text yields DateTime.MinValue, and
        /// EndDate, RealStartDate and RealCheckDate behave the same.
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                try
                {
                    return (m_StartDate == null) ? DateTime.MinValue : DateTime.Parse(m_StartDate);
                }
                catch
                {
                    return DateTime.MinValue;
                }
            }
        }
        public DateTime EndDate
        {
            get
            {
                try
                {
                    return (m_EndDate == null) ? DateTime.MinValue : DateTime.Parse(m_EndDate);
                }
                catch
                {
                    return DateTime.MinValue;
                }
            }
        }
        public DateTime RealStartDate
        {
            get
            {
                try
                {
                    return (m_RealStartDate == null) ? DateTime.MinValue : DateTime.Parse(m_RealStartDate);
                }
                catch
                {
                    return DateTime.MinValue;
                }
            }
        }
        public DateTime RealCheckDate
        {
            get
            {
                try
                {
                    return (m_RealCheckDate == null) ? DateTime.MinValue : DateTime.Parse(m_RealCheckDate);
                }
                catch
                {
                    return DateTime.MinValue;
                }
            }
        }
        public int RealProgress
        {
            get { return m_RealProgress; }
            set { m_RealProgress = value; }
        }
        #endregion

        #region Methoden

        /// <summary>
        /// Person and name go with the caller's view type, placeholder and separator to
        /// API.Utility.GetCombinedAddressText, which decides the layout.
        /// </summary>
        public string GetAddressText(API.AddressViewTypes aAddressViewType, string aNullText, char aSeparator)
        {
            return API.Utility.GetCombinedAddressText(aAddressViewType, this.AddressPerson, this.AddressName, aNullText, aSeparator);
        }

        #region Set Date-Methoden

        /// <summary>
        /// Stores the text unchecked; bad input surfaces only later as MinValue from StartDate.
        /// </summary>
        public void SetStartDate(string aDate)
        {
            this.m_StartDate = aDate;
        }
        public void SetStartDate(DateTime aDate)
        {
            // The "s" pattern yyyy-MM-ddTHH:mm:ss drops fractions of a second and time-zone
            // information, so the parsed value can differ from the one passed in.
            this.m_StartDate = aDate.ToString("s");
        }
        public void SetEndDate(string aDate)
        {
            this.m_EndDate = aDate;
        }
        public void SetEndDate(DateTime aDate)
        {
            this.m_EndDate = aDate.ToString("s");
        }
        public void SetRealStartDate(string aDate)
        {
            this.m_RealStartDate = aDate;
        }
        public void SetRealStartDate(DateTime aDate)
        {
            this.m_RealStartDate = aDate.ToString("s");
        }
        /// <summary>
        /// Like the other string setters, no check is made here; unparsable text only makes
        /// RealCheckDate return MinValue.
        /// </summary>
        public void SetRealCheckDate(string aDate)
        {
            this.m_RealCheckDate = aDate;
        }
        public void SetRealCheckDate(DateTime aDate)
        {
            this.m_RealCheckDate = aDate.ToString("s");
        }

        #endregion

        #endregion
    }

    #endregion
}
