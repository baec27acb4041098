/*
 * Sync channel: Local, FTP or Mail, where Local is value 0, the default.
 */
namespace sydaNia.MobileLib
{
	public enum DBSyncTypes { Local, FTP, Mail }
}
