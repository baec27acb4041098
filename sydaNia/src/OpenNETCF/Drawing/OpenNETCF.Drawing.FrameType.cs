namespace OpenNETCF.Drawing
{
	/// <summary>
	/// Specifies the type of border to draw around a <see cref="Control"/>.
	/// </summary>
	public enum FrameType
	{
		/// <summary>
		/// Caption.
		/// </summary>
		Caption = 1,
		/// <summary>
		/// Scroll bar.
		/// </summary>
		Scroll = 3,
		/// <summary>
		/// Button.
		/// </summary>
		Button = 4
	}
}
