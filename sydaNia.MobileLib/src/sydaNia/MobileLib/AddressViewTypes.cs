/*
 * Chooses whether the address name or the address person comes first.
 */
namespace sydaNia.MobileLib
{
	public enum AddressViewTypes { AddressName_AddressPerson, AddressPerson_AddressName }
}
