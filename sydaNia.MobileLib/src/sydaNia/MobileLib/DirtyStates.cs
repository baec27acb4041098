/*
 * Edit state of a record, where Unchanged is value 0, the default.
 */
namespace sydaNia.MobileLib
{
	public enum DirtyStates
	{
		Unchanged,
		Modified,
		New,
		Delete,
	}
}
