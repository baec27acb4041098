/*
 * Place kinds, where _Unknown is -1, so the default value 0 means PlaceRoot.
 */
namespace sydaNia.MobileLib
{
	public enum PlaceTypes
	{
		_Unknown = -1, 
		PlaceRoot = 0, 
		Place = 1, 
		SystemRoot = 2, 
		System = 3 
	}
}
