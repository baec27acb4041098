/*
 * A Windows Mobile user control that shows one ContactItem as a scrollable Resco AdvancedList and
 * lets the user call, text or email the contact from it. InitializeComponent creates five row
 * templates, and the constructor appends a highlighted copy of each, so template i has its
 * selected look at i + iTemplateCount. A caller assigns the contact, then calls RefreshList:
 * ShowContact builds the rows and SelectRow(0) activates the first. Selecting a link row stores an
 * action and its data through SetAction. A repeated tap, a cell click, the Enter key or
 * DoActionForSelectedLine then runs that action through DoAction.
 */
using sydaNia.MobileLib.BusinessObjects;
using InTheHand.WindowsMobile.Status;
using Resco.Controls.AdvancedList;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace sydaNia.MobileLib.Contacts
{
    public class ContactInfo : UserControl
    {
        public delegate void ContactActionChangedHandler(object sender, ContactActionEventArgs e);
        public delegate void ContactActionPerformHandler(object sender, ContactActionEventArgs e);
        public delegate void EditActionHandler(object sender, SelectedLineEventArgs e);

        /// <summary>
        /// Raised on every RowSelect; from SelectRow(Row) it is raised only when the action
        /// actually changed.
        /// </summary>
        public event ContactActionChangedHandler ContactActionChanged;

        /// <summary>
        /// Raised by SendEmail and SendSMS before they act; MakeCall does not raise it.
        /// </summary>
        public event ContactActionPerformHandler ContactActionBeforePerform;

        private ContactItem m_Contact;
        public ContactItem CurrentContact
        {
            get { return m_Contact; }
            set { m_Contact = value; }
        }

        /// <summary>
        /// Row index under the last mouse-down, or -1 after mouse-up; RowSelect compares it with
        /// the selected row to decide whether a tap also runs the action.
        /// </summary>
        private int m_mouseDownIdx= -1;
        /// <summary>
        /// Set only by SetAction; DoAction switches on it.
        /// </summary>
        private CI_Action m_Action;
        public CI_Action CurrentAction
        {
            get { return m_Action; }
            set { m_Action = value; }
        }

        /// <summary>
        /// Passed together with the address to Utils.CreateSMSMessage and Utils.CreateEMailMessage;
        /// ResetData sets it to null.
        /// </summary>
        private string m_addActionInfo;
        public string AdditionalActionInfo
        {
            get { return m_addActionInfo; }
            set { m_addActionInfo = value; }
        }

        private System.ComponentModel.IContainer components;
        private sydaNia.MobileLib.RescoEx.AdvancedListEx advList_ContactInfo;
        /// <summary>
        /// Number of templates before the highlighted copies were added (five from
        /// InitializeComponent); adding it to a template index gives that template's highlighted
        /// copy.
        /// </summary>
        private readonly int iTemplateCount;
        private System.Windows.Forms.ImageList m_imgListType;
        private RowTemplate NameTemplate;
        private TextCell textCell1;
        private TextCell textCell2;
        private SeparatorCell separatorCell1;
        private RowTemplate NameAndPictureTemplate;
        private TextCell textCell3;
        private TextCell textCell4;
        private ImageCell imageCell1;
        private SeparatorCell separatorCell2;
        private RowTemplate LinkTemplate;
        private ImageCell imageCell2;
        private TextCell textCell5;
        private TextCell textCell6;
        private SeparatorCell separatorCell3;
        private RowTemplate OtherTemplate;
        private TextCell textCell7;
        private TextCell textCell8;
        private RowTemplate ProjectUsedTemplate;
        private SeparatorCell separatorCell4;
        private TextCell textCell9;
        private TextCell textCell10;
        /// <summary>
        /// Column 2 of the selected link row, the phone number or email address; set to an empty
        /// string for any other row type.
        /// </summary>
        private string myActionData;

        public ImageList ImageListTypes
        {
            get { return m_imgListType; }
            set
            {
                m_imgListType = value;
                // Index 2 is LinkTemplate and iTemplateCount + 2 is its highlighted copy; the
                // image list is assigned only when the first cell of both is an ImageCell.
                ImageCell imageCell = advList_ContactInfo.Templates[2][0] as ImageCell;
                ImageCell imageCell2 = advList_ContactInfo.Templates[iTemplateCount + 2][0] as ImageCell;
                if (imageCell != null && imageCell2 != null)
                {
                    imageCell.ImageList = m_imgListType;
                    imageCell2.ImageList = m_imgListType;
                }
            }
        }




        /// <summary>
        /// The loop bound is read once before templates are appended; testing Templates.Count in
        /// the condition instead would keep visiting the newly added copies. For i == 4
        /// (ProjectUsedTemplate), cell 2 is the green data text, which gets a transparent fore
        /// color in the highlighted copy.
        /// </summary>
        public ContactInfo()
        {
            InitializeComponent();

            iTemplateCount = advList_ContactInfo.Templates.Count;
            for (int i = 0; i < iTemplateCount; i++)
            {
                RowTemplate rt = advList_ContactInfo.Templates[i].Clone();
                rt.BackColor = System.Drawing.SystemColors.Highlight;
                rt.ForeColor = System.Drawing.SystemColors.HighlightText;
                rt.GradientBackColor = new GradientColor(Color.Black, Color.Transparent, Color.Transparent, Color.FromArgb(128, 128, 128), FillDirection.DiagonalRight);
                if (i == 4)
                {
                    rt[2].ForeColor = Color.Transparent;
                }
                advList_ContactInfo.Templates.Add(rt);
            }

            advList_ContactInfo.Resize += new EventHandler(advList_ContactInfo_Resize);
        }

        /// <summary>
        /// Only stores the contact; the list stays empty until RefreshList is called.
        /// </summary>
        public ContactInfo(ContactItem ContactToShow)
            : this()
        {
            this.m_Contact = ContactToShow;
        }

        private void advList_ContactInfo_Resize(object sender, EventArgs e)
        {
            UpdateFirstRowSize();
        }



        /// <summary>
        /// When the selected row is the one that received the mouse-down, the tap also runs the
        /// action; Application.DoEvents processes pending messages first.
        /// </summary>
        private void advList_ContactInfo_RowSelect(object sender, RowEventArgs e)
        {
            SetAction(e.DataRow);
            if (ContactActionChanged != null)
            {
                ContactActionEventArgs caea = new ContactActionEventArgs(m_Action);
                ContactActionChanged(this, caea);
            }

            if (m_mouseDownIdx == e.RowIndex)
            {
                Application.DoEvents();
                DoAction();
            }
        }
        
        /// <summary>
        /// Runs whatever action the last SetAction stored, so clicking a non-link row does nothing
        /// once the action is None.
        /// </summary>
        private void advList_ContactInfo_CellClick(object sender, CellEventArgs e)
        {
            DoAction();
        }

        /// <summary>
        /// Up and Down keep the active row within 0..Count-1: with 3 rows and row 2 active, Down
        /// does nothing. Enter runs the stored action.
        /// </summary>
        private void advList_ContactInfo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                if (advList_ContactInfo.ActiveRowIndex < advList_ContactInfo.DataRows.Count - 1)
                {
                    advList_ContactInfo.ActiveRowIndex++;
                }
            }
            else if (e.KeyCode == Keys.Up)
            {
                if (advList_ContactInfo.ActiveRowIndex > 0)
                {
                    advList_ContactInfo.ActiveRowIndex--;
                }
            }

            else if (e.KeyCode == Keys.Enter)
            {
                DoAction();
            }
        }


        private void advList_ContactInfo_MouseDown(object sender, MouseEventArgs e)
        {
            // If the point hits no cell, the previous index is kept.
            CellEventArgs cea = advList_ContactInfo.GetCellAtPoint(new Point(e.X, e.Y));
            if (cea != null)
            {
                m_mouseDownIdx = cea.RowIndex;
            }
        }

        private void advList_ContactInfo_MouseUp(object sender, MouseEventArgs e)
        {
            m_mouseDownIdx = -1;
        }








        /// <summary>
        /// Only the three link actions do anything; None falls through. The stored data is passed
        /// through Utility.CheckNullString with "?" before it is handed on.
        /// </summary>
        private void DoAction()
        {
            switch (m_Action)
            {
                case CI_Action.MakeCall:
                    MakeCall(Utility.CheckNullString(myActionData, "?"));
                    break;
                case CI_Action.SendSMS:
                    SendSMS(Utility.CheckNullString(myActionData, "?"));
                    break;
                case CI_Action.SendEmail:
                    SendEmail(Utility.CheckNullString(myActionData, "?"));
                    break;
            }
        }
        
        public void DoActionForSelectedLine()
        {
            DoAction();
        }

        /// <summary>
        /// Needs a non-null m_Contact; ShowContact checks this before calling.
        /// </summary>
        string GetContactName()
        {
            return m_Contact.GetCombinedFullName("");
        }

        /// <summary>
        /// Puts Position and the combined company on separate lines: "Manager" and "X" give
        /// "Manager\r\nX". Either part alone is returned as is; with neither the result is "".
        /// </summary>
        string GetJobTitleAndCompany()
        {
            string strTmp = "";
            if (!string.IsNullOrEmpty(m_Contact.Position))
            {
                strTmp += m_Contact.Position;
            }
            string strCompany = m_Contact.GetCombinedCompany(null);
            if (strCompany != null)
            {
                if (strTmp.Length > 0)
                {
                    strTmp += "\r\n";
                }
                strTmp += strCompany;
            }
            return strTmp;
        }

        /// <summary>
        /// Returns "" for null or empty input and the text unchanged otherwise.
        /// </summary>
        string GetQuotes(string aText)
        {
            if (aText != "")
            {
                return aText ?? "";
            }
            return "";
        }

        #region Action-Methoden

        /// <summary>
        /// Virtual so a derived control can replace the dialling; it calls Utils.StartPhoneTalk
        /// with true and does not raise ContactActionBeforePerform.
        /// </summary>
        public virtual void MakeCall(string aPhoneNr)
        {
            Utils.StartPhoneTalk(aPhoneNr, true);
        }

        /// <summary>
        /// Shows the account picker modally; only on DialogResult.OK is a message created, using
        /// the chosen account, the address, AdditionalActionInfo and a German greeting body signed
        /// with the device owner's name. Any exception from the dialog or from message creation is
        /// shown in a message box instead of propagating.
        /// </summary>
        public virtual void SendEmail(string aEmailAddress)
        {
            if (ContactActionBeforePerform != null)
            {
                ContactActionEventArgs caea = new ContactActionEventArgs(m_Action);
                ContactActionBeforePerform(this, caea);
            }
            try
            {
                using (sydaNia.MobileLib.Controls.EMailAccount fma = new sydaNia.MobileLib.Controls.EMailAccount())
                {
                    fma.ShowDialog();
                    if (fma.DialogResult == DialogResult.OK)
                    {
                        Utils.CreateEMailMessage(fma.SelectedEmailAccount, aEmailAddress, m_addActionInfo,
                            string.Format("Sehr geehrte Damen und Herren,\n\n\nMit freundlichen Grüßen\n\n{0}", SystemState.OwnerName), null);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Raises ContactActionBeforePerform, then hands the number and AdditionalActionInfo to
        /// Utils.CreateSMSMessage without catching exceptions.
        /// </summary>
        public virtual void SendSMS(string aPhoneNr)
        {
            if (ContactActionBeforePerform != null)
            {
                ContactActionEventArgs caea = new ContactActionEventArgs(m_Action);
                ContactActionBeforePerform(this, caea);
            }
            Utils.CreateSMSMessage(aPhoneNr, m_addActionInfo);
        }
        #endregion

        /// <summary>
        /// Clears the contact, the extra action info and all rows; the row removal is wrapped in
        /// BeginUpdate/EndUpdate so the list redraws once.
        /// </summary>
        public void ResetData()
        {
            m_Contact = null;
            m_addActionInfo = null;
            advList_ContactInfo.BeginUpdate();
            advList_ContactInfo.DataRows.Clear();
            advList_ContactInfo.EndUpdate();
        }

        /// <summary>
        /// Rebuilds the rows inside one update block, optionally recomputes the first row's layout,
        /// then activates row 0. With a null contact ShowContact adds nothing, so the existing rows
        /// stay.
        /// </summary>
        public void RefreshList(bool aUpdateFirstRow)
        {
            advList_ContactInfo.BeginUpdate();
            ShowContact();
            advList_ContactInfo.EndUpdate();

            if (aUpdateFirstRow)
            {
                UpdateFirstRowSize();
            }

            SelectRow(0);
        }

        /// <summary>
        /// Does nothing on an empty list.
        /// </summary>
        private void UpdateFirstRowSize()
        {
            if (advList_ContactInfo.DataRows.Count > 0)
            {
                SetFirstRowsHeight(advList_ContactInfo.DataRows[0]);
            }
        }

        /// <summary>
        /// Raises ContactActionChanged only if SetAction produced a different action than before.
        /// </summary>
        private void SelectRow(Row aRow)
        {
            CI_Action oldAction = m_Action;
            SetAction(aRow);
            if (oldAction != m_Action && ContactActionChanged != null)
            {
                ContactActionEventArgs caea = new ContactActionEventArgs(m_Action);
                ContactActionChanged(this, caea);
            }

        }

        /// <summary>
        /// Only a positive index inside the list is used; 0, negatives and out-of-range values fall
        /// back to row 0. For example, index 7 with 5 rows activates row 0. The list receives
        /// focus; an empty list is left untouched.
        /// </summary>
        private void SelectRow(int anIndex)
        {
            if (advList_ContactInfo.DataRows.Count > 0)
            {
                if ((anIndex > 0) && (advList_ContactInfo.DataRows.Count > anIndex))
                {
                    advList_ContactInfo.ActiveRowIndex = anIndex;
                    advList_ContactInfo.EnsureVisible(anIndex);
                }
                else
                {
                    advList_ContactInfo.ActiveRowIndex = 0;
                    advList_ContactInfo.EnsureVisible(0, true);
                }
                advList_ContactInfo.Focus();
            }
        }

        /// <summary>
        /// Templates 0, 1, 3 and 4 are informational rows and clear the action. Template 2 is a
        /// link row whose icon in column 0 picks the action. An icon outside the listed cases
        /// updates myActionData but leaves the previous action.
        /// </summary>
        private void SetAction(Row aRow)
        {
            switch (aRow.TemplateIndex)
            {
                case 0:
                case 1:
                case 3:
                case 4:
                    m_Action = CI_Action.None;
                    myActionData = "";
                    break;
                case 2:
                    myActionData = aRow.StringData[2];
                    switch ((CI_LinkIcon)aRow[0])
                    {
                        case CI_LinkIcon.MobileTel:
                        case CI_LinkIcon.Phone:
                            m_Action = CI_Action.MakeCall;
                            break;
                        case CI_LinkIcon.SMS:
                            m_Action = CI_Action.SendSMS;
                            break;
                        case CI_LinkIcon.Email:
                            m_Action = CI_Action.SendEmail;
                            break;
                        default:
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Adjusts only NameTemplate, the template used by the first row.
        /// </summary>
        private void SetFirstRowsHeight(Row aRow)
        {
            SetFirstRowsHeight_Name(aRow);
        }

        /// <summary>
        /// Stacks the name and company cells by their auto-heights for this row and moves the
        /// separator beneath them. For example, a name height of 15 gives h = 16; a two-line
        /// company of 31 gives h2 = 32, so cell 1 sits at y 16 with height 32, the separator at y
        /// 48 and the row height is 49. The same bounds are copied to the highlighted copy so the
        /// selected row has the same layout. Because the template object is changed, any row using
        /// template 0 gets this layout.
        /// </summary>
        private void SetFirstRowsHeight_Name(Row aRow)
        {
            if (aRow == null)
            {
                return;
            }

            int i;
            int h;
            RowTemplate rt = advList_ContactInfo.Templates[0];
            i = 0;
            h = rt[i].GetAutoHeight(aRow, i, null) + 1;
            i = 1;
            int h2 = rt[i].GetAutoHeight(aRow, i, null) + 1;
            rt[i].Bounds = new Rectangle(rt[i].Bounds.X, h, rt[i].Bounds.Width, h2);
            h += h2;
            i = 2;
            rt[i].Bounds = new Rectangle(rt[i].Bounds.X, h, rt[i].Bounds.Width, rt[i].Bounds.Height);
            rt.Height = h + 1;

            advList_ContactInfo.Templates[iTemplateCount][0].Bounds = rt[0].Bounds;
            advList_ContactInfo.Templates[iTemplateCount][1].Bounds = rt[1].Bounds;
            advList_ContactInfo.Templates[iTemplateCount][2].Bounds = rt[2].Bounds;
            advList_ContactInfo.Templates[iTemplateCount].Height = h + 1;
        }

        private void SetFirstRowsHeight_NameAndPicture()
        {
        }

        /// <summary>
        /// Rows are added in display order: header, then link rows (mobile call, office phones 1 to
        /// 3, SMS to mobile, emails 1 and 2), then Other rows (address, fax, craft), then project
        /// rows. Each is added only when its field is non-empty, or non-null for the project lists.
        /// A null contact leaves the list unchanged.
        /// </summary>
        void ShowContact()
        {
            if (m_Contact != null)
            {
                if (advList_ContactInfo.DataRows != null)
                {
                    advList_ContactInfo.DataRows.Clear();
                }

                string sName = GetContactName();
                string sJobTitleAndCompany = GetJobTitleAndCompany();
                // Header row on NameTemplate with two columns; the selected look uses its
                // highlighted copy at iTemplateCount.
                Row rDatarow = new Row(0, iTemplateCount, 2);

                // With no name, the job/company text moves into column 0; with neither, a
                // placeholder is shown.
                if (sName.Length > 0)
                {
                    rDatarow[0] = sName;
                    rDatarow[1] = sJobTitleAndCompany;
                }
                else
                {
                    if (sJobTitleAndCompany.Length > 0)
                    {
                        rDatarow[0] = sJobTitleAndCompany;
                    }
                    else
                    {
                        rDatarow[0] = "<Kein Name>";
                    }
                }
                advList_ContactInfo.DataRows.Add(rDatarow);
                
                if (!string.IsNullOrEmpty(m_Contact.Mobile))
                {
                    // Link rows use LinkTemplate: column 0 is the CI_LinkIcon that SetAction
                    // reads, column 1 the caption, column 2 the data that becomes myActionData.
                    rDatarow = new Row(2, 2+iTemplateCount, 3);
                    rDatarow[0] = CI_LinkIcon.MobileTel;
                    rDatarow[1] = "Handy anrufen";
                    rDatarow[2] = m_Contact.Mobile;
                    advList_ContactInfo.DataRows.Add(rDatarow);
                }

                if (!string.IsNullOrEmpty(m_Contact.Phone))
                {
                    rDatarow = new Row(2, 2 + iTemplateCount, 3);
                    rDatarow[0] = CI_LinkIcon.Phone;
                    rDatarow[1] = "Büro anrufen";
                    rDatarow[2] = m_Contact.Phone;
                    advList_ContactInfo.DataRows.Add(rDatarow);
                }

                if (!string.IsNullOrEmpty(m_Contact.Phone2))
                {
                    rDatarow = new Row(2, 2 + iTemplateCount, 3);
                    rDatarow[0] = CI_LinkIcon.Phone;
                    rDatarow[1] = "Büro 2 anrufen";
                    rDatarow[2] = m_Contact.Phone2;
                    advList_ContactInfo.DataRows.Add(rDatarow);
                }

                if (!string.IsNullOrEmpty(m_Contact.Phone3))
                {
                    rDatarow = new Row(2, 2 + iTemplateCount, 3);
                    rDatarow[0] = CI_LinkIcon.Phone;
                    rDatarow[1] = "Büro 3 anrufen";
                    rDatarow[2] = m_Contact.Phone3;
                    advList_ContactInfo.DataRows.Add(rDatarow);
                }

                // The mobile number appears twice: once above as a call row and here as an SMS
                // row.
                if (!string.IsNullOrEmpty(m_Contact.Mobile))
                {
                    rDatarow = new Row(2, 2 + iTemplateCount, 3);
                    rDatarow[0] = CI_LinkIcon.SMS;
                    rDatarow[1] = "SMS senden";
                    rDatarow[2] = m_Contact.Mobile;
                    advList_ContactInfo.DataRows.Add(rDatarow);
                }

                if (!string.IsNullOrEmpty(m_Contact.eMail))
                {
                    rDatarow = new Row(2, 2 + iTemplateCount, 3);
                    rDatarow[0] = CI_LinkIcon.Email;
                    rDatarow[1] = "E-Mail senden";
                    rDatarow[2] = m_Contact.eMail;
                    advList_ContactInfo.DataRows.Add(rDatarow);
                }

                if (!string.IsNullOrEmpty(m_Contact.eMail2))
                {
                    rDatarow = new Row(2, 2 + iTemplateCount, 3);
                    rDatarow[0] = CI_LinkIcon.Email;
                    rDatarow[1] = "E-Mail 2 senden";
                    rDatarow[2] = m_Contact.eMail2;
                    advList_ContactInfo.DataRows.Add(rDatarow);
                }

                if (!string.IsNullOrEmpty(m_Contact.Street) || !string.IsNullOrEmpty(m_Contact.ZIP) ||
                    !string.IsNullOrEmpty(m_Contact.City) || !string.IsNullOrEmpty(m_Contact.Country))
                {
                    rDatarow = new Row(3, 3 + iTemplateCount, 2);
                    // Null parts concatenate as empty strings, so a contact with only City
                    // "Berlin" shows "\r\n Berlin\r\n".
                    rDatarow[0] = m_Contact.Street + "\r\n" + m_Contact.ZIP + " " + m_Contact.City + "\r\n" + m_Contact.Country;
                    rDatarow[1] = "Adresse";
                    advList_ContactInfo.DataRows.Add(rDatarow);
                }

                if (!string.IsNullOrEmpty(m_Contact.Fax))
                {
                    rDatarow = new Row(3, 3 + iTemplateCount, 2);
                    rDatarow[0] = m_Contact.Fax;
                    rDatarow[1] = "Fax";
                    advList_ContactInfo.DataRows.Add(rDatarow);
                }

                if (!string.IsNullOrEmpty(m_Contact.Craft))
                {
                    rDatarow = new Row(3, 3 + iTemplateCount, 2);
                    rDatarow[0] = m_Contact.Craft;
                    rDatarow[1] = "Gewerk/Kat.";
                    advList_ContactInfo.DataRows.Add(rDatarow);
                }
                if (m_Contact.ProjectFunctions != null)
                {
                    // A non-null but empty list still adds the row, with empty text in column 1.
                    rDatarow = new Row(4, 4 + iTemplateCount, 2);
                    rDatarow[0] = "Funktion im Projekt:";
                    rDatarow[1] = string.Join(", ", m_Contact.ProjectFunctions.ToArray());
                    advList_ContactInfo.DataRows.Add(rDatarow);
                }
                if (m_Contact.ProjectCrafts != null)
                {
                    rDatarow = new Row(4, 4 + iTemplateCount, 2);
                    rDatarow[0] = "Vorgänge im Projekt:";
                    // Crafts are separated by a semicolon and a line break, while functions above
                    // are joined with a comma on one line.
                    rDatarow[1] = string.Join(";\r\n", m_Contact.ProjectCrafts.ToArray());
                    advList_ContactInfo.DataRows.Add(rDatarow);
                }
            }
        }

        /// <summary>
        /// Disposes the component container only when called with disposing true, then defers to
        /// UserControl.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Template order here fixes the indices 0 to 4 used by SetAction, ShowContact,
        /// ImageListTypes and the constructor. Cell order inside each template fixes the cell
        /// indices used by rt[i]. All list event handlers are also wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.advList_ContactInfo = new sydaNia.MobileLib.RescoEx.AdvancedListEx();
            this.NameTemplate = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
            this.separatorCell1 = new Resco.Controls.AdvancedList.SeparatorCell();
            this.NameAndPictureTemplate = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell3 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell4 = new Resco.Controls.AdvancedList.TextCell();
            this.imageCell1 = new Resco.Controls.AdvancedList.ImageCell();
            this.separatorCell2 = new Resco.Controls.AdvancedList.SeparatorCell();
            this.LinkTemplate = new Resco.Controls.AdvancedList.RowTemplate();
            this.imageCell2 = new Resco.Controls.AdvancedList.ImageCell();
            this.textCell5 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell6 = new Resco.Controls.AdvancedList.TextCell();
            this.separatorCell3 = new Resco.Controls.AdvancedList.SeparatorCell();
            this.OtherTemplate = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell7 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell8 = new Resco.Controls.AdvancedList.TextCell();
            this.ProjectUsedTemplate = new Resco.Controls.AdvancedList.RowTemplate();
            this.separatorCell4 = new Resco.Controls.AdvancedList.SeparatorCell();
            this.textCell9 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell10 = new Resco.Controls.AdvancedList.TextCell();
            this.SuspendLayout();
            // 
            // advList_ContactInfo
            // 
            this.advList_ContactInfo.BackColor = System.Drawing.SystemColors.Window;
            this.advList_ContactInfo.DataRows.Clear();
            this.advList_ContactInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advList_ContactInfo.GridLines = false;
            this.advList_ContactInfo.Location = new System.Drawing.Point(0, 0);
            this.advList_ContactInfo.Name = "advList_ContactInfo";
            this.advList_ContactInfo.SelectedTemplateIndex = 1;
            this.advList_ContactInfo.ShowScrollbar = false;
            this.advList_ContactInfo.Size = new System.Drawing.Size(240, 268);
            this.advList_ContactInfo.TabIndex = 0;
            this.advList_ContactInfo.Templates.Add(this.NameTemplate);
            this.advList_ContactInfo.Templates.Add(this.NameAndPictureTemplate);
            this.advList_ContactInfo.Templates.Add(this.LinkTemplate);
            this.advList_ContactInfo.Templates.Add(this.OtherTemplate);
            this.advList_ContactInfo.Templates.Add(this.ProjectUsedTemplate);
            this.advList_ContactInfo.TouchScrolling = true;
            this.advList_ContactInfo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.advList_ContactInfo_MouseUp);
            this.advList_ContactInfo.RowSelect += new Resco.Controls.AdvancedList.RowEventHandler(this.advList_ContactInfo_RowSelect);
            this.advList_ContactInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.advList_ContactInfo_MouseDown);
            this.advList_ContactInfo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.advList_ContactInfo_KeyDown);
            this.advList_ContactInfo.CellClick += new Resco.Controls.AdvancedList.CellEventHandler(this.advList_ContactInfo_CellClick);
            // 
            // NameTemplate
            // 
            this.NameTemplate.CellTemplates.Add(this.textCell1);
            this.NameTemplate.CellTemplates.Add(this.textCell2);
            this.NameTemplate.CellTemplates.Add(this.separatorCell1);
            this.NameTemplate.Height = 33;
            this.NameTemplate.Name = "NameTemplate";
            // 
            // textCell1
            // 
            this.textCell1.AutoHeight = true;
            this.textCell1.CellSource.ColumnIndex = 0;
            this.textCell1.Location = new System.Drawing.Point(2, 0);
            this.textCell1.Name = "Name";
            this.textCell1.Size = new System.Drawing.Size(-1, 16);
            this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            // 
            // textCell2
            // 
            this.textCell2.AutoHeight = true;
            this.textCell2.CellSource.ColumnIndex = 1;
            this.textCell2.Location = new System.Drawing.Point(2, 16);
            this.textCell2.Name = "Other";
            this.textCell2.Size = new System.Drawing.Size(-1, 16);
            // 
            // separatorCell1
            // 
            this.separatorCell1.BackColor = System.Drawing.Color.LightGray;
            this.separatorCell1.ForeColor = System.Drawing.Color.LightGray;
            this.separatorCell1.Location = new System.Drawing.Point(0, 32);
            this.separatorCell1.Name = "GridLine";
            this.separatorCell1.Size = new System.Drawing.Size(-1, 1);
            // 
            // NameAndPictureTemplate
            // 
            this.NameAndPictureTemplate.CellTemplates.Add(this.textCell3);
            this.NameAndPictureTemplate.CellTemplates.Add(this.textCell4);
            this.NameAndPictureTemplate.CellTemplates.Add(this.imageCell1);
            this.NameAndPictureTemplate.CellTemplates.Add(this.separatorCell2);
            this.NameAndPictureTemplate.Height = 49;
            this.NameAndPictureTemplate.Name = "NameAndPictureTemplate";
            // 
            // textCell3
            // 
            this.textCell3.AutoHeight = true;
            this.textCell3.CellSource.ColumnIndex = 0;
            this.textCell3.Location = new System.Drawing.Point(2, 0);
            this.textCell3.Name = "Name";
            this.textCell3.Size = new System.Drawing.Size(-1, 16);
            this.textCell3.TextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            // 
            // textCell4
            // 
            this.textCell4.CellSource.ColumnIndex = 1;
            this.textCell4.Location = new System.Drawing.Point(2, 16);
            this.textCell4.Name = "Other";
            this.textCell4.Size = new System.Drawing.Size(-1, 32);
            // 
            // imageCell1
            // 
            this.imageCell1.Location = new System.Drawing.Point(0, 0);
            this.imageCell1.Name = "ContactPicture";
            this.imageCell1.Size = new System.Drawing.Size(42, 42);
            // 
            // separatorCell2
            // 
            this.separatorCell2.BackColor = System.Drawing.Color.LightGray;
            this.separatorCell2.ForeColor = System.Drawing.Color.LightGray;
            this.separatorCell2.Location = new System.Drawing.Point(0, 48);
            this.separatorCell2.Name = "GridLine";
            this.separatorCell2.Size = new System.Drawing.Size(-1, 1);
            // 
            // LinkTemplate
            // 
            this.LinkTemplate.CellTemplates.Add(this.imageCell2);
            this.LinkTemplate.CellTemplates.Add(this.textCell5);
            this.LinkTemplate.CellTemplates.Add(this.textCell6);
            this.LinkTemplate.CellTemplates.Add(this.separatorCell3);
            this.LinkTemplate.Height = 33;
            this.LinkTemplate.Name = "LinkTemplate";
            // 
            // imageCell2
            // 
            this.imageCell2.Alignment = Resco.Controls.AdvancedList.Alignment.TopLeft;
            this.imageCell2.AutoTransparent = true;
            this.imageCell2.CellSource.ColumnIndex = 0;
            this.imageCell2.Location = new System.Drawing.Point(0, 0);
            this.imageCell2.Name = "Icon";
            this.imageCell2.Size = new System.Drawing.Size(25, 32);
            this.imageCell2.TransparentColor = System.Drawing.Color.Lime;
            // 
            // textCell5
            // 
            this.textCell5.CellSource.ColumnIndex = 1;
            this.textCell5.Location = new System.Drawing.Point(22, 0);
            this.textCell5.Name = "Title";
            this.textCell5.Size = new System.Drawing.Size(-1, 16);
            this.textCell5.TextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            // 
            // textCell6
            // 
            this.textCell6.CellSource.ColumnIndex = 2;
            this.textCell6.Location = new System.Drawing.Point(22, 16);
            this.textCell6.Name = "Data";
            this.textCell6.Size = new System.Drawing.Size(-1, 16);
            // 
            // separatorCell3
            // 
            this.separatorCell3.BackColor = System.Drawing.Color.LightGray;
            this.separatorCell3.ForeColor = System.Drawing.Color.LightGray;
            this.separatorCell3.Location = new System.Drawing.Point(0, 32);
            this.separatorCell3.Name = "GridLine";
            this.separatorCell3.Size = new System.Drawing.Size(-1, 1);
            // 
            // OtherTemplate
            // 
            this.OtherTemplate.CellTemplates.Add(this.textCell7);
            this.OtherTemplate.CellTemplates.Add(this.textCell8);
            this.OtherTemplate.Height = 18;
            this.OtherTemplate.Name = "OtherTemplate";
            // 
            // textCell7
            // 
            this.textCell7.AutoHeight = true;
            this.textCell7.CellSource.ColumnIndex = 0;
            this.textCell7.Location = new System.Drawing.Point(2, 2);
            this.textCell7.Name = "Data";
            this.textCell7.Size = new System.Drawing.Size(140, 16);
            // 
            // textCell8
            // 
            this.textCell8.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
            this.textCell8.AutoHeight = true;
            this.textCell8.CellSource.ColumnIndex = 1;
            this.textCell8.Location = new System.Drawing.Point(140, 2);
            this.textCell8.Name = "Title";
            this.textCell8.Size = new System.Drawing.Size(-1, 16);
            // 
            // ProjectUsedTemplate
            // 
            this.ProjectUsedTemplate.CellTemplates.Add(this.separatorCell4);
            this.ProjectUsedTemplate.CellTemplates.Add(this.textCell9);
            this.ProjectUsedTemplate.CellTemplates.Add(this.textCell10);
            this.ProjectUsedTemplate.Height = 29;
            this.ProjectUsedTemplate.Name = "ProjectUsedTemplate";
            // 
            // separatorCell4
            // 
            this.separatorCell4.BackColor = System.Drawing.Color.LightGray;
            this.separatorCell4.ForeColor = System.Drawing.Color.LightGray;
            this.separatorCell4.Location = new System.Drawing.Point(0, 0);
            this.separatorCell4.Name = "GridLine";
            this.separatorCell4.SeparatorType = Resco.Controls.AdvancedList.SeparatorType.Horizontal;
            this.separatorCell4.Size = new System.Drawing.Size(-1, 1);
            // 
            // textCell9
            // 
            this.textCell9.Alignment = Resco.Controls.AdvancedList.Alignment.BottomLeft;
            this.textCell9.CellSource.ColumnIndex = 0;
            this.textCell9.Location = new System.Drawing.Point(2, 1);
            this.textCell9.Name = "Title";
            this.textCell9.Size = new System.Drawing.Size(-1, 13);
            this.textCell9.TextFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            // 
            // textCell10
            // 
            this.textCell10.AutoHeight = true;
            this.textCell10.CellSource.ColumnIndex = 1;
            this.textCell10.ForeColor = System.Drawing.Color.Green;
            this.textCell10.Location = new System.Drawing.Point(2, 14);
            this.textCell10.Name = "Data";
            this.textCell10.Size = new System.Drawing.Size(-1, 15);
            this.textCell10.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // ContactInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.advList_ContactInfo);
            this.Name = "ContactInfo";
            this.Size = new System.Drawing.Size(240, 268);
            this.ResumeLayout(false);

        }
    }
}
