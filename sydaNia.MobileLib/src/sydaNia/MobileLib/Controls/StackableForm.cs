/*
 * Keeps a static stack of open modal forms so dialogs can nest. Before a form is shown the one
 * beneath loses its caption and the new one gets the product name; after it closes, even on an
 * exception, it is hidden, popped and blanked, and the parent gets the name back and is brought to
 * the front.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using sydaNia.MobileLib.Win32;

namespace sydaNia.MobileLib.Controls
{
	public class StackableForm : Form
	{
		public StackableForm() {
		}
		/// <summary>
		/// Hides Form.ShowDialog so calls on a derived form are stacked.
		/// </summary>
		public DialogResult ShowDialog() {
			return ShowDialog(this);
		}

		protected static void FormBringToFront(Form form) {
			PInvoke.SetForegroundWindow(form.Handle);
		}

	    protected static void Minimize(Form form) {
	        Display.ShowWindow(form.Handle, Display.SW_MINIMIZE);
	    }

	    public static readonly Stack<Form> m_stack = new Stack<Form>();
				
		public static DialogResult ShowDialog(Form aForm)
		{
			DialogResult result;
			Form parentForm = null;
			if (m_stack.Count > 0) {
			    parentForm = m_stack.Peek();
			    parentForm.Text = string.Empty;
			}
			try {
				m_stack.Push(aForm);
				aForm.Text = InTheHand.Windows.Forms.ApplicationHelper.ProductName;
				// aForm is typed as Form, so this calls the framework's ShowDialog, not the hiding
				// one, and does not recurse.
				result = aForm.ShowDialog();
			} finally {
				aForm.Visible = false;
				m_stack.Pop();
                aForm.Text = string.Empty;
                if (parentForm != null) {
                    parentForm.Text = InTheHand.Windows.Forms.ApplicationHelper.ProductName;
                    FormBringToFront(parentForm);
                }
			}
			return result;
		}
	}
}
