// Stand-in for OpenNETCF.Runtime.InteropServices.MarshalEx: unmanaged string memory and the last
// native error, through System.Runtime.InteropServices.Marshal.
using System;
using System.Runtime.InteropServices;

namespace OpenNETCF.Runtime.InteropServices
{
    public static class MarshalEx
    {
        public static IntPtr StringToHGlobalUni(string s)
        {
            return Marshal.StringToHGlobalUni(s);
        }

        public static void FreeHGlobal(IntPtr hglobal)
        {
            Marshal.FreeHGlobal(hglobal);
        }

        public static int GetLastWin32Error()
        {
            return Marshal.GetLastWin32Error();
        }

        /// <summary>Reads len UTF-16 characters starting offset bytes after ptr.</summary>
        public static string PtrToStringUni(IntPtr ptr, int offset, int len)
        {
            return Marshal.PtrToStringUni(new IntPtr(ptr.ToInt64() + offset), len);
        }
    }
}
