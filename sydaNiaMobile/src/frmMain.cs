using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Diagnostics;
using InTheHand.Windows.Forms;
using OpenNETCF.Windows.Forms;
using OpenNETCF.IO;
using Resco.Controls.AdvancedList;
using sydaNia.MobileLib;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.Controls;

namespace sydaNia.Mobile
{
	public partial class frmMain : sydaNia.MobileLib.Controls.BaseForm, IPageControl
	{
		private System.ComponentModel.IContainer components;

		private Panel pProject;

		private Panel pProjectDetails;

		private Panel pProtocol;

		private Panel pSchedule;

		private Panel pMember;

		private Panel pProcess;

		private Panel pCompany;

		private Panel pReport;

		private sydaNia.MobileLib.Controls.MyTooltip toolTipInfo;

		private Resco.Controls.CommonControls.ToolbarControl toolbarMain;

		private Resco.Controls.CommonControls.ToolbarItem toolbItem_Project;

		private Resco.Controls.CommonControls.ToolbarItem toolbItem_Protocol;

		private Resco.Controls.CommonControls.ToolbarItem toolbItem_Schedule;

		private Resco.Controls.CommonControls.ToolbarItem toolbItem_Member;

		private Resco.Controls.CommonControls.ToolbarItem toolbItem_Company;

		private Resco.Controls.CommonControls.ToolbarItem toolbItem_Process;

		private Resco.Controls.CommonControls.ToolbarItem toolbItem_Report;

		private ImageList imgListMenu;

		private ImageList imgListMenu_Sel;

		private sydaNia.MobileLib.RescoEx.AdvancedListEx advListEx_Projects;

		private Panel toolbarProjectTitle;

		private sydaNia.MobileLib.Controls.ExImageButton exibtnProjectsList;

		private sydaNia.MobileLib.Controls.ExLabelGDI exlGDIProjectTitle;

		private sydaNia.MobileLib.RescoEx.AdvancedListEx advListEx_ProjectDetail;

		private Resco.Controls.AdvancedList.RowTemplate SepRow;

		private Resco.Controls.AdvancedList.RowTemplate LabelTextRow;

		private Resco.Controls.AdvancedList.Cell cell1;

		private Resco.Controls.AdvancedList.TextCell textCell15;

		private Resco.Controls.AdvancedList.TextCell textCell16;

		private Resco.Controls.AdvancedList.RowTemplate LabelRow;

		private Resco.Controls.AdvancedList.TextCell textCell9;

		private Resco.Controls.AdvancedList.RowTemplate MultiLineTextRow;

		private Resco.Controls.AdvancedList.TextCell textCell10;

		private Resco.Controls.AdvancedList.RowTemplate ProjectOwnerRow;

		private Resco.Controls.AdvancedList.Cell cell3;

		private Resco.Controls.AdvancedList.TextCell textCell18;

		private Resco.Controls.AdvancedList.TextCell textCell19;

		private Resco.Controls.AdvancedList.ImageCell imageCell5;

		private Resco.Controls.AdvancedList.RowTemplate AddInfoRow;

		private Resco.Controls.AdvancedList.Cell cell4;

		private Resco.Controls.AdvancedList.TextCell textCell7;

		private Resco.Controls.AdvancedList.ImageCell imageCell6;

		private Resco.Controls.AdvancedList.RowTemplate RowTemplate1;

		private Resco.Controls.AdvancedList.TextCell TextCell5;

		private Resco.Controls.AdvancedList.ImageCell ImageCell3;

		private Resco.Controls.AdvancedList.RowTemplate SelectedRowTemplate1;

		private Resco.Controls.AdvancedList.TextCell TextCell6;

		private Resco.Controls.AdvancedList.ImageCell ImageCell4;

		private Resco.Controls.AdvancedList.RowTemplate RowTemplate2;

		private Resco.Controls.AdvancedList.TextCell textCell1;

		private Resco.Controls.AdvancedList.TextCell textCell2;

		private Resco.Controls.AdvancedList.ImageCell ImageCell1;

		private Resco.Controls.AdvancedList.RowTemplate SelectedRowTemplate2;

		private Resco.Controls.AdvancedList.TextCell TextCell3;

		private Resco.Controls.AdvancedList.TextCell TextCell4;

