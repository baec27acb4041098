/*
 * Keeps a place's type in two forms that stay in step: the PlaceTypes enum and its text form, the
 * enum's integer as a string, with each setter updating the other's field. Adds a search match on
 * Description and a comparison for sorting by description.
 */
using System;

namespace sydaNia.MobileLib.BusinessObjects
{
    public partial class ProjectPlaceItem : BaseItem
    {
        private string _placeTypeFile;
        private PlaceTypes _placeType;

        public string ID_Parent { get; set; }

        public string Description { get; set; }

        public string RowPos { get; set; }

        /// <summary>
        /// _Unknown maps to a null text form; any other value stores its integer, e.g. a member
        /// with value 3 gives "3".
        /// </summary>
        public PlaceTypes PlaceType
        {
            get { return _placeType; }
            set 
            {
                _placeType = value;
                if (value == PlaceTypes._Unknown)
                {
                    _placeTypeFile = null;
                }
                else
                {
                    _placeTypeFile = ((int)value).ToString();
                }
            }
        }

        /// <summary>
        /// Null or empty gives _Unknown; "3" gives (PlaceTypes)3, even if no member has that value;
        /// text that int.Parse rejects, such as "x", is caught and gives _Unknown while the raw
        /// string is kept as given.
        /// </summary>
        internal string PlaceTypeFile
        {
            get { return _placeTypeFile; }
            set 
            {
                _placeTypeFile = value;
                try
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        _placeType = PlaceTypes._Unknown;
                    }
                    else
                    {
                        _placeType = (PlaceTypes)int.Parse(value);
                    }
                }
                catch
                {
                    _placeType = PlaceTypes._Unknown;
                }
            }
        }

        //================================================================================================

        // ====================================================

        public bool ContainsTextWithoutNullCheck(string aSearchText)
        {
            // Only Description is tested; the match itself is decided by BaseItem.ContainsText.
            if (!BaseItem.ContainsText(Description, aSearchText))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Usable with List&lt;ProjectPlaceItem&gt;.Sort; string.Compare orders a null Description
        /// before any string and treats two nulls as equal.
        /// </summary>
        public static Comparison<ProjectPlaceItem> DescriptionComparison = 
            delegate(ProjectPlaceItem x, ProjectPlaceItem y)
            {
                return string.Compare(x.Description, y.Description);
            };

    }
}
