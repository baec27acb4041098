/*
 * Tree nodes for a Windows Forms TreeView that each carry a string ID and a separate reference to
 * a parent node. ProcessTreeNode adds a ProcessBitField state and a StateSource flag on top of
 * that. The stored ParentNode is set by the constructor or the setter only, and nothing here keeps
 * it in step with the TreeNode's own Parent when nodes are added or moved.
 */
namespace sydaNia.Mobile.API
{
    public class DBTreeNode : System.Windows.Forms.TreeNode
    {
        string m_id;
        DBTreeNode m_parentNode;

        public DBTreeNode(string aID, DBTreeNode aParentNode)
        {
            m_id = aID;
            m_parentNode = aParentNode;
        }

        public string ID
        {
            get { return m_id; }
        }

        public DBTreeNode ParentNode
        {
            get { return m_parentNode; }
            set { m_parentNode = value; }
        }
    }

    //Für den ProcessTree
    public class ProcessTreeNode : DBTreeNode
    {
        ProcessBitField m_state;
        bool m_stateSource;

        public ProcessBitField State
        {
            get { return m_state; }
            set { m_state = value; }
        }

        public bool StateSource
        {
            get { return m_stateSource; }
            set { m_stateSource = value; }
        }

        public ProcessTreeNode(string aID, string aText, DBTreeNode aParentNode)
            : base(aID, aParentNode)
        {
            // The bit field is created here, before Text is set, so the four-argument
            // constructor's SetOn call always has an object to work on.
            m_state = new ProcessBitField();
            Text = aText;
        }

        public ProcessTreeNode(string aID, string aText, DBTreeNode aParentNode, ProcessBitField.ProcessState aState)
            : this(aID, aText, aParentNode)
        {
            // Runs after the chained constructor has finished, so the node starts with exactly
            // this one state switched on in a fresh bit field.
            m_state.SetOn(aState);
        }
    }
}
