/*
 * Detail states for schedule entries: four process states first, then five report states.
 */
namespace sydaNia.MobileLib
{
	public enum ScheduleItemDetailTypes
	{
		ProcessNormal,
		ProcessInUnknownState,
		ProcessStartIsBad,
		ProcessFinishIsBad,
		ReportFault,
		ReportFaultPending,
		ReportBriefing,
		ReportBriefingPending,
		ReportChecklist
	}
}
