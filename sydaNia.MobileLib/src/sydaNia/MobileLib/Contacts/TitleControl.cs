/*
 * A single line of title text is painted here. Each property setter stores its value and calls
 * Invalidate, so the next OnPaint draws with the new text, font or colour, and a setter's order
 * relative to the others does not matter.
 */
using System.Drawing;
using System.Windows.Forms;

namespace sydaNia.MobileLib.Contacts
{
    /// <summary>
    /// Title bar of the contact list: TitleText in TitleFont and TitleColor, left aligned and
    /// vertically centred on the control's BackColor.
    /// </summary>
    internal class TitleControl : Control
    {
        private string m_titleText = string.Empty;
        private Font m_titleFont;
        private Color m_titleColor = SystemColors.ControlText;

        public string TitleText
        {
            get { return m_titleText; }
            // A null title is stored as an empty string, so the getter and DrawString never
            // receive null.
            set { m_titleText = value ?? string.Empty; Invalidate(); }
        }

        /// <summary>Falls back to Font while not set.</summary>
        public Font TitleFont
        {
            get { return m_titleFont ?? Font; }
            set { m_titleFont = value; Invalidate(); }
        }

        public Color TitleColor
        {
            get { return m_titleColor; }
            set { m_titleColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = ClientRectangle;
            // This leaves a 4 px margin on the left and right and keeps the full height for
            // vertical centring.
            r.Inflate(-4, 0);
            using (Brush brush = new SolidBrush(TitleColor))
            using (StringFormat format = new StringFormat())
            {
                format.LineAlignment = StringAlignment.Center;
                // With NoWrap, a title wider than the margins stays on one line and is cut with an
                // ellipsis instead of wrapping below the visible area.
                format.Trimming = StringTrimming.EllipsisCharacter;
                format.FormatFlags = StringFormatFlags.NoWrap;
                e.Graphics.DrawString(TitleText, TitleFont, brush, r, format);
            }
        }
    }
}
