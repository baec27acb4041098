/*
 * A text box that, while empty, paints its own background and gray hint text from EmptyText
 * instead of the normal content. It invalidates itself on focus changes so the hint is redrawn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using sydaNia.MobileLib.Win32;

namespace sydaNia.MobileLib.Controls
{
    public class SearchTextBox : ExTextBox
    {
        public string EmptyText { get; set; }

        /// <summary>
        /// Returning 1 with handled set skips base painting entirely whenever the hint was drawn.
        /// </summary>
        protected override int WM_PAINT_Handler(IntPtr hwnd, uint msg, uint wParam, int lParam, ref bool handled)
        {
            if (PaintBackground())
            {
                handled = true;
                return 1;
            }
            return base.WM_PAINT_Handler(hwnd, msg, wParam, lParam, ref handled);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        /// <summary>
        /// BeginPaint and EndPaint bracket the drawing, and the Graphics built from the HDC is
        /// disposed before EndPaint runs. The hint is drawn at 10 pt, vertically centred and
        /// right-aligned, with a 2 pixel inset on each side.
        /// </summary>
        private bool PaintBackground()
        {
            if (!string.IsNullOrEmpty(Text))
                return false;

            STRUCTs.PAINTSTRUCT ps = new STRUCTs.PAINTSTRUCT();
            using (Graphics g = Graphics.FromHdc(PInvoke.BeginPaint(Handle, ref ps)))
            {
                using (Brush back = new SolidBrush(BackColor))
                    g.FillRectangle(back, ClientRectangle);
                using (Brush brush = new SolidBrush(Color.FromArgb(0xa0, 0xa0, 0xa0)))
                using (Font font = new Font(Font.Name, 10, FontStyle.Regular))
                {
                    StringFormat format = new StringFormat();
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Far;

                    Rectangle rect = ClientRectangle;
                    rect.X += 2;
                    rect.Width -= 4;

                    g.DrawString(EmptyText, font, brush, rect, format);
                }
            }
            PInvoke.EndPaint(Handle, ref ps);
            return true;
        }
    }
}
