/*
 * Shared helpers for screen DPI, scale factors, design-time and run-time detection, and culture
 * day names.
 */
using System;
using sydaNia.MobileLib.Win32;
using System.Globalization;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;

namespace sydaNia.MobileLib
{
    public static class Static
    {
        private static readonly bool _isDesignTime;
        /// <summary>
        /// Evaluated once when the type initialises: 192 DPI gives true, 96 gives false. DpiX and
        /// DpiY themselves query on every access.
        /// </summary>
        private static readonly bool _isHighDpi = DpiX > 128;

        public static bool IsHighDpi
        {
            get { return _isHighDpi; }
        }

        public static int DpiX
        {
            get { return Display.GetDeviceCaps(IntPtr.Zero, 88); }
        }

        public static int DpiY
        {
            get { return Display.GetDeviceCaps(IntPtr.Zero, 90); }
        }

        /// <summary>
        /// Factor against the 96 DPI baseline; a Graphics at 192 DPI returns 2.0.
        /// </summary>
        public static float Scale(Graphics g)
        {
            return g.DpiX / 96.0f;
        }

        public static bool IsDesignMode(Component component)
        {
            if (component.Site != null && component.Site.DesignMode)
                return true;
            else
                return false;
        }

        public static bool IsDesignMode(Control control)
        {
            if (control.Site != null && control.Site.DesignMode)
                return true;
            else
                return false;
        }

        public static bool IsDesignTime
        {
            get
            {
                return _isDesignTime;
            }
        }

        public static bool IsRunTime
        {
            get
            {
                return IsRunTimeMode();
            }
        }

        /// <summary>
        /// Compares the end of the full name of the assembly that defines int against a fixed key
        /// token, so the answer depends on which core library is loaded.
        /// </summary>
        private static bool IsDesignTimeMode()
        {
            Assembly _execAssemb = typeof(int).Assembly;
            if (_execAssemb != null &&
                _execAssemb.FullName.EndsWith("B77A5C561934E089", StringComparison.InvariantCultureIgnoreCase))
                return true;
            else
                return false;
        }

        /// <summary>
        /// IsRunTime repeats this check on every access, unlike IsDesignTime, which reads a stored
        /// field.
        /// </summary>
        private static bool IsRunTimeMode()
        {
            Assembly _execAssemb = typeof(int).Assembly;
            if (_execAssemb != null &&
                _execAssemb.FullName.EndsWith("969DB8053D3322AC", StringComparison.InvariantCultureIgnoreCase))
                return true;
            else
                return false;
        }

        // short week days
        public static readonly string[] ShortestDayNames = DateTimeFormatInfo.CurrentInfo.ShortestDayNames;
    }
}
