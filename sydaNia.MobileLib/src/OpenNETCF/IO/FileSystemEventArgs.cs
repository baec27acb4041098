/*
 * Holds one file-system change: its change type, the bare name, and a full path built once in the
 * constructor. None of the values change after construction except changeType, which is internal
 * so code in the same assembly can still set it.
 */
using System;

namespace OpenNETCF.IO
{
    public class FileSystemEventArgs
    {
        private string fullPath = "";
        private string name = "";
        internal WatcherChangeTypes changeType = WatcherChangeTypes.All;

        public FileSystemEventArgs(WatcherChangeTypes changeType, string directory, string name)
        {
            this.changeType = changeType;
            this.name = name;
            // A backslash is added only when it is missing, so "C:\Temp" and "C:\Temp\" with name
            // "a.txt" both give "C:\Temp\a.txt".
            if (!directory.EndsWith("\\"))
            {
                directory += "\\";
            }
            fullPath = directory + name;
        }

        public WatcherChangeTypes ChangeType
        {
            get
            {
                return changeType;
            }
        }

        public string FullPath
        {
            get
            {
                return fullPath;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
        }
    }
}
