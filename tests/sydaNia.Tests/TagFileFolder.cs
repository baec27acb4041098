using System;
using System.IO;
using System.Text;

namespace sydaNia.Tests
{
    /// <summary>
    /// A temp folder for tag files written by a test; removed on Dispose.
    /// </summary>
    public sealed class TagFileFolder : IDisposable
    {
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "sydania-test-" + Guid.NewGuid().ToString("N"));

        public TagFileFolder() { Directory.CreateDirectory(Path); }

        /// <summary>
        /// Writes a file; '|' in the lines stands for the field separator 'þ'.
        /// </summary>
        public string Write(string aName, params string[] aLines)
        {
            string file = System.IO.Path.Combine(Path, aName);
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
            File.WriteAllText(file, string.Join("\r\n", aLines).Replace('|', 'þ') + "\r\n", Encoding.Default);
            return file;
        }

        public void Dispose()
        {
            try { Directory.Delete(Path, true); } catch { }
        }
    }
}
