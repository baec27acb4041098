using System;

namespace sydaNia.MobileLib
{
    /// <summary>
    /// A date to pick: the value (DateTime.MinValue for none), what it belongs to, its caption
    /// and the allowed range (by default unlimited).
    /// </summary>
    public class DateTimePickerInfo
    {
        public DateTimePickerInfo()
        {
            MinDate = DateTime.MinValue;
            MaxDate = DateTime.MaxValue;
        }

        public DateTime DateTime { get; set; }

        /// <summary>No date: DateTime is DateTime.MinValue; setting true clears the date.</summary>
        public bool IsNone
        {
            get { return DateTime == DateTime.MinValue; }
            set
            {
                if (value)
                    DateTime = DateTime.MinValue;
            }
        }

        public DateTimePickerSource Source { get; set; }

        public string DateTimeDescription { get; set; }

        public DateTime MinDate { get; set; }

        public DateTime MaxDate { get; set; }
    }
}
