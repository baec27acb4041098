/*
 * Tag kinds: Process, Report or Place, numbered 0 to 2.
 */
namespace sydaNia.MobileLib
{
	public enum TNodeTagTypes { Process, Report, Place }
}
