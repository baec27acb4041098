using System;
using System.Windows.Forms;

namespace sydaNia.MobileLib
{
    /// <summary>
    /// Visits the nodes of a TreeView depth first, parents before children, raising ProcessNode
    /// for each with SearchString, until a handler sets StopProcessing.
    /// </summary>
    public class TreeViewWalker
    {
        public class ProcessNodeEventArgs : EventArgs
        {
            public ProcessNodeEventArgs(TreeNode aNode)
            {
                Node = aNode;
            }

            public TreeNode Node { get; private set; }

            /// <summary>Set by a handler to end the walk after this node.</summary>
            public bool StopProcessing { get; set; }
        }

        public delegate void ProcessNodeHandler(object sender, ProcessNodeEventArgs e, string aSearchString);

        private readonly TreeView m_treeView;

        public event ProcessNodeHandler ProcessNode;

        public TreeViewWalker(TreeView aTreeView)
        {
            m_treeView = aTreeView;
        }

        public string SearchString { get; set; }

        public void ProcessTree()
        {
            Walk(m_treeView.Nodes);
        }

        /// <summary>Returns false once the walk was stopped.</summary>
        private bool Walk(TreeNodeCollection aNodes)
        {
            foreach (TreeNode node in aNodes)
            {
                ProcessNodeEventArgs e = new ProcessNodeEventArgs(node);
                if (ProcessNode != null)
                    ProcessNode(this, e, SearchString);
                if (e.StopProcessing || !Walk(node.Nodes))
                    return false;
            }
            return true;
        }
    }
}
