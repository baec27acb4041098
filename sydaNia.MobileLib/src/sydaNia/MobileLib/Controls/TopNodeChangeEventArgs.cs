/*
 * Event data carrying a tree node as NewTopNode, replaceable through its public setter.
 */
using System;
using System.Windows.Forms;

namespace sydaNia.MobileLib.Controls
{
    public class TopNodeChangeEventArgs : EventArgs
    {
        public TreeNode NewTopNode { get; set; }

        public TopNodeChangeEventArgs(TreeNode aTopNode)
        {
            this.NewTopNode = aTopNode;
        }
    }
}
