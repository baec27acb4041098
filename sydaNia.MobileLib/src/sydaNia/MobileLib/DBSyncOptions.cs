/*
 * Sync mode: normal, or an initial sync with or without DBInfo.
 */
namespace sydaNia.MobileLib
{
	public enum DBSyncOptions { Normal, Initial_NoDBInfo, Initial_WithDBInfo }
}
