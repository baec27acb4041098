/*
 * Kinds of schedule row, from the Today entry to appointments.
 */
namespace sydaNia.MobileLib
{
  public enum ScheduleItemTypes { Today, Process, Report, Note, Member, Appointment }
}