		private Resco.Controls.AdvancedList.ImageCell ImageCell2;

		private Resco.Controls.AdvancedList.RowTemplate RowTemplate3;

		private Resco.Controls.AdvancedList.TextCell textCell8;

		private Resco.Controls.AdvancedList.TextCell textCell11;

		private Resco.Controls.AdvancedList.TextCell textCell12;

		private Resco.Controls.AdvancedList.ImageCell imageCell7;

		private Resco.Controls.AdvancedList.RowTemplate SelectedRowTemplate3;

		private Resco.Controls.AdvancedList.TextCell textCell13;

		private Resco.Controls.AdvancedList.TextCell textCell14;

		private Resco.Controls.AdvancedList.TextCell textCell17;

		private Resco.Controls.AdvancedList.ImageCell imageCell8;

		private bool _mediaCheckInProgress;

		private bool bInitialized;

		private bool bSIPHandlerEnabled;

		private bool pageProtocolInitialized;

		private bool pageMemberInitialized;

		private bool pageScheduleInitialized;

		private bool pageCompanyInitialized;

		private bool pageProcessInitialized;

		private bool pageReportInitialized;

		private System.Threading.Timer m_AutoHideInfoLabelTimer;

		private TabControlPages m_curSelTabType;

		private BackgroundWorker m_BW_CopyDataFolder;

		private BackgroundWorker m_BW_LoadSelectedPJData;

		private BackgroundWorker m_BW_LoadOtherPTLData;

		private OpenNETCF.IO.FileSystemWatcher m_fswMedia;

		private OpenNETCF.IO.FileSystemWatcher m_fswTempCreatedWavMedia;

		private OpenNETCF.IO.FileSystemWatcher m_fswMonitoredMedia;

		private sydaNia.MobileLib.Controls.LoadPanel m_loadPanel;

		private List<MediaTrackedInfo> m_trackedMediaList;

		private WindowWatcher m_WindowWatcher;

		private Stopwatch swLoad;

		private TabActivationStates m_curTabActivationState;

		/// <summary>
		/// Owned by this form and released in Dispose(bool).
		/// </summary>
		private sydaNia.MobileLib.Controls.PopupMenu m_mainMenu;

		private List<object> m_mainMenuData;

		/// <summary>
		/// Owned by this form and released in Dispose(bool).
		/// </summary>
		private sydaNia.MobileLib.Controls.PopupMenu m_viewMenu;

		private List<object> m_viewMenuData;

		/// <summary>
		/// Set on a tab change and cleared 500 ms later by a timer callback on a pool thread.
		/// </summary>
		private volatile bool m_ignoreMouseDownAfterTabChange;

		private bool m_splashClosed;

		public frmMain()
		{
			InitializeComponent();
		}

		#region Form events

		/// <summary>
		/// Start-up: data manager, controls, watchers and workers; then the data folder is looked
		/// up and the project list filled. Without usable data the program ends with a hint.
		/// </summary>
		private void frmMain_Load(object sender, EventArgs e)
		{
			try
			{
				App.Instance.DataMan = new Data.DataManager();
				App.MediaOwnerInfoChanged += new OwnerInfoChangeEventHandler(Instance_MediaOwnerInfoChanged);
				App.SetHandle(this.Handle.ToInt32());
				App.UpdateSplashLoad();

				InitImageButtons();
				InitProjectLists();
				InitWindowWatcher();
				InitFilesytemwatcher(false);
				HandleDisplayOrientationChanged();
				InitMainMenu();
				InitBWorker_LoadSelectedPJData();
				InitBWorker_LoadOtherPTLData();
				CheckAndApplyCustomizeOptions();
				App.UpdateSplashLoad();

				if (!FindDataFolder())
				{
					// CloseAfterError closes the splash itself. It ends the application, so it runs
					// once the message loop is up, not inside Load.
					m_splashClosed = true;
					BeginInvoke(new MethodInvoker(CloseAfterError));
					return;
				}
				App.UpdateSplashLoad();

				// The project tab owns the media until a project is chosen.
				App.Instance.CurrentMediaOwnerInfo.MediaOwnerType = MediaOwnerTypes.mpj_;
				if (!App.Instance.DataMan.LoadProjects() && App.Instance.DataMan.Projects.Items.Count > 0)
				{
					MsgBox.ShowWarning(App.Instance.LastError);
				}
				Populate_ProjectList(null);
				// The tab bar starts on the project tab; its handlers read the selected tab.
				this.toolbarMain.SelectedIndex = (int)TabControlPages.Project;
				SetCurrentProjectState(false);

				bInitialized = true;
				CloseSplashOnce();
			}
			catch (Exception ex)
			{
				CloseSplashOnce();
				Global.HandleError(this, ex, "frmMain_Load()", "Fehler beim Starten des Programms!");
			}
		}

