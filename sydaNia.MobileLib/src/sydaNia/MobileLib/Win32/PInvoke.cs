/*
 * Declares the Windows CE system calls from coredll as static externs. Four SendMessage overloads
 * share one export, so lParam can be passed as a number, as a pointer, or as a RECT or
 * TCHITTESTINFO by reference. GetDC and ReleaseDC are managed code built around one shared
 * dictionary: GetDC opens a Graphics for the window, takes its HDC and stores the Graphics under
 * that HDC, and ReleaseDC looks it up, releases the HDC and disposes the Graphics. BeginPaint and
 * EndPaint are the same pair carried in a PAINTSTRUCT, so every BeginPaint needs its EndPaint, or
 * the Graphics stays in the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using static sydaNia.MobileLib.Win32.STRUCTs;

namespace sydaNia.MobileLib.Win32
{
    /// <summary>
    /// Windows CE system calls used by the library and the program. The DllImports name coredll;
    /// off the device a dllmap points coredll at the native stand-in library.
    /// GetDC/ReleaseDC and BeginPaint/EndPaint are managed: their callers hand the DC to
    /// Graphics.FromHdc, which on Mono accepts only a DC that came from Graphics.GetHdc.
    /// </summary>
    public static class PInvoke
    {
        /// <summary>
        /// Every DllImport below names this constant, so the library they bind to is chosen in one
        /// place.
        /// </summary>
        private const string CoreDll = "coredll.dll";

        /// <summary>
        /// Input panel states for SipShowIM.
        /// </summary>
        public static class SipState
        {
            public const int SIP_HIDE = 0;
        }

        /// <summary>
        /// The four SendMessage overloads bind the same export and differ only in how lParam is
        /// marshalled.
        /// </summary>
        [DllImport(CoreDll, EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, long lParam);

        [DllImport(CoreDll, EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);

        /// <summary>
        /// The ref overloads let the native side fill the structure in place, such as a RECT for
        /// TVM_GETITEMRECT or the flags of a TCHITTESTINFO for TCM_HITTEST.
        /// </summary>
        [DllImport(CoreDll, EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref RECT lParam);

        [DllImport(CoreDll, EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, ref TCHITTESTINFO lParam);

        [DllImport(CoreDll)]
        public static extern bool SipShowIM(int dwFlag);

        [DllImport(CoreDll)]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport(CoreDll)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport(CoreDll)]
        public static extern IntPtr GetWindow(IntPtr hWnd, GW uCmd);

        [DllImport(CoreDll)]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>
        /// The IntPtr overload suits GWL_WNDPROC, where the previous window procedure comes back as
        /// a pointer that can later be handed to CallWindowProc.
        /// </summary>
        [DllImport(CoreDll)]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport(CoreDll)]
        public static extern IntPtr SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

        [DllImport(CoreDll)]
        public static extern int CallWindowProc(IntPtr lpPrevWndFunc, IntPtr hWnd, uint msg, uint wParam, int lParam);

        /// <summary>
        /// SetLastError keeps the native error code, so Marshal.GetLastWin32Error can read it after
        /// a false return.
        /// </summary>
        [DllImport(CoreDll, SetLastError = true)]
        public static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        [DllImport(CoreDll)]
        public static extern int GetMessagePos();

        [DllImport(CoreDll)]
        public static extern bool SetWindowPos(IntPtr hWnd, ENUMs.HWND hWndInsertAfter, int x, int y, int cx, int cy, int uFlags);

        [DllImport(CoreDll, SetLastError = true)]
        public static extern bool GetDiskFreeSpaceEx(string directoryName, ref long freeBytesAvailable, ref long totalBytes, ref long totalFreeBytes);

        [DllImport(CoreDll, SetLastError = true)]
        public static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, string lpName);

        [DllImport(CoreDll, SetLastError = true)]
        public static extern bool CloseHandle(IntPtr hObject);

        // Graphics handed out as DCs, by DC value, until released.
        private static readonly Dictionary<IntPtr, Graphics> dcs = new Dictionary<IntPtr, Graphics>();

        public static IntPtr GetDC(IntPtr hWnd)
        {
            // The Graphics must stay open while its HDC is out, because disposing it here would
            // leave the caller holding a dead DC.
            Graphics g = Graphics.FromHwnd(hWnd);
            IntPtr hdc = g.GetHdc();
            // The lock guards the shared dictionary when GetDC and ReleaseDC run on different
            // threads.
            lock (dcs)
                dcs[hdc] = g;
            return hdc;
        }

        public static int ReleaseDC(IntPtr hWnd, IntPtr hDC)
        {
            Graphics g;
            lock (dcs)
            {
                // An HDC this class never handed out, or one already released, returns 0 and is
                // left untouched, so a second ReleaseDC with the same HDC does nothing more.
                if (!dcs.TryGetValue(hDC, out g))
                    return 0;
                dcs.Remove(hDC);
            }
            // ReleaseHdc and Dispose run outside the lock, which is possible because the entry is
            // already removed and no other call can reach this Graphics.
            g.ReleaseHdc(hDC);
            g.Dispose();
            return 1;
        }

        public static IntPtr BeginPaint(IntPtr hWnd, ref PAINTSTRUCT lpPaint)
        {
            Control c = Control.FromHandle(hWnd);
            // No update region is tracked, so the paint rectangle is the whole client area. For
            // example, a 240 by 200 client gives rcPaint 0, 0, 240, 200. A handle with no Control
            // gives an empty rectangle. fErase 0 reports that the background was not erased.
            Rectangle r = c != null ? c.ClientRectangle : Rectangle.Empty;
            lpPaint.hdc = GetDC(hWnd);
            lpPaint.fErase = 0;
            lpPaint.rcPaint = new RECT { left = r.Left, top = r.Top, right = r.Right, bottom = r.Bottom };
            return lpPaint.hdc;
        }

        public static bool EndPaint(IntPtr hWnd, ref PAINTSTRUCT lpPaint)
        {
            // Returns true only when the HDC from BeginPaint was still outstanding in the
            // dictionary.
            return ReleaseDC(hWnd, lpPaint.hdc) != 0;
        }
    }
}
