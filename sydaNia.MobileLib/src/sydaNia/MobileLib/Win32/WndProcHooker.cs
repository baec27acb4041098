using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace sydaNia.MobileLib.Win32
{
    /// <summary>
    /// Lets code watch single window messages of a control. Off the device the native window
    /// procedure cannot be replaced, so a NativeWindow is attached to the control's handle; the
    /// runtime hands it each message after the control itself has processed it. The callback
    /// runs then; "handled" only sets the message result, it cannot stop the control's own
    /// processing.
    /// </summary>
    public static class WndProcHooker
    {
        public delegate int WndProcCallback(IntPtr hwnd, uint msg, uint wParam, int lParam, ref bool handled);

        private static readonly Dictionary<Control, HookedWindow> hooked = new Dictionary<Control, HookedWindow>();

        public static void HookWndProc(Control ctl, WndProcCallback callback, uint msg)
        {
            HookedWindow window;
            if (!hooked.TryGetValue(ctl, out window))
            {
                window = new HookedWindow(ctl);
                hooked.Add(ctl, window);
            }
            window.Callbacks[msg] = callback;
        }

        public static void UnhookWndProc(Control ctl, uint msg)
        {
            HookedWindow window;
            if (!hooked.TryGetValue(ctl, out window))
                return;
            window.Callbacks.Remove(msg);
            if (window.Callbacks.Count == 0)
                Remove(ctl);
        }

        private static void Remove(Control ctl)
        {
            HookedWindow window;
            if (hooked.TryGetValue(ctl, out window))
            {
                window.Detach();
                hooked.Remove(ctl);
            }
        }

        private sealed class HookedWindow : NativeWindow
        {
            private readonly Control control;
            internal readonly Dictionary<uint, WndProcCallback> Callbacks = new Dictionary<uint, WndProcCallback>();

            internal HookedWindow(Control ctl)
            {
                control = ctl;
                // A hook may be set before the handle exists (e.g. in a constructor).
                ctl.HandleCreated += OnHandleCreated;
                ctl.HandleDestroyed += OnHandleDestroyed;
                ctl.Disposed += OnDisposed;
                if (ctl.IsHandleCreated)
                    AssignHandle(ctl.Handle);
            }

            private void OnHandleCreated(object sender, EventArgs e)
            {
                AssignHandle(control.Handle);
            }

            private void OnHandleDestroyed(object sender, EventArgs e)
            {
                ReleaseHandle();
            }

            private void OnDisposed(object sender, EventArgs e)
            {
                Remove(control);
            }

            internal void Detach()
            {
                control.HandleCreated -= OnHandleCreated;
                control.HandleDestroyed -= OnHandleDestroyed;
                control.Disposed -= OnDisposed;
                if (Handle != IntPtr.Zero)
                    ReleaseHandle();
            }

            // The control's own window procedure has already run; base.WndProc is not called so
            // the default processing does not run a second time.
            protected override void WndProc(ref Message m)
            {
                WndProcCallback callback;
                if (!Callbacks.TryGetValue((uint)m.Msg, out callback))
                    return;
                bool handled = false;
                int result = callback(m.HWnd, (uint)m.Msg, (uint)m.WParam.ToInt64(), (int)m.LParam.ToInt64(), ref handled);
                if (handled)
                    m.Result = new IntPtr(result);
            }
        }
    }
}
