/*
 * Holds the object changes and deletions read from a tagged CSV file in two lists, ChangedItems
 * and DeletedItems. LoadFromFile first clears both lists and has CSVFile parse the file. It then
 * passes each data row of a ChangedObject or DeletedObject table to the matching Add...ByFields
 * method, which maps columns to item fields by header name. Loading stops at the first rejected
 * row, and rows read before it stay in the lists. Callers then read the lists, or query deleted
 * items by type through GetDeletedItemsByType, whose types come from
 * BusinessItemTypeFromTableName.
 */
using System;
using System.Collections.Generic;
using sydaNia.MobileLib.Data;

namespace sydaNia.MobileLib.BusinessObjects
{
    public class ObjectChangeCollection
    {
        /// <summary>
        /// Public, so callers can also change these lists directly; the Add...ByFields methods
        /// append to them and Reset empties them.
        /// </summary>
        public List<ObjectChangedItem> ChangedItems = new List<ObjectChangedItem>();
        public List<ObjectDeletedItem> DeletedItems = new List<ObjectDeletedItem>();

        public bool HasChangedItems
        {
            get { return ChangedItems.Count > 0; }
        }

        public bool HasDeletedItems
        {
            get { return DeletedItems.Count > 0; }
        }

        /// <summary>
        /// LoadFromFile calls this first, so each load replaces earlier results instead of adding
        /// to them.
        /// </summary>
        public void Reset()
        {
            ChangedItems.Clear();
            DeletedItems.Clear();
        }

