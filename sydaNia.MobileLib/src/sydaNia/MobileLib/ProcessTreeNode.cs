namespace sydaNia.MobileLib
{
    /// <summary>
    /// Extends the base <see cref="DBTreeNode"/> with information about processes. 
    /// </summary>
    public class ProcessTreeNode : DBTreeNode
    {
        #region Member-Variablen

        /// <summary>
        /// Defaults to the enum's zero value until a caller sets it.
        /// </summary>
        private ProcessItemTypes m_processItemType;
        private ProcessBitField m_state;
        /// <summary>
        /// Never set inside this class. It stays false until a caller sets it.
        /// </summary>
        private bool m_stateSource;

        #endregion

        //============================================================

        #region Properties

        /// <summary>
        /// Gets or sets the item type of the process.
        /// </summary>
        /// <value>one of <see cref="ProcessItemTypes"/>.</value>
        public ProcessItemTypes ProcessItemType
        {
            get { return m_processItemType; }
            set { m_processItemType = value; }
        }

        /// <summary>
        /// Gets or sets the state of the process.
        /// </summary>
        /// <value>a <see cref="ProcessBitField"/>.</value>
        public ProcessBitField State
        {
            get { return m_state; }
            // The setter accepts any instance. The constructors only guarantee a field value at
            // creation.
            set { m_state = value; }
        }

        /// <summary>
        /// Shows whether the value of the property State has been derived from a source or newly created.
        /// </summary>
        public bool StateSource
        {
            get { return m_stateSource; }
            set { m_stateSource = value; }
        }

        #endregion

        //============================================================

        #region Constructor

        /// <summary>
        /// Creates a new <see cref="ProcessTreeNode"/>' object without setting its State.
        /// </summary>
        /// <param name="aID">Key to identify the <see cref="ProcessTreeNode"/> object.</param>
        /// <param name="aText">Text property for the node, depending on the current ReportObject
        /// search criteria.</param>
        /// <param name="aParentNode">The parent node of this node.</param>
        public ProcessTreeNode(string aID, string aText, DBTreeNode aParentNode)
            : base(aID, aText, aParentNode)
        {
            // State is never null after construction. The four-argument constructor relies on this
            // to call SetOn.
            m_state = new ProcessBitField();
        }

        /// <summary>
        /// creates a new ProcessTreeNode and sets its State.
        /// </summary>
        /// <param name="aID">Key to identify the <see cref="ProcessTreeNode"/> object.</param>
        /// <param name="aText">Text property for the node, depending on the current ReportObject
        /// search criteria.</param>
        /// <param name="aParentNode">The parent node of this node.</param>
        /// <param name="aState">The state to switch on.</param>
        public ProcessTreeNode(string aID, string aText, DBTreeNode aParentNode, ProcessBitField.ProcessState aState)
            : this(aID, aText, aParentNode)
        {
            // Runs after the chained constructor has created an empty bit field, so only aState is
            // switched on.
            m_state.SetOn(aState);
        }

        #endregion

        //============================================================
    }
}
