/*
 * Runs the main form's project screen and acts as the IPageControl host for its pages; most I_
 * methods forward straight to form methods or Global helpers. Screen orientation picks the
 * toolbar's dock side, and UpdateToolbarImages then loads background and pressed images rotated to
 * match that side. In ChangeCurProject, picking a project either switches to the already loaded
 * project, or saves an editable protocol, shows the lazily created m_loadPanel and starts the
 * m_BW_LoadSelectedPJData worker. Get_ProjectData fills the detail list and sets the enabled tabs
 * through SetCurrentProjectState and UpdateToolbarState. LoadOtherProtocolData reuses m_loadPanel,
 * and each background worker is waited on before it is started again.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using Resco.Controls.AdvancedList;
using Resco.Controls.CommonControls;
using Resco.Controls.ImageBox;
using Resco.Controls.OutlookControls;

using sydaNia.MobileLib;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.Controls;
using sydaNia.MobileLib.RescoEx;
using sydaNia.MobileLib.Contacts;

namespace sydaNia.Mobile
{
    public partial class frmMain : BaseForm, IPageControl
    {
        #region IPageControl Interface Implementation
        public BaseForm I_GetForm ()
        {
            return this;
        }

        public int I_GetFormWidth ()
        {
            return this.Width;
        }

        public void I_SetCaption (string aCaption)
        {
            this.Caption = aCaption;
        }

        /// <summary>
        /// Returns the stored m_curSelTabType field rather than reading toolbarMain, so the result
        /// is whatever the form last recorded as the selected tab.
        /// </summary>
        public TabControlPages I_GetSelectedPageType ()
        {
            return this.m_curSelTabType;
        }

        /// <summary>
        /// The progress flag must be set before LoadOtherProtocolData runs, because that method
        /// reads the same flag to decide whether the load panel is shown at all.
        /// </summary>
        public void I_LoadOtherProtocolData (bool aReportProgress)
        {
            this.m_BW_LoadOtherPTLData.WorkerReportsProgress = aReportProgress;
            this.LoadOtherProtocolData ();
        }

        /// <summary>
        /// Builds a new MediaOwnerInfo from the three arguments and hands it to
        /// Instance_MediaOwnerInfoChanged, returning that method's result;
        /// App.Instance.CurrentMediaOwnerInfo is not touched here.
        /// </summary>
        public bool I_UpdateMediaToolbarButton (MediaOwnerTypes aMediaOwnerType, string aOwnerID, string aProtocolID)
        {
            MediaOwnerInfo tmpInfo = new MediaOwnerInfo ();
            tmpInfo.MediaOwnerType = aMediaOwnerType;
            tmpInfo.MediaOwnerID = aOwnerID;
            tmpInfo.MediaOwnerProtID = aProtocolID;
            return Instance_MediaOwnerInfoChanged (tmpInfo);
        }

        public void I_UpdateToolbarState (TabActivationStates aActivationState)
        {
            this.UpdateToolbarState (aActivationState);
        }

        public void I_EnableDisableFooterButton (FooterButton aButton, bool aEnable)
        {
            base.EnableDisableFooterButton (aButton, aEnable);
        }

        /// <summary>
        /// Left maps to the home item and Right to the close item; any other TitleItem value falls
        /// through the switch and changes nothing.
        /// </summary>
        public void I_ShowHideTitleItem (TitleItem aTitleItem, bool aShow)
        {
            switch (aTitleItem)
            {
                case TitleItem.Left:
                    this.ShowTitleHome = aShow;
                    break;
                case TitleItem.Right:
                    this.ShowTitleClose = aShow;
                    break;
            }
        }

        public void I_ShowNoteEditorForm (string aPJMedID)
        {
            this.ShowNoteEditorForm (aPJMedID);
        }

        public void I_ShowContactListForm (ContactSourceTypes aContactSource, ContactChoiceTypes aChoiceType, string aPreselectID)
        {
            this.ShowContactListForm (aContactSource, aChoiceType, aPreselectID);
        }

        public void I_OpenMediaDir (MediaOwnerTypes aMediaOwnerType, string aOwnerID)
        {
            Global.OpenMediaDir (aMediaOwnerType, aOwnerID);
        }

        public void I_ShowAutoHideInfo (string aInfoText, int aAutoHideDelay) 
        {
            this.ShowAutoHideInfo (aInfoText, aAutoHideDelay);
        }

        public void I_AutoHideInfo()
        {
            this.AutoHideInfo (true);
        }

        public bool I_CheckEditState ()
        {
            return this.CheckCurrentProtocolEditState ();
        }

        /// <summary>
        /// Switches toolbarMain to index 3 before the lookup. GetPageMember is called with false,
        /// and if it returns null the method ends silently, without any message.
        /// </summary>
        public void I_ShowMemberPageAndSelect (string aMemberID)
        {
            this.toolbarMain.SelectedIndex = 3;
            Page_Member pgMemberTmp = GetPageMember (false);
            if (pgMemberTmp != null)
            {
                if (pgMemberTmp.SelectRowByID (aMemberID) == false)
                {
                    // A member ID missing from the page is stored in LastError, written to the log
                    // with REPORT and shown in the info bar for 5000 ms.
                    App.Instance.LastError = string.Format (
                        "Der Teilnehmer mit der ID {0} wurde nicht gefunden!\nNähere Infos siehe LOG-Datei.",
                        aMemberID);
                    DebugLog.Instance.REPORT (App.Instance.LastError);
                    this.ShowAutoHideInfo (App.Instance.LastError, 5000);
                }
            }
        }
        #endregion IPageControl Interface Implementation

        #region Control Initialization Methods

        /// <summary>
        /// Loads the normal and pressed images of the back button. Any exception from ImageFactory
        /// is caught and passed to Global.HandleError with a German message, so form setup goes on
        /// without these images.
        /// </summary>
        private void InitImageButtons ()
        {
            try
            {
                this.exibtnProjectsList.ImageButtonUp = ImageFactory.GetImage ("tb_navback.png", true);
                this.exibtnProjectsList.ImageButtonDown = ImageFactory.GetImage ("tb_navback_pressed.png", true);

                if (App.DebugModeOn)
                    DebugLog.Instance.DEBUG3 ("InitImageButtons...OK");
            }
            catch (Exception ex)
            {
                Global.HandleError (this, ex, "InitImageButtons()",
                   "Fehler beim Initialisieren von Control-Elementen!");
            }   
        }

        /// <summary>
        /// Gives one arrow ImageList to the image cells of several templates in both lists. Each
        /// [template][cell] pair must be an ImageCell in the designer layout, or the cast throws;
        /// there is no catch here, so the exception reaches the caller.
        /// </summary>
        private void InitProjectLists ()
        {
            ImageList tmpImageList = Global.GetArrowImageList ();
            ((ImageCell)this.advListEx_Projects.Templates [0] [1]).ImageList = tmpImageList;
            ((ImageCell)this.advListEx_Projects.Templates [1] [1]).ImageList = tmpImageList;
            ((ImageCell)this.advListEx_Projects.Templates [2] [2]).ImageList = tmpImageList;
            ((ImageCell)this.advListEx_Projects.Templates [3] [2]).ImageList = tmpImageList;
            ((ImageCell)this.advListEx_Projects.Templates [4] [3]).ImageList = tmpImageList;
            ((ImageCell)this.advListEx_Projects.Templates [5] [3]).ImageList = tmpImageList;
            ((ImageCell)this.advListEx_ProjectDetail.Templates [4] [3]).ImageList = tmpImageList;
            ((ImageCell)this.advListEx_ProjectDetail.Templates [5] [2]).ImageList = tmpImageList;
        }

        private void SetButtonsImage_NewImg (Bitmap bmp)
        {
        }

        private void SetButtonsImage_NewSound (Bitmap bmp)
        {
        }

        private void SetButtonsImage_NewNote (Bitmap bmp)
        {
        }

        private void SetButtonsImage_MInfo (Bitmap bmp)
        {
        }

        private void SetButtonsImage_Add (Bitmap bmp)
        {
        }

        private void SetButtonsToolTips ()
        {
        }
        #endregion Control Initialization Methods

        #region Layout Orientation Handling
        /// <summary>
        /// Only Angle0 counts as portrait; every other orientation value, whether 90, 180 or 270
        /// degrees, takes the landscape path.
        /// </summary>
        private void HandleDisplayOrientationChanged ()
        {
            if (App.CurScreenOrientation == ScreenOrientation.Angle0)
                this.HandlePortraitMode ();
            else
                this.HandleLandscapeMode ();
        }

        /// <summary>
        /// Dock is set before UpdateToolbarImages because that method picks its images by the
        /// current Dock value. The height scales with VGAScaleFactor, e.g. a factor of 2 gives 26 *
        /// 2 = 52 pixels.
        /// </summary>
        private void HandlePortraitMode ()
        {
            this.toolbarMain.Dock = DockStyle.Bottom;
            this.toolbarMain.Height = 26 * App.VGAScaleFactor;
            this.toolbarMain.DockType = ToolbarDockType.Horizontal;
            this.UpdateToolbarImages ();
        }

        /// <summary>
        /// Landscape always docks left, so from these two handlers only the Bottom and Left
        /// branches of UpdateToolbarImages are reached; the width scales like the portrait height.
        /// </summary>
        private void HandleLandscapeMode ()
        {
            this.toolbarMain.Dock = DockStyle.Left;
            this.toolbarMain.Width = 26 * App.VGAScaleFactor;
            this.toolbarMain.DockType = ToolbarDockType.Vertical;
            this.UpdateToolbarImages ();
        }

        /// <summary>
        /// Loads the same two image files for every side and turns them to fit: Bottom uses them
        /// unrotated, Left rotates 270 degrees, Right 90 and Top 180. Any other Dock value, such as
        /// Fill or None, returns early and leaves the current background and pressed images as they
        /// are.
        /// </summary>
        private void UpdateToolbarImages ()
        {
            string strImageNormal = "toolback.png";
            string strImageMarked = "tooltab.png";
            Bitmap pressedImage;

            switch (this.toolbarMain.Dock)
            {
                case DockStyle.Bottom:
                    pressedImage = ImageFactory.LoadImage (false, false, strImageMarked);
                    toolbarMain.BackgroundImage = ImageFactory.LoadImage (false, false, strImageNormal);
                    break;
                case DockStyle.Left:
                    pressedImage = ImageFactory.LoadImageRotated (false, strImageMarked, ImageFormat.Format24bppPArgb, Rotation.Rotate270degrees);
                    toolbarMain.BackgroundImage = ImageFactory.LoadImageRotated (false, strImageNormal, ImageFormat.Format24bppPArgb, Rotation.Rotate270degrees);
                    break;
                case DockStyle.Right:
                    pressedImage = ImageFactory.LoadImageRotated (false, strImageMarked, ImageFormat.Format24bppPArgb, Rotation.Rotate90degrees);
                    toolbarMain.BackgroundImage = ImageFactory.LoadImageRotated (false, strImageNormal, ImageFormat.Format24bppPArgb, Rotation.Rotate90degrees);
                    break;
                case DockStyle.Top:
                    pressedImage = ImageFactory.LoadImageRotated (false, strImageMarked, ImageFormat.Format24bppPArgb, Rotation.Rotate180degrees);
                    toolbarMain.BackgroundImage = ImageFactory.LoadImageRotated (false, strImageNormal, ImageFormat.Format24bppPArgb, Rotation.Rotate180degrees);
                    break;
                default:
                    return;
            }

            // One pressed bitmap instance is shared by all seven toolbar items.
            this.toolbItem_Project.ImagePressed = pressedImage;
            this.toolbItem_Protocol.ImagePressed = pressedImage;
            this.toolbItem_Schedule.ImagePressed = pressedImage;
            this.toolbItem_Member.ImagePressed = pressedImage;
            this.toolbItem_Company.ImagePressed = pressedImage;
            this.toolbItem_Process.ImagePressed = pressedImage;
            this.toolbItem_Report.ImagePressed = pressedImage;

            // At any DPI other than 96 both the background and the item images are stretched. At
            // exactly 96 only background stretching is switched off, and the items keep whatever
            // StretchImage value they already have.
            if (Static.DpiX != 96)
            {
                this.toolbarMain.StretchBackgroundImage = true;
                this.toolbItem_Project.StretchImage = true;
                this.toolbItem_Protocol.StretchImage = true;
                this.toolbItem_Schedule.StretchImage = true;
                this.toolbItem_Member.StretchImage = true;
                this.toolbItem_Company.StretchImage = true;
                this.toolbItem_Process.StretchImage = true;
                this.toolbItem_Report.StretchImage = true;
            }
            else
            {
                this.toolbarMain.StretchBackgroundImage = false;
            }
        }
        #endregion Layout Orientation Handling

        #region Request Page Handling
        /// <summary>
        /// Stores the state and enables tabs to match it. The Project tab is never changed here.
        /// ProjectAndProtocol enables just the Protocol tab. The view menu is refreshed at the end so it
        /// mirrors the toolbar.
        /// </summary>
        public void UpdateToolbarState (TabActivationStates aActivationState)
        {
            this.m_curTabActivationState = aActivationState;
            // Each case sets Enabled and ForeColor together: Gray for disabled items, White for
            // enabled ones. A value outside these three cases is still stored and still triggers
            // the menu refresh, but no tab is changed.
            switch (aActivationState)
            {
                case TabActivationStates.ProjectOnly:
                    toolbItem_Protocol.Enabled =
                        toolbItem_Schedule.Enabled =
                        toolbItem_Member.Enabled =
                        toolbItem_Company.Enabled =
                        toolbItem_Process.Enabled =
                        toolbItem_Report.Enabled = false;
        
                    toolbItem_Protocol.ForeColor = 
                        toolbItem_Schedule.ForeColor =
                        toolbItem_Member.ForeColor =
                        toolbItem_Company.ForeColor =
                        toolbItem_Process.ForeColor =
                        toolbItem_Report.ForeColor = Color.Gray;
                    break;
                case TabActivationStates.ProjectAndProtocol:
                    toolbItem_Protocol.Enabled = true;
                    toolbItem_Protocol.ForeColor = Color.White;

                    toolbItem_Schedule.Enabled =
                        toolbItem_Member.Enabled =
                        toolbItem_Company.Enabled =
                        toolbItem_Process.Enabled =
                        toolbItem_Report.Enabled = false;

                    toolbItem_Schedule.ForeColor =
                        toolbItem_Member.ForeColor =
                        toolbItem_Company.ForeColor =
                        toolbItem_Process.ForeColor =
                        toolbItem_Report.ForeColor = Color.Gray;
                    break;
                case TabActivationStates.All:
                    toolbItem_Protocol.Enabled =
                        toolbItem_Schedule.Enabled =
                        toolbItem_Member.Enabled =
                        toolbItem_Company.Enabled =
                        toolbItem_Process.Enabled =
                        toolbItem_Report.Enabled = true;

                    toolbItem_Protocol.ForeColor =
                        toolbItem_Schedule.ForeColor =
                        toolbItem_Member.ForeColor =
                        toolbItem_Company.ForeColor =
                        toolbItem_Process.ForeColor =
                        toolbItem_Report.ForeColor = Color.White;
                    break;
            }
            this.UpdateViewMenuItems (false);
        }
        #endregion Request Page Handling

        #region Form Events

        /// <summary>
        /// The panel is created lazily, so before the first load this does nothing. Width is the
        /// form width minus 35 scaled pixels, and the panel is centred with integer division: a
        /// 240-pixel form at factor 1 gives width 205 and x = (240 - 205) / 2 = 17. The panel
        /// height is kept.
        /// </summary>
        private void ResizeLoadPanel ()
        {
            if (this.m_loadPanel != null)
            {
                this.m_loadPanel.Width = this.Width - (35 * App.VGAScaleFactor);
                this.m_loadPanel.Bounds = new Rectangle(
                    (this.Width - this.m_loadPanel.Width) / 2, (this.Height - this.m_loadPanel.Height) / 2,
                    this.m_loadPanel.Width, this.m_loadPanel.Height);
            }
        }
        #endregion Form Events

        #region Local helping methods
        /// <summary>
        /// Hides any info message first, then acts on the selected row. Slot 0 of each row holds
        /// the project ID, as filled by Populate_ProjectList. With no selection,
        /// Get_ProjectData(null) clears the detail view. On every path, a low-priority background
        /// thread clears catalog data at the end.
        /// </summary>
        private void ChangeCurProject ()
        {
            this.AutoHideInfo (true);
            if (this.advListEx_Projects.SelectedRow != null)
            {
                string tmpProjectID = this.advListEx_Projects.SelectedRow.StringData [0];
                //Check for current project
                ProjectItem curProject = App.Instance.DataMan.CurrentProject;
                // A project that is already fully loaded under the same ID is not reloaded; only
                // the view and tab state switch to it.
                if (curProject != null && curProject.FullyLoaded == true && curProject.ID == tmpProjectID)
                {
                    if (App.DebugModeOn)
                        DebugLog.Instance.DEBUG3 (string.Format ("Change to Project [{0}]", tmpProjectID));
                    this.SetCurrentProjectState (true);
                }
                else
                {
                    if (App.DebugModeOn)
                        DebugLog.Instance.DEBUG3 (string.Format ("ChangeWLoad to Project [{0}]", tmpProjectID));
                    // The open protocol is saved before another project's data replaces it.
                    if (App.Instance.DataMan.CurrentProtocolIsEditable)
                        this.PerformSave (false, false);

                    //Show LoadingPanel
                    if (this.m_loadPanel == null)
                    {
                        m_loadPanel = new LoadPanel ();
                        m_loadPanel.Visible = false;
                        m_loadPanel.Parent = this;
                        m_loadPanel.Abortable = false;
                        this.ResizeLoadPanel ();
                    }
                    // The reused panel is reset each time: the range is 0 to 10 for a project
                    // load, against 4 for protocol loading. DoEvents lets the panel paint before
                    // the worker is started.
                    this.m_loadPanel.pbLoad.Maximum = 10;
                    this.m_loadPanel.pbLoad.Value = 0;
                    this.m_loadPanel.lInfo.Text = "Lade Projektdaten...";
                    this.m_loadPanel.BringToFront ();
                    this.m_loadPanel.Show ();
                    Application.DoEvents ();

                    this.LoadProjectInThread (tmpProjectID);
                }
            }
            else
                this.Get_ProjectData (null);

            //Update resources
            Thread tmpThreadCU = new Thread (new ThreadStart (frmMain.CleanRessources_ThreadTask));
            tmpThreadCU.Priority = ThreadPriority.Lowest;
            tmpThreadCU.IsBackground = true;
            tmpThreadCU.Start ();
        }

        /// <summary>
        /// While the worker reports WorkerInUse, the loop asks it to cancel, sleeps 10 ms and pumps
        /// messages so UI-thread events keep running. RunWorkerAsync is reached only once
        /// WorkerInUse reads false. If anything throws, the media owner ID is cleared so no stale
        /// project stays recorded as owner.
        /// </summary>
        private void LoadProjectInThread (string aProjectID)
        {
            try
            {
                while (this.m_BW_LoadSelectedPJData.WorkerInUse)
                {
                    this.m_BW_LoadSelectedPJData.CancelAsync ();
                    Thread.Sleep (10);
                    Application.DoEvents ();
                }
                this.m_BW_LoadSelectedPJData.RunWorkerAsync (aProjectID);
            }
            catch (Exception ex)
            {
                App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;
                Global.HandleError (this, ex, "LoadProjectInThread()", "Fehler beim Laden eines Projektes.");
            }
        }

        /// <summary>
        /// Runs on the low-priority background thread, so ClearCatalogData is marshalled to the
        /// catalog form's thread through Invoke. If FormFactory returns null nothing is done, and
        /// any exception, for example from Invoke, is swallowed.
        /// </summary>
        private static void CleanRessources_ThreadTask ()
        {
            try
            {
                frmCatalog tmpDlg = FormFactory.Get<frmCatalog>();
                if (tmpDlg != null)
                    tmpDlg.Invoke (new EventHandler (tmpDlg.ClearCatalogData));
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The valid state shows the detail panel, captioned "Projekt", with the Protocol tab
        /// enabled. The invalid state shows the project list, captioned "Projekte", with only the
        /// Project tab. In this file these are the only calls that set ProjectAndProtocol or
        /// ProjectOnly, so the tab state follows the panel in front.
        /// </summary>
        private void SetCurrentProjectState (bool aIsValid)
        {
            if (aIsValid)
            {
                this.EnableDisable_FSWGlobalMedia (true);
                this.pProjectDetails.BringToFront ();
                //Key Handling
                this.I_SetCaption ("Projekt");
                this.UpdateToolbarState (TabActivationStates.ProjectAndProtocol);
            }
            else
            {
                this.EnableDisable_FSWGlobalMedia (false);
                //Key Handling
                this.advListEx_Projects.BringToFront ();
                this.I_SetCaption ("Projekte");
                this.UpdateToolbarState (TabActivationStates.ProjectOnly);
            }
        }

        private void Reset_CurrentDBData ()
        {
            App.Instance.DataMan.ClearCurrentDBData ();
        }

        /// <summary>
        /// Index -1 marks that no project is current. Protocol data is cleared, and the loaded
        /// flags for protocols and schedule are reset so they are fetched again. Pending
        /// auto-increment changes are rejected, and the last place and executor IDs are dropped.
        /// </summary>
        private void Reset_CurrentProjectData ()
        {
            App.Instance.DataMan.Projects.CurrentProjectIndex = -1;
            App.Instance.DataMan.ClearCurrentProjectData ();
            App.Instance.DataMan.Protocols.ClearAllProtocolData ();
            App.Instance.DataMan.Projects.ProtocolsOfCurProjectLoaded = false;
            App.Instance.DataMan.ProjectSchedule.DataLoaded = false;
            App.Instance.DataMan.ProjectAutoIncs.RejectChanges ();
            App.Instance.LastVisitedPlaceID = null;
            App.Instance.LastUsedExecuterID = null;
            // The pages load the project's protocols and processes again.
            Page_Protocol pageProtocol = this.GetPageProtocol (false);
            if (pageProtocol != null)
                pageProtocol.ResetProjectLoadID ();
            Page_Process pageProcess = this.GetPageProcess (false);
            if (pageProcess != null)
                pageProcess.ResetProjectLoadID ();
        }

        /// <summary>
        /// Clears only the current index and the detail rows; the project list itself keeps its
        /// rows.
        /// </summary>
        private void Reset_ProjectControls ()
        {
            App.Instance.DataMan.Projects.CurrentProjectIndex = -1;
            this.advListEx_ProjectDetail.DataRows.Clear ();
        }

        /// <summary>
        /// Returns the row index of the project with ID aSearchProjID, or -1 if none matches. The
        /// items are sorted in place first and each item adds one row, so the counter r equals the
        /// row position. If an ID occurs twice, the later index wins.
        /// </summary>
        private int Populate_ProjectList (string aSearchProjID)
        {
            int tmpResult = -1;
            App.Instance.DataMan.Projects.Items.Sort (ProjectItem.DescriptionComparison);

            //Invalidate Table and suspend layout
            this.advListEx_Projects.BeginUpdate ();
            try
            {
                this.advListEx_Projects.DataRows.Clear ();
                int r = 0;
                foreach (ProjectItem pji in App.Instance.DataMan.Projects.Items)
                {
                    //Get searched project row index
                    if (pji.ID == aSearchProjID)
                        tmpResult = r;
                    r++;
                    //Data
                    string tmpDescription = Utility.CheckNullString (pji.Description, "[Unbekannt]");
                    string tmpAddress = pji.GetSimpleAddressLine (null);
                    // Description2 counts as present only if non-empty, but the address only needs
                    // to be non-null, so an empty address string still selects a template with an
                    // address line.
                    bool tmpDescription2 = !string.IsNullOrEmpty (pji.Description2);
                    //Erstelle eine neue Row
                    Row tmpRow;
                    if (tmpDescription2 == false && tmpAddress == null)
                    {
                        // The first two Row arguments are the template indices, and the third
                        // equals the number of data slots filled below. With neither Description2
                        // nor an address, only the ID (slot 0) and the description (slot 1) are
                        // set.
                        tmpRow = new Row (0, 1, 2);
                    }
                    else if (tmpDescription2 == true && tmpAddress != null)
                    {
                        //A:Tpl-4: Bold Desc IconLine   | B:Tpl-5: Desc IconLine
                        //         Normal Desc2         |          Desc2
                        //          Lightgray Addr2     |          Addr2
                        tmpRow = new Row (4, 5, 4);
                        Global.SetRowData (tmpRow, new RowDataAction (2, pji.Description2));
                        Global.SetRowData (tmpRow, new RowDataAction (3, tmpAddress));
                    }
                    else
                    {
                        //A:Tpl-2: Bold Desc IconLine   | B:Tpl-3: Desc IconLine
                        //         Normal Desc|Addr2    |          Desc|Addr2
                        tmpRow = new Row (2, 3, 3);
                        // Exactly one of the two extra texts exists here, and it goes into slot 2:
                        // Description2 if present, otherwise the address.
                        Global.SetRowData (tmpRow, new RowDataAction (2, 
                                                            (tmpDescription2 == true ? pji.Description2 : tmpAddress)));
                    }
                    Global.SetRowData (tmpRow, new RowDataAction (0, pji.ID));
                    Global.SetRowData (tmpRow, new RowDataAction (1, tmpDescription));
                    this.advListEx_Projects.DataRows.Add (tmpRow);
                }
            }
            catch (Exception tmpEx)
            {
                // An exception keeps the rows added so far, and the found index is still returned.
                // EndUpdate runs in finally in every case, so the list never stays suspended.
                Global.HandleError (this, tmpEx, "Populate_ProjectList()", "Fehler beim Laden der Projekt-Liste.");
            }
            //Invalidate Table and resume layout
            finally { advListEx_Projects.EndUpdate (); }
            return tmpResult;
        }

        /// <summary>
        /// A null project clears the media owner, resets the detail controls and returns to the
        /// list. Otherwise the detail list is rebuilt in a fixed order: blank row, optional
        /// label/value rows, optional long text, owner contacts, address, end date, optional extra
        /// info, blank row. The media owner ID is set to the project's ID before any row is added.
        /// </summary>
        private void Get_ProjectData (ProjectItem aPJI)
        {
            //No Project found
            if (aPJI == null)
            {
                App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;
                this.Reset_ProjectControls ();
                //Key Handling
                this.SetCurrentProjectState (false);
                return;
            }

            //Invalidate Table and suspend layout
            this.advListEx_ProjectDetail.BeginUpdate ();
            this.advListEx_ProjectDetail.DataRows.Clear ();
            try
            {
                //Update States
                App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = aPJI.ID;

                //Title
                this.exlGDIProjectTitle.Text = Utility.CheckNullString (aPJI.Description, "[Unbekannt]");
                //Empty
                Row tmpRow = new Row (0, 0, 0);
                // Rows of type (1, 1, 2) hold a label in slot 0 and a value in slot 1; each of
                // them is added only when its field is non-empty.
                this.advListEx_ProjectDetail.DataRows.Add (tmpRow);
                //Description2
                if (string.IsNullOrEmpty (aPJI.Description2) == false)
                {
                    tmpRow = new Row (1, 1, 2);
                    Global.SetRowData (tmpRow, new RowDataAction (0, "Zusatz:"));
                    Global.SetRowData (tmpRow, new RowDataAction (1, aPJI.Description2));
                    this.advListEx_ProjectDetail.DataRows.Add (tmpRow);
                }
                //ProjectShort
                if (string.IsNullOrEmpty (aPJI.ProjectShort) == false)
                {
                    tmpRow = new Row (1, 1, 2);
                    Global.SetRowData (tmpRow, new RowDataAction (0, "Kürzel:"));
                    Global.SetRowData (tmpRow, new RowDataAction (1, aPJI.ProjectShort));
                    this.advListEx_ProjectDetail.DataRows.Add (tmpRow);
                }
                //ProjectNo
                if (string.IsNullOrEmpty (aPJI.ProjectNo) == false)
                {
                    tmpRow = new Row (1, 1, 2);
                    Global.SetRowData (tmpRow, new RowDataAction (0, "Projektnr.:"));
                    Global.SetRowData (tmpRow, new RowDataAction (1, aPJI.ProjectNo));
                    this.advListEx_ProjectDetail.DataRows.Add (tmpRow);
                }
                //LongDescription
                if (string.IsNullOrEmpty (aPJI.DescriptionLong) == false)
                {
                    tmpRow = new Row (3, 3, 1);
                    Global.SetRowData (tmpRow, new RowDataAction (0, aPJI.DescriptionLong));
                    this.advListEx_ProjectDetail.DataRows.Add (tmpRow);
                }
                //Contact
                tmpRow = new Row (2, 2, 1);
                Global.SetRowData (tmpRow, new RowDataAction (0, "Bauherr"));
                this.advListEx_ProjectDetail.DataRows.Add (tmpRow);
                //Try to get Client-Contact 
                List<ProjectMemberItem> colOwners = App.Instance.DataMan.ProjectMembers.Owners;
                foreach (ProjectMemberItem pmi in colOwners)
                {
                    ContactItem ci = App.Instance.DataMan.GetContactItem (pmi.Address_ID);
                    if (ci != null)
                    {
                        tmpRow = new Row (4, 4, 3);
                        Global.SetRowData (tmpRow, new RowDataAction (0, ci.ID));
                        Global.SetRowData (tmpRow, new RowDataAction (1, ci.GetCombinedName (null)));
                        Global.SetRowData (tmpRow, new RowDataAction (2, ci.GetCombinedCompany (null)));
                        this.advListEx_ProjectDetail.DataRows.Add (tmpRow);
                    }
                }
                //Address
                tmpRow = new Row (2, 2, 1);
                Global.SetRowData (tmpRow, new RowDataAction (0, "Adresse"));
                this.advListEx_ProjectDetail.DataRows.Add (tmpRow);
                tmpRow = new Row (3, 3, 1);
                Global.SetRowData (tmpRow, new RowDataAction (0, aPJI.GetFormattedAddress ("-")));
                this.advListEx_ProjectDetail.DataRows.Add (tmpRow);
                //Termine-Row
                tmpRow = new Row (2, 2, 1);
                Global.SetRowData (tmpRow, new RowDataAction (0, "Termine"));
                this.advListEx_ProjectDetail.DataRows.Add (tmpRow);
                tmpRow = new Row (1, 1, 2);
                Global.SetRowData (tmpRow, new RowDataAction (0, "Ende:"));
                DateTime tmpDate;
                // A date that Utility.GetDate can parse is shown as the abbreviated weekday, a
                // dot, then dd.MM.yyyy. Otherwise "-" is shown.
                Global.SetRowData (tmpRow, new RowDataAction (1, Utility.GetDate (aPJI.ProjectEnd, out tmpDate) 
                                    ? string.Format ("{0:ddd}. {0:dd}.{0:MM}.{0:yyyy}", tmpDate) : "-"));
                this.advListEx_ProjectDetail.DataRows.Add (tmpRow);

                //Additional Info Header
                bool boDocumentsInfo = false;
                // The documents entry appears only if both the folder AppDataPath\<project ID> and
                // its prpDocuments subfolder exist.
                string strProjectMediaPath = Path.Combine (App.Instance.AppDataPath, aPJI.ID);
                if (Directory.Exists (strProjectMediaPath))
                {
                    //Documents
                    string strDocumentPath = Path.Combine (strProjectMediaPath, "prpDocuments");
                    if (Directory.Exists (strDocumentPath))
                        boDocumentsInfo = true;
                }
                // The cost entry appears when either Costs or CostInfo is non-empty.
                bool boShowAddInfo = !string.IsNullOrEmpty (aPJI.Costs) || !string.IsNullOrEmpty (aPJI.CostInfo);
                bool boShowAddInfo2 = !string.IsNullOrEmpty (aPJI.ContractInfo);
                bool boShowAddInfo3 = !string.IsNullOrEmpty (aPJI.TechInfo);

                // The header is added only if at least one extra-info row follows. Those rows come
                // in the fixed order costs, contract, tech, documents, with a ProjectInfoTypes
                // value in slot 0.
                if (boDocumentsInfo || boShowAddInfo || boShowAddInfo2 || boShowAddInfo3)
                {
                    tmpRow = new Row (2, 2, 1);
                    Global.SetRowData (tmpRow, new RowDataAction (0, "Zusätzliche Informationen"));
                    this.advListEx_ProjectDetail.DataRows.Add (tmpRow);
                }
                if (boShowAddInfo)
                {
                    tmpRow = new Row (5, 5, 2);
                    Global.SetRowData (tmpRow, new RowDataAction (0, ProjectInfoTypes.CostInfo));
                    Global.SetRowData (tmpRow, new RowDataAction (1, "Kosteninformationen"));
                    this.advListEx_ProjectDetail.DataRows.Add (tmpRow);
                }
                if (boShowAddInfo2)
                {
                    tmpRow = new Row (5, 5, 2);
                    Global.SetRowData (tmpRow, new RowDataAction (0, ProjectInfoTypes.ContractInfo));
                    Global.SetRowData (tmpRow, new RowDataAction (1, "Vertragsinformationen"));
                    this.advListEx_ProjectDetail.DataRows.Add (tmpRow);
                }
                if (boShowAddInfo3)
                {
                    tmpRow = new Row (5, 5, 2);
                    Global.SetRowData (tmpRow, new RowDataAction (0, ProjectInfoTypes.TechInfo));
                    Global.SetRowData (tmpRow, new RowDataAction (1, "Technische Informationen"));
                    this.advListEx_ProjectDetail.DataRows.Add (tmpRow);
                }
                if (boDocumentsInfo)
                {
                    tmpRow = new Row (5, 5, 2);
                    Global.SetRowData (tmpRow, new RowDataAction (0, ProjectInfoTypes.Documents));
                    Global.SetRowData (tmpRow, new RowDataAction (1, "Dokumente"));
                    this.advListEx_ProjectDetail.DataRows.Add (tmpRow);                
                }

                //Empty
                tmpRow = new Row (0, 0, 0);
                this.advListEx_ProjectDetail.DataRows.Add (tmpRow);

                //Key Handling
                this.SetCurrentProjectState (true);
            }
            catch (Exception tmpEx)
            {
                // A failure while building the rows switches back to the list state, so the
                // Protocol tab is not left enabled for a half-built detail view.
                this.SetCurrentProjectState (false);
                Global.HandleError (this, tmpEx, "Get_ProjectData()", "Fehler beim Laden des Projektes.");
            }
            //Invalidate Table and resume layout
            finally
            {
                // Whether or not building failed, the list is resumed and scrolled to its first
                // row.
                this.advListEx_ProjectDetail.EndUpdate ();
                //Jump to first item
                this.advListEx_ProjectDetail.EnsureVisible (0);
            }
        }

        private void LoadOtherProtocolData ()
        {
            // Same wait as in LoadProjectInThread: the worker is started only after WorkerInUse
            // reads false.
            while (this.m_BW_LoadOtherPTLData.WorkerInUse)
            {
                this.m_BW_LoadOtherPTLData.CancelAsync ();
                Thread.Sleep (10);
                Application.DoEvents ();
            }
            //Show LoadingPanel
            if (this.m_BW_LoadOtherPTLData.WorkerReportsProgress)
            {
                if (this.m_loadPanel == null)
                {
                    this.m_loadPanel = new LoadPanel ();
                    this.m_loadPanel.Visible = false;
                    this.m_loadPanel.Parent = this;
                    this.m_loadPanel.Abortable = false;
                    this.ResizeLoadPanel ();
                }
                this.m_loadPanel.pbLoad.Maximum = 4;
                this.m_loadPanel.pbLoad.Value = 0;
                this.m_loadPanel.lInfo.Text = "Lade Protokolldaten...";
                this.m_loadPanel.BringToFront ();
                this.m_loadPanel.Show ();
            }
            this.m_BW_LoadOtherPTLData.RunWorkerAsync ();
        }


        /// <summary>
        /// Does nothing when no project is defined. Otherwise it shows the wait cursor and disables
        /// the media watcher for the whole save. Exceptions from SaveData are not caught here; they
        /// leave through finally, which still hides the cursor.
        /// </summary>
        public void PerformSave (bool aShowSuccess, bool aReenableFSW)
        {
            if (App.Instance.DataMan.Projects.CurrentProjectDefined == false)
                return;
            WaitCursor.Show (true);
            this.EnableDisable_FSWGlobalMedia (false);
            try
            {
                //Perform save and accept error
                SaveResultInfo tmpResult = App.Instance.DataMan.SaveData ();
                // Any Error entry suppresses the success message. Other result kinds
                // don't.
                if (tmpResult.Items.ContainsKey (SaveResults.Error))
                {
                    //Sortiere nach Fehlerart
                    foreach (KeyValuePair<SaveResults, string> tmpKVP in tmpResult.Items)
                    {
                        if (tmpKVP.Key == SaveResults.Error)
                        {
                            MsgBox.ShowWarning (string.Format ("Fehler beim Speichern:\n{0}", tmpKVP.Value));
                        }
                    }
                }
                else
                {
                    if (aShowSuccess == true)
                        this.ShowAutoHideInfo ("Die Daten wurden gespeichert.", 2000);
                }
            }
            finally
            {
                WaitCursor.Show (false);
                // The watcher is switched back on only when the caller asks for it; otherwise it
                // stays disabled after the save.
                if (aReenableFSW == true)
                    this.EnableDisable_FSWGlobalMedia (true);
            }
        }
        #endregion Local helping methods
    }
}
