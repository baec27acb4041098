using System;
using System.Windows.Forms;
using sydaNia.MobileLib.Win32;

namespace sydaNia.MobileLib.Controls
{
    /// <summary>
    /// TextBox that raises Clicking when it is tapped (before it takes the tap) and lets
    /// subclasses paint through WM_PAINT_Handler, which runs after the box has painted itself.
    /// </summary>
    public class ExTextBox : TextBox
    {
        private const int WM_PAINT = 0x000F;

        public event EventHandler Clicking;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == (int)MessageId.WM_LBUTTONDOWN && Clicking != null)
                Clicking(this, EventArgs.Empty);
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT)
            {
                bool handled = false;
                int result = WM_PAINT_Handler(m.HWnd, (uint)m.Msg, (uint)m.WParam.ToInt64(), (int)m.LParam.ToInt64(), ref handled);
                if (handled)
                    m.Result = (IntPtr)result;
            }
        }

        /// <summary>
        /// Paints over the box; sets handled when it drew. The base draws nothing.
        /// </summary>
        protected virtual int WM_PAINT_Handler(IntPtr hwnd, uint msg, uint wParam, int lParam, ref bool handled)
        {
            return 0;
        }
    }
}
