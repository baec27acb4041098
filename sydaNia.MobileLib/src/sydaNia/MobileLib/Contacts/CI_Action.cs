/*
 * Actions an entry can trigger, with None as value 0, the default.
 */
namespace sydaNia.MobileLib.Contacts
{
	public enum CI_Action { None, Edit, MakeCall, SendSMS, SendEmail, BrowseWeb, VCard }
}
