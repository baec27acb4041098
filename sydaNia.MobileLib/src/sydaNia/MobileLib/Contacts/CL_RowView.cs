/*
 * Whether rows are shown by person name or by company.
 */
namespace sydaNia.MobileLib.Contacts
{
	public enum CL_RowView { ByName, ByCompany }
}
