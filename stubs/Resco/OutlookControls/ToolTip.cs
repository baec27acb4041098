// Stand-in for Resco.Controls.OutlookControls.ToolTip (Resco OutlookControls library), written
// from its callers in this repo (sydaNia.MobileLib Controls/MyTooltip.cs, sydaNiaMobile frmMain.Designer.cs): a box with an
// optional title bar and word-wrapped text that the program places and shows itself.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Resco.Controls.OutlookControls
{
    /// <summary>Which corner of the tooltip the show point is.</summary>
    public enum ShowLocation
    {
        North,
        East,
        South,
        West
    }

    public class ToolTip : Control
    {
        private BorderStyle m_borderStyle = BorderStyle.FixedSingle;

        public ToolTip()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        public bool ShowTitle { get; set; }
        public string TitleText { get; set; }
        public Color TitleBackColor { get; set; } = Color.Gray;
        public Color TitleForeColor { get; set; } = Color.White;
        public int TitleHeight { get; set; } = 16;
        /// <summary>Reserves the title bar for a minimize box, as ShowTitle does.</summary>
        public bool MinimizeBox { get; set; }
        public bool UseGradient { get; set; }
        public GradientColor GradientBackColor { get; set; }
        public ShowLocation ShowLocation { get; set; }

        public BorderStyle BorderStyle
        {
            get { return m_borderStyle; }
            set { m_borderStyle = value; Invalidate(); }
        }

        /// <summary>
        /// Size of the text drawn at most maxWidth wide, wrapped at words when wordWrap is set.
        /// </summary>
        public Size MeasureTextSize(Graphics g, Font font, string text, int maxWidth, bool wordWrap)
        {
            TextFormatFlags flags = wordWrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
            return TextRenderer.MeasureText(g, text ?? string.Empty, font, new Size(Math.Max(1, maxWidth), int.MaxValue), flags);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rc = ClientRectangle;
            if (UseGradient && GradientBackColor != null)
                GradientBackColor.Fill(g, rc);
            else
                using (Brush b = new SolidBrush(BackColor)) g.FillRectangle(b, rc);

            int top = 0;
            if (ShowTitle || MinimizeBox)
            {
                top = TitleHeight;
                using (Brush b = new SolidBrush(TitleBackColor)) g.FillRectangle(b, 0, 0, rc.Width, top);
                using (Font bold = new Font(Font, FontStyle.Bold))
                    TextRenderer.DrawText(g, TitleText, bold, new Rectangle(4, 0, rc.Width - 8, top), TitleForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            TextRenderer.DrawText(g, Text, Font, new Rectangle(4, top + 2, rc.Width - 8, rc.Height - top - 4), ForeColor, TextFormatFlags.WordBreak);
            if (m_borderStyle != BorderStyle.None)
                g.DrawRectangle(SystemPens.WindowFrame, 0, 0, rc.Width - 1, rc.Height - 1);
        }
    }
}
