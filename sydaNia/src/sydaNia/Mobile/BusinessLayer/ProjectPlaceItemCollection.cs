/*
 * Holds the project places and converts between an item and a row of string fields whose column
 * order comes from SingleItemFileStruct.FileStructure. AddProjectPlaceByFields reads each named
 * column into a new item, and GetProjectPlaceFields writes the same names back at the same
 * positions. AddProjectPlace creates a place with a fresh compact GUID and the current time and
 * marks the collection changed. Reset empties the list and clears both the loaded and changed
 * flags. In both add paths, items are appended only when BaseItem.IsValid accepts them.
 */
using System;
using System.Collections.Generic;

using sydaNia.Mobile.API;
using sydaNia.Mobile.BusinessLayer.BusinessObjects;

namespace sydaNia.Mobile.BusinessLayer
{
    /// <summary>
    /// Auflistung von ProjectPlaceItems.
    /// </summary>
    public class ProjectPlaceItemCollection : BaseItemCollection
    {
        /// <summary>
        /// Liste der Datensätze.
        /// </summary>
        private List<ProjectPlaceItem> m_projectPlaces = new List<ProjectPlaceItem>();


        /// <summary>
        /// Liste der Datensätze.
        /// </summary>
        public List<ProjectPlaceItem> AllProjectPlaces
        {
            get { return m_projectPlaces; }
            // The assigned list is used by reference, so every later lookup, name list and count
            // reads that same instance.
            set { m_projectPlaces = value; }
        }

        /// <summary>
        /// Liste der Bezeichnungen der Datensätze.
        /// </summary>
        public List<string> AllProjectPlaceNames
        {
            // A new list is built on each read in item order, so editing it leaves the items
            // unchanged.
            get { return m_projectPlaces.ConvertAll<string>(pjPlI => pjPlI.Description); }
        }
        /// <summary>
        /// Gibt an, ob ProjectPlaces vorhanden sind.
        /// </summary>
        public bool HasProjectPlaces
        {
            get { return m_projectPlaces.Count > 0; }
        }

        /// <summary>
        /// Setzt die Auflistung zurück.
        /// </summary>
        public void Reset()
        {
            m_projectPlaces.Clear();
            // After Clear the count is zero, so TrimExcess shrinks the backing capacity to zero as
            // well.
            m_projectPlaces.TrimExcess();

            DataLoaded = false;
            HasChanges = false;
        }


        /// <summary>
        /// Ermittelt einen ProjectPlaceItem anhand seiner ID.
        /// </summary>
        /// <param name="aID">ID.</param>
        /// <returns>Gefundenes ProjectPlaceItem.</returns>
        public ProjectPlaceItem GetProjectPlaceByID(string aID)
        {
            try
            {
                // Find returns the first item whose ID equals aID, or null when none matches; the
                // catch also turns an exception, such as an item with a null ID, into null.
                return m_projectPlaces.Find(pjPlI => pjPlI.ID.Equals(aID));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Fügt einen ProjectPlaceItem anhand eines String-Feldes hinzu.
        /// </summary>
        /// <param name="aFieldData">String-Feld.</param>
        /// <param name="result">Rechenergebnis.</param>
        /// <returns>Gefundenes ProjectPlaceItem.</returns>
        public ProjectPlaceItem AddProjectPlaceByFields(string[] aFieldData, out bool result)
        {
            result = false;
            // The row must hold exactly one value per structure column; a missing structure or a
            // mismatched length returns null with result false.
            if (SingleItemFileStruct != null && aFieldData.Length == SingleItemFileStruct.FileStructure.Length)
            {
                // The ID starts as null so that the GUID_ID column, when present, supplies it.
                ProjectPlaceItem pjPlI = new ProjectPlaceItem(null);
                for (int i = 0; i < SingleItemFileStruct.FileStructure.Length; i++)
                {
                    // Column names not listed below are skipped, which leaves that property at its
                    // default.
                    switch (SingleItemFileStruct.FileStructure[i])
                    {
                        case "GUID_ID":
                            pjPlI.ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "GUID_Parent":
                            pjPlI.IDParent = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Description":
                            pjPlI.Description = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "ModifyDate":
                            pjPlI.SetModifyDate(Utility.CheckNullString(aFieldData[i], null));
                            break;
                    }
                }

                // Only an item that passes IsValid is appended. Unlike AddProjectPlace, this path
                // does not set HasChanges.
                if (BaseItem.IsValid(pjPlI))
                {
                    m_projectPlaces.Add(pjPlI);
                    result = true;
                    return pjPlI;
                }
            }
            return null;
        }

        /// <summary>
        /// Wandelt die Werte des ProjectPlaceItems in ein String-Feld um.
        /// </summary>
        /// <param name="aPJPlI">anzuwendes ProjectPlaceItem.</param>
        /// <param name="result">Rechenergebnis.</param>
        /// <returns>Ergebnis-String-Feld.</returns>
        public string[] GetProjectPlaceFields(ProjectPlaceItem aPJPlI, out bool result)
        {
            result = false;
            if (SingleItemFileStruct != null && aPJPlI != null)
            {
                // The array has one entry per structure column, so a column name that matches no
                // case stays null at its position.
                string[] retArray = new string[SingleItemFileStruct.FileStructure.Length];
                for (int i = 0; i < SingleItemFileStruct.FileStructure.Length; i++)
                {
                    switch (SingleItemFileStruct.FileStructure[i])
                    {
                        case "GUID_ID":
                            retArray[i] = aPJPlI.ID;
                            break;
                        case "GUID_Parent":
                            retArray[i] = aPJPlI.IDParent;
                            break;
                        case "Description":
                            retArray[i] = aPJPlI.Description;
                            break;

                        case "ModifyDate":
                            // ModifyDate is the only column that is converted, through the
                            // sortable date-time helper; the other columns are copied as they are.
                            retArray[i] = Utility.GetSortableDateTimeString(aPJPlI.ModifyDate);
                            break;
                    }
                }
                // result is true whenever both the structure and the item are present, however
                // many column names matched.
                result = true;
                return retArray;
            }
            return null;
        }

        /// <summary>
        /// Fügt einen neuen ProjectPlace anhand von zwei String-Feldern hinzu.
        /// </summary>
        /// <param name="aParentPlaceID">ID des übergeordneten ProjectPlace.</param>
        /// <param name="aDescription">Bezeichnung des zu erstellenden ProjectPlace.</param>
        /// <param name="result">Rechenergebnis.</param>
        /// <returns>Gefundenes ProjectPlaceItem.</returns>
        public ProjectPlaceItem AddProjectPlace(string aParentPlaceID, string aDescription, out bool result)
        {
            result = false;

            // A fresh compact GUID gives the new place its ID. aParentPlaceID is stored without
            // any check against the existing places.
            ProjectPlaceItem newPJPlI = new ProjectPlaceItem(Utility.GetNewCompactGUID());
            newPJPlI.IDParent = aParentPlaceID;
            newPJPlI.Description = aDescription;
            newPJPlI.SetModifyDate(DateTime.Now);

            if (BaseItem.IsValid(newPJPlI))
            {
                m_projectPlaces.Add(newPJPlI);
                // HasChanges is set only after a valid item has been appended; a rejected item
                // leaves the list and both flags unchanged.
                HasChanges = true;
                result = true;
                return newPJPlI;
            }
            return null;
        }
    }
}
