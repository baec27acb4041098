namespace OpenNETCF.Drawing.Drawing2D
{
    /// <summary>
    /// Specifies the type of a pen.
    /// </summary>
    public enum DashStyle
    {
        /// <summary>
        /// Dashed pen.
        /// </summary>
        Dash = 1,
        /// <summary>
        /// Solid pen.
        /// </summary>
        Solid = 0
    }
}
