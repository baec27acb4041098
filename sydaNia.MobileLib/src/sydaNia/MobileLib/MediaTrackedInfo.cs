using System;
using System.IO;

namespace sydaNia.MobileLib
{

    /// <summary>
    /// Meta-data of media file
    /// </summary>
    public class MediaTrackedInfo : IEquatable<MediaTrackedInfo>
    {
        /// <summary>
        /// Dateinamen und Dateigröße
        /// </summary>
        public FileInfo File;

        /// <summary>
        /// Medientyp der Datei
        /// </summary>
        public MediaFileTypes FileType;


        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="aFile"></param>
        /// <param name="aFileType"></param>
        public MediaTrackedInfo(FileInfo aFile, MediaFileTypes aFileType)
        {
            File = aFile;
            FileType = aFileType;
        }




        public override int GetHashCode()
        {
            // Throws if File is null; the hash is taken from the full path, matching Equals.
            return File.FullName.GetHashCode();
        }
        public bool Equals(MediaTrackedInfo other)
        {
            // Two entries are equal if their full paths match, compared case-sensitively; a null
            // other throws.
            return File.FullName == other.File.FullName;
        }

    }
}
