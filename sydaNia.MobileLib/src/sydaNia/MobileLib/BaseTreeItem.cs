/*
 * Holds one node of a flat tree as its own id, its parent's id and a display text, linked to other
 * nodes only through those ids.
 */
using System;

namespace sydaNia.MobileLib {
    public class BaseTreeItem
    {
        public BaseTreeItem(string aIDSource,string aIDParent,string aDescription) {
            ID_Source = aIDSource;
            ID_Parent = aIDParent;
            Description = aDescription;
        }

        public string Description { get; set; }
        public string ID_Parent { get; set; }
        public string ID_Source { get; set; }
        public string ID_Reserved { get; set; }

        /// <summary>
        /// Sorts by description, ignoring case.
        /// </summary>
        public static Comparison<BaseTreeItem> DescriptionComparison = delegate(BaseTreeItem x, BaseTreeItem y) { return String.Compare(x.Description, y.Description, true); };

        /// <summary>
        /// A null or empty parent id marks a root node.
        /// </summary>
        public bool IsRootNode { get {
            return String.IsNullOrEmpty(ID_Parent);
        } }
    }
}