		/// <summary>
		/// App.CloseSplash closes on a thread of its own, so a second call could reach the splash
		/// while it is being disposed.
		/// </summary>
		private void CloseSplashOnce()
		{
			if (m_splashClosed)
				return;
			m_splashClosed = true;
			App.CloseSplash();
		}

		/// <summary>
		/// Looks for the data folder: the registry path (or the first storage card holding it),
		/// then the drive the program runs from; with neither known, the options form asks only for
		/// the storage place. True when a valid DB was found; its table structures are then loaded.
		/// </summary>
		private bool FindDataFolder()
		{
			Data.DataManager dm = App.Instance.DataMan;
			CheckDataResults res = dm.CheckDataPath(DataPathLookupPlaces.Registry, false);
			if ((res & CheckDataResults.DBDataReady) == 0)
			{
				res = dm.CheckDataPath(DataPathLookupPlaces.InstallDrive, true);
				if ((res & CheckDataResults.DBDataReady) != 0)
					App.Instance.DATAPath = App.Instance.AppDataPath;
			}
			if ((res & CheckDataResults.DBDataReady) == 0 && string.IsNullOrEmpty(App.Instance.DATAPath))
			{
				// Storage-only mode sets DATAPath; it never fills a copy description.
				CopyDirInfo cdi;
				CloseSplashOnce();
				if (ShowOptionsForm(true, out cdi) && !string.IsNullOrEmpty(App.Instance.DATAPath))
					res = dm.CheckDataPath(DataPathLookupPlaces.CurrentValue, false);
			}
			if ((res & CheckDataResults.DBDataReady) == 0)
			{
				App.Instance.LastError = string.Format("Im Verzeichnis\r\n{0}\r\nwurden keine pro-Report-Daten gefunden!",
					Utility.CheckNullString(App.Instance.DATAPath, Utility.CheckNullString(App.Instance.AppDataPath, "[unbekannt]")));
				return false;
			}

			// The table structures of the project DB (else the initial DB): the collections check
			// and write their files with them.
			DBInfoItem db = dm.DBInfos.Items.Find(delegate(DBInfoItem dbi) { return !dbi.InitialDB; });
			if (db == null && dm.DBInfos.Items.Count > 0)
				db = dm.DBInfos.Items[0];
			return db == null || dm.LoadTableStruct(db.ID);
		}

		/// <summary>
		/// Pending changes are saved before the form goes; the watchers stop at once.
		/// </summary>
		private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			App.ApplicationCloseRequest = true;
			DestroyAutoHideInfoLabelTimer();
			try
			{
				EnableDisable_FSWGlobalMedia(false);
				Disable_FSWMonitoredChangedRenamed();
				Disable_FSWWavCreated();
				if (m_WindowWatcher != null)
					m_WindowWatcher.Enabled = false;

				if (App.Instance.DataMan != null && App.Instance.DataMan.CurrentProtocolIsEditable)
					PerformSave(false, false);

				if (App.Instance.CloseCamOnExit)
					Global.CloseCamera();
			}
			catch (Exception ex)
			{
				Global.HandleError(this, ex, "frmMain_Closing()", "Fehler beim Beenden!");
			}
		}

		private void frmMain_Closed(object sender, EventArgs e)
		{
			App.MediaOwnerInfoChanged -= new OwnerInfoChangeEventHandler(Instance_MediaOwnerInfoChanged);
			App.ResetHandle();
		}

		/// <summary>
		/// Runs the code on the form's thread.
		/// </summary>
		private void UIThread(MethodInvoker aCode)
		{
			if (this.IsDisposed || !this.IsHandleCreated)
				return;
			if (this.InvokeRequired)
			{
				this.Invoke(aCode);
				return;
			}
			aCode();
		}

