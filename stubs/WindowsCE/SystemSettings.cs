// Stand-in for Microsoft.WindowsCE.Forms.SystemSettings: the screen orientation, read from the
// desktop (the orientation type is the one System.Windows.Forms already has).
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
    public static class SystemSettings
    {
        public static ScreenOrientation ScreenOrientation
        {
            get { return SystemInformation.ScreenOrientation; }
        }
    }
}
