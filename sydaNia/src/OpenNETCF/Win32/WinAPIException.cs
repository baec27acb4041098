/*
 * Exception carrying a Win32 error code, with the system's message text for that code appended to
 * the caller's message. The message-only constructor reads the last Win32 error itself, so it must
 * be created right after the failing call.
 */
using System;
using OpenNETCF.Runtime.InteropServices;
using OpenNETCF.Win32;

namespace OpenNETCF.Win32
{
    public class WinAPIException : Exception
    {

        int win32Error;

        public WinAPIException(string Message)
            : this(Message, MarshalEx.GetLastWin32Error())
        {
        }

        public WinAPIException(Exception ex)
            : base(ex.Message)
        {
            // Wrapping another exception keeps only its message, and the code stays 0.
            win32Error = 0;
        }

        public WinAPIException(string Message, int ErrorCode)
            : base(Message + " " + GetErrorMessage(ErrorCode))
        {
            win32Error = ErrorCode;
        }

        public int Win32Error
        {
            get { return win32Error; }
        }

        internal static string GetErrorMessage(int ErrNo)
        {
            IntPtr lpMsgBuf;
            int FormatMessageSize = Core.FormatMessage(
                Core.FormatMessageFlags.AllocateBuffer |
                Core.FormatMessageFlags.FromSystem, 0, ErrNo, 0, out lpMsgBuf, (int)0, null);

            // Zero means the system has no text for the code, so the fallback shows it in decimal
            // and hex, e.g. 5 gives "Error 5 (0x5)".
            if (FormatMessageSize == 0)
                return string.Format("Error {0} (0x{0:X})", ErrNo);
            else
            {
                string strRetVal = MarshalEx.PtrToStringUni(lpMsgBuf, 0, FormatMessageSize);

                // Frees the buffer FormatMessage allocated, once its text is copied into the
                // string.
                MarshalEx.FreeHGlobal(lpMsgBuf);

                return strRetVal;
            }
        }
    }
}
