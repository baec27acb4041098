namespace sydaNia.MobileLib.BusinessObjects
{
    /// <summary>
    /// One row of dbinfo.inf: the database, its FTP host and the device (fields as Const.DBInfoField).
    /// An initial database has no ID of its own in the file and lives in the folder "db_init".
    /// </summary>
    public class DBInfoItem : BaseItem
    {
        public bool InitialDB;
        public string Description;

        public string HostAddress;
        public int HostFTPPort = 21;
        public string HostFTPUser;
        public string HostFTPPW;
        public string HostFTPStartDir;
        public string HostFTPInDir;
        public string HostFTPOutDir;
        public FTPModes HostFTPMode = FTPModes.Passive;
        public string HostMail;

        public DBSyncTypes DefaultSyncType = DBSyncTypes.FTP;

        public string Device_GUID;
        public string DeviceName;
        public string DeviceNo;
        public string DeviceMail;

        public string DeviceOwnerName;
        public string DeviceOwnerPhone;
        public string DeviceOwnerMail;

        /// <summary>
        /// Full path of the DB folder, set by the data manager from the current data path.
        /// </summary>
        public string CurrentDBPath;
        public SyncFileCollection DBSyncFiles;
        public SyncLogCollection DBSyncLog;

        public DBInfoItem(string id) : base(id) { }

        /// <summary>
        /// Folder name of the DB below the data path: "db_init" or "db_" + ID.
        /// </summary>
        public string DBFolderName
        {
            get { return MobileLib.Const.PathPrefix_DB + (InitialDB ? "init" : ID); }
        }

        public override string ToString()
        {
            return Description;
        }
    }
}
