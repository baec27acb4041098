/*
 * Tells which field a date-time picker is editing.
 */
namespace sydaNia.MobileLib
{
  public enum DateTimePickerSource
  {
    ProcessRealStart,
    Report_ToDoFrom,
    Report_ToDo,
    Report_Done,
    Note,
    UDF_Date
  }
}
