/*
 * The two kinds of identifier that an address reference can be keyed by.
 */
namespace sydaNia.MobileLib
{
    public enum AddressIDTypes
    {
        AddressID,
        ContactID
    }
}
