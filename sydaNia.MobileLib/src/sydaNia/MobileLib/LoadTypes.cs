/*
 * Load scope, where _Unknown is 0 and fullLoadForce is the highest, at 3.
 */
namespace sydaNia.MobileLib
{
	public enum LoadTypes
	{
		_Unknown,
		ProtocolAll,
		ProtocolAddresses,
		fullLoadForce
	}
}
