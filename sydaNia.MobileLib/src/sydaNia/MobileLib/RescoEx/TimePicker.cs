using System;
using System.Drawing;
using System.Windows.Forms;

namespace sydaNia.MobileLib.RescoEx
{
    /// <summary>
    /// Pop-up time picker laid over a top-level control: hour and minute rollers, "OK" takes the
    /// time, "Löschen" clears it. Either closes the picker and raises CloseUp; GetValue then gives
    /// the picked time on the date passed to Show, or null when cleared.
    /// </summary>
    public class TimePicker : Control
    {
        private static readonly int m_scale = Math.Max(1, Static.DpiX / 96);
        private readonly Control m_topLevel;
        private readonly NumericUpDown m_hour = new NumericUpDown();
        private readonly NumericUpDown m_minute = new NumericUpDown();
        private DateTime m_date;
        private object m_value;

        public event EventHandler CloseUp;

        public TimePicker(Control aTopLevel)
        {
            m_topLevel = aTopLevel;
            Visible = false;
            BackColor = Color.FromArgb(51, 51, 51);
            Size = new Size(130 * m_scale, 62 * m_scale);

            m_hour.Maximum = 23;
            m_minute.Maximum = 59;
            m_hour.Bounds = new Rectangle(4 * m_scale, 4 * m_scale, 58 * m_scale, 24 * m_scale);
            m_minute.Bounds = new Rectangle(68 * m_scale, 4 * m_scale, 58 * m_scale, 24 * m_scale);
            Button ok = new Button { Text = "OK", BackColor = SystemColors.Control };
            Button clear = new Button { Text = "Löschen", BackColor = SystemColors.Control };
            ok.Bounds = new Rectangle(4 * m_scale, 32 * m_scale, 58 * m_scale, 26 * m_scale);
            clear.Bounds = new Rectangle(68 * m_scale, 32 * m_scale, 58 * m_scale, 26 * m_scale);
            ok.Click += delegate { Close(m_date.Date.AddHours((int)m_hour.Value).AddMinutes((int)m_minute.Value)); };
            clear.Click += delegate { Close(null); };
            Controls.AddRange(new Control[] { m_hour, m_minute, ok, clear });
            aTopLevel.Controls.Add(this);
        }

        /// <summary>
        /// Opens at the screen point (kept inside the top-level control) showing aTime.
        /// </summary>
        public void Show(Point aScreenPoint, DateTime aTime)
        {
            m_date = aTime;
            m_value = aTime;
            m_hour.Value = aTime.Hour;
            m_minute.Value = aTime.Minute;
            Point pt = m_topLevel.PointToClient(aScreenPoint);
            pt.X = Math.Max(0, Math.Min(pt.X, m_topLevel.ClientSize.Width - Width));
            pt.Y = Math.Max(0, Math.Min(pt.Y, m_topLevel.ClientSize.Height - Height));
            Location = pt;
            Visible = true;
            BringToFront();
            m_hour.Focus();
        }

        /// <summary>The picked time (a DateTime), or null when it was cleared.</summary>
        public object GetValue()
        {
            return m_value;
        }

        private void Close(object aValue)
        {
            m_value = aValue;
            Visible = false;
            if (CloseUp != null)
                CloseUp(this, EventArgs.Empty);
            m_topLevel.Controls.Remove(this);
            m_topLevel.BeginInvoke(new MethodInvoker(Dispose));
        }
    }
}
