/*
 * Three row templates of rising detail: Simple, Detail and DetailFull.
 */
namespace sydaNia.MobileLib.Contacts
{
	public enum CL_RowTemplate { Simple, Detail, DetailFull }
}
