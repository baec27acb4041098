/*
 * Value types for user fields: text, number, date or time.
 */
namespace sydaNia.MobileLib
{
  public enum UserFieldTypes { Text, Number, Date, Time }
}
