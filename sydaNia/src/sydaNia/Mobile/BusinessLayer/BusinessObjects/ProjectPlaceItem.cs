/*
 * Project place entry built on BaseItem that only stores a parent ID string and a description
 * beside the base ID and tag. The parent is referenced by ID alone, so looking up the parent
 * object is left to callers.
 */
namespace sydaNia.Mobile.BusinessLayer.BusinessObjects
{
    #region Klassendefinition

    public class ProjectPlaceItem : BaseItem
    {
        #region Private Deklarationen

        private string m_ID_Parent;
        private string m_Description;

        #endregion

        #region Konstruktoren

        public ProjectPlaceItem(string id) : base(id) { }
        public ProjectPlaceItem(string id, object tag) : base(id, tag) { }
        
        #endregion

        #region Properties

        public string IDParent
        {
            get { return m_ID_Parent; }
            set { m_ID_Parent = value; }
        }
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }
        #endregion
    }

    #endregion
}
