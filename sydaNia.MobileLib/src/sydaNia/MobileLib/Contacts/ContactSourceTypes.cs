/*
 * Contact sources: two PRP scopes, project or all, and PIM.
 */
namespace sydaNia.MobileLib.Contacts
{
	public enum ContactSourceTypes { PRP_Project, PRP_All, PIM }
}
