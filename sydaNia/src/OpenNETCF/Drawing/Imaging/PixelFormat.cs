namespace OpenNETCF.Drawing.Imaging
{
    /// <summary>
    /// Specifies the format of the color data for each pixel in the image.
    /// </summary>
    public enum PixelFormat
    {
        /// <summary>
        /// The pixel data contains color information. For more information, 
        /// see the following Remarks section.
        /// </summary>
        Format16bppRgb555 = 0x00021005,
        /// <summary>
        /// The pixel data contains color information. For more information, 
        /// see the following Remarks section.
        /// </summary>
        Format16bppRgb565 = 0x00021006,
        /// <summary>
        /// The pixel data contains color information. For more information, 
        /// see the following Remarks section.
        /// </summary>
        Format24bppRgb = 0x00021808
    }
}
