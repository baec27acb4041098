/*
 * Subclasses the native text box window so that mouse handling can be intercepted. Once the handle
 * exists, HackControl swaps in ControlWindowProc via SetWindowLong and keeps the previous
 * procedure. UnhackControl restores it on WM_DESTROY, handle loss or dispose. A left click is
 * routed three ways: on the window of class SipSuggestWndCls it is replayed there as a synthetic
 * click, inside the client area it raises OnMouseDown, and anywhere else focus moves to the
 * parent. The reenableCapture flag carries that decision to WM_CAPTURECHANGED, which takes capture
 * back, while OnLostFocus releases it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using sydaNia.MobileLib.Win32;

namespace sydaNia.MobileLib.Controls
{
    [DesignerCategory("Code")]
    public class TextBoxEx : TextBox
    {
        public static void SendMouseClick(IntPtr handle, int x, int y)
        {
            // Packs the coordinates into lParam with y in the high word and x in the low word; x =
            // 10, y = 20 gives 20 << 16 | 10 = 1310730.
            int lParam; lParam = y << 16 | x;
            // A down with the left-button flag followed by an up with no flags forms one complete
            // click for the target window.
            PInvoke.SendMessage(handle, (int)MessageId.WM_LBUTTONDOWN, PInvokeHelper.MK_LBUTTON, lParam);
            PInvoke.SendMessage(handle, (int)MessageId.WM_LBUTTONUP, 0, lParam);
        }

        private IntPtr m_hWnd = IntPtr.Zero;
        private IntPtr m_wndproc = IntPtr.Zero;
        private IntPtr m_wndprocReal = IntPtr.Zero;
        private bool reenableCapture = false;
        private WindowProcCallback m_delegate;
        private GCHandle m_dlgLock;

        protected virtual int ControlWindowProc(IntPtr hwnd,
                                                uint msg,
                                                uint wParam,
                                                Int32 lParam)
        {
            if (msg == (uint)MessageId.WM_DESTROY)
            {
                // The original procedure is copied first because UnhackControl zeroes
                // m_wndprocReal, and WM_DESTROY must still reach the native handler.
                IntPtr lWndprocReal = m_wndprocReal;
                UnhackControl();
                return PInvoke.CallWindowProc(lWndprocReal, hwnd, msg, wParam, lParam);
            }
            else if (msg == (uint)MessageId.WM_LBUTTONDOWN)
            {
                MouseEventArgs laMouseEvent = new MouseEventArgs(
                    MouseButtons.Left, 1,
                    Win32Helper.LOWORD(lParam),
                    Win32Helper.HIWORD(lParam),
                    0);
                Point lOldPoint = new Point(laMouseEvent.X, laMouseEvent.Y);

                // The click is converted to screen coordinates because, while capture is held,
                // clicks outside the control arrive here too and must be compared against other
                // windows and the client area on screen.
                Rectangle clientRect = this.RectangleToScreen(
                    this.ClientRectangle);
                Point newPoint = this.PointToScreen(lOldPoint);

                IntPtr hwndSip = WindowFromPointYX(newPoint.X, newPoint.Y);
                IntPtr sip = PInvoke.FindWindow("SipSuggestWndCls", null);
                if (sip != IntPtr.Zero && hwndSip == sip)
                {
                    STRUCTs.RECT lRect;

                    if (PInvoke.GetWindowRect(sip, out lRect))
                    {
                        Rectangle sipRect = new Rectangle();
                        sipRect.X = lRect.left;
                        sipRect.Y = lRect.top;
                        sipRect.Width = lRect.right - lRect.left + 1;
                        sipRect.Height = lRect.bottom - lRect.top + 1;

                        // The screen point is made relative to the suggestion window's top-left
                        // corner before being sent; returning 1 keeps the original procedure from
                        // also handling the click.
                        SendMouseClick(hwndSip, newPoint.X - sipRect.X, newPoint.Y - sipRect.Y);
                        reenableCapture = true;
                        return 1;
                    }
                }
                else if (clientRect.Contains(newPoint))
                {
                    reenableCapture = true;
                    this.OnMouseDown(laMouseEvent);
                }
                else
                {
                    reenableCapture = false;
                    // Sending focus away lets OnLostFocus drop capture, and reenableCapture stays
                    // false so WM_CAPTURECHANGED does not take it back.
                    this.Parent.Focus();
                }

            }
            else if (msg == (uint)MessageId.WM_CAPTURECHANGED)
            {
                // Taking capture back keeps later clicks, including those outside the box, flowing
                // into this procedure as long as the last click asked for it.
                if (reenableCapture)
                    this.Capture = true;
            }
            return PInvoke.CallWindowProc(m_wndprocReal, hwnd, msg, wParam, lParam);
        }

        protected override void Dispose(bool disposing)
        {
            UnhackControl();
            base.Dispose(disposing);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            HackControl();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            UnhackControl();
            base.OnHandleDestroyed(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Releasing capture here lets other controls receive mouse input once this box no
            // longer has focus.
            base.Capture = false;
            base.OnLostFocus(e);
        }

        private void HackControl()
        {
            if (!Static.IsDesignTime)
            {
                if (m_wndproc == IntPtr.Zero)
                {
                    // The delegate is held in a field and a GCHandle so the garbage collector does
                    // not reclaim it while native code calls through the function pointer; it is
                    // built only when UnhackControl has cleared m_wndproc.
                    m_delegate = new WindowProcCallback(ControlWindowProc);
                    m_wndproc = Marshal.GetFunctionPointerForDelegate((Delegate)m_delegate);
                    m_dlgLock = GCHandle.Alloc(m_delegate, GCHandleType.Pinned);
                }

                m_hWnd = base.Handle;
                // SetWindowLong returns the previous window procedure, which receives every
                // message ControlWindowProc passes on.
                m_wndprocReal = PInvoke.SetWindowLong(
                    m_hWnd,
                    (int)WindowLongDesc.GWL_WNDPROC,
                    m_wndproc);
            }
        }

        private void UnhackControl()
        {
            // The m_hWnd check means that when WM_DESTROY, OnHandleDestroyed and Dispose all
            // arrive, the procedure is restored and the handle freed only once.
            if (!Static.IsDesignTime && m_hWnd != IntPtr.Zero)
            {
                PInvoke.SetWindowLong(
                    m_hWnd,
                    (int)WindowLongDesc.GWL_WNDPROC,
                    m_wndprocReal);

                m_hWnd = IntPtr.Zero;
                m_wndprocReal = IntPtr.Zero;
                m_wndproc = IntPtr.Zero;

                m_delegate = null;
                m_dlgLock.Free();
            }
        }

        [DllImport("coredll.dll", EntryPoint = "WindowFromPoint")]
        private static extern IntPtr WindowFromPointYX(int y, int x);

    }
}
