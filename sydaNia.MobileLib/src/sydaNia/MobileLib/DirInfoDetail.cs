using System.Collections.Generic;

namespace sydaNia.MobileLib
{
    /// <summary>
    /// A folder tree as Storage.RecurseDirectory_SizeAndStructure found it: folders and files by
    /// their path relative to the walked root, and the total size of the files.
    /// </summary>
    public class DirInfoDetail
    {
        public readonly List<string> Folders = new List<string>();
        public readonly List<string> Files = new List<string>();

        public long Size { get; set; }

        public int FolderCount
        {
            get { return Folders.Count; }
        }

        public int FileCount
        {
            get { return Files.Count; }
        }
    }
}
