namespace sydaNia.Mobile.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Per-project counters for protocol and report numbers, mirroring ProjectAutoIncrementField.
    /// </summary>
    public class ProjectAutoIncrementItem : BaseItem
    {
        private string m_Project_ID;
        private int m_Protocol_IncValue;
        private int m_Report_IncValue;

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
        /// </summary>
        public int Protocol_IncValue
        {
            get { return m_Protocol_IncValue; }
            set { m_Protocol_IncValue = value; }
        }

        public int Report_IncValue
        {
            get { return m_Report_IncValue; }
            set { m_Report_IncValue = value; }
        }
    }
}
