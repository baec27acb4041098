/*
 * Report entry kinds, where faults and briefings each come plain, pending OK or OK.
 */
namespace sydaNia.MobileLib
{
	public enum ReportItemTypes { _Unknown, OK_Entry, Fault, Fault_PendingOK, Fault_OK, Briefing, Briefing_PendingOK, Briefing_OK, Checklist }
}
