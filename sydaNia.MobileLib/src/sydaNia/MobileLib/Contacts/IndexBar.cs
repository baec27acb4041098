using System;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;

namespace sydaNia.MobileLib.Contacts
{
    /// <summary>
    /// Bar with '#' and A to Z side by side. UpdateIndexes fills the index table from a list's
    /// rows (column 1 is the sort text); a tap on a letter raises IndexBarClicked with that
    /// letter's first row.
    /// </summary>
    internal class IndexBar : Control
    {
        private const string Letters = "#ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private readonly IndexTable m_indexTable = new IndexTable();

        public delegate void IndexClickedHandler(object sender, IndexBarClickedEventArgs e);

        public event IndexClickedHandler IndexBarClicked;

        /// <summary>
        /// Rows must be sorted by column 1; letters that no row starts with point to the next row
        /// after them (see IndexTable).
        /// </summary>
        public void UpdateIndexes(AdvancedList aList, bool aRedraw)
        {
            m_indexTable.Clear();
            for (int i = 0; i < aList.DataRows.Count; i++)
            {
                string text = aList.DataRows[i].StringData[1];
                m_indexTable.Add(text == null ? null : text.Trim(), (uint)i);
            }
            if (aRedraw)
                Invalidate();
        }

        private RectangleF LetterBounds(int i)
        {
            float w = (float)ClientSize.Width / Letters.Length;
            return new RectangleF(i * w, 0, w, ClientSize.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Brush brush = new SolidBrush(ForeColor))
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                for (int i = 0; i < Letters.Length; i++)
                    e.Graphics.DrawString(Letters[i].ToString(), Font, brush, LetterBounds(i), format);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (ClientSize.Width <= 0)
                return;
            int i = Math.Max(0, Math.Min(Letters.Length - 1, e.X * Letters.Length / ClientSize.Width));
            int index = m_indexTable.GetIndexOfItem(Letters[i]);
            // An empty table has no position for letters.
            if (index >= 0 && IndexBarClicked != null)
                IndexBarClicked(this, new IndexBarClickedEventArgs(Letters[i], (uint)index));
        }
    }
}
