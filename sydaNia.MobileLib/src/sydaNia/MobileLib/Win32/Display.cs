/*
 * Wraps Windows CE window and display calls around one target window whose handle is kept in
 * mhWnd. The handle comes from the mouse-capture window in the default constructor, or from a
 * FindWindow lookup by window name or class name through the other constructor and the two name
 * setters. Each of these replaces the handle, so the last one set wins. Instance methods pass that
 * handle to the native calls, and most of them return false or zero without calling when it is
 * zero. Off and On work on the screen DC instead, sending a power-state escape to the display
 * driver and recording the requested state in mIsDisplayOn.
 */
using System;
using System.Windows.Forms;

namespace sydaNia.MobileLib.Win32 {
    public sealed class Display {
        // 任务栏高度
        public const int HHTASKBARHEIGHT = 26;
        /// <summary>
        /// The SHFS values are single bits (1, 2, 4, 8, 16, 32) passed as dwState to SHFullScreen,
        /// so flags for different items can be ORed together; for example, SHFS_HIDETASKBAR |
        /// SHFS_HIDESIPBUTTON gives 10.
        /// </summary>
        public const uint SHFS_HIDESIPBUTTON = 8;
        public const uint SHFS_HIDESTARTICON = 32;
        /// <summary>
        /// The SW values are nCmdShow codes for ShowWindow.
        /// </summary>
        public const int SW_SHOWMAXIMIZED = 3;
        public const int SW_SHOWNOACTIVATE = 4;
        public const int SW_SHOW = 5;
        public const int SW_MINIMIZE = 6;
        public const int SW_SHOWMINNOACTIVE = 7;
        public const int SW_SHOWNA = 8;
        public const int SW_RESTORE = 9;
        public const uint SHFS_HIDETASKBAR = 2;
        public const uint SHFS_SHOWSIPBUTTON = 4;
        public const uint SHFS_SHOWSTARTICON = 16;
        public const uint SHFS_SHOWTASKBAR = 1;

        /// <summary>
        /// 关闭或启用灯光
        /// </summary>
        /// <remarks>
        /// 取得或设置的灯光状态值能够传入 VideoPowerOn 给启用其灯光，传入其他值则能够关闭其灯光。
        /// </remarks>
        public enum VideoPowerState : uint {
            VideoPowerOn = 1,
            VideoPowerStandBy = 2,
            VideoPowerSuspend = 3,
            VideoPowerOff = 4
        }
        // ExtEscape API
        private const uint DBGDRIVERSTAT = 6146;
        // 取得 灯光 状态
        private const uint GETPOWERMANAGEMENT = 6148;
        private const uint GETVFRAMELEN = 6145;
        private const uint GETVFRAMEPHYSICAL = 6144;
        // 状态参数
        private const uint QUERYESCSUPPORT = 8;
        /// <summary>
        /// SETPOWERMANAGEMENT is the escape code that both On and Off pass to ExtEscape.
        /// </summary>
        private const uint SETPOWERMANAGEMENT = 6147;

        [System.Runtime.InteropServices.DllImport("CoreDll.dll")]
        public static extern IntPtr GetDesktopWindow();

        [System.Runtime.InteropServices.DllImport("coredll.dll")]
        public static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        /// <summary>
        /// Used by MoveWindowMax and MoveWindowNormal to read the screen width and height in
        /// pixels.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("CoreDll.dll")]
        public static extern int GetSystemMetrics(SM nIndex);

        [System.Runtime.InteropServices.DllImport("CoreDll.dll")]
        public static extern IntPtr GetWindowDC(int ptr);

        /// <summary>
        /// 取得 hWnd 窗口 的 DC
        /// </summary>
        /// <param name="hWnd"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("coredll.dll")]
        internal static extern IntPtr GetDC(IntPtr hWnd);

        /// <summary>
        /// 关闭 hdc 相关 资源，需要匹配 GetDC 使用。
        /// 释放 资源 hdc值 DC
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="hDC">hdc值 DC</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("coredll.dll")]
        internal static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [System.Runtime.InteropServices.DllImport("coredll.dll")]
        internal static extern bool BringWindowToTop(IntPtr hWnd);

