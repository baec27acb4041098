/*
 * Edition levels 1 to 3, Standard to Enterprise, after _Unknown at 0.
 */
namespace sydaNia.MobileLib
{
  public enum PRPEditionTypes
  {
    _Unknown,
    Standard,
    Professional,
    Enterprise
  }
}
