/*
 * Mouse event data that also names the clicked tree node, passing a wheel delta of 0 to the base.
 */
using System;
using System.Windows.Forms;

namespace sydaNia.MobileLib.Controls
{
    public class TreeNodeMouseClickEventArgs : MouseEventArgs
    {
        public TreeNode Node { get; set; }

        public TreeNodeMouseClickEventArgs(TreeNode node, MouseButtons button, int clicks, int x, int y)
            : base(button, clicks, x, y, 0)
        {
            this.Node = node;
        }

        /// <summary>
        /// Requires a non-null Node because it reads Node.Text; button, X and Y follow on
        /// tab-indented lines.
        /// </summary>
        public override String ToString()
        {
            return String.Format("TreeNodeMouseClickEventArgs" + "\r\n" + "\t" + 
                "Node: {0}" + "\r\n" + "\t" + "Button: {1}" + "\r\n" + "\t" + "X: {2}" + "\r\n" + "\t" + "Y: {3}",
                this.Node.Text, this.Button, this.X, this.Y);
        }
    }
}
