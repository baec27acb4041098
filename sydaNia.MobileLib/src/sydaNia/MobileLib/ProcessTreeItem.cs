/*
 * Tree item built from a source id, a parent id and a description, which may also carry its
 * ProjectProcessItem; IsSourceNode is true exactly when one is attached.
 */
using System;
using System.Windows.Forms;


using sydaNia.MobileLib.BusinessObjects;


namespace sydaNia.MobileLib
{
    public class ProcessTreeItem : BaseTreeItem
    {
        public ProjectProcessItem SourcePJPI;

        public ProcessTreeItem(String aIDSource, String aIDParent, String aDescription) : base(aIDSource,aIDParent,aDescription)
        {
        }

        public bool IsSourceNode
        {
            get { return !(this.SourcePJPI == null); }
        }
    }
}
