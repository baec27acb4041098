using System.Drawing;

namespace sydaNia.MobileLib.Win32
{
    /// <summary>
    /// Splits message parameters into their 16-bit halves.
    /// </summary>
    public static class Win32Helper
    {
        public static int LOWORD(int value)
        {
            return value & 0xFFFF;
        }

        public static int HIWORD(int value)
        {
            return (value >> 16) & 0xFFFF;
        }

        /// <summary>
        /// Reads a packed point (x low word, y high word), each half signed.
        /// </summary>
        public static Point LParamToPoint(int lParam)
        {
            return new Point((short)(lParam & 0xFFFF), (short)((lParam >> 16) & 0xFFFF));
        }
    }
}