        /// <summary>
        /// Returns a new list of the deleted items whose SourceType equals aType, or an empty list
        /// when none match. The catch turns any exception into null, so callers must handle both
        /// null and empty results.
        /// </summary>
        public List<ObjectDeletedItem> GetDeletedItemsByType(BusinessItemTypes aType)
        {
            try
            {
                return DeletedItems.FindAll(delI => delI.SourceType == aType);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Matches table names exactly and case-sensitively; any other name, null included, yields
        /// _Unknown.
        /// </summary>
        public static BusinessItemTypes BusinessItemTypeFromTableName(string aTableName)
        {
            switch (aTableName)
            {
                case "Catalog":
                    return BusinessItemTypes.Catalog;
                case "Media":
                    return BusinessItemTypes.ProjectMedia;
                case "Address":
                    return BusinessItemTypes.Catalog;
                case "Project":
                    return BusinessItemTypes.Project;
                case "ProjectPlaces":
                    return BusinessItemTypes.ProjectPlace;
                case "Protocol":
                    return BusinessItemTypes.Protocol;
                case "ProtocolReport":
                    return BusinessItemTypes.ProtocolReport;
                case "ProjectMember":
                    return BusinessItemTypes.ProjectMember;
                case "ProjectCompany":
                    return BusinessItemTypes.ProjectProcess;
                default:
                    return BusinessItemTypes._Unknown;
            }
        }

        // Validation-Results by Loading-Method
        public bool LoadFromFile(string aFilePath, out string errorInfo)
        {
            // Stays null when loading succeeds.
            errorInfo = null;

            // Also receives the result of each add call; it becomes true for the whole load only
            // after every table has been processed.
            bool boSuccess = false;

            // before really adding results - reset internal collection!
            this.Reset();

            try
            {
                if (System.IO.File.Exists(aFilePath))
                {
                    TagCSVParseData lTagCSVData = CSVFile.ParseDataFromTagCSV(aFilePath, FileDataTypes.ObjectChanges, BusinessItemTypes._Unknown,
                        LoadTypes._Unknown, FileLoadStructure.FileTag);

                    // A null parse result, or one without loaded tables, is reported through the
                    // else branch as an unreadable file.
                    if (lTagCSVData != null && lTagCSVData.HasLoadedTables)
                    {
                        foreach (TagCSVParseDataTable lTable in lTagCSVData.Tables)
                        {
                            // Tables of any other type are skipped by the continue.
                            switch (lTable.TableCheck.BusinessItemType)
                            {
                                case BusinessItemTypes.DeletedObject:
                                    foreach (string[] data in lTable.TableData)
                                    {
                                        this.AddObjectDeletedItemByFields(lTable.TableCheck.FieldStructure, data, out boSuccess);

                                        // Stops at the first rejected row. The message names the
                                        // file and lists the row's values joined with semicolons.
                                        if (!boSuccess)
                                        {
                                            errorInfo = String.Format("Die Daten aus\r\n{0}\r\nkönnen nicht geladen werden!\r\nHinweis: Datensatz [{1}]\r\nungültig?",
                                                aFilePath, data != null ? String.Join(";", data) : null);
                                            return false;
                                        }
                                    }
                                    break;
                                case BusinessItemTypes.ChangedObject:
                                    foreach (string[] data in lTable.TableData)
                                    {
                                        this.AddObjectChangedItemByFields(lTable.TableCheck.FieldStructure, data, out boSuccess);

                                        if (!boSuccess)
                                        {
                                            errorInfo = String.Format("Die Daten aus\r\n{0}\r\nkönnen nicht geladen werden!\r\nHinweis: Datensatz [{1}]\r\nungültig?",
                                                aFilePath, data != null ? String.Join(";", data) : null);
                                            return false;
                                        }
                                    }
                                    break;
                                default:
                                    continue;
                            }
                        }

                        // Reached only when every row was accepted; a file without change or
                        // deletion tables also succeeds, with empty lists.
                        boSuccess = true;

                    }
                    else
                    {
                        errorInfo = String.Format("Objektänderungen aus\r\n{0}\r\nkönnen nicht geladen werden!", aFilePath);
                    }
                }
                else
                {
                    errorInfo = String.Format("Objektänderungen können nicht geladen werden!\r\nHinweis: Datei '{0}'\r\nnicht gefunden!", aFilePath);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from parsing or adding are turned into a message, and the method
                // returns false; items added before the exception stay in the lists.
                errorInfo = "Schwerer Fehler beim Laden der Objektänderungen:\r\n" + ex.Message;
            }

            return boSuccess;
        }

        /// <summary>
        /// Builds one ObjectDeletedItem from a row by pairing each header in aFieldStructure with
        /// the value at the same index. Unknown headers are ignored, and missing headers leave
        /// those fields at their defaults. A null header array or a length mismatch rejects the
        /// row, with result false and a null return. Example: headers [TableName, Object_GUID] with
        /// row [Media, x] give SourceType ProjectMedia and Object_GUID x.
        /// </summary>
        public ObjectDeletedItem AddObjectDeletedItemByFields(string[] aFieldStructure, string[] aFieldData, out bool result)
        {
            result = false;

            if (aFieldStructure != null && aFieldData.Length == aFieldStructure.Length)
            {
                ObjectDeletedItem tempDeletedItem = new ObjectDeletedItem();
                for (int i = 0; i < aFieldStructure.Length; ++i)
                {
                    switch (aFieldStructure[i])
                    {
                        case "TableName":
                            // The table name is converted to a type rather than stored, so an
                            // unlisted name becomes _Unknown.
                            tempDeletedItem.SourceType = ObjectChangeCollection.BusinessItemTypeFromTableName(aFieldData[i]);
                            break;
                        case "Project_GUID":
                            tempDeletedItem.Project_GUID = aFieldData[i];
                            break;
                        case "Object_GUID":
                            tempDeletedItem.Object_GUID = aFieldData[i];
                            break;
                        case "Object_Path":
                            tempDeletedItem.Object_Path = aFieldData[i];
                            break;
                    }
                }

                // The item is added only after all columns have been read, so a rejected row adds
                // nothing.
                this.DeletedItems.Add(tempDeletedItem);
                result = true;
                return tempDeletedItem;
            }

            return null;
        }

        /// <summary>
        /// Uses the same header-to-index pairing and rejection rules as the deleted-item method,
        /// but reads only Project_GUID and State; all other columns are ignored.
        /// </summary>
        public ObjectChangedItem AddObjectChangedItemByFields(string[] aFieldStructure, string[] aFieldData, out bool result)
        {
            result = false;

            if (aFieldStructure != null && aFieldData.Length == aFieldStructure.Length)
            {
                ObjectChangedItem tempChangedItem = new ObjectChangedItem();
                for (int i = 0; i < aFieldStructure.Length; ++i)
                {
                    switch (aFieldStructure[i])
                    {
                        case "Project_GUID":
                            tempChangedItem.Project_GUID = aFieldData[i];
                            break;
                        case "State":
                            tempChangedItem.State = aFieldData[i];
                            break;
                    }
                }

                this.ChangedItems.Add(tempChangedItem);
                result = true;
                return tempChangedItem;
            }

            return null;
        }
    }
}
