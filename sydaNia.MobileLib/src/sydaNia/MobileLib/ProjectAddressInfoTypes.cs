/*
 * Two kinds of project address detail: Function and Craft.
 */
namespace sydaNia.MobileLib
{
  public enum ProjectAddressInfoTypes
  {
    Function,
    Craft,
  }
}
