/*
 * Sends the device's changed files of one DB to the host. Load lists the DBs that fit
 * DBSyncOption, and ShowDBState refreshes the labels and buttons after every change. The Send
 * button runs SendData, which collects files through GetSyncFiles and opens a new sync log entry.
 * SetState saves that entry at each step and aborts on a failed save. CreatePackage zips the files
 * into temp, and Upload puts the zips on the FTP server. The temp zips are always deleted, and
 * DataSent decides what Close returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;

using FtpLib;
using sydaNia.MobileLib;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.Controls;

namespace sydaNia.Mobile
{
  /// <summary>
  /// Data sync with the PC application (frmMain.ShowDBSyncForm): the files of the sync list
  /// changed since the last package are packed (data into .pdx, media into .pmx when included)
  /// and sent to the host's in-folder by FTP, each step kept in the DB's sync log.
  /// </summary>
  public partial class frmDBSync : BaseForm
  {
    /// <summary>
    /// Texts of the sync log states, in the order of SyncLogStates.
    /// </summary>
    private static readonly string[] StateTexts = { "unbekannt", "vorbereitet", "wird gepackt", "gepackt", "wird gesendet",
                                                    "gesendet", "wird empfangen", "empfangen", "wird entpackt", "abgeschlossen" };

    private System.Windows.Forms.Label lDBLabel;
    private System.Windows.Forms.ComboBox cboDB;
    private System.Windows.Forms.Label lHostLabel;
    private System.Windows.Forms.Label lHost;
    private System.Windows.Forms.Button btnFTPSetting;
    private System.Windows.Forms.Label lFilesLabel;
    private System.Windows.Forms.Label lFiles;
    private System.Windows.Forms.CheckBox chkMedia;
    private System.Windows.Forms.Label lLastLabel;
    private System.Windows.Forms.Label lLast;
    private System.Windows.Forms.Label lState;

    public DBSyncOptions DBSyncOption { get; set; }
    /// <summary>
    /// A package of the device's changes went to the host.
    /// </summary>
    public bool DataSent { get; private set; }
    /// <summary>
    /// Data from the host was taken over.
    /// </summary>
    public bool DataUpdated { get; private set; }

    public frmDBSync()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Null while the combo has no selection, which every handler here checks before acting.
    /// </summary>
    private DBInfoItem CurrentDB
    {
      get { return cboDB.SelectedItem as DBInfoItem; }
    }

    /// <summary>
    /// The form is kept between showings: each one starts afresh with the DBs of the sync option
    /// (the initial DB for an initial sync, else the project DBs).
    /// </summary>
    private void frmDBSync_Load( object sender, EventArgs e )
    {
      // Reset, so the result of Close reflects only this showing.
      DataSent = DataUpdated = false;
      lState.Text = null;
      cboDB.Items.Clear();
      foreach ( DBInfoItem dbInfo in App.Instance.DataMan.DBInfos.Items )
      {
        // Any option other than Normal lists only initial DBs, and Normal lists only the others.
        // So an initial sync never sends project DBs.
        if ( dbInfo.InitialDB == ( DBSyncOption != DBSyncOptions.Normal ) )
          cboDB.Items.Add( dbInfo );
      }
      // With no matching DB nothing is selected, and ShowDBState then disables Send and the FTP
      // button.
      if ( cboDB.Items.Count > 0 )
        cboDB.SelectedIndex = 0;
      ShowDBState();
      WaitCursor.Show( false );
    }

    private void cboDB_SelectedIndexChanged( object sender, EventArgs e )
    {
      ShowDBState();
    }

    private void chkMedia_CheckStateChanged( object sender, EventArgs e )
    {
      ShowDBState();
    }

    private void btnFTPSetting_Click( object sender, EventArgs e )
    {
      if ( CurrentDB == null ) return;
      using ( frmDBSyncFTPSetting dlg = new frmDBSyncFTPSetting() )
      {
        dlg.DBInfo = CurrentDB;
        if ( dlg.ShowFTPSettingDialog() )
        {
          // Changes are accepted only after a successful save. On failure the warning shows
          // App.Instance.LastError.
          if ( App.Instance.DataMan.SaveDBInfoData() )
            App.Instance.DataMan.DBInfos.AcceptChanges();
          else
            MsgBox.ShowWarning( "Die FTP-Einstellungen konnten nicht gespeichert werden!\r\n" + App.Instance.LastError );
        }
      }
      // Refreshed so lHost shows the edited host, port and folder.
      ShowDBState();
    }

    protected override void OnFooterButton( FooterButton button )
    {
      if ( button == FooterButton.Left )
      {
        if ( CurrentDB != null )
          SendData( CurrentDB );
      }
      else if ( button == FooterButton.Right )
      {
        // OK only if something went to or came from the host, so the caller can tell whether
        // anything happened.
        this.DialogResult = ( DataSent || DataUpdated ) ? DialogResult.OK : DialogResult.Cancel;
      }
    }

    private void ShowDBState()
    {
      DBInfoItem dbInfo = CurrentDB;
      // Send and the FTP button follow whether a DB is selected.
      EnableDisableFooterButton( FooterButton.Left, dbInfo != null );
      btnFTPSetting.Enabled = dbInfo != null;
      if ( dbInfo == null )
      {
        lHost.Text = lFiles.Text = lLast.Text = null;
        return;
      }
      lHost.Text = string.Format( "{0}:{1} ({2})", dbInfo.HostAddress, dbInfo.HostFTPPort, dbInfo.HostFTPInDir );
      // The media count is shown even when chkMedia is off. SendData alone honours the checkbox.
      lFiles.Text = string.Format( "{0} Datendatei(en)\r\n{1} Mediendatei(en)",
                                   GetSyncFiles( dbInfo, SyncFileTypes.DataFile ).Count,
                                   GetSyncFiles( dbInfo, SyncFileTypes.MediaFile ).Count );
      SyncLogItem last = dbInfo.DBSyncLog.CurrentLogItem;
      // StateTexts is indexed by the enum's integer value, so every SyncLogStates value must have
      // a text at that position.
      lLast.Text = ( last == null ) ? "keine"
        : string.Format( "Nr. {0} {1}\r\n{2:dd.MM.yyyy HH:mm}", last.SyncCounterCombined, StateTexts[(int)last.SyncLogState], last.PackageDate );
    }

    /// <summary>
    /// The files of the sync list of one kind changed after the last sync with the PC and after
    /// the last package sent with files of that kind. The data files of an initial DB begin with
    /// its dbinfo.inf, by which the PC learns the device.
    /// </summary>
    private static List<SyncFileItem> GetSyncFiles( DBInfoItem aDBInfo, SyncFileTypes aSyncFileType )
    {
      // The lower bound is the later of the last local sync and the last sent package of the same
      // kind. For example, a sync at 10:00 and a media package at 12:00 make media files count
      // from 12:00, and a package at 9:00 leaves 10:00.
      DateTime since = aDBInfo.DBSyncFiles.LastLocalSyncDate;
      SyncLogItem lastSent = aDBInfo.DBSyncLog.GetLastSentDeviceInitiatedItem( aSyncFileType == SyncFileTypes.MediaFile );
      if ( lastSent != null && lastSent.PackageDate > since )
        since = lastSent.PackageDate;
      List<SyncFileItem> files = aDBInfo.DBSyncFiles.GetItemsByType( aSyncFileType, since );
      if ( aDBInfo.InitialDB && aSyncFileType == SyncFileTypes.DataFile )
        files.Insert( 0, new SyncFileItem( aDBInfo.ID ) { RelFilePath = "\\" + aDBInfo.DBFolderName + "\\dbinfo.inf" } );
      return files;
    }

    /// <summary>
    /// Packs and sends the changes of the DB as a new sync log entry; the log is written at every
    /// state. A failure is shown and leaves the entry at the state it reached.
    /// </summary>
    private void SendData( DBInfoItem aDBInfo )
    {
      List<SyncFileItem> dataFiles = GetSyncFiles( aDBInfo, SyncFileTypes.DataFile );
      // With media unchecked the list stays empty, so no .pmx is built and MediaIncluded becomes
      // false.
      List<SyncFileItem> mediaFiles = chkMedia.Checked ? GetSyncFiles( aDBInfo, SyncFileTypes.MediaFile ) : new List<SyncFileItem>();
      if ( dataFiles.Count == 0 && mediaFiles.Count == 0 )
      {
        MsgBox.ShowMessage( "Es liegen keine Änderungen zum Senden vor." );
        return;
      }

      DateTime now = DateTime.Now;
      // The same time is used as PackageDate. Once this entry is the last sent one, GetSyncFiles
      // counts changes only after it.
      SyncLogItem logItem = aDBInfo.DBSyncLog.AddNewSyncLogItem( null, SyncLogStates.Prepared, now, true );
      logItem.SetPackageDate( now );
      logItem.MediaIncluded = mediaFiles.Count > 0;
      // Device GUID plus the counter padded to four digits. Counter 7 gives "<guid>_0007", and
      // counters above 9999 simply get longer.
      string packageName = string.Format( "{0}_{1:0000}", aDBInfo.Device_GUID, logItem.SyncCounter );
      List<string> packages = new List<string>();
      string error = null;

      WaitCursor.Show( true );
      try
      {
        // Prepared is set again through SetState so the new entry is saved and shown before
        // packing starts. Any SetState failure throws and lands in the catch below.
        SetState( aDBInfo, logItem, SyncLogStates.Prepared );
        SetState( aDBInfo, logItem, SyncLogStates.Compressing );
        if ( dataFiles.Count > 0 )
          packages.Add( CreatePackage( packageName + MobileLib.Const.FileExt_SYNCDATA, aDBInfo.DBSyncFiles.RootDir, dataFiles ) );
        if ( mediaFiles.Count > 0 )
          packages.Add( CreatePackage( packageName + MobileLib.Const.FileExt_SYNCMEDIA, aDBInfo.DBSyncFiles.RootDir, mediaFiles ) );
        SetState( aDBInfo, logItem, SyncLogStates.Compressed );

        SetState( aDBInfo, logItem, SyncLogStates.Sending );
        // Upload reports login, folder and transfer failures as a string, while connection
        // exceptions reach the catch. On either path the entry stays at Sending.
        error = Upload( aDBInfo, packages );
        if ( error == null )
        {
          // The send date and the Sent state are recorded only after every package has arrived.
          logItem.SetSendDate( DateTime.Now );
          SetState( aDBInfo, logItem, SyncLogStates.Sent );
          DataSent = true;
        }
      }
      catch ( Exception ex )
      {
        error = ex.Message;
      }
      finally
      {
        // Runs on success and on failure. The list holds only packages that were fully created,
        // and File.Delete ignores missing files.
        foreach ( string package in packages )
          File.Delete( package );
        WaitCursor.Show( false );
        // Refreshes the change counts and the last-sent line with the new log entry.
        ShowDBState();
      }

      // The error comes either from Upload's message or from the exception caught above.
      if ( error != null )
      {
        lState.ForeColor = System.Drawing.Color.Red;
        lState.Text = "Die Daten wurden nicht gesendet.";
        MsgBox.ShowWarning( "Fehler bei der Übertragung:\r\n" + error );
      }
      else
      {
        lState.ForeColor = System.Drawing.Color.Green;
        lState.Text = string.Format( "Die Daten wurden als Paket Nr. {0} gesendet.", logItem.SyncCounterCombined );
      }
    }

    private void SetState( DBInfoItem aDBInfo, SyncLogItem aLogItem, SyncLogStates aState )
    {
      // The state is changed in memory first, then shown, then saved. Update repaints the label at
      // once, because the UI thread is busy with the send and would not paint otherwise.
      aLogItem.UpdateSyncLogState( aState );
      lState.ForeColor = System.Drawing.SystemColors.ControlText;
      lState.Text = string.Format( "Paket Nr. {0} {1} ...", aLogItem.SyncCounterCombined, StateTexts[(int)aState] );
      lState.Update();
      // A failed save throws, so SendData stops at the last state that was written.
      if ( !App.Instance.DataMan.SaveSyncLogInfo( aDBInfo ) )
        throw new IOException( "Das Sync-Log konnte nicht gespeichert werden!\r\n" + App.Instance.LastError );
    }

    /// <summary>
    /// Zips the files below aRootDir into the temp folder, keeping their paths relative to it.
    /// </summary>
    private static string CreatePackage( string aPackageName, string aRootDir, List<SyncFileItem> aFiles )
    {
      string package = Path.Combine( Path.GetTempPath(), aPackageName );
      // ZipFile.Open in Create mode refuses an existing file, so a package left over from an
      // earlier attempt with the same name is removed first.
      File.Delete( package );
      using ( ZipArchive zip = ZipFile.Open( package, ZipArchiveMode.Create ) )
      {
        foreach ( SyncFileItem sfi in aFiles )
        {
          // RelFilePath begins with a backslash and is appended directly. Files that no longer
          // exist are skipped without notice, so a package may hold fewer entries than counted.
          string file = aRootDir + sfi.RelFilePath;
          if ( File.Exists( file ) )
            zip.CreateEntryFromFile( file, sfi.RelFilePath.TrimStart( '\\' ).Replace( '\\', '/' ) );
        }
      }
      return package;
    }

    /// <summary>
    /// Sends the packages into the host's in-folder, each as &lt;name&gt;.upl renamed to its name
    /// when complete. Returns null or the error.
    /// </summary>
    private static string Upload( DBInfoItem aDBInfo, List<string> aPackages )
    {
      // An exception from connect propagates to SendData's catch.
      FtpConnection connection = new FtpConnection( aDBInfo.HostAddress, aDBInfo.HostFTPPort );
      connection.connect();
      FtpClient ftp = new FtpClient( connection );
      try
      {
        if ( !ftp.login( aDBInfo.HostFTPUser, aDBInfo.HostFTPPW ) )
          return string.Format( "Die Anmeldung am FTP-Server {0} wurde abgelehnt!", aDBInfo.HostAddress );
        // The optional start folder is entered first, and the in-folder is then entered relative
        // to it.
        if ( !string.IsNullOrEmpty( aDBInfo.HostFTPStartDir ) && !ftp.changeDirectory( aDBInfo.HostFTPStartDir ) )
          return string.Format( "Das Verzeichnis '{0}' wurde auf dem FTP-Server nicht gefunden!", aDBInfo.HostFTPStartDir );
        if ( !ftp.changeDirectory( aDBInfo.HostFTPInDir ) )
          return string.Format( "Das Verzeichnis '{0}' wurde auf dem FTP-Server nicht gefunden!", aDBInfo.HostFTPInDir );
        // Any mode other than Active is sent as Passive.
        FTPMode mode = ( aDBInfo.HostFTPMode == FTPModes.Active ) ? FTPMode.Active : FTPMode.Passive;
        foreach ( string package in aPackages )
        {
          // For example, "<guid>_0007.pdx" travels as "<guid>_0007.upl". It gets its final name
          // only after the whole upload succeeds, so the host never sees a partial package under
          // the real name.
          string uploadName = Path.ChangeExtension( Path.GetFileName( package ), MobileLib.Const.FileExt_SYNCUpload );
          // Because of short-circuiting, the rename runs only after a successful upload. The first
          // failing package ends the loop, and packages already renamed stay on the server.
          if ( !ftp.uploadFile( package, uploadName, mode ) || !ftp.RenameFile( uploadName, Path.GetFileName( package ) ) )
            return string.Format( "Das Paket {0} konnte nicht übertragen werden!", Path.GetFileName( package ) );
        }
        return null;
      }
      finally
      {
        // Runs on every early return as well.
        ftp.disconnect();
      }
    }

    #region designer created code

    private void InitializeComponent()
    {
      this.lDBLabel = new System.Windows.Forms.Label();
      this.cboDB = new System.Windows.Forms.ComboBox();
      this.lHostLabel = new System.Windows.Forms.Label();
      this.lHost = new System.Windows.Forms.Label();
      this.btnFTPSetting = new System.Windows.Forms.Button();
      this.lFilesLabel = new System.Windows.Forms.Label();
      this.lFiles = new System.Windows.Forms.Label();
      this.chkMedia = new System.Windows.Forms.CheckBox();
      this.lLastLabel = new System.Windows.Forms.Label();
      this.lLast = new System.Windows.Forms.Label();
      this.lState = new System.Windows.Forms.Label();
      this.m_content.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolbarAppTitle
      // 
      this.toolbarAppTitle.Size = new System.Drawing.Size(240, 29);
      this.toolbItem_TitleMiddle.Text = "Synchronisation";
      // 
      // toolbarFooter
      // 
      this.toolbarFooter.Location = new System.Drawing.Point(0, 292);
      this.toolbarFooter.Size = new System.Drawing.Size(240, 28);
      this.toolbItem_FooterLeft.Text = "Senden";
      this.toolbItem_FooterRight.Text = "Schließen";
      // 
      // m_content
      // 
      this.m_content.Controls.Add(this.lState);
      this.m_content.Controls.Add(this.lLast);
      this.m_content.Controls.Add(this.lLastLabel);
      this.m_content.Controls.Add(this.chkMedia);
      this.m_content.Controls.Add(this.lFiles);
      this.m_content.Controls.Add(this.lFilesLabel);
      this.m_content.Controls.Add(this.btnFTPSetting);
      this.m_content.Controls.Add(this.lHost);
      this.m_content.Controls.Add(this.lHostLabel);
      this.m_content.Controls.Add(this.cboDB);
      this.m_content.Controls.Add(this.lDBLabel);
      this.m_content.Size = new System.Drawing.Size(240, 263);
      // 
      // lDBLabel
      // 
      this.lDBLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.lDBLabel.Location = new System.Drawing.Point(4, 8);
      this.lDBLabel.Name = "lDBLabel";
      this.lDBLabel.Size = new System.Drawing.Size(72, 16);
      this.lDBLabel.Text = "Datenbank:";
      // 
      // cboDB
      // 
      this.cboDB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboDB.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.cboDB.Location = new System.Drawing.Point(78, 5);
      this.cboDB.Name = "cboDB";
      this.cboDB.Size = new System.Drawing.Size(156, 20);
      this.cboDB.TabIndex = 0;
      this.cboDB.SelectedIndexChanged += new System.EventHandler(this.cboDB_SelectedIndexChanged);
      // 
      // lHostLabel
      // 
      this.lHostLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.lHostLabel.Location = new System.Drawing.Point(4, 34);
      this.lHostLabel.Name = "lHostLabel";
      this.lHostLabel.Size = new System.Drawing.Size(72, 16);
      this.lHostLabel.Text = "FTP-Server:";
      // 
      // lHost
      // 
      this.lHost.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.lHost.Location = new System.Drawing.Point(78, 34);
      this.lHost.Name = "lHost";
      this.lHost.Size = new System.Drawing.Size(156, 16);
      // 
      // btnFTPSetting
      // 
      this.btnFTPSetting.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.btnFTPSetting.Location = new System.Drawing.Point(78, 54);
      this.btnFTPSetting.Name = "btnFTPSetting";
      this.btnFTPSetting.Size = new System.Drawing.Size(156, 22);
      this.btnFTPSetting.TabIndex = 1;
      this.btnFTPSetting.Text = "FTP-Einstellungen";
      this.btnFTPSetting.Click += new System.EventHandler(this.btnFTPSetting_Click);
      // 
      // lFilesLabel
      // 
      this.lFilesLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.lFilesLabel.Location = new System.Drawing.Point(4, 88);
      this.lFilesLabel.Name = "lFilesLabel";
      this.lFilesLabel.Size = new System.Drawing.Size(72, 16);
      this.lFilesLabel.Text = "Änderungen:";
      // 
      // lFiles
      // 
      this.lFiles.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.lFiles.Location = new System.Drawing.Point(78, 88);
      this.lFiles.Name = "lFiles";
      this.lFiles.Size = new System.Drawing.Size(156, 30);
      // 
      // chkMedia
      // 
      this.chkMedia.Checked = true;
      this.chkMedia.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkMedia.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.chkMedia.Location = new System.Drawing.Point(78, 120);
      this.chkMedia.Name = "chkMedia";
      this.chkMedia.Size = new System.Drawing.Size(156, 20);
      this.chkMedia.TabIndex = 2;
      this.chkMedia.Text = "Medien mitsenden";
      this.chkMedia.CheckStateChanged += new System.EventHandler(this.chkMedia_CheckStateChanged);
      // 
      // lLastLabel
      // 
      this.lLastLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.lLastLabel.Location = new System.Drawing.Point(4, 148);
      this.lLastLabel.Name = "lLastLabel";
      this.lLastLabel.Size = new System.Drawing.Size(72, 30);
      this.lLastLabel.Text = "Letzte Sendung:";
      // 
      // lLast
      // 
      this.lLast.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.lLast.Location = new System.Drawing.Point(78, 148);
      this.lLast.Name = "lLast";
      this.lLast.Size = new System.Drawing.Size(156, 30);
      // 
      // lState
      // 
      this.lState.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.lState.Location = new System.Drawing.Point(4, 190);
      this.lState.Name = "lState";
      this.lState.Size = new System.Drawing.Size(230, 60);
      // 
      // frmDBSync
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Caption = "Synchronisation";
      this.ClientSize = new System.Drawing.Size(240, 320);
      this.LeftButtonLabel = "Senden";
      this.Location = new System.Drawing.Point(0, 0);
      this.Name = "frmDBSync";
      this.RightButtonLabel = "Schließen";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Load += new System.EventHandler(this.frmDBSync_Load);
      this.m_content.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
