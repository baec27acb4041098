/*
 * Keeps the project members read from a tag-format CSV file in one list and offers queries over
 * it. LoadFromFile empties the list, has CSVFile parse the file, can take the file's column layout
 * as SingleItemFileStruct, and then turns each row into an item through AddProjectMemberByFields.
 * Loading stops at the first row that is rejected. Every query helper reads Items live with no
 * caching. AcceptChanges and HasChanges work only on the DirtyState and IsDirty of the items.
 */
using System;
using System.Collections.Generic;
using sydaNia.MobileLib.Data;
using System.IO;

namespace sydaNia.MobileLib.BusinessObjects
{
    /// <summary>
    /// Collection des BO's ProjektmemberBO
    /// </summary>
    public class ProjectMemberItemCollection : BaseItemCollection
    {
        
        #region public properties

        #region data

        /// <summary>
        /// A public list that callers may change directly, so every helper below rebuilds its
        /// answer from the current contents on each call.
        /// </summary>
        public List<ProjectMemberItem> Items = new List<ProjectMemberItem>();



        #endregion data



        #region helpers

        /// <summary>
        /// Builds a new list on every read, with one display string per item in Items order.
        /// </summary>
        public List<string> AllProjectMemberNames
        {
            // Anzeige nur Nachname und Firma
            get { return Items.ConvertAll<string>(delegate(ProjectMemberItem pjMI) { return pjMI.GetAddressText(AddressViewTypes.AddressPerson_AddressName, "?", '|'); }); }
        }


        /// <summary>
        /// Items vom Typ Owner (Personalveranwortliche) der Baumstruktur holen
        /// </summary>
        public List<ProjectMemberItem> Owners
        {
            // An exact, case-sensitive match on ObjType, returned as a new list. An item typed
            // "owner" would not be included.
            get { return Items.FindAll(delegate(ProjectMemberItem pjMI) { return pjMI.ObjType == "OWNER"; }); }
        }

        public bool HasProjectMembers
        {
            get
            {
                return (Items.Count > 0) ? true : false;
            }
        }





        #endregion helpers


        #endregion properties


        #region Methods


        #region data


        /// <summary>
        /// Clearing DataLoaded here means a load that fails part way leaves the flag false.
        /// TrimExcess also gives back the list's spare capacity.
        /// </summary>
        public void Reset()
        {
            this.Items.Clear();
            this.Items.TrimExcess();

            this.DataLoaded = false;
        }

        /// <summary>
        /// Returns the first item whose ID equals aID, or null if there is none. A null aID matches
        /// an item whose ID is null.
        /// </summary>
        public ProjectMemberItem GetProjectMemberByID(string aID)
        {
            try
            {
                return Items.Find(delegate(ProjectMemberItem pjMI) { return pjMI.ID == aID; });
            }
            catch
            {
                return null;
            }
        }




        #endregion data


        #endregion



        #region file methods

        /// <summary>
        /// Lade ProjektmemberItems aus .tag-Datei
        /// </summary>
        /// <param name="aFilePath">Dateispeicherort der Tag-Datei</param>
        /// <param name="aSetFileStructure">übersteuert TagFileStruct über Dateiheader:
        ///                                 true-  FileStrukt wird erstellt
        ///                                 false- FileStrukt muss existieren</param>
        public bool LoadFromFile(string aFilePath, bool aSetFileStructure, out string errorInfo)
        {
            // Stays null on success. Every failure path below sets a German message.
            errorInfo = null;

            bool result = false;

            // collection leeren
            this.Reset();


            // Any exception from parsing or building items is turned into a false result plus a
            // message, not passed on.
            try
            {
                if (System.IO.File.Exists(aFilePath))
                {
                    TagCSVParseData tagFileAllData = CSVFile.ParseDataFromTagCSV(aFilePath, FileDataTypes.ProjectMember, BusinessItemTypes._Unknown, LoadTypes._Unknown, FileLoadStructure.FileTag);

                    if (tagFileAllData != null && tagFileAllData.HasLoadedTables)
                    {
                        // get extracted member data
                        TagCSVParseDataTable parsedTable = tagFileAllData.GetTableData(BusinessItemTypes.ProjectMember);
                        if (parsedTable != null)
                        {
                            // When aSetFileStructure is false, the existing SingleItemFileStruct
                            // is kept unchanged.
                            if (aSetFileStructure)
                                this.SingleItemFileStruct = new TagFileStructInfo(parsedTable.TableCheck.TableName, parsedTable.TableCheck.FieldStructure);

                            // extend projekt- data collection by technology object
                            foreach (string[] fieldDataEx in parsedTable.TableData)
                            {
                                // On a rejected row the method returns at once. Rows added before
                                // it stay in Items, and DataLoaded stays false from Reset.
                                this.AddProjectMemberByFields(parsedTable.TableCheck.FieldStructure, fieldDataEx, out result);
                                if (!result)
                                {
                                    errorInfo = String.Format("Die Daten aus\r\n{0}\r\nkönnen nicht geladen werden!\r\nHinweis: Datensatz [{1}]\r\nungültig?", aFilePath, fieldDataEx);
                                    return false;
                                }
                            
                            }
                            // A table with no rows also reaches this line, so DataLoaded is true
                            // while Items is empty.
                            DataLoaded = true;
                            result = true;

                        }
                        else
                        {
                            // In this branch result is still false from its initial value.
                            errorInfo = String.Format("Keine Daten vom Typ {0} gefunden!", BusinessItemTypes.ProjectMember);
                        }
                    }
                    else
                    {
                        result = false;

                        errorInfo = String.Format("Projektbeteiligte aus\r\n{0}\r\nkönnen nicht geladen werden!", aFilePath);
                    }
                }
                else
                {
                    result = false;

                    errorInfo = String.Format("Projektbeteiligte können nicht geladen werden!\r\nHinweis: Datei '{0}'\r\nnicht gefunden!", aFilePath);
                }
            }
            catch (Exception ex)
            {
                result = false;
                errorInfo = "Schwerer Fehler beim Laden der Projektbeteiligten:\r\n" + ex.Message;
            }

            return result;
        }



