namespace OpenNETCF.Threading
{
	/// <summary>
	/// Summary description for EventResetMode.
	/// </summary>
	public enum EventResetMode
	{
		/// <summary>
		/// Implicit values: AutoReset is 0 and the default, ManualReset is 1.
		/// </summary>
		AutoReset,
		ManualReset
	}
}
