/*
 * Byte-sized alpha format flag, where AC_SRC_ALPHA is 1.
 */
namespace sydaNia.MobileLib.AlphaDrawing
{
    public enum AlphaFormat : byte
    {
        AC_SRC_ALPHA = 1,
    }
}
