/*
 * Which registry root to use: current user or local machine.
 */
namespace sydaNia.MobileLib
{
	public enum RegPathTypes { CurrentUser, LocalMachine }
}
