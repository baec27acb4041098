/*
 * Check-list item that adds a FilterTypes value and a filter string to its base id.
 */
using System;

using Resco.Controls.CommonControls;

namespace sydaNia.MobileLib.BusinessObjects
{
    public class FilterCheckListItem : BaseCheckItem
    {
        public FilterTypes FilterType;
        public String Filter;

        public FilterCheckListItem(object id) : base(id) { }
    }
}
