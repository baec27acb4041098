/*
 * Four bytes in sequential layout for native interop; fill the fields by casting the byte enums.
 */
using System.Runtime.InteropServices;

namespace sydaNia.MobileLib.AlphaDrawing
{
    [StructLayout(LayoutKind.Sequential)]
    public struct BlendFunction
    {
        public byte BlendOp;
        public byte BlendFlags;
        public byte SourceConstantAlpha;
        public byte AlphaFormat;
    }
    
}
