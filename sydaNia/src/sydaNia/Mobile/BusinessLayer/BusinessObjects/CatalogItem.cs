/*
 * Catalog entry built on BaseItem, storing a parent ID and a description beside the ID and
 * optional tag passed to the base constructors. The parent is held only as an ID string, not an
 * object reference, so finding the parent entry is up to the caller.
 */
namespace sydaNia.Mobile.BusinessLayer.BusinessObjects
{
    #region Klassendefinition

    public class CatalogItem : BaseItem
    {
        #region Private Deklarationen

        private string m_ID_Parent;
        private string m_Description;

        #endregion

        #region Konstruktoren

        public CatalogItem(string id) : base(id) { }
        public CatalogItem(string id, object tag) : base(id, tag) { }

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
