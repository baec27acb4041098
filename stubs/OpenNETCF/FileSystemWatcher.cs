// Stand-in for OpenNETCF.IO.FileSystemWatcher and NotifyFilters: watches a folder through
// System.IO.FileSystemWatcher and raises the events with the project's own OpenNETCF.IO event
// arguments and handlers, on the watcher's thread.
//
// A device path that starts at the root ("\", "\My Documents", ...) is a folder under the
// device root: environment variable SYDANIA_DEVICE_ROOT, else <temp>/sydania-device (created
// when needed). Other paths are used as they are. Backslashes become the local separator.
using System;
using System.IO;

namespace OpenNETCF.IO
{
    [Flags]
    public enum NotifyFilters
    {
        FileName = 1,
        LastWrite = 16
    }

    public class FileSystemWatcher : IDisposable
    {
        private readonly System.IO.FileSystemWatcher watcher;
        private readonly string directory;

        public event FileSystemEventHandler Created;
        public event FileSystemEventHandler Changed;
        public event RenamedEventHandler Renamed;

        public FileSystemWatcher(string path) : this(path, "*.*")
        {
        }

        public FileSystemWatcher(string path, string filter)
        {
            directory = LocalPath(path);
            watcher = new System.IO.FileSystemWatcher(directory, filter);
            watcher.Created += (s, e) => Raise(Created, WatcherChangeTypes.Created, e);
            watcher.Changed += (s, e) => Raise(Changed, WatcherChangeTypes.Changed, e);
            watcher.Renamed += OnRenamed;
        }

        private static string LocalPath(string path)
        {
            string local = path.Replace('\\', Path.DirectorySeparatorChar);
            if (path.StartsWith("\\"))
            {
                string root = Environment.GetEnvironmentVariable("SYDANIA_DEVICE_ROOT");
                if (string.IsNullOrEmpty(root))
                    root = Path.Combine(Path.GetTempPath(), "sydania-device");
                Directory.CreateDirectory(root);
                local = Path.Combine(root, local.TrimStart(Path.DirectorySeparatorChar));
            }
            return local;
        }

        public bool EnableRaisingEvents
        {
            get { return watcher.EnableRaisingEvents; }
            set { watcher.EnableRaisingEvents = value; }
        }

        public bool IncludeSubdirectories
        {
            get { return watcher.IncludeSubdirectories; }
            set { watcher.IncludeSubdirectories = value; }
        }

        public NotifyFilters NotifyFilter
        {
            get { return (NotifyFilters)watcher.NotifyFilter; }
            set { watcher.NotifyFilter = (System.IO.NotifyFilters)value; }
        }

        private void Raise(FileSystemEventHandler handler, WatcherChangeTypes type, System.IO.FileSystemEventArgs e)
        {
            if (handler != null)
                handler(this, new FileSystemEventArgs(type, directory, e.Name));
        }

        private void OnRenamed(object sender, System.IO.RenamedEventArgs e)
        {
            RenamedEventHandler handler = Renamed;
            if (handler != null)
                handler(this, new RenamedEventArgs(WatcherChangeTypes.Renamed, directory, e.Name, e.OldName));
        }

        public void Dispose()
        {
            watcher.Dispose();
        }
    }
}
