namespace sydaNia.MobileLib
{
	/// <summary>
	/// Declared from Unknown 0 through Completed 8, in this order.
	/// </summary>
	public enum SyncLogStates
	{
		Unknown, Compressing, Compressed, Sending, Sent, Receiving, Received, Extracting, Completed
	}
}
