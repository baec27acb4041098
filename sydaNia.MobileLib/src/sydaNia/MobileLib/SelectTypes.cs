/*
 * Which item to select: first, last, last selected, owner or a given item.
 */
namespace sydaNia.MobileLib
{
	public enum SelectTypes { First, Last, LastSelected, Owner, Item }
}
