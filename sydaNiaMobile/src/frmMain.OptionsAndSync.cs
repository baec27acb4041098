/*
 * Runs the options dialog and the database sync dialog for the main form, and sets up the file
 * watchers that pick up new media. ShowOptionsForm fills frmOptions from App.Instance and writes
 * the changed bit options back. It applies toolbar visibility through
 * CheckAndApplyCustomizeOptions. When another storage drive is chosen, it returns a CopyDirInfo
 * that CopyDataFolder can start on m_BW_CopyDataFolder. ShowDBSyncForm and CopyDataFolder switch
 * the device-wide watcher m_fswMedia off through EnableDisable_FSWGlobalMedia while they run. The
 * watcher handlers pass audio and video files to NewMediaFileTracked and, when the app is in
 * front, to CheckTrackedMedia.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using OpenNETCF;
using OpenNETCF.Windows.Forms;
using Resco.Controls.AdvancedList;
using Resco.Controls.CommonControls;
using Resco.Controls.DetailView;
using Microsoft.WindowsCE.Forms;
using sydaNia.MobileLib;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.Controls;
using sydaNia.MobileLib.RescoEx;
using sydaNia.MobileLib.Win32;

namespace sydaNia.Mobile
{
  public partial class frmMain : BaseForm, IPageControl
  {
    #region Options page

    /// <summary>
    /// Shows the options dialog and applies what changed. With aForceOnlyStorageSelection set, only
    /// storage is offered and a valid pick is written straight into App.Instance.DATAPath. The
    /// method returns false only when that forced pick is invalid, and true in every other case,
    /// including cancel and a caught exception. In normal mode a storage change is not applied
    /// here; it is handed back through storageChangeInfo, which stays null unless a different valid
    /// root was chosen.
    /// </summary>
    private bool ShowOptionsForm(bool aForceOnlyStorageSelection, out CopyDirInfo storageChangeInfo)
    {
      // An out parameter must be assigned on every path, so it is set before the try, which also
      // covers the exit through the catch.
      storageChangeInfo = null;
      try
      {
        frmOptions fOpt = FormFactory.Create<frmOptions>();

        fOpt.ForceOnlyStorageSelection = aForceOnlyStorageSelection;
        // In storage-only mode the option lists and the camera path are left unset, so the dialog
        // gets only the storage drive.
        if (!aForceOnlyStorageSelection)
        {
          fOpt.DebugMode = GetOptionListItem_DebugMode();
          fOpt.OptionsGeneral = GetOptionList_General();
          fOpt.OptionsCustomize = GetOptionList_Customize();
          fOpt.ManCamAppPath = App.Instance.ManualCamAppPath;
        }

        // Strips the fixed data subfolder from DATAPath to get the storage root, with "\" as the
        // fallback. For example, "\Storage Card\rentanor\sydaNia2" gives "\Storage Card". The
        // path is taken with the system's separator, which Path.Combine puts before the subfolder.
        string defStorage = Utility.CheckNullString(
                              App.Instance.DATAPath.Replace('\\', Path.DirectorySeparatorChar)
                                .Replace(Path.Combine(Path.DirectorySeparatorChar + "rentanor", "sydaNia2"), ""),
                              "\\");
        // The current data drive is kept in strgDrive so it can become the copy source if the user
        // picks a different drive.
        DriveInfoEx strgDrive = new DriveInfoEx(defStorage);

        fOpt.StorageDrive = strgDrive;

        // The returned flags name the groups the user touched. Each group below is applied only
        // when its bit is set, so untouched groups keep their stored values.
        frmOptions.DirtyFlag df = fOpt.ShowOptionDialog();

        // On cancel or with no dirty group, nothing is applied and the method falls through to
        // return true.
        if (fOpt.DialogResult == DialogResult.OK && df != frmOptions.DirtyFlag.Clean)
        {
          if (aForceOnlyStorageSelection)
          {
            if (fOpt.SelectedStorageValid)
            {
              // The new path is the chosen drive's root plus the fixed subfolder, which reverses
              // the way defStorage was derived above.
              App.Instance.DATAPath =
                Path.Combine(fOpt.StorageDrive.DriveInfo.RootDirectory.FullName,
                             "rentanor\\sydaNia2");
              return true;
            }
            else
              return false;
          }
          else
          {
            if ((df & frmOptions.DirtyFlag.GeneralOptions) == frmOptions.DirtyFlag.GeneralOptions)
            {
              if (fOpt.DebugMode.Changed)
              {
                // The debug setting is stored as a level rather than a bit: checked gives 3,
                // unchecked gives 0.
                App.Instance.DebugLevel = fOpt.DebugMode.Value.Checked ? 3 : 0;
              }
              // Only items whose Changed flag is set are written, so options left alone in the
              // dialog are not rewritten.
              foreach (BitOptionListItem bitOp in fOpt.OptionsGeneral)
              {
                if (bitOp.Changed)
                {
                  App.Instance.SetBoolOption(bitOp.BitOption, bitOp.Value.Checked);
                }
              }
            }

            if ((df & frmOptions.DirtyFlag.CustomizeOptions) == frmOptions.DirtyFlag.CustomizeOptions)
            {
              foreach (BitOptionListItem bitOp in fOpt.OptionsCustomize)
              {
                if (bitOp.Changed)
                {
                  App.Instance.SetBoolOption(bitOp.BitOption, bitOp.Value.Checked);
                }
              }
              // Toolbar visibility follows the customize bits just written. The view menu is
              // rebuilt only when applying them did not throw.
              if (CheckAndApplyCustomizeOptions())
              {
                UpdateViewMenuItems(false);
              }
            }

            // Save options
            App.Instance.SaveBitOptions();

            // The bit options are saved just above whenever OK came with any dirty flag, even if
            // only camera or data changed. The camera path is copied only when it differs from the
            // current one.
            if ((df & frmOptions.DirtyFlag.Camera) == frmOptions.DirtyFlag.Camera)
            {
              if (fOpt.ManCamAppPath != App.Instance.ManualCamAppPath)
              {
                App.Instance.ManualCamAppPath = fOpt.ManCamAppPath;
              }
            }
            if ((df & frmOptions.DirtyFlag.Data) == frmOptions.DirtyFlag.Data)
            {
              if (fOpt.SelectedStorageValid)
              {
                // A copy is set up only when the chosen root's text differs from defStorage;
                // choosing the current root again leaves storageChangeInfo null.
                if (fOpt.StorageDrive.DriveInfo.RootDirectory.ToString() != defStorage)
                {
                  // The copy source is the app data folder on the old drive. SourceDirInfo is left
                  // empty here and is scanned by CopyDataFolder before copying starts.
                  storageChangeInfo = new CopyDirInfo();
                  storageChangeInfo.SourceRoot = App.Instance.AppDataPath;
                  storageChangeInfo.SourceDrive = strgDrive;
                  storageChangeInfo.DestDrive = fOpt.StorageDrive;
                }
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        // The error is shown to the user and swallowed, so the caller still receives true.
        Global.HandleError(this, ex, "ShowOptionsForm()",
                           "Fehler in der Einstellungs-Form!");
      }

      finally
      {
        // While a copy worker exists, this method leaves the wait cursor alone; otherwise it hides
        // the cursor here.
        if (m_BW_CopyDataFolder == null)
        {
          WaitCursor.Show(false);
        }
      }

      return true;
    }

    /// <summary>
    /// Builds the logging item. BitOption 0 keeps it apart from the real bit options:
    /// ShowOptionsForm reads it through DebugMode and sets DebugLevel instead of calling
    /// SetBoolOption. OptionValue holds the numeric level, not a bool.
    /// </summary>
    private BitOptionListItem GetOptionListItem_DebugMode()
    {
      BitOptionListItem bi = new BitOptionListItem("debug");

      bi.BitOption = 0;   // not influenced by option switch
      bi.Description = "LOG-Dateien schreiben";
      bi.DescriptionDetail = "Wenn aktiviert, werden Informationen zu Programmaktionen in eine Datei geschrieben. Aktivieren Sie diese Option nur, wenn Sie ein unerwünschtes Verhalten von pro-Report bemerken. Eine Änderung wird erst nach einem Neustart wirksam.";
      bi.Value.Checked = App.DebugModeOn;
      bi.Value.OptionValue = App.Instance.DebugLevel;

      return bi;
    }

    /// <summary>
    /// Builds the general items, each keyed by its BitOption name, with Checked read from the
    /// matching App.Instance property. OptionValue keeps that starting state. The capacity of 8
    /// matches the eight items added.
    /// </summary>
    private List<BitOptionListItem> GetOptionList_General()
    {
      List<BitOptionListItem> lOpt = new List<BitOptionListItem>(8);
      BitOptionListItem bi;

      bi = new BitOptionListItem(OptionBitField.BitOption.ShowHints.ToString());
      bi.BitOption = OptionBitField.BitOption.ShowHints;
      bi.Description = "Hinweise anzeigen";
      bi.DescriptionDetail = "Wenn aktiviert, werden Hinweise und Infos zu bestimmten Aktionen angezeigt.";
      bi.Value.Checked = App.Instance.ShowHints;
      bi.Value.OptionValue = bi.Value.Checked;
      lOpt.Add(bi);

      bi = new BitOptionListItem(OptionBitField.BitOption.ForcePortraitMode.ToString());
      bi.BitOption = OptionBitField.BitOption.ForcePortraitMode;
      bi.Description = "Immer im Hochformat starten";
      bi.DescriptionDetail = "Wenn aktiviert, wird pro-Report beim Start immer im Hochformat angezeigt. Das ist v.a. für Geräte nützlich, die standardmäßig im Querformat arbeiten.";
      bi.Value.Checked = App.Instance.ForcePortraitMode;
      bi.Value.OptionValue = bi.Value.Checked;
      lOpt.Add(bi);

      bi = new BitOptionListItem(OptionBitField.BitOption.AutoShowSIP.ToString());
      bi.BitOption = OptionBitField.BitOption.AutoShowSIP;
      bi.Description = "Tastatur automatisch einblenden";
      bi.DescriptionDetail = "Wenn aktiviert, wird die Software-Tastatur bei einer Texteingabe automatisch eingeblendet.";
      bi.Value.Checked = App.Instance.AutoShowSIP;
      bi.Value.OptionValue = bi.Value.Checked;
      lOpt.Add(bi);

      bi = new BitOptionListItem(OptionBitField.BitOption.ClickTone.ToString());
      bi.BitOption = OptionBitField.BitOption.ClickTone;
      bi.Description = "Klick-Ton für Buttons";
      bi.DescriptionDetail = "Wenn aktiviert, wird beim Klicken auf die Toolbar-Buttons ein Ton ausgegeben.";
      bi.Value.Checked = App.Instance.ClickTone;
      bi.Value.OptionValue = bi.Value.Checked;
      lOpt.Add(bi);

      bi = new BitOptionListItem(OptionBitField.BitOption.CloseCamOnExit.ToString());
      bi.BitOption = OptionBitField.BitOption.CloseCamOnExit;
      bi.Description = "Kamera beim Schließen beenden";
      bi.DescriptionDetail = "Wenn aktiviert, wird das Kameraprogramm bei Programmende geschlossen.";
      bi.Value.Checked = App.Instance.CloseCamOnExit;
      bi.Value.OptionValue = bi.Value.Checked;
      lOpt.Add(bi);

      bi = new BitOptionListItem(OptionBitField.BitOption.ShowMediaTrackDialog.ToString());
      bi.BitOption = OptionBitField.BitOption.ShowMediaTrackDialog;
      bi.Description = "Media-Dialog anzeigen";
      bi.DescriptionDetail = "Wenn aktiviert, wird beim Erfassen neuer Media-Dateien ein Dialog angezeigt, der einen Abbruch der Zuordnung ermöglicht. Anderenfalls werden die Media-Dateien automatisch zugeordnet.";
      bi.Changed = false;
      bi.Value.Checked = App.Instance.ShowMediaTrackDialog;
      bi.Value.OptionValue = bi.Value.Checked;
      lOpt.Add(bi);

      bi = new BitOptionListItem(OptionBitField.BitOption.MultiMediaCapture.ToString());
      bi.BitOption = OptionBitField.BitOption.MultiMediaCapture;
      bi.Description = "Mehrfach-Media-Erfassung";
      // The product name is joined into this detail text at run time.
      bi.DescriptionDetail = "Wenn aktiviert, können Sie mehrere Media-Dateien (z.B. Fotos) erfassen. Bei der Rückkehr zu " +
                             App.ProductName +
                             " können Sie dann alle neuen Media-Dateien gleichzeitig zuordnen.";
      bi.Changed = false;
      bi.Value.Checked = App.Instance.MultiMediaCapture;
      bi.Value.OptionValue = bi.Value.Checked;
      lOpt.Add(bi);

      bi = new BitOptionListItem(OptionBitField.BitOption.AlwaysPlaceSelect.ToString());
      bi.BitOption = OptionBitField.BitOption.AlwaysPlaceSelect;
      bi.Description = "Ortauswahl bei neuem Report";
      bi.DescriptionDetail = "Wenn aktiviert, wird bei der Erfassung jedes neuen Reports die Ortauswahl angezeigt. Deaktivieren Sie diese Option, um die Ortauswahl auszulassen, falls bereits ein Ort festgelegt wurde.";
      bi.Changed = false;
      bi.Value.Checked = App.Instance.AlwaysPlaceSelect;
      bi.Value.OptionValue = bi.Value.Checked;
      lOpt.Add(bi);

      return lOpt;
    }

    /// <summary>
    /// Builds the five items whose bits CheckAndApplyCustomizeOptions turns into toolbar
    /// visibility; the capacity of 5 matches the count.
    /// </summary>
    private List<BitOptionListItem> GetOptionList_Customize()
    {
      List<BitOptionListItem> lOpt = new List<BitOptionListItem>(5);
      BitOptionListItem bi;

      bi = new BitOptionListItem(OptionBitField.BitOption.ShowWeather.ToString());
      bi.BitOption = OptionBitField.BitOption.ShowWeather;
      bi.Description = "Wetterangabe";
      bi.DescriptionDetail = "Wenn aktiviert, können Angaben über das Wetter gemacht werden.";
      bi.Value.Checked = App.Instance.ShowWeather;
      bi.Value.OptionValue = bi.Value.Checked;
      lOpt.Add(bi);

      bi = new BitOptionListItem(OptionBitField.BitOption.ShowMember.ToString());
      bi.BitOption = OptionBitField.BitOption.ShowMember;
      bi.Description = "Teilnehmerangabe";
      bi.DescriptionDetail = "Wenn aktiviert, können Angaben zu Projektbeteiligten/Teilnehmern gemacht werden. (Anwesenheit)";
      bi.Value.Checked = App.Instance.ShowMembers;
      bi.Value.OptionValue = bi.Value.Checked;
      lOpt.Add(bi);

      bi = new BitOptionListItem(OptionBitField.BitOption.ShowCompany.ToString());
      bi.BitOption = OptionBitField.BitOption.ShowCompany;
      bi.Description = "Firmenangabe";
      bi.DescriptionDetail = "Wenn aktiviert, können Angaben zu Firmen/Ausführenden gemacht werden. (Anwesenheit, Mitarbeiteranzahl, Einweisungsstatus)";
      bi.Value.Checked = App.Instance.ShowCompanies;
      bi.Value.OptionValue = bi.Value.Checked;
      lOpt.Add(bi);

      bi = new BitOptionListItem(OptionBitField.BitOption.ShowProcess.ToString());
      bi.BitOption = OptionBitField.BitOption.ShowProcess;
      bi.Description = "Vorgangsangabe (Gewerke)";
      bi.DescriptionDetail = "Wenn aktiviert, können Angaben zu Vorgängen/Gewerken gemacht werden. (Soll-Ist-Angabe, Prognose)";
      bi.Value.Checked = App.Instance.ShowProcesses;
      bi.Value.OptionValue = bi.Value.Checked;
      lOpt.Add(bi);

      bi = new BitOptionListItem(OptionBitField.BitOption.ShowReport.ToString());
      bi.BitOption = OptionBitField.BitOption.ShowReport;
      bi.Description = "Reportangabe";
      bi.DescriptionDetail = "Wenn aktiviert, können Reports erfasst bzw. angezeigt werden. (Mangelerfassung)";
      bi.Value.Checked = App.Instance.ShowReports;
      bi.Value.OptionValue = bi.Value.Checked;
      lOpt.Add(bi);

      return lOpt;
    }

    /// <summary>
    /// Shows or hides the member, company, process and report toolbar items from the current
    /// App.Instance flags. Every hide also moves the selection back to toolbar index 0. The result
    /// is false only when an exception was caught and reported.
    /// </summary>
    private bool CheckAndApplyCustomizeOptions()
    {
      bool result = false;

      // Suspending layout lets the four visibility changes be laid out once, in the ResumeLayout
      // call in finally, which runs even when an exception was caught.
      toolbarMain.SuspendLayout();
      try
      {
        // Members
        bool showMembers = App.Instance.ShowMembers;
        if (showMembers)
        {
          toolbItem_Member.Visible = true;
        }
        else
        {
          toolbItem_Member.Visible = false;
          // Index 0 is set on every hide, whether or not the hidden item was selected.
          toolbarMain.SelectedIndex = 0;
        }

        // Companies
        bool showCompanies = App.Instance.ShowCompanies;
        if (showCompanies)
        {
          toolbItem_Company.Visible = true;
        }
        else
        {
          toolbItem_Company.Visible = false;
          toolbarMain.SelectedIndex = 0;
        }

        // Processes
        bool showProcesses = App.Instance.ShowProcesses;
        if (showProcesses)
        {
          toolbItem_Process.Visible = true;
        }
        else
        {
          toolbItem_Process.Visible = false;
          toolbarMain.SelectedIndex = 0;
        }

        // Reports
        bool showReports = App.Instance.ShowReports;
        if (showReports)
        {
          toolbItem_Report.Visible = true;
        }
        else
        {
          toolbItem_Report.Visible = false;
          toolbarMain.SelectedIndex = 0;
        }

        result = true;
      }
      catch (Exception ex)
      {
        Global.HandleError(this, ex, "CheckAndApplyCustomizeOptions()",
                           "Fehler beim Aktualisieren der Einstellungen!");
      }

      finally
      {
        toolbarMain.ResumeLayout();
      }

      return result;
    }
    #endregion

    #region DBSync page

    /// <summary>
    /// Runs the sync dialog in the given mode and returns true when OK was pressed and data was
    /// sent or updated. The soft keyboard is hidden and the media watcher is off for the whole run.
    /// The finally block turns the watcher back on and hides the wait cursor on every exit,
    /// including the early return after a failed DB info check.
    /// </summary>
    private bool ShowDBSyncForm(DBSyncOptions aDBSyncOption)
    {
      WaitCursor.Show(true);
      PInvoke.SipShowIM(0);
      EnableDisable_FSWGlobalMedia(false);

      bool dataChanged = false;

      try
      {
        // The log loaded before the dialog is kept so a Normal sync that changed nothing can put
        // it back.
        SyncLogCollection oldSyncLog = App.Instance.DataMan.tempLoadedDBSyncLog;

        // True is passed only for Initial_WithDBInfo. A failed check returns false before any
        // dialog is created.
        if (!App.Instance.DataMan.CheckAndUpdateDBInfo(aDBSyncOption == DBSyncOptions.Initial_WithDBInfo))
        {
          return false;
        }

        // Prepare Form
        frmDBSync dlg = FormFactory.Create<frmDBSync>();
        dlg.DBSyncOption = aDBSyncOption;

        dlg.ShowDialog();

        if (dlg.DialogResult == DialogResult.OK)
        {
          if (dlg.DataSent || dlg.DataUpdated)
          {
            dataChanged = true;
          }
        }

        // Only Normal mode reloads projects or restores the old log; other modes just return the
        // result.
        if (aDBSyncOption == DBSyncOptions.Normal)
        {
          if (dataChanged)
          {
            // current proId ERST einlesen, dann zurücksetzen
            string currProId = App.Instance.DataMan.CurrentProjectID;
            toolbarMain.ItemEnter(0);

            // deactivate current project w/o clearing the state (only deactivate)
            SetCurrentProjectState(false);

            // Project data is reset and reloaded only when the path check reports DBDataReady.
            // Otherwise the project stays deactivated and the list is not refreshed.
            CheckDataResults dpRes =
              App.Instance.DataMan.CheckDataPath(DataPathLookupPlaces.CurrentValue, false);
            if ((dpRes & CheckDataResults.DBDataReady) != 0)
            {
              Reset_CurrentDBData();
              Reset_CurrentProjectData();
              Reset_ProjectControls();

              if (App.Instance.DataMan.LoadProjects())
              {
                int iRow = Populate_ProjectList(currProId);
                // set to row, if existing, else default to -1 (no selection)
                if (iRow >= 0)
                {
                  advListEx_Projects.DataRows[iRow].Selected = true;
                }
                else
                {
                  advListEx_Projects.ActiveRowIndex = -1;
                }
              }
            }
          }
          else
          {
            // When nothing was sent or updated, the log from before the dialog replaces whatever
            // the dialog left in tempLoadedDBSyncLog.
            App.Instance.DataMan.tempLoadedDBSyncLog = oldSyncLog;
          }
        }
      }
      catch (Exception ex)
      {
        Global.HandleError(this, ex, "ShowDBSyncForm()",
                           "Fehler in der DBSync-Form!");
      }

      finally
      {
        WaitCursor.Show(false);
        EnableDisable_FSWGlobalMedia(true);
      }

      return dataChanged;
    }

    /// <summary>
    /// Copies src-folder to dest-folder.
    /// </summary>
    /// <param name="aCopyDirInfo">'copy folder specification</param>
    private void CopyDataFolder(CopyDirInfo aCopyDirInfo)
    {
      // A null spec or a missing drive returns before any control is disabled, so the caller has
      // nothing to restore.
      if (aCopyDirInfo == null || aCopyDirInfo.SourceDrive == null || 
          aCopyDirInfo.DestDrive == null)
      {
        return;
      }
      //Don't copy if there is no point in copying anything
      if(aCopyDirInfo.SourceDrive.DriveInfo.RootDirectory == aCopyDirInfo.DestDrive.DriveInfo.RootDirectory)
      {
        return;
      }

      // While the copy starts, the media watcher, the toolbar, the left title item and the right
      // footer button are disabled. The catch below turns them back on if starting fails.
      EnableDisable_FSWGlobalMedia(false);
      ToolbarItem titleItemL = GetTitleItem(TitleItem.Left);
      toolbarMain.Enabled = titleItemL.Enabled = false;
      EnableDisableFooterButton(FooterButton.Right, false);
      WaitCursor.Show(true);

      try
      {
        // The source is scanned only when the caller gave no SourceDirInfo. The scan supplies the
        // file and folder counts used for the progress bar.
        if (aCopyDirInfo.SourceDirInfo == null)
        {
          aCopyDirInfo.SourceDirInfo =
            Storage.RecurseDirectory_SizeAndStructure(aCopyDirInfo.SourceRoot, string.Empty, -1);
        }
        // The worker is created on first use. The catch sets it back to null, so a failed start
        // gets a fresh worker next time; ShowOptionsForm's cursor handling also checks this field.
        if (m_BW_CopyDataFolder == null)
        {
          InitBWorker_CopyDataFolder();
        }
        m_loadPanel = new LoadPanel();
        m_loadPanel.Visible = false;
        m_loadPanel.Parent = this;
        m_loadPanel.Abortable = true;
        m_loadPanel.Cancelled += new EventHandler(Copy_Cancelled);
        ResizeLoadPanel();

        // The progress maximum counts files and folders together; for example, 40 files in 5
        // folders give a maximum of 45.
        m_loadPanel.pbLoad.Maximum =
          aCopyDirInfo.SourceDirInfo.FileCount + aCopyDirInfo.SourceDirInfo.FolderCount;
        m_loadPanel.pbLoad.Value = 0;
        m_loadPanel.lInfo.Text = null;

        m_loadPanel.BringToFront();
        m_loadPanel.Show();
        // The spec is the worker's argument. This call returns at once while copying goes on in
        // the background.
        m_BW_CopyDataFolder.RunWorkerAsync(aCopyDirInfo);
      }
      catch
      {
        // If anything before the worker start throws, the disabled controls are re-enabled and the
        // worker is dropped. No error is reported.
        toolbarMain.Enabled = titleItemL.Enabled = true;
        EnableDisableFooterButton(FooterButton.Right, true);
        EnableDisable_FSWGlobalMedia(true);
        m_BW_CopyDataFolder = null;
      }
      finally
      {
        // The wait cursor is hidden once the copy has been started or has failed to start.
        WaitCursor.Show(false);
      }
    }

    /// <summary>
    /// Cancel on the load panel asks the worker to stop through CancelAsync; nothing happens when
    /// no worker exists.
    /// </summary>
    private void Copy_Cancelled(object sender, EventArgs e)
    {
      if (m_BW_CopyDataFolder != null)
        m_BW_CopyDataFolder.CancelAsync();
    }

    #endregion

    #region Initializers

    /// <summary>
    /// Creates the window watcher, hooks WindowChangedHandler and enables it. A failure is reported
    /// to the user and not rethrown.
    /// </summary>
    private void InitWindowWatcher()
    {
      try
      {
        m_WindowWatcher = new WindowWatcher();
        m_WindowWatcher.WindowChanged += new WindowChangedHandler(WindowChangedHandler);
        m_WindowWatcher.Enabled = true;
        DebugLog.Instance.DEBUG3("InitWW...OK");
      }
      catch (Exception ex)
      {
        Global.HandleError(this, ex, "InitWindowWatcher()",
                           "Fehler beim Initialisieren von WW!");
      }
    }

    /// <summary>
    /// Records on every window change whether this app is in front. While a close request is
    /// pending, nothing else is done. A switch into this process checks tracked media, so files
    /// recorded meanwhile are handled when the user returns.
    /// </summary>
    void WindowChangedHandler(bool processChanged, bool inMyProcess)
    {
      App.IsActiveApplication = inMyProcess;
      if (App.ApplicationCloseRequest)
        return;

        if (processChanged)
        {
          if (inMyProcess)
          {           
            CheckTrackedMedia();
          }
        }
    }

    /// <summary>
    /// Creates the device-wide watcher for new files with its events off;
    /// EnableDisable_FSWGlobalMedia turns them on later. With reInit, the old watcher is disposed
    /// first, and a failing dispose is ignored so the new watcher is still created.
    /// </summary>
    private void InitFilesytemwatcher(bool reInit)
    {
      try
      {
        #region Re-InitMedia

        if (reInit && (m_fswMedia != null))
        {
          try
          {
            m_fswMedia.Dispose();
            m_fswMedia = null;
          }
          catch
          {
            // ignored
          }
        }
        #endregion

        // Global Media
        // watch the entire device
        m_fswMedia = new OpenNETCF.IO.FileSystemWatcher("\\");
        // The root is the whole device, so subdirectories must be included for files created
        // anywhere to raise Created.
        m_fswMedia.IncludeSubdirectories = true;
        m_fswMedia.EnableRaisingEvents = false;
        m_fswMedia.NotifyFilter = OpenNETCF.IO.NotifyFilters.LastWrite |
                                  OpenNETCF.IO.NotifyFilters.FileName;
        // attach the new event handlers
        m_fswMedia.Created += new OpenNETCF.IO.FileSystemEventHandler(fswMedia_Created);

        DebugLog.Instance.DEBUG3(reInit ? "ReInitFSW...OK" : "InitFSW...OK");
      }
      catch (Exception ex)
      {
        Global.HandleError(this, ex, "InitFilesytemwatcher()",
                           "Fehler beim Initialisieren von FSW!");
      }
    }

    /// <summary>
    /// Turns the media watcher's events on or off and does nothing when the watcher does not exist.
    /// Enabling is skipped once a close is requested; disabling always runs.
    /// </summary>
    private void EnableDisable_FSWGlobalMedia(bool enable)
    {
      if (m_fswMedia != null)
      {
        if (enable)
        {
          if (!App.ApplicationCloseRequest)
          {
            m_fswMedia.EnableRaisingEvents = true;
            if (App.DebugModeOn)
            {
              DebugLog.Instance.DEBUG3("Enable FSW");
            }
          }
        }
        else
        {
          if (App.DebugModeOn)
          {
            DebugLog.Instance.DEBUG3("Disable FSW");
          }
          m_fswMedia.EnableRaisingEvents = false;
        }
      }
    }

    /// <summary>
    /// Stops and disposes the monitored-media watcher and nulls the field, so a second call does
    /// nothing.
    /// </summary>
    private void Disable_FSWMonitoredChangedRenamed()
    {
      if (m_fswMonitoredMedia != null)
      {
        m_fswMonitoredMedia.EnableRaisingEvents = false;
        m_fswMonitoredMedia.Dispose();
        m_fswMonitoredMedia = null;
      }
      
    }

    /// <summary>
    /// Same pattern for the temporary wav watcher: stop events, dispose, then null the field so
    /// repeat calls do nothing.
    /// </summary>
    private void Disable_FSWWavCreated()
    {
      if (m_fswTempCreatedWavMedia != null)
      {
        m_fswTempCreatedWavMedia.EnableRaisingEvents = false;
        m_fswTempCreatedWavMedia.Dispose();
        m_fswTempCreatedWavMedia = null;
      }
     
    }
    #endregion

    /// <summary>
    /// Only .wav files are tracked here, as sound; lowercasing the extension lets .WAV match too.
    /// Unlike the changed handler, there is no wait and no CheckTrackedMedia call. Errors are
    /// logged, not raised to the watcher.
    /// </summary>
    private void fswTempCreatedWavMedia_Created(object sender, OpenNETCF.IO.FileSystemEventArgs e)
    {
      if (App.DebugModeOn)
      {
        DebugLog.Instance.DEBUG3(String.Format("TempNewMedia created: {0}, {1}", e.FullPath, e.ChangeType));
      }

      try
      {
        string ext = Path.GetExtension(e.Name).ToLower();
        switch (ext)
        {
          case ".wav":
            NewMediaFileTracked(new FileInfo(e.FullPath), MediaTypes.Sound);
            //No checking needed for WAV FSW
            break;


          default:
            break;
        }
      }
      catch (Exception ex)
      {
        DebugLog.Instance.REPORT(ex);
      }
    }
    /// <summary>
    /// Tracks wav files as sound and mp4, 3gp and wmv files as video, each after a 500 ms pause.
    /// CheckTrackedMedia runs at once only when the file was tracked and the app is in front;
    /// otherwise it runs from WindowChangedHandler when this process becomes active.
    /// </summary>
    private void fswMonitoredMedia_Changed(object sender, OpenNETCF.IO.FileSystemEventArgs e)
    {
      if (App.DebugModeOn)
      {
        DebugLog.Instance.DEBUG3(String.Format("TempMedia changed: {0}, {1}", e.FullPath, e.ChangeType));
      }

      try
      {
        string ext = Path.GetExtension(e.Name).ToLower();
        switch (ext)
        {
          case ".wav":
            // wait until the audio file is done
            System.Threading.Thread.Sleep(500);
            if (NewMediaFileTracked(new FileInfo(e.FullPath), MediaTypes.Sound))
            {
              if (App.IsActiveApplication)
              {
                CheckTrackedMedia();
              }
            }
            break;

          case ".mp4":
          case ".3gp":
          case ".wmv":
            // wait until video file is done
            System.Threading.Thread.Sleep(500);
            if (NewMediaFileTracked(new FileInfo(e.FullPath), MediaTypes.Video))
            {
              if (App.IsActiveApplication)
              {
                CheckTrackedMedia();
              }
            }
            break;

          default:
            break;
        }
      }
      catch (Exception ex)
      {
        DebugLog.Instance.REPORT(ex);
      }
    }
    /// <summary>
    /// Only renames that end in .wav are tracked, with no pause first. The extension comes from
    /// e.Name, the new name, so a file renamed to .wav is caught.
    /// </summary>
    private void fswMonitoredMedia_Renamed(object sender, OpenNETCF.IO.RenamedEventArgs e)
    {
      if (App.DebugModeOn)
      {
        DebugLog.Instance.DEBUG3(String.Format("TempMedia renamed: {0} >> {1}",
                                  e.FullPath, e.OldName));
      }
      try
      {
        string ext = Path.GetExtension(e.Name).ToLower();
        switch (ext)
        {
          case ".wav":
            if (NewMediaFileTracked(new FileInfo(e.FullPath), MediaTypes.Sound))
            {
              if (App.IsActiveApplication)
              {
                CheckTrackedMedia();
              }
            }
            break;
          default:
            break;
        }
      }
      catch (Exception ex)
      {
        DebugLog.Instance.REPORT(ex);
      }
    }
  }

}
