// Stand-in for OpenNETCF.Win32.Core.FormatMessage (system message text for an error number).
// The text comes from the runtime's Win32 error messages; the buffer is allocated with
// Marshal.AllocHGlobal (StringToHGlobalUni), so MarshalEx.FreeHGlobal releases it.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace OpenNETCF.Win32
{
    public static class Core
    {
        [Flags]
        public enum FormatMessageFlags
        {
            AllocateBuffer = 0x00000100,
            FromSystem = 0x00001000
        }

        /// <summary>
        /// With AllocateBuffer | FromSystem: allocates the text of dwMessageId, returns its length
        /// in characters, 0 when the system has no text for it.
        /// </summary>
        public static int FormatMessage(FormatMessageFlags dwFlags, int lpSource, int dwMessageId, int dwLanguageId,
            out IntPtr lpBuffer, int nSize, string[] Arguments)
        {
            lpBuffer = IntPtr.Zero;
            if ((dwFlags & (FormatMessageFlags.AllocateBuffer | FormatMessageFlags.FromSystem))
                != (FormatMessageFlags.AllocateBuffer | FormatMessageFlags.FromSystem))
                return 0;
            string text = new Win32Exception(dwMessageId).Message;
            if (string.IsNullOrEmpty(text))
                return 0;
            lpBuffer = Marshal.StringToHGlobalUni(text);
            return text.Length;
        }
    }
}
