/*
 * Gives names to the numeric codes used with native calls and window messages. They cover scroll
 * messages and scroll requests, GetWindow relations, system metric indexes, tab and tree messages,
 * the window procedure index and input panel flags. Some codes appear in more than one group, such
 * as SIPF_OFF in both SipShowIM and PInvokeEnums.SipShow. Each group is used on its own, and a
 * value is cast to int or uint where a call or Message.Msg needs a number.
 */
using System;

namespace sydaNia.MobileLib.Win32
{
    /// <summary>
    /// Window message numbers as the controls name them.
    /// </summary>
    public enum WM
    {
        /// <summary>
        /// With HSCROLL and VSCROLL, the low word of wParam carries one of the SB requests, which
        /// Win32Helper.LOWORD reads out.
        /// </summary>
        HSCROLL = 0x0114,
        VSCROLL = 0x0115
    }

    /// <summary>
    /// Scroll requests sent with WM_HSCROLL/WM_VSCROLL.
    /// </summary>
    public enum SB
    {
        LINEUP = 0,
        LINEDOWN = 1,
        PAGEUP = 2,
        PAGEDOWN = 3,
        /// <summary>
        /// PAGETOP and PAGEBOTTOM hold 6 and 7, the Win32 requests to scroll to the very top and
        /// the very bottom, which is why the values skip 4 and 5.
        /// </summary>
        PAGETOP = 6,
        PAGEBOTTOM = 7
    }

    /// <summary>
    /// GetWindow relations.
    /// </summary>
    public enum GW
    {
        HWNDNEXT = 2,
        CHILD = 5
    }

    /// <summary>
    /// GetSystemMetrics indexes.
    /// </summary>
    public enum SM
    {
        /// <summary>
        /// X and Y members pair up as the width and height of the same item, for example CXICON 11
        /// and CYICON 12.
        /// </summary>
        CXSCREEN = 0,
        CYSCREEN = 1,
        CXVSCROLL = 2,
        CYHSCROLL = 3,
        CYCAPTION = 4,
        CXDLGFRAME = 7,
        CYDLGFRAME = 8,
        CXICON = 11,
        CYICON = 12,
        CXCURSOR = 13,
        CYCURSOR = 14,
        MOUSEPRESENT = 19,
        CYVSCROLL = 20,
        CXHSCROLL = 21,
        DEBUG = 22,
        CXDOUBLECLK = 36,
        CYDOUBLECLK = 37,
        CXICONSPACING = 38,
        CXSMICON = 49,
        CYSMICON = 50,
        XVIRTUALSCREEN = 76,
        YVIRTUALSCREEN = 77,
        CXVIRTUALSCREEN = 78,
        CYVIRTUALSCREEN = 79,
        CMONITORS = 80,
        SAMEDISPLAYFORMAT = 81
    }

    public enum MessageId
    {
        WM_DESTROY = 0x0002,
        WM_LBUTTONDOWN = 0x0201,
        WM_LBUTTONUP = 0x0202,
        WM_CAPTURECHANGED = 0x0215
    }

    public enum Msgs
    {
        WM_CLOSE = 0x0010,
        WM_KEYDOWN = 0x0100,
        WM_KEYUP = 0x0101,
        WM_CHAR = 0x0102,
        TVM_GETITEMRECT = 0x1104
    }

    public static class Messages
    {
        public enum WM
        {
            NOTIFY = 0x004E
        }
    }

    /// <summary>
    /// Tab control notification and message numbers.
    /// </summary>
    public static class NotificationsCommon
    {
        /// <summary>
        /// TCN_SELCHANGING is negative and is compared with NMHDR.code from a NOTIFY message.
        /// TCM_HITTEST goes out through the SendMessage overload that passes a TCHITTESTINFO by
        /// reference.
        /// </summary>
        public const int TCN_SELCHANGING = -552;
        public const int TCM_HITTEST = 0x130D;
    }

    public enum WindowLongDesc
    {
        /// <summary>
        /// GWL_WNDPROC is negative, so it is passed as the int index to GetWindowLong or
        /// SetWindowLong.
        /// </summary>
        GWL_WNDPROC = -4
    }

    public static class PInvokeHelper
    {
        public const int MK_LBUTTON = 0x0001;
    }

    /// <summary>
    /// Input panel flags for SipShowIM.
    /// </summary>
    public enum SipShowIM
    {
        SIPF_OFF = 0
    }

    [Flags]
    public enum SipShowImBitFlags
    {
        /// <summary>
        /// Because SIPF_ON is a flag bit it can be combined with other flags, and SIPF_OFF (0) is
        /// the same call with no bit set.
        /// </summary>
        SIPF_ON = 0x0001
    }

    public static class PInvokeEnums
    {
        public enum SipShow
        {
            SIPF_OFF = 0
        }
    }
}
