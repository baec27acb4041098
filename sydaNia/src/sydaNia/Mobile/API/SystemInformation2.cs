/*
 * Static read-only access to display and input metrics, mostly through
 * Win32.Display.GetSystemMetrics with SM index values and in a few cases through the Windows Forms
 * SystemInformation and Screen classes. Nothing is cached: every read queries the system again,
 * and Size or Rectangle properties make one query per axis, so their parts come from separate
 * calls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace sydaNia.Mobile.API
{
    public class SystemInformation2
    {
        /// <summary>
        /// Private constructor, so the class is used only through its static members.
        /// </summary>
        private SystemInformation2() { }

        /// <summary>
        /// Passes through to Windows Forms instead of GetSystemMetrics, as do DoubleClickTime,
        /// MenuHeight and WorkingArea.
        /// </summary>
        public static Size BorderSize
        {
            get { return SystemInformation.BorderSize; }
        }

        public static int CaptionHeight
        {
            get { return Win32.Display.GetSystemMetrics(SM.CYCAPTION); }
        }
        public static Size CursorSize
        {
            get { return new Size(Win32.Display.GetSystemMetrics(SM.CXCURSOR), Win32.Display.GetSystemMetrics(SM.CYCURSOR)); }
        }
        public static Boolean DebugOS
        {
            // A non-zero metric means true; MousePresent and SAMEDISPLAYFORMAT are read the same
            // way.
            get { return Win32.Display.GetSystemMetrics(SM.DEBUG) != 0; }
        }

        public static Size DoubleClickSize
        {
            get { return new Size(Win32.Display.GetSystemMetrics(SM.CXDOUBLECLK), Win32.Display.GetSystemMetrics(SM.CYDOUBLECLK)); }
        }

        public static Int32 DoubleClickTime
        {
            get { return SystemInformation.DoubleClickTime; }
        }

        public static Size FixedFrameBorderSize
        {
            get { return new Size(Win32.Display.GetSystemMetrics(SM.CXDLGFRAME), Win32.Display.GetSystemMetrics(SM.CYDLGFRAME)); }
        }
        public static int HorizontalScrollBarArrowWidth
        {
            get { return Win32.Display.GetSystemMetrics(SM.CXHSCROLL); }
        }
        public static int HorizontalScrollBarHeight
        {
            get { return Win32.Display.GetSystemMetrics(SM.CYHSCROLL); }
        }

        public static Size IconSize
        {
            get { return new Size(Win32.Display.GetSystemMetrics(SM.CXICON), Win32.Display.GetSystemMetrics(SM.CYICON)); }
        }
        public static Size IconSpacingSize
        {
            get { return new Size(Win32.Display.GetSystemMetrics(SM.CXICONSPACING), Win32.Display.GetSystemMetrics(SM.CXICONSPACING)); }
        }
        public static int MenuHeight
        {
            get { return SystemInformation.MenuHeight; }
        }

        public static int MonitorCount
        {
            get
            {
                int count = Win32.Display.GetSystemMetrics(SM.CMONITORS);
                // A result of 0 is reported as one monitor, so this property never returns 0.
                if (count == 0)
                    return 1;
                return count;
            }
        }

        public static Boolean MonitorsSameDisplayFormat
        {
            // With one monitor, including the 0-to-1 fallback above, the answer is true without a
            // further query; otherwise SAMEDISPLAYFORMAT must be non-zero.
            get { return (MonitorCount <= 1) || (Win32.Display.GetSystemMetrics(SM.SAMEDISPLAYFORMAT) != 0); }
        }

        public static Boolean MousePresent
        {
            get { return Win32.Display.GetSystemMetrics(SM.MOUSEPRESENT) != 0; }
        }

        public static Size PrimaryMonitorSize
        {
            get { return new Size(Win32.Display.GetSystemMetrics(SM.CXSCREEN), Win32.Display.GetSystemMetrics(SM.CYSCREEN)); }
        }

        public static Size SmallIconSize
        {
            get { return new Size(Win32.Display.GetSystemMetrics(SM.CXSMICON), Win32.Display.GetSystemMetrics(SM.CYSMICON)); }
        }

        public static int VerticalScrollBarArrowHeight
        {
            get { return Win32.Display.GetSystemMetrics(SM.CYVSCROLL); }
        }

        public static int VerticalScrollBarWidth
        {
            get { return Win32.Display.GetSystemMetrics(SM.CXVSCROLL); }
        }
        
        public static Rectangle VirtualScreen
        {
            // Origin comes from the X/Y virtual-screen metrics and size from the CX/CY ones; the
            // origin can be negative when a monitor lies left of or above the primary one.
            get { return new Rectangle(Win32.Display.GetSystemMetrics(SM.XVIRTUALSCREEN),
                Win32.Display.GetSystemMetrics(SM.YVIRTUALSCREEN),
                Win32.Display.GetSystemMetrics(SM.CXVIRTUALSCREEN),
                Win32.Display.GetSystemMetrics(SM.CYVIRTUALSCREEN)); }
        }

        public static Rectangle WorkingArea
        {
            // Only the primary screen's working area, unlike VirtualScreen, which spans all
            // monitors.
            get { return Screen.PrimaryScreen.WorkingArea; }
        }
    }
}
