using System;

namespace sydaNia.MobileLib
{
  /// <summary>
  /// Source of new IDs for Utility.GetNewCompactGUID.
  /// </summary>
  public static class GuidHelper
  {
    public static Guid NewGuid()
    {
      return Guid.NewGuid();
    }
  }
}
