namespace sydaNia.MobileLib
{
	/// <summary>
	/// Not flags, so exactly one source is chosen; CurrentValue is 0 and the default.
	/// </summary>
	public enum DataPathLookupPlaces
	{
		/// <summary>
		/// Returns the DataPath holded in the class's property DataPath
		/// </summary>
		CurrentValue,
		/// <summary>
		/// Searchs for a DataPath in the device's registry
		/// </summary>
		Registry,
		/// <summary>
		/// Searchs for the install drive at the start and uses its path + "\sydaNia\" as new DataPath
		/// </summary>
		InstallDrive
	}
}