		/// <summary>
		/// Shows the footer media button for an owner with an ID and marks whether media exist for
		/// it. Returns whether they exist.
		/// </summary>
		private bool Instance_MediaOwnerInfoChanged(MediaOwnerInfo aInfo)
		{
			bool show = aInfo != null && aInfo.MediaOwnerType != MediaOwnerTypes.Unknown && !string.IsNullOrEmpty(aInfo.MediaOwnerID);
			bool exist = show && App.Instance.DataMan != null &&
				App.Instance.DataMan.ProjectMedias.GetProjectMediaByOwnerID(aInfo.MediaOwnerID, aInfo.MediaOwnerType.ToString(), aInfo.MediaOwnerProtID) != null;
			UIThread(delegate { UpdateFooterMediaButton(show, exist); });
			return exist;
		}

		#endregion

		#region Project lists

		/// <summary>
		/// A new selection opens that project.
		/// </summary>
		private void advListEx_Projects_RowSelect(object sender, RowEventArgs e)
		{
			if (!App.ApplicationCloseRequest)
				ChangeCurProject();
		}

		/// <summary>
		/// A tap on the row already selected raises no RowSelect; it opens the project here unless
		/// a load is under way.
		/// </summary>
		private void advListEx_Projects_CellClick(object sender, CellEventArgs e)
		{
			if (App.ApplicationCloseRequest || m_BW_LoadSelectedPJData.WorkerInUse || (m_loadPanel != null && m_loadPanel.Visible))
				return;
			ChangeCurProject();
		}

		/// <summary>
		/// Owner rows (template 4) hold the contact ID in slot 0, info rows (template 5) the
		/// ProjectInfoTypes value; the documents row opens the PC documents.
		/// </summary>
		private void advListEx_ProjectDetail_CellClick(object sender, CellEventArgs e)
		{
			if (e.DataRow == null)
				return;
			switch (e.DataRow.TemplateIndex)
			{
				case 4:
					ShowBuildOwnerContactInfo(e.DataRow.StringData[0]);
					break;
				case 5:
					if (e.DataRow[0] is ProjectInfoTypes)
					{
						ProjectInfoTypes infoType = (ProjectInfoTypes)e.DataRow[0];
						if (infoType == ProjectInfoTypes.Documents)
							Global.OpenPCDocumentsDir();
						else
							ShowProjectInfoForm(infoType);
					}
					break;
			}
		}

		#endregion

		#region Workers

