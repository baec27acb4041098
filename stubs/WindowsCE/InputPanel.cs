// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the soft input panel (SIP). There is no
// panel to show here: Enabled only records the state and raises EnabledChanged. The program's
// forms keep their device size on the larger X screen, so the visible desktop is the client area
// of the form shown last (the screen's working area while no form is shown).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel
    {
        private bool enabled;

        public event EventHandler EnabledChanged;

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled == value)
                    return;
                enabled = value;
                if (EnabledChanged != null)
                    EnabledChanged(this, EventArgs.Empty);
            }
        }

        public Rectangle VisibleDesktop
        {
            get
            {
                Form shown = null;
                foreach (Form form in Application.OpenForms)
                    if (form.Visible)
                        shown = form;
                return shown != null ? new Rectangle(Point.Empty, shown.ClientSize) : Screen.PrimaryScreen.WorkingArea;
            }
        }
    }
}
