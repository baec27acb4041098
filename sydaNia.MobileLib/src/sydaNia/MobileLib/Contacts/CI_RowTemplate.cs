/*
 * Row layout templates, from a plain name row to link rows.
 */
namespace sydaNia.MobileLib.Contacts
{
	public enum CI_RowTemplate { Name, NameAndPicture, Link, Other }
}
