/*
 * Models one process row of a project schedule, with address and contact references, progress and
 * four dates. Each date is kept twice, as a DateTime and as a string, and only the setter pairs
 * write them. The internal string setters store the text and parse it through GetDateFromString;
 * the public DateTime setters store the value and build the text through SetDateFromDateTime, so
 * both forms are set together. Static methods translate between ObjType code strings and
 * ProcessItemTypes, and DescriptionComparison sorts items by description.
 */
using System;

namespace sydaNia.MobileLib.BusinessObjects
{
    /// <summary>
    /// Child Objekt von ProjectInfo.
    /// ID = ID_Parent + RowPos (System unabhängig)
    /// </summary>
    public class ProjectProcessItem : BaseItem
    {
        public string ID_Parent; // are real also prognose
        public string RowPos;
        public string Description;
        public string Address_ID;
        public string AddressName; // Firma/ZIP/LocationName
        public string AddressPerson; // Location (Ansprechpartner)
        public string Contact_ID;
        public string ContactName;
        public string InstructState;

        /// <summary>
        /// 100% Vergangenheit, 50% rot, guckt in die Zukunft...
        /// -1 ist unbekannt
        /// </summary>
        public int RealProgress = -1;
        /// <summary>
        /// Backing fields for the four date pairs; in this class only the Set methods below write
        /// them, each setting the DateTime and its string in one call.
        /// </summary>
        DateTime m_dtStartDate;
        string m_sStartDate;

        public DateTime StartDate { get { return m_dtStartDate; } }
        public string StartDateString { get { return m_sStartDate; } }

        DateTime m_dtEndDate;
        string m_sEndDate;

        public DateTime EndDate { get { return m_dtEndDate; } }
        public string EndDateString { get { return m_sEndDate; } }

        DateTime m_dtRealStartDate;
        string m_sRealStartDate;

        public DateTime RealStartDate { get { return m_dtRealStartDate; } }
        public string RealStartDateString { get { return m_sRealStartDate; } }

        DateTime m_dtRealCheckDate;
        string m_sRealCheckDate;

        public DateTime RealCheckDate { get { return m_dtRealCheckDate; } }
        public string RealCheckDateString { get { return m_sRealCheckDate; } }

        public string ObjType;

        public int ProcessCount;

        /// <summary>
        ///   Collection of ChildProcesse with format description|startdate|enddate...
        /// </summary>
        public string Process;

        /// <summary>
        ///   Unique position counter in process path control
        /// </summary>
        public int GlobalRowPos;


        public ProjectProcessItem ParentItemWithCompany;

        public string ProcessPath;

        public ProjectProcessItem(string id) : base(id) {}


        public ProjectProcessItem(string id, object tag) : base(id, tag) { }

        /// <summary>
        /// Uses the description as the item's text; returns null while Description is unset.
        /// </summary>
        public override string ToString()
        {
                return Description;
        } // ToString

        /// <summary>
        /// Gibt Firma, Zip, Ort, Location formatiert zurück.
        /// </summary>
        public string GetAddressText(AddressViewTypes aAddressViewType, string aNullText, char aSeparator)
        {
            // Formatting and the handling of missing parts are left to
            // Utility.GetCombinedAddressText; this item only supplies AddressPerson and
            // AddressName.
            return Utility.GetCombinedAddressText(aAddressViewType, AddressPerson, AddressName, aNullText, aSeparator);
        }


        /// <summary>
        /// Wenn keine Projektistwerte vorhanden sind.
        /// </summary>
        public bool IsInUnknownPrognoseState()
        {
            // Both conditions must hold: RealProgress is still at its initial -1, and the real
            // start date equals DateTime.MinValue, which is also the field's value before any
            // setter runs. Setting either one makes the item count as having real values.
            return RealProgress == -1 && m_dtRealStartDate == DateTime.MinValue;
        } // IsInUnknownPrognoseState


        /// <summary>
        /// Search contains text in Description, AddressName or ProcessPath... no null check done...
        /// </summary>
        /// <param name="aSearchText"></param>
        /// <returns></returns>
        public bool ContainsTextWithoutNullCheck(string aSearchText)
        {
            // && binds tighter than ||, so the null check guards only the ProcessPath term, while
            // Description and AddressName go to ContainsText unchecked. The first match
            // short-circuits the remaining tests.
            if (ContainsText(Description, aSearchText) ||
                ContainsText(AddressName, aSearchText) ||
                ProcessPath != null && ContainsText(ProcessPath, aSearchText) )
            {
                return true;
            }

            return false;
        } // ContainsTextWithoutNullCheck

