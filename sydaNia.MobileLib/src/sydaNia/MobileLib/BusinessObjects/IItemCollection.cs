/*
 * Internal contract that lets a collection report pending changes and commit them.
 */
namespace sydaNia.MobileLib.BusinessObjects
{
	internal interface IItemCollection
	{
		void AcceptChanges();
		bool HasChanges();
	}
}
