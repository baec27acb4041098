/*
 * The purpose a contact is picked for, from plain display to filtering.
 */
namespace sydaNia.MobileLib.Contacts
{
	public enum ContactChoiceTypes { OnlyShow, Member, Executer, FilterCondition_Company, Company }
}
