// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the soft input panel (SIP). There is no
// panel to show here: Enabled only records the state and raises EnabledChanged; the visible
// desktop is the screen's working area.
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
            get { return Screen.PrimaryScreen.WorkingArea; }
        }
    }
}
