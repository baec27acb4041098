// Stand-in for Resco.Controls.ProgressBar.ProgressBar, GradientColor and the progress-bar
// enums (Resco ProgressBar library), written from the callers in this repo.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace Resco.Controls.ProgressBar
{
    /// <summary>Direction of a GradientColor; the default (0) runs left to right.</summary>
    public enum FillDirection
    {
        /// <summary>Top to bottom.</summary>
        ToDown = 1
    }

    /// <summary>Frame of the bar: the default (0) has none, 2 is a line in BorderColor.</summary>
    public enum ProgressBarBorderStyle
    {
        Bordered3D = 1
    }

    /// <summary>Look of the filled part: the default (0) is flat.</summary>
    public enum ProgressBarBarStyle
    {
        /// <summary>A light band over the upper half.</summary>
        Shine = 1
    }

    /// <summary>
    /// How BarGradientColor covers the filled part: the default (0) stretches it over the filled
    /// part, 1 lays it over the whole bar so the colour shows how full it is.
    /// </summary>
    public enum ProgressBarBarFillStyle
    {
    }

    /// <summary>
    /// A four-colour gradient: first to second colour up to <c>stop1</c> percent, second to third
    /// up to <c>stop2</c> percent, third to fourth to the end.
    /// </summary>
    public class GradientColor
    {
        private readonly Color[] m_colors;
        private readonly int m_stop1;
        private readonly int m_stop2;
        private readonly FillDirection m_direction;

        public GradientColor(Color color1, Color color2, Color color3, Color color4, int stop1, int stop2, FillDirection direction)
        {
            m_colors = new[] { color1, color2, color3, color4 };
            m_stop1 = Math.Max(0, Math.Min(100, stop1));
            m_stop2 = Math.Max(m_stop1, Math.Min(100, stop2));
            m_direction = direction;
        }

        /// <summary>Paints the gradient laid over <paramref name="extent"/>, only inside <paramref name="clip"/>.</summary>
        internal void Fill(Graphics g, Rectangle extent, Rectangle clip)
        {
            bool down = m_direction == FillDirection.ToDown;
            int length = down ? extent.Height : extent.Width;
            int[] stops = { 0, m_stop1, m_stop2, 100 };
            for (int i = 0; i < 3; i++)
            {
                int from = length * stops[i] / 100, to = length * stops[i + 1] / 100;
                if (to <= from)
                    continue;
                Rectangle band = down ? new Rectangle(extent.X, extent.Y + from, extent.Width, to - from)
                                      : new Rectangle(extent.X + from, extent.Y, to - from, extent.Height);
                Rectangle part = Rectangle.Intersect(band, clip);
                if (part.Width <= 0 || part.Height <= 0)
                    continue;
                var brushRect = down ? new Rectangle(band.X, band.Y - 1, band.Width, band.Height + 2)
                                     : new Rectangle(band.X - 1, band.Y, band.Width + 2, band.Height);
                using (var brush = new LinearGradientBrush(brushRect, m_colors[i], m_colors[i + 1],
                           down ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal))
                    g.FillRectangle(brush, part);
            }
        }
    }

    /// <summary>Draws Value of Maximum as a (gradient) bar, with the percentage when ShowText.</summary>
    public class ProgressBar : Control
    {
        private int m_value;
        private int m_maximum = 100;
        private bool m_showText;
        private GradientColor m_backgroundGradient;
        private GradientColor m_barGradient;
        private Color m_barColor = SystemColors.Highlight;
        private Color m_borderColor = SystemColors.ControlDark;
        private ProgressBarBarStyle m_barStyle;
        private ProgressBarBarFillStyle m_barFillStyle;
        private ProgressBarBorderStyle m_borderStyle;

        public ProgressBar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public int Value
        {
            get { return m_value; }
            set { m_value = Math.Max(0, Math.Min(m_maximum, value)); Invalidate(); }
        }

        public int Maximum
        {
            get { return m_maximum; }
            set
            {
                m_maximum = Math.Max(0, value);
                m_value = Math.Min(m_value, m_maximum);
                Invalidate();
            }
        }

        public bool ShowText
        {
            get { return m_showText; }
            set { m_showText = value; Invalidate(); }
        }

        public GradientColor BackgroundGradientColor
        {
            get { return m_backgroundGradient; }
            set { m_backgroundGradient = value; Invalidate(); }
        }

        public GradientColor BarGradientColor
        {
            get { return m_barGradient; }
            set { m_barGradient = value; Invalidate(); }
        }

        /// <summary>Colour of the filled part when there is no BarGradientColor.</summary>
        public Color BarColor
        {
            get { return m_barColor; }
            set { m_barColor = value; Invalidate(); }
        }

        public Color BorderColor
        {
            get { return m_borderColor; }
            set { m_borderColor = value; Invalidate(); }
        }

        public ProgressBarBarStyle BarStyle
        {
            get { return m_barStyle; }
            set { m_barStyle = value; Invalidate(); }
        }

        public ProgressBarBarFillStyle BarFillStyle
        {
            get { return m_barFillStyle; }
            set { m_barFillStyle = value; Invalidate(); }
        }

        public ProgressBarBorderStyle BorderStyle
        {
            get { return m_borderStyle; }
            set { m_borderStyle = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle rc = ClientRectangle;
            int border = m_borderStyle == 0 ? 0 : m_borderStyle == ProgressBarBorderStyle.Bordered3D ? 2 : 1;
            Rectangle inner = Rectangle.Inflate(rc, -border, -border);

            if (m_backgroundGradient != null)
                m_backgroundGradient.Fill(g, inner, inner);

            int filled = m_maximum > 0 ? (int)((long)inner.Width * m_value / m_maximum) : 0;
            var bar = new Rectangle(inner.X, inner.Y, filled, inner.Height);
            if (filled > 0)
            {
                if (m_barGradient != null)
                    m_barGradient.Fill(g, (int)m_barFillStyle == 1 ? inner : bar, bar);
                else
                    using (var brush = new SolidBrush(m_barColor))
                        g.FillRectangle(brush, bar);
                if (m_barStyle == ProgressBarBarStyle.Shine)
                    using (var shine = new SolidBrush(Color.FromArgb(70, Color.White)))
                        g.FillRectangle(shine, bar.X, bar.Y, bar.Width, bar.Height / 2);
            }

            if (m_borderStyle == ProgressBarBorderStyle.Bordered3D)
                ControlPaint.DrawBorder3D(g, rc, Border3DStyle.SunkenOuter);
            else if (border == 1)
                using (var pen = new Pen(m_borderColor))
                    g.DrawRectangle(pen, rc.X, rc.Y, rc.Width - 1, rc.Height - 1);

            if (m_showText)
            {
                int percent = m_maximum > 0 ? (int)(100L * m_value / m_maximum) : 0;
                TextRenderer.DrawText(g, percent.ToString(CultureInfo.InvariantCulture) + "%", Font, inner, ForeColor,
                                      TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
        }
    }
}
