// Stand-in for Resco.Controls.OutlookControls.OutlookMonthCalendar, DateClickedEventArgs,
// DayCellEventArgs and their delegates (Resco OutlookControls library), written from the
// callers in this repo: a month grid with a title bar that pages between months.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Resco.Controls.OutlookControls
{
    public delegate void DateClickedHandler(object sender, DateClickedEventArgs e);

    public delegate void CustomizeDayCellHandler(object sender, DayCellEventArgs e);

    public class DateClickedEventArgs : EventArgs
    {
        internal DateClickedEventArgs(DateTime day)
        {
            Day = day;
        }

        public DateTime Day { get; private set; }
    }

    /// <summary>Asked for each day cell before it is drawn; ForeColor may be changed.</summary>
    public class DayCellEventArgs : EventArgs
    {
        internal DayCellEventArgs(DateTime day, Color foreColor)
        {
            Day = day;
            ForeColor = foreColor;
        }

        public DateTime Day { get; private set; }
        public Color ForeColor { get; set; }
    }

    /// <summary>
    /// Shows one month (6 weeks). The title's left/right quarters page to the previous/next
    /// month, a tap on a day between MinDate and MaxDate selects it and raises DateClicked.
    /// The control takes no focus (its form cancels its Validating event).
    /// </summary>
    public class OutlookMonthCalendar : Control
    {
        private DateTime m_value = DateTime.Today;
        private DateTime m_month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        private DateTime m_minDate = DateTime.MinValue;
        private DateTime m_maxDate = DateTime.MaxValue;
        private bool m_showToday = true;
        private bool m_daysGrid;
        private string m_daysOfWeek;
        private Font m_fontWeekLetters;
        private GradientColor m_gradientBackColor;
        private Color m_titleBackColor = SystemColors.ActiveCaption;
        private bool m_titleVistaStyle;
        private Color m_saturdayBackColor = Color.Empty;
        private Color m_sundayBackColor = Color.Empty;
        private Color m_sundayForeColor = Color.Empty;

        public event DateClickedHandler DateClicked;
        public event CustomizeDayCellHandler CustomizeDayCell;

        public OutlookMonthCalendar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, false);
            BackColor = SystemColors.Window;
        }

        #region Properties

        /// <summary>The selected day; setting it also shows its month.</summary>
        public DateTime Value
        {
            get { return m_value; }
            set
            {
                m_value = value;
                m_month = new DateTime(value.Year, value.Month, 1);
                Invalidate();
            }
        }

        public DateTime MinDate
        {
            get { return m_minDate; }
            set { m_minDate = value; Invalidate(); }
        }

        public DateTime MaxDate
        {
            get { return m_maxDate; }
            set { m_maxDate = value; Invalidate(); }
        }

        /// <summary>Frames today's cell.</summary>
        public bool ShowToday
        {
            get { return m_showToday; }
            set { m_showToday = value; Invalidate(); }
        }

        /// <summary>Draws lines between the day cells.</summary>
        public bool DaysGrid
        {
            get { return m_daysGrid; }
            set { m_daysGrid = value; Invalidate(); }
        }

        /// <summary>Week-day letters, equally long, Sunday first (e.g. "SoMoDiMiDoFrSa").</summary>
        public string DaysOfWeek
        {
            get { return m_daysOfWeek; }
            set { m_daysOfWeek = value; Invalidate(); }
        }

        public Alignment DayTextAlignment { get; set; }

        public Font FontWeekLetters
        {
            get { return m_fontWeekLetters ?? Font; }
            set { m_fontWeekLetters = value; Invalidate(); }
        }

        public GradientColor GradientBackColor
        {
            get { return m_gradientBackColor; }
            set { m_gradientBackColor = value; Invalidate(); }
        }

        public Color TitleBackColor
        {
            get { return m_titleBackColor; }
            set { m_titleBackColor = value; Invalidate(); }
        }

        /// <summary>Gives the title a lighter upper half.</summary>
        public bool TitleVistaStyle
        {
            get { return m_titleVistaStyle; }
            set { m_titleVistaStyle = value; Invalidate(); }
        }

        public Color WeekendSaturdayBackColor
        {
            get { return m_saturdayBackColor; }
            set { m_saturdayBackColor = value; Invalidate(); }
        }

        public Color WeekendSundayBackColor
        {
            get { return m_sundayBackColor; }
            set { m_sundayBackColor = value; Invalidate(); }
        }

        public Color WeekendSundayForeColor
        {
            get { return m_sundayForeColor; }
            set { m_sundayForeColor = value; Invalidate(); }
        }

        /// <summary>Shows ISO week numbers left of the days (used by the date-time picker).</summary>
        internal bool ShowWeekNumbers { get; set; }

        #endregion

        #region Layout

        private int TitleHeight
        {
            get { return Font.Height + 8; }
        }

        private int LettersHeight
        {
            get { return FontWeekLetters.Height + 4; }
        }

        private int WeekColumnWidth
        {
            get { return ShowWeekNumbers ? ClientSize.Width / 8 : 0; }
        }

        private Rectangle CellRect(int index)
        {
            int top = TitleHeight + LettersHeight;
            int left = WeekColumnWidth;
            float w = (ClientSize.Width - left) / 7f;
            float h = (ClientSize.Height - top) / 6f;
            int col = index % 7, row = index / 7;
            int x0 = left + (int)(col * w), y0 = top + (int)(row * h);
            return Rectangle.FromLTRB(x0, y0, left + (int)((col + 1) * w), top + (int)((row + 1) * h));
        }

        private static DayOfWeek FirstDayOfWeek
        {
            get { return CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek; }
        }

        /// <summary>Date of grid cell <paramref name="index"/> (0..41), null outside DateTime's range.</summary>
        private DateTime? CellDate(int index)
        {
            int lead = ((int)m_month.DayOfWeek - (int)FirstDayOfWeek + 7) % 7;
            long ticks = m_month.Ticks + (index - lead) * TimeSpan.TicksPerDay;
            if (ticks < DateTime.MinValue.Ticks || ticks > DateTime.MaxValue.Ticks)
                return null;
            return new DateTime(ticks);
        }

        private bool InRange(DateTime day)
        {
            return day >= m_minDate.Date && day <= m_maxDate;
        }

        private bool CanGoBack
        {
            get { return m_month > m_minDate.Date; }
        }

        private bool CanGoForward
        {
            get { return (m_month.Year < 9999 || m_month.Month < 12) && m_month.AddMonths(1) <= m_maxDate; }
        }

        private string DayLetters(DayOfWeek day)
        {
            string names = m_daysOfWeek;
            if (!string.IsNullOrEmpty(names) && names.Length % 7 == 0)
            {
                int n = names.Length / 7;
                return names.Substring((int)day * n, n);
            }
            return CultureInfo.CurrentCulture.DateTimeFormat.GetShortestDayName(day);
        }

        #endregion

        #region Painting

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            if (m_gradientBackColor != null)
                m_gradientBackColor.Fill(g, ClientRectangle);
            DrawTitle(g);
            DrawLetters(g);
            for (int i = 0; i < 42; i++)
                DrawDay(g, i);
            if (ShowWeekNumbers)
                DrawWeekNumbers(g);
        }

        private void DrawTitle(Graphics g)
        {
            var rc = new Rectangle(0, 0, ClientSize.Width, TitleHeight);
            using (var brush = new SolidBrush(m_titleBackColor))
                g.FillRectangle(brush, rc);
            if (m_titleVistaStyle)
                using (var shine = new SolidBrush(Color.FromArgb(60, Color.White)))
                    g.FillRectangle(shine, rc.X, rc.Y, rc.Width, rc.Height / 2);

            Color fore = m_titleBackColor.GetBrightness() < 0.5f ? Color.White : Color.Black;
            TextRenderer.DrawText(g, m_month.ToString("MMMM yyyy"), Font, rc, fore,
                                  TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            int a = rc.Height / 4, cy = rc.Height / 2;
            using (var arrow = new SolidBrush(fore))
            {
                if (CanGoBack)
                    g.FillPolygon(arrow, new[] { new Point(a, cy), new Point(2 * a, cy - a), new Point(2 * a, cy + a) });
                if (CanGoForward)
                    g.FillPolygon(arrow, new[] { new Point(rc.Width - a, cy), new Point(rc.Width - 2 * a, cy - a), new Point(rc.Width - 2 * a, cy + a) });
            }
        }

        private void DrawLetters(Graphics g)
        {
            for (int col = 0; col < 7; col++)
            {
                Rectangle cell = CellRect(col);
                var rc = new Rectangle(cell.X, TitleHeight, cell.Width, LettersHeight);
                var day = (DayOfWeek)(((int)FirstDayOfWeek + col) % 7);
                TextRenderer.DrawText(g, DayLetters(day), FontWeekLetters, rc, SystemColors.GrayText,
                                      TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
            int y = TitleHeight + LettersHeight - 1;
            g.DrawLine(SystemPens.ControlDark, WeekColumnWidth, y, ClientSize.Width, y);
        }

        private void DrawDay(Graphics g, int index)
        {
            DateTime? date = CellDate(index);
            if (date == null)
                return;
            DateTime day = date.Value;
            Rectangle rc = CellRect(index);

            Color back = day.DayOfWeek == DayOfWeek.Saturday ? m_saturdayBackColor
                       : day.DayOfWeek == DayOfWeek.Sunday ? m_sundayBackColor : Color.Empty;
            Color fore = ForeColor;
            if (day.DayOfWeek == DayOfWeek.Sunday && !m_sundayForeColor.IsEmpty)
                fore = m_sundayForeColor;
            if (day.Month != m_month.Month || !InRange(day))
                fore = SystemColors.GrayText;
            if (CustomizeDayCell != null)
            {
                var args = new DayCellEventArgs(day, fore);
                CustomizeDayCell(this, args);
                fore = args.ForeColor;
            }
            if (day == m_value.Date)
            {
                back = SystemColors.Highlight;
                fore = SystemColors.HighlightText;
            }

            if (!back.IsEmpty && back.A != 0)
                using (var brush = new SolidBrush(back))
                    g.FillRectangle(brush, rc);
            if (m_daysGrid)
                g.DrawRectangle(SystemPens.ControlLight, rc.X, rc.Y, rc.Width - 1, rc.Height - 1);
            if (m_showToday && day == DateTime.Today)
                g.DrawRectangle(Pens.Red, rc.X + 1, rc.Y + 1, rc.Width - 3, rc.Height - 3);
            // Alignment.MiddleCenter is the only placement.
            TextRenderer.DrawText(g, day.Day.ToString(CultureInfo.InvariantCulture), Font, rc, fore,
                                  TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }

        private void DrawWeekNumbers(Graphics g)
        {
            Calendar calendar = CultureInfo.InvariantCulture.Calendar;
            for (int row = 0; row < 6; row++)
            {
                DateTime? date = CellDate(row * 7);
                if (date == null) continue;
                Rectangle cell = CellRect(row * 7);
                var rc = new Rectangle(0, cell.Y, WeekColumnWidth, cell.Height);
                int week = calendar.GetWeekOfYear(date.Value.AddDays(3), CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
                TextRenderer.DrawText(g, week.ToString(CultureInfo.InvariantCulture), FontWeekLetters, rc, SystemColors.GrayText,
                                      TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
        }

        #endregion

        #region Input

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            if (e.Y < TitleHeight)
            {
                if (e.X < ClientSize.Width / 4 && CanGoBack)
                    ShowMonth(m_month.AddMonths(-1));
                else if (e.X >= ClientSize.Width * 3 / 4 && CanGoForward)
                    ShowMonth(m_month.AddMonths(1));
                return;
            }
            for (int i = 0; i < 42; i++)
            {
                if (!CellRect(i).Contains(e.Location))
                    continue;
                DateTime? day = CellDate(i);
                if (day == null || !InRange(day.Value))
                    return;
                Value = day.Value;
                if (DateClicked != null)
                    DateClicked(this, new DateClickedEventArgs(day.Value));
                return;
            }
        }

        private void ShowMonth(DateTime month)
        {
            m_month = month;
            Invalidate();
        }

        #endregion
    }
}
