/*
 * Plain holder for one changed-object entry: a project id and a state.
 */
using System;

namespace sydaNia.MobileLib.BusinessObjects
{
    public class ObjectChangedItem
    {

        public String Project_GUID { get; set; }

        public String State { get; set; }

    }
}
