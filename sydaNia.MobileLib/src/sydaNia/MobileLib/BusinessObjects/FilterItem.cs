/*
 * FilterItem is a BaseItem with a description, secondary text and type, searched through its
 * Description and sortable by it.
 */
using System;

namespace sydaNia.MobileLib.BusinessObjects
{
    public class FilterItem : BaseItem
    {
        public string Description { get; set; }
        public string SecondaryText { get; set; }
        public string Type { get; set; }

        public FilterItem(string id)
            : base(id)
        {
        }

        public FilterItem(string id, object tag)
            : base(id, tag)
        {
        }

        public bool ContainsTextWithoutNullCheck(string aSearchText)
        {
            return ContainsText(Description, aSearchText);
        }

        /// <summary>
        /// Culture-aware string.Compare orders by Description, and a null Description sorts before
        /// any text; the delegate fits List&lt;FilterItem&gt;.Sort.
        /// </summary>
        public static Comparison<FilterItem> DescriptionComparison = delegate(FilterItem x, FilterItem y)
            {
                return string.Compare(x.Description, y.Description);
            };
    }
}
