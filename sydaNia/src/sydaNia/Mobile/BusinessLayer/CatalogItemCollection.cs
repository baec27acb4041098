namespace sydaNia.Mobile.BusinessLayer
{
    using System;
    using System.Collections.Generic;
    using sydaNia.Mobile.BusinessLayer;
    using sydaNia.Mobile.API;
    using sydaNia.Mobile.BusinessLayer.BusinessObjects;

    public class CatalogItemCollection : BaseItemCollection
    {
        private List<CatalogItem> m_Catalogs = new List<CatalogItem>();

        #region Properties
        public List<CatalogItem> AllCatalogs
        {
            get { return m_Catalogs; }
            set { m_Catalogs = value; }
        }
        public List<String> AllCatalogNames
        {
            get
            {
                // The names come out in list order, one per catalog, duplicates and null
                // descriptions included.
                return m_Catalogs.ConvertAll(new Converter<CatalogItem, String>(
                    delegate(CatalogItem CatI) { return CatI.Description; }));
            }
        }
        public bool HasCatalogs
        {
            get { return m_Catalogs.Count > 0; }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Resets the catalog collection
        /// </summary>
        public void Reset()
        {
            m_Catalogs.Clear();
            // TrimExcess releases the capacity left behind by Clear, which matters on a
            // memory-limited device.
            m_Catalogs.TrimExcess();
            DataLoaded = false;
            HasChanges = false;
        }
        /// <summary>
        /// Gets a catalog object by Catalog GUID
        /// </summary>
        /// <param name="aID">The ID to find</param>
        /// <returns>The found Catalog item object or null</returns>
        public CatalogItem GetCatalogByID(String aID)
        {
            try
            {
                return m_Catalogs.Find(new Predicate<CatalogItem>(
                    delegate(CatalogItem CatI)
                    {
                        // A catalog with a null ID throws here, and the catch turns that into a
                        // null result. Find returns the first match, so a duplicate ID shadows the
                        // later entry.
                        return CatI.ID.Equals(aID);
                    })
                    );
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Creates a new catalog by given fields.
        /// </summary>
        /// <param name="aFieldData">The field list containing the catalog fields</param>
        /// <param name="result">True if the catalog was created</param>
        /// <returns>The new catalog if created, otherwise null.</returns>
        public CatalogItem AddCatalogItemByFields(string[] aFieldData, out bool result)
        {
            result = false;
            //The file struct must be set and the file struct length must equal the field length
            if (SingleItemFileStruct != null && aFieldData.Length == SingleItemFileStruct.FileStructure.Length)
            {
                // The item is built with a null ID, so the ID only comes from a GUID_ID column.
                // Without one, IsValid decides whether the item is kept.
                CatalogItem Cat = new CatalogItem(null);
                for (int i = 0; i < SingleItemFileStruct.FileStructure.Length; i++)
                {
                    //The fields are read from fieldlist to correct properties
                    switch (SingleItemFileStruct.FileStructure[i])
                    {
                        // Each value goes through Utility.CheckNullString with null as the
                        // fallback before assignment, and names missing from the switch leave
                        // their property unset. A repeated layout name means the later column
                        // wins.
                        case "GUID_ID": Cat.ID = Utility.CheckNullString(aFieldData[i], null); break;
                        case "GUID_Parent": Cat.IDParent = Utility.CheckNullString(aFieldData[i], null); break;
                        case "Description": Cat.Description = Utility.CheckNullString(aFieldData[i], null); break;
                        case "ModifyDate": Cat.SetModifyDate(Utility.CheckNullString(aFieldData[i], null)); break;
                    }
                }
                //If the catalog is valid, the catalog is added to list of all catalogs.
                if (BusinessObjects.BaseItem.IsValid(Cat))
                {
                    // Loading from rows leaves HasChanges untouched, unlike AddCatalogItem, so
                    // freshly loaded data is not reported as unsaved.
                    m_Catalogs.Add(Cat);
                    //The result is true
                    result = true;
                    //The new catalog is returned
                    return Cat;
                }
            }
            return null;
        }
        /// <summary>
        /// Gets a field list of all properties for the given catalog.
        /// </summary>
        /// <param name="aCatI">The catalog</param>
        /// <param name="result">True if the field list was created</param>
        /// <returns>A field list containing the values of the catalog.</returns>
        public String[] GetCatalogFields(CatalogItem aCatI, out bool result)
        {
            result = false;
            if (SingleItemFileStruct != null && aCatI != null)
            {
                // The array matches the layout length, so a layout name not handled below stays
                // null in the output row.
                String[] Fields = new String[SingleItemFileStruct.FileStructure.Length];
                for (int i = 0; i < SingleItemFileStruct.FileStructure.Length; i++)
                {
                    switch (SingleItemFileStruct.FileStructure[i])
                    {
                        case "GUID_ID": Fields[i] = aCatI.ID; break;
                        case "GUID_Parent": Fields[i] = aCatI.IDParent; break;
                        case "Description": Fields[i] = aCatI.Description; break;
                        // ModifyDate is written in the sortable form from
                        // Utility.GetSortableDateTimeString, while loading passes the raw string
                        // to SetModifyDate. The two directions rely on that setter reading this
                        // format back.
                        case "ModifyDate": Fields[i] = Utility.GetSortableDateTimeString(aCatI.ModifyDate); break;
                    }
                }
                result = true;
                return Fields;
            }
            return null;
        }
        /// <summary>
        /// Adds a new catalog with the given parent Catalog ID and description.
        /// </summary>
        /// <param name="aParentCatalogID">The GUID of the parent catalog</param>
        /// <param name="aDescription">The new items description</param>
        /// <param name="result">If the item was added, true</param>
        /// <returns>The item or null</returns>
        public CatalogItem AddCatalogItem(String aParentCatalogID, String aDescription, out bool result)
        {
            result = false;
            // A fresh compact GUID is created here, and the parent ID is taken as given without
            // checking that it exists in the list.
            CatalogItem Cat = new CatalogItem(Utility.GetNewCompactGUID());
            Cat.IDParent = aParentCatalogID;
            Cat.Description = aDescription;
            Cat.SetModifyDate(DateTime.Now);
            if (BusinessObjects.BaseItem.IsValid(Cat))
            {
                m_Catalogs.Add(Cat);
                // Only successful adds mark the collection dirty. An invalid item leaves both the
                // list and HasChanges unchanged.
                HasChanges = true;
                result = true;
                return Cat;
            }
            return null;
        }
        #endregion
    }
}
