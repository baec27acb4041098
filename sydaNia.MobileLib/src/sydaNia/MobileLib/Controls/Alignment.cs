namespace sydaNia.MobileLib.Controls
{
    /// <summary>
    /// Where ExImageButton places its image (without AutoResize).
    /// </summary>
    public enum Alignment
    {
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }
}
