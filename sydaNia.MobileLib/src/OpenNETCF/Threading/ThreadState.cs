namespace OpenNETCF.Threading
{
	/// <summary>
	/// Represents the execution status of a thread.
	/// </summary>
	public enum ThreadState
	{
		/// <summary>
		/// The thread has not yet been started.
		/// </summary>
		Unstarted,
		/// <summary>
		/// The thread is running.
		/// </summary>
		Running,
		/// <summary>
		/// The thread is being blocked. This status can be invoked calling the methods Sleep, WaitOne, or Join.
		/// </summary>
		WaitSleepJoin,
		/// <summary>
		/// A request to block the thread has been made calling the method Suspend. The state changes to Suspended only when the thread is actually blocked.
		/// </summary>
    SuspendRequested,
		/// <summary>
		/// The thread is suspended. 
		/// </summary>
    Suspended,
		/// <summary>
		/// The thread has stopped.
		/// </summary>
    Stopped
	}
}
