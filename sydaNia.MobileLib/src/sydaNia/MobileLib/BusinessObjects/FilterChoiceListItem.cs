/*
 * Check-list item carrying a ScheduleCondition alongside the id passed to its base.
 */
using Resco.Controls.CommonControls;

namespace sydaNia.MobileLib.BusinessObjects
{
    public class FilterChoiceListItem : BaseCheckItem
    {
        public ScheduleCondition Condition;

        public FilterChoiceListItem(object id) : base(id) { }
    }
}
