/*
 * Describes a synchronized file by its relative path and type. SyncFileUpdateItem adds a file data
 * type plus destination and temporary paths for applying an update. Both types can be built from
 * an existing SyncFileItem.
 */
using sydaNia.MobileLib.Data;

namespace sydaNia.MobileLib.BusinessObjects
{
    /// <summary>
    /// Synchronisierte Datei BusinessObject
    /// </summary>
    public class SyncFileItem : BaseItem
    {
        public string RelFilePath { get; set; }

        public SyncFileTypes SyncFileType { get; set; }


        public SyncFileItem(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Copies the base data through BaseItem, then copies the path and type.
        /// </summary>
        public SyncFileItem(SyncFileItem item)
            : base(item)
        {
            RelFilePath = item.RelFilePath;
            SyncFileType = item.SyncFileType;
        }
    }


    /// <summary>
    /// Synchronisierte Datei mit Ziel- und Temporärpfad für die Aktualisierung
    /// </summary>
    public class SyncFileUpdateItem : SyncFileItem
    {
        public FileDataTypes FileType { get; set; }

        public string DestPath { get; set; }

        public string TempPath { get; set; }


        public SyncFileUpdateItem(string id)
            : base(id)
        {
        }

        /// <summary>
        /// Copies only the SyncFileItem data. FileType, DestPath and TempPath stay at their
        /// defaults until set.
        /// </summary>
        public SyncFileUpdateItem(SyncFileItem item)
            : base(item)
        {
        }
    }
}
