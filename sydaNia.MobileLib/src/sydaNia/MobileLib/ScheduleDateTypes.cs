/*
 * Which schedule date or dates to use: start, both, current or end.
 */
namespace sydaNia.MobileLib
{
  public enum ScheduleDateTypes { Start, StartAndEnd, Current, End  }
}
