/*
 * A catalog entry built on BaseItem, with a parent link, a description and a row position; its
 * text search looks only at Description. The file also holds a current/default option pair and an
 * abstract base for check items that carry an internal ID and a visible description.
 */
using Microsoft.Win32;

namespace sydaNia.MobileLib.BusinessObjects
{
    public class CatalogItem : BaseItem
    {
        #region properties

        public string ID_Parent { get; set; }
        public string Description { get; set; }
        public string RowPos { get; set; }

        #endregion

        #region construction

        public CatalogItem(string id) : base(id) { }

        public CatalogItem(string id, object tag) : base(id, tag) { }

        #endregion

        /// <summary>
        /// Returns exactly what ContainsText gives for Description; ID_Parent and RowPos are not
        /// searched.
        /// </summary>
        public bool ContainsTextWithoutNullCheck(string aSearchText)
        {
            if (!ContainsText(Description, aSearchText))
                return false;

            return true;
        }
    }

    public class OptionState
    {
        public bool       Checked;
        public object     OptionValue;
    }
    
    public abstract class BaseCheckItem
    {
        public object     ID;            // der Wert, der intern benutzt wird
        public string     Description;   // der in der ComboBox sichtbare Wert
        
        /// <summary>
        /// Value and DefaultValue each get their own OptionState instance, so changing one never
        /// changes the other.
        /// </summary>
        public OptionState Value = new OptionState();
        public OptionState DefaultValue = new OptionState();
        
        public string     DescriptionDetail;
        public bool Changed;

        protected BaseCheckItem(object id) { ID = id; }
    }
}
