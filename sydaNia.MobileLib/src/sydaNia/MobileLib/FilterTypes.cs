/*
 * Chooses which filter applies: Media, ScheduleFilter or ScheduleCondition.
 */
namespace sydaNia.MobileLib
{
	public enum FilterTypes { Media, ScheduleFilter, ScheduleCondition }
}
