namespace OpenNETCF.Threading
{
	/// <summary>
	/// Specifies the reset state task of a ManualResetEvent or AutoResetEvent.
	/// </summary>
	public enum EventResetMode 
	{ 
		/// <summary>
		/// AutoReset: the state signalled is maintained until the call WaitOne has been received or the state is manually changed.
		/// </summary>
		AutoReset, 
		/// <summary>
		/// ManualReset: the state signalled is maintained until manually changed.
		/// </summary>
		ManualReset
	}
}