        #region Date Methods
        /// <summary>
        /// The text is stored as given even when it does not parse; the DateTime half is whatever
        /// GetDateFromString returns for it.
        /// </summary>
        internal void SetStartDate(string aDate)
        {
            m_sStartDate = aDate;
            m_dtStartDate = GetDateFromString(aDate);
        }

        /// <summary>
        /// Public counterpart of the string setter: the DateTime is taken as given and the string
        /// is rebuilt from it through the ref parameter.
        /// </summary>
        public void SetStartDate(DateTime aDate)
        {
            m_dtStartDate = aDate;
            SetDateFromDateTime(aDate, ref m_sStartDate);
        }


        internal void SetEndDate(string aDate)
        {
            m_sEndDate = aDate;
            m_dtEndDate = GetDateFromString(aDate);
        }

        public void SetEndDate(DateTime aDate)
        {
            m_dtEndDate = aDate;
            SetDateFromDateTime(aDate, ref m_sEndDate);
        }

        internal void SetRealStartDate(string aDate)
        {
            m_sRealStartDate = aDate;
            m_dtRealStartDate = GetDateFromString(aDate);
        }

        public void SetRealStartDate(DateTime aDate)
        {
            m_dtRealStartDate = aDate;
            SetDateFromDateTime(aDate, ref m_sRealStartDate);
        }

        internal void SetRealCheckDate(string aDate)
        {
            m_sRealCheckDate = aDate;
            m_dtRealCheckDate = GetDateFromString(aDate);
        }

        public void SetRealCheckDate(DateTime aDate)
        {
            m_dtRealCheckDate = aDate;
            SetDateFromDateTime(aDate, ref m_sRealCheckDate);
        }

        #endregion Date Methods

        #region Process Methods
        /// <summary>
        /// Exact, case-sensitive match on the codes "-1" to "-7"; null, an empty string or any
        /// other text gives _Unknown.
        /// </summary>
        public static ProcessItemTypes ProcessItemTypeFromObjType(string aProcessObjType)
        {
            switch (aProcessObjType)
            {
                case "-1" :
                    return ProcessItemTypes.NormalProcess;
                case "-2" :
                    return ProcessItemTypes.CollectiveProcess;
                case "-3" :
                    return ProcessItemTypes.Milestone;
                case "-4" :
                    return ProcessItemTypes.MultiProcess;
                case "-5" :
                    return ProcessItemTypes.CoordinationBar;
                case "-6" :
                    return ProcessItemTypes.Caption;
                case "-7" :
                    return ProcessItemTypes.SegmentedProcess;
            }

            return ProcessItemTypes._Unknown;
        } // ProcessItemTypeFromObjType


        /// <summary>
        /// Inverse of ProcessItemTypeFromObjType for the seven known types. _Unknown or any other
        /// value gives an empty string, which the reverse mapping turns back into _Unknown.
        /// </summary>
        public static string ProcessObjTypeFromProcessItemType(ProcessItemTypes aProcessItemType)
        {
            switch (aProcessItemType)
            {
                case ProcessItemTypes.NormalProcess :
                    return "-1";
                case ProcessItemTypes.CollectiveProcess :
                    return "-2";
                case ProcessItemTypes.Milestone :
                    return "-3";
                case ProcessItemTypes.MultiProcess :
                    return "-4";
                case ProcessItemTypes.CoordinationBar :
                    return "-5";
                case ProcessItemTypes.Caption :
                    return "-6";
                case ProcessItemTypes.SegmentedProcess :
                    return "-7";
            }

            return "";
        } // ProcessObjTypeFromProcessItemType
        #endregion Process Methods

        /// <summary>
        /// Compares descriptions ignoring case, for use with List.Sort; String.Compare orders a
        /// null description before any text, so items without one sort first.
        /// </summary>
        public static Comparison<ProjectProcessItem> DescriptionComparison = new Comparison<ProjectProcessItem>(delegate(ProjectProcessItem x, ProjectProcessItem y)
        {
            return String.Compare(x.Description, y.Description, true);
        } );
    } // ProjectProcessItem
} // sydaNia.MobileLib.BusinessObjects
