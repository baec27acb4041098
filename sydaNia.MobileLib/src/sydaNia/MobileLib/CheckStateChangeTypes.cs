/*
 * How a check state changes: flip it, or force it on or off.
 */
namespace sydaNia.MobileLib
{
	public enum CheckStateChangeTypes { Toggle, On, Off }
}
