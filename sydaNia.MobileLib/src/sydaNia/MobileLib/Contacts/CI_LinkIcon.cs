/*
 * Icon kinds for link rows: mobile, phone, SMS, email and web.
 */
namespace sydaNia.MobileLib.Contacts
{
	public enum CI_LinkIcon { MobileTel, Phone, SMS, Email, Web }
}
