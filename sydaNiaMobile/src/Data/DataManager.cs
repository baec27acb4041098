/*
 * Keeps in memory the data of one database folder and of the current project, and reads and writes
 * it as tag-structured text files below App.Instance.AppDataPath. CheckDataPath and
 * CheckDataAtPath find the db_ folders and their dbinfo.inf, and CheckAndUpdateDBInfo then
 * attaches each DB's sync-file list and sync log. Unless FileTag mode is used, CheckTagStructure
 * compares each section header with the structure that LoadTableStruct stored, and LoadLine sends
 * each data row to its collection. The Load... methods skip work when a collection's DB_ID or a
 * loaded flag on Projects already matches, and the Save... methods write changed collections and
 * queue relative file names in NewSyncFiles for syncfiles.sfs. Waiting sync log entries, checked
 * on each ProtocolChanged event, decide whether the current protocol may be edited.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using sydaNia.MobileLib;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.Data;
using System.Text;
using System.Diagnostics;
using Crc32 = sydaNia.MobileLib.Crc32;

namespace sydaNia.Mobile.Data
{
  /// <summary>
  /// Owns every collection for one DB and for the current project. Several methods reach the
  /// collections through App.Instance.DataMan rather than this, so they act on whatever instance
  /// the App holds there. All file paths are built from App.Instance.AppDataPath, which
  /// CheckDataPath sets.
  /// </summary>
  public class DataManager
  {
    /// <summary>
    /// Field separator for every tag file this class reads or writes. It splits section header
    /// lines into a table name and field names, and it splits each data row into values. Changing
    /// it makes existing files unreadable, because the headers and rows on disk already use it.
    /// </summary>
    private const char SepChar = 'þ';

    /// <summary>
    /// Holds one DBInfoItem per db_ folder. CheckDataAtPath resets it, LoadDBInfoData fills it, and
    /// CheckAndUpdateDBInfo attaches sync files and sync logs to each entry.
    /// </summary>
    internal DBInfoCollection DBInfos { get; set; }
    
    /// <summary>
    /// ID of the DB whose tablestruct.tst was read last. LoadTableStruct returns at once when asked
    /// for the same ID, and ClearCurrentDBData sets it to null so that the next call reads the file
    /// again.
    /// </summary>
    public string Current_TS_ID = null;
    /// <summary>
    /// Master lists, such as instruct states and the simple lookup lists. DB_ID records which DB's
    /// masterd.mda is loaded, so LoadMasterDataFromDB can skip a repeat load.
    /// </summary>
    internal readonly MasterDataItemCollection MasterData;
    /// <summary>
    /// Scratch sync log. Each call of LoadSyncLogInfosFromFile_Temp(string) replaces it with a new
    /// collection that LoadLine fills. CheckAndUpdateDBInfo and CleanInitialDBs hand it over to a
    /// DBInfoItem, and UpdateCurrentProtocolEditState reads its waiting entries. When it is null,
    /// the edit-state check treats the protocol as having no waiting packages.
    /// </summary>
    internal SyncLogCollection tempLoadedDBSyncLog = new SyncLogCollection();
    /// <summary>
    /// Device auto-increment values of the current DB, read from and written to deviceinc.aiv.
    /// SaveData writes them only when HasChanges reports changes.
    /// </summary>
    internal readonly ProjectAutoIncrementCollection ProjectAutoIncs;
    /// <summary>
    /// Not readonly because LoadAddressDataFromDB passes it by ref, and LoadAddressDataFromFile
    /// puts a new collection there when it is null. The same holds for Catalogs and for the project
    /// collections below that have a Load...FromFile method.
    /// </summary>
    internal ContactItemCollection Contacts;
    internal CatalogItemCollection Catalogs;
    
    /// <summary>
    /// Project list filled by LoadProjects. It also holds the current project and the
    /// ...OfCurProjectLoaded flags that the Load...OfCurProject methods test to skip repeat loads.
    /// </summary>
    internal readonly ProjectItemCollection Projects;
    internal ProjectMemberItemCollection ProjectMembers;
    internal ProjectProcessItemCollection ProjectProcesses;
    internal ProjectMediaItemCollection ProjectMedias;
    internal UserFieldsItemCollection UserFieldData;
    internal ProjectPlaceItemCollection ProjectPlaces;
    /// <summary>
    /// Built in memory by LoadScheduleOfCurProject from processes, reports and dated notes. No file
    /// is read or written for it here.
    /// </summary>
    internal readonly ScheduleItemCollection ProjectSchedule;
    /// <summary>
    /// Protocols of the current project, plus the current protocol with its members, processes and
    /// reports. The constructor subscribes to its ProtocolChanged event, and SaveProtocolData
    /// writes from it.
    /// </summary>
    internal ProtocolItemCollection Protocols;

    /// <summary>
    /// Timer for the debug timing lines. It is started and read only when App.DebugModeOn is true.
    /// All timed methods share this one instance, so each start replaces the previous run.
    /// </summary>
    private Stopwatch sw;
    
    /// <summary>
    /// DB_ID of the current project, or null when no project is current. Several paths are built
    /// from it with string.Format, which renders null as an empty string; the folder name then
    /// becomes plain "db_".
    /// </summary>
    public string CurrentProject_DB_ID
    {
      get
      {
        if ( Projects != null )
        {
          ProjectItem pi = Projects.CurrentProject;
          if ( pi != null ) return pi.DB_ID;
        }
        return null;
      }
    }

    /// <summary>
    /// Project folder: AppDataPath combined with the current project's ID, or null when no project
    /// is current. The Load...FromProj methods turn a null here into an empty string before they
    /// build file names.
    /// </summary>
    public string CurrentProjectFolder
    {
      get
      {
        if ( Projects != null )
        {
          ProjectItem pi = Projects.CurrentProject;
          if ( pi != null ) return Path.Combine( App.Instance.AppDataPath, pi.ID );
        }
        return null;
      }
    }
    
    public ProjectItem CurrentProject
    {
      get
      {
        return Projects == null ? null : Projects.CurrentProject;
      }
    }

    public string CurrentProjectID
    {
      get
      {
        ProjectItem pi = CurrentProject;
        return pi != null ? pi.ID : null;
      }
    }

    /// <summary>
    /// Null when Protocols is null or when no protocol is current.
    /// </summary>
    public ProtocolItem CurrentProtocol
    {
      get { return Protocols == null ? null : Protocols.CurrentProtocol; }
    }

    public string CurrentProtocolID
    {
      get
      {
        ProtocolItem pti = CurrentProtocol;
        return (pti != null) ? pti.ID : null;
      }
    }

    /// <summary>
    /// Set only by UpdateCurrentProtocolEditState, together with CurrentProtocolEditState, so both
    /// change on each ProtocolChanged event. UpdateAfterNewMedia checks it before it marks the
    /// current protocol as modified.
    /// </summary>
    public bool CurrentProtocolIsEditable { get; private set; }
    
    public ProtocolEditStates CurrentProtocolEditState { get; private set; }
    
    /// <summary>
    /// Has no null checks: both Projects and Protocols must be set, which the constructor ensures.
    /// </summary>
    public bool ProtocolsLoadedOrNew
    {
      get
      {
        // True once the protocol files of the current project are loaded, or when the current
        // protocol is new.
        return Projects.ProtocolsOfCurProjectLoaded || Protocols.CurrentProtocolIsNew;
      }
    }

    /// <summary>
    /// Addresses used in the current project, with their functions and crafts. Null means not yet
    /// collected: CollectAllAddressInfosOfCurProject builds it on first use, and
    /// ClearCurrentProjectData sets it back to null. In ProtocolAddresses mode, LoadLine writes
    /// into it.
    /// </summary>
    public ProjectUsedAddressRole ProjectUsedAddressRoles;
    internal zalvoRoItem zalvoRoInfo
    {
      get { return m_zalvoRoItem; }
    }

    /// <summary>
    /// File entries that the save methods queue through AddSyncFileInfo. SaveData appends them to
    /// syncfiles.sfs and resets the list after a good write.
    /// </summary>
    public SyncFileCollection NewSyncFiles;

    zalvoRoItem m_zalvoRoItem;

    /// <summary>
    /// Creates every collection empty and reads no file; setting the data path and loading come
    /// later. The handler hookup keeps the protocol edit state in step with the current protocol.
    /// </summary>
    public DataManager()
    {
      DBInfos = new DBInfoCollection();

      MasterData = new MasterDataItemCollection();
      Contacts = new ContactItemCollection();
      Catalogs = new CatalogItemCollection();

      ProjectAutoIncs = new ProjectAutoIncrementCollection();
      Projects = new ProjectItemCollection();
      ProjectMembers = new ProjectMemberItemCollection();
      ProjectProcesses = new ProjectProcessItemCollection();
      ProjectMedias = new ProjectMediaItemCollection();
      UserFieldData = new UserFieldsItemCollection();
      ProjectPlaces = new ProjectPlaceItemCollection();
      ProjectSchedule = new ScheduleItemCollection();
      Protocols = new ProtocolItemCollection();

      Protocols.ProtocolChanged += new ProtocolChangeEventHandler( Protocols_ProtocolChanged );
    }

    /// <summary>
    /// Derives the edit state of the current protocol. Only the newest or a new protocol can be
    /// edited. Any other protocol is History. When sync packages still await a response, the
    /// protocol stays editable only if it was created after the package date of the last item that
    /// the loop compares against; otherwise it is Locked_WaitingForResponse.
    /// </summary>
    private void UpdateCurrentProtocolEditState()
    {
      bool isEdit = false;
      
      ProtocolEditStates curPTEditState = ProtocolEditStates._Unknown;

      // With Protocols null, the state stays _Unknown and not editable.
      if ( Protocols != null )
      {
        // Only a new protocol or the newest one can reach Editable; any other protocol gets
        // Locked_NotLast.
        if ( this.Protocols.CurrentProtocolIsNewOrLast )
        {
          ProtocolItem curPTI = this.Protocols.CurrentProtocol;
          // With no current protocol, the state stays _Unknown and not editable.
          if ( curPTI != null )
          {
            // If no sync log is loaded, or it has no waiting packages, the protocol is editable at
            // once.
            if ( this.tempLoadedDBSyncLog != null && tempLoadedDBSyncLog.HasWaitingForResponseItems )
            {
              List<SyncLogItem> waitItems = tempLoadedDBSyncLog.GetWaitingForResponseItems();
              // A null list leaves the state _Unknown and the protocol not editable.
              if ( waitItems != null )
              {
                // Example: a protocol created at 10:00, with the last waiting package dated 09:00,
                // gives Editable; a package dated 11:00 gives Locked_WaitingForResponse.
                foreach ( SyncLogItem wslI in waitItems )
                {
                  isEdit = ( curPTI.CreateDate > wslI.PackageDate );
                }
                curPTEditState = isEdit ? ProtocolEditStates.Editable : ProtocolEditStates.Locked_WaitingForResponse;
              }
            }
            else
            {
              isEdit = true;
              curPTEditState = ProtocolEditStates.Editable;
            }
          }
        }
        else
        {
          curPTEditState = ProtocolEditStates.Locked_NotLast;
        }
      }

      // Both results are stored only here, so the flag and the state always come from the same
      // evaluation.
      CurrentProtocolIsEditable = isEdit;
      CurrentProtocolEditState = curPTEditState;
    }

    void Protocols_ProtocolChanged( ProtocolChangeEventArgs e )
    {
      // Runs on every ProtocolChanged event raised by Protocols and derives the edit state again
      // from the new current protocol.
      UpdateCurrentProtocolEditState();
    }

    /// <summary>
    /// Sets App.Instance.AppDataPath for the chosen lookup place and then checks what data is
    /// there. The Registry case takes the stored DATA path. Only if that path is empty does it
    /// search the storage cards for "rentanor\sydaNia2" and store the first hit in DATAPath. The
    /// InstallDrive case uses the card the program runs from, or the root "\" if the program is
    /// not on a card.
    /// </summary>
    internal CheckDataResults CheckDataPath( DataPathLookupPlaces aDataPathLookupPlace, bool aIgnoreAlreadyCheckedDrives )
    {
      // Error is also what the default branch and the early return in the InstallDrive branch hand
      // back; neither of them checks a folder.
      CheckDataResults result = CheckDataResults.Error;
      switch ( aDataPathLookupPlace )
      {
        case DataPathLookupPlaces.Registry:
          {
            // The stored DATAPath is used as it is. The storage cards are searched only when it is
            // empty.
            App.Instance.AppDataPath = App.Instance.DATAPath;
            if ( String.IsNullOrEmpty( App.Instance.AppDataPath ) )
            {
              string[] storageCardNames = Storage.GetFlashCardNames();
              string drvDir;
              foreach ( string sDrv in storageCardNames )
              {
                // A backslash is put in front of each card name to form a root path.
                drvDir = @"\" + sDrv;
                if ( Directory.Exists( Path.Combine( drvDir, "rentanor\\sydaNia2" ) ) )
                {
                  App.Instance.DATAPath = Path.Combine( drvDir, "rentanor\\sydaNia2" );
                  break;
                }
              }
            }
            break;
          }
        case DataPathLookupPlaces.InstallDrive:
          {
            // Takes the first path segment of the program's folder. Example: AppPath "\Card
            // A\Prog\App" trims to "Card A\Prog\App" and splits to "Card A", which is then
            // compared case-insensitively with each card name.
            string appFolderPathDrive = App.Instance.AppPath.TrimStart( new char[] { '\\' } ).Split( new char[] { '\\' } )[0];
            // Device root, used when the program's first folder is not a storage card.
            string appDrvDir = @"\";
            string[] storageCardNames = Storage.GetFlashCardNames();
            foreach ( string sDrv in storageCardNames )
            {
              if ( string.Compare( appFolderPathDrive, sDrv, true ) == 0 )
              {
                appDrvDir = @"\" + sDrv;
                break;
              }
            }
            // With aIgnoreAlreadyCheckedDrives set, a path equal to the current AppDataPath is not
            // checked again, and the method returns Error at once.
            if ( aIgnoreAlreadyCheckedDrives && App.Instance.AppDataPath == Path.Combine( appDrvDir, "rentanor\\sydaNia2" ) )
            {
              // bereits geprüft -> ok
              return result;
            }
            App.Instance.AppDataPath = Path.Combine( appDrvDir, "rentanor\\sydaNia2" );
            break;
          }
        // Keeps AppDataPath as it is and only checks it.
        case DataPathLookupPlaces.CurrentValue:
          break;
        default:
          {
            return result;
          }
      }

      // The flags come from CheckDataAtPath. An Error result only leads to a debug line here.
      result = CheckDataAtPath( App.Instance.AppDataPath );
      if ( result == CheckDataResults.Error )
      {
        if ( App.DebugModeOn ) DebugLog.Instance.DEBUG3( "No DB-Data found at: " + Utility.CheckNullString( App.Instance.AppDataPath, "[empty]" ) );
      }
      return result;
    }

    /// <summary>
    /// Scans every db_* subfolder of aPath. Each folder whose dbinfo.inf loads adds DBInfoInit (for
    /// db_init) or DBInfoReady. Each folder holding both tablestruct.tst and masterd.mda adds
    /// DBDataReady. One call can therefore report several flags. A missing folder or any exception
    /// gives Error.
    /// </summary>
    internal CheckDataResults CheckDataAtPath( string aPath )
    {
      CheckDataResults result = CheckDataResults.Error;

      try
      {
        if ( Directory.Exists( aPath ) )
        {
          // Clears earlier entries, so that LoadDBInfoData does not skip a folder as already known
          // and reads each dbinfo.inf again.
          DBInfos.Reset();
          
          string[] dbDirs = Directory.GetDirectories( aPath, "db_*" );
          string dbID;
          foreach ( string aDBPath in dbDirs )
          {
            // The folder name without "db_" is the DB ID: "...\db_init" gives "init", and
            // "...\db_7" gives "7". Replace removes every "db_" in the name, not only the leading
            // one.
            dbID = Path.GetFileNameWithoutExtension( aDBPath ).Replace( "db_", "" );
            // LoadDBInfoData builds its path from AppDataPath, so this matches aPath only when
            // aPath is the current AppDataPath, as it is when CheckDataPath calls this method.
            if ( LoadDBInfoData( dbID ) )
            {
              // ist init-DB?
              if ( dbID == "init" )
                result |= CheckDataResults.DBInfoInit;
              else
                result |= CheckDataResults.DBInfoReady;
            }
            else if ( App.DebugModeOn ) DebugLog.Instance.DEBUG3( App.Instance.LastError );

            // Strukturdateien vorhanden?
            if ( File.Exists( Path.Combine( aDBPath, "tablestruct.tst" ) ) &&
                 File.Exists( Path.Combine( aDBPath, "masterd.mda" ) ) )
            {
              // The structure files are checked separately from dbinfo.inf, so a folder can be
              // data-ready without a loaded DBInfo, and the other way round.
              if ( App.DebugModeOn ) DebugLog.Instance.DEBUG3( "Valid DB at: " + aDBPath );
              result |= CheckDataResults.DBDataReady;
            }
          }
        }
      }
      catch ( Exception ) { }

      return result;
    }

    /// <summary>
    /// Removes every initial DBInfo from DBInfos, and deletes its folder when that folder's sync
    /// log has no uncompleted entries. Returns false when there are no DBInfos or when an exception
    /// occurs; the message then goes to LastError.
    /// </summary>
    internal bool CleanInitialDBs()
    {
      if ( DBInfos == null || DBInfos.Items.Count <= 0 ) return false;

      bool ok = false;
      try
      {
        App.Instance.LastError = null;
        List<DBInfoItem> initialDBs = DBInfos.GetInitialDBInfoItems();
        if ( initialDBs.Count > 0 )
        {
          string slogName;
          foreach ( DBInfoItem initDB in initialDBs )
          {
            // A folder that no longer exists is only dropped from the list.
            if ( Directory.Exists( initDB.CurrentDBPath ) )
            {
              // synlog muß da sein
              if ( initDB.DBSyncLog == null )
              {
                slogName = Path.Combine( initDB.CurrentDBPath, "synclog.slg" );
                // Loading replaces tempLoadedDBSyncLog. A missing synclog.slg still returns true,
                // and an empty log is attached.
                if ( LoadSyncLogInfosFromFile_Temp( slogName ) ) initDB.DBSyncLog = tempLoadedDBSyncLog;
              }

              // A folder whose log still has open entries stays on disk; only its list entry goes.
              if ( initDB.DBSyncLog != null && !initDB.DBSyncLog.HasUncompletedItems )
              {
                // Deletes the whole DB folder recursively, including files and subfolders.
                Directory.Delete( initDB.CurrentDBPath, true );
              }
            }

            // The entry leaves DBInfos whether or not its folder was deleted.
            DBInfos.Items.Remove( initDB );
          }
        }
        ok = true;
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
        App.Instance.LastError = "Fehler beim Bereinigen der DBInfos:\r\n" + exc.Message;
      }

      return ok;
    }

    /// <summary>
    /// With aCreateNewInitDBInfo set, first adds a new DBInfo filled with device data, creates its
    /// folder and saves it. Then, for every DBInfo, it sets CurrentDBPath and loads syncfiles.sfs
    /// and synclog.slg into it. Failed file loads are only logged in debug mode, and the entry
    /// still gets both collections. Returns false when there is nothing to do, or on an exception.
    /// </summary>
    internal bool CheckAndUpdateDBInfo( bool aCreateNewInitDBInfo )
    {
      if ( DBInfos == null || DBInfos.Items.Count <= 0 )
      {
        // An empty DBInfos is allowed only when a new entry is to be created.
        if ( !aCreateNewInitDBInfo ) return false;
      }
      bool result = false;
      
      if ( App.DebugModeOn ) sw = Stopwatch.StartNew();
      try
      {
        App.Instance.LastError = null;

        #region "create DBInfod for init"
        if ( aCreateNewInitDBInfo )
        {
          DBInfoItem dbInfo = DBInfos.AddNewDBInfoItem( null );
          dbInfo.Device_GUID = Utility.SetPPC_GUID( false );
          string phoneNrStr = Utility.GetPhoneNumber();
          // The number from Utility.GetPhoneNumber wins, with trailing blanks trimmed. When it is
          // empty, the owner phone is used instead.
          dbInfo.DeviceOwnerPhone = ( string.IsNullOrEmpty( phoneNrStr ) )
            ? Utility.GetDeviceOwnerPhone()
            : phoneNrStr.TrimEnd();
          dbInfo.DeviceName = Utility.GetDeviceName();
          dbInfo.DeviceOwnerName = Utility.GetDeviceOwnerName();
          dbInfo.DeviceMail = Utility.GetDeviceOwnerMail();

          // Same path rule as LoadLine and the loop below: AppDataPath, a backslash, then the DB
          // folder name.
          dbInfo.CurrentDBPath = string.Format( "{0}\\{1}", App.Instance.AppDataPath, dbInfo.DBFolderName );
          Directory.CreateDirectory( dbInfo.CurrentDBPath );

          // SaveDBInfoData writes only dirty entries. On failure the method returns false before
          // any sync data is loaded; the finally block still logs the time.
          if ( !SaveDBInfoData() )
            return false;
          else
            DBInfos.AcceptChanges();
        }
        #endregion

        string syncFilesInfoName;
        SyncFileCollection syncFiles;
        string slogName;
        foreach ( var dbInfo in DBInfos.Items )
        {
          dbInfo.CurrentDBPath = string.Format( "{0}\\{1}", App.Instance.AppDataPath, dbInfo.DBFolderName );
          
          // load sync-files-info
          syncFilesInfoName = Path.Combine( dbInfo.CurrentDBPath, "syncfiles.sfs" );
          // LoadSyncFileInfosFromFile always hands back a collection, empty on failure, so this
          // loop never leaves DBSyncFiles null.
          if ( !LoadSyncFileInfosFromFile( syncFilesInfoName, out syncFiles ) )
          {
            if ( App.DebugModeOn )
              DebugLog.Instance.DEBUG3( App.Instance.LastError );
          }
          dbInfo.DBSyncFiles = syncFiles;

          // load syncloginfo
          slogName = Path.Combine( dbInfo.CurrentDBPath, "synclog.slg" );
          // A missing synclog.slg counts as success, with an empty log.
          bool checkResult = LoadSyncLogInfosFromFile_Temp( slogName );
          if ( !checkResult )
          {
            if ( App.DebugModeOn )
              DebugLog.Instance.DEBUG3( App.Instance.LastError );
          }
          // Each load creates a new log, so every entry gets its own. Clearing the field
          // afterwards means that, once the loop ends, no DB's log can be reached through
          // tempLoadedDBSyncLog.
          tempLoadedDBSyncLog.DB_ID = dbInfo.ID;
          dbInfo.DBSyncLog = tempLoadedDBSyncLog;
          tempLoadedDBSyncLog = null;
        }
        result = true;
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
        App.Instance.LastError = "Schwerer Fehler beim Laden der DBInfo:\r\n" + exc.Message;
      }
      finally
      {
        // sw was started above only in debug mode, and only then is it read here.
        if ( App.DebugModeOn )
        {
          sw.Stop();
          DebugLog.Instance.DEBUG3( String.Format( "Load SyncInfo: {0} ({1} ms)", result ? "OK" : "FAILED", sw.ElapsedMilliseconds ) );
        }
      }

      return result;
    }

    /// <summary>
    /// Reads syncfiles.sfs into a new collection rooted at AppDataPath. A line starting with
    /// "LastSync_Date" within the first two lines sets the last local sync date. A line starting
    /// with a backslash is a file entry, split at SepChar. All other lines are skipped. A missing
    /// file returns false, and the empty collection is still handed out.
    /// </summary>
    private bool LoadSyncFileInfosFromFile( string aFilename, out SyncFileCollection aSyncFiles )
    {
      bool result = false;

      aSyncFiles = new SyncFileCollection() { RootDir = App.Instance.AppDataPath };
      try
      {
        if ( File.Exists( aFilename ) )
        {
          using ( StreamReader sr = new StreamReader( aFilename, Encoding.Default ) )
          {
            int index = 0;
            string sLine;
            string[] sLineFields;
            string[] sDateC;
            DateTime dt;
            bool ok;

            while ( !sr.EndOfStream )
            {
              sLine = sr.ReadLine();
              if ( sLine.Length > 0 )
              {
                // index counts every line, empty ones too, so the date line must be the first or
                // second line of the file.
                if ( index < 2 && sLine.StartsWith( "LastSync_Date" ) )
                {
                  sDateC = sLine.Split( new char[] { '=' } );
                  // Exactly one '=' is accepted: "LastSync_Date=x" splits into two parts, while a
                  // value holding another '=' gives three parts and is ignored.
                  if ( sDateC.Length == 2 )
                  {
                    dt = BaseItem.GetDateFromString( sDateC[1] );
                    aSyncFiles.LastLocalSyncDate = dt;
                  }
                }
                else if ( sLine[0] == '\\' )
                {
                  // Entries start with a backslash because AddSyncFileInfo stores names relative
                  // to AppDataPath, such as "\db_1\catalog.cag". SaveSyncFileInfo appends these
                  // rows without a header.
                  sLineFields = sLine.Split( new char[] { SepChar } );
                  // Fields are mapped by the collection's own single-item structure. The ok flag
                  // is not checked, so a row it rejects does not stop the read.
                  aSyncFiles.AddSyncFileByFields( aSyncFiles.SingleItemFileStruct.FileStructure, sLineFields, true, out ok );
                }
              }
              // Counted for every line read, including the skipped ones.
              index++;
            }
          }
          result = true;
        }
        else
        {
          App.Instance.LastError = string.Format( "SyncFileInfo kann nicht geladen werden!\r\nHinweis: Datei '{0}'\r\nnicht gefunden!", aFilename );
        }
      }
      catch ( Exception exc )
      {
        App.Instance.LastError = "Schwerer Fehler beim Laden der SyncFileInfos:\r\n" + exc.Message;
      }
      return result;
    }

    /// <summary>
    /// Returns at once when the scratch log already holds this DB's loaded data and no reload is
    /// asked for. Otherwise it loads "&lt;AppDataPath&gt;\db_&lt;ID&gt;\synclog.slg" and tags the
    /// new log with the ID. Example: AppDataPath "\Card\data" and ID "7" give
    /// "\Card\data\db_7\synclog.slg".
    /// </summary>
    internal bool LoadSyncLogInfosFromFile_Temp( string aDB_ID, bool aReload )
    {
      if ( this.tempLoadedDBSyncLog != null &&
           this.tempLoadedDBSyncLog.DB_ID == aDB_ID &&
           this.tempLoadedDBSyncLog.DataLoaded && !aReload )
      {
        return true;
      }

      string slogName = string.Format( "{0}\\{1}{2}\\{3}", App.Instance.AppDataPath, "db_", aDB_ID, "synclog.slg" );
      if ( LoadSyncLogInfosFromFile_Temp( slogName ) )
      {
        this.tempLoadedDBSyncLog.DB_ID = aDB_ID;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Always starts from a new empty log, so after a failure tempLoadedDBSyncLog holds no stale
    /// rows.
    /// </summary>
    private bool LoadSyncLogInfosFromFile_Temp( string aFilename )
    {
      bool result = false;
      this.tempLoadedDBSyncLog = new SyncLogCollection();

      try
      {
        if ( File.Exists( aFilename ) )
        {
          // FileTag mode skips the structure comparison and reads columns in the order the file's
          // own header gives. ProtocolAll is the load type under which LoadLine stores sync log
          // rows.
          if ( LoadDataFromTagCSV( aFilename, FileDataTypes.SyncLog, BusinessItemTypes._Unknown,
                                   LoadTypes.ProtocolAll, FileLoadStructure.FileTag ) )
          {
            // DataLoaded is set only after a real file read, which the ID-based overload relies on
            // to skip repeat loads.
            this.tempLoadedDBSyncLog.DataLoaded = true;
            this.tempLoadedDBSyncLog.AcceptChanges();
            result = true;
          }
          else
          {
            DebugLog.Instance.REPORT( App.Instance.LastError );
            App.Instance.LastError = string.Format( "SyncLogInfo kann nicht geladen werden!\r\nHinweis:\r\n{0}", App.Instance.LastError );
          }
        }
        else
        {
          // A missing file counts as success but leaves DataLoaded false, so the ID-based overload
          // loads again next time. LastError still carries the not-found note.
          result = true;
          App.Instance.LastError = string.Format( "SyncLogInfo kann nicht geladen werden!\r\nHinweis: Datei '{0}'\nnicht gefunden!", aFilename );
          DebugLog.Instance.DEBUG3( App.Instance.LastError );
        }
      }
      catch ( Exception exc )
      {
        App.Instance.LastError = "Schwerer Fehler beim Laden der SyncLogInfos:\r\n" + exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          DebugLog.Instance.DEBUG3( string.Format( "Load SyncLog-Data: {0}", result ? "OK" : "FAILED" ) );
        }
      }
      return result;
    }

    /// <summary>
    /// Looks up a catalog entry by ID: type "CAG" searches Catalogs, and "PCY" searches
    /// ProjectProcesses. On a hit it returns true with the entry's description and parent ID. A
    /// null ID, any other type or no match gives false and null.
    /// </summary>
    internal bool GetCatalogInfo( string aCatalogID, string aCatalogType, out ProtocolReportItem.ExtraCatalogInfo catInfo )
    {
      catInfo = null;
      if ( aCatalogID != null )
      {
        if ( aCatalogType == "CAG" )
        {
          CatalogItem citem = Catalogs.GetCatalogByID( aCatalogID );
          if ( citem != null )
          {
            catInfo = new ProtocolReportItem.ExtraCatalogInfo( citem.Description, citem.ID_Parent );
            return true;
          }
        }
        else if ( aCatalogType == "PCY" )
        {
          ProjectProcessItem pitem = ProjectProcesses.GetProjectProcessByID( aCatalogID );
          if ( pitem != null )
          {
            catInfo = new ProtocolReportItem.ExtraCatalogInfo( pitem.Description, pitem.ID_Parent );
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Holt/generiert die Katalog(Parent)-Info über Zwischenspeicher innerhalb Protocol-Report-Item
    /// </summary>
    /// <param name="aPtRI"></param>
    /// <param name="catInfo"></param>
    /// <returns></returns>
    internal bool GetCatalogInfo( ProtocolReportItem aPtRI, out ProtocolReportItem.ExtraCatalogInfo catInfo )
    {
      // Same lookup as the ID-based overload, but the result is cached on the report item.
      catInfo = null;

      if ( aPtRI != null )
      {
        // ist interner Zwischenspeicher für Katalog-Parent gefüllt?
        catInfo = aPtRI.CatalogInfo;
        // A cached value is returned without checking whether Catalog_ID or Catalog_Type changed
        // since; this method never refreshes it.
        if ( catInfo != null )
        {
          return true;
        }

        if ( aPtRI.Catalog_Type == "CAG" )
        {
          CatalogItem citem = Catalogs.GetCatalogByID( aPtRI.Catalog_ID );
          if ( citem != null )
          {
            catInfo = new ProtocolReportItem.ExtraCatalogInfo( citem.Description, citem.ID_Parent );
            // Cached only on success, so a failed lookup is tried again on the next call.
            aPtRI.CatalogInfo = catInfo;
            return true;
          }
        }
        else if ( aPtRI.Catalog_Type == "PCY" )
        {
          ProjectProcessItem pitem = ProjectProcesses.GetProjectProcessByID( aPtRI.Catalog_ID );
          if ( pitem != null )
          {
            catInfo = new ProtocolReportItem.ExtraCatalogInfo( pitem.Description, pitem.ID_Parent );
            aPtRI.CatalogInfo = catInfo;
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Returns the cached path of a process, building it once through GetProcessPathFromID. The
    /// process's own name is left out, the root is kept, and the parts are joined by " | ".
    /// Example: for root R, child A and grandchild B, the walk for B skips B, adds A, then adds R
    /// and stops, giving "R | A".
    /// </summary>
    internal string GetProcessPath( ProjectProcessItem aPjPI )
    {
      if ( aPjPI != null )
      {
        // Zwischenspeicher innerhalb Process-Objekt holen/aktualisieren
        // (erst nachdem alle Hierachien geladen sind möglich!!)
        if ( aPjPI.ProcessPath == null )
        {
          // A top-level process gets the empty default. Since that is not null, it stays cached.
          aPjPI.ProcessPath = App.Instance.DataMan.GetProcessPathFromID( aPjPI.ID, false, true, " | ", "" );
        }

        return aPjPI.ProcessPath;
      }
      return null;
    }

    /// <summary>
    /// Returns the report's place path, rebuilding it when forced or not yet cached.
    /// GetPlacePathFromID leaves out the root place, so a report placed at the root gets the empty
    /// default.
    /// </summary>
    internal string GetReportPlacePath( ProtocolReportItem aPTRI, bool aForceUpdate )
    {
      if ( aPTRI != null )
      {
        if ( aForceUpdate || aPTRI.PlacePath == null )
        {
          aPTRI.PlacePath = App.Instance.DataMan.GetPlacePathFromID( aPTRI.Place_ID, " | ", "" );
        }
        return aPTRI.PlacePath;
      }
      return null;
    }

    /// <summary>
    /// Finds the member ID for an address. Project members are searched first, then the members of
    /// the current protocol. The first match wins, and null means none.
    /// </summary>
    internal string GetMemberIDByAddressID( string aAddressID )
    {
      foreach ( ProjectMemberItem pmI in this.ProjectMembers.Items )
      {
        if ( pmI.Address_ID == aAddressID )
        {
          return pmI.ID;
        }
      }
      foreach ( ProtocolMemberItem pmI in this.Protocols.CurrentProtocolMembers )
      {
        if ( pmI.Address_ID == aAddressID )
        {
          return pmI.ID;
        }
      }
      return null;
    }

    /// <summary>
    /// Loads the contacts of the current project's DB on first use, then looks the contact up by
    /// ID. A failed load gives null.
    /// </summary>
    internal ContactItem GetContactItem( string aContactID )
    {
      if ( LoadAddressDataFromDB( CurrentProject_DB_ID, false ) )
        return Contacts.GetContactByID( aContactID );
      return null;
    }

    /// <summary>
    /// Same load; then the contacts of the given type are searched for the source ID.
    /// </summary>
    internal ContactItem GetContactItem( string aContactSourceID, ContactItem.ContactTypes aContactType )
    {
      if ( LoadAddressDataFromDB( CurrentProject_DB_ID, false ) )
      {
        List<ContactItem> cl = Contacts.GetContactsByType( aContactType );
        if ( cl != null )
          return ContactItemCollection.GetContactBySourceID( cl, aContactSourceID );
      }
      return null;
    }

    /// <summary>
    /// Returns contacts of the current project's DB. With aOnlyProjectUsed and a current project,
    /// it returns only contacts found in ProjectUsedAddressRoles, each given its sorted project
    /// functions and crafts; if collecting the roles fails, it returns null. Without that filter,
    /// or with no current project, all contacts come back: the live list, or a copy when aAsNewList
    /// is set. A failed load shows LastError as a hint and returns null.
    /// </summary>
    internal List<ContactItem> GetPRPContactItems( bool aReload, bool aOnlyProjectUsed, bool aAsNewList )
    {
      if ( LoadAddressDataFromDB( CurrentProject_DB_ID, aReload ) )
      {
        // With aOnlyProjectUsed set but no current project, the code falls through to the
        // all-contacts branch.
        if ( aOnlyProjectUsed && Projects.CurrentProjectDefined )
        {
          if ( CollectAllAddressInfosOfCurProject() )
          {
            List<ContactItem> result = new List<ContactItem>();

            // zusätzlich all benutzte ermitteln
            ProjectUsedAddressRoleItem projAddrUsedInfo;
            // Contacts not present in the role map are left out of the filtered list.
            foreach ( ContactItem cI in Contacts.Items )
            {
              if ( App.Instance.DataMan.ProjectUsedAddressRoles.Items.TryGetValue( cI.ID, out projAddrUsedInfo ) )
              {
                if ( projAddrUsedInfo.ProjectUsedFunctions != null )
                {
                  // Funktionen/Gewerke zuweisen
                  projAddrUsedInfo.ProjectUsedFunctions.Sort();
                  cI.ProjectFunctions = projAddrUsedInfo.ProjectUsedFunctions;
                }
                if ( projAddrUsedInfo.ProjectUsedProcesses != null )
                {
                  // Funktionen/Gewerke zuweisen
                  projAddrUsedInfo.ProjectUsedProcesses.Sort();
                  cI.ProjectCrafts = projAddrUsedInfo.ProjectUsedProcesses;
                }

                // Added whether or not it has functions or crafts; either list may stay unset on
                // the contact.
                result.Add( cI );
              }
            }

            // The list is complete at this point, so trimming drops its spare capacity before it
            // is handed out.
            result.TrimExcess();
            return result;
          }
        }
        else
        {
          if ( !aAsNewList )
          {
            // This is the collection's own list, so changes a caller makes reach Contacts.
            return Contacts.Items;
          }
          else
          {
            // Shallow copy: the list is new, but the ContactItem objects are shared.
            return new List<ContactItem>( this.Contacts.Items );
          }
        }
      }
      else
      {
        Global.ShowHint( App.Instance.LastError, MessageBoxIcon.Information );
      }
      return null;
    }

    /// <summary>
    /// Fills ProjectUsedAddressRoles. The pass over the protocol files runs only while the map is
    /// still null. The addresses of project processes, project members, added participants of the
    /// current protocol and report responsibles are added on every call. Returns false only when
    /// reading the protocol files fails.
    /// </summary>
    internal bool CollectAllAddressInfosOfCurProject()
    {
      if ( ProjectUsedAddressRoles == null )
      {
        this.ProjectUsedAddressRoles = new ProjectUsedAddressRole();
        // On failure the map is reset to null, so the next call reads the protocol files again.
        if ( !LoadAddressIDsOfCurProjectProtocols() )
        {
          this.ProjectUsedAddressRoles = null;
          return false;
        }
      }

      // Projektvorgänge
      foreach ( ProjectProcessItem pjpi in ProjectProcesses.AllProjectCompanies )
      {
        // Processes that carry a company add their address as a craft, named by the process
        // description.
        ProjectUsedAddressRoles.AddProjUsedAddressID( pjpi.Address_ID, ProjectAddressInfoTypes.Craft, pjpi.Description, false );
      }
      // Projektmitglieder
      foreach ( ProjectMemberItem pjmri in ProjectMembers.Items )
      {
        // Project members add their address with their function text.
        ProjectUsedAddressRoles.AddProjUsedAddressID( pjmri.Address_ID, ProjectAddressInfoTypes.Function, pjmri.Function, false );
      }
      // zusätzliche Protokoll-Teilnehmer
      foreach ( ProtocolMemberItem ptmI in App.Instance.DataMan.Protocols.CurrentProtocolAddedParticipants )
      {
        // Participants of the current protocol outside the project members get a fixed German
        // label as their function.
        ProjectUsedAddressRoles.AddProjUsedAddressID( ptmI.Address_ID, ProjectAddressInfoTypes.Function, "zusätzlicher Teiln.", false );
      }
      // Protokoll-Report-Verantwortliche
      foreach ( ProtocolReportItem ptrI in this.Protocols.CurrentProtocolReports )
      {
        // Each report's responsible address gets another fixed German label.
        ProjectUsedAddressRoles.AddProjUsedAddressID( ptrI.Address_ID, ProjectAddressInfoTypes.Function, "Verantwortlicher", false );
      }

      return true;
    }

    /// <summary>
    /// Records a changed file for the next sync. The AppDataPath prefix is cut off so the entry is
    /// relative. Example: "&lt;AppDataPath&gt;\db_1\catalog.cag" becomes "\db_1\catalog.cag"; the
    /// entry keeps "\" as separator, whatever the system's is (the list reads rows by it).
    /// </summary>
    public void AddSyncFileInfo( string aID, string aFileName, SyncFileTypes aSyncFileType, DateTime aModifyDate )
    {
      // Created on first use; SaveData resets it after writing syncfiles.sfs.
      if ( NewSyncFiles == null )
      {
        NewSyncFiles = new SyncFileCollection();
      }
      // AppDataPath must not be empty here, because String.Replace throws on an empty search
      // string. Every occurrence is removed, not only the leading one.
      string relSyncFileName = aFileName.Replace( App.Instance.AppDataPath, "" ).Replace( Path.DirectorySeparatorChar, '\\' );
      NewSyncFiles.AddNewSyncFileItem( aID, relSyncFileName, aSyncFileType, aModifyDate );
      if ( App.DebugModeOn )
      {
        DebugLog.Instance.DEBUG3( string.Format( "SFS-Item added: {0}", relSyncFileName ) );
      }
    }

    /// <summary>
    /// Builds a '|'-joined display text for the owner of a media item, chosen by owner type.
    /// Returns null for an empty ID, an unknown type, or an owner that cannot be found. Lookups go
    /// through App.Instance.DataMan, so they use that instance's collections.
    /// </summary>
    public string GetItemInfo( MediaOwnerTypes aMediaOwnerType, string aOwnerID )
    {
      if ( String.IsNullOrEmpty( aOwnerID ) || aMediaOwnerType == MediaOwnerTypes.Unknown )
      {
        return null;
      }
      string result = null;

      ContactItem ci;
      ProjectItem pi;
      ProtocolItem pti;
      ProjectMemberItem pmi;
      ProtocolMemberItem ptmi;
      List<ProjectProcessItem> ppiL;
      ProtocolReportItem ptRI;

      switch ( aMediaOwnerType )
      {
        case MediaOwnerTypes.mad_:
          // GetContactItem first loads the contacts of the current project's DB if needed.
          ci = App.Instance.DataMan.GetContactItem( aOwnerID );
          if ( ci != null )
          {
            result = Utility.GetCombinedAddressText( AddressViewTypes.AddressPerson_AddressName,
                                       ci.GetCombinedName( null ),
                                       ci.GetCombinedCompany( null ),
                                       "<kein Name>", '|' );
          }
          break;
        case MediaOwnerTypes.mpj_:
          pi = App.Instance.DataMan.Projects.GetProjectByID( aOwnerID );
          // Example: Description "Hall", Description2 "North", no short name and number "17" give
          // "Hall|North|17"; empty parts add nothing.
          if ( pi != null )
          {
            result = pi.Description;
            if ( !String.IsNullOrEmpty( pi.Description2 ) )
            {
              result += string.Format( "|{0}", pi.Description2 );
            }
            if ( !String.IsNullOrEmpty( pi.ProjectShort ) )
            {
              result += string.Format( "|{0}", pi.ProjectShort );
            }
            if ( !String.IsNullOrEmpty( pi.ProjectNo ) )
            {
              result += string.Format( "|{0}", pi.ProjectNo );
            }
          }
          break;
        case MediaOwnerTypes.mpt_:
          pti = App.Instance.DataMan.Protocols.GetProtocolByID( aOwnerID );
          if ( pti != null )
          {
            result = pti.DescriptionDetail;
          }
          break;
        case MediaOwnerTypes.mpm_:
          // The owner ID may belong to a project member or to a protocol member; project members
          // are searched first.
          pmi = App.Instance.DataMan.ProjectMembers.GetProjectMemberByID( aOwnerID );
          if ( pmi != null )
          {
            result = pmi.GetAddressText( AddressViewTypes.AddressPerson_AddressName, "?", '|' );
          }
          else
          {
            ptmi = App.Instance.DataMan.Protocols.GetProtocolMemberByID( aOwnerID );
            if ( ptmi != null )
            {
              result = ptmi.GetAddressText( AddressViewTypes.AddressPerson_AddressName, "?", '|' );
            }
          }
          break;
        case MediaOwnerTypes.mpc_:
          // A company is identified by its address ID; the first process carrying that address
          // supplies the text.
          ppiL = App.Instance.DataMan.ProjectProcesses.GetAllProjectProcessesByAddressID( aOwnerID );
          if ( ppiL != null && ppiL.Count > 0 )
          {
            result = ppiL[0].GetAddressText( AddressViewTypes.AddressPerson_AddressName, "?", '|' );
          }
          break;
        case MediaOwnerTypes.mpp_:
          // The path includes the process itself but not the root. Example: for root R, A and B
          // with owner B, B is added, then A, and R stops the walk, giving "A|B".
          result = App.Instance.DataMan.GetProcessPathFromID( aOwnerID, true, false, "|", "-" );
          break;
        case MediaOwnerTypes.mrp_:
          // A report shows the path of its catalog entry, taken from Catalogs for "CAG" or from
          // the processes for "PCY", with its own name included and the root excluded. Other types
          // leave null.
          ptRI = App.Instance.DataMan.Protocols.GetProtocolReportByID( aOwnerID );
          if ( ptRI != null )
          {
            if ( ptRI.Catalog_Type == "CAG" )
            {
              result = App.Instance.DataMan.GetCatalogPathFromID( ptRI.Catalog_ID, true, false, "|", "-" );
            }
            else if ( ptRI.Catalog_Type == "PCY" )
            {
              result = App.Instance.DataMan.GetProcessPathFromID( ptRI.Catalog_ID, true, false, "|", "-" );
            }
          }
          break;
      }
      return result;
    }

    /// <summary>
    /// Same owner lookup as GetItemInfo, but the result is split into header, subject and source
    /// text, all "" by default. Returns false only for an empty ID or the Unknown type. A failed
    /// lookup still returns true with empty texts, except that the mpm_ and mpc_ cases set their
    /// subject before the lookup.
    /// </summary>
    public bool GetNoteProperties( MediaOwnerTypes aMediaOwnerType, string aOwnerID, 
                                   out string headerText, out string subject, out string sourceText )
    {
      headerText = subject = sourceText = "";
      if ( string.IsNullOrEmpty( aOwnerID ) || aMediaOwnerType == MediaOwnerTypes.Unknown )
      {
        return false;
      }

      ContactItem ci;
      ProjectItem pi;
      ProtocolItem pti;
      ProjectMemberItem pmi;
      ProtocolMemberItem ptmi;
      List<ProjectProcessItem> ppiL;
      ProjectProcessItem ppI;
      ProtocolReportItem aPTRI;
      ProtocolReportItem.ExtraCatalogInfo aCatI;

      switch ( aMediaOwnerType )
      {
        case MediaOwnerTypes.mad_:
          ci = App.Instance.DataMan.GetContactItem( aOwnerID );
          if ( ci != null )
          {
            subject = "Adressnotiz";
            sourceText = headerText = Utility.GetCombinedAddressText( AddressViewTypes.AddressPerson_AddressName,
                                       ci.GetCombinedName( null ),
                                       ci.GetCombinedCompany( null ),
                                       "<kein Name>", '|' );
          }
          break;
        case MediaOwnerTypes.mpj_:
          pi = App.Instance.DataMan.Projects.GetProjectByID( aOwnerID );
          if ( pi != null )
          {
            subject = "Projektnotiz";
            headerText = pi.Description;
            if ( !String.IsNullOrEmpty( pi.Description2 ) )
            {
              headerText += string.Format( "|{0}", pi.Description2 );
            }
            if ( !String.IsNullOrEmpty( pi.ProjectShort ) )
            {
              headerText += string.Format( "|{0}", pi.ProjectShort );
            }
            if ( !String.IsNullOrEmpty( pi.ProjectNo ) )
            {
              headerText += string.Format( "|{0}", pi.ProjectNo );
            }
            sourceText = headerText;
          }
          break;
        case MediaOwnerTypes.mpt_:
          pti = App.Instance.DataMan.Protocols.GetProtocolByID( aOwnerID );
          if ( pti != null )
          {
            subject = "Protokollnotiz";
            sourceText = headerText = pti.DescriptionDetail;
          }
          break;
        case MediaOwnerTypes.mpm_:
          subject = "Teilnehmernotiz";
          pmi = App.Instance.DataMan.ProjectMembers.GetProjectMemberByID( aOwnerID );
          if ( pmi != null )
          {
            sourceText = headerText = pmi.GetAddressText( AddressViewTypes.AddressPerson_AddressName, "?", '|' );
          }
          else
          {
            ptmi = App.Instance.DataMan.Protocols.GetProtocolMemberByID( aOwnerID );
            if ( ptmi != null )
            {
              sourceText = headerText = ptmi.GetAddressText( AddressViewTypes.AddressPerson_AddressName, "?", '|' );
            }
          }
          break;
        case MediaOwnerTypes.mpc_:
          subject = "Firmennotiz";
          ppiL = App.Instance.DataMan.ProjectProcesses.GetAllProjectProcessesByAddressID( aOwnerID );
          if ( ppiL != null && ppiL.Count > 0 )
          {
            sourceText = headerText = ppiL[0].GetAddressText( AddressViewTypes.AddressPerson_AddressName, "?", '|' );
          }
          break;
        case MediaOwnerTypes.mpp_:
          // For a process note, the subject is the process name and the header is the path above
          // it. GetProcessPathFromID starts at the parent and leaves out both the parent's own
          // name and the root: for root R, A, B, C with owner C, the header is "A".
          ppI = App.Instance.DataMan.ProjectProcesses.GetProjectProcessByID( aOwnerID );
          if ( ppI != null )
          {
            sourceText = subject = ppI.Description;
            headerText = App.Instance.DataMan.GetProcessPathFromID( ppI.ID_Parent, false, false, "|", "-" );
          }
          break;
        case MediaOwnerTypes.mrp_:
          aPTRI = App.Instance.DataMan.Protocols.GetProtocolReportByID( aOwnerID );
          // GetCatalogInfo fills or reuses the report's cached catalog info. The header is the
          // path above the catalog entry's parent, built the same way as for process notes.
          if ( aPTRI != null && 
               GetCatalogInfo( aPTRI, out aCatI ) && aCatI != null )
          {
            sourceText = subject = aCatI.Description;
            if ( aPTRI.Catalog_Type == "CAG" )
            {
              headerText = App.Instance.DataMan.GetCatalogPathFromID( aCatI.Catalog_ID_Parent, false, false, "|", "-" );
            }
            else if ( aPTRI.Catalog_Type == "PCY" )
            {
              headerText = App.Instance.DataMan.GetProcessPathFromID( aCatI.Catalog_ID_Parent, false, false, "|", "-" );
            }
          }
          break;
      }
      return true;
    }

    /// <summary>
    /// Returns the given place ID followed by the IDs of all places below it, depth first and
    /// without repeats. A null or empty root yields a one-element list holding just that value.
    /// Null comes back when the places cannot be loaded. An exception is logged, and the list built
    /// so far is returned.
    /// </summary>
    public List<string> GetPlaceIDsFromParentPlaceID( string aRootPlaceID )
    {
      List<string> result = null;
      // alle Places holen
      if ( App.Instance.DataMan.LoadProjectPlacesOfCurProject( false ) )
      {
        try
        {
          result = new List<string>();

          AddStringToList( aRootPlaceID, ref result );

          if ( !String.IsNullOrEmpty( aRootPlaceID ) )
          {
            GetChildPlaceIDs( aRootPlaceID, ref result );
          }
          result.TrimExcess();
        }
        catch ( Exception exc )
        {
          DebugLog.Instance.REPORT( exc );
        }
      }
      return result;
    }

    /// <summary>
    /// Recursive walk: each child is added, then its own children, before the next sibling.
    /// Example: root P with children A (which has child A1) and B gives P, A, A1, B. Parent links
    /// must not form a cycle, since the duplicate check stops repeats in the list but not the
    /// recursion.
    /// </summary>
    private void GetChildPlaceIDs( string aParentPlaceID, ref List<string> aList )
    {
      List<ProjectPlaceItem> ppFoundItems = ProjectPlaces.GetProjectPlaceByParentID( aParentPlaceID );
      foreach ( ProjectPlaceItem ppI in ppFoundItems )
      {
        AddStringToList( ppI.ID, ref aList );
        GetChildPlaceIDs( ppI.ID, ref aList );
      }
    }

    /// <summary>
    /// Keeps the list free of repeats; Contains is a linear scan over the list.
    /// </summary>
    private static void AddStringToList( string aString, ref List<string> aList )
    {
      if ( !aList.Contains( aString ) )
      {
        aList.Add( aString );
      }
    }

    /// <summary>
    /// Builds the path from the place up to, but not including, its root place, joined by
    /// aSeparator. Example: Building (root), Floor 1, Room 4: for Room 4 the walk adds "Room 4",
    /// then "Floor 1 | Room 4", and stops at Building. A root place, an unknown ID or an empty ID
    /// gives defaultValue. The places of the current project are loaded first; if that fails,
    /// defaultValue is returned.
    /// </summary>
    public string GetPlacePathFromID( string aPlaceID, string aSeparator, string defaultValue )
    {
      string result = defaultValue;

      // alle Places holen
      if ( App.Instance.DataMan.LoadProjectPlacesOfCurProject( false ) )
      {
        try
        {
          if ( !String.IsNullOrEmpty( aPlaceID ) )
          {
            StringBuilder sbPath = new StringBuilder();
            ProjectPlaceItem ppI;
            do
            {
              ppI = ProjectPlaces.GetProjectPlaceByID( aPlaceID );
              if ( ppI != null )
              {
                if ( String.IsNullOrEmpty( ppI.ID_Parent ) )
                  break;

                // Each name goes in front. The separator follows it only when something is already
                // there, so no separator trails the path.
                sbPath.Insert( 0, string.Format( "{0}{1}", ppI.Description, sbPath.Length == 0 ? "" : aSeparator ) );

                // Climbs to the parent. The loop ends when a place is not found or the root is
                // reached.
                aPlaceID = ppI.ID_Parent;
              }
            } while ( ppI != null );

            if ( sbPath.Length > 0 ) result = sbPath.ToString();
          }
        }
        catch ( Exception exc )
        {
          DebugLog.Instance.REPORT( exc );
        }
      }

      return result;
    }

    /// <summary>
    /// Builds a catalog path upward from aCatalogID, joined by aSeparator. aIncludeParamID decides
    /// whether the start entry's own name is shown, and aIncludeRootID whether the top entry
    /// without a parent is shown. Unlike the process and place versions, it loads nothing, so
    /// Catalogs must already be filled. Example: root K, child L, grandchild M: M with (true,
    /// false) gives "L|M", and with (false, true) gives "K|L".
    /// </summary>
    public string GetCatalogPathFromID( string aCatalogID, bool aIncludeParamID, bool aIncludeRootID, string aSeparator, string defaultValue )
    {
      string result = defaultValue;

      try
      {
        if ( !String.IsNullOrEmpty( aCatalogID ) )
        {
          StringBuilder sbPath = new StringBuilder();
          CatalogItem pi;
          bool paramID = true;

          do
          {
            pi = this.Catalogs.GetCatalogByID( aCatalogID );
            if ( pi != null )
            {
              // Top entry reached: it is added only with aIncludeRootID, and the walk ends either
              // way. A start entry that is itself a root therefore depends on aIncludeRootID
              // alone.
              if ( String.IsNullOrEmpty( pi.ID_Parent ) )
              {
                // root id hinzuordnen?
                if ( !aIncludeRootID )
                  break;

                sbPath.Insert( 0, string.Format( "{0}{1}", pi.Description, sbPath.Length == 0 ? "" : aSeparator ) );
                break;
              }
              else
              {
                // descr. hinzuordnen wenn aIncludeParamID=true und nur aus 1. Durchlauf sonst
                if ( ( paramID && aIncludeParamID ) || ( !paramID ) )
                {
                  sbPath.Insert( 0, string.Format( "{0}{1}", pi.Description, sbPath.Length == 0 ? "" : aSeparator ) );
                }
                aCatalogID = pi.ID_Parent;
                // From here on, every entry up to the root is named.
                paramID = false;
              }
            }
          }
          while ( pi != null );

          if ( sbPath.Length > 0 ) result = sbPath.ToString();
        }
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
      }

      return result;
    }

    /// <summary>
    /// Same walk as GetCatalogPathFromID, but over the project processes, which are first loaded
    /// for the current project. defaultValue comes back when that load fails, the ID is empty, or
    /// no name was collected.
    /// </summary>
    public string GetProcessPathFromID( string aProcessID, bool aIncludeParamID, bool aIncludeRootID, string aSeparator, string defaultValue )
    {
      string result = defaultValue;

      // alle Vorgänge holen
      if ( App.Instance.DataMan.LoadProjectProcessesOfCurProject( false ) )
      {
        try
        {
          if ( !String.IsNullOrEmpty( aProcessID ) )
          {
            StringBuilder sbPath = new StringBuilder();
            ProjectProcessItem ppI;
            bool paramID = true;

            do
            {
              ppI = App.Instance.DataMan.ProjectProcesses.GetProjectProcessByID( aProcessID );
              if ( ppI != null )
              {
                if ( String.IsNullOrEmpty( ppI.ID_Parent ) )
                {
                  // root id hinzuordnen?
                  if ( !aIncludeRootID )
                    break;

                  sbPath.Insert( 0, string.Format( "{0}{1}", ppI.Description, sbPath.Length == 0 ? "" : aSeparator ) );
                  break;
                }
                else
                {
                  // descr. hinzuordnen wenn aIncludeParamID=true und nur aus 1. Durchlauf sonst
                  if ( ( paramID && aIncludeParamID ) || ( !paramID ) )
                  {
                    sbPath.Insert( 0, string.Format( "{0}{1}", ppI.Description, sbPath.Length == 0 ? "" : aSeparator ) );
                  }
                  aProcessID = ppI.ID_Parent;
                  paramID = false;
                }
              }
            } while ( ppI != null );

            if ( sbPath.Length > 0 ) result = sbPath.ToString();
          }
        }
        catch ( Exception exc )
        {
          DebugLog.Instance.REPORT( exc );
        }
      }

      return result;
    }

    /// <summary>
    /// Walks up from the given process and returns the first process, itself included, that has an
    /// Address_ID. Returns null when none up to the root has one.
    /// </summary>
    public ProjectProcessItem GetProcessItemWithCompanyFromID( string aProcessID )
    {
      ProjectProcessItem cpI = null;
      bool hasAddress = false;

      while ( !String.IsNullOrEmpty( aProcessID ) )
      {
        cpI = App.Instance.DataMan.ProjectProcesses.GetProjectProcessByID( aProcessID );
        if ( cpI != null )
        {
          if ( !String.IsNullOrEmpty( cpI.Address_ID ) )
          {
            hasAddress = true;
            break;
          }

          // A process listed as its own parent ends the walk instead of repeating it.
          aProcessID = ( cpI.ID_Parent != aProcessID ) ? cpI.ID_Parent : null;
        }
        else
        {
          aProcessID = null;
        }
      }

      if ( hasAddress ) return cpI;
      // return null for not found!!
      return null;
    }

    /// <summary>
    /// Finds the nearest ancestor with a company, starting at the parent, so the source's own
    /// Address_ID is not considered. The answer is cached in ParentItemWithCompany on the source
    /// and on every process passed on the way, and a cached value met on the way ends the walk
    /// early. aSourcePJPI must not be null. Example: C under B under A, with an address on A: the
    /// list holds C and B, and both get A.
    /// </summary>
    public ProjectProcessItem GetAndSetProcessItemWithCompany( ProjectProcessItem aSourcePJPI, bool aForceUpdate )
    {
      // A cache hit is returned directly; a null cache, or aForceUpdate, leads to a new walk.
      if ( !aForceUpdate && aSourcePJPI.ParentItemWithCompany != null ) return aSourcePJPI.ParentItemWithCompany;

      ProjectProcessItem cpI = null;
      bool hasAddress = false;

      string pID = aSourcePJPI.ID_Parent;
      List<ProjectProcessItem> pjpiList = new List<ProjectProcessItem>();
      pjpiList.Add( aSourcePJPI );

      while ( !String.IsNullOrEmpty( pID ) )
      {
        cpI = App.Instance.DataMan.ProjectProcesses.GetProjectProcessByID( pID );
        if ( cpI != null )
        {
          if ( !String.IsNullOrEmpty( cpI.Address_ID ) )
          {
            // Address_ID hat der Root-Knoten vom ausgwählten ältesten Vorgang mit Address_ID
            hasAddress = true;
            break;
          }
          else if ( cpI.ParentItemWithCompany != null )
          {
            // An ancestor that already knows its company answers for the whole chain below it.
            hasAddress = true;
            // wenn vorhanden gib das Objekt aus dem Zwischenspeicher zurück
            cpI = cpI.ParentItemWithCompany;
            break;
          }

          pjpiList.Add( cpI );
          pID = cpI.ID_Parent;
        }
        else
        {
          pID = null;
        }
      }

      // Caching happens only on a hit. When no company is found nothing is stored, so the next
      // call walks again.
      if ( hasAddress )
      {
        // für alle PJPIs im Zwischenspeicher einen Verweis zum gefundenen Objekt ablegen
        foreach ( ProjectProcessItem ppI in pjpiList )
        {
          ppI.ParentItemWithCompany = cpI;
        }
        
        return cpI;
      }

      // return null for not found!!
      return null;
    }

    #region "DBdata methods"

    /// <summary>
    /// Empties the DB-level data and clears each DB_ID, so the next Load...FromDB call reads its
    /// file again. DBInfos, Projects and the project collections are left as they are.
    /// </summary>
    public void ClearCurrentDBData()
    {
      Current_TS_ID = null;
      if ( MasterData != null ) { MasterData.Reset(); MasterData.DB_ID = null; }
      if ( ProjectAutoIncs != null ) { ProjectAutoIncs.Reset(); ProjectAutoIncs.DB_ID = null; }
      if ( tempLoadedDBSyncLog != null ) { tempLoadedDBSyncLog.Reset(); tempLoadedDBSyncLog.DB_ID = null; }
      if ( Contacts != null ) { Contacts.Reset(); Contacts.DB_ID = null; }
      if ( Catalogs != null ) { Catalogs.Reset(); Catalogs.DB_ID = null; }
    }

    /// <summary>
    /// Empties the lists of the project-level collections and frees their spare capacity.
    /// Protocols, the schedule and the ...OfCurProjectLoaded flags kept in Projects are left as
    /// they are.
    /// </summary>
    public void ClearCurrentProjectData()
    {
      ProjectMembers.Items.Clear();
      ProjectMembers.Items.TrimExcess();
      ProjectProcesses.Items.Clear();
      ProjectProcesses.Items.TrimExcess();
      ProjectPlaces.Items.Clear();
      ProjectPlaces.Items.TrimExcess();
      ProjectMedias.Items.Clear();
      ProjectMedias.Items.TrimExcess();
      UserFieldData.Items.Clear();
      UserFieldData.Items.TrimExcess();
      // Contacts carry project functions and crafts only after CollectAllAddressInfosOfCurProject
      // has run, so they are cleared only when the role map exists.
      if ( ProjectUsedAddressRoles != null )
      {
        ClearProjectFunctionAndCraftFromContacts();
      }
      ProjectUsedAddressRoles = null;
    }

    /// <summary>
    /// Removes the per-project functions and crafts that GetPRPContactItems put on the contacts.
    /// </summary>
    public void ClearProjectFunctionAndCraftFromContacts()
    {
      Contacts.ClearAllProjectFunctionsAndProcesses();
    }

    /// <summary>
    /// Checks one section header such as "&lt;ContactþIDþName&gt;". The brackets are trimmed, and
    /// the rest is split at SepChar into a table name and field names. The file type, and for
    /// protocol and master files also the table name, select the business item type and the
    /// expected structure. In FileTag mode the header's own fields are taken as they stand;
    /// otherwise the name, field count and field order must match the structure LoadTableStruct
    /// stored. The result carries OK, the type, whether it was requested, and the field list
    /// LoadLine maps rows by.
    /// </summary>
    private void CheckTagStructure( FileDataTypes aFileDataType, BusinessItemTypes aRequestedType, string aCSVTagTableDefLine, FileLoadStructure aFileLoadStructure, out TagFileCheckResult result )
    {
      result = new TagFileCheckResult();
      bool sectionOK = true;

      // da noch nicht vorhanden initialiseren
      string tableName = null;
      string[] tableFieldStructure = null;

      string[] aCSVTagTableDefinition = null;
      // In FileTag mode the file describes itself, so no stored structure is needed or compared.
      bool forceStruct = aFileLoadStructure == FileLoadStructure.FileTag;

      try
      {
          aCSVTagTableDefLine = aCSVTagTableDefLine.Trim( new char[] { '<', '>' } );
          aCSVTagTableDefinition = aCSVTagTableDefLine.Split( SepChar );
          if ( aCSVTagTableDefinition.Length > 0 )
          {
            switch ( aFileDataType )
            {
              case FileDataTypes.ProjectDataSimple:
                result.BusinessItemType = BusinessItemTypes.Project;
                tableName = aCSVTagTableDefinition[0];
                result.RequestedItemFound = true;
                // A ProjectDataSimple file needs no structure check. Returning here skips the
                // finally-side assignment of TableName, but the finally block still copies the
                // field list and sets OK.
                return;
              case FileDataTypes.ProjectData:
                result.BusinessItemType = BusinessItemTypes.Project;
                if ( forceStruct )
                {
                  tableName = aCSVTagTableDefinition[0];
                }
                else
                {
                  if ( this.Projects.SingleItemFileStruct != null )
                  {
                    tableName = this.Projects.SingleItemFileStruct.FileTableName;
                    tableFieldStructure = this.Projects.SingleItemFileStruct.FileStructure;
                  }
                }
                break;
              case FileDataTypes.ProjectMember:
                result.BusinessItemType = BusinessItemTypes.ProjectMember;
                if ( forceStruct )
                {
                  tableName = aCSVTagTableDefinition[0];
                }
                else
                {
                  if ( this.ProjectMembers.SingleItemFileStruct != null )
                  {
                    tableName = this.ProjectMembers.SingleItemFileStruct.FileTableName;
                    tableFieldStructure = this.ProjectMembers.SingleItemFileStruct.FileStructure;
                  }
                }
                break;
              case FileDataTypes.ProjectProcess:
                result.BusinessItemType = BusinessItemTypes.ProjectProcess;
                if ( forceStruct )
                {
                  tableName = aCSVTagTableDefinition[0];
                }
                else
                {
                  if ( this.ProjectProcesses.SingleItemFileStruct != null )
                  {
                    tableName = this.ProjectProcesses.SingleItemFileStruct.FileTableName;
                    tableFieldStructure = this.ProjectProcesses.SingleItemFileStruct.FileStructure;
                  }
                }
                break;
              case FileDataTypes.ProjectMedia:
                result.BusinessItemType = BusinessItemTypes.ProjectMedia;
                if ( forceStruct )
                {
                  tableName = aCSVTagTableDefinition[0];
                }
                else
                {
                  if ( this.ProjectMedias.SingleItemFileStruct != null )
                  {
                    tableName = this.ProjectMedias.SingleItemFileStruct.FileTableName;
                    tableFieldStructure = this.ProjectMedias.SingleItemFileStruct.FileStructure;
                  }
                }
                break;
              case FileDataTypes.ProjectPlace:
                result.BusinessItemType = BusinessItemTypes.ProjectPlace;
                if ( forceStruct )
                {
                  tableName = aCSVTagTableDefinition[0];
                }
                else
                {
                  if ( this.ProjectPlaces.SingleItemFileStruct != null )
                  {
                    tableName = this.ProjectPlaces.SingleItemFileStruct.FileTableName;
                    tableFieldStructure = this.ProjectPlaces.SingleItemFileStruct.FileStructure;
                  }
                }
                break;
              case FileDataTypes.ProtocolData:
                // Protocol files hold several sections; the table name decides which of the four
                // protocol structures applies.
                switch ( aCSVTagTableDefinition[0] )
                {
                  case "Protocol":
                    result.BusinessItemType = BusinessItemTypes.Protocol;
                    if ( forceStruct )
                    {
                      tableName = aCSVTagTableDefinition[0];
                    }
                    else if ( this.Protocols.ProtocolItemFileStruct != null )
                    {
                      tableName = this.Protocols.ProtocolItemFileStruct.FileTableName;
                      tableFieldStructure = this.Protocols.ProtocolItemFileStruct.FileStructure;
                    }
                    break;
                  case "ProjectMember":
                    result.BusinessItemType = BusinessItemTypes.ProtocolMember;
                    if ( forceStruct )
                    {
                      tableName = aCSVTagTableDefinition[0];
                    }
                    else if ( this.Protocols.PTMemberItemFileStruct != null )
                    {
                      tableName = this.Protocols.PTMemberItemFileStruct.FileTableName;
                      tableFieldStructure = this.Protocols.PTMemberItemFileStruct.FileStructure;
                    }
                    break;
                  case "ProjectCraft":
                    result.BusinessItemType = BusinessItemTypes.ProtocolProcess;
                    if ( forceStruct )
                    {
                      tableName = aCSVTagTableDefinition[0];
                    }
                    else if ( this.Protocols.PTProcessItemFileStruct != null )
                    {
                      tableName = this.Protocols.PTProcessItemFileStruct.FileTableName;
                      tableFieldStructure = this.Protocols.PTProcessItemFileStruct.FileStructure;
                    }
                    break;
                  case "Report":
                    result.BusinessItemType = BusinessItemTypes.ProtocolReport;
                    if ( forceStruct )
                    {
                      tableName = aCSVTagTableDefinition[0];
                    }
                    else if ( this.Protocols.PTReportItemFileStruct != null )
                    {
                      tableName = this.Protocols.PTReportItemFileStruct.FileTableName;
                      tableFieldStructure = this.Protocols.PTReportItemFileStruct.FileStructure;
                    }
                    break;
                  default:
                    {
                      // An unknown section returns with sectionOK still true, so the finally block
                      // marks the result OK with RequestedItemFound false. LoadDataFromTagCSV then
                      // skips the section and logs ErrorInfo as info instead of failing.
                      result.BusinessItemType = BusinessItemTypes._Unknown;
                      result.ErrorInfo = string.Format( "Lese-/Schreib-Methoden für Dateien vom Typ {0}<{1}> nicht implementiert!", aFileDataType, aCSVTagTableDefinition[0] );
                      return;
                    }
                }
                break;
              case FileDataTypes.Master:
                bool found = false;
                bool isInstructState = false;
                // Master files ignore FileTag mode. InstructState has its own structure, the ten
                // simple lists share SimpleItemFileStruct, and any other name is an unsupported
                // section.
                switch ( aCSVTagTableDefinition[0] )
                {
                  case "InstructState":
                    result.BusinessItemType = BusinessItemTypes.MDataInstructState;
                    if ( MasterData.InstructStateItemFileStruct != null )
                    {
                      tableName = MasterData.InstructStateItemFileStruct.FileTableName;
                      tableFieldStructure = MasterData.InstructStateItemFileStruct.FileStructure;
                    }
                    isInstructState = true;
                    break;
                  case "Temperature":
                    result.BusinessItemType = BusinessItemTypes.MDataTemperature;
                    found = true;
                    break;
                  case "Weather":
                    result.BusinessItemType = BusinessItemTypes.MDataWeather;
                    found = true;
                    break;
                  case "Wind":
                    result.BusinessItemType = BusinessItemTypes.MDataWind;
                    found = true;
                    break;
                  case "Phase":
                    result.BusinessItemType = BusinessItemTypes.MDataPhase;
                    found = true;
                    break;
                  case "Humidy":
                    result.BusinessItemType = BusinessItemTypes.MDataHumindy;
                    found = true;
                    break;
                  case "Employee":
                    result.BusinessItemType = BusinessItemTypes.MDataEmployee;
                    found = true;
                    break;
                  case "ProtType":
                    result.BusinessItemType = BusinessItemTypes.MDataProtType;
                    found = true;
                    break;
                  case "ProjectNoteType":
                    result.BusinessItemType = BusinessItemTypes.MDataProjectNoteType;
                    found = true;
                    break;
                  case "ReportPriority":
                    result.BusinessItemType = BusinessItemTypes.MDataReportPriority;
                    found = true;
                    break;
                  case "NoteSubject":
                    result.BusinessItemType = BusinessItemTypes.MDataNoteSubject;
                    found = true;
                    break;
                }
                // InstructState is complete at this point and must not fall into the shared
                // simple-list check below.
                if ( isInstructState )
                {
                  break;
                }
                // The simple lists take their table name from the header itself, so the name check
                // below always passes and only the fields are compared with the shared structure.
                if ( found && MasterData.SimpleItemFileStruct != null )
                {
                  tableName = aCSVTagTableDefinition[0];
                  tableFieldStructure = MasterData.SimpleItemFileStruct.FileStructure;
                }
                else
                {
                  result.BusinessItemType = BusinessItemTypes._Unknown;
                  result.ErrorInfo = string.Format( "Lese-/Schreib-Methoden für Dateien vom Typ {0}<{1}> nicht implementiert!", aFileDataType, aCSVTagTableDefinition[0] );
                  return;
                }

                break;
              case FileDataTypes.Address:
                result.BusinessItemType = BusinessItemTypes.Contact;
                if ( forceStruct )
                {
                  tableName = aCSVTagTableDefinition[0];
                }
                else
                {
                  if ( this.Contacts.SingleItemFileStruct != null )
                  {
                    tableName = this.Contacts.SingleItemFileStruct.FileTableName;
                    tableFieldStructure = this.Contacts.SingleItemFileStruct.FileStructure;
                  }
                }
                break;
              case FileDataTypes.Catalog:
                result.BusinessItemType = BusinessItemTypes.Catalog;
                if ( forceStruct )
                {
                  tableName = aCSVTagTableDefinition[0];
                }
                else
                {
                  if ( this.Catalogs.SingleItemFileStruct != null )
                  {
                    tableName = this.Catalogs.SingleItemFileStruct.FileTableName;
                    tableFieldStructure = this.Catalogs.SingleItemFileStruct.FileStructure;
                  }
                }
                break;
              case FileDataTypes.DeviceAutoIncrement:
                result.BusinessItemType = BusinessItemTypes.ProjectAutoIncrement;
                // These three file types use fixed structures from their collections'
                // DefaultFileStruct, not from tablestruct.tst.
                tableName = ProjectAutoIncrementCollection.DefaultFileStruct.FileTableName;
                tableFieldStructure = ProjectAutoIncrementCollection.DefaultFileStruct.FileStructure;
                break;
              case FileDataTypes.DBInfo:
                result.BusinessItemType = BusinessItemTypes.DBInfo;
                tableName = DBInfoCollection.DefaultFileStruct.FileTableName;
                tableFieldStructure = DBInfoCollection.DefaultFileStruct.FileStructure;
                break;
              case FileDataTypes.SyncLog:
                result.BusinessItemType = BusinessItemTypes.SyncLog;
                tableName = SyncLogCollection.DefaultFileStruct.FileTableName;
                tableFieldStructure = SyncLogCollection.DefaultFileStruct.FileStructure;
                break;
              default:
                result.BusinessItemType = BusinessItemTypes._Unknown;
                result.ErrorInfo = string.Format( "Lese-/Schreib-Methoden für Dateien vom Typ {0} nicht implementiert!", aFileDataType );
                return;
            }

            // Request filter: _Unknown asks for every section; otherwise the section's type bit
            // must be in aRequestedType. Example: with Protocol|ProtocolReport requested, a
            // ProjectMember section shares no bit with it. The return then leaves
            // RequestedItemFound false, so LoadDataFromTagCSV skips its rows.
            if ( aRequestedType != BusinessItemTypes._Unknown )
            {
              if ( ( aRequestedType & result.BusinessItemType ) == BusinessItemTypes._Unknown ) return;
            }

            result.RequestedItemFound = true;

            // ist nur erforderlich wenn nicht using forceStruct:
            if ( !forceStruct )
            {
              // The name is checked first, then the field count and order. Example: with stored
              // fields ID and Name, "<ContactþIDþName>" passes, "<ContactþNameþID>" fails at Name,
              // and "<ContactþID>" fails on the count.
              if ( tableName == aCSVTagTableDefinition[0] )
              {
                if ( tableFieldStructure != null &&
                   tableFieldStructure.Length == aCSVTagTableDefinition.Length - 1 )
                {
                  // Struktur von table identisch?
                  for ( int i = 1; i < aCSVTagTableDefinition.Length; i++ )
                  {
                    if ( aCSVTagTableDefinition[i] != tableFieldStructure[i - 1] )
                    {
                      sectionOK = false;
                      result.ErrorInfo = string.Format( "<{0}>-Struktur inkompatibel!\r\nFeld [{1}] nicht vorhanden!", tableName, aCSVTagTableDefinition[i] );
                      break;
                    }
                  }
                }
                else
                {
                  sectionOK = false;
                  result.ErrorInfo = string.Format( "<{0}>-Struktur inkompatibel!\r\nUnterschiedliche Feldanzahl!", tableName );
                }
              }
              else
              {
                sectionOK = false;
                result.ErrorInfo = string.Format( "Strukturen vom Typ <{0}> unbekannt!", aCSVTagTableDefinition[0] );
              }
            }
          }
          else
          {
            sectionOK = false;
            result.ErrorInfo = "Datei-Struktur unvollständig!";
          }
      }
      catch ( Exception ) { }
      finally
      {
        // Runs after every return above, so a skipped section still gets OK and a field list when
        // no mismatch was found. The field list is the header minus its table name.
        if ( sectionOK )
        {
          result.TableName = tableName;
          result.FieldStructure = new string[ aCSVTagTableDefinition.Length - 1 ];
          Array.Copy( aCSVTagTableDefinition, 1, result.FieldStructure, 0, aCSVTagTableDefinition.Length - 1 );
          result.OK = true;
        }
        else
        {
          result.OK = false;
        }
      }
    }

    /// <summary>
    /// Reads a tag file into raw row arrays, one table per accepted section, instead of adding
    /// business items. Data lines outside an accepted section are dropped. A structure error in a
    /// requested section stops the read with LastError set, but the tables gathered so far are
    /// still returned. I/O exceptions go to the caller.
    /// </summary>
    private TagCSVParseData ParseDataFromTagCSV( string aFilename, FileDataTypes aFileDataType,
                                                 BusinessItemTypes aRequestedType, LoadTypes aLoadType, FileLoadStructure aFileLoadStructure )
    {
      TagCSVParseData result = null;
      try
      {
        using ( StreamReader sr = new StreamReader( aFilename, Encoding.Default ) )
        {
          result = new TagCSVParseData();
          TagFileCheckResult tfcr = new TagFileCheckResult();
          TagCSVParseDataTable boTableParseData = null;

          bool startTag = false;
          string lineStr;
          while ( !sr.EndOfStream )
          {
            lineStr = sr.ReadLine();
            if ( lineStr.Length > 0 )
            {
              // A line counts as a tag only when it both begins with '<' and ends with '>'. A
              // second character of '/' makes it a closing tag.
              if ( lineStr[0] == '<' && lineStr[lineStr.Length - 1] == '>' )
              {
                // Strukturzeile
                if ( lineStr[1] == '/' )
                {
                  // Endtag, end section
                  if ( aRequestedType != BusinessItemTypes._Unknown )
                  {
                    if ( tfcr.OK && tfcr.RequestedItemFound )
                    {
                      // The finished section's type bit is cleared, and once no requested bit
                      // remains, reading stops early. Example: with ProtocolMember|ProtocolReport
                      // requested, only ProtocolReport remains after the member section ends;
                      // after the report section ends none remains, and the rest of the file is
                      // not read.
                      aRequestedType &= ~tfcr.BusinessItemType;
                      if ( aRequestedType == BusinessItemTypes._Unknown ) break;
                    }
                  }
                }
                else
                {
                  tfcr = new TagFileCheckResult();
                  CheckTagStructure( aFileDataType, aRequestedType, lineStr, aFileLoadStructure, out tfcr );
                  if ( tfcr.OK )
                  {
                    // neuer Daten-Block wird gestartet
                    boTableParseData = new TagCSVParseDataTable() { TableCheck = tfcr, TableData = new List<string[]>() };
                    if ( result.Tables == null ) result.Tables = new List<TagCSVParseDataTable>();
                    result.Tables.Add( boTableParseData );
                    startTag = true;
                  }
                  else
                  {
                    // A failed header that was not marked as requested is skipped, with its
                    // ErrorInfo logged as info. A failed requested one ends the read.
                    if ( !tfcr.RequestedItemFound )
                    {
                      startTag = false;
                      tfcr.OK = false;
                      if ( !String.IsNullOrEmpty( tfcr.ErrorInfo ) ) DebugLog.Instance.REPORT( string.Format( "INFO für\r\n{0}:\r\n{1}", aFilename, tfcr.ErrorInfo ) );
                      continue;
                    }
                    else
                    {
                      startTag = false;
                      App.Instance.LastError = string.Format( "Die Daten aus\r\n{0}\r\nkönnen nicht geladen werden!\r\nHinweis: {1}", aFilename, tfcr.ErrorInfo );
                      break;
                    }
                  }
                }
              }
              else if ( startTag )
              {
                // Daten-Zeile parsen
                string[] fields = lineStr.Split( SepChar );
                // Fields are stored as split; their count is not tested against the header here.
                boTableParseData.TableData.Add( fields );
              }
            }
          }
        }
      }
      catch ( Exception )
      {
        throw;
      }

      return result;
    }
    
    /// <summary>
    /// Loads a tag file row by row into the collections through LoadLine. A header that fails its
    /// check, or any row LoadLine rejects, ends the load with false and a message in LastError;
    /// rows read before that stay in the collections. Sections that were not requested are skipped
    /// by forcing OK to false. Exceptions, such as a missing file, reach the caller, which turns
    /// them into LastError.
    /// </summary>
    private bool LoadDataFromTagCSV( string aFilename, FileDataTypes aFileDataType,
                                    BusinessItemTypes aRequestedType, LoadTypes aLoadType, FileLoadStructure aFileLoadStructure )
    {
      try
      {
        using ( StreamReader sr = new StreamReader( aFilename, Encoding.Default ) )
        {
          TagFileCheckResult tableCheck = new TagFileCheckResult();
          
          string lineStr;
          while ( !sr.EndOfStream )
          {
            lineStr = sr.ReadLine();
            if ( lineStr.Length > 0 )
            {
              if ( lineStr[0] == '<' && lineStr[lineStr.Length - 1] == '>' )
              {
                // Strukturzeile
                if ( lineStr[1] == '/' )
                {
                  // Endtag, end section
                  if ( aRequestedType != BusinessItemTypes._Unknown )
                  {
                    if ( tableCheck.OK && tableCheck.RequestedItemFound )
                    {
                      // Same early stop as in ParseDataFromTagCSV: once the section of every
                      // requested type has ended, the rest of the file is not read.
                      aRequestedType &= ~tableCheck.BusinessItemType;
                      if ( aRequestedType == BusinessItemTypes._Unknown ) break;
                    }
                  }
                }
                else
                {
                  // Starttag, Blockstructure
                  CheckTagStructure( aFileDataType, aRequestedType, lineStr, aFileLoadStructure, out tableCheck );
                  if ( !tableCheck.OK )
                  {
                    App.Instance.LastError = string.Format( "Die Daten aus\r\n{0}\r\nkönnen nicht geladen werden!\r\nHinweis: {1}", aFilename, tableCheck.ErrorInfo );
                    return false;
                  }
                  if ( !tableCheck.RequestedItemFound )
                  {
                    // With OK false, the data lines of this section fall through unread.
                    tableCheck.OK = false;
                    if ( !String.IsNullOrEmpty( tableCheck.ErrorInfo ) )
                      DebugLog.Instance.REPORT( string.Format( "INFO für\r\n{0}:\r\n{1}", aFilename, tableCheck.ErrorInfo ) );
                  }
                }
              }
              else
              {
                // ist Daten-Zeile
                if ( tableCheck.OK )
                {
                  // parsen
                  if ( !LoadLine( lineStr, tableCheck.FieldStructure, aFileDataType, tableCheck.BusinessItemType, aLoadType ) )
                  {
                    // The offending row goes into the message, so the bad record can be found in
                    // the file.
                    App.Instance.LastError = string.Format( "Die Daten aus\r\n{0}\r\nkönnen nicht geladen werden!\r\nHinweis: Datensatz [{1}]\r\nungültig?", aFilename, lineStr );
                    return false;
                  }
                }
              }
            }
          }
        }
        return true;
      }
      catch ( Exception )
      {
        throw;
      }
    }

    /// <summary>
    /// Splits one data row at SepChar and hands the fields, with the section's field list, to the
    /// collection matching the file type and item type. Returns that collection's success flag.
    /// Combinations not handled here, such as UserFields or a Master type outside the listed ones,
    /// leave false, which LoadDataFromTagCSV treats as a bad row.
    /// </summary>
    private bool LoadLine( string aLine, string[] aFieldStructure, FileDataTypes aFileDataType, BusinessItemTypes aBusinessItemType, LoadTypes aLoadType )
    {
      bool success = false;

      string[] fields = aLine.Split( SepChar );
      string curAdrID, prevAdrID;

      switch ( aFileDataType )
      {
        case FileDataTypes.ProjectDataSimple:
          this.Projects.AddProjectSimpleByFields( aFieldStructure, fields, out success );
          break;
        case FileDataTypes.ProjectData:
          this.Projects.AddProjectByFields( aFieldStructure, fields, out success );
          break;
        case FileDataTypes.ProjectMember:
          // Members, media, places and auto-increments are stored only under ProtocolAll or
          // fullLoadForce; any other load type leaves success false.
          switch ( aLoadType )
          {
            case LoadTypes.ProtocolAll:
            case LoadTypes.fullLoadForce:
              this.ProjectMembers.AddProjectMemberByFields( aFieldStructure, fields, out success );
              break;
          }
          break;
        case FileDataTypes.ProjectProcess:
          this.ProjectProcesses.AddProjectProcessByFields( aFieldStructure, fields, out success );
          break;
        case FileDataTypes.ProjectMedia:
          switch ( aLoadType )
          {
            case LoadTypes.ProtocolAll:
            case LoadTypes.fullLoadForce:
              this.ProjectMedias.AddProjectMediaByFields( aFieldStructure, fields, out success );
              break;
          }
          break;
        case FileDataTypes.ProjectPlace:
          switch ( aLoadType )
          {
            case LoadTypes.ProtocolAll:
            case LoadTypes.fullLoadForce:
              this.ProjectPlaces.AddProjectPlaceByFields( aFieldStructure, fields, out success );
              break;
          }
          break;
        case FileDataTypes.ProtocolData:
          switch ( aBusinessItemType )
          {
            case BusinessItemTypes.Protocol:
              this.Protocols.AddProtocolByFields( aFieldStructure, fields, out success );
              break;
            case BusinessItemTypes.ProtocolMember:
              // In ProtocolAddresses mode, protocol rows are not stored as protocol items. Only the
              // address IDs they reference are collected into ProjectUsedAddressRoles, which must
              // not be null at that point.
              if ( aLoadType == LoadTypes.ProtocolAddresses )
              {
                string mAID = ProtocolItemCollection.GetMemberAddressIDByFields( aFieldStructure, fields, out curAdrID );
                if ( String.IsNullOrEmpty( curAdrID ) )
                {
                  this.ProjectUsedAddressRoles.AddProjUsedAddressID( mAID, ProjectAddressInfoTypes.Function, "zusätzlicher Teiln.", false );
                }

                success = true;
              }
              else
              {
                this.Protocols.AddProtocolMemberByFields( aFieldStructure, fields, out success );
              }
              break;
            case BusinessItemTypes.ProtocolProcess:
              // Under ProtocolAddresses, a process row only adds its address to the role map as a
              // craft.
              if ( aLoadType == LoadTypes.ProtocolAddresses )
              {
                this.ProjectUsedAddressRoles.AddProjUsedAddressID( ProtocolItemCollection.GetProcessAddressIDByFields( aFieldStructure, fields ),
                                                                   ProjectAddressInfoTypes.Craft, null, true );
                success = true;
              }
              else
              {
                this.Protocols.AddProtocolProcessByFields( aFieldStructure, fields, out success );
              }
              break;
            case BusinessItemTypes.ProtocolReport:
              // Under ProtocolAddresses, a report row adds its responsible address under a fixed
              // German label.
              if ( aLoadType == LoadTypes.ProtocolAddresses )
              {
                this.ProjectUsedAddressRoles.AddProjUsedAddressID( ProtocolItemCollection.GetReportAddressIDByFields( aFieldStructure, fields ),
                                                                   ProjectAddressInfoTypes.Function, "Verantwortlicher", false );
                success = true;
              }
              else
              {
                this.Protocols.AddProtocolReportByFields( aFieldStructure, fields, out success );
              }
              break;
          }
          break;
        case FileDataTypes.Master:
          switch ( aBusinessItemType )
          {
            // InstructState rows have their own structure. The listed simple types all go through
            // AddSimpleItemByFields, with the type telling the lists apart.
            case BusinessItemTypes.MDataInstructState:
              success = MasterData.AddInstructStateItemByFields( aFieldStructure, fields );
              break;
            case BusinessItemTypes.MDataTemperature:
            case BusinessItemTypes.MDataWeather:
            case BusinessItemTypes.MDataWind:
            case BusinessItemTypes.MDataPhase:
            case BusinessItemTypes.MDataHumindy:
            case BusinessItemTypes.MDataEmployee:
            case BusinessItemTypes.MDataProtType:
            case BusinessItemTypes.MDataProjectNoteType:
            case BusinessItemTypes.MDataReportPriority:
            case BusinessItemTypes.MDataNoteSubject:
              success = MasterData.AddSimpleItemByFields( aFieldStructure, fields, aBusinessItemType );
              break;
          }
          break;
        case FileDataTypes.Address:
          this.Contacts.AddContactByFields( aFieldStructure, fields, out success );
          break;
        case FileDataTypes.Catalog:
          this.Catalogs.AddCatalogItemByFields( aFieldStructure, fields, out success );
          break;
        case FileDataTypes.DeviceAutoIncrement:
          switch ( aLoadType )
          {
            case LoadTypes.ProtocolAll:
            case LoadTypes.fullLoadForce:
              this.ProjectAutoIncs.AddProjectAutoIncrementItemByFields( aFieldStructure, fields, out success );
              break;
          }
          break;
        case FileDataTypes.DBInfo:
          // Each DBInfo row gets its CurrentDBPath at once, built from AppDataPath and its folder
          // name as in CheckAndUpdateDBInfo.
          DBInfoItem dbInfo = DBInfos.AddDBInfoItemByFields( aFieldStructure, fields, out success );
          if ( dbInfo != null )
          {
            dbInfo.CurrentDBPath = string.Format( "{0}\\{1}", App.Instance.AppDataPath, dbInfo.DBFolderName );
          }
          break;
        case FileDataTypes.SyncLog:
          switch ( aLoadType )
          {
            // fullLoadForce accepts sync log rows without storing them. Only ProtocolAll adds
            // rows to tempLoadedDBSyncLog.
            case LoadTypes.fullLoadForce:
              success = true;
              break;
            case LoadTypes.ProtocolAll:
              if ( tempLoadedDBSyncLog != null )
                tempLoadedDBSyncLog.AddSyncLogByFields( aFieldStructure, fields, out success );
              break;
          }
          break;
      }
      return success;
    }

    /// <summary>
    /// Reads tablestruct.tst of a DB. Block names map to file types, and each definition line
    /// inside a block sets that collection's structure. These structures are what CheckTagStructure
    /// compares against when not in FileTag mode.
    /// </summary>
    public bool LoadTableStruct( string aDB_ID )
    {
      // Read once per DB: asking for the same ID again does nothing until ClearCurrentDBData
      // resets Current_TS_ID.
      if ( Current_TS_ID == aDB_ID )
      {
        return true;
      }

      bool result = false;

      if ( App.DebugModeOn ) sw = Stopwatch.StartNew();
      string fileName = string.Format( "{0}\\{1}{2}\\{3}", App.Instance.AppDataPath, "db_", aDB_ID, "tablestruct.tst" );
      try
      {
        App.Instance.LastError = null;
        using ( StreamReader sr = new StreamReader( fileName, Encoding.Default ) )
        {
          FileDataTypes curStructType = FileDataTypes._Unknown;

          string lineStr;
          while ( !sr.EndOfStream )
          {
            lineStr = sr.ReadLine();
            if ( lineStr.Length > 0 )
            {
              // Only tag lines matter here; all other lines are ignored.
              if ( lineStr[0] == '<' && lineStr[lineStr.Length - 1] == '>' )
              {
                // ist Strukturzeile
                if ( lineStr[1] == '/' )
                  curStructType = FileDataTypes._Unknown;
                else
                {
                  // Any closing tag ends the current block. Opening tags lose their brackets,
                  // leaving text such as "ads" or "ContactþIDþName".
                  lineStr = lineStr.Trim( new char[] { '<', '>' } );
                  switch ( curStructType )
                  {
                    // Outside a block, a known short name opens one; for example, "<ads>" opens
                    // the Address block. Unknown names keep _Unknown, and their inner lines set
                    // nothing.
                    case FileDataTypes._Unknown:
                      // nach neuem Struktur-Typ suchen
                      switch ( lineStr )
                      {
                        case "mda":
                          curStructType = FileDataTypes.Master;
                          break;
                        case "ads":
                          curStructType = FileDataTypes.Address;
                          break;
                        case "cag":
                          curStructType = FileDataTypes.Catalog;
                          break;
                          
                        case "pjt":
                          curStructType = FileDataTypes.ProjectData;
                          break;
                        case "pmr":
                          curStructType = FileDataTypes.ProjectMember;
                          break;
                        case "pct":
                          curStructType = FileDataTypes.ProjectProcess;
                          break;
                        case "mea":
                          curStructType = FileDataTypes.ProjectMedia;
                          break;
                        case "ple":
                          curStructType = FileDataTypes.ProjectPlace;
                          break;
                        case "ptl":
                          curStructType = FileDataTypes.ProtocolData;
                          break;
                        case "udf":
                          curStructType = FileDataTypes.UserFields;
                          break;
                      }
                      break;

                    case FileDataTypes.Master:
                      break;
                    case FileDataTypes.Address:
                      break;
                    case FileDataTypes.Catalog:
                      break;
                    case FileDataTypes.ProjectData:
                      break;
                    case FileDataTypes.ProjectMember:
                      break;
                    case FileDataTypes.ProjectProcess:
                      break;
                    case FileDataTypes.ProjectMedia:
                      break;
                    case FileDataTypes.ProjectPlace:
                      break;
                    case FileDataTypes.ProtocolData:
                      break;
                    case FileDataTypes.UserFields:
                      break;
                  }
                  // Also called for the line that just opened the block. That line has no
                  // separator, so SetCollectionStructure ignores it through its field-count check.
                  SetCollectionStructure( curStructType, lineStr );
                }
              }
            }
          }
        }
        // Recorded only after the whole file was read, so a failed read is tried again on the next
        // call.
        Current_TS_ID = aDB_ID;
        result = true;
        
      }
      catch ( FileNotFoundException )
      {
        // StreamReader throws FileNotFoundException for a missing file, which gets its own message
        // here.
        App.Instance.LastError = string.Format( "Notwendige Systemdaten können nicht geladen werden!\r\n\nHinweis: Datei '{0}'\nnicht gefunden!", fileName );
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
        App.Instance.LastError = "Schwerer Fehler beim Laden der Datenbankstruktur:\r\n" + exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          sw.Stop();
          DebugLog.Instance.DEBUG3( string.Format( "Init DB {0}: {1} ({2} ms)", aDB_ID, result ? "OK" : "FAILED", sw.ElapsedMilliseconds ) );
        }
      }
      
      return result;
    }

    /// <summary>
    /// Stores one structure line, name first and fields after, on the collection named by the block
    /// type. Lines without at least one field are ignored. In master blocks, InstructState gets its
    /// own structure, and seven simple list names share SimpleItemFileStruct, so the last of them
    /// read wins; other names set nothing.
    /// </summary>
    private void SetCollectionStructure( FileDataTypes aFileDataType, string aCSVTagTableDefLine )
    {
      string[] tableDef = aCSVTagTableDefLine.Split( SepChar );
      
      if ( tableDef.Length > 1 )
      {
        switch ( aFileDataType )
        {
          case FileDataTypes.Master:
            switch ( tableDef[0] )
            {
              case "InstructState":
                this.MasterData.InstructStateItemFileStruct = new TagFileStructInfo( tableDef[0] );
                this.MasterData.InstructStateItemFileStruct.SetFileStructure( tableDef, 1 );
                break;
              case "Temperature":
              case "Weather":
              case "Wind":
              case "Phase":
              case "Humidy":
              case "Employee":
              case "ProtType":
                this.MasterData.SimpleItemFileStruct = new TagFileStructInfo( tableDef[0] );
                this.MasterData.SimpleItemFileStruct.SetFileStructure( tableDef, 1 );
                break;
            }
            break;
          case FileDataTypes.Address:
            this.Contacts.SingleItemFileStruct = new TagFileStructInfo( tableDef[0] );
            this.Contacts.SingleItemFileStruct.SetFileStructure( tableDef, 1 );
            break;
          case FileDataTypes.Catalog:
            this.Catalogs.SingleItemFileStruct = new TagFileStructInfo( tableDef[0] );
            this.Catalogs.SingleItemFileStruct.SetFileStructure( tableDef, 1 );
            break;
          case FileDataTypes.ProjectDataSimple:
          case FileDataTypes.ProjectData:
            this.Projects.SingleItemFileStruct = new TagFileStructInfo( tableDef[0] );
            this.Projects.SingleItemFileStruct.SetFileStructure( tableDef, 1 );
            break;
          case FileDataTypes.ProjectMember:
            this.ProjectMembers.SingleItemFileStruct = new TagFileStructInfo( tableDef[0] );
            this.ProjectMembers.SingleItemFileStruct.SetFileStructure( tableDef, 1 );
            break;
          case FileDataTypes.ProjectProcess:
            this.ProjectProcesses.SingleItemFileStruct = new TagFileStructInfo( tableDef[0] );
            this.ProjectProcesses.SingleItemFileStruct.SetFileStructure( tableDef, 1 );
            break;
          case FileDataTypes.ProjectMedia:
            this.ProjectMedias.SingleItemFileStruct = new TagFileStructInfo( tableDef[0] );
            this.ProjectMedias.SingleItemFileStruct.SetFileStructure( tableDef, 1 );
            break;
          case FileDataTypes.ProjectPlace:
            this.ProjectPlaces.SingleItemFileStruct = new TagFileStructInfo( tableDef[0] );
            this.ProjectPlaces.SingleItemFileStruct.SetFileStructure( tableDef, 1 );
            break;
          case FileDataTypes.UserFields:
            this.UserFieldData.SingleItemFileStruct = new TagFileStructInfo( tableDef[0] );
            this.UserFieldData.SingleItemFileStruct.SetFileStructure( tableDef, 1 );
            break;
          case FileDataTypes.ProtocolData:
            switch ( tableDef[0] )
            {
              case "Protocol":
                this.Protocols.ProtocolItemFileStruct = new TagFileStructInfo( tableDef[0] );
                this.Protocols.ProtocolItemFileStruct.SetFileStructure( tableDef, 1 );
                break;
              case "ProjectMember":
                this.Protocols.PTMemberItemFileStruct = new TagFileStructInfo( tableDef[0] );
                this.Protocols.PTMemberItemFileStruct.SetFileStructure( tableDef, 1 );
                break;
              case "ProjectCraft":
                this.Protocols.PTProcessItemFileStruct = new TagFileStructInfo( tableDef[0] );
                this.Protocols.PTProcessItemFileStruct.SetFileStructure( tableDef, 1 );
                break;
              case "Report":
                this.Protocols.PTReportItemFileStruct = new TagFileStructInfo( tableDef[0] );
                this.Protocols.PTReportItemFileStruct.SetFileStructure( tableDef, 1 );
                break;
            }
            break;
        }
      }
    }

    /// <summary>
    /// Loads dbinfo.inf of one DB into DBInfos, unless an entry with that ID already exists.
    /// LoadLine sets each row's path. Success sets DataLoaded and accepts changes on the
    /// collection. A missing file or a bad row gives false with LastError set.
    /// </summary>
    public bool LoadDBInfoData( string aDB_ID )
    {
      if ( DBInfos != null && DBInfos.Exist( aDB_ID ) )
      {
        return true;
      }

      bool result = false;

      if ( App.DebugModeOn ) sw = Stopwatch.StartNew();
      
      string fileName = string.Format( "{0}\\{1}{2}\\{3}", App.Instance.AppDataPath, "db_", aDB_ID, "dbinfo.inf" );
      try
      {
        App.Instance.LastError = null;
        if ( File.Exists( fileName ) )
        {
          // FileTag is needed because the DBInfo structure comes from
          // DBInfoCollection.DefaultFileStruct, not from tablestruct.tst.
          if ( LoadDataFromTagCSV( fileName, FileDataTypes.DBInfo, BusinessItemTypes._Unknown, LoadTypes.ProtocolAll, FileLoadStructure.FileTag ) )
          {
            DBInfos.DataLoaded = true;
            DBInfos.AcceptChanges();
            result = true;
          }
          else
          {
            DebugLog.Instance.REPORT( App.Instance.LastError );
            App.Instance.LastError = string.Format( "DBInfo kann nicht geladen werden!\r\nHinweis:\r\n{0}", App.Instance.LastError );
          }
        }
        else
        {
          App.Instance.LastError = string.Format( "DBInfo kann nicht geladen werden!\r\nHinweis: Datei '{0}'\nnicht gefunden!", fileName );
        }
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
        App.Instance.LastError = "Schwerer Fehler beim Laden der DBInfo:\r\n" + exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          sw.Stop();
          DebugLog.Instance.DEBUG3( string.Format( "Load DBInfo: {0} ({1} ms)", result ? "OK" : "FAILED", sw.ElapsedMilliseconds ) );
        }
      }

      return result;
    }

    /// <summary>
    /// Loads an object change file into dataColl, creating the collection when the caller passes
    /// null. The collection reports its own errors, which go to LastError. The debug line shows the
    /// counts of deleted and changed items.
    /// </summary>
    public bool LoadOBJChangesDataFromFile( string aFilePath, ref ObjectChangeCollection dataColl )
    {
      bool result = false;
      App.Instance.LastError = null;
      try
      {
        if ( App.DebugModeOn ) sw = Stopwatch.StartNew();

        if ( dataColl == null ) dataColl = new ObjectChangeCollection();

        string errorInfo;
        if ( dataColl.LoadFromFile( aFilePath, out errorInfo ) )
        {
          result = true;
        }
        else
        {
          App.Instance.LastError = errorInfo;
          DebugLog.Instance.DEBUG3( errorInfo );
        }
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
        App.Instance.LastError = "Schwerer Fehler beim Laden der Objektänderungen:\r\n" + exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          sw.Stop();
          if ( result )
            DebugLog.Instance.DEBUG3( string.Format( "Load ObjChanges [DEL: {0} CHG: {1}] ({2} ms)", dataColl.DeletedItems.Count, dataColl.ChangedItems.Count, sw.ElapsedMilliseconds ) );
          else
            DebugLog.Instance.DEBUG3( "Load ObjChanges: FAILED" );
        }
      }
      return result;
    }

    /// <summary>
    /// Skips the read when MasterData already holds this DB. Otherwise MasterData.LoadFromFile
    /// reads masterd.mda and is given the DB ID to record.
    /// </summary>
    public bool LoadMasterDataFromDB( string aDB_ID )
    {
      if ( MasterData != null && MasterData.DB_ID == aDB_ID )
      {
        return true;
      }

      bool result = false;

      if ( App.DebugModeOn ) sw = Stopwatch.StartNew();

      string fileName = string.Format( "{0}\\{1}{2}\\{3}", App.Instance.AppDataPath, "db_", aDB_ID, "masterd.mda" );
      try
      {
        App.Instance.LastError = null;
        string errorInfo;
        if ( MasterData.LoadFromFile( fileName, aDB_ID, out errorInfo ) )
        {
          result = true;
        }
        else
        {
          DebugLog.Instance.REPORT( errorInfo );
          App.Instance.LastError = string.Format("Stammdaten können nicht geladen werden!\r\nHinweis:\r\n{0}", errorInfo );
        }
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
        App.Instance.LastError = "Schwerer Fehler beim Laden der Stammdaten:\r\n" + exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          sw.Stop();
          DebugLog.Instance.DEBUG3( string.Format( "Load Master-Data: {0} ({1} ms)", result ? "OK" : "FAILED", sw.ElapsedMilliseconds ) );
        }
      }
      return result;
    }

    /// <summary>
    /// Skips the read when the contacts of this DB are loaded and no reload is asked for. Changes
    /// are accepted only after a good load.
    /// </summary>
    public bool LoadAddressDataFromDB( string aDB_ID, bool aReload )
    {
      if ( Contacts != null && Contacts.DB_ID == aDB_ID && Contacts.DataLoaded && !aReload )
      {
        return true;
      }

      string fileName = string.Format( "{0}\\{1}{2}\\{3}", App.Instance.AppDataPath, "db_", aDB_ID, "address.ads" );
      if ( LoadAddressDataFromFile( fileName, aDB_ID, ref this.Contacts, false ) )
      {
        this.Contacts.AcceptChanges();
        return true;
      }
      return false;
    }

    /// <summary>
    /// Loads contacts from any address file into dataColl, creating it when null; aSetFileStructure
    /// is passed through to the collection. LastError is cleared first, so a success leaves it
    /// null.
    /// </summary>
    public bool LoadAddressDataFromFile( string aFilePath, string aDB_ID, ref ContactItemCollection dataColl, bool aSetFileStructure )
    {
      bool result = false;
      App.Instance.LastError = null;
      try
      {
        if ( App.DebugModeOn ) sw = Stopwatch.StartNew();

        if ( dataColl == null ) dataColl = new ContactItemCollection();

        string errorInfo;
        if ( dataColl.LoadFromFile( aFilePath, aDB_ID, aSetFileStructure, out errorInfo ) )
        {
          result = true;
        }
        else
        {
          App.Instance.LastError = errorInfo;
          DebugLog.Instance.DEBUG3( errorInfo );
        }
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
        App.Instance.LastError = "Schwerer Fehler beim Laden der Adressdaten:\r\n" + exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          sw.Stop();
          if ( result )
            DebugLog.Instance.DEBUG3( string.Format( "Load {0} Addresses: ({1} ms)", Contacts.Items.Count, sw.ElapsedMilliseconds ) );
          else
            DebugLog.Instance.DEBUG3( "Load Addresses: FAILED" );
        }
      }
      return result;
    }

    /// <summary>
    /// Skips the read when this DB's catalogs are loaded and no reload is asked for; otherwise
    /// reads catalog.cag and accepts changes after a good load.
    /// </summary>
    public bool LoadCatalogDataFromDB( string aDB_ID, bool aReload )
    {
      if ( Catalogs != null && Catalogs.DB_ID == aDB_ID && Catalogs.DataLoaded && !aReload )
      {
        return true;
      }

      string fileName = string.Format( "{0}\\{1}{2}\\{3}", App.Instance.AppDataPath, "db_", aDB_ID, "catalog.cag" );
      if ( LoadCatalogDataFromFile( fileName, aDB_ID, ref this.Catalogs, false ) )
      {
        this.Catalogs.AcceptChanges();
        return true;
      }
      return false;
    }

    /// <summary>
    /// Loads catalog entries from any file into dataColl, creating it when null. Errors reported by
    /// the collection go to LastError.
    /// </summary>
    public bool LoadCatalogDataFromFile( string aFilePath, string aDB_ID, ref CatalogItemCollection dataColl, bool aSetFileStructure )
    {
      bool result = false;
      App.Instance.LastError = null;
      try
      {
        if ( App.DebugModeOn ) sw = Stopwatch.StartNew();

        if ( dataColl == null ) dataColl = new CatalogItemCollection();

        string errorInfo;
        if ( dataColl.LoadFromFile( aFilePath, aDB_ID, aSetFileStructure, out errorInfo ) )
        {
          result = true;
        }
        else
        {
          App.Instance.LastError = errorInfo;
          DebugLog.Instance.DEBUG3( errorInfo );
        }
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
        App.Instance.LastError = "Schwerer Fehler beim Laden der Katalogdaten:\r\n" + exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          sw.Stop();
          if ( result )
            DebugLog.Instance.DEBUG3( string.Format( "Load {0} CatalogItems: ({1} ms)", Catalogs.ItemCount, sw.ElapsedMilliseconds ) );
          else
            DebugLog.Instance.DEBUG3( "Load Catalogs: FAILED" );
        }
      }
      return result;
    }

    /// <summary>
    /// The auto-increment values are reset before reading, so a failed load leaves the collection
    /// empty. A missing file counts as success but sets neither DB_ID nor DataLoaded, so the next
    /// call tries again.
    /// </summary>
    public bool LoadDeviceAutoIncData( string aDB_ID, bool aReload )
    {
      if ( ProjectAutoIncs != null && ProjectAutoIncs.DB_ID == aDB_ID && ProjectAutoIncs.DataLoaded && !aReload )
      {
        return true;
      }

      bool result = false;
      string fileName = string.Format( "{0}\\{1}{2}\\{3}", App.Instance.AppDataPath, "db_", aDB_ID, "deviceinc.aiv" );
      try
      {
        App.Instance.LastError = null;
        ProjectAutoIncs.Reset();
        if ( File.Exists( fileName ) )
        {
          if ( LoadDataFromTagCSV( fileName, FileDataTypes.DeviceAutoIncrement, BusinessItemTypes._Unknown, LoadTypes.ProtocolAll, FileLoadStructure.FileTag ) )
          {
            ProjectAutoIncs.DB_ID = aDB_ID;
            ProjectAutoIncs.DataLoaded = true;
            ProjectAutoIncs.AcceptChanges();
            result = true;
          }
          else
          {
            DebugLog.Instance.REPORT( App.Instance.LastError );
            App.Instance.LastError = string.Format( "DeviceAIV-Daten aus\r\n{0}\r\nkönnen nicht geladen werden!", fileName );
          }
        }
        else
        {
          result = true;
          App.Instance.LastError = string.Format( "DeviceAIV-Daten können nicht geladen werden!\r\nHinweis: Datei '{0}'\r\nnicht gefunden!", fileName );
          DebugLog.Instance.DEBUG3( App.Instance.LastError );
        }
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
        App.Instance.LastError = "Schwerer Fehler beim Laden der DeviceAIV-Daten:\r\n" + exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          DebugLog.Instance.DEBUG3( string.Format( "Load DeviceAIV-Data: {0}", result ? "OK" : "FAILED" ) );
        }
      }

      return result;
    }

    /// <summary>
    /// Reads every project folder, a name of exactly 32 characters, that contains
    /// pj_&lt;folder&gt;.pjt. False when none loaded or a project file failed (its message is then
    /// in LastError); the others are loaded all the same.
    /// </summary>
    public bool LoadProjects()
    {
      bool result = false;
      if ( App.DebugModeOn ) sw = Stopwatch.StartNew();
      int projs_found = 0;
      bool projs_failed = false;

      try
      {
        App.Instance.LastError = null;
        // The project list is rebuilt from disk on every call.
        Projects.Reset();
        string[] fDirs = Directory.GetDirectories( App.Instance.AppDataPath, "????????????????????????????????" );
        string id, fileName;
        foreach ( string projPath in fDirs )
        {
          id = Path.GetFileNameWithoutExtension( projPath );
          // Project file pattern: "<folder>\pj_<folder name>.pjt". Folders without that file are
          // passed over silently.
          fileName = string.Format( "{0}\\{1}{2}{3}", projPath, "pj_", id, ".pjt" );
          if ( File.Exists( fileName ) )
          {
            if ( !LoadDataFromTagCSV( fileName, FileDataTypes.ProjectData, BusinessItemTypes._Unknown, LoadTypes.ProtocolAll, FileLoadStructure.FileTag ) )
            {
              DebugLog.Instance.REPORT( App.Instance.LastError );
              App.Instance.LastError = string.Format( "Projekt\r\n{0}\r\nkann nicht geladen werden!", fileName );
              result = false;
              projs_failed = true;
            }
            else
            {
              // A project that failed before keeps the result false.
              result = !projs_failed;
              projs_found++;
            }
          }
        }
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
        App.Instance.LastError = "Schwerer Fehler beim Laden der Projektinfos:\r\n" + exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          sw.Stop();
          if ( projs_found == 0 )
            App.Instance.LastError = string.Format( "Im Verzeichnis\r\n{0}\r\nwurden keine gültigen Projekte gefunden!", App.Instance.AppDataPath );
          else
            DebugLog.Instance.DEBUG3( string.Format( "Found {0} Projects: ({1} ms)", projs_found, sw.ElapsedMilliseconds ) );
        }
      }

      return result;
    }

    /// <summary>
    /// Loads one project's .pjt unless the cached item is fully loaded. The folder comes from
    /// CurrentProjectFolder, not from aProjectID, so the file is found only when aProjectID is the
    /// current project's ID. A missing file returns false without a message.
    /// </summary>
    public bool LoadProjectData( string aProjectID )
    {
      if ( String.IsNullOrEmpty( aProjectID ) ) return false;
      bool result = false;

      try
      {
        App.Instance.LastError = null;

        // erst mal im Cache prüfen
        ProjectItem cachePRJI = Projects.GetProjectByID( aProjectID );
        if ( cachePRJI != null && ProjectItem.IsFullyLoaded( cachePRJI ) )
        {
          result = true;
        }
        else
        {
          string projPath = CurrentProjectFolder;
          if ( Directory.Exists( projPath ) )
          {
            string fileName = string.Format( "{0}\\{1}{2}{3}", projPath, "pj_", aProjectID, ".pjt" );
            if ( File.Exists( fileName ) )
            {
              if ( !LoadDataFromTagCSV( fileName, FileDataTypes.ProjectData, BusinessItemTypes._Unknown, LoadTypes.ProtocolAll, FileLoadStructure.FileTag ) )
              {
                DebugLog.Instance.REPORT( App.Instance.LastError );
                App.Instance.LastError = string.Format( "Projekt\r\n{0}\r\nkann nicht geladen werden!", fileName );
              }
              else
              {
                result = true;
              }
            }
          }
          else
          {
            App.Instance.LastError = string.Format( "Projekt-Verzeichnis\r\n{0}\r\nungültig oder nicht vorhanden!", projPath );
          }
        }
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
        App.Instance.LastError = "Schwerer Fehler beim Laden der Projektdaten:\r\n" + exc.Message;
      }

      return result;
    }

    /// <summary>
    /// Loads the members once per current project; the flag on Projects records that this has been
    /// done.
    /// </summary>
    public bool LoadProjectMembersOfCurProject( bool aReload )
    {
      if ( this.Projects.ProjectMembersOfCurProjectLoaded && !aReload )
      {
        return true;
      }
      return LoadProjectMembersFromProj( CurrentProjectFolder, CurrentProjectID );
    }

    /// <summary>
    /// The flag is cleared first and set again only after success, so a failed read does not let
    /// the next call skip. A missing pm_&lt;ID&gt;.pmr is not an error: the members count as
    /// loaded, and the list keeps what it holds.
    /// </summary>
    public bool LoadProjectMembersFromProj( string aFolderPath, string aProjID )
    {
      Projects.ProjectMembersOfCurProjectLoaded = false;
      aFolderPath = Utility.CheckNullString( aFolderPath, "" );
      string fileName = Path.Combine( aFolderPath, string.Format( "{0}{1}{2}",
                                                                  "pm_",
                                                                  aProjID, ".pmr" ) );
      if ( File.Exists( fileName ) )
      {
        if ( !LoadProjectMembersFromFile( fileName, ref ProjectMembers, false ) ) return false;
      }
      Projects.ProjectMembersOfCurProjectLoaded = true;
      ProjectMembers.AcceptChanges();

      return true;
    }

    /// <summary>
    /// Reads a members file into dataColl, creating it when null. Errors from the collection go to
    /// LastError and a debug line.
    /// </summary>
    public bool LoadProjectMembersFromFile( string aFilePath, ref ProjectMemberItemCollection dataColl, bool aSetFileStructure )
    {
      bool result = false;
      App.Instance.LastError = null;
      try
      {
        if ( App.DebugModeOn ) sw = Stopwatch.StartNew();

        if ( dataColl == null ) dataColl = new ProjectMemberItemCollection();

        string errorInfo;
        if ( dataColl.LoadFromFile( aFilePath, aSetFileStructure, out errorInfo ) )
        {
          result = true;
        }
        else
        {
          App.Instance.LastError = errorInfo;
          DebugLog.Instance.DEBUG3( errorInfo );
        }
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
        App.Instance.LastError = "Schwerer Fehler beim Laden der Projektbeteiligten:\r\n" + exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          sw.Stop();
          DebugLog.Instance.DEBUG3( string.Format( "Load {0}: {1} ({2} ms)", FileDataTypes.ProjectMember, result ? "OK" : "FAILED", sw.ElapsedMilliseconds ) );
        }
      }
      return result;
    }

    /// <summary>
    /// Loads the process tree of the current project once; the path builders call this before they
    /// walk it.
    /// </summary>
    public bool LoadProjectProcessesOfCurProject( bool aReload )
    {
      if ( this.Projects.ProjectProcessesOfCurProjectLoaded && !aReload )
      {
        return true;
      }
      return LoadProjectProcessesFromProj( CurrentProjectFolder, CurrentProjectID );
    }

    /// <summary>
    /// Same flag handling as for members: cleared first, set after success, and a missing
    /// pc_&lt;ID&gt;.pct counts as loaded.
    /// </summary>
    public bool LoadProjectProcessesFromProj( string aFolderPath, string aProjID )
    {
      Projects.ProjectProcessesOfCurProjectLoaded = false;
      aFolderPath = Utility.CheckNullString( aFolderPath, "" );
      string fileName = Path.Combine( aFolderPath, string.Format( "{0}{1}{2}",
                                                                  "pc_",
                                                                  aProjID, ".pct" ) );
      if ( File.Exists( fileName ) )
      {
        if ( !LoadProjectProcessesFromFile( fileName, ref ProjectProcesses, false ) ) return false;
      }
      Projects.ProjectProcessesOfCurProjectLoaded = true;
      ProjectProcesses.AcceptChanges();

      return true;
    }

    /// <summary>
    /// Unlike the members, media and place loaders, this one also accepts changes on the collection
    /// itself after a good read.
    /// </summary>
    public bool LoadProjectProcessesFromFile( string aFilePath, ref ProjectProcessItemCollection dataColl, bool aSetFileStructure )
    {
      bool result = false;
      App.Instance.LastError = null;
      try
      {
        if ( App.DebugModeOn ) sw = Stopwatch.StartNew();

        if ( dataColl == null ) dataColl = new ProjectProcessItemCollection();

        string errorInfo;
        if ( dataColl.LoadFromFile( aFilePath, aSetFileStructure, out errorInfo ) )
        {
          dataColl.AcceptChanges();
          result = true;
        }
        else
        {
          App.Instance.LastError = errorInfo;
          DebugLog.Instance.DEBUG3( errorInfo );
        }
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
        App.Instance.LastError = "Schwerer Fehler beim Laden der Projekt-Vorgänge/Gewerke:\r\n" + exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          sw.Stop();
          DebugLog.Instance.DEBUG3( string.Format( "Load {0}: {1} ({2} ms)", FileDataTypes.ProjectProcess, result ? "OK" : "FAILED", sw.ElapsedMilliseconds ) );
        }
      }
      return result;
    }

    /// <summary>
    /// Loads the media list of the current project once, using the flag on Projects.
    /// </summary>
    public bool LoadProjectMediasOfCurProject( bool aReload )
    {
      if ( this.Projects.ProjectMediasOfCurProjectLoaded && !aReload )
      {
        return true;
      }
      return LoadProjectMediasFromProj( CurrentProjectFolder, CurrentProjectID );
    }

    /// <summary>
    /// A missing me_&lt;ID&gt;.mea counts as loaded; a failing read leaves the flag false, so the
    /// next call reads again.
    /// </summary>
    public bool LoadProjectMediasFromProj( string aFolderPath, string aProjID )
    {
      Projects.ProjectMediasOfCurProjectLoaded = false;
      aFolderPath = Utility.CheckNullString( aFolderPath, "" );
      string fileName = Path.Combine( aFolderPath, string.Format( "{0}{1}{2}",
                                                                  "me_",
                                                                  aProjID, ".mea" ) );
      if ( File.Exists( fileName ) )
      {
        if ( !LoadProjectMediasFromFile( fileName, ref ProjectMedias, false ) ) return false;
      }
      Projects.ProjectMediasOfCurProjectLoaded = true;
      ProjectMedias.AcceptChanges();

      return true;
    }

    /// <summary>
    /// Reads a media file into dataColl, creating it when null; the collection's error text goes to
    /// LastError.
    /// </summary>
    public bool LoadProjectMediasFromFile( string aFilePath, ref ProjectMediaItemCollection dataColl, bool aSetFileStructure )
    {
      bool result = false;
      App.Instance.LastError = null;
      try
      {
        if ( App.DebugModeOn ) sw = Stopwatch.StartNew();

        if ( dataColl == null ) dataColl = new ProjectMediaItemCollection();

        string errorInfo;
        if ( dataColl.LoadFromFile( aFilePath, aSetFileStructure ,out errorInfo ) )
        {
          result = true;
        }
        else
        {
          App.Instance.LastError = errorInfo;
          DebugLog.Instance.DEBUG3( errorInfo );
        }
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
        App.Instance.LastError = "Schwerer Fehler beim Laden der Projekt-Media:\r\n" + exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          sw.Stop();
          DebugLog.Instance.DEBUG3( string.Format( "Load {0}: {1} ({2} ms)", FileDataTypes.ProjectMedia, result ? "OK" : "FAILED", sw.ElapsedMilliseconds ) );
        }
      }
      return result;
    }

    /// <summary>
    /// Loads the user field data of the current project once, using the flag on Projects.
    /// </summary>
    public bool LoadUserFieldDataOfCurProject( bool aReload )
    {
      if ( this.Projects.UserFieldDataOfCurProjectLoaded && !aReload )
      {
        return true;
      }
      return LoadUserFieldDataFromProj( CurrentProjectFolder, CurrentProjectID );
    }

    /// <summary>
    /// A missing uf_&lt;ID&gt;.udf counts as loaded; a failing read leaves the flag false.
    /// </summary>
    public bool LoadUserFieldDataFromProj( string aFolderPath, string aProjID )
    {
      Projects.UserFieldDataOfCurProjectLoaded = false;
      aFolderPath = Utility.CheckNullString( aFolderPath, "" );
      string fileName = Path.Combine( aFolderPath, string.Format( "{0}{1}{2}",
                                                                  "uf_",
                                                                  aProjID, ".udf" ) );
      if ( File.Exists( fileName ) )
      {
        if ( !LoadUserFieldDataFromFile( fileName, ref UserFieldData, false ) ) return false;
      }
      Projects.UserFieldDataOfCurProjectLoaded = true;
      UserFieldData.AcceptChanges();

      return true;
    }

    /// <summary>
    /// Reads a user field file into dataColl, creating it when null; the collection's error text
    /// goes to LastError.
    /// </summary>
    public bool LoadUserFieldDataFromFile( string aFilePath, ref UserFieldsItemCollection dataColl, bool aSetFileStructure )
    {
      bool result = false;
      App.Instance.LastError = null;
      try
      {
        if ( App.DebugModeOn ) sw = Stopwatch.StartNew();

        if ( dataColl == null ) dataColl = new UserFieldsItemCollection();

        string errorInfo;
        if ( dataColl.LoadFromFile( aFilePath, aSetFileStructure, out errorInfo ) )
        {
          result = true;
        }
        else
        {
          App.Instance.LastError = errorInfo;
          DebugLog.Instance.DEBUG3( errorInfo );
        }
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
        App.Instance.LastError = "Schwerer Fehler beim Laden der Zusatzinfos:\r\n" + exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          sw.Stop();
          DebugLog.Instance.DEBUG3( string.Format( "Load {0}: {1} ({2} ms)", FileDataTypes.UserFields, result ? "OK" : "FAILED", sw.ElapsedMilliseconds ) );
        }
      }
      return result;
    }

    /// <summary>
    /// Loads the places of the current project once; GetPlacePathFromID and
    /// GetPlaceIDsFromParentPlaceID depend on it.
    /// </summary>
    public bool LoadProjectPlacesOfCurProject( bool aReload )
    {
      if ( this.Projects.ProjectPlacesOfCurProjectLoaded && !aReload )
      {
        return true;
      }
      return LoadProjectPlacesFromProj( CurrentProjectFolder, CurrentProjectID );
    }

    /// <summary>
    /// A missing pl_&lt;ID&gt;.ple counts as loaded; a failing read leaves the flag false.
    /// </summary>
    public bool LoadProjectPlacesFromProj( string aFolderPath, string aProjID )
    {
      Projects.ProjectPlacesOfCurProjectLoaded = false;
      aFolderPath = Utility.CheckNullString( aFolderPath, "" );
      string fileName = Path.Combine( aFolderPath, string.Format( "{0}{1}{2}",
                                                                  "pl_",
                                                                  aProjID, ".ple" ) );
      if ( File.Exists( fileName ) )
      {
        if ( !LoadProjectPlacesFromFile( fileName, ref ProjectPlaces, false ) ) return false;
      }
      Projects.ProjectPlacesOfCurProjectLoaded = true;
      ProjectPlaces.AcceptChanges();

      return true;
    }

    /// <summary>
    /// Reads a places file into dataColl, creating it when null; the collection's error text goes
    /// to LastError.
    /// </summary>
    public bool LoadProjectPlacesFromFile( string aFilePath, ref ProjectPlaceItemCollection dataColl, bool aSetFileStructure )
    {
      bool result = false;
      App.Instance.LastError = null;
      try
      {
        if ( App.DebugModeOn ) sw = Stopwatch.StartNew();

        if ( dataColl == null ) dataColl = new ProjectPlaceItemCollection();

        string errorInfo;
        if ( dataColl.LoadFromFile( aFilePath, aSetFileStructure, out errorInfo ) )
        {
          result = true;
        }
        else
        {
          App.Instance.LastError = errorInfo;
          DebugLog.Instance.DEBUG3( errorInfo );
        }
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
        App.Instance.LastError = "Schwerer Fehler beim Laden der Projekt-Orte:\r\n" + exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          sw.Stop();
          DebugLog.Instance.DEBUG3( string.Format( "Load {0}: {1} ({2} ms)", FileDataTypes.ProjectPlace, result ? "OK" : "FAILED", sw.ElapsedMilliseconds ) );
        }
      }
      return result;
    }

    /// <summary>
    /// Collects address IDs from every .ptl file in the current project folder into
    /// ProjectUsedAddressRoles, which is passed by ref so the reader may replace it. Having no
    /// protocol files counts as success. The first file that fails stops the scan, with its message
    /// in LastError.
    /// </summary>
    private bool LoadAddressIDsOfCurProjectProtocols()
    {
      bool result = false;
      App.Instance.LastError = null;
      
      string projFolderPath = Utility.CheckNullString( this.CurrentProjectFolder, "" );
      if ( !Directory.Exists( projFolderPath ) )
      {
        App.Instance.LastError = string.Format( "Projekt-Verzeichnis\r\n{0}\r\nungültig oder nicht vorhanden!", projFolderPath );
        return false;
      }

      if ( App.DebugModeOn ) sw = Stopwatch.StartNew();

      string[] ProtocolPath = Directory.GetFiles( projFolderPath, string.Format( "*{0}", ".ptl" ) );
      int protocolsLoaded = 0;

      string errorString;

      try
      {
        if ( ProtocolPath == null || ProtocolPath.Length == 0 )
        {
          result = true;
        }
        else
        {
          foreach ( string fname in ProtocolPath )
          {
            if ( !ProtocolItemCollection.LoadAddressDataFromFile( fname, false, ref ProjectUsedAddressRoles, out errorString ) )
            {
              result = false;
              App.Instance.LastError = errorString;
              DebugLog.Instance.DEBUG3( errorString );
              return result;
            }
            protocolsLoaded++;
          }
          result = true;
        }
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
        App.Instance.LastError = "Schwerer Fehler beim Laden der Protokolldaten:\r\n" + exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          sw.Stop();
          DebugLog.Instance.DEBUG3( string.Format( "Load {0}x{1}: {2} ({3} ms)",
                                         protocolsLoaded, FileDataTypes.ProtocolData,
                                         result ? "OK" : "FAILED", sw.ElapsedMilliseconds ) );
        }
      }

      return result;
    }

    /// <summary>
    /// Loads the protocol list of the current project once; the flag on Projects marks that this is
    /// done.
    /// </summary>
    public bool LoadProtocolSimpleDataOfCurProject( bool aReload )
    {
      if ( this.Projects.ProtocolsOfCurProjectLoaded && !aReload )
      {
        return true;
      }

      // Projekt-Verzeichnis
      return LoadProtocolSimpleData( Utility.CheckNullString( this.CurrentProjectFolder, "" ) );
    }

    /// <summary>
    /// Clears all protocol data before reading and stores the outcome as the loaded flag, so a
    /// failure forces a new read next time.
    /// </summary>
    public bool LoadProtocolSimpleData( string aProjFolderPath )
    {
      Protocols.ClearAllProtocolData();
      Projects.ProtocolsOfCurProjectLoaded = false;
      // Projekt-Verzeichnis
      return Projects.ProtocolsOfCurProjectLoaded = LoadProtocolSimpleDataFromFiles( aProjFolderPath );
    }

    /// <summary>
    /// Reads only the main protocol rows of every .ptl file; members, processes and reports are
    /// read by LoadProtocolDetailDataByID. A missing folder or a failing file gives false.
    /// </summary>
    private bool LoadProtocolSimpleDataFromFiles( string aProjFolderPath )
    {
      bool result = false;
      App.Instance.LastError = null;

      if ( !Directory.Exists( aProjFolderPath ) )
      {
        App.Instance.LastError = string.Format( "Projekt-Verzeichnis\r\n{0}\r\nungültig oder nicht vorhanden!", aProjFolderPath );
        return false;
      }

      if ( App.DebugModeOn ) sw = Stopwatch.StartNew();

      string[] ProtocolPath = Directory.GetFiles( aProjFolderPath, string.Format( "*{0}", ".ptl" ) );
      int protocolsLoaded = 0;

      string errorString;
      try
      {
        if ( ProtocolPath == null || ProtocolPath.Length == 0 )
        {
          result = true;
        }
        else
        {
          foreach ( string fname in ProtocolPath )
          {
            if ( !Protocols.LoadMainDataFromFile( fname, false, out errorString ) )
            {
              result = false;
              App.Instance.LastError = errorString;
              DebugLog.Instance.DEBUG3( errorString );
              return result;
            }
            protocolsLoaded++;
          }
          // Newest first: only index 0 (the newest protocol) is editable.
          Protocols.Items.Sort( ProtocolItem.ProtocolDateComparison_DESC );
          result = true;
        }
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
        App.Instance.LastError = "Schwerer Fehler beim Laden der Protokolldaten:\r\n" + exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          sw.Stop();
          DebugLog.Instance.DEBUG3( string.Format( "Load {0}x{1}: {2} ({3} ms)",
                                         protocolsLoaded, FileDataTypes.ProtocolData,
                                         result ? "OK" : "FAILED", sw.ElapsedMilliseconds ) );
        }
      }

      return result;
    }

    /// <summary>
    /// Loads detail sections of one protocol file, pt_&lt;ID&gt;.ptl in the current project folder.
    /// aRequestedPTLType must be ProtocolMember, ProtocolProcess or ProtocolReport, or all three
    /// combined with OR; any other value throws ArgumentException. Sections already loaded return
    /// true without a read unless aReload is set.
    /// </summary>
    public bool LoadProtocolDetailDataByID( bool aReload, string aProtID, BusinessItemTypes aRequestedPTLType, bool aAcceptChanges )
    {
      switch ( aRequestedPTLType )
      {
        case BusinessItemTypes.ProtocolMember:
          if ( this.Protocols.ProtocolMembersOfCurProtocolLoaded && !aReload )
          {
            return true;
          }
          break;
        case BusinessItemTypes.ProtocolProcess:
          if ( this.Protocols.ProtocolProcessesOfCurProtocolLoaded && !aReload )
          {
            return true;
          }
          break;
        case BusinessItemTypes.ProtocolReport:
          if ( this.Protocols.ProtocolReportsOfCurProtocolLoaded && !aReload )
          {
            return true;
          }
          break;
        // For all three sections, returns true only when each one is already loaded.
        case BusinessItemTypes.ProtocolMember |
             BusinessItemTypes.ProtocolProcess |
             BusinessItemTypes.ProtocolReport:
          if ( this.Protocols.ProtocolMembersOfCurProtocolLoaded &
               this.Protocols.ProtocolProcessesOfCurProtocolLoaded &
               this.Protocols.ProtocolReportsOfCurProtocolLoaded && !aReload )
          {
            return true;
          }
          break;
        default:
          throw new ArgumentException( "Unzulässiges Argument! Nur einzelne Protokoll-Sections oder alle!" );
      }

      bool result = false;
      App.Instance.LastError = null;

      // Checked after the cache test, so an empty ID still returns true when the sections are
      // marked as loaded.
      if ( String.IsNullOrEmpty( aProtID ) ) return false;

      string projFolderPath = Utility.CheckNullString( this.CurrentProjectFolder, "" );
      projFolderPath = Path.Combine( projFolderPath, string.Format( "{0}{1}{2}",
                                                                    "pt_",
                                                                    aProtID, ".ptl" ) );
      if ( LoadProtocolDetailDataFromFile( projFolderPath, aRequestedPTLType, ref this.Protocols, false ) )
      {
        // AcceptChanges covers the whole protocol collection, not only the sections just read.
        if ( aAcceptChanges ) this.Protocols.AcceptChanges();
        result = true;
      }

      return result;
    }

    /// <summary>
    /// Reads the requested sections from any protocol file into dataColl, creating the collection
    /// when null.
    /// </summary>
    public bool LoadProtocolDetailDataFromFile( string aFilePath, BusinessItemTypes aRequestedPTLType, ref ProtocolItemCollection dataColl, bool aSetFileStructure )
    {
      bool result = false;
      if ( dataColl == null ) dataColl = new ProtocolItemCollection();

      try
      {
        if ( App.DebugModeOn ) sw = Stopwatch.StartNew();

        App.Instance.LastError = null;

        string errorInfo;
        if ( dataColl.LoadDetailDataFromFile( aFilePath, aRequestedPTLType, aSetFileStructure, out errorInfo ) )
        {
          result = true;
        }
        else
        {
          App.Instance.LastError = errorInfo;
          DebugLog.Instance.DEBUG3( errorInfo );
        }
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
        App.Instance.LastError = "Schwerer Fehler beim Laden der Protokolldaten:\r\n" + exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          sw.Stop();
          DebugLog.Instance.DEBUG3( string.Format( "Load {0}: {1} ({2} ms)", FileDataTypes.ProtocolData, result ? "OK" : "FAILED", sw.ElapsedMilliseconds ) );
        }
      }

      return result;
    }

    /// <summary>
    /// Rebuilds the schedule of the current project from scratch: one set of entries per normal
    /// project process, per report of the current protocol and per dated note, then a marker for
    /// today, all sorted by date and type. It loads neither the processes nor the protocol. The
    /// return value is the result of adding the today marker; failures of earlier entries go only
    /// to LastError and the debug log.
    /// </summary>
    public bool LoadScheduleOfCurProject( bool aReload )
    {
      if ( this.ProjectSchedule.DataLoaded && !aReload )
      {
        return true;
      }

      ProjectSchedule.Reset();

      bool success = false;

      // One reference day for every entry, so entries added around midnight still compare against
      // the same day.
      DateTime nD = DateTime.Today;

      ProcessBitField processPrognoseBitField;
      ProtocolProcessItem curPtPI;
      List<ProjectProcessItem> pjProcItems = this.ProjectProcesses.OnlyNormalProjectProcesses;
      foreach ( ProjectProcessItem pjpI in pjProcItems )
      {
        processPrognoseBitField = new ProcessBitField();
        // A process already in the current protocol takes its dates and progress from the protocol
        // entry, and gets the AlreadyChecked flag when that entry is checked.
        curPtPI = Protocols.GetProtocolProcessByPJPID( pjpI.ID );
        if ( curPtPI == null )
        {
          DateTime pjpiDate = pjpI.StartDate;
          // The prognose state is derived from the planned start and end, the real start, the last
          // check and the progress; the start, real start and end values are cut to their date
          // part.
          ProjectProcessItemCollection.Get_ProcessPrognoseState( pjpiDate.Date, pjpI.RealStartDate.Date, pjpI.EndDate.Date, pjpI.RealCheckDate, pjpI.RealProgress, ref processPrognoseBitField );
        }
        else
        {
          DateTime ptpiDate = curPtPI.StartDate;
          ProjectProcessItemCollection.Get_ProcessPrognoseState( ptpiDate.Date, curPtPI.RealStartDate.Date, curPtPI.EndDate.Date, curPtPI.RealCheckDate, curPtPI.RealProgress, ref processPrognoseBitField );
          if ( curPtPI.AlreadyChecked )
            processPrognoseBitField.SetOn( ProcessBitField.ProcessState.AlreadyChecked );
        }

        // Fills the process path cache before the entry is built.
        GetProcessPath( pjpI );

        success = ProjectSchedule.AddNewScheduleItemsByPJPI( pjpI, processPrognoseBitField, nD );
        if ( !success )
        {
          App.Instance.LastError = string.Format( "Fehler beim Hinzufügen eines Termineintrages zu Vorgang:\r\n[{0} - {1}]", pjpI.ID, pjpI.Description );
          DebugLog.Instance.REPORT( App.Instance.LastError );
        }
      }

      ProtocolReportItem.ExtraCatalogInfo catInfo;
      foreach ( ProtocolReportItem ptRI in this.Protocols.CurrentProtocolReports )
      {
        string reportName = "<unbekannter Katalogeintrag>";
        // A report whose catalog entry cannot be resolved is scheduled under a placeholder name.
        if ( GetCatalogInfo( ptRI, out catInfo ) && catInfo != null )
        {
          reportName = catInfo.Description;
        }

        // Fills the report's place path cache, as is done for processes above.
        GetReportPlacePath( ptRI, false );

        success = ProjectSchedule.AddNewScheduleItemsByPTRI( ptRI, reportName, nD );
        if ( !success )
        {
          App.Instance.LastError = string.Format( "Fehler beim Hinzufügen eines Termineintrages zu Report:\r\n[{0} - {1}]", ptRI.ID, reportName );
          DebugLog.Instance.REPORT( App.Instance.LastError );
        }
      }

      List<ProjectMediaItem> pjmDueD = ProjectMedias.GetAllRTFAndINKNotes( false );
      if ( pjmDueD != null )
      {
        foreach ( ProjectMediaItem pjmI in pjmDueD )
        {
          // Notes without a date carry DateTime.MinValue and stay out of the schedule.
          if ( pjmI.MediaDate != DateTime.MinValue )
          {
            success = ProjectSchedule.AddNewScheduleItemsByPJMedI( pjmI );
            if ( !success )
            {
              App.Instance.LastError = string.Format( "Fehler beim Hinzufügen eines Termineintrages zu Notiz:\r\n[{0} - {1}]", pjmI.ID, pjmI.Subject );
              DebugLog.Instance.REPORT( App.Instance.LastError );
            }
          }
        }
      }

      // Add today
      ProjectSchedule.AddTodayScheduleItem( "[Heute]", out success );

      //Sort
      ProjectSchedule.Items.Sort( ScheduleItem.DateAndTypeComparison );

      // Marked as loaded even when some entries failed, so a later call rebuilds only with
      // aReload.
      ProjectSchedule.DataLoaded = true;
      ProjectSchedule.AcceptChanges();

      return success;
    }

    #endregion

    #region "Save methods"
    
    /// <summary>
    /// Saves all changed data of the current DB and project in a fixed order: auto-increments,
    /// catalogs and contacts first; then, if the project folder exists, media, user fields, places,
    /// processes and the current protocol; last, the queued sync file entries. Each step writes
    /// only when its collection reports changes. The returned SaveResultInfo collects messages from
    /// the media and user-field steps; the other steps report through LastError.
    /// </summary>
    public SaveResultInfo SaveData()
    {
      App.Instance.LastError = null;

      SaveResultInfo sris = new SaveResultInfo();
      SaveResults thisResult = SaveResults.NoChanges;

      // The DB and project IDs are read once, so every step writes to the same folders.
      string curDBID = this.CurrentProject_DB_ID;
      string curProjID = this.CurrentProjectID;

      #region "Save Device AutoIncs"
      if ( ProjectAutoIncs.HasChanges() )
      {
        // AutoIncs sichern
        if ( SaveDeviceAIVData( curDBID ) )
        {
          ProjectAutoIncs.AcceptChanges();
          thisResult = SaveResults.Success;
        }
        else
        {
          thisResult = SaveResults.Error;
        }
      }
      #endregion

      #region "Save Catalogs"

      // Kataloge sichern
      thisResult = ( SaveCatalogDataToDB( curDBID ) ) ? SaveResults.Success : SaveResults.Error;

      #endregion

      #region "Save Contacts"

      // Adressen sichern
      thisResult = ( SaveContactDataToDB( curDBID ) ) ? SaveResults.Success : SaveResults.Error;

      #endregion

      #region "Save ProjectData"

      string projFolderPath = this.CurrentProjectFolder;
      if ( Directory.Exists( projFolderPath ) )
      {
        // LastError is cleared before each step, so a message belongs to the step that set it.
        App.Instance.LastError = null;

        // Medias sichern
        thisResult = SaveProjectMediaDataToDB( projFolderPath, curProjID );
        if ( thisResult == SaveResults.Error )
        {
          sris.Items.Add( thisResult, "MediaInfos: " + App.Instance.LastError );
        }

        App.Instance.LastError = null;

        // User-Fields sichern
        thisResult = SaveUserFieldDataToDB( projFolderPath, curProjID );
        if ( thisResult == SaveResults.Error )
        {
          // A media error may stand under the same key already: both are kept.
          string mediaError;
          sris.Items.TryGetValue( thisResult, out mediaError );
          // Example of the combined entry when both steps fail: "MediaInfos: <media error>", a
          // line break, then "ZusatzInfos: <field error>".
          sris.Items[thisResult] = ( mediaError != null ? mediaError + "\r\n" : null ) + "ZusatzInfos: " + App.Instance.LastError;
        }

        App.Instance.LastError = null;

        // Projekt-Objekte sichern
        thisResult = SaveProjectPlaceDataToDB( projFolderPath, curProjID ) ? SaveResults.Success : SaveResults.Error;

        App.Instance.LastError = null;

        // Vorgänge und Beteiligte sichern
        thisResult = SaveProjectProcessDataToDB( projFolderPath ) ? SaveResults.Success : SaveResults.Error;

        // Protokolle mit Kindobjekten sichern
        if ( this.Protocols.HasChanges() )
        {
          // aktuelles Protokoll sichern/Aktual. Status ins DB hinlegen
          ProtocolItem pI = Protocols.CurrentProtocol;
          // Only the current protocol is written; the AcceptChanges that follows covers the whole
          // protocol collection.
          if ( pI != null )
          {
            if ( SaveProtocolData( projFolderPath, pI ) )
            {
              // AcceptChanges für allg. Protokolle, ist da diese zu diesem Zeitpunkt nur dann geladen sind.
              Protocols.AcceptChanges();
              thisResult = SaveResults.Success;
            }
            else
            {
              thisResult = SaveResults.Error;
            }
          }
        }
      }
      else
      {
        App.Instance.LastError = string.Format( "Projekt-Verzeichnis\r\n{0}\r\nungültig oder nicht vorhanden!", projFolderPath );
        thisResult = SaveResults.Error;
      }
      #endregion

      #region "Save Sync-FileInfos"
      // Queued sync entries are appended to syncfiles.sfs only when the step before ended with
      // Success. They are cleared after a good write, so they are not appended twice.
      if ( thisResult == SaveResults.Success && this.NewSyncFiles != null && this.NewSyncFiles.ItemsExist )
      {
        if ( SaveSyncFileInfo( curDBID ) )
        {
          this.NewSyncFiles.Reset();
          thisResult = SaveResults.Success;
        }
        else
        {
          thisResult = SaveResults.Error;
        }
      }
      #endregion

      return sris;
    }

    /// <summary>
    /// Writes a section header without a line break; for example, table "Report" with fields ID and
    /// Text gives "&lt;ReportþIDþText&gt;", the same shape CheckTagStructure parses. Callers add
    /// the "\r\n" themselves.
    /// </summary>
    private bool FillTagFile_BeginSection( TagFileStructInfo aTagFileStructInfo, ref StringBuilder aSB )
    {
      bool result = false;
      try
      {
        aSB.Append( '<' );
        aSB.Append( aTagFileStructInfo.FileTableName );
        aSB.Append( SepChar );
        aSB.Append( string.Join( SepChar.ToString(), aTagFileStructInfo.FileStructure ) );
        aSB.Append( '>' );
        result = true;
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
        App.Instance.LastError = string.Format( "Fehler beim Schreiben der TagFile_BeginSection:\r\n[{0}]\r\n{1}", aTagFileStructInfo.FileTableName, exc.Message );
      }
      return result;
    }

    /// <summary>
    /// Writes a closing tag such as "&lt;/Report&gt;". The readers here only look at the leading
    /// "&lt;/", not at the name.
    /// </summary>
    private bool FillTagFile_EndSection( TagFileStructInfo aTagFileStructInfo, ref StringBuilder aSB )
    {
      bool result = false;
      try
      {
        aSB.Append( '<' );
        aSB.Append( '/' );
        aSB.Append( aTagFileStructInfo.FileTableName );
        aSB.Append( '>' );
        result = true;
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
        App.Instance.LastError = string.Format( "Fehler beim Schreiben der TagFile_EndSection:\r\n[{0}]\r\n{1}", aTagFileStructInfo.FileTableName, exc.Message );
      }
      return result;
    }

    /// <summary>
    /// Appends the queued entries to syncfiles.sfs as bare rows, one per line, with no section
    /// header; LoadSyncFileInfosFromFile later picks out the rows that start with a backslash. With
    /// no queued entries nothing is written, and false comes back.
    /// </summary>
    private bool SaveSyncFileInfo( string aDB_ID )
    {
      bool result = false;
      App.Instance.LastError = null;

      TagFileStructInfo tableFields = NewSyncFiles.SingleItemFileStruct;

      try
      {
        string tableName = string.Format( "{0}\\{1}{2}\\{3}", App.Instance.AppDataPath, "db_", aDB_ID, "syncfiles.sfs" );
        StringBuilder sbDataRows = new StringBuilder();

          int NSI_Count = NewSyncFiles.Items.Count;
          string[] singleRow;
          for ( int nsi_i = 0; nsi_i < NSI_Count; nsi_i++ )
          {
            // Dateneintagszeile holen
            singleRow = NewSyncFiles.GetSyncFileFields( NewSyncFiles.Items[nsi_i], tableFields, out result );
            if ( result )
            {
              sbDataRows.Append( string.Join( SepChar.ToString(), singleRow ) );
              // Line breaks go only between rows; WriteLine adds the final one, so each append
              // ends on a fresh line.
              if ( nsi_i + 1 < NSI_Count ) sbDataRows.Append( "\r\n" );
            }
            else
            {
              App.Instance.LastError = string.Format( "Fehler beim Schreiben der TagFile_Daten:\r\n[{0}]\r\nID: {1}", tableFields.FileTableName, NewSyncFiles.Items[nsi_i].ID );
              result = false;
              break;
            }
          }

        if ( result )
        {
          // true opens the file for appending and creates it when missing.
          using ( StreamWriter sw = new StreamWriter( tableName, true, Encoding.Default, sbDataRows.Length ) )
          {
            sw.WriteLine( sbDataRows.ToString() );
            result = true;
          }
        }
      }
      catch ( Exception exc )
      {
        App.Instance.LastError = exc.Message;
      }

      return result;
    }

    /// <summary>
    /// Rewrites synclog.slg with every entry whose state is not Completed, so entries that got a
    /// response are dropped from the file. The DB's sync log must not be null.
    /// </summary>
    internal bool SaveSyncLogInfo( DBInfoItem aDBInfo )
    {
      if ( aDBInfo == null ) return false;
      
      bool result = false;
      App.Instance.LastError = null;

      TagFileStructInfo tableFields = aDBInfo.DBSyncLog.SingleItemFileStruct;

      try
      {
        // The path is built from the DBInfo's folder name, unlike the db_<ID> pattern of the other
        // saves.
        string tableName = string.Format( "{0}\\{1}\\{2}", App.Instance.AppDataPath, aDBInfo.DBFolderName, "synclog.slg" );
        StringBuilder sbDataRows = new StringBuilder();

        // BeginTag der Sektion
        if ( FillTagFile_BeginSection( tableFields, ref sbDataRows ) )
        {
          sbDataRows.Append( "\r\n" );
          foreach ( SyncLogItem sli in aDBInfo.DBSyncLog.Items )
          {
            // result is set to true for skipped entries, so a log holding only completed entries
            // still writes an empty section. Example: with three entries, two of them Completed,
            // the file gets the header, one row and the closing tag. An empty log leaves result
            // false and the file untouched.
            if ( sli.SyncLogState == SyncLogStates.Completed )
            {
              result = true;
              continue;
            }

            // Dateneintagszeile holen
            string[] singleRow = aDBInfo.DBSyncLog.GetSyncLogFields( sli, tableFields, out result );
            if ( result )
            {
              sbDataRows.Append( string.Join( SepChar.ToString(), singleRow ) );
              sbDataRows.Append( "\r\n" );
            }
            else
            {
              App.Instance.LastError = string.Format( "Fehler beim Schreiben der TagFile_Daten:\r\n[{0}]\r\nID: {1}", tableFields.FileTableName, sli.SyncCounter );
              break;
            }
          }
          // EndTag der Sektion
          if ( result && FillTagFile_EndSection( tableFields, ref sbDataRows ) )
          {
            result = false;
            // false overwrites the whole file.
            using ( StreamWriter sw = new StreamWriter( tableName, false, Encoding.Default, sbDataRows.Length ) )
            {
              sw.WriteLine( sbDataRows.ToString() );
              result = true;
            }
          }
        }

      }
      catch ( Exception exc )
      {
        App.Instance.LastError = exc.Message;
      }

      return result;
    }

    /// <summary>
    /// Writes each dirty DBInfo into the dbinfo.inf of its own folder: one header, one row and a
    /// closing tag per file. Returns true at once when nothing has changed; otherwise the result is
    /// that of the last dirty entry handled.
    /// </summary>
    internal bool SaveDBInfoData()
    {
      if ( DBInfos == null )
      {
        return false;
      }

      if ( !DBInfos.HasChanges() ) return true;

      bool result = false;
      App.Instance.LastError = null;

      TagFileStructInfo tableFields = DBInfos.SingleItemFileStruct;

      try
      {
        StringBuilder sbDataRows = new StringBuilder();

        // StringBuilder und BeginTag der Sektion
        foreach ( var dbInfo in DBInfos.Items )
        {
          if ( !dbInfo.IsDirty ) continue;
          // The builder is emptied for each entry, because each entry goes to its own file.
          sbDataRows.Length = 0;
          if ( FillTagFile_BeginSection( tableFields, ref sbDataRows ) )
          {
            sbDataRows.Append( "\r\n" );

            // Dateneintagszeile holen
            string[] singleRow = DBInfos.GetDBInfoFields( dbInfo, tableFields, out result );
            if ( result )
            {
              sbDataRows.Append( string.Join( SepChar.ToString(), singleRow ) );
              sbDataRows.Append( "\r\n" );
            }
            else
            {
              App.Instance.LastError = string.Format( "Fehler beim Schreiben der TagFile_Daten:\r\n[{0}]\r\nID: {1}", tableFields.FileTableName, dbInfo.ID );
              break;
            }

            // EndTag der Sektion an StringBuilder dran hängen
            if ( FillTagFile_EndSection( tableFields, ref sbDataRows ) )
            {
              result = false;

              // in Datei schreiben
              string tableFileName = Path.Combine( dbInfo.CurrentDBPath, "dbinfo.inf" );
              using ( StreamWriter sw = new StreamWriter( tableFileName, false, Encoding.Default, sbDataRows.Length ) )
              {
                sw.Write( sbDataRows.ToString() );
                result = true;
              }
            }
          }
        }

      }
      catch ( Exception exc )
      {
        App.Instance.LastError = exc.Message;
      }

      return result;
    }

    /// <summary>
    /// Rewrites deviceinc.aiv with every auto-increment item, dirty or not. The last dirty item in
    /// list order supplies the date for the sync entry, whose ID is the table name. Example: items
    /// X (clean), Y (dirty at 09:00) and Z (dirty at 08:00) are all written, and the entry carries
    /// Z's 08:00.
    /// </summary>
    private bool SaveDeviceAIVData( string aDB_ID )
    {
      bool result = false;
      App.Instance.LastError = null;
      if ( App.DebugModeOn ) sw = Stopwatch.StartNew();

      TagFileStructInfo tableFields = ProjectAutoIncs.SingleItemFileStruct;

      try
      {
        BaseItem dirtyItem = null;
        string projFileName = string.Format( "{0}\\{1}{2}\\{3}", App.Instance.AppDataPath, "db_", aDB_ID, "deviceinc.aiv" );
        StringBuilder sbDataRows = new StringBuilder();

        if ( FillTagFile_BeginSection( tableFields, ref sbDataRows ) )
        {
          sbDataRows.Append( "\r\n" );
          foreach ( ProjectAutoIncrementItem pAIVI in ProjectAutoIncs.Items )
          {
            if ( pAIVI.IsDirty ) dirtyItem = pAIVI;
            string[] singleRow = ProjectAutoIncs.GetProjectAutoIncrementFields( pAIVI, tableFields, out result );
            if ( result )
            {
              sbDataRows.Append( string.Join( SepChar.ToString(), singleRow ) );
              sbDataRows.Append( "\r\n" );
            }
            else
            {
              App.Instance.LastError = string.Format( "Fehler beim Schreiben der TagFile_Daten:\r\n[{0}]\r\nID: {1}", tableFields.FileTableName, pAIVI.ID );
              break;
            }
          }
          if ( result && FillTagFile_EndSection( tableFields, ref sbDataRows ) )
          {
            result = false;
            using ( StreamWriter writer = new StreamWriter( projFileName, false, Encoding.Default, sbDataRows.Length ) )
            {
              writer.Write( sbDataRows.ToString() );
              result = true;
            }
            // With no dirty item there is no sync entry, even though the file was rewritten.
            if ( dirtyItem != null ) AddSyncFileInfo( tableFields.FileTableName, projFileName, SyncFileTypes.DataFile, dirtyItem.ModifyDate );
          }
        }
      }
      catch ( Exception exc )
      {
        App.Instance.LastError = exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          sw.Stop();
          DebugLog.Instance.DEBUG3( string.Format( "Save AIV: ({0} ms)", sw.ElapsedMilliseconds ) );
        }
      }

      return result;
    }

    /// <summary>
    /// Writes catalog.cag only when Catalogs has changes. After a good write the changes are
    /// accepted, and the ID and date of the latest modified item are queued as a sync entry. No
    /// changes counts as success.
    /// </summary>
    private bool SaveCatalogDataToDB( string aDB_ID )
    {
      
      if ( Catalogs.HasChanges() )
      {
        string fileName = string.Format( "{0}\\{1}{2}\\{3}", App.Instance.AppDataPath, "db_", aDB_ID, "catalog.cag" );
        BaseItem latestModifiedItem = null;

        if ( SaveCatalogDataToFile( fileName, this.Catalogs, out latestModifiedItem ) )
        {
          Catalogs.AcceptChanges();
          if ( latestModifiedItem != null ) AddSyncFileInfo( latestModifiedItem.ID, fileName, SyncFileTypes.DataFile, latestModifiedItem.ModifyDate );
          return true;
        }
        else
        {
          return false;
        }
      }
      else
      {
        return true;
      }
    }

    /// <summary>
    /// Saves any catalog collection to a file. The collection reports the latest modified item and
    /// any error text, which goes to LastError.
    /// </summary>
    public bool SaveCatalogDataToFile( string aFilePath, CatalogItemCollection aDataColl, out BaseItem latestModifiedItem )
    {
      bool result = false;
      App.Instance.LastError = null;
      latestModifiedItem = null;

      try
      {
        if ( App.DebugModeOn ) sw = Stopwatch.StartNew();

        string errorInfo;
        if ( aDataColl.SaveToFile( aFilePath, out latestModifiedItem, out errorInfo ) )
        {
          result = true;
        }
        else
        {
          App.Instance.LastError = errorInfo;
          DebugLog.Instance.DEBUG3( errorInfo );
        }
      }
      catch ( Exception exc )
      {
        App.Instance.LastError = exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          sw.Stop();
          DebugLog.Instance.DEBUG3( string.Format( "Save Catalogs: ({0} ms)", sw.ElapsedMilliseconds ) );
        }
      }

      return result;
    }

    /// <summary>
    /// Writes address.ads only when Contacts has changes, then accepts them and queues a sync entry
    /// from the latest modified contact. No changes counts as success.
    /// </summary>
    private bool SaveContactDataToDB( string aDB_ID )
    {

      if ( Contacts.HasChanges() )
      {
        string fileName = string.Format( "{0}\\{1}{2}\\{3}", App.Instance.AppDataPath, "db_", aDB_ID, "address.ads" );
        BaseItem latestModifiedItem = null;

        if ( SaveContactDataToFile( fileName, this.Contacts, out latestModifiedItem ) )
        {
          Contacts.AcceptChanges();
          if ( latestModifiedItem != null ) AddSyncFileInfo( latestModifiedItem.ID, fileName, SyncFileTypes.DataFile, latestModifiedItem.ModifyDate );
          return true;
        }
        else
        {
          return false;
        }
      }
      else
      {
        return true;
      }
    }

    /// <summary>
    /// Saves any contact collection to a file; the collection's error text goes to LastError.
    /// </summary>
    public bool SaveContactDataToFile( string aFilePath, ContactItemCollection aDataColl, out BaseItem latestModifiedItem )
    {
      bool result = false;
      App.Instance.LastError = null;
      latestModifiedItem = null;

      try
      {
        if ( App.DebugModeOn ) sw = Stopwatch.StartNew();

        string errorInfo;
        if ( aDataColl.SaveToFile( aFilePath, out latestModifiedItem, out errorInfo ) )
        {
          result = true;
        }
        else
        {
          App.Instance.LastError = errorInfo;
          DebugLog.Instance.DEBUG3( errorInfo );
        }
      }
      catch ( Exception exc )
      {
        App.Instance.LastError = exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          sw.Stop();
          DebugLog.Instance.DEBUG3( string.Format( "Save Contacts: ({0} ms)", sw.ElapsedMilliseconds ) );
        }
      }

      return result;
    }

    /// <summary>
    /// Writes pl_&lt;ID&gt;.ple into the project folder only when the places have changes, then
    /// accepts them and queues a sync entry.
    /// </summary>
    private bool SaveProjectPlaceDataToDB( string aProjFolderPath, string aProjID )
    {

      if ( ProjectPlaces.HasChanges() )
      {
        string fileName = Path.Combine( aProjFolderPath, string.Format( "{0}{1}{2}",
                                                                       "pl_",
                                                                       aProjID, ".ple" ) );
        BaseItem latestModifiedItem = null;

        if ( SaveProjectPlaceDataToFile( fileName, ProjectPlaces, out latestModifiedItem ) )
        {
          ProjectPlaces.AcceptChanges();
          if ( latestModifiedItem != null ) AddSyncFileInfo( latestModifiedItem.ID, fileName, SyncFileTypes.DataFile, latestModifiedItem.ModifyDate );
          return true;
        }
        else
        {
          return false;
        }
      }
      else
      {
        return true;
      }
    }

    /// <summary>
    /// Saves any place collection to a file; the collection's error text goes to LastError.
    /// </summary>
    public bool SaveProjectPlaceDataToFile( string aFilePath, ProjectPlaceItemCollection aDataColl, out BaseItem latestModifiedItem )
    {
      bool result = false;
      App.Instance.LastError = null;
      latestModifiedItem = null;

      try
      {
        if ( App.DebugModeOn ) sw = Stopwatch.StartNew();

        string errorInfo;
        if ( aDataColl.SaveToFile( aFilePath, out latestModifiedItem, out errorInfo ) )
        {
          result = true;
        }
        else
        {
          App.Instance.LastError = errorInfo;
          DebugLog.Instance.DEBUG3( errorInfo );
        }
      }
      catch ( Exception exc )
      {
        App.Instance.LastError = exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          sw.Stop();
          DebugLog.Instance.DEBUG3( string.Format( "Save Places: ({0} ms)", sw.ElapsedMilliseconds ) );
        }
      }

      return result;
    }

    /// <summary>
    /// Unlike the other project savers, it takes the file name from CurrentProjectID rather than a
    /// parameter; SaveData passes the folder of that same project.
    /// </summary>
    private bool SaveProjectProcessDataToDB( string aProjFolderPath )
    {

      if ( ProjectProcesses.HasChanges() )
      {
        string fileName = Path.Combine( aProjFolderPath, string.Format( "{0}{1}{2}",
                                                                        "pc_",
                                                                        CurrentProjectID, ".pct" ) );
        BaseItem latestModifiedItem = null;

        if ( SaveProjectProcessDataToFile( fileName, ProjectProcesses, out latestModifiedItem ) )
        {
          ProjectProcesses.AcceptChanges();
          if ( latestModifiedItem != null ) AddSyncFileInfo( latestModifiedItem.ID, fileName, SyncFileTypes.DataFile, latestModifiedItem.ModifyDate );
          return true;
        }
        else
        {
          return false;
        }
      }
      else
      {
        return true;
      }
    }

    /// <summary>
    /// Saves any process collection to a file; the collection's error text goes to LastError.
    /// </summary>
    public bool SaveProjectProcessDataToFile( string aFilePath, ProjectProcessItemCollection aDataColl, out BaseItem latestModifiedItem )
    {
      bool result = false;
      App.Instance.LastError = null;
      latestModifiedItem = null;

      try
      {
        if ( App.DebugModeOn ) sw = Stopwatch.StartNew();

        string errorInfo;
        if ( aDataColl.SaveToFile( aFilePath, out latestModifiedItem, out errorInfo ) )
        {
          result = true;
        }
        else
        {
          App.Instance.LastError = errorInfo;
          DebugLog.Instance.DEBUG3( errorInfo );
        }
      }
      catch ( Exception exc )
      {
        App.Instance.LastError = exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          sw.Stop();
          DebugLog.Instance.DEBUG3( string.Format( "Save Processes: ({0} ms)", sw.ElapsedMilliseconds ) );
        }
      }

      return result;
    }

    /// <summary>
    /// Returns NoChanges when nothing changed, so SaveData can tell this case apart from a
    /// failure.
    /// </summary>
    private SaveResults SaveProjectMediaDataToDB( string aProjFolderPath, string aProjID )
    {
      if ( ProjectMedias.HasChanges() )
      {
        // File name pattern "<project folder>\me_<project ID>.mea", matching what
        // LoadProjectMediasFromProj reads.
        string fileName = Path.Combine( aProjFolderPath, string.Format( "{0}{1}{2}",
                                                                        "me_",
                                                                        aProjID, ".mea" ) );
        if ( App.DebugModeOn ) DebugLog.Instance.DEBUG3( string.Format( "Save MediaInfos to: {0}", fileName ) );

        BaseItem latestModifiedItem = null;

        if ( SaveProjectMediaDataToFile( fileName, ProjectMedias, out latestModifiedItem ) )
        {
          ProjectMedias.AcceptChanges();
          if ( latestModifiedItem != null ) AddSyncFileInfo( latestModifiedItem.ID, fileName, SyncFileTypes.DataFile, latestModifiedItem.ModifyDate );
          return SaveResults.Success;
        }
        else
        {
          return SaveResults.Error;
        }
      }
      else
      {
        return SaveResults.NoChanges;
      }
    }

    /// <summary>
    /// Saves any media collection to a file; the collection's error text goes to LastError, and the
    /// debug line reports OK or FAILED.
    /// </summary>
    public bool SaveProjectMediaDataToFile( string aFilePath, ProjectMediaItemCollection aDataColl, out BaseItem latestModifiedItem )
    {
      bool result = false;
      App.Instance.LastError = null;
      latestModifiedItem = null;

      try
      {
        if ( App.DebugModeOn ) sw = Stopwatch.StartNew();

        string errorInfo;
        if ( aDataColl.SaveToFile( aFilePath, out latestModifiedItem, out errorInfo ) )
        {
          result = true;
        }
        else
        {
          App.Instance.LastError = errorInfo;
          DebugLog.Instance.DEBUG3( errorInfo );
        }
      }
      catch ( Exception exc )
      {
        App.Instance.LastError = exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          sw.Stop();
          DebugLog.Instance.DEBUG3( string.Format( "Save MediaInfos: ({0} ms) {1}", sw.ElapsedMilliseconds, result ? "OK" : "FAILED" ) );
        }
      }

      return result;
    }

    /// <summary>
    /// Gives the same three-way result as the media save, and SaveData stores its message under
    /// Error only on a real failure.
    /// </summary>
    private SaveResults SaveUserFieldDataToDB( string aProjFolderPath, string aProjID )
    {
      if ( UserFieldData.HasChanges() )
      {
        string fileName = Path.Combine( aProjFolderPath, string.Format( "{0}{1}{2}",
                                                                       "uf_",
                                                                       aProjID, ".udf" ) );
        if ( App.DebugModeOn ) DebugLog.Instance.DEBUG3( string.Format( "Save UserFields to: {0}", fileName ) );

        BaseItem latestModifiedItem = null;

        if ( SaveUserFieldDataToFile( fileName, UserFieldData, out latestModifiedItem ) )
        {
          UserFieldData.AcceptChanges();
          if ( latestModifiedItem != null ) AddSyncFileInfo( latestModifiedItem.ID, fileName, SyncFileTypes.DataFile, latestModifiedItem.ModifyDate );
          return SaveResults.Success;
        }
        else
        {
          return SaveResults.Error;
        }
      }
      else
      {
        return SaveResults.NoChanges;
      }
    }

    /// <summary>
    /// Saves any user field collection to a file; the collection's error text goes to LastError.
    /// </summary>
    public bool SaveUserFieldDataToFile( string aFilePath, UserFieldsItemCollection aDataColl, out BaseItem latestModifiedItem )
    {
      bool result = false;
      App.Instance.LastError = null;
      latestModifiedItem = null;

      try
      {
        if ( App.DebugModeOn ) sw = Stopwatch.StartNew();

        string errorInfo;
        if ( aDataColl.SaveToFile( aFilePath, out latestModifiedItem, out errorInfo ) )
        {
          result = true;
        }
        else
        {
          App.Instance.LastError = errorInfo;
          DebugLog.Instance.DEBUG3( errorInfo );
        }
      }
      catch ( Exception exc )
      {
        App.Instance.LastError = exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          sw.Stop();
          DebugLog.Instance.DEBUG3( string.Format( "Save UserFields: ({0} ms) {1}", sw.ElapsedMilliseconds, result ? "OK" : "FAILED" ) );
        }
      }

      return result;
    }

    /// <summary>
    /// Writes the protocol aPtlI, with the members, processes and reports of the current protocol,
    /// as four sections to pt_&lt;ID&gt;.ptl.tmp, then replaces pt_&lt;ID&gt;.ptl with it. Members
    /// and processes marked Delete are left out, which is how deletions reach the file. The newest
    /// modify date of the protocol and its dirty children becomes the date of the queued sync
    /// entry. A failed row stops the later sections and leaves the old .ptl in place.
    /// </summary>
    private bool SaveProtocolData( string aProjFolderPath, ProtocolItem aPtlI )
    {
      bool result = false;
      App.Instance.LastError = null;

      if ( App.DebugModeOn ) sw = Stopwatch.StartNew();

      string projID = CurrentProjectID;
      // protID names the protocol in member and process rows. SaveData passes the current protocol
      // as aPtlI, so it matches aPtlI.ID.
      string protID = CurrentProtocolID;

      string sepCharStr = SepChar.ToString();
      string projTMPFileName = Path.Combine( aProjFolderPath, string.Format( "{0}{1}{2}{3}",
                                                                        "pt_",
                                                                        aPtlI.ID,
                                                                        ".ptl",
                                                                        ".tmp" ) );
      try
      {
        string pt_modifyDate = null;
        StringBuilder sbDataRows = new StringBuilder();
        // Protocol Table
        if ( FillTagFile_BeginSection( Protocols.ProtocolItemFileStruct, ref sbDataRows ) )
        {
          sbDataRows.Append( "\r\n" );

          // Dateneintagszeile holen
          string[] singleRow = Protocols.GetProtocolFields( aPtlI, out result );
          if ( result )
          {
            sbDataRows.Append( string.Join( sepCharStr, singleRow ) );
            sbDataRows.Append( "\r\n" );
            // Start value for the newest-date search; member, process and report dates are
            // compared with it as strings.
            pt_modifyDate = aPtlI.ModifyDateString;
          }
          else
          {
            App.Instance.LastError = string.Format( "Fehler beim Schreiben der TagFile_Daten:\r\n[{0}]\r\nID: {1}", Protocols.ProtocolItemFileStruct.FileTableName, aPtlI.ID );
          }
          
          // Each later section runs only while result is true, which also keeps pt_modifyDate from
          // being read while it is still null.
          if ( result && FillTagFile_EndSection( Protocols.ProtocolItemFileStruct, ref sbDataRows ) )
            sbDataRows.Append( "\r\n" );
        }

        // Teilnehmer
        if ( result && FillTagFile_BeginSection( Protocols.PTMemberItemFileStruct, ref sbDataRows ) )
        {
          sbDataRows.Append( "\r\n" );
          foreach ( ProtocolMemberItem ptmI in Protocols.CurrentProtocolMembers )
          {
            // A dirty child with a later date string replaces the date found so far.
            if ( ptmI.IsDirty && pt_modifyDate.CompareTo( ptmI.ModifyDateString ) < 0 ) pt_modifyDate = ptmI.ModifyDateString;

            // Members marked Delete are not written, so they disappear from the file.
            if ( ptmI.DirtyState != DirtyStates.Delete )
            {
              // Dateneintagszeile holen
              string[] singleRow = Protocols.GetProtocolMemberFields( ptmI, protID, out result );
              if ( result )
              {
                sbDataRows.Append( string.Join( sepCharStr, singleRow ) );
                sbDataRows.Append( "\r\n" );
              }
              else
              {
                App.Instance.LastError = string.Format( "Fehler beim Schreiben der TagFile_Daten:\r\n[{0}]\r\nID: {1}", Protocols.PTMemberItemFileStruct.FileTableName, ptmI.ID );
                break;
              }
            }
          }
          // EndTag der Sektion
          if ( result && FillTagFile_EndSection( Protocols.PTMemberItemFileStruct, ref sbDataRows ) ) 
            sbDataRows.Append( "\r\n" );
        }

        // Vorgänge
        if ( result && FillTagFile_BeginSection( Protocols.PTProcessItemFileStruct, ref sbDataRows ) )
        {
          sbDataRows.Append( "\r\n" );
          foreach ( ProtocolProcessItem ptpiI in Protocols.CurrentProtocolProcesses )
          {
            if ( ptpiI.IsDirty && pt_modifyDate.CompareTo( ptpiI.ModifyDateString ) < 0 ) pt_modifyDate = ptpiI.ModifyDateString;

            if ( ptpiI.DirtyState != DirtyStates.Delete )
            {
              // Dateneintagszeile holen
              string[] singleRow = Protocols.GetProtocolProcessFields( ptpiI, projID, protID, out result );
              if ( result )
              {
                sbDataRows.Append( string.Join( sepCharStr, singleRow ) );
                sbDataRows.Append( "\r\n" );
              }
              else
              {
                App.Instance.LastError = string.Format( "Fehler beim Schreiben der TagFile_Daten:\r\n[{0}]\r\nID: {1}", Protocols.PTProcessItemFileStruct.FileTableName, ptpiI.ID );
                break;
              }
            }
          }
          // EndTag der Sektion
          if ( result && FillTagFile_EndSection( Protocols.PTProcessItemFileStruct, ref sbDataRows ) ) 
            sbDataRows.Append( "\r\n" );
        }
      
        // Reports
        if ( result && FillTagFile_BeginSection( Protocols.PTReportItemFileStruct, ref sbDataRows ) )
        {
          sbDataRows.Append( "\r\n" );
          // Reports are written whatever their dirty state; only dirty reports feed their date to
          // the sync entry.
          foreach ( ProtocolReportItem ptrI in Protocols.CurrentProtocolReports )
          {
            // Dateneintagszeile holen
            string[] singleRow = Protocols.GetProtocolReportFields( ptrI, out result );
            if ( result )
            {
              sbDataRows.Append( string.Join( sepCharStr, singleRow ) );
              sbDataRows.Append( "\r\n" );
              if ( ptrI.IsDirty && pt_modifyDate.CompareTo( ptrI.ModifyDateString ) < 0 ) pt_modifyDate = ptrI.ModifyDateString;
            }
            else
            {
              App.Instance.LastError = string.Format( "Fehler beim Schreiben der TagFile_Daten:\r\n[{0}]\r\nID: {1}", Protocols.PTReportItemFileStruct.FileTableName, ptrI.ID );
              break;
            }
          }

          // EndTag der Sektion
          if ( result && FillTagFile_EndSection( Protocols.PTReportItemFileStruct, ref sbDataRows ) ) 
          {
            // als neue Datei schreiben
            using ( StreamWriter writer = new StreamWriter( projTMPFileName, false, Encoding.Default, sbDataRows.Length ) )
            {
              // Written under the .tmp name first, so the old file stays intact until the full
              // content is on disk.
              writer.Write( sbDataRows.ToString() );
              result = true;
            }
          }
          else
          {
            result = false;
          }
        }

        if ( result )
        {
          // Replace removes ".tmp" wherever it occurs in the path. File.Delete does nothing when
          // the target is missing, so the first save of a protocol works the same way.
          string projFileName = projTMPFileName.Replace( ".tmp", null );
          File.Delete( projFileName );
          File.Move( projTMPFileName, projFileName );
          // The sync entry carries the newest modify date found above.
          DateTime dt = BaseItem.GetDateFromString( pt_modifyDate );
          AddSyncFileInfo( aPtlI.ID, projFileName, SyncFileTypes.DataFile, dt );
        }
      }
      catch ( Exception exc )
      {
        App.Instance.LastError = exc.Message;
      }
      finally
      {
        if ( App.DebugModeOn )
        {
          sw.Stop();
          DebugLog.Instance.DEBUG3( string.Format( "Save Protocol: ({0} ms) [{1}]", sw.ElapsedMilliseconds, aPtlI.ID ) );
        }
      }

      return result;
    }
    
    #endregion

    /// <summary>
    /// Returns the CRC32 hash of a stream as a hex string, two lowercase digits per byte; for
    /// example, bytes 0x0A and 0xFF give "0aff".
    /// </summary>
    private string GetCRCHash( Stream aStream )
    {
      Crc32 crc32 = new Crc32();
      string hash = String.Empty;

      foreach ( byte b in crc32.ComputeHash( aStream ) )
      {
        hash += b.ToString( "x2" ).ToLower();
      }
      return hash;
    }

    /// <summary>
    /// Same for a file. File.Open with only a mode opens the file for reading and writing without
    /// sharing, so it must be writable and not open elsewhere.
    /// </summary>
    private string GetCRCHash( string aFile )
    {
      Crc32 crc32 = new Crc32();
      String hash = String.Empty;

      using ( FileStream fs = File.Open( aFile, FileMode.Open ) )
      {
        foreach ( byte b in crc32.ComputeHash( fs ) )
        {
          hash += b.ToString( "x2" ).ToLower();
        }
      }
      return hash;
    }

    /// <summary>
    /// Steps from curIState to the next or previous instruct state in master-data order, wrapping
    /// at both ends. Example with states A, B, C, D: C with Next gives D, D with Next gives A, and
    /// A with Previous gives D. Any other drift mode leaves nextIState null but still returns true.
    /// An exception is logged and gives false.
    /// </summary>
    public bool GetNextStatus( string curIState, DriftMode driftmode, out string nextIState )
    {
      nextIState = null;
      int cur_index;
      try
      {
        cur_index = MasterData.InstructState.IndexOf( MasterData.GetInstructStateByID( curIState ) );

        if ( driftmode == DriftMode.Next )
        {
          if ( cur_index == ( MasterData.InstructState.Count - 1 ) )
            nextIState = MasterData.InstructState[0].Key;
          else
            nextIState = MasterData.InstructState[cur_index + 1].Key;
        }
        else if ( driftmode == DriftMode.Previous )
        {
          if ( cur_index > 0 )
            nextIState = MasterData.InstructState[cur_index - 1].Key;
          else
            nextIState = MasterData.InstructState[MasterData.InstructState.Count - 1].Key;
        }

        return true;
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
      }
      return false;
    }

    /// <summary>
    /// Same lookup and wrap-around over MasterData.InstructState as GetNextStatus.
    /// </summary>
    public bool GetCurrentProtocolNextStatus( string curIState, DriftMode driftmode, out string nextIState )
    {
      nextIState = null;
      int cur_index;
      try
      {
        cur_index = MasterData.InstructState.IndexOf( MasterData.GetInstructStateByID( curIState ) );

        if ( driftmode == DriftMode.Next )
        {
          if ( cur_index == ( MasterData.InstructState.Count - 1 ) )
            nextIState = MasterData.InstructState[0].Key;
          else
            nextIState = MasterData.InstructState[cur_index + 1].Key;
        }
        else if ( driftmode == DriftMode.Previous )
        {
          if ( cur_index > 0 )
            nextIState = MasterData.InstructState[cur_index - 1].Key;
          else
            nextIState = MasterData.InstructState[MasterData.InstructState.Count - 1].Key;
        }

        return true;
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
      }
      return false;
    }

    /// <summary>
    /// Populate ComboBox by BusinessItemType
    /// </summary>
    /// <param name="aCBO">ComboBox</param>
    /// <param name="aMDATABusinessItemType">BusinessItemType</param>
    /// <param name="Combolistname">name of the list for messages</param>
    /// <returns></returns>
    public bool PopulateCBO( System.Windows.Forms.ComboBox aCBO, BusinessItemTypes aMDATABusinessItemType, string Combolistname )
    {
      // Fills the combo from the master list of the given type. BeginUpdate before and EndUpdate
      // in the finally block stop the box from redrawing for each item and make sure drawing
      // resumes after an error. Types without a list leave the box empty and still return true.
      bool success = false;
      if ( App.DebugModeOn ) sw = Stopwatch.StartNew();

      aCBO.BeginUpdate();
      aCBO.Items.Clear();

      try
      {
        // Null for types that are not simple master lists.
        List<KeyValueItem> kvIL = GetLookupCBOItems( aMDATABusinessItemType );
        if ( kvIL != null )
        {
          foreach ( KeyValueItem kvI in kvIL )
          {
            aCBO.Items.Add( kvI );
          }
        }

        success = true;
      }
      catch ( Exception exc )
      {
        Global.HandleError( this, exc, "PopulateCBO()", string.Format( "Fehler beim Initialisieren der {0}", Combolistname ) );
      }
      finally
      {
        aCBO.EndUpdate();
        if ( App.DebugModeOn )
        {
          sw.Stop();
          DebugLog.Instance.DEBUG3( string.Format( "Fill Combo [{0}]: {1} ({2} ms)", Combolistname, success ? "OK" : "FAILED", sw.ElapsedMilliseconds ) );
        }
      }
      return success;
    }

    /// <summary>
    /// Maps the ten simple master data types to their lists; any other type, or an exception, gives
    /// null.
    /// </summary>
    public List<KeyValueItem> GetLookupCBOItems( BusinessItemTypes aMDATABusinessItemType )
    {
      try
      {
        switch ( aMDATABusinessItemType )
        {
          case BusinessItemTypes.MDataTemperature:
            return MasterData.Temperature;
          case BusinessItemTypes.MDataWeather:
            return MasterData.Weather;
          case BusinessItemTypes.MDataWind:
            return MasterData.Wind;
          case BusinessItemTypes.MDataPhase:
            return MasterData.Phase;
          case BusinessItemTypes.MDataHumindy:
            return MasterData.Humidy;
          case BusinessItemTypes.MDataEmployee:
            return MasterData.Employee;
          case BusinessItemTypes.MDataProtType:
            return MasterData.ProtType;
          case BusinessItemTypes.MDataProjectNoteType:
            return MasterData.ProjectNoteType;
          case BusinessItemTypes.MDataReportPriority:
            return MasterData.ReportPriority;
          case BusinessItemTypes.MDataNoteSubject:
            return MasterData.NoteSubject;
        }
      }
      catch ( Exception exc )
      {
        DebugLog.Instance.REPORT( exc );
      }
      return null;
    }

    /// <summary>
    /// Get default CBO Item "no value"
    /// </summary>
    /// <param name="NoValueItemText"></param>
    /// <returns></returns>
    public NoValueItem GetNoValueCBOItem( string NoValueItemText )
    {
      // The "no value" entry is keyed on DBNull.Value and shows "-" when no text is given.
      return ( NoValueItemText == null )
        ? new NoValueItem( DBNull.Value, "-" )
        : new NoValueItem( DBNull.Value, NoValueItemText );
    }

    /// <summary>
    /// Populate ComboBox
    /// </summary>
    /// <param name="cbo">ComboBox</param>
    public bool PopulateProcessPrognoseCombobox( System.Windows.Forms.ComboBox cbo )
    {
      // Adds a "-" entry, then 0, 10, 20 … 100, twelve entries in all. Unlike PopulateCBO, it does
      // not clear existing items first.
      bool success = false;

      cbo.BeginUpdate();
      try
      {
        cbo.Items.Add( GetNoValueCBOItem( null ) );

        int i = 0;
        do
        {
          cbo.Items.Add( new KeyValueItem( i, i ) );
          // The loop condition i < 101 lets 100 in and stops at 110.
          i = i + 10;
        }
        while ( i < 101 );

        success = true;
      }
      catch ( Exception exc )
      {
        Global.HandleError( this, exc, "PopulateProcessPrognoseCombobox()", "Fehler beim Initialisieren der Prognoseliste" );
      }
      finally
      {
        cbo.EndUpdate();
      }
      return success;
    }

    /// <summary>
    /// After a note or media item is added for an owner, marks the matching object of the current
    /// protocol as changed, creating protocol entries when needed. mpt_ touches the current
    /// protocol only when it is editable. mpm_ and mpc_ set NoteChange on a protocol member or on
    /// the company's protocol processes, mpp_ sets CraftNoteChange, and mrp_ moves the report to
    /// the current protocol. Other owner types change nothing.
    /// </summary>
    public void UpdateAfterNewMedia( MediaOwnerTypes aMediaOwnerType, string aOwnerID, bool aInfoExist )
    {
      switch ( aMediaOwnerType )
      {
        case MediaOwnerTypes.mpt_:
          ProtocolItem pI = App.Instance.DataMan.CurrentProtocol;
          if ( pI != null && App.Instance.DataMan.CurrentProtocolIsEditable )
          {
            pI.Modified( DateTime.Now );
          }
          break;
        case MediaOwnerTypes.mpm_:
          ProtocolMemberItem pmI;
          ProjectMemberItem prmI = App.Instance.DataMan.ProjectMembers.GetProjectMemberByID( aOwnerID );
          if ( prmI != null )
          {
            // A project member without a protocol member gets one added, so the change can be
            // recorded on it.
            pmI = App.Instance.DataMan.Protocols.GetProtocolMemberByPMID( prmI.ID );
            if ( pmI == null )
            {
              bool p_isNew;
              pmI = App.Instance.DataMan.Protocols.AddNewProtocolMember( prmI, false, out p_isNew );
            }
          }
          else
          {
            // Otherwise the owner ID is taken to be the protocol member's own ID.
            pmI = App.Instance.DataMan.Protocols.GetProtocolMemberByID( aOwnerID );
          }
          if ( pmI != null )
          {
            pmI.ChangeState.SetOn( MemberChangeBitField.ChangeState.NoteChange );
            pmI.Modified( DateTime.Now );
          }
          break;
        case MediaOwnerTypes.mpc_:
          List<ProjectProcessItem> ppiL = App.Instance.DataMan.ProjectProcesses.GetAllProjectProcessesByAddressID( aOwnerID );
          if ( ppiL != null )
          {
            DateTime nD = DateTime.Now;
            bool success;
            foreach ( ProjectProcessItem pjpI in ppiL )
            {
              // For each process of the company, the existing protocol process is used, or a new
              // one is added.
              ProtocolProcessItem ptpI = App.Instance.DataMan.Protocols.GetProtocolProcessByPJPID( pjpI.ID ) ??
                                         App.Instance.DataMan.Protocols.AddNewProtocolProcess( pjpI, out success );
              if ( ptpI != null )
              {
                ptpI.ChangeState.SetOn( ProcessChangeBitField.ChangeState.NoteChange );
                ptpI.Modified( nD );
              }
            }
          }
          break;
        case MediaOwnerTypes.mpp_:
          // The owner ID here is a project process ID; a protocol process is created for it when
          // the current protocol has none.
          ProtocolProcessItem casIRoot = App.Instance.DataMan.Protocols.GetProtocolProcessByPJPID( aOwnerID );
          if ( casIRoot == null )
          {
            ProjectProcessItem prjProcRoot = App.Instance.DataMan.ProjectProcesses.GetProjectProcessByID( aOwnerID );
            if ( prjProcRoot != null )
            {
              bool success;
              casIRoot = App.Instance.DataMan.Protocols.AddNewProtocolProcess( prjProcRoot, out success );
            }
          }
          if ( casIRoot != null )
          {
            casIRoot.ChangeState.SetOn( ProcessChangeBitField.ChangeState.CraftNoteChange );
            casIRoot.Modified( DateTime.Now );
          }
          break;
        case MediaOwnerTypes.mrp_:
          ProtocolReportItem ptrI = App.Instance.DataMan.Protocols.GetProtocolReportByID( aOwnerID );
          if ( ptrI != null )
          {
            // The report is attached to the current protocol before it is marked as modified.
            ptrI.Protocol_ID = App.Instance.DataMan.CurrentProtocolID;
            ptrI.Modified( DateTime.Now );
          }
          break;
      }
    }

  }
}
