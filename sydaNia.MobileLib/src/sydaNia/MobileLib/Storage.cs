using System;
using System.Collections.Generic;
using System.IO;

namespace sydaNia.MobileLib
{
    /// <summary>
    /// Storage cards and folder sizes. The device's file system is the folder
    /// $SYDANIA_DEVICE_ROOT (else &lt;temp&gt;/sydania-device); every top-level folder in it
    /// but the system folder Windows counts as a storage card.
    /// </summary>
    public static class Storage
    {
        /// <summary>
        /// The folder that is the device's file system: the storage "\" is this folder, the card
        /// "\&lt;name&gt;" its subfolder &lt;name&gt; (OpenNETCF.IO.DriveInfo maps them so).
        /// </summary>
        public static string DeviceRoot
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("SYDANIA_DEVICE_ROOT");
                return string.IsNullOrEmpty(root) ? Path.Combine(Path.GetTempPath(), "sydania-device") : root;
            }
        }

        public class DirInfoSimple
        {
            public int FolderCount = 0;
            public long DirSize = 0;
            public int FileCount = 0;
        }

        /// <summary>
        /// Names of the storage cards without a leading backslash, e.g. "Storage Card"; an empty
        /// array when there is none.
        /// </summary>
        public static string[] GetFlashCardNames()
        {
            string root = DeviceRoot;
            if (!Directory.Exists(root))
                return new string[0];
            List<string> names = new List<string>();
            foreach (DirectoryInfo di in new DirectoryInfo(root).GetDirectories())
                if (di.Name != "Windows")
                    names.Add(di.Name);
            names.Sort(StringComparer.OrdinalIgnoreCase);
            return names.ToArray();
        }

        /// <summary>
        /// E.g. 512 gives "512 Bytes", 1536 "1,5 KB", 3221225472 "3 GB" (German number format).
        /// </summary>
        public static string FileSizeToString(long aSize)
        {
            string[] units = { "KB", "MB", "GB", "TB" };
            if (Math.Abs(aSize) < 1024)
                return aSize + " Bytes";
            double size = aSize;
            int unit = -1;
            do
            {
                size /= 1024;
                unit++;
            } while (Math.Abs(size) >= 1024 && unit < units.Length - 1);
            return size.ToString("0.##", System.Globalization.CultureInfo.GetCultureInfo("de-DE")) + " " + units[unit];
        }

        /// <summary>
        /// Size, folder and file count of aPath and its subfolders down to aDepth levels
        /// (-1 = all).
        /// </summary>
        public static DirInfoSimple RecurseDirectory_OnlySize(string aPath, int aDepth)
        {
            DirInfoSimple info = new DirInfoSimple();
            DirInfoDetail detail = RecurseDirectory_SizeAndStructure(aPath, string.Empty, aDepth);
            info.FolderCount = detail.FolderCount;
            info.FileCount = detail.FileCount;
            info.DirSize = detail.Size;
            return info;
        }

        /// <summary>
        /// Walks aRoot\aRelPath down to aDepth levels (-1 = all) and lists every folder and file
        /// below it by its path relative to aRoot, folders before their contents.
        /// </summary>
        public static DirInfoDetail RecurseDirectory_SizeAndStructure(string aRoot, string aRelPath, int aDepth)
        {
            DirInfoDetail info = new DirInfoDetail();
            Recurse(aRoot, aRelPath ?? string.Empty, aDepth, info);
            return info;
        }

        private static void Recurse(string aRoot, string aRelPath, int aDepth, DirInfoDetail aInfo)
        {
            DirectoryInfo dir = new DirectoryInfo(Path.Combine(aRoot, aRelPath));
            if (!dir.Exists)
                return;
            foreach (FileInfo fi in dir.GetFiles())
            {
                aInfo.Files.Add(Path.Combine(aRelPath, fi.Name));
                aInfo.Size += fi.Length;
            }
            if (aDepth == 0)
                return;
            foreach (DirectoryInfo sub in dir.GetDirectories())
            {
                string rel = Path.Combine(aRelPath, sub.Name);
                aInfo.Folders.Add(rel);
                Recurse(aRoot, rel, aDepth - 1, aInfo);
            }
        }
    }
}
