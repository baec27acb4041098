using System.Windows.Forms;

namespace OpenNETCF.Windows.Forms
{
/// <summary>
/// this method is hooked up to the desktop watcher to get around issues on Compact Framework
/// </summary>
public delegate void WindowChangedHandler(bool processChanged, bool inMyProcess);
}
