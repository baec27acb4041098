using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace sydaNia.Tests
{
    /// <summary>
    /// Answers the next modal dialog the code under test opens, on whatever UI thread: a watcher
    /// finds the new form and, on the form's thread, presses its button with the given result (or
    /// closes it with that result).
    /// </summary>
    public sealed class DialogAnswer : IDisposable
    {
        private volatile bool m_stop;
        /// <summary>The message of the answered dialog (MessageBoxEx: its title text).</summary>
        public string Text { get; private set; }

        public DialogAnswer(DialogResult aAnswer)
        {
            new Thread(delegate ()
            {
                while (!m_stop)
                {
                    Thread.Sleep(100);
                    Form f = null;
                    try
                    {
                        foreach (Form open in Application.OpenForms)
                            if (open.Visible && open.Modal) f = open;
                    }
                    catch (InvalidOperationException) { continue; } // the list changed meanwhile
                    if (f != null)
                    {
                        f.Invoke(new MethodInvoker(delegate
                        {
                            object title = f.GetType().GetField("m_title", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f);
                            Text = title != null ? (string)ProgramSession.Get(title, "Text") : f.Text;
                            Button b = FindButton(f, aAnswer);
                            if (b != null) b.PerformClick(); else f.DialogResult = aAnswer;
                        }));
                        return;
                    }
                }
            }) { IsBackground = true }.Start();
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

        public void Dispose() { m_stop = true; }
    }
}
