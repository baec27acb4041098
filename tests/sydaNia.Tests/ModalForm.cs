using System;
using System.Threading;
using System.Windows.Forms;

namespace sydaNia.Tests
{
    /// <summary>
    /// Acts on the next modal form of type T the program shows, on the form's own thread, as a
    /// person would with it. Done waits for the action and rethrows what it threw (the form is then
    /// closed with Cancel, so the program goes on).
    /// </summary>
    public sealed class ModalForm<T> where T : Form
    {
        private readonly ManualResetEvent m_done = new ManualResetEvent(false);
        private Exception m_error;

        public ModalForm(Action<T> aAction)
        {
            new Thread(delegate ()
            {
                try
                {
                    T form = ProgramSession.WaitFor(Find, typeof(T).Name);
                    form.Invoke(new MethodInvoker(delegate
                    {
                        try { aAction(form); }
                        catch (Exception ex) { m_error = ex; form.DialogResult = DialogResult.Cancel; }
                    }));
                }
                catch (Exception ex) { m_error = ex; }
                m_done.Set();
            }) { IsBackground = true }.Start();
        }

        private static T Find()
        {
            try
            {
                foreach (Form f in Application.OpenForms)
                    if (f is T && f.Visible) return (T)f;
            }
            catch (InvalidOperationException) { } // the list changed meanwhile
            return null;
        }

        public void Done()
        {
            if (!m_done.WaitOne(TimeSpan.FromSeconds(60)))
                throw new TimeoutException("waiting for " + typeof(T).Name);
            if (m_error != null)
                throw new Exception("on " + typeof(T).Name, m_error);
        }
    }
}
