namespace sydaNia.MobileLib
{
	/// <summary>
	/// Declared from Unknown 0 through Completed 9, in this order; a package counts as sent from Sent
	/// upward.
	/// </summary>
	public enum SyncLogStates
	{
		Unknown, Prepared, Compressing, Compressed, Sending, Sent, Receiving, Received, Extracting, Completed
	}
}
