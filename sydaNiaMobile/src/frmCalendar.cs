/*
 * Implements a modal date-picker form that edits a DateTimePickerInfo supplied by the caller. The
 * caller sets HeaderText and Value, then calls ShowCalendarDialog, which loads the current date
 * into the month calendar, shows the form and returns whether Value was changed. Clicking an
 * allowed day, "Heute" or "Löschen" writes into Value, sets the dirty flag and closes with OK. The
 * right footer button closes with Cancel and leaves Value as it was.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using sydaNia.MobileLib;
using Resco.Controls.OutlookControls;

namespace sydaNia.Mobile
{
    public class frmCalendar : sydaNia.MobileLib.Controls.BaseForm
    {
        private System.ComponentModel.IContainer components;
        private sydaNia.MobileLib.Controls.ExLabelGDI exlGDIHeader;
        private Resco.Controls.OutlookControls.ImageButton btnClearDate;
        private Resco.Controls.OutlookControls.ImageButton btnToday;
        private Resco.Controls.OutlookControls.OutlookMonthCalendar Calendar;

        private string m_headerText = String.Empty;

        public string HeaderText
        {
            get { return m_headerText; }
            set { m_headerText = value; }
        }

        /// <summary>
        /// Must be set before ShowCalendarDialog, because RefreshCalendar and the day handlers read
        /// its IsNone, DateTime, MinDate and MaxDate without a null check.
        /// </summary>
        private DateTimePickerInfo m_value;

        public DateTimePickerInfo Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        /// <summary>
        /// Set to true only by the three handlers that close with OK, and reset in
        /// ShowCalendarDialog before each showing.
        /// </summary>
        private bool m_bDirty;


        public frmCalendar()
        {
            InitializeComponent();

            //-----------------------------------------------------------------
            // alle events unterdrücken wenn man SHFSD Design-Modus ist;
            // ansonsten blockt der SHFSD designer andauernd hier
            //-----------------------------------------------------------------
            if (!Static.IsDesignTime)
            {
                this.EnableDisableFooterButton(FooterButton.Left, false);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.exlGDIHeader = new sydaNia.MobileLib.Controls.ExLabelGDI();
            this.Calendar = new Resco.Controls.OutlookControls.OutlookMonthCalendar();
            this.btnClearDate = new Resco.Controls.OutlookControls.ImageButton();
            this.btnToday = new Resco.Controls.OutlookControls.ImageButton();
            this.m_content.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClearDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnToday)).BeginInit();
            this.SuspendLayout();
            // 
            // toolbarAppTitle
            // 
            this.toolbarAppTitle.Size = new System.Drawing.Size(240, 29);
            // 
            // toolbarFooter
            // 
            this.toolbarFooter.Location = new System.Drawing.Point(0, 292);
            this.toolbarFooter.Size = new System.Drawing.Size(240, 28);
            // 
            // toolbItem_FooterRight
            // 
            this.toolbItem_FooterRight.Text = "Abbrechen";
            // 
            // m_content
            // 
            this.m_content.BackColor = System.Drawing.Color.LightGray;
            this.m_content.Controls.Add(this.btnClearDate);
            this.m_content.Controls.Add(this.btnToday);
            this.m_content.Controls.Add(this.Calendar);
            this.m_content.Controls.Add(this.exlGDIHeader);
            this.m_content.Size = new System.Drawing.Size(240, 263);
            // 
            // exlGDIHeader
            // 
            this.exlGDIHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.exlGDIHeader.BorderColor = System.Drawing.Color.Empty;
            this.exlGDIHeader.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.exlGDIHeader.Clickable = false;
            this.exlGDIHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.exlGDIHeader.DrawStyle = sydaNia.MobileLib.Controls.ExLabelGDI.LabelDrawStyle.Normal;
            this.exlGDIHeader.ForeColor = System.Drawing.Color.White;
            this.exlGDIHeader.Location = new System.Drawing.Point(0, 0);
            this.exlGDIHeader.Name = "exlGDIHeader";
            this.exlGDIHeader.PartSeparator = '\0';
            this.exlGDIHeader.PreferLastPart = false;
            this.exlGDIHeader.Pressed = false;
            this.exlGDIHeader.Size = new System.Drawing.Size(240, 18);
            this.exlGDIHeader.Style = sydaNia.MobileLib.Controls.ExLabelGDI.LabelStyle.Normal;
            this.exlGDIHeader.TabIndex = 1;
            this.exlGDIHeader.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.exlGDIHeader.ToolTipText = null;
            // 
            // Calendar
            // 
            this.Calendar.DaysGrid = true;
            this.Calendar.DaysOfWeek = "SoMoDiMiDoFrSa";
            this.Calendar.DayTextAlignment = Resco.Controls.OutlookControls.Alignment.MiddleCenter;
            this.Calendar.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.Calendar.FontWeekLetters = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.Calendar.GradientBackColor = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, Resco.Controls.OutlookControls.FillDirection.Horizontal);
            this.Calendar.Location = new System.Drawing.Point(3, 20);
            this.Calendar.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.Calendar.MinDate = new System.DateTime(((long)(0)));
            this.Calendar.Name = "Calendar";
            this.Calendar.ShowToday = false;
            this.Calendar.Size = new System.Drawing.Size(234, 182);
            this.Calendar.TabIndex = 2;
            this.Calendar.TitleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.Calendar.TitleVistaStyle = true;
            this.Calendar.WeekendSaturdayBackColor = System.Drawing.Color.WhiteSmoke;
            this.Calendar.WeekendSundayBackColor = System.Drawing.Color.WhiteSmoke;
            this.Calendar.WeekendSundayForeColor = System.Drawing.Color.IndianRed;
            this.Calendar.Validating += new System.ComponentModel.CancelEventHandler(this.Calendar_Validating);
            this.Calendar.CustomizeDayCell += new Resco.Controls.OutlookControls.CustomizeDayCellHandler(this.Calendar_CustomizeDayCell);
            this.Calendar.DateClicked += new Resco.Controls.OutlookControls.DateClickedHandler(this.Calendar_DateClicked);
            // 
            // btnClearDate
            // 
            this.btnClearDate.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.RoundedRectangle;
            this.btnClearDate.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnClearDate.ForeColor = System.Drawing.Color.White;
            this.btnClearDate.GradientColors = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.IndianRed, System.Drawing.Color.Red, Resco.Controls.OutlookControls.FillDirection.Vertical);
            this.btnClearDate.GradientColorsPressed = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.DimGray, System.Drawing.Color.DimGray, Resco.Controls.OutlookControls.FillDirection.Vertical);
            this.btnClearDate.Location = new System.Drawing.Point(126, 208);
            this.btnClearDate.Name = "btnClearDate";
            this.btnClearDate.Size = new System.Drawing.Size(100, 30);
            this.btnClearDate.TabIndex = 4;
            this.btnClearDate.Text = "Löschen";
            this.btnClearDate.Click += new System.EventHandler(this.btnClearDate_Click);
            // 
            // btnToday
            // 
            this.btnToday.ButtonStyle = Resco.Controls.OutlookControls.ImageButton.ButtonType.RoundedRectangle;
            this.btnToday.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btnToday.ForeColor = System.Drawing.Color.White;
            this.btnToday.GradientColors = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.DarkGray, System.Drawing.Color.Black, Resco.Controls.OutlookControls.FillDirection.Vertical);
            this.btnToday.GradientColorsPressed = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.DimGray, System.Drawing.Color.DimGray, Resco.Controls.OutlookControls.FillDirection.Vertical);
            this.btnToday.Location = new System.Drawing.Point(14, 208);
            this.btnToday.Name = "btnToday";
            this.btnToday.Size = new System.Drawing.Size(95, 30);
            this.btnToday.TabIndex = 3;
            this.btnToday.Text = "Heute";
            this.btnToday.Click += new System.EventHandler(this.btnToday_Click);
            // 
            // frmCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "frmCalendar";
            this.RightButtonLabel = "Abbrechen";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.m_content.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClearDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnToday)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only the right footer button is handled, and it closes with Cancel without touching
        /// m_bDirty, so ShowCalendarDialog returns false.
        /// </summary>
        protected override void OnFooterButton(sydaNia.MobileLib.Controls.BaseForm.FooterButton button)
        {
            switch (button)
            {
                case FooterButton.Right:
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        #region Events

        #region Control-Buttons

        private void btnToday_Click(object sender, EventArgs e)
        {
            Value.DateTime = DateTime.Today;
            m_bDirty = true;
            // Assigning DialogResult ends the modal ShowDialog call.
            this.DialogResult = DialogResult.OK;
        }

        private void btnClearDate_Click(object sender, EventArgs e)
        {
            // Marks Value as empty instead of changing its date, and this still counts as a
            // change.
            Value.IsNone = true;
            m_bDirty = true;
            this.DialogResult = DialogResult.OK;
        }

        #endregion Control-Buttons

        #region Calendar

        private void Calendar_DateClicked(object sender, DateClickedEventArgs e)
        {
            // The bounds are inclusive: with MaxDate on 31 Dec, clicking 31 Dec passes, while 1
            // Jan shows the message and leaves the form open.
            if (e.Day.CompareTo(Value.MaxDate) > 0)
            {
                MsgBox.ShowMessage(String.Format("Das Datum darf nicht nach dem {0} liegen!", Value.MaxDate.ToShortDateString()));
                return;
            }
            if (e.Day.CompareTo(Value.MinDate) < 0)
            {
                MsgBox.ShowMessage(String.Format("Das Datum darf nicht vor dem {0} liegen!", Value.MinDate.ToShortDateString()));
                return;
            }
            Value.DateTime = e.Day;
            m_bDirty = true;
            this.DialogResult = DialogResult.OK;
        }

        private void Calendar_CustomizeDayCell(object sender, DayCellEventArgs e)
        {
            // Uses the same bounds as Calendar_DateClicked, so the days drawn grey are the ones a
            // click rejects.
            if (e.Day.CompareTo(Value.MinDate) < 0 ||
                e.Day.CompareTo(Value.MaxDate) > 0)
            {
                e.ForeColor = Color.Gray;
            }
        }

        private void Calendar_Validating(object sender, CancelEventArgs e)
        {
            // Every validation attempt on the calendar is cancelled.
            e.Cancel = true;
        }

        #endregion Calendar

        #endregion Events

        public bool ShowCalendarDialog()
        {
            // Refreshes before showing so the header and the selected day reflect the current
            // properties. m_bDirty is cleared just before ShowDialog, so the result covers only
            // this showing.
            RefreshCalendar();
            WaitCursor.Show(false);
            m_bDirty = false;
            this.ShowDialog();
            return m_bDirty;
        }

        private void RefreshCalendar()
        {
            this.exlGDIHeader.Text = this.exlGDIHeader.ToolTipText = this.m_headerText;
            SetEvents(false);
            // When no date is set, the calendar opens on today, while Value itself stays empty
            // until the user picks a day or presses a button.
            if (Value.IsNone)
            {
                Calendar.Value = System.DateTime.Today;
                Calendar.Tag = true;
            }
            else
            {
                Calendar.Value = Value.DateTime;
            }
            Calendar.Refresh();
            SetEvents(false);
        }

        private void SetEvents(bool on)
        {
        }
    }
}
