using System;

namespace sydaNia.MobileLib.Win32
{
    /// <summary>
    /// Flag sets used in the native structures and calls.
    /// </summary>
    public static class ENUMs
    {
        [Flags]
        public enum TCHitTest
        {
            TCHT_ONITEM = 0x0006
        }

        [Flags]
        public enum TVIF
        {
            STATE = 0x0008,
            HANDLE = 0x0010
        }

        [Flags]
        public enum TVIS
        {
            BOLD = 0x0010
        }

        /// <summary>
        /// Special window handles for SetWindowPos.
        /// </summary>
        public enum HWND
        {
            TOPMOST = -1
        }
    }
}
