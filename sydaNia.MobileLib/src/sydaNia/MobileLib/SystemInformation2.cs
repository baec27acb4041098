using System.Drawing;
using System.Windows.Forms;

using sydaNia.MobileLib.Win32;

namespace sydaNia.MobileLib
{
    /// <summary>
    /// Provides information about the Windows Mobile system configuration.
    /// </summary>
    /// <remarks>
    /// This class uses lazy evaluation, so information is not retrieved from the operating
    /// system until it is needed.
    /// </remarks>
    public class SystemInformation2
    {
        /// <summary>
        /// Static members only; the private constructor keeps callers from creating instances.
        /// </summary>
        private SystemInformation2()
        {
        }

        /// <summary>
        /// Gets the width and height, in pixels, of the sizing border around the perimeter of a resizable window.
        /// </summary>
        /// <value>
        /// A <see cref="Size"/> that contains the width and height, in pixels, of the sizing border around the perimeter of a resizable window.
        /// </value>
        public static Size BorderSize
        {
            get
            {
                // Delegates to the framework class rather than querying the metric directly, so
                // the value matches what Windows Forms itself uses.
                return SystemInformation.BorderSize;
            }
        }

        /// <summary>
        /// Gets the height, in pixels, of the window caption. 
        /// </summary>
        /// <value>
        /// The height, in pixels, of the window caption.
        /// </value>
        public static int CaptionHeight
        {
            get
            {
                // Each getter queries the system on every access; nothing is cached, so values
                // follow runtime changes such as screen rotation.
                return Display.GetSystemMetrics(SM.CYCAPTION);
            }
        }

