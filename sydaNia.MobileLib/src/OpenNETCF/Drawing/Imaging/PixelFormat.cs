namespace OpenNETCF.Drawing.Imaging
{
	/// <summary>
	/// Specifies the format of the color data for each pixel in the image.
	/// </summary>
	public enum PixelFormat
    {
        /// <summary>
        /// The pixel data contains color information.
        /// </summary>
        Format16bppRgb555 = 0x21005,
        /// <summary>
        /// The pixel data contains color information.
        /// </summary>
        Format16bppRgb565 = 0x21006,
        /// <summary>
        /// The pixel data contains color information.
        /// </summary>
        Format24bppRgb = 0x21808,
    }
}
