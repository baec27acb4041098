/*
 * Tab page identifiers, from Project at 0 to Report at 6.
 */
namespace sydaNia.MobileLib
{
	public enum TabControlPages { Project, Protocol, Schedule, Member, Company, Process, Report }
}
