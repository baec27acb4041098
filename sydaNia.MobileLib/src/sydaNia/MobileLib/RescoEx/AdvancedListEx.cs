/*
 * Extends the list control with nested update counting, lookups of cells and bound row data,
 * filter text set on both templates, and its own painting. OnPaint renders the base list into one
 * static off-screen bitmap sized to the primary monitor. It then blends a thin scroll position bar
 * over that image, since the constructor turns the base scrollbar off.
 */
namespace sydaNia.MobileLib.RescoEx
{
    using sydaNia.MobileLib;
    using sydaNia.MobileLib.AlphaDrawing;
    using Resco.Controls.AdvancedList;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class AdvancedListEx : AdvancedList
    {
        /// <summary>
        /// Shared by every instance and kept between paints; GetTempBuffer replaces it when the
        /// primary monitor size changes.
        /// </summary>
        private static Bitmap m_tempBuffer;
        private int m_updateCount;

        public AdvancedListEx()
        {
            base.ShowScrollbar = false;
            base.DoubleBuffered = false;
        }

        /// <summary>
        /// Only the outermost call reaches the base. After Begin, Begin, End, End, the count goes
        /// 0, 1, 2, 1, 0, and base.EndUpdate runs on the last End alone.
        /// </summary>
        public void BeginUpdate()
        {
            int num;
            this.m_updateCount = (num = this.m_updateCount) + 1;
            if (num == 0)
            {
                base.BeginUpdate();
            }
        }

        public void EndUpdate()
        {
            if (--this.m_updateCount == 0)
            {
                base.EndUpdate();
            }
        }

        /// <summary>
        /// Uses an ordinal, case-sensitive name match and returns the position of the first
        /// matching cell template, or -1.
        /// </summary>
        public static int GetCellIndex(AdvancedList list, int template, string cellName)
        {
            int num = 0;
            foreach (Cell cell in list.Templates[template].CellTemplates)
            {
                if (string.CompareOrdinal(cell.Name, cellName) == 0)
                {
                    return num;
                }
                num++;
            }
            return -1;
        }

        /// <summary>
        /// A row that is not a BoundRow gives null from as, so reading Data then throws
        /// NullReferenceException.
        /// </summary>
        public object GetObject(int index)
        {
            BoundRow row = base.DataRows[index] as BoundRow;
            return row.Data;
        }

        /// <summary>
        /// A negative ActiveRowIndex, meaning no active row, returns null.
        /// </summary>
        public object GetSelectedObject()
        {
            int activeRowIndex = base.ActiveRowIndex;
            if (activeRowIndex >= 0)
            {
                return this.GetObject(activeRowIndex);
            }
            return null;
        }

        private static Bitmap GetTempBuffer()
        {
            Size primaryMonitorSize = SystemInformation2.PrimaryMonitorSize;
            if (m_tempBuffer != null)
            {
                if ((m_tempBuffer.Width != primaryMonitorSize.Width) || (m_tempBuffer.Height != primaryMonitorSize.Height))
                {
                    m_tempBuffer.Dispose();
                    m_tempBuffer = null;
                }
            }
            if (m_tempBuffer == null)
            {
                m_tempBuffer = new Bitmap(primaryMonitorSize.Width, primaryMonitorSize.Height);
            }
            return m_tempBuffer;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Bitmap tempBuffer = GetTempBuffer();
            using (Graphics graphics = Graphics.FromImage(tempBuffer))
            {
                PaintEventArgs pe = new PaintEventArgs(graphics, e.ClipRectangle);
                // The base draws into the off-screen Graphics, so the bar can be blended on top
                // before a single copy to the screen.
                base.OnPaint(pe);
                Rectangle clientRectangle = base.ClientRectangle;
                ScrollBar vScrollBar = base.VScrollBar;
                if ((vScrollBar != null) && (clientRectangle.Height < vScrollBar.Maximum))
                {
                    // The bar is 4 pixels wide (8 at high DPI), sits on the right edge, and is
                    // placed and sized in proportion to the scroll values. With height 300,
                    // Maximum 900, Value 300 and LargeChange 300, it starts at y 100 and is 100
                    // tall.
                    int num = Static.IsHighDpi ? 2 : 1;
                    clientRectangle.X = ((clientRectangle.X + clientRectangle.Width) - (4 * num));
                    clientRectangle.Width = 4 * num;
                    clientRectangle.Y = clientRectangle.Top + ((clientRectangle.Height * vScrollBar.Value) / vScrollBar.Maximum);
                    clientRectangle.Height = Math.Max(num, (clientRectangle.Height * vScrollBar.LargeChange) / vScrollBar.Maximum);
                    ExtendDraw.BlendRect(graphics, clientRectangle, Color.FromArgb(-2145378272));
                }
                e.Graphics.DrawImage(tempBuffer, 0, 0);
            }
        }

        private static void ReleaseTempBuffer(Bitmap buffer)
        {
        }

        public void SetFilterText(string cellName, string filterText)
        {
            int templateIndex = base.TemplateIndex;
            int selectedTemplateIndex = base.SelectedTemplateIndex;
            TextCell cell = base.Templates[templateIndex][cellName] as TextCell;
            cell.SelectedText = filterText;
            (base.Templates[selectedTemplateIndex][cellName] as TextCell).SelectedText = filterText;
        }
    }
}