        /// <summary>
        /// 管理 设备 电源 等 参数 !!! Pocket PC 2003 !!!
        /// </summary>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("coredll")]
        private static extern int ExtEscape(IntPtr hdc, uint nEscape, uint cbInput, byte[] lpszInData, int cbOutput, IntPtr lpszOutData);

        // 取得当前应用程序窗口的 句柄
        [System.Runtime.InteropServices.DllImport("CoreDLL.dll")]
        private static extern IntPtr GetCapture();

        [System.Runtime.InteropServices.DllImport("CoreDLL.dll")]
        public static extern IntPtr SetFocus(IntPtr hWnd);

        [System.Runtime.InteropServices.DllImport("CoreDLL.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [System.Runtime.InteropServices.DllImport("CoreDLL.dll")]
        public static extern IntPtr FindWindow(string className, string WindowsName);

        [System.Runtime.InteropServices.DllImport("CoreDLL.dll")]
        public static extern bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint);
 
        [System.Runtime.InteropServices.DllImport("CoreDLL.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [System.Runtime.InteropServices.DllImport("aygshell.dll")]
        public static extern bool SHFullScreen(IntPtr hWnd, uint dwState);

        //以下为 属性 
        // 保存 窗口 句柄 基类 本类 子类 赋值
        protected IntPtr mhWnd = IntPtr.Zero;
        // 窗口 类名
        protected string mClassName;
        // 窗口 显示名称
        protected string mWindowName;
        // 关灯 / 停用 默认 为 开灯 / 启用
        protected bool mIsDisplayOn = true;

        //以下为 方法

        // 构造 方法
        public Display() {
            // GetCapture returns the window holding mouse capture, so if no window has it the
            // handle stays zero and the guarded methods below do nothing.
            mhWnd = Display.GetCapture();
        }

        // 类参数 构造 方法
        public Display(string sWindowName) {
            // A null class name makes FindWindow match by window title only, and no match leaves
            // the handle zero. mWindowName is not stored here, so WindowName still reads null
            // after this constructor.
            mhWnd = Display.FindWindow(null, sWindowName);
        }

        //以下为 属性

        /// <summary>
        /// hWnd 窗口 句柄值
        /// </summary>
        public IntPtr hWnd {
            get { return mhWnd; }
            set { mhWnd = value; }
        }

        // 窗口 显示名称
        public string WindowName {
            set {
                mWindowName = value;
                // Setting a name looks the window up at once and overwrites any handle set by a
                // constructor, by hWnd or by ClassName.
                mhWnd = FindWindow(null, mWindowName);
            }
            get { return mWindowName; }
        }

        // 窗口 类名
        public string ClassName {
            set {
                mClassName = value;
                // A null window name makes FindWindow match by class only, and the result replaces
                // the current handle even when it is zero.
                mhWnd = FindWindow(mClassName, null);
            }
            get { return mClassName; }
        }

        /// <summary>
        /// 移动一个窗口的位置和大小
        /// </summary>
        /// <param name="x">指定窗口移动后，窗口在屏幕上的新的横坐标</param>
        /// <param name="y">指定窗口移动后，窗口在屏幕上的新的纵坐标</param>
        /// <param name="width">移动后的宽度</param>
        /// <param name="height">移动后的高度</param>
        /// <param name="repaint">是否更新窗口，若指定为0则不更新窗口</param>
        /// <returns></returns>
        public bool MoveWindow(int x, int y, int width, int height, bool repaint) {
            // Unlike most wrappers here, this makes no zero-handle check and passes the handle
            // straight to the native call.
            return MoveWindow(mhWnd, x, y, width, height, repaint);
        }

        public bool MoveWindowMax() {
            int cx = Display.GetSystemMetrics(SM.CXSCREEN);
            // The height adds HHTASKBARHEIGHT to the screen height, so a 240x320 screen gives a
            // 240x346 window at the origin.
            int cy = Display.GetSystemMetrics(SM.CYSCREEN) + HHTASKBARHEIGHT;
            return MoveWindow(mhWnd, 0, 0, cx, cy, true);
        }

        public bool MoveWindowNormal() {
            // The window starts HHTASKBARHEIGHT pixels down with the full screen height, so on a
            // 320-high screen it covers rows 26 to 346.
            return MoveWindow(mhWnd, 0, HHTASKBARHEIGHT, Display.GetSystemMetrics(SM.CXSCREEN), Display.GetSystemMetrics(SM.CYSCREEN), true);
        }

        public IntPtr SetFocus() {
            if (mhWnd != IntPtr.Zero)
                return Display.SetFocus(mhWnd);
            else
                return IntPtr.Zero;
        }

        public bool SetWindowTopMost() {
            if (mhWnd != IntPtr.Zero) {
                // Position and size are all zero and the last argument adds no-move and no-size
                // (0x1 | 0x2) to 0x40, so only the z-order changes.
                return PInvoke.SetWindowPos(this.mhWnd, ENUMs.HWND.TOPMOST, 0, 0, 0, 0, 0x40 | 0x2 | 0x1);
            }
            return false;
        }

        /// <summary>
        /// 显示 / 隐藏 窗口
        /// </summary>
        /// <param name="nCmdShow">0为隐藏，1为前台显示</param>
        /// <returns></returns>
        public bool ShowWindow(int nCmdShow) {
            // nCmdShow is passed through unchecked; the SW constants above are values for it.
            if (mhWnd != IntPtr.Zero)
                return Display.ShowWindow(mhWnd, nCmdShow);
            return false;
        }

        public bool SetForegroundWindow() {
            if (mhWnd != IntPtr.Zero)
                return Display.SetForegroundWindow(mhWnd);
            else
                return false;
        }

        public bool SHFullScreen(uint dwState) {
            if (mhWnd != IntPtr.Zero)
                return Display.SHFullScreen(mhWnd, dwState);
            else
                return false;
        }

        public bool BringWindowToTop() {
            if (mhWnd != IntPtr.Zero)
                return Display.BringWindowToTop(mhWnd);
            else
                return false;
        }

        /// <summary>
        /// Reports the state last requested through On or Off, starting as true; it is not read
        /// back from the driver.
        /// </summary>
        public bool IsDisplayOn {
            get { return mIsDisplayOn; }
        }

        /// <summary>
        /// 关闭 设备 的 灯光 
        /// </summary>
        public void Off() {
            // GetDC with a zero window handle returns the DC for the whole screen, which is
            // released with the same zero handle after the escape.
            IntPtr hProDC = Display.GetDC(IntPtr.Zero);
            uint uiInput = 12;
            // The 12-byte input holds three 4-byte fields: the buffer length 12, then 1, then the
            // requested power state, which is VideoPowerOff (4) here.
            byte[] baInData = new byte[uiInput];
            BitConverter.GetBytes(uiInput).CopyTo(baInData, 0);
            BitConverter.GetBytes(1).CopyTo(baInData, 4);
            BitConverter.GetBytes((uint)VideoPowerState.VideoPowerOff).CopyTo(baInData, 8);
            // There is no output buffer and the ExtEscape return value is not checked, so
            // mIsDisplayOn changes even if the driver does not accept the request.
            Display.ExtEscape(hProDC, Display.SETPOWERMANAGEMENT, uiInput, baInData, 0, IntPtr.Zero);
            Display.ReleaseDC(IntPtr.Zero, hProDC);
            mIsDisplayOn = false;
        }

        /// <summary>
        /// 打开 设备 的 灯光 
        /// </summary>
        public void On() {
            IntPtr hProDC = Display.GetDC(IntPtr.Zero);
            uint uiInput = 12;
            // The buffer layout is the same as in Off, except that the third field carries
            // VideoPowerOn (1).
            byte[] baInData = new byte[uiInput];
            BitConverter.GetBytes(uiInput).CopyTo(baInData, 0);
            BitConverter.GetBytes(1).CopyTo(baInData, 4);
            BitConverter.GetBytes((uint)VideoPowerState.VideoPowerOn).CopyTo(baInData, 8);
            Display.ExtEscape(hProDC, Display.SETPOWERMANAGEMENT, uiInput, baInData, 0, IntPtr.Zero);
            Display.ReleaseDC(IntPtr.Zero, hProDC);
            // The flag is set after the DC is released, so IsDisplayOn reads true once this call
            // returns, whatever the driver did.
            mIsDisplayOn = true;
        }
    }
}
