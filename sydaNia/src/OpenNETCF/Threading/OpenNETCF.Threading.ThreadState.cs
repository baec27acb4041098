namespace OpenNETCF.Threading
{
	/// <summary>
	/// Summary description for ThreadState.
	/// </summary>
	public enum ThreadState
	{
		/// <summary>
		/// Unstarted is 0, so it is also the default value.
		/// </summary>
		Unstarted = 0,
		Running = 1,
		WaitSleepJoin = 2,
		SuspendRequested = 3,
		Suspended = 4,
		Stopped = 5
	}
}
