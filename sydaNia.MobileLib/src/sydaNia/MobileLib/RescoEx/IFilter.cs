/*
 * Contract for objects that describe themselves as filter text.
 */
namespace sydaNia.MobileLib.RescoEx
{
	public interface IFilter
	{
		string GetFilterText();
	}
}
