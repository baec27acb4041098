/*
 * Switches the Windows CE cursor between the system wait cursor and none, through coredll's
 * SetCursor. The wait cursor handle is loaded once, when WinApi is first used.
 */
using System.Runtime.InteropServices;

namespace sydaNia.MobileLib
{
    public static class WaitCursor
    {
        public static void Show(bool value)
        {
            // Passing 0 removes the cursor.
            WinApi.SetCursor(value ? WinApi.waitCursor : 0);
        }

        private class WinApi
        {
            [DllImport("coredll.dll", EntryPoint = "LoadCursor")]
            public static extern int LoadCursor(int hInstance, int nCursorID);
            [DllImport("coredll.dll", EntryPoint = "SetCursor")]
            public static extern int SetCursor(int hCursor);

            public const int IDC_WAIT = 32514;
            public static readonly int waitCursor = LoadCursor(0, IDC_WAIT);
        }
    }
}
