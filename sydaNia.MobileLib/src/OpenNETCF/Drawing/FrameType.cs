namespace OpenNETCF.Drawing
{
    /// <summary>
    /// Specifies the type of frame to draw.
    /// </summary>
    public enum FrameType
    {
        /// <summary>
        /// Caption
        /// </summary>
        Caption = 1,
        /// <summary>
        /// Scroll Bar
        /// </summary>
        Scroll = 3,
        /// <summary>
        /// Button
        /// </summary>
        Button = 4,
    }
}