        /// <summary>
        /// Gets the dimensions, in pixels, of the default cursor.
        /// </summary>
        /// <value>
        /// A <see cref="Size"/> that contains the dimensions, in pixels, of the default cursor.
        /// </value>
        public static Size CursorSize
        {
            get
            {
                // Width and height come from two separate metric calls, so a change between them
                // could mix old and new values.
                return new Size(
                    Display.GetSystemMetrics(SM.CXCURSOR),
                    Display.GetSystemMetrics(SM.CYCURSOR));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the debugging version of User.exe is installed.
        /// </summary>
        /// <value>
        /// <c>true</c> if the debugging version of User.exe is installed; otherwise, <c>false</c>.
        /// </value>
        public static bool DebugOS
        {
            get
            {
                // The metric is an integer flag; any non-zero value counts as true.
                return Display.GetSystemMetrics(SM.DEBUG) != 0;
            }
        }

        /// <summary>
        /// Gets the dimensions, in pixels, of the double-click rectangle.
        /// </summary>
        /// <value>
        /// A <see cref="Size"/> that contains the dimensions, in pixels, of the double-click rectangle.
        /// </value>
        public static Size DoubleClickSize
        {
            get
            {
                return new Size(
                    Display.GetSystemMetrics(SM.CXDOUBLECLK),
                    Display.GetSystemMetrics(SM.CYDOUBLECLK));
            }
        }

        /// <summary>
        /// Gets the time, in milliseconds, for the maximum amount of time allowed between two consecutive mouse clicks for a double-click.
        /// </summary>
        /// <value>
        /// The time, in milliseconds, for the maximum amount of time allowed between two consecutive mouse clicks for a double-click.
        /// </value>
        public static int DoubleClickTime
        {
            get
            {
                return SystemInformation.DoubleClickTime;
            }
        }

        /// <summary>
        /// Gets the dimensions, in pixels, of the frame around a window that does not have a sizing border.
        /// </summary>
        /// <value>
        /// A <see cref="Size"/> that contains the dimensions, in pixels, of the frame around a window that does not have a sizing border.
        /// </value>
        public static Size FixedFrameBorderSize
        {
            get
            {
                return new Size(
                    Display.GetSystemMetrics(SM.CXDLGFRAME),
                    Display.GetSystemMetrics(SM.CYDLGFRAME));
            }
        }

        /// <summary>
        /// Gets the width, in pixels, of the arrow bitmap on a horizontal scroll bar.
        /// </summary>
        /// <value>
        /// The width, in pixels, of the arrow bitmap on a horizontal scroll bar.
        /// </value>
        public static int HorizontalScrollBarArrowWidth
        {
            get
            {
                return Display.GetSystemMetrics(SM.CXHSCROLL);
            }
        }

        /// <summary>
        /// Gets the default height, in pixels, of a horizontal scroll bar.
        /// </summary>
        /// <value>
        /// The default height, in pixels, of a horizontal scroll bar.
        /// </value>
        public static int HorizontalScrollBarHeight
        {
            get
            {
                return Display.GetSystemMetrics(SM.CYHSCROLL);
            }
        }

        /// <summary>
        /// Gets the dimensions, in pixels, of the standard size for an icon.
        /// </summary>
        /// <value>
        /// A <see cref="Size"/> that contains the dimensions, in pixels, of the standard size for an icon.
        /// </value>
        public static Size IconSize
        {
            get
            {
                return new Size(
                    Display.GetSystemMetrics(SM.CXICON),
                    Display.GetSystemMetrics(SM.CYICON));
            }
        }

        /// <summary>
        /// Gets the spacing, in pixels, between icons in large icon view.
        /// </summary>
        /// <value>
        /// A <see cref="Size"/> that contains the width and height, in pixels, of a grid cell for items in large icon view.
        /// </value>
        public static Size IconSpacingSize
        {
            get
            {
                // Both dimensions read the horizontal spacing metric, so the returned size is
                // always square.
                return new Size(
                    Display.GetSystemMetrics(SM.CXICONSPACING),
                    Display.GetSystemMetrics(SM.CXICONSPACING));				
            }
        }

        /// <summary>
        /// Gets the height, in pixels, of a single-line menu bar.
        /// </summary>
        /// <value>
        /// The height, in pixels, of a single-line menu bar.
        /// </value>
        public static int MenuHeight
        {
            get
            {
                return SystemInformation.MenuHeight;
            }
        }

        /// <summary>
        /// Gets the number of display monitors on a desktop.
        /// </summary>
        /// <value>
        /// The number of display monitors on the desktop.
        /// </value>
        /// <remarks>
        /// If the system has a single display monitor, the return value is 1.
        /// </remarks>
        public static int MonitorCount
        {
            get
            {
                // The metric can report zero, for example where multiple monitors are not
                // supported.
                int monitors = Display.GetSystemMetrics(SM.CMONITORS);

                // Zero is mapped to one so callers can always assume at least one display.
                if (monitors == 0)
                    return 1;

                return monitors;
            }
        }

        /// <summary>
        /// Gets a value indicating whether all the display monitors have the same color format.
        /// </summary>
        /// <value>
        /// <c>true</c> if all display monitors have the same color format; otherwise, <c>false</c>.
        /// </value>
        /// <remarks>
        /// On a system with a single display monitor, the return value is always <c>true</c>.
        /// </remarks>
        public static bool MonitorsSameDisplayFormat
        {
            get
            {
                // With one monitor or fewer the format metric is not consulted and the result is
                // true.
                return MonitorCount <= 1 || Display.GetSystemMetrics(SM.SAMEDISPLAYFORMAT) != 0;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the computer has a mouse installed.
        /// </summary>
        /// <value>
        /// <c>true</c> if a mouse is installed; otherwise, <c>false</c>.
        /// </value>
        public static bool MousePresent
        {
            get
            {
                return Display.GetSystemMetrics(SM.MOUSEPRESENT) != 0;
            }
        }

        /// <summary>
        /// Gets the size, in pixels, of the primary display monitor.
        /// </summary>
        /// <value>
        /// A <see cref="Size"/> that contains the width and height, in pixels, of the primary display monitor.
        /// </value>
        public static Size PrimaryMonitorSize
        {
            get
            {
                // Reports the primary display in pixels; unlike WorkingArea this includes areas
                // taken by system bars.
                return new Size(
                    Display.GetSystemMetrics(SM.CXSCREEN),
                    Display.GetSystemMetrics(SM.CYSCREEN));					
            }
        }

        /// <summary>
        /// Gets the dimensions, in pixels, of a small icon.
        /// </summary>
        /// <value>
        /// A <see cref="Size"/> that contains the dimensions, in pixels, of a small icon.
        /// </value>
        public static Size SmallIconSize
        {
            get
            {
                return new Size(
                    Display.GetSystemMetrics(SM.CXSMICON),
                    Display.GetSystemMetrics(SM.CYSMICON));					
            }
        }

        /// <summary>
        /// Gets the height, in pixels, of the arrow bitmap on a vertical scroll bar.
        /// </summary>
        /// <value>
        /// The height, in pixels, of the arrow bitmap on a vertical scroll bar.
        /// </value>
        public static int VerticalScrollBarArrowHeight
        {
            get
            {
                return Display.GetSystemMetrics(SM.CYVSCROLL);
            }
        }

        /// <summary>
        /// Gets the default width, in pixels, of a vertical scroll bar.
        /// </summary>
        /// <value>
        /// The default width, in pixels, of a vertical scroll bar.
        /// </value>
        public static int VerticalScrollBarWidth
        {
            get
            {
                return Display.GetSystemMetrics(SM.CXVSCROLL);
            }
        }

        /// <summary>
        /// Gets the bounds of the virtual screen.
        /// </summary>
        /// <value>
        /// A <see cref="Rectangle"/> that contains the bounding rectangle of the virtual screen.
        /// </value>
        public static Rectangle VirtualScreen
        {
            get
            {
                // The virtual screen origin can be negative when displays sit left of or above the
                // primary one.
                return new Rectangle(
                    Display.GetSystemMetrics(SM.XVIRTUALSCREEN),
                    Display.GetSystemMetrics(SM.YVIRTUALSCREEN),
                    Display.GetSystemMetrics(SM.CXVIRTUALSCREEN),
                    Display.GetSystemMetrics(SM.CYVIRTUALSCREEN));
            }
        }

        /// <summary>
        /// Gets the working area, in pixels, of the primary display monitor.
        /// </summary>
        /// <value>
        /// A <see cref="Rectangle"/> that contains the user's working area.
        /// </value>
        public static Rectangle WorkingArea
        {
            get
            {
                // Goes through the framework screen object so the taskbar and menu areas are
                // excluded.
                return Screen.PrimaryScreen.WorkingArea;
            }
        }
    }
}
