/*
 * Draws a centered, word-wrapped message over a control whenever an AdvancedList has exactly a
 * given number of rows. The constructor wraps the text once and hooks the control's Paint and
 * Disposed events. SetText measures the message against the control width, minus 20, in 9-point
 * Tahoma and caches the line layout. Paint uses that layout and drops out once the control is
 * disposed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Resco.Controls.AdvancedList;

namespace sydaNia.MobileLib.RescoEx
{
    public class EmptyListHandler
    {
        private string m_emptyMessage;
        private int m_emptyCounter;
        private WrapTextData m_textwrapper;
        /// <param name="emptyListCountIndicator">Determines how many items to be in list to show the switch</param>
        public EmptyListHandler(Control list, string emptyMessage, int emptyListCountIndicator)
        {
            m_emptyCounter = emptyListCountIndicator;
            // Runs before the Paint handler is attached, so the first paint already has a layout
            // to use.
            SetText(list, emptyMessage, false);
            list.Paint += new PaintEventHandler(list_Paint);
            list.Disposed += new EventHandler(list_Disposed);
        }

        void list_Disposed(object sender, EventArgs e)
        {
            // Clearing the layout makes any later Paint call return at once.
            m_textwrapper = null;
        }

        public void SetText(Control list, string emptyMessage, bool invalidate)
        {
            m_emptyMessage = emptyMessage;
            // The width is read when this method runs, so the text keeps its old wrapping after a
            // resize until SetText is called again.
            int l_Width = list.Width - 20;
            using (Graphics gr = list.CreateGraphics())
            {
                m_textwrapper = Utility.WrapText(gr, m_emptyMessage, new Font("Tahoma", 9f, FontStyle.Regular), l_Width, false);
            }
            if (invalidate)
            {
                list.Invalidate();
            }
        }

        private void DrawString(Graphics gr, Brush brush, Rectangle ClientRectangle)
        {
            Rectangle drawRec = new Rectangle(0, 0, m_textwrapper.Width, m_textwrapper.Height);
            // Centers the whole text block. For example, a 240×300 client area and a 200×40 block
            // give an offset of (20, 130).
            drawRec.Offset((ClientRectangle.Width - drawRec.Width) / 2, (ClientRectangle.Height - drawRec.Height) / 2);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            for (int i = 0; i < m_textwrapper.Lines.Length; i++)
            {
                DrawLineData dd = m_textwrapper.Lines[i];
                // Each wrapped line is a slice of the original message given by its start index
                // and length.
                string txt = m_emptyMessage.Substring(dd.Index, dd.Length);
                gr.DrawString(txt, m_textwrapper.Font, brush, drawRec, sf);
                drawRec.Y += m_textwrapper.LineHeight;
            }
        }

        void list_Paint(object sender, PaintEventArgs e)
        {
            if (m_textwrapper == null)
                return;

            AdvancedList list = sender as AdvancedList;
            // The rows must equal the indicator exactly. With an indicator of 0, the message shows
            // only when the list is empty. Senders that are not AdvancedList controls are never
            // drawn on.
            if (list != null && list.DataRows.Count == m_emptyCounter)
            {
                using (Brush defaultBrush = new SolidBrush(Color.WhiteSmoke))
                {
                    DrawString(e.Graphics, defaultBrush, list.ClientRectangle);
                }
            }
        }
    }
}
