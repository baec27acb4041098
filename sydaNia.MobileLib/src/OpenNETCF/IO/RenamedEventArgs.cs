/*
 * Adds the previous name of a renamed entry to the change arguments. The base constructor builds
 * the new full path, and this constructor builds the old full path with the same backslash join.
 */
using System;

namespace OpenNETCF.IO
{
    public class RenamedEventArgs : FileSystemEventArgs
    {
        private string oldFullPath;
        private string oldName;

        public RenamedEventArgs(WatcherChangeTypes changeType, string directory, string name, string oldName)
            : base(changeType, directory, name)
        {
            // The base constructor's appended backslash does not reach this local copy, because
            // strings are passed by value, so the check has to run again here.
            if (!directory.EndsWith("\\"))
            {
                directory += "\\";
            }
            oldFullPath = directory + oldName;
            this.oldName = oldName;
        }

        public string OldFullPath
        {
            get
            {
                return oldFullPath;
            }
        }

        public string OldName
        {
            get
            {
                return oldName;
            }
        }
    }
}
