// Stand-in for OpenNETCF.Windows.Forms.WindowWatcher: notices when the foreground window changes
// and tells whether it belongs to this program (one of its forms is active or holds the focus)
// and whether that changed. Polled with a Windows Forms timer, so the event comes on the UI
// thread.
using System;
using System.Windows.Forms;

namespace OpenNETCF.Windows.Forms
{
    public class WindowWatcher
    {
        private readonly Timer timer = new Timer { Interval = 250 };
        private Form lastWindow;
        private bool lastInMyProcess;

        public event WindowChangedHandler WindowChanged;

        public WindowWatcher()
        {
            timer.Tick += OnTick;
        }

        public bool Enabled
        {
            get { return timer.Enabled; }
            set
            {
                if (value && !timer.Enabled)
                {
                    lastWindow = Foreground();
                    lastInMyProcess = lastWindow != null;
                }
                timer.Enabled = value;
            }
        }

        // Without a window manager no form is "active"; the one holding the focus is in front.
        private static Form Foreground()
        {
            if (Form.ActiveForm != null)
                return Form.ActiveForm;
            foreach (Form form in Application.OpenForms)
                if (form.ContainsFocus)
                    return form;
            return null;
        }

        private void OnTick(object sender, EventArgs e)
        {
            Form window = Foreground();
            if (window == lastWindow)
                return;
            bool inMyProcess = window != null;
            bool processChanged = inMyProcess != lastInMyProcess;
            lastWindow = window;
            lastInMyProcess = inMyProcess;
            if (WindowChanged != null)
                WindowChanged(processChanged, inMyProcess);
        }
    }
}
