/*
 * Combinable schedule item flags, where All sets Note, Process, Report and Appointment.
 */
using System;

namespace sydaNia.MobileLib
{
  [Flags]
  public enum ScheduleFilter
  {
    _None = 0,
    Note = 1,
    Process = 2,
    Report = 4,
    Appointment = 8,
    All = Note | Process | Report | Appointment,
  }
}
