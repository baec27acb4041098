namespace OpenNETCF.Runtime.InteropServices
{
    /// <summary>
    /// The FILETIME structure is a 64-bit value representing the number of 100-nanosecond intervals since January 1, 1601 (UTC).
    /// </summary>
    public struct FILETIME
    {
        /// <summary>
        /// The low part of the value
        /// </summary>
        public int dwLowDateTime;
		/// <summary>
		/// The high part of the value
		/// </summary>
        public int dwHighDateTime;
    }
}
