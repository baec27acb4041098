namespace sydaNia.MobileLib.BusinessObjects
{
    /// <summary>
    /// Per-project counters for protocol and report numbers, mirroring ProjectAutoIncrementField.
    /// </summary>
    public class ProjectAutoIncrementItem : BaseItem
    {
        private string m_Project_ID;
        private int m_Protocol_IncValue;
        private int m_Report_IncValue;

        /// <summary>
        /// Rows of deviceinc.aiv are keyed by Project_ID; the item itself has no ID.
        /// </summary>
        public ProjectAutoIncrementItem()
            : base((string)null)
        {
        }

        public ProjectAutoIncrementItem(string id)
            : base(id)
        {
        }

        public ProjectAutoIncrementItem(string id, object tag)
            : base(id, tag)
        {
        }

        public string Project_ID
        {
            get { return m_Project_ID; }
            set { m_Project_ID = value; }
        }

        /// <summary>
        /// Plain int with no overflow check; handing out a number is left to the caller.
        /// The saved value is the one read from or last written to deviceinc.aiv.
        /// </summary>
        public int SavedProtocol_IncValue
        {
            get { return m_Protocol_IncValue; }
            set { m_Protocol_IncValue = value; }
        }

        public int SavedReport_IncValue
        {
            get { return m_Report_IncValue; }
            set { m_Report_IncValue = value; }
        }

        /// <summary>
        /// Numbers handed out since the last save.
        /// </summary>
        public int AdditionalProtocol_IncValue { get; set; }
        public int AdditionalReport_IncValue { get; set; }

        public int CurrentProtocol_IncValue
        {
            get { return m_Protocol_IncValue + AdditionalProtocol_IncValue; }
        }

        public int CurrentReport_IncValue
        {
            get { return m_Report_IncValue + AdditionalReport_IncValue; }
        }
    }
}
