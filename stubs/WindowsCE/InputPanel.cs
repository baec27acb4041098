// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the soft input panel (SIP). There is no
// panel to show here: Enabled only records the state and raises EnabledChanged; the visible
// desktop is the device's: the 240x320 screen below the 26-pixel task bar (the X screen the
// program runs on is larger than the device), less the 80-pixel panel while it is enabled.
using System;
using System.Drawing;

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
            get { return new Rectangle(0, 26, 240, enabled ? 214 : 294); }
        }
    }
}
