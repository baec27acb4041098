/*
 * Abstract base for selectable option entries. The ID is given at construction, and the two flags,
 * two description objects and option value are plain fields that can be set freely, with no logic
 * linking them.
 */
namespace sydaNia.Mobile
{
    public abstract class BaseOptionItem
    {
        private object _id;
        /// <summary>
        /// Both flags start false, and setting Checked never touches Changed, so code that tracks
        /// edits has to set Changed itself.
        /// </summary>
        private bool _checked = false;
        private bool _changed = false;
        private object _desc;
        private object _descDetail;
        private object _optValue;

        public BaseOptionItem(object id) 
        {
            _id = id;
        }

        public object ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; }
        }

        public bool Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }

        public object Description
        {
            get { return _desc; }
            set { _desc = value; }
        }

        public object DescriptionDetail
        {
            get { return _descDetail; }
            set { _descDetail = value; }
        }

        public object OptionValue
        {
            get { return _optValue; }
            set { _optValue = value; }
        }

        /// <summary>
        /// Returns the name of the OptionValue property as text, so renaming that property also
        /// means changing this string.
        /// </summary>
        public static string OptionValueName
        {
            get { return "OptionValue"; }
        }
    }
}
