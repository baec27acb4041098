/*
 * Mirrors the Win32 structures that travel with messages and calls: points and rectangles, the
 * notification header, tab hit-test data, paint information and tree-view items. Sequential layout
 * keeps the fields in declared order, so marshalling matches the native layout. The enum fields
 * have int as their underlying type, the same size as the native flag fields.
 */
using System;
using System.Runtime.InteropServices;

namespace sydaNia.MobileLib.Win32
{
    /// <summary>
    /// Native structures passed with window messages, in their Win32 layout.
    /// </summary>
    public static class STRUCTs
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int x;
            public int y;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        /// <summary>
        /// Read from the lParam of a NOTIFY message, where code carries values such as
        /// NotificationsCommon.TCN_SELCHANGING.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct NMHDR
        {
            public IntPtr hwndFrom;
            public IntPtr idFrom;
            public int code;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct TCHITTESTINFO
        {
            public POINT pt;
            public ENUMs.TCHitTest flags;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct PAINTSTRUCT
        {
            /// <summary>
            /// PInvoke.BeginPaint fills hdc, fErase and rcPaint, and leaves the remaining fields as
            /// the caller set them.
            /// </summary>
            public IntPtr hdc;
            public int fErase;
            public RECT rcPaint;
            public int fRestore;
            public int fIncUpdate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] rgbReserved;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct TVITEM
        {
            /// <summary>
            /// mask names the fields that count. For example, TVIF.STATE with TVIF.HANDLE sets the
            /// state of hItem, and stateMask picks which state bits, such as TVIS.BOLD, change.
            /// </summary>
            public ENUMs.TVIF mask;
            public IntPtr hItem;
            public ENUMs.TVIS state;
            public ENUMs.TVIS stateMask;
            public IntPtr pszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        }
    }
}
