/*
 * Part of the main form: it drives the tab toolbar and the page controls, and opens the
 * project-info, contact-list and note-editor dialogs. Each page control is created lazily in its
 * own panel, only when a GetPage* method is called with aInit true, and is later found again by
 * its exact type among that panel's children. The I_* methods switch the toolbar index first and
 * then ask an already created page to select a record. When a lookup fails, the message goes into
 * App.Instance.LastError, the debug log, and a tooltip that a one-shot timer hides.
 * ShowNoteEditorForm pairs an RTF note and an ink note by their shared base file name, writes the
 * edited data back to the media items and files, and then rebuilds the Note schedule items and
 * saves.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

using sydaNia;
using sydaNia.MobileLib;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.Contacts;
using sydaNia.MobileLib.Controls;
using sydaNia.MobileLib.Win32;

#endregion

namespace sydaNia.Mobile
{
	/// <summary>
	/// Main Application Frame.
	/// </summary>
	public partial class frmMain : BaseForm, IPageControl
	{
		#region Page-Control implementation

        /// <summary>
        /// Switches to the Company tab, then asks the company page to select a row, first by
        /// process ID and only if that fails by address ID, because of the short-circuit OR. If the
        /// page has not been created yet, the method returns without any message. When neither
        /// lookup matches, the text is stored in LastError, logged, and shown for 5000 ms.
        /// </summary>
        public void I_ShowCompanyPageAndSelect(string aPCID, string aAddressID)
        {
            // The enum value is cast straight to the toolbar index, so the order of
            // TabControlPages must match the order of the toolbar tabs.
            this.toolbarMain.SelectedIndex = (int)TabControlPages.Company;
            Page_Company companyPage;
            string ls_msg;

            // aInit false means the page is never created here. A null result ends the method
            // quietly.
            companyPage = this.GetPageCompany(false);
            if (companyPage == null)
            {
                return;
            }

            // Select Company by ProcessID (in Protocol) or aAddressID
            if (companyPage.SelectRowByID(aPCID) || companyPage.SelectRowByAddressID(aAddressID))
            {
                return;
            }

            // Only aPCID is put into the message, even though aAddressID was tried as well.
            ls_msg = string.Format("Die Firma zur Vorgangs-ID {0} wurde nicht gefunden!\nNähere Infos siehe LOG-Datei.", aPCID);
            App.Instance.LastError = ls_msg;
            DebugLog.Instance.REPORT(App.Instance.LastError);
            this.ShowAutoHideInfo(App.Instance.LastError, 5000);
        }

        /// <summary>
        /// Follows the same pattern as I_ShowCompanyPageAndSelect, but uses a single lookup by
        /// process ID and asks the process page for its Schedule request page. If the process page
        /// does not exist yet, nothing is selected and no message appears.
        /// </summary>
        public void I_ShowProcessPageAndSelectNode(string aPJPID)
        {
            this.toolbarMain.SelectedIndex = (int)TabControlPages.Process;
            Page_Process processPage;
            string ls_msg;

            processPage = this.GetPageProcess(false);
            if (processPage != null)
            {
                // Select Treenode by ProcessID
                if (!processPage.SelectItemByProcessID(aPJPID, Page_Process.RequestPage.Schedule))
                {
                    ls_msg = string.Format("Die Vorgang mit der ID {0} wurde nicht gefunden!\nNähere Infos siehe LOG-Datei.", aPJPID);
                    App.Instance.LastError = ls_msg;
                    DebugLog.Instance.REPORT(App.Instance.LastError);
                    this.ShowAutoHideInfo(App.Instance.LastError, 5000);
                }
            }
        }

        /// <summary>
        /// Report counterpart of I_ShowProcessPageAndSelectNode. The same failure handling applies,
        /// but the tooltip stays visible for 3000 ms instead of 5000.
        /// </summary>
        public void I_ShowReportPageAndSelectNode(string aRIID)
        {
            this.toolbarMain.SelectedIndex = (int)TabControlPages.Report;
            Page_Report reportPage;
            string ls_msg;

            reportPage = this.GetPageReport(false);
            if (reportPage != null)
            {
                // Select Treenode by ReportID
                if (!reportPage.SelectItemByReportID(aRIID, Page_Report.RequestPage.Schedule))
                {
                    ls_msg = string.Format("Der Report mit der ID {0} wurde nicht gefunden!\nNähere Infos siehe LOG-Datei.", aRIID);
                    App.Instance.LastError = ls_msg;
                    DebugLog.Instance.REPORT(App.Instance.LastError);
                    this.ShowAutoHideInfo(App.Instance.LastError, 3000);
                }
            }
        }

        /// <summary>
        /// Only changes the toolbar index. No page is created or looked up here.
        /// </summary>
        public void I_SelectTabPage(TabControlPages aPage)
        {
            this.toolbarMain.SelectedIndex = (int)aPage;
        }

        /// <summary>
        /// Passes true as the second argument to PerformSave. The note editor calls
        /// PerformSave(false, false) instead.
        /// </summary>
        public void I_PerformSave(bool aShowSuccess)
        {
            this.PerformSave(aShowSuccess, true);
        }
        #endregion

		#region Create Page-Controls
        /// <summary>
        /// Shows LastError as a warning, then closes the splash screen and ends the application's
        /// message loop. On the first start after installation, the stored error is replaced by a
        /// hint that project data must first be synchronised from the PC, so the earlier error text
        /// is not shown.
        /// </summary>
        private static void CloseAfterError()
        {
            if (App.Instance.FirstStartAfterInstall)
            {
                // Overwrites LastError, so the warning below shows this hint instead of the error
                // that led here.
                App.Instance.LastError = "Starten Sie " + App.ProductName + " zum ersten Mal? Dann" +
                " befinden sich evtl. noch keine Projekt-Daten auf diesem Gerät." +
                "\n\nBevor Sie das Programm einsetzen können, müssen diese Daten vom PC übergeben werden. Synchronisieren Sie dazu mit der PC-Anwendung pro-Report.";

                MsgBox.ShowWarning(App.Instance.LastError);
            }
            else
            {
                MsgBox.ShowWarning(App.Instance.LastError);
            }

            // These run only after the modal warning has been closed, so the user sees the message
            // before the application exits.
            App.CloseSplash();
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Lazy accessor for the protocol page. Once pageProtocolInitialized is set, it only
        /// searches pProtocol and returns null if no Page_Protocol is found. Before that, it
        /// creates, docks and flags a new page only when aInit is true, and otherwise returns null.
        /// A second instance is therefore never created while the flag stays set.
        /// </summary>
        private Page_Protocol GetPageProtocol(bool aInit)
        {
            Page_Protocol protocolPage;
            object foundCtl;

            if (this.pageProtocolInitialized)
            {
                if (this.GetPageCtl(TabControlPages.Protocol, out foundCtl))
                {
                    return (foundCtl as Page_Protocol);
                }

                // Page not found, end function....
            }
            else
            {
                if (aInit)
                {
                    // Initialize Page
                    if (!App.PreloadPages)
                    {
                        // The wait cursor is shown only when pages are not preloaded. This method
                        // never hides it again.
                        WaitCursor.Show(true);
                    }

                    protocolPage = new Page_Protocol(this);
                    this.pProtocol.Controls.Add(protocolPage);
                    protocolPage.TabIndex = 0;
                    protocolPage.Dock = DockStyle.Fill;
                    // Dock Fill makes the page cover the whole panel, and BringToFront puts it on
                    // top of any other children in that panel.
                    protocolPage.BringToFront();

                    // The flag is set after the page is added to the panel, so every later call
                    // goes through GetPageCtl and finds this same instance.
                    this.pageProtocolInitialized = true;
                    return protocolPage;
                }
            }

            return null;

        }

        /// <summary>
        /// Same lazy create-or-find scheme as GetPageProtocol, for the schedule page in pSchedule,
        /// guarded by pageScheduleInitialized.
        /// </summary>
        private Page_Schedule GetPageSchedule(bool aInit)
        {
            Page_Schedule schedulePage;
            object foundCtl;

            if (this.pageScheduleInitialized)
            {
                if (this.GetPageCtl(TabControlPages.Schedule, out foundCtl))
                {
                    return (foundCtl as Page_Schedule);
                }

                // Page not found, end function....
            }
            else
            {
                if (aInit)
                {
                    // Initialize Page
                    if (!App.PreloadPages)
                    {
                        WaitCursor.Show(true);
                    }

                    schedulePage = new Page_Schedule(this);
                    this.pSchedule.Controls.Add(schedulePage);
                    schedulePage.TabIndex = 0;
                    schedulePage.Dock = DockStyle.Fill;
                    schedulePage.BringToFront();

                    this.pageScheduleInitialized = true;

                    return schedulePage;

                }
            }

            return null;

        }

        /// <summary>
        /// Same scheme as GetPageProtocol, for the member page in pMember. ShowContactListForm
        /// calls it with aInit false, so an uncreated page receives no new member.
        /// </summary>
        private Page_Member GetPageMember(bool aInit)
        {
            Page_Member memberPage;
            object foundCtl;

            if (this.pageMemberInitialized)
            {
                if (this.GetPageCtl(TabControlPages.Member, out foundCtl))
                {
                    return (foundCtl as Page_Member);
                }

                // Page not found, end function....
            }
            else
            {
                if (aInit)
                {
                    // Initialize Page
                    if (!App.PreloadPages)
                    {
                        WaitCursor.Show(true);
                    }

                    memberPage = new Page_Member(this);
                    this.pMember.Controls.Add(memberPage);
                    memberPage.TabIndex = 0;
                    memberPage.Dock = DockStyle.Fill;
                    memberPage.BringToFront();

                    this.pageMemberInitialized = true;
                    return memberPage;
                }
            }

            return null;

        }

        /// <summary>
        /// Same scheme as GetPageProtocol, for the company page in pCompany.
        /// I_ShowCompanyPageAndSelect relies on it returning null before the page exists.
        /// </summary>
        private Page_Company GetPageCompany(bool aInit)
        {
            Page_Company companyPage;
            object foundCtl;

            if (this.pageCompanyInitialized)
            {
                if (this.GetPageCtl(TabControlPages.Company, out foundCtl))
                {
                    return (foundCtl as Page_Company);
                }

                // Page not found, end function....
            }
            else
            {
                if (aInit)
                {
                    // Initialize Page
                    if (!App.PreloadPages)
                    {
                        WaitCursor.Show(true);
                    }
                    companyPage = new Page_Company(this);
                    this.pCompany.Controls.Add(companyPage);
                    companyPage.TabIndex = 0;
                    companyPage.Dock = DockStyle.Fill;
                    companyPage.BringToFront();

                    this.pageCompanyInitialized = true;
                    return companyPage;
                }
            }

            return null;

        }

        /// <summary>
        /// Same scheme as GetPageProtocol, for the process page in pProcess. Callers in this file
        /// pass false, so they only reach a page created elsewhere.
        /// </summary>
        private Page_Process GetPageProcess(bool aInit)
        {
            Page_Process processPage;
            object foundCtl;

            if (this.pageProcessInitialized)
            {
                if (this.GetPageCtl(TabControlPages.Process, out foundCtl))
                {
                    return (foundCtl as Page_Process);
                }

                // Page not found, end function....
            }
            else
            {
                if (aInit)
                {
                    // Initialize Page
                    if (!App.PreloadPages)
                    {
                        WaitCursor.Show(true);
                    }

                    processPage = new Page_Process(this);
                    this.pProcess.Controls.Add(processPage);
                    processPage.TabIndex = 0;
                    processPage.Dock = DockStyle.Fill;
                    processPage.BringToFront();

                    this.pageProcessInitialized = true;
                    return processPage;
                }
            }

            return null;

        }

        /// <summary>
        /// Same scheme as GetPageProtocol, for the report page in pReport. Executers, date-picker
        /// changes and report selection all go through it with aInit false.
        /// </summary>
        private Page_Report GetPageReport(bool aInit)
        {
            Page_Report reportPage;
            object foundCtl;


            if (this.pageReportInitialized)
            {
                if (this.GetPageCtl(TabControlPages.Report, out foundCtl))
                {
                    return (foundCtl as Page_Report);
                }

                // Page not found, end function....
            }
            else
            {
                if (aInit)
                {
                    // Initialize Page
                    if (!App.PreloadPages)
                    {
                        WaitCursor.Show(true);
                    }

                    reportPage = new Page_Report(this);
                    this.pReport.Controls.Add(reportPage);
                    reportPage.TabIndex = 0;
                    reportPage.Dock = DockStyle.Fill;
                    reportPage.BringToFront();

                    this.pageReportInitialized = true;
                    return reportPage;
                }
            }

            return null;

        }

        /// <summary>
        /// Maps a tab value to its host panel and page type, then returns the first child of that
        /// panel whose runtime type is exactly that page type. Example: Company searches pCompany
        /// for a Page_Company. A value with no case leaves the panel null, so the result is false
        /// and foundCtl stays null.
        /// </summary>
        private bool GetPageCtl(TabControlPages searchPage, out object foundCtl)
        {
            foundCtl = null;

            Panel ctlTag = null;
            Type viewType = null;
            switch (searchPage)
            {
                case TabControlPages.Protocol:
                    ctlTag = this.pProtocol;
                    viewType = typeof(Page_Protocol);
                    break;
                case TabControlPages.Schedule:
                    ctlTag = this.pSchedule;
                    viewType = typeof(Page_Schedule);
                    break;
                case TabControlPages.Member:
                    ctlTag = this.pMember;
                    viewType = typeof(Page_Member);
                    break;
                case TabControlPages.Company:
                    ctlTag = this.pCompany;
                    viewType = typeof(Page_Company);
                    break;
                case TabControlPages.Process:
                    ctlTag = this.pProcess;
                    viewType = typeof(Page_Process);
                    break;
                case TabControlPages.Report:
                    ctlTag = this.pReport;
                    viewType = typeof(Page_Report);
                    break;
                default:
                    break;
            }

            if (ctlTag != null)
            {
                foreach (Control childCtl in ctlTag.Controls)
                {
                    // The exact type comparison means a control derived from the page type does
                    // not match.
                    if (childCtl.GetType() == viewType)
                    {
                        foundCtl = (object)childCtl;
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion

        #region Check Protocol State
        /// <summary>
        /// Returns true when the current protocol is editable. Otherwise it returns false. For the
        /// two locked states handled below it also shows a 5000 ms tooltip, and for any other
        /// non-editable state it returns false without a message.
        /// </summary>
        private bool CheckCurrentProtocolEditState()
        {
            string lsMessage = "";

            if (!App.Instance.DataMan.CurrentProtocolIsEditable)
            {
                switch (App.Instance.DataMan.CurrentProtocolEditState)
                {
                    case ProtocolEditStates.Locked_NotLast:
                        lsMessage = "Das aktuelle Protokoll ist gesperrt und kann nur" +
                                         " betrachtet werden!" +
                                         "\nNur das letzte Protokoll im Projekt kann bearbeitet werden.";

                        this.ShowAutoHideInfo(lsMessage, 5000);
                        break;
                    case ProtocolEditStates.Locked_WaitingForResponse:
                        lsMessage = "Das aktuelle Protokoll ist wegen einer laufenden Synchronisation" +
                                             " gesperrt und kann nur betrachtet werden!" +
                                                 "\nSie können jedoch neue Protokolle anlegen.";
                        this.ShowAutoHideInfo(lsMessage, 5000);
                        break;
                }

                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        #region DateTimePicker Changing

        /// <summary>
        /// Forwards a date-picker change to the page that owns the picker: ProcessRealStart goes to
        /// the process page, and the three Report sources go to the report page. A null info, an
        /// unknown source, or a page that has not been created yet are all ignored.
        /// </summary>
        public void PerformDateTimePickerChanging(DateTimePickerInfo aDTPickerInfo)
        {
            if (aDTPickerInfo == null)
            {
                return;
            }

            switch (aDTPickerInfo.Source)
            {
                case DateTimePickerSource.ProcessRealStart:
                    Page_Process processpage;

                    processpage = this.GetPageProcess(false);
                    if (processpage != null)
                    {
                        processpage.PerformDateTimePickerChanging(aDTPickerInfo);
                    }
                    break;

                case DateTimePickerSource.Report_ToDoFrom:
                case DateTimePickerSource.Report_ToDo:
                case DateTimePickerSource.Report_Done:
                    Page_Report reportpage;

                    reportpage = this.GetPageReport(false);
                    if (reportpage != null)
                    {
                        reportpage.PerformDateTimePickerChanging(aDTPickerInfo);
                    }
                    break;

                default:
                    return;
            }
        }
        #endregion

        #region Auto-Hide Info (toolTipInfo)
        /// <summary>
        /// Shows aInfoText in the tooltip at the left edge of the form's bottom and starts a new
        /// timer that hides it after aAutoHideDelay ms. The previous timer is disposed first, so an
        /// older timer cannot hide this newer text early.
        /// </summary>
        private void ShowAutoHideInfo(string aInfoText, int aAutoHideDelay)
        {
            // Destroy old timer
            this.DestroyAutoHideInfoLabelTimer();

            // Create new timer
            this.toolTipInfo.BringToFront();
            this.toolTipInfo.Show(new Point(0, this.ClientRectangle.Bottom), aInfoText);
            // A period of -1 makes the timer fire only once. Its callback runs on a thread-pool
            // thread, not the UI thread. The field keeps the timer referenced so it can be
            // disposed later.
            m_AutoHideInfoLabelTimer = new System.Threading.Timer(this.AutoHideInfo_Callback, null, aAutoHideDelay, -1);
            this.toolTipInfo.Capture = false;
        }

        /// <summary>
        /// A click on the tooltip hides it at once and also disposes the pending timer, so the
        /// callback does not fire afterwards.
        /// </summary>
        private void toolTipInfo_Click(object sender, EventArgs e)
        {
            this.AutoHideInfo(true);
        }

        /// <summary>
        /// Called by the one-shot timer. It passes false, so the timer is not disposed here; that
        /// happens on the next ShowAutoHideInfo or on a click.
        /// </summary>
        private void AutoHideInfo_Callback(object stateInfo)
        {
            this.AutoHideInfo(false);
        }

        /// <summary>
        /// Optionally disposes the timer, then hides the tooltip through UIThread. This matters
        /// because the timer path reaches here off the UI thread.
        /// </summary>
        private void AutoHideInfo(bool aDestroyCallbackTimer)
        {
            if (aDestroyCallbackTimer)
            {
                this.DestroyAutoHideInfoLabelTimer();
            }

            this.UIThread(delegate
            {
                this.toolTipInfo.Visible = false;
            });
        }

        /// <summary>
        /// Disposes the current timer if there is one, and discards any exception. The field keeps
        /// its reference afterwards, so later calls dispose the same timer again; a Timer accepts
        /// repeated Dispose calls.
        /// </summary>
        private void DestroyAutoHideInfoLabelTimer()
        {
            try
            {
                if (m_AutoHideInfoLabelTimer != null)
                {
                    m_AutoHideInfoLabelTimer.Dispose();
                }
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Shows cost, contract or technical information for the current project in a frmTextInfo
        /// dialog. Without a current project it returns before touching the cursor. Null project
        /// fields are shown as "-" (or "?" for the currency, "[Unbekannt]" for the header). An info
        /// type without a case opens the form with only the header set.
        /// </summary>
        private void ShowProjectInfoForm(ProjectInfoTypes infoType)
        {
            ProjectItem project;

            project = App.Instance.DataMan.Projects.CurrentProject;
            if (project == null)
            {
                return;
            }

            WaitCursor.Show(true);
            PInvoke.SipShowIM(0); // SIP hide

            try
            {
                frmTextInfo form;

                form = FormFactory.Create<frmTextInfo>();

                form.HeaderText = Utility.CheckNullString(project.Description, "[Unbekannt]");

                switch (infoType)
                {
                    case ProjectInfoTypes.CostInfo:
                        form.Caption = "Kosten-Information";
                        // n0 formats the cost as a whole number with group separators, and the
                        // literal ",-" follows it. For example, 12500 becomes "12.500,-" under a
                        // German culture. 0m is passed as the fallback value for the cost string.
                        form.InfoText = string.Format("Kosten in '{0}':  {1:n0},-\n\nBeschreibung:\n{2}", Utility.CheckNullString(project.CurrencyShort, "?"), Utility.GetDECPartFromString(project.Costs, 0m), Utility.CheckNullString(project.CostInfo, "-"));
                        break;

                    case ProjectInfoTypes.ContractInfo:
                        form.Caption = "Vertrags-Information";
                        form.InfoText = Utility.CheckNullString(project.ContractInfo, "-");
                        break;

                    case ProjectInfoTypes.TechInfo:
                        form.Caption = "Technische Information";
                        form.InfoText = Utility.CheckNullString(project.TechInfo, "-");
                        break;
                }


                // The dialog is modal, so the finally block resets the cursor only after the
                // dialog closes or after an error has been handled.
                form.ShowDialog();
            }
            catch (Exception exp)
            {
                Global.HandleError(this, exp, "ShowProjectInfoForm()", "Fehler in der ProjectInfo-Form!");
            }
            finally
            {
                WaitCursor.Show(false);
            }
        }

        /// <summary>
        /// An empty or null address ID is ignored, so no contact dialog opens.
        /// </summary>
        private void ShowBuildOwnerContactInfo(string aOwnerAdressID)
        {
            if (!string.IsNullOrEmpty(aOwnerAdressID))
            {
                Global.ShowContactInfo(aOwnerAdressID, this, false);
            }
        }

        /// <summary>
        /// Opens the contact list and, for a Member or Executer choice, adds the chosen contact to
        /// the member page or the report page. It does this only after CheckAndAddPIMContact
        /// succeeds and only if that page already exists. Other choice types accept a selection but
        /// do nothing further here.
        /// </summary>
        private void ShowContactListForm(ContactSourceTypes aContactSource, ContactChoiceTypes aChoiceType, string aPreselectID)
        {
            sydaNia.MobileLib.BusinessObjects.ContactItem contact;

            WaitCursor.Show(true);
            PInvoke.SipShowIM(0); // SIP hide
            // Enable/Disable all Controls on forms with unsafeMediaDescendants-property to prevent FSW warnings
            this.EnableDisable_FSWGlobalMedia(false);

            try
            {
                // A null result skips all further processing.
                contact = Global.ShowContactList(aContactSource, aChoiceType, aPreselectID);
                if (contact != null)
                {
                    switch (aChoiceType)
                    {
                        case ContactChoiceTypes.Member:
                            if (Global.CheckAndAddPIMContact(contact))
                            {
                                Page_Member memberpage;
                                memberpage = this.GetPageMember(false);
                                if (memberpage != null)
                                {
                                    memberpage.Add_Member(contact);
                                }
                            }
                            break;
                        case ContactChoiceTypes.Executer:
                            if (Global.CheckAndAddPIMContact(contact))
                            {
                                Page_Report reportpage;
                                reportpage = this.GetPageReport(false);
                                if (reportpage != null)
                                {
                                    reportpage.Add_Executer(contact);
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception exp)
            {
                Global.HandleError(this, exp, "ShowContactListForm()", "Fehler in der Kontaktauswahl!");
            }
            finally
            {
                WaitCursor.Show(false);
                // prevent Control is not located in the visual tree warning
                this.EnableDisable_FSWGlobalMedia(true);
            }
        }

        /// <summary>
        /// Opens the note editor, either for a new note (aPJMedID null) or for an existing RTF or
        /// ink note together with its partner. If the user confirms with changes, it writes the
        /// results back. The steps are: store subject, date and text in the media items; save the
        /// .rtf and .bmp files; register them for sync; rebuild the Note schedule items; refresh
        /// the media list and toolbar; and save.
        /// </summary>
        private void ShowNoteEditorForm(string aPJMedID)
        {
            WaitCursor.Show(true);
            PInvoke.SipShowIM(0); // SIP hide
            // Enable/Disable all Controls on forms with unsafeMediaDescendants-property to prevent FSW warnings
            this.EnableDisable_FSWGlobalMedia(false);

            try
            {
                bool ok = false;
                string lsHeaderText = "";
                string lsSubject = "";
                string lsDefaultNoteName;
                DateTime ldMediaDate = DateTime.MinValue;
                bool mediaDone = false;

                // Both infos start with no ID, path or file name. They are either replaced by real
                // notes or only get a directory, so that a note created in the editor lands in
                // that directory.
                NoteInfo rtfNoteInfo = new NoteInfo(null, null, null);
                NoteInfo bmpNoteInfo = new NoteInfo(null, null, null);

                bool isNew;
                // Only null counts as new. An empty string is treated as an ID and looked up,
                // which fails and leaves ok false.
                isNew = (aPJMedID == null);

                if (isNew)
                {
                    // For a new note, the header and subject come from the current media owner.
                    // The editor opens only if this call succeeds.
                    if (App.Instance.DataMan.GetNoteProperties(App.Instance.CurrentMediaOwnerInfo.MediaOwnerType
                                    , App.Instance.CurrentMediaOwnerInfo.MediaOwnerID
                                    , out lsHeaderText
                                    , out lsSubject
                                    , out lsDefaultNoteName))
                    {
                        ok = true;
                    }
                }
                else
                {
                    ProjectMediaItem ltItem;
                    string ownerDir;
                    MediaFileTypes myType;

                    // An unknown ID or an empty media directory leaves ok false, so no editor
                    // appears and no message is shown.
                    ltItem = App.Instance.DataMan.ProjectMedias.GetProjectMediaByID(aPJMedID);
                    if (ltItem != null)
                    {
                        ldMediaDate = ltItem.MediaDate;
                        ownerDir = Global.GetMediaDir(ltItem);

                        if (!String.IsNullOrEmpty(ownerDir))
                        {
                            List<ProjectMediaItem> projectNoteItems;
                            projectNoteItems = App.Instance.DataMan.ProjectMedias.GetAllRTFAndINKNotes(true);

                            myType = (ltItem.Filetype);
                            switch (myType)
                            {
                                case MediaFileTypes.RTF_Note:
                                    // The RTF item becomes the text note. The ink info gets only
                                    // the directory until a partner is found below.
                                    rtfNoteInfo = new NoteInfo(ltItem.ID, ownerDir, ltItem.Filename);
                                    bmpNoteInfo.NoteFilePath = ownerDir;

                                    // Search for corresponding InkNote
                                    foreach (ProjectMediaItem noteItem in projectNoteItems)
                                    {
                                        if (noteItem.ID != ltItem.ID && noteItem.Filetype == MediaFileTypes.INK_Note)
                                        {
                                            // Notes are paired by the text before the first dot.
                                            // For example, "A1B2.rtf" pairs with "A1B2.bmp", and
                                            // "x.y.rtf" compares only "x". The first match wins
                                            // because of the break.
                                            string temp = noteItem.Filename.Split('.')[0];
                                            if (temp == ltItem.Filename.Split('.')[0])
                                            {
                                                bmpNoteInfo = new NoteInfo(noteItem.ID, ownerDir, noteItem.Filename);
                                                break;
                                            }
                                        }
                                    }
                                    break;

                                case MediaFileTypes.INK_Note:
                                    bmpNoteInfo = new NoteInfo(ltItem.ID, ownerDir, ltItem.Filename);
                                    rtfNoteInfo.NoteFilePath = ownerDir;

                                    // Search for corresponding RTFNote
                                    foreach (ProjectMediaItem noteItem in projectNoteItems)
                                    {
                                        if (noteItem.ID != ltItem.ID && noteItem.Filetype == MediaFileTypes.RTF_Note)
                                        {
                                            string temp = noteItem.Filename.Split('.')[0];
                                            if (temp == ltItem.Filename.Split('.')[0])
                                            {
                                                // When an ink note is opened, the date comes from
                                                // its RTF partner, because ink items are always
                                                // stored with DateTime.MinValue as their date.
                                                ldMediaDate = noteItem.MediaDate;
                                                rtfNoteInfo = new NoteInfo(noteItem.ID, ownerDir, noteItem.Filename);
                                                break;
                                            }
                                        }
                                    }
                                    break;

                                default:
                                    // Any other file type leaves the method here. The finally
                                    // block still runs and restores the cursor and controls.
                                    return;
                            }

                            // Note-Param holen
                            if (App.Instance.DataMan.GetNoteProperties(Utility.StringToEnum<MediaOwnerTypes>(ltItem.OwnerType, true), ltItem.Owner_ID, out lsHeaderText, out lsSubject, out lsDefaultNoteName))
                            {
                                mediaDone = ltItem.MediaDone;
                                lsSubject = ltItem.Subject;
                                ok = true;
                            }
                        }
                    }
                }

                // Without ok, nothing is shown and nothing is saved.
                if (ok)
                {
                    frmNoteEditor frm;
                    frm = new frmNoteEditor();
                    frm.HeaderText = lsHeaderText;
                    frm.MediaDateTime = ldMediaDate;
                    frm.Subject = lsSubject;

                    frm.MediaDone = mediaDone;
                    frm.RTFNoteInfo = rtfNoteInfo;
                    frm.InkNoteInfo = bmpNoteInfo;
                    frm.ShowDialog();
                    // The wait cursor is turned back on after the modal editor closes, because the
                    // saving steps follow.
                    WaitCursor.Show(true);

                    if (frm.DialogResult == DialogResult.OK && frm.HasChanges())
                    {
                        string protID;
                        // True only when the done flag was toggled in the editor. Only then is the
                        // done date changed, set to now when done and to MinValue when cleared.
                        bool mustUpdateDone = (mediaDone != frm.MediaDone);
                        string ownerDir;

                        ok = false;
                        MediaOwnerInfo mediaOwnerInfo;
                        mediaOwnerInfo = App.Instance.CurrentMediaOwnerInfo;
                        // The current media owner is used here for both new and existing notes,
                        // not the owner stored on an edited item.
                        protID = Global.Get_ProtocolIDByMediaOwnerType(mediaOwnerInfo.MediaOwnerType);

                        if (isNew)
                        {
                            // Only at first time: (no changes yet)
                            ownerDir = Global.CreateMediaDir(mediaOwnerInfo.MediaOwnerType, mediaOwnerInfo.MediaOwnerID);
                            if (ownerDir != null)
                            {
                                // Dir in NoteInfos setzen
                                rtfNoteInfo.NoteFilePath = bmpNoteInfo.NoteFilePath = ownerDir;
                            }
                        }

                        // Update Subject of existing notes
                        if (frm.NoteDataChanged && !rtfNoteInfo.Changed && !bmpNoteInfo.Changed)
                        {
                            if (!string.IsNullOrEmpty(rtfNoteInfo.NoteID))
                            {
                                ProjectMediaItem lo_pmItem;
                                lo_pmItem = App.Instance.DataMan.ProjectMedias.GetProjectMediaByID(rtfNoteInfo.NoteID);
                                if (lo_pmItem != null)
                                {
                                    lo_pmItem.Subject = (string.IsNullOrEmpty(frm.Subject) ? lsSubject : frm.Subject);
                                    lo_pmItem.SetMediaDate(frm.MediaDateTime);
                                    if (mustUpdateDone)
                                    {
                                        lo_pmItem.SetMediaDate_Done((frm.MediaDone ? DateTime.Now : DateTime.MinValue));
                                    }
                                    lo_pmItem.SetMediaText(frm.richTextBox.Text);
                                    App.Instance.DataMan.ProjectMedias.UpdateProjectMediaItem(lo_pmItem);
                                }
                            }
                            if (!string.IsNullOrEmpty(bmpNoteInfo.NoteID))
                            {
                                ProjectMediaItem lo_pmItem;
                                lo_pmItem = App.Instance.DataMan.ProjectMedias.GetProjectMediaByID(bmpNoteInfo.NoteID);
                                if (lo_pmItem != null)
                                {
                                    lo_pmItem.Subject = (string.IsNullOrEmpty(frm.Subject) ? lsSubject : frm.Subject);
                                    // Ink items keep MinValue as their date, so the schedule
                                    // rebuild below, which skips MinValue dates, never creates
                                    // entries for them.
                                    lo_pmItem.SetMediaDate(DateTime.MinValue);
                                    if (mustUpdateDone)
                                    {
                                        lo_pmItem.SetMediaDate_Done((frm.MediaDone ? DateTime.Now : DateTime.MinValue));
                                    }
                                    lo_pmItem.SetMediaText(frm.richTextBox.Text);
                                    App.Instance.DataMan.ProjectMedias.UpdateProjectMediaItem(lo_pmItem);
                                }
                            }
                            ok = true;
                        }

                        // RTF-Datei in Projectmedia aufnehmen
                        if (rtfNoteInfo.Changed)
                        {
                            string fileName;

                            if (string.IsNullOrEmpty(rtfNoteInfo.NoteFileName))
                            {
                                // Filename is empty, so it's a new file
                                fileName = (string.IsNullOrEmpty(bmpNoteInfo.NoteFileName) ? Global.CreateMediaFileName(null) : bmpNoteInfo.NoteFileName.Split('.')[0]);
                                rtfNoteInfo.NoteFileName = fileName + ".rtf";

                                if (bmpNoteInfo.Changed && string.IsNullOrEmpty(bmpNoteInfo.NoteFileName))
                                {
                                    // Save/Update other Filename, too....
                                    bmpNoteInfo.NoteFileName = fileName + ".bmp";
                                }
                            }

                            // insert/update ProjectMedia
                            ProjectMediaItem lo_pmItemRTF;

                            if (string.IsNullOrEmpty(rtfNoteInfo.NoteID))
                            {
                                // For a new RTF item, ok is set through the out parameter. It
                                // decides whether the ink step below runs if the returned item is
                                // null.
                                lo_pmItemRTF = App.Instance.DataMan.ProjectMedias.AddNewProjectMedia(App.Instance.DataMan.CurrentProjectID, protID, rtfNoteInfo.NoteFileName, MediaFileTypes.RTF_Note, mediaOwnerInfo.MediaOwnerID, mediaOwnerInfo.MediaOwnerType.ToString(),
                                                                                                    DateTime.MinValue, out ok);
                            }
                            else
                            {
                                // Update
                                lo_pmItemRTF = App.Instance.DataMan.ProjectMedias.GetProjectMediaByID(rtfNoteInfo.NoteID);
                            }

                            if (lo_pmItemRTF != null)
                            {
                                lo_pmItemRTF.Subject = (string.IsNullOrEmpty(frm.Subject) ? lsSubject : frm.Subject);
                                lo_pmItemRTF.SetMediaDate(frm.MediaDateTime);

                                if (mustUpdateDone)
                                {
                                    lo_pmItemRTF.SetMediaDate_Done((frm.MediaDone ? DateTime.Now : DateTime.MinValue));
                                }

                                lo_pmItemRTF.SetMediaText(frm.richTextBox.Text);
                                App.Instance.DataMan.ProjectMedias.UpdateProjectMediaItem(lo_pmItemRTF);

                                // SaveFile when newfile or Filepath is not valid
                                if (string.IsNullOrEmpty(rtfNoteInfo.NoteFilePath) || !Directory.Exists(rtfNoteInfo.NoteFilePath))
                                {
                                    rtfNoteInfo.NoteFilePath = Global.CreateMediaDir(Utility.StringToEnum<MediaOwnerTypes>(lo_pmItemRTF.OwnerType, true), lo_pmItemRTF.Owner_ID);
                                }

                                if (rtfNoteInfo.NoteFilePath != null)
                                {
                                    // Filepath is valid, so we can save the file
                                    string fullFileName;
                                    fullFileName = (Path.Combine(rtfNoteInfo.NoteFilePath, rtfNoteInfo.NoteFileName));
                                    frm.richTextBox.SaveFile(fullFileName, Resco.Controls.RichTextBox.RichTextBoxStreamType.RichText);
                                    frm.richTextBox.Clear();

                                    // Add/Set SyncFileInfo
                                    App.Instance.DataMan.AddSyncFileInfo(lo_pmItemRTF.ID, fullFileName, SyncFileTypes.MediaFile, lo_pmItemRTF.ModifyDate);
                                }
                                ok = true;
                            }
                        }
                        else
                        {
                            // With no text change, ok is set to true so the ink step can still
                            // run.
                            ok = true;
                        }


                        // The ink note is saved only when the earlier steps left ok true. It
                        // resets ok to false until its own item has been handled.
                        if (ok && bmpNoteInfo.Changed)
                        {
                            string fileName;
                            ok = false;

                            if (string.IsNullOrEmpty(bmpNoteInfo.NoteFileName))
                            {
                                // no changes yet
                                fileName = (string.IsNullOrEmpty(rtfNoteInfo.NoteFileName) ? Global.CreateMediaFileName(null) : rtfNoteInfo.NoteFileName.Split('.')[0]) + ".bmp";
                                bmpNoteInfo.NoteFileName = fileName;
                            }

                            // Save/Create BMP
                            ProjectMediaItem lo_pmItemBMP;

                            if (string.IsNullOrEmpty(bmpNoteInfo.NoteID))
                            {
                                lo_pmItemBMP = App.Instance.DataMan.ProjectMedias.AddNewProjectMedia(App.Instance.DataMan.CurrentProjectID, protID, bmpNoteInfo.NoteFileName, MediaFileTypes.INK_Note, mediaOwnerInfo.MediaOwnerID, mediaOwnerInfo.MediaOwnerType.ToString(),
                                                                                                    DateTime.MinValue, out ok);
                            }
                            else
                            {
                                lo_pmItemBMP = App.Instance.DataMan.ProjectMedias.GetProjectMediaByID(bmpNoteInfo.NoteID);
                            }

                            if (lo_pmItemBMP != null)
                            {
                                // Unlike the RTF item, the subject is taken from the editor as it
                                // is, with no fallback to the loaded subject when empty.
                                lo_pmItemBMP.Subject = frm.Subject;
                                lo_pmItemBMP.SetMediaDate(DateTime.MinValue);
                                App.Instance.DataMan.ProjectMedias.UpdateProjectMediaItem(lo_pmItemBMP);

                                // SaveFile when Filepath is not valid (only after creating notedir)
                                if (string.IsNullOrEmpty(bmpNoteInfo.NoteFilePath) || !Directory.Exists(bmpNoteInfo.NoteFilePath))
                                {
                                    bmpNoteInfo.NoteFilePath = Global.CreateMediaDir(Utility.StringToEnum<MediaOwnerTypes>(lo_pmItemBMP.OwnerType, true), lo_pmItemBMP.Owner_ID);
                                }

                                if (bmpNoteInfo.NoteFilePath != null)
                                {
                                    // Filepath is valid, so we can save the file
                                    string fullFileName;
                                    fullFileName = (Path.Combine(bmpNoteInfo.NoteFilePath, bmpNoteInfo.NoteFileName));
                                    frm.inkBox1.Save(Path.Combine(bmpNoteInfo.NoteFilePath, bmpNoteInfo.NoteFileName), Resco.Controls.OutlookControls.InkBox.BitmapType.Bmp);
                                    frm.inkBox1.Clear();

                                    // Add/Set SyncFileInfo
                                    App.Instance.DataMan.AddSyncFileInfo(lo_pmItemBMP.ID, fullFileName, SyncFileTypes.MediaFile, lo_pmItemBMP.ModifyDate);
                                    ImageCache.Remove(lo_pmItemBMP.ID); // force to load new nota
                                }
                                ok = true;
                            }
                        }

                        // The Note schedule items are rebuilt from scratch. All of them are
                        // removed, ForceUpdate is set only if at least one was removed, and then
                        // items are added again for every note with a real media date. The list is
                        // sorted afterwards.
                        if (ok)
                        {
                            // Update SchedueItems of type NOTE for this protocol
                            if (App.Instance.DataMan.ProjectSchedule.RemoveScheduleItemsByType(ScheduleItemTypes.Note) > 0)
                            {
                                App.Instance.DataMan.ProjectSchedule.ForceUpdate = true;
                            }

                            // Neu generieren
                            foreach (ProjectMediaItem pmedi in App.Instance.DataMan.ProjectMedias.GetAllRTFAndINKNotes(false))
                            {
                                if (pmedi.MediaDate != DateTime.MinValue)
                                {
                                    // ok is overwritten by each addition, but it is replaced again
                                    // by the toolbar update below before it is read.
                                    ok = App.Instance.DataMan.ProjectSchedule.AddNewScheduleItemsByPJMedI(pmedi);
                                }
                            }
                            App.Instance.DataMan.ProjectSchedule.Items.Sort(ScheduleItem.DateAndTypeComparison);

                            // Check, if mediaform is open => adapt List/ScheduleItems
                            try
                            {
                                frmMediaList frmMed;

                                // A null or hidden media list is left alone. A visible one is
                                // refreshed, with selection by owner for a new note and by item
                                // otherwise.
                                frmMed = FormFactory.Get<frmMediaList>();
                                if (frmMed != null && frmMed.Visible)
                                {
                                    //Select item with ownerid of isnew or protID of new note
                                    frmMed.RefreshMediaList(isNew ? SelectTypes.Owner : SelectTypes.Item);
                                }

                                // The toolbar update result is passed on to UpdateAfterNewMedia.
                                // The finally block ensures the save still runs if the refresh
                                // throws, and the exception then reaches the outer catch.
                                ok = I_UpdateMediaToolbarButton(mediaOwnerInfo.MediaOwnerType, mediaOwnerInfo.MediaOwnerID, protID);
                                App.Instance.DataMan.UpdateAfterNewMedia(mediaOwnerInfo.MediaOwnerType, mediaOwnerInfo.MediaOwnerID, ok);
                            }
                            finally
                            {
                                this.PerformSave(false, false);
                            }

                            // Check, if schedule shows
                            if (this.toolbarMain.SelectedIndex == (int)TabControlPages.Schedule)
                            {
                                Page_Schedule schedulePage;

                                schedulePage = this.GetPageSchedule(false);
                                if (schedulePage != null)
                                {
                                    schedulePage.Load_Schedules();
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Global.HandleError(this, exp, "ShowNoteEditorForm()", "Fehler in der Editor-Form!");
            }
            finally
            {
                // The finally block forces a garbage collection and waits for finalizers after
                // every call, including early returns and errors. Only then are the cursor and the
                // disabled controls restored.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                WaitCursor.Show(false);
                // prevent Control is not located in the visual tree warning
                this.EnableDisable_FSWGlobalMedia(true);
            }
        }
	}//end of class frmMain
}
