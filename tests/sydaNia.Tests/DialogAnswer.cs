using System;
using System.Windows.Forms;

namespace sydaNia.Tests
{
    /// <summary>
    /// Answers the next modal dialog the code under test opens: a UI timer finds the new form and
    /// presses its button with the given result (or closes it with that result).
    /// </summary>
    public sealed class DialogAnswer : IDisposable
    {
        private readonly Timer m_timer = new Timer { Interval = 100 };
        public DialogAnswer(DialogResult aAnswer)
        {
            m_timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (!f.Modal || !f.Visible) continue;
                    m_timer.Stop();
                    Button b = FindButton(f, aAnswer);
                    if (b != null) b.PerformClick(); else f.DialogResult = aAnswer;
                    return;
                }
            };
            m_timer.Start();
        }

        private static Button FindButton(Control c, DialogResult r)
        {
            foreach (Control child in c.Controls)
            {
                Button b = child as Button ?? FindButton(child, r);
                if (b != null && b.DialogResult == r) return b;
            }
            return null;
        }

        public void Dispose() { m_timer.Dispose(); }
    }
}
