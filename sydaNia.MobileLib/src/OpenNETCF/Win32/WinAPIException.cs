using System;
using OpenNETCF.Runtime.InteropServices;

namespace OpenNETCF.Win32
{
    /// <summary>
    /// Standard exception class for OpenNETCF Win32 base functions
    /// </summary>
    public class WinAPIException : Exception
    {
        private Int32 win32Error;

        /// <summary>
        /// Initializes a new instance of the OpenNETCF.Win32.Win32Exception class
        /// </summary>
        /// <param name="Message">The message that describes the error.</param>
        public WinAPIException(string Message)
            : this(Message, MarshalEx.GetLastWin32Error())
        {
        }

        public WinAPIException(Exception ex)
            : base(ex.Message)
        {
            // Zero means no Win32 error code is attached; only the message of ex is kept.
            win32Error = 0;
        }

        /// <summary>
        /// Initializes a new instance of the OpenNETCF.Win32.Win32Exception class
        /// </summary>
        /// <param name="Message">The message that describes the error.</param>
        /// <param name="ErrorCode">Specifies the error code returned from a WinAPI method. This error code is looked up and added to the message description.</param>
        public WinAPIException(string Message, Int32 ErrorCode)
            : base(Message + " " + GetErrorMessage(ErrorCode))
        {
            win32Error = ErrorCode;
        }

        /// <summary>
        /// Gets the last Win32 error if set
        /// </summary>
        public int Win32Error
        {
            get { return win32Error; }
        }

        /// <summary>
        /// Looks up the system text for ErrNo; if none is found the message becomes "Error N
        /// (0xN)", e.g. 5 gives "Error 5 (0x5)" and 255 gives "Error 255 (0xFF)".
        /// </summary>
        internal static String GetErrorMessage(int ErrNo)
        {
            IntPtr lpMsgBuf;

            Int32 dwFlags = Core.FormatMessage(
                Core.FormatMessageFlags.AllocateBuffer | Core.FormatMessageFlags.FromSystem,
                0,
                ErrNo,
                0,
                out lpMsgBuf,
                0,
                null);

            if (dwFlags == 0)
            {
                return String.Format("Error {0} (0x{0:X})", ErrNo);
            }

            // FormatMessage returns the number of characters written, so that value is the copy
            // length; the text is copied before the system-allocated buffer is freed.
            String strError = MarshalEx.PtrToStringUni(lpMsgBuf, 0, dwFlags);

            // frei machen
            MarshalEx.FreeHGlobal(lpMsgBuf);

            return strError;
        }
    }
}
