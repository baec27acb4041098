/*
 * Tree node that adds report data to a DBTreeNode: a report ID, an item type, a ReportBitField of
 * state flags and a StateSource flag. Both constructors pass the ID and parent to the base node
 * and set the display text, and the second also switches one state flag on.
 */
using System;

namespace sydaNia.Mobile.API
{
    public class ReportTreeNode : DBTreeNode
    {
        private ReportBitField m_state;
        private Boolean m_stateSource;
        private string m_reportID;
        private ReportItemTypes m_reportItemType;

        public string ReportID
        {
            get { return m_reportID; }
            set { m_reportID = value; }
        }
        public ReportItemTypes ReportItemType
        {
            get { return m_reportItemType; }
            set { m_reportItemType = value; }
        }
        public ReportBitField State
        {
            get { return m_state; }
            set { m_state = value; }
        }
        public Boolean StateSource
        {
            get { return m_stateSource; }
            set { m_stateSource = value; }
        }

        public ReportTreeNode(string aID, string aText, DBTreeNode aParentNode)
            : base(aID, aParentNode)
        {
            // The bit field must exist before SetOn runs in the four-argument constructor, which
            // chains to this one first.
            m_state = new ReportBitField();
            Text = aText;
        }

        public ReportTreeNode(string aID, string aText, DBTreeNode aParentNode, ReportBitField.ReportState aState)
            : this(aID, aText, aParentNode)
        {
            m_state.SetOn(aState);
        }
    }
}
