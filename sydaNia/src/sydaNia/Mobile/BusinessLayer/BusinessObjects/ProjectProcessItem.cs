/*
 * Process entry of a project, built on BaseItem, holding row positions, address and contact
 * references, instruction state, progress and four dates. Dates are kept as strings: each
 * Set...Date method stores either a caller's string as is or a DateTime in the sortable "s" form,
 * and the read-only DateTime properties parse that string on every read, falling back to
 * DateTime.MinValue when it is unset or unparsable. Static comparisons sort by description or row
 * position, and GetAddressText hands address formatting to API.Utility.
 */
using System;

namespace sydaNia.Mobile.BusinessLayer.BusinessObjects
{
    #region Klassendefinition

    public class ProjectProcessItem : BaseItem
    {
        #region Private Deklarationen

        private string m_ID_Parent;
        private int m_RowPos;
        private string m_Description;
        private string m_Address_ID;
        private string m_AddressName;
        private string m_AddressPerson;
        private string m_Contact_ID;
        private string m_ContactName;
        private string m_InstructState;
        private string m_StartDate;
        private string m_EndDate;
        private string m_RealStartDate;
        private string m_RealCheckDate;
        /// <summary>
        /// Starts at -1 instead of the default 0, so a stored 0 means a 0 was assigned.
        /// </summary>
        private int m_RealProgress = -1;
        private int m_ProcessCount;
        private string m_Process;
        /// <summary>
        /// Kept apart from m_RowPos; RowPosComparison orders by RowPos only.
        /// </summary>
        private int m_globalRowPos;

        #endregion

        #region Sortier-Methoden

        /// <summary>
        /// Case-insensitive by description; null descriptions sort first.
        /// </summary>
        public static Comparison<ProjectProcessItem> DescriptionComparison = delegate(ProjectProcessItem x, ProjectProcessItem y)
        {
            return string.Compare(x.m_Description, y.m_Description, true);
        };

        /// <summary>
        /// Ascending by RowPos, using explicit comparisons instead of subtraction, so extreme
        /// values such as int.MinValue against 1 cannot overflow into a wrong sign.
        /// </summary>
        public static Comparison<ProjectProcessItem> RowPosComparison = delegate(ProjectProcessItem x, ProjectProcessItem y)
        {
            return (x.RowPos < y.RowPos) ? -1 : ((x.RowPos > y.RowPos) ? 1 : 0);
        };

        #endregion

        #region Konstruktoren
        public ProjectProcessItem(string id) : base(id) { }
        public ProjectProcessItem(string id, object tag) : base(id, tag) { }
        #endregion

        #region Properties

        public string IDParent
        {
            get { return m_ID_Parent; }
            set { m_ID_Parent = value; }
        }
        public int RowPos
        {
            get { return m_RowPos; }
            set { m_RowPos = value; }
        }
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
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
        public string InstructState
        {
            get { return m_InstructState; }
            set { m_InstructState = value; }
        }
        /// <summary>
        /// Reparsed on every read; null, an empty string or text DateTime.Parse rejects all yield
        /// DateTime.MinValue instead of an exception, so callers must treat MinValue as no date.
        /// EndDate, RealStartDate and RealCheckDate work the same way.
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                try
                {
                    // Text from the string setters is parsed with the current culture's rules,
                    // while text from the DateTime setters is in the ISO pattern
                    // yyyy-MM-ddTHH:mm:ss, which Parse reads regardless of culture.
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
        public int ProcessCount
        {
            get { return m_ProcessCount; }
            set { m_ProcessCount = value; }
        }
        public string Process
        {
            get { return m_Process; }
            set { m_Process = value; }
        }
        public int GlobalRowPos
        {
            get { return m_globalRowPos; }
            set { m_globalRowPos = value; }
        }
        #endregion

        #region ToString

        /// <summary>
        /// Shows the description, which is null until set.
        /// </summary>
        public override string ToString()
        {
            return m_Description;
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Passes the stored person and name, with the caller's view type, placeholder and
        /// separator, to API.Utility.GetCombinedAddressText, which decides the layout.
        /// </summary>
        public string GetAddressText(API.AddressViewTypes aAddressViewType, string aNullText, char aSeparator)
        {
            return API.Utility.GetCombinedAddressText(aAddressViewType, this.AddressPerson, this.AddressName, aNullText, aSeparator);
        }

        #region Set Date-Methoden

        /// <summary>
        /// Stores the text unchecked; an invalid value only shows up later as MinValue from
        /// StartDate.
        /// </summary>
        public void SetStartDate(string aDate)
        {
            this.m_StartDate = aDate;
        }
        public void SetStartDate(DateTime aDate)
        {
            // The "s" pattern yyyy-MM-ddTHH:mm:ss drops fractions of a second and any time-zone
            // information, so reading StartDate back can differ from the value passed in.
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
