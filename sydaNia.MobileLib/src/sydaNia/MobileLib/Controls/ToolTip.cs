/*
 * A hidden, bordered control that shows wrapped Text above a point inside its parent. Show
 * measures and wraps the text, then sizes, places and reveals the control. OnPaint draws the lines
 * stored by Show, so Show must run before the control paints.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Resco.Controls.AdvancedList;
using System.Drawing.Imaging;

namespace sydaNia.MobileLib.Controls
{
    /// <summary>
    /// Implementiert ein einfaches ToolTip für das Compact Framework
    /// </summary>
    class ToolTip : Control
    {
        private WrapTextData m_wrapper;

        /// <summary>
        /// Erstellt ein neues ToolTip
        /// </summary>
        public ToolTip()
        {
            Visible = false;
            BackColor = SystemColors.Info;
            ForeColor = Color.Black;
            Text = "";
        }

        protected override void Dispose(bool disposing)
        {
            m_wrapper = null;
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rc = ClientRectangle;

            // Shrinks the rectangle by one so the border's right and bottom edges stay inside the
            // client area.
            rc.Width -= 1;
            rc.Height -= 1;

            e.Graphics.DrawRectangle(new Pen(Color.Black), rc);
            rc.X += 4;
            rc.Y += 2;
            rc.Width -= 4;
            rc.Height -= 2;

            SolidBrush brush = new SolidBrush(ForeColor);

            for (int i = 0; i < m_wrapper.Lines.Length; i++)
            {
                DrawLineData data = m_wrapper.Lines[i];
                // Each line is a slice of Text given by the wrapper's index and length, and lines
                // are spaced by its LineHeight.
                string line = Text.Substring(data.Index, data.Length);
                e.Graphics.DrawString(line, Font, brush, rc.X, rc.Y);
                rc.Y += m_wrapper.LineHeight;
            }

            brush.Dispose();
        }
        /// <summary>
        /// Zeigt die Daten an.
        /// </summary>
        /// <param name="pt">Mittlerer Punkt, der für die X-Koordinate</param>
        public void Show(Point pt)
        {
            int width = Parent.Width - 20;

            Graphics gr = CreateGraphics();
            int height = 6;
            int w = 8;

            SizeF size = gr.MeasureString(Text, Font);

            // Width is the text width plus 8, capped at the parent width minus 20: text 50 wide in
            // a limit of 220 gives 58.
            w = (int) Math.Min(width, Math.Max(size.Width + 8, w));

            m_wrapper = Utility.WrapText(gr, Text, Font, w, false);

            w = m_wrapper.Width;
            height += m_wrapper.Height;

            // Placed above the point, but never above the top edge.
            pt.Y -= height;
            if (pt.Y < 0)
            {
                pt.Y = 0;
            }

            // Centred on pt.X, then moved left past the limit: pt.X 200, w 58, limit 220 gives
            // 171, which overflows by 9, so 162. A left edge at or below 0 becomes 10.
            pt.X -= w/2;

            if (pt.X + w > width)
            {
                pt.X -= pt.X + w - width;
            }
            if (pt.X <= 0)
                pt.X = 10;


            gr.Dispose();

            // Height is the wrapped text height plus 6 pixels of padding.
            Height = height;
            Width = w;
            Location = pt;

            Visible = true;
            BringToFront();
        }
    }
}
