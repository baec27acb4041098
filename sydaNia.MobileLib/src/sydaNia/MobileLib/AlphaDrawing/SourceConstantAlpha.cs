/*
 * Constant alpha applied to the whole source, where 255 is opaque and 0 is transparent.
 */
namespace sydaNia.MobileLib.AlphaDrawing
{
    public enum SourceConstantAlpha : byte
    {
        Opaque = 255, // Alpha = 255
        Transparent = 0,

    }
}
