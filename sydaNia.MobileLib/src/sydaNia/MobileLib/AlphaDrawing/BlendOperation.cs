/*
 * Byte-sized blend operation whose only member is AC_SRC_OVER, with value 0.
 */
namespace sydaNia.MobileLib.AlphaDrawing
{
    public enum BlendOperation : byte
    {
        AC_SRC_OVER = 0,
    }
}
