namespace OpenNETCF.Drawing.Drawing2D
{
	/// <summary>
	/// Summary description for DashStyle.
	/// </summary>
	public enum DashStyle
	{
		/// <summary>
		/// Solid is 0, so default(DashStyle) is Solid.
		/// </summary>
		Solid = 0,
		Dash = 1
	}
}
