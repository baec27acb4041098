using System;
using System.Collections;
using System.IO;
using sydaNia.Mobile.API;

namespace OpenNETCF.IO
{
    /// <summary>
    /// Provides access to information on a drive.
    /// </summary>
    public class DriveInfo
    {
        /// <summary>
        /// Storage cards show up as folders in the root that have both the Directory and Temporary
        /// attributes set.
        /// </summary>
        private const FileAttributes attrStorageCard = FileAttributes.Directory | FileAttributes.Temporary;
        private long available;
        private string description;
        private string root;
        private long size;
        private long total;

        /// <summary>
        /// Creates a new instance of DriveInfo.
        /// </summary>
        /// <param name="driveName">Drive name.</param>
        public DriveInfo(string driveName)
        {
            // An empty name is also rejected with ArgumentNullException, not ArgumentException.
            if (string.IsNullOrEmpty(driveName))
            {
                throw new ArgumentNullException("driveName");
            }
            root = driveName;
            // The three figures are read once here. The properties return this snapshot, not live
            // values, so create a new instance to refresh them.
            Win32.GetDiskFreeSpaceEx(driveName, ref available, ref size, ref total);
        }
        
        /// <summary>
        /// Gets the available free space on the drive.
        /// </summary>
        public long AvailableFreeSpace
        {
            get { return available; }
        }

        /// <summary>
        /// Gets the root directory of the drive.
        /// </summary>
        public DirectoryInfo RootDirectory
        {
            get { return new DirectoryInfo(root); }
        }

        /// <summary>
        /// Gets the total free space of the drive.
        /// </summary>
        public long TotalFreeSpace
        {
            get { return total; }
        }

        /// <summary>
        /// Get the total apparent size of the drive.
        /// </summary>
        public long TotalSize
        {
            get { return size; }
        }

        /// <summary>
        /// Gets a description of the drive.
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Retrieves the drives on the device.
        /// </summary>
        public static DriveInfo[] GetDrives()
        {
            // The device root always comes first, followed by any cards in the order the root
            // folders are enumerated.
            ArrayList driveList = new ArrayList();

            // add root
            driveList.Add(new DriveInfo("\\"));

            // add 0 or more SD card
            DirectoryInfo rootDirInfo = new DirectoryInfo("\\");
            var storageCardOld = rootDirInfo.GetDirectories();
            foreach (DirectoryInfo dirInfo in storageCardOld)
            {
                if ((dirInfo.Attributes & attrStorageCard) == attrStorageCard)
                {
                    // Path built from the folder name, e.g. "Storage Card" becomes "\Storage
                    // Card".
                    driveList.Add(new DriveInfo("\\" + dirInfo.Name));
                }
            }

            // The typed ToArray overload is needed for the cast to DriveInfo[] to succeed.
            return (DriveInfo[])driveList.ToArray(typeof(DriveInfo));
        }

        /// <summary>
        /// Retrieves the storage card names.
        /// </summary>
        /// <returns>Array of storage card names.</returns>
        public static string[] GetStorageCardNames()
        {
            ArrayList driveList = new ArrayList();

            // add storage directories
            DirectoryInfo rootDirInfo = new DirectoryInfo("\\");
            var storageCards = rootDirInfo.GetDirectories();
            foreach (DirectoryInfo dirInfo in storageCards)
            {
                if ((dirInfo.Attributes & attrStorageCard) == attrStorageCard)
                {
                    // Bare folder names, with no leading backslash, unlike the roots in GetDrives.
                    driveList.Add(dirInfo.Name);
                }
            }

            return (string[])driveList.ToArray(typeof(string));
        }

        /// <summary>
        /// Retrieves the storage cards.
        /// </summary>
        /// <returns>Array of storage cards.</returns>
        public static DirectoryInfo[] GetStorageCards()
        {
            ArrayList driveList = new ArrayList();

            // add storage directories
            DirectoryInfo rootDirInfo = new DirectoryInfo("\\");
            var storageCards = rootDirInfo.GetDirectories();
            foreach (DirectoryInfo dirInfo in storageCards)
            {
                if ((dirInfo.Attributes & attrStorageCard) == attrStorageCard)
                {
                    driveList.Add(dirInfo);
                }
            }

            return (DirectoryInfo[])driveList.ToArray(typeof(DirectoryInfo));
        }

        /// <summary>
        /// Returns a string to describe the device.
        /// </summary>
        /// <returns>
        /// Description assigned to the device, if available.  Otherwise the root directory of the drive.
        /// </returns>
        public override string ToString()
        {
            try
            {
                // Without a description, "\Storage Card" shows as "Storage Card" and the device
                // root "\" shows as an empty string.
                return string.IsNullOrEmpty(description) ? root.TrimStart('\\') : description;
            }
            catch { }

            return "";
        }
    }
}