		private void InitBWorker_LoadSelectedPJData()
		{
			m_BW_LoadSelectedPJData = new BackgroundWorker(this);
			m_BW_LoadSelectedPJData.WorkerSupportsCancellation = true;
			m_BW_LoadSelectedPJData.WorkerReportsProgress = true;
			m_BW_LoadSelectedPJData.DoWork += new DoWorkEventHandler(m_BW_LoadSelectedPJData_DoWork);
			m_BW_LoadSelectedPJData.ProgressChanged += new ProgressChangedEventHandler(BW_Load_ProgressChanged);
			m_BW_LoadSelectedPJData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_BW_LoadSelectedPJData_RunWorkerCompleted);
		}

		private void InitBWorker_LoadOtherPTLData()
		{
			m_BW_LoadOtherPTLData = new BackgroundWorker(this);
			m_BW_LoadOtherPTLData.WorkerSupportsCancellation = true;
			m_BW_LoadOtherPTLData.DoWork += new DoWorkEventHandler(m_BW_LoadOtherPTLData_DoWork);
			m_BW_LoadOtherPTLData.ProgressChanged += new ProgressChangedEventHandler(BW_Load_ProgressChanged);
			m_BW_LoadOtherPTLData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_BW_LoadOtherPTLData_RunWorkerCompleted);
		}

		private void InitBWorker_CopyDataFolder()
		{
			m_BW_CopyDataFolder = new BackgroundWorker(this);
			m_BW_CopyDataFolder.WorkerSupportsCancellation = true;
			m_BW_CopyDataFolder.WorkerReportsProgress = true;
			m_BW_CopyDataFolder.DoWork += new DoWorkEventHandler(m_BW_CopyDataFolder_DoWork);
			m_BW_CopyDataFolder.ProgressChanged += new ProgressChangedEventHandler(m_BW_CopyDataFolder_ProgressChanged);
			m_BW_CopyDataFolder.RunWorkerCompleted += new RunWorkerCompletedEventHandler(m_BW_CopyDataFolder_RunWorkerCompleted);
		}

		private void BW_Load_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			if (m_loadPanel != null)
				m_loadPanel.pbLoad.Value = Math.Min(e.ProgressPercentage, m_loadPanel.pbLoad.Maximum);
		}

		/// <summary>
		/// Off the UI thread: makes the project (argument: its ID) current and loads what its
		/// detail view and pages need, one progress step each (of ten). A failed step ends with its
		/// LastError.
		/// </summary>
		private void m_BW_LoadSelectedPJData_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = (BackgroundWorker)sender;
			Data.DataManager dm = App.Instance.DataMan;
			string projectID = e.Argument as string;

			int index = dm.Projects.GetProjectIndexByID(projectID);
			if (index < 0)
			{
				e.ErrorOccured = true;
				e.Result = string.Format("Das Projekt [{0}] wurde nicht gefunden!", projectID);
				return;
			}
			// Another project: the previous project's and protocols' data go first.
			if (dm.Projects.CurrentProjectIndex != index)
				Reset_CurrentProjectData();
			dm.Projects.CurrentProjectIndex = index;

			string db = dm.Projects.Items[index].DB_ID;
			Func<bool>[] steps = new Func<bool>[]
			{
				delegate { return dm.LoadProjectData(projectID); },
				delegate { return dm.LoadTableStruct(dm.CurrentProject_DB_ID ?? db); },
				delegate { return dm.LoadMasterDataFromDB(dm.CurrentProject_DB_ID); },
				delegate { return dm.LoadAddressDataFromDB(dm.CurrentProject_DB_ID, false); },
				delegate { return dm.LoadCatalogDataFromDB(dm.CurrentProject_DB_ID, false); },
				delegate { return dm.LoadDeviceAutoIncData(dm.CurrentProject_DB_ID, false); },
				delegate { return dm.LoadSyncLogInfosFromFile_Temp(dm.CurrentProject_DB_ID, false); },
				delegate { return dm.LoadProjectMembersOfCurProject(false) && dm.LoadProjectProcessesOfCurProject(false) && dm.LoadProjectPlacesOfCurProject(false); },
				delegate { return dm.LoadProjectMediasOfCurProject(false); },
				delegate { return dm.LoadUserFieldDataOfCurProject(false); },
			};
			for (int i = 0; i < steps.Length; i++)
			{
				if (worker.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				worker.ReportProgress(i + 1);
				if (!steps[i]())
				{
					e.ErrorOccured = true;
					e.Result = App.Instance.LastError;
					return;
				}
			}
			e.Result = projectID;
		}

		/// <summary>
		/// On the UI thread. A cancelled load leaves the panel to the load that replaces it.
		/// </summary>
		private void m_BW_LoadSelectedPJData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Cancelled)
				return;
			if (m_loadPanel != null)
				m_loadPanel.Hide();
			if (e.ErrorOccured)
			{
				MsgBox.ShowWarning(e.Result is Exception ? ((Exception)e.Result).Message : Utility.CheckNullString(e.Result as string, App.Instance.LastError));
				Get_ProjectData(null);
				return;
			}
			Get_ProjectData(App.Instance.DataMan.CurrentProject);
		}

		/// <summary>
		/// Off the UI thread: the details of the current protocol and the project's user fields.
		/// </summary>
		private void m_BW_LoadOtherPTLData_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = (BackgroundWorker)sender;
			Data.DataManager dm = App.Instance.DataMan;

			worker.ReportProgress(1);
			if (!dm.LoadProtocolDetailDataByID(true, dm.CurrentProtocolID,
				BusinessItemTypes.ProtocolMember | BusinessItemTypes.ProtocolProcess | BusinessItemTypes.ProtocolReport, true))
			{
				e.ErrorOccured = true;
				e.Result = App.Instance.LastError;
				return;
			}
			if (worker.CancellationPending)
			{
				e.Cancel = true;
				return;
			}
			worker.ReportProgress(3);
			if (!dm.LoadUserFieldDataOfCurProject(false))
			{
				e.ErrorOccured = true;
				e.Result = App.Instance.LastError;
				return;
			}
			worker.ReportProgress(4);
			e.Result = dm.CurrentProtocolID;
		}

		private void m_BW_LoadOtherPTLData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Cancelled)
				return;
			if (m_loadPanel != null)
				m_loadPanel.Hide();
			Page_Protocol page = GetPageProtocol(false);
			if (e.ErrorOccured)
			{
				MsgBox.ShowWarning(e.Result is Exception ? ((Exception)e.Result).Message : Utility.CheckNullString(e.Result as string, App.Instance.LastError));
				if (page != null)
					page.Get_ProtocolData(null);
				return;
			}
			if (page != null)
				page.Get_ProtocolData(App.Instance.DataMan.CurrentProtocol);
		}

		/// <summary>
		/// Off the UI thread: copies the folders, then the files of the scanned source tree to
		/// rentanor\sydaNia2 on the destination drive, one progress step each. Result: the new path.
		/// </summary>
		private void m_BW_CopyDataFolder_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = (BackgroundWorker)sender;
			CopyDirInfo info = (CopyDirInfo)e.Argument;
			string destRoot = Path.Combine(info.DestDrive.DriveInfo.RootDirectory.FullName, "rentanor\\sydaNia2");
			int done = 0;

			Directory.CreateDirectory(destRoot);
			foreach (string folder in info.SourceDirInfo.Folders)
			{
				if (worker.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				Directory.CreateDirectory(Path.Combine(destRoot, folder));
				worker.ReportProgress(++done, folder);
			}
			foreach (string file in info.SourceDirInfo.Files)
			{
				if (worker.CancellationPending)
				{
					e.Cancel = true;
					return;
				}
				File.Copy(Path.Combine(info.SourceRoot, file), Path.Combine(destRoot, file), true);
				worker.ReportProgress(++done, file);
			}
			e.Result = destRoot;
		}

		private void m_BW_CopyDataFolder_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			if (m_loadPanel == null)
				return;
			m_loadPanel.pbLoad.Value = Math.Min(e.ProgressPercentage, m_loadPanel.pbLoad.Maximum);
			m_loadPanel.lInfo.Text = e.UserState as string;
		}

		/// <summary>
		/// Unlocks what CopyDataFolder locked. After a complete copy the data path points to the
		/// new place and the DB infos are read from there.
		/// </summary>
		private void m_BW_CopyDataFolder_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (m_loadPanel != null)
			{
				m_loadPanel.Cancelled -= new EventHandler(Copy_Cancelled);
				m_loadPanel.Hide();
			}
			toolbarMain.Enabled = GetTitleItem(TitleItem.Left).Enabled = true;
			EnableDisableFooterButton(FooterButton.Right, true);
			EnableDisable_FSWGlobalMedia(true);

			if (e.Cancelled)
			{
				ShowAutoHideInfo("Der Kopiervorgang wurde abgebrochen.", 3000);
			}
			else if (e.ErrorOccured)
			{
				MsgBox.ShowWarning("Fehler beim Kopieren der Daten:\n" +
					(e.Result is Exception ? ((Exception)e.Result).Message : e.Result as string));
			}
			else
			{
				App.Instance.DATAPath = (string)e.Result;
				App.Instance.DataMan.CheckDataPath(DataPathLookupPlaces.CurrentValue, false);
				ShowAutoHideInfo(string.Format("Die Daten wurden nach '{0}' kopiert.", App.Instance.DATAPath), 3000);
			}
		}

		#endregion

		/// <summary>
		/// Frees the two popup menus and the components container, then lets the base form release
		/// itself. On the finalizer path (disposing false) only the base call runs, so no other
		/// managed object is touched there.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Each menu is disposed here, apart from the components container. It is then set
				// to null, so a second Dispose call skips it rather than disposing it twice.
				if (this.m_mainMenu != null)
				{
					((System.ComponentModel.Component)(object)this.m_mainMenu).Dispose();
					this.m_mainMenu = null;
				}
				if (this.m_viewMenu != null)
				{
					((System.ComponentModel.Component)(object)this.m_viewMenu).Dispose();
					this.m_viewMenu = null;
				}
				// The container can be null when no designer components were created. It is not
				// cleared afterwards, so its own Dispose may run again on a repeated call.
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			// This runs last so the menus and components are gone before the form's own handle and
			// controls are released.
			base.Dispose(disposing);
		}
	}
}
