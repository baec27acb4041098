/*
 * FTP data connection mode, where Passive is value 0, the default.
 */
namespace sydaNia.MobileLib
{
	public enum FTPModes { Passive, Active }
}
