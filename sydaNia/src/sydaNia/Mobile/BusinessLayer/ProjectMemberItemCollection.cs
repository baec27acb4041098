/*
 * Keeps project members in a list and converts them to and from rows of string fields. Column
 * order comes from SingleItemFileStruct.FileStructure on the base class. AddProjectMemberByFields
 * maps each column name onto a property of a new item, and GetProjectMemberFields does the
 * reverse, so both need that structure set first and use the same layout. Lookups by ID ignore
 * case. Reset empties the list and clears the base class's loaded and changed flags.
 */
using System;
using System.Collections.Generic;

using sydaNia.Mobile.API;
using sydaNia.Mobile.BusinessLayer.BusinessObjects;

namespace sydaNia.Mobile.BusinessLayer
{
    public class ProjectMemberItemCollection : BaseItemCollection
    {
        #region Felder
        /// <summary>
        /// Kept in insertion order; nothing here rejects a second item with the same ID.
        /// </summary>
        private List<ProjectMemberItem> m_projectmembers = new List<ProjectMemberItem>();
        #endregion Felder


        #region Eigenschaften
        /// <summary>
        /// Returns the live list, so edits to it change the collection; the setter replaces the
        /// list.
        /// </summary>
        public List<ProjectMemberItem> AllProjectMembers
        {
            get { return m_projectmembers; }
            set { m_projectmembers = value; }
        }

        /// <summary>
        /// Builds a new list on each call, in member order; the "?" and '|' arguments are passed on
        /// to GetAddressText unchanged.
        /// </summary>
        public List<String> AllProjectMemberNames
        {
            get { return m_projectmembers.ConvertAll<String>(delegate(ProjectMemberItem pjMI)
                 {
                     return pjMI.GetAddressText(AddressViewTypes.AddressPerson_AddressName, "?", '|');
                 }); }
        }

        public Boolean HasProjectMembers
        {
            get { return (m_projectmembers.Count > 0); }
        }
        #endregion Eigenschaften


        #region Methoden
        /// <summary>
        /// TrimExcess after Clear releases the list's spare capacity.
        /// </summary>
        public void Reset()
        {
            m_projectmembers.Clear();
            m_projectmembers.TrimExcess();

            this.DataLoaded = false;
            this.HasChanges = false;
        }

        /// <summary>
        /// Compares IDs ignoring case and returns the first match if several share an ID, or null
        /// if none matches or the search throws.
        /// </summary>
        public ProjectMemberItem GetProjectMemberByID(String aID)
        {
            try
            {
                return m_projectmembers.Find(delegate(ProjectMemberItem pjMI)
                {
                    return String.Compare(pjMI.ID, aID, true) == 0;
                });
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the new item and sets result to true only when the structure is set, the row has
        /// exactly one value per column and BaseItem.IsValid accepts the item. Otherwise it returns
        /// null, result stays false and nothing is added. Example: 8 columns with 7 values is
        /// rejected. A null aFieldData throws once the structure is set.
        /// </summary>
        public ProjectMemberItem AddProjectMemberByFields(String[] aFieldData, out Boolean result)
        {
            result = false;
            ProjectMemberItem projMI = null;

            if (SingleItemFileStruct != null)
            {
                if (aFieldData.Length == SingleItemFileStruct.FileStructure.Length)
                {
                    // Created without an ID; the GUID_ID column supplies it below.
                    projMI = new ProjectMemberItem((String)null);

                    for (Int32 i = 0; i < SingleItemFileStruct.FileStructure.Length; i++)
                    {
                        // Unlisted column names are ignored, and properties with no column keep
                        // their defaults.
                        switch (SingleItemFileStruct.FileStructure[i])
                        {
                            case "GUID_ID":
                                projMI.ID = Utility.CheckNullString(aFieldData[i], null);
                                break;
                            case "Address_GUID":
                                projMI.Address_ID = Utility.CheckNullString(aFieldData[i], null);
                                break;
                            case "AddressName":
                                projMI.AddressName = Utility.CheckNullString(aFieldData[i], null);
                                break;
                            case "AddressPerson":
                                projMI.AddressPerson = Utility.CheckNullString(aFieldData[i], null);
                                break;
                            case "Contact_GUID":
                                projMI.Contact_ID = Utility.CheckNullString(aFieldData[i], null);
                                break;
                            case "ContactName":
                                projMI.ContactName = Utility.CheckNullString(aFieldData[i], null);
                                break;
                            case "Function":
                                projMI.Function = Utility.CheckNullString(aFieldData[i], null);
                                break;
                            case "ModifyDate":
                                projMI.SetModifyDate(Utility.CheckNullString(aFieldData[i], null));
                                break;
                        }
                    }

                    // Whether the item is kept is decided by BaseItem.IsValid; a rejected item is
                    // dropped.
                    if (BaseItem.IsValid(projMI))
                    {
                        m_projectmembers.Add(projMI);
                        result = true;
                        return projMI;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns one entry per column in structure order and sets result to true. It returns null
        /// with false when there is no structure or the item is null. Columns with unknown names
        /// stay null, and the item need not belong to this collection.
        /// </summary>
        public String[] GetProjectMemberFields(ProjectMemberItem aPJMI, out Boolean result)
        {
            result = false;
            if (SingleItemFileStruct != null)
            {
                if (aPJMI != null)
                {
                    String[] structRow = new String[SingleItemFileStruct.FileStructure.Length];

                    for (Int32 i = 0; i < SingleItemFileStruct.FileStructure.Length; i++)
                    {
                        switch (SingleItemFileStruct.FileStructure[i])
                        {
                            case "GUID_ID":
                                structRow[i] = aPJMI.ID;
                                break;
                            case "Address_GUID":
                                structRow[i] = aPJMI.Address_ID;
                                break;
                            case "AddressName":
                                structRow[i] = aPJMI.AddressName;
                                break;
                            case "AddressPerson":
                                structRow[i] = aPJMI.AddressPerson;
                                break;
                            case "Contact_GUID":
                                structRow[i] = aPJMI.Contact_ID;
                                break;
                            case "ContactName":
                                structRow[i] = aPJMI.ContactName;
                                break;
                            case "Function":
                                structRow[i] = aPJMI.Function;
                                break;
                            case "ModifyDate":
                                // The only column converted through a helper; the others are
                                // copied as stored strings.
                                structRow[i] = Utility.GetSortableDateTimeString(aPJMI.ModifyDate);
                                break;
                        }
                    }

                    result = true;
                    return structRow;
                }
            }

            return null;
        }
        #endregion Methoden
    }
}
