// Stand-in for Resco.Controls.OutlookControls.OutlookDateTimePicker (Resco OutlookControls
// library), written from the callers in this repo: a date field that drops down a month
// calendar with a "today" and a "none" line.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Resco.Controls.OutlookControls
{
    /// <summary>
    /// Shows the picked date and time (or NoneText); a tap toggles the drop-down, which is laid
    /// over the form below the field. Picking a day, "today" or "none" closes it.
    /// </summary>
    public class OutlookDateTimePicker : Control
    {
        private DateTime? m_value;
        private BorderStyle m_borderStyle = BorderStyle.Fixed3D;
        private DropDown m_dropDown;

        public OutlookDateTimePicker()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Window;
            NoneText = "";
            TodayText = "";
        }

        #region Properties

        public BorderStyle BorderStyle
        {
            get { return m_borderStyle; }
            set { m_borderStyle = value; Invalidate(); }
        }

        public DateTimePickerFormat Format { get; set; }

        /// <summary>Text shown when no date is picked.</summary>
        public string NoneText { get; set; }

        /// <summary>Offers "none" in the drop-down and shows NoneText while no date is picked.</summary>
        public bool ShowNone { get; set; }

        public bool ShowWeekNumbers { get; set; }

        /// <summary>Label of the drop-down's today line.</summary>
        public string TodayText { get; set; }

        public bool CalendarTitleVistaStyle { get; set; }

        public bool DropDownVisible
        {
            get { return m_dropDown != null && m_dropDown.Visible; }
            set
            {
                if (value == DropDownVisible)
                    return;
                if (value) ShowDropDown();
                else CloseDropDown();
            }
        }

        #endregion

        private string Pattern
        {
            get
            {
                // DateTimePickerFormat.DateTime is the only format.
                DateTimeFormatInfo info = CultureInfo.CurrentCulture.DateTimeFormat;
                return info.ShortDatePattern + " " + info.ShortTimePattern;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle rc = ClientRectangle;
            if (m_borderStyle == BorderStyle.FixedSingle)
                g.DrawRectangle(SystemPens.WindowFrame, rc.X, rc.Y, rc.Width - 1, rc.Height - 1);
            else if (m_borderStyle == BorderStyle.Fixed3D)
                ControlPaint.DrawBorder3D(g, rc, Border3DStyle.Sunken);

            int arrow = rc.Height;
            string text = m_value.HasValue ? m_value.Value.ToString(Pattern)
                        : ShowNone ? NoneText : DateTime.Now.ToString(Pattern);
            var textRect = new Rectangle(3, 0, rc.Width - arrow - 3, rc.Height);
            TextRenderer.DrawText(g, text, Font, textRect, Enabled ? ForeColor : SystemColors.GrayText,
                                  TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            int cx = rc.Width - arrow / 2, cy = rc.Height / 2, a = Math.Max(2, arrow / 6);
            g.FillPolygon(SystemBrushes.ControlText, new[] { new Point(cx - a, cy - a / 2), new Point(cx + a, cy - a / 2), new Point(cx, cy + a / 2) });
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
                DropDownVisible = !DropDownVisible;
        }

        private void ShowDropDown()
        {
            Control host = TopLevelControl ?? Parent;
            if (host == null)
                return;
            if (m_dropDown == null)
                m_dropDown = new DropDown(this);
            m_dropDown.Prepare();
            Point below = host.PointToClient(PointToScreen(new Point(0, Height)));
            if (below.Y + m_dropDown.Height > host.ClientSize.Height)
                below.Y = Math.Max(0, below.Y - Height - m_dropDown.Height);
            below.X = Math.Max(0, Math.Min(below.X, host.ClientSize.Width - m_dropDown.Width));
            m_dropDown.Location = below;
            if (m_dropDown.Parent != host)
                host.Controls.Add(m_dropDown);
            m_dropDown.Visible = true;
            m_dropDown.BringToFront();
        }

        private void CloseDropDown()
        {
            if (m_dropDown != null)
                m_dropDown.Visible = false;
        }

        /// <summary>Time of day kept when a day is picked.</summary>
        private TimeSpan PickTime
        {
            get { return m_value.HasValue ? m_value.Value.TimeOfDay : DateTime.Now.TimeOfDay; }
        }

        private void Pick(DateTime? value)
        {
            m_value = value;
            DropDownVisible = false;
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_dropDown != null)
            {
                m_dropDown.Dispose();
                m_dropDown = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>The drop-down: a month calendar above a line with "today" and "none".</summary>
        private sealed class DropDown : Control
        {
            private readonly OutlookDateTimePicker m_owner;
            private readonly OutlookMonthCalendar m_calendar;

            public DropDown(OutlookDateTimePicker owner)
            {
                m_owner = owner;
                SetStyle(ControlStyles.Selectable, false);
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
                BackColor = SystemColors.Window;
                Visible = false;
                m_calendar = new OutlookMonthCalendar { Font = owner.Font, ShowToday = true };
                m_calendar.DateClicked += (s, e) =>
                {
                    m_owner.Pick(e.Day.Date + m_owner.PickTime);
                };
                Controls.Add(m_calendar);
            }

            private int LineHeight
            {
                get { return Font.Height + 6; }
            }

            public void Prepare()
            {
                Font = m_owner.Font;
                m_calendar.Font = m_owner.Font;
                m_calendar.TitleVistaStyle = m_owner.CalendarTitleVistaStyle;
                m_calendar.ShowWeekNumbers = m_owner.ShowWeekNumbers;
                m_calendar.Value = m_owner.m_value ?? DateTime.Today;
                int cell = Font.Height + 8;
                Size = new Size(Math.Max(m_owner.Width, cell * (m_owner.ShowWeekNumbers ? 8 : 7) + 2), cell * 8 + LineHeight + 2);
                m_calendar.Bounds = new Rectangle(1, 1, Width - 2, Height - LineHeight - 2);
                Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                Graphics g = e.Graphics;
                g.DrawRectangle(SystemPens.WindowFrame, 0, 0, Width - 1, Height - 1);
                var line = new Rectangle(4, Height - LineHeight - 1, Width - 8, LineHeight);
                string today = (m_owner.TodayText + " " + DateTime.Today.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern)).Trim();
                TextRenderer.DrawText(g, today, Font, line, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
                if (m_owner.ShowNone)
                    TextRenderer.DrawText(g, m_owner.NoneText, Font, line, ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                if (e.Y < Height - LineHeight - 1)
                    return;
                if (m_owner.ShowNone && e.X > Width / 2)
                    m_owner.Pick(null);
                else
                    m_owner.Pick(DateTime.Today + m_owner.PickTime);
            }
        }
    }
}
