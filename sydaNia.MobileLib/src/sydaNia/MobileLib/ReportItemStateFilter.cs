/*
 * Report filter choices, where All is 0, the default.
 */
namespace sydaNia.MobileLib {
	public enum ReportItemStateFilter { All, Faults_Briefings, Faults, Briefings, Next }
}
