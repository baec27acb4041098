// Stand-in for Microsoft.WindowsCE.Forms.Message and MessageWindow (static SendMessage and
// PostMessage): a message goes to the window procedure of the control that owns the handle;
// Send delivers at once, Post later on the control's thread. A handle that belongs to no
// control receives nothing.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
    public struct Message
    {
        internal System.Windows.Forms.Message Msg;

        public static Message Create(IntPtr hWnd, int msg, IntPtr wparam, IntPtr lparam)
        {
            return new Message { Msg = System.Windows.Forms.Message.Create(hWnd, msg, wparam, lparam) };
        }
    }

    public class MessageWindow
    {
        private static readonly MethodInfo WndProc =
            typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        public static void SendMessage(ref Message m)
        {
            Control target = Control.FromHandle(m.Msg.HWnd);
            if (target != null)
                m.Msg = Deliver(target, m.Msg);
        }

        public static void PostMessage(ref Message m)
        {
            Control target = Control.FromHandle(m.Msg.HWnd);
            if (target != null)
            {
                System.Windows.Forms.Message msg = m.Msg;
                target.BeginInvoke(new MethodInvoker(() => Deliver(target, msg)));
            }
        }

        private static System.Windows.Forms.Message Deliver(Control target, System.Windows.Forms.Message msg)
        {
            object[] args = { msg };
            WndProc.Invoke(target, args);
            return (System.Windows.Forms.Message)args[0];
        }
    }
}