        #endregion file methods 

        



        #region biz

        /// <summary>
        /// Fields are matched by column name, so the column order in the file does not matter.
        /// Unknown columns are skipped, and columns that are absent leave the item's defaults. If
        /// the row length differs from the header length, the method returns null with result
        /// false.
        /// </summary>
        public ProjectMemberItem AddProjectMemberByFields(string[] aFieldStructure, string[] aFieldData, out bool result)
        {
            result = false;

            if (aFieldStructure != null)
            {
                if (aFieldData.Length == aFieldStructure.Length)
                {
                    ProjectMemberItem pJMI = new ProjectMemberItem(null);

                    for (int i = 0; i < aFieldStructure.Length; i++)
                    {
                        switch (aFieldStructure[i])
                        {
                            case "GUID_ID":
                                // Only the two GUID columns go through Utility.CheckNullString.
                                // The other text columns are stored exactly as read.
                                pJMI.ID = Utility.CheckNullString(aFieldData[i], null);
                                break;
                            case "Address_GUID":
                                pJMI.Address_ID = Utility.CheckNullString(aFieldData[i], null);
                                break;
                            case "AddressName":
                                pJMI.AddressName = aFieldData[i];
                                break;
                            case "AddressPerson":
                                pJMI.AddressPerson = aFieldData[i];
                                break;
                            case "Contact_GUID":
                                pJMI.Contact_ID = aFieldData[i];
                                break;
                            case "ContactName":
                                pJMI.ContactName = aFieldData[i];
                                break;
                            case "Function":
                                pJMI.Function = aFieldData[i];
                                break;
                            case "ObjType":
                                pJMI.ObjType = aFieldData[i];
                                break;
                            case "ModifyDate":
                                pJMI.SetModifyDate(aFieldData[i]);
                                break;
                            default:
                                break;
                        }
                    }


                    // Add if valid
                    if (BaseItem.IsValid(pJMI))
                    {
                        // Only items that pass BaseItem.IsValid are added. Otherwise the method
                        // returns null with result false, which LoadFromFile treats as a bad row.
                        this.Items.Add(pJMI);
                        result = true;
                        return pJMI;
                    }
                }
            }

            return null;
        }







        #endregion biz



        #region BaseItemCollection overrides

        /// <summary>
        /// reset Dirty state of each item
        /// </summary>
        public override void AcceptChanges()
        {
            // Marks every item Unchanged. The list contents are not touched.
            this.Items.ForEach(delegate(ProjectMemberItem pjMI) { pjMI.DirtyState = DirtyStates.Unchanged; });
        }

        /// <summary>
        /// check if any item of this collection is dirty
        /// </summary>
        public override bool HasChanges()
        {
            // changes rejected?
            if (Items.TrueForAll(delegate(ProjectMemberItem pjMI) { return !pjMI.IsDirty; }))
            {
                // An empty list also returns false here, because TrueForAll is true when there are
                // no items.
                return false;
            }

            return true;
        }

        #endregion  BaseItemCollection overrides




    }

}
