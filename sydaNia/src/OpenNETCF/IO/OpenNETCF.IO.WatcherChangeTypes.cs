namespace OpenNETCF.IO
{
	/// <summary>
	/// Changes that may occur to a file or directory.
	/// </summary>
	public enum WatcherChangeTypes
	{
		Created = 1,
		Deleted = 2,
		Changed = 4,
		Renamed = 8,
		/// <summary>
		/// All is 1 | 2 | 4 | 8 = 15, the four changes combined.
		/// </summary>
		All = 15
	}
}
