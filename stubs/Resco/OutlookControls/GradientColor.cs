// Stand-in for Resco.Controls.OutlookControls.GradientColor, FillDirection, Alignment and
// DateTimePickerFormat (Resco OutlookControls library), written from the callers in this repo.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Resco.Controls.OutlookControls
{
    /// <summary>Direction of a two-colour gradient.</summary>
    public enum FillDirection
    {
        /// <summary>Start colour at the top, end colour at the bottom.</summary>
        Vertical,
        /// <summary>Start colour at the left, end colour at the right.</summary>
        Horizontal,
        /// <summary>Start colour at the top, end colour at the bottom (as Vertical).</summary>
        ToBottom
    }

    /// <summary>Placement of a day number in its cell.</summary>
    public enum Alignment
    {
        MiddleCenter
    }

    /// <summary>What a date-time picker shows.</summary>
    public enum DateTimePickerFormat
    {
        /// <summary>Date and time (short patterns of the current culture).</summary>
        DateTime
    }

    /// <summary>A two-colour gradient fill; two transparent colours paint nothing.</summary>
    public class GradientColor
    {
        private readonly Color m_start;
        private readonly Color m_end;
        private readonly FillDirection m_direction;

        public GradientColor(Color start, Color end, FillDirection direction)
        {
            m_start = start;
            m_end = end;
            m_direction = direction;
        }

        internal void Fill(Graphics g, Rectangle rc)
        {
            if (rc.Width <= 0 || rc.Height <= 0 || (m_start.A == 0 && m_end.A == 0))
                return;
            using (Brush brush = CreateBrush(rc))
                g.FillRectangle(brush, rc);
        }

        internal void Fill(Graphics g, GraphicsPath path, Rectangle rc)
        {
            if (rc.Width <= 0 || rc.Height <= 0 || (m_start.A == 0 && m_end.A == 0))
                return;
            using (Brush brush = CreateBrush(rc))
                g.FillPath(brush, path);
        }

        private Brush CreateBrush(Rectangle rc)
        {
            if (m_start == m_end)
                return new SolidBrush(m_start);
            // The gradient rectangle is one pixel larger so the last line gets the end colour.
            var area = new Rectangle(rc.X, rc.Y, rc.Width + 1, rc.Height + 1);
            var mode = m_direction == FillDirection.Horizontal ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical;
            return new LinearGradientBrush(area, m_start, m_end, mode);
        }
    }
}
