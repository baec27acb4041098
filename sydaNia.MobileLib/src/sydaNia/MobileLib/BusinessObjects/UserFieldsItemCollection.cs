/*
 * Holds an in-memory list of UserFieldsItem records and moves them to and from a tag-structured
 * CSV file. LoadFromFile clears the list and parses the file. It maps each record by column name
 * through AddUserFieldDataByFields and, when asked, keeps the file's column layout in
 * SingleItemFileStruct. SaveToFile needs that layout and writes a section header, one
 * 'þ'-separated line per item built by GetUserFieldDataFields, and a section end. Items also enter
 * through AddNewUserFieldData and Merge, each of which adds only items that BaseItem.IsValid
 * accepts, while HasChanges reads the items' dirty state and AcceptChanges clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using sydaNia.MobileLib.Data;

namespace sydaNia.MobileLib.BusinessObjects
{
    public class UserFieldsItemCollection : BaseItemCollection
    {
        /// <summary>
        /// Backing list. Reset replaces it with a new list rather than clearing it, so a reference
        /// obtained earlier from Items keeps the old entries.
        /// </summary>
        private List<UserFieldsItem> m_Items = new List<UserFieldsItem>();
        /// <summary>
        /// Returns the live list, so callers that add or remove through it change the collection
        /// directly and bypass the validity checks of the add methods.
        /// </summary>
        public List<UserFieldsItem> Items { get { return m_Items; } }
        /// <summary>
        /// True as soon as one item is present, whether it came from a file, AddNewUserFieldData or
        /// Merge.
        /// </summary>
        public bool HasUserFieldData { get { return m_Items.Count > 0; } }

        /// <summary>
        /// Empties the collection and marks it as not loaded; LoadFromFile calls it first, so every
        /// load starts from an empty list.
        /// </summary>
        public void Reset()
        {
            m_Items = new List<UserFieldsItem>();
            DataLoaded = false;
        }
        /// <summary>
        /// Linear search with case-sensitive string equality on both owner ID and owner table;
        /// returns the first match, or null when none matches.
        /// </summary>
        public UserFieldsItem GetUserFieldData(string aOwnerID, string aOwnerTable)
        {
            return m_Items.Find(ufI => ufI.Owner_ID == aOwnerID && ufI.OwnerTable == aOwnerTable);
        }
        /// <summary>
        /// Static variant that searches any list passed in by ID and returns the first match or
        /// null.
        /// </summary>
        public static UserFieldsItem GetUserFieldsItemByID(List<UserFieldsItem> aUserFieldsItems, string aID)
        {
            return aUserFieldsItems.Find(ufI => ufI.ID == aID);
        }
        public UserFieldsItem GetUserFieldsItemByID(string aID)
        {
            return m_Items.Find(ufI => ufI.ID == aID);
        }

        /// <summary>
        /// Returns true only when the file exists, contains a UserFields table and every record in
        /// it is accepted; otherwise errorInfo holds a German message. aSetFileStructure decides
        /// whether the file's table name and column list replace SingleItemFileStruct; with false,
        /// the layout set earlier is kept for SaveToFile.
        /// </summary>
        public bool LoadFromFile(string aFilePath, bool aSetFileStructure, out string errorInfo)
        {
            errorInfo = null;
            bool bResult = false;
            // Clears earlier items, so the list reflects this file only.
            Reset();

            #region try load user field data from file
            try
            {
                if (System.IO.File.Exists(aFilePath))
                {
                    TagCSVParseData lCSVData = CSVFile.ParseDataFromTagCSV(aFilePath, FileDataTypes.UserFields, BusinessItemTypes._Unknown, LoadTypes._Unknown, FileLoadStructure.FileTag);
                    // A null parse result, or one with no loaded tables, is reported as an
                    // unloadable file.
                    if (lCSVData != null && lCSVData.HasLoadedTables)
                    {
                        TagCSVParseDataTable lParseTable = lCSVData.GetTableData(BusinessItemTypes.UserFields);
                        if (lParseTable != null)
                        {
                            if (aSetFileStructure)
                            {
                                // Keeps the column order of the loaded file, so a later SaveToFile
                                // writes the same layout.
                                SingleItemFileStruct = new TagFileStructInfo(lParseTable.TableCheck.TableName, lParseTable.TableCheck.FieldStructure);
                            }
                            foreach (string[] lRecordFields in lParseTable.TableData)
                            {
                                #region check and parse data
                                // Each record is mapped by the table's column names, and bResult
                                // doubles as the per-record success flag.
                                AddUserFieldDataByFields(lParseTable.TableCheck.FieldStructure, lRecordFields, out bResult);
                                if (!bResult)
                                {
                                    // The first rejected record stops the load: records accepted
                                    // before it stay in the list and DataLoaded stays false.
                                    errorInfo = string.Format("Die Daten aus\r\n{0}\r\nkönnen nicht geladen werden!\r\nHinweis: Datensatz [{1}]\r\nungültig?",
                                        aFilePath, lRecordFields);
                                    return false;
                                }
                                #endregion
                            }
                            // Set only after every record has passed.
                            DataLoaded = true;
                            bResult = true;
                        }
                        else
                        {
                            errorInfo = string.Format("Keine Daten vom Typ {0} gefunden!", BusinessItemTypes.UserFields);
                        }
                    }
                    else
                    {
                        errorInfo = string.Format("Zusatzinfos aus\r\n{0}\r\nkönnen nicht geladen werden!", aFilePath);
                    }

                }
                else
                {
                    errorInfo = string.Format("Zusatzinfos können nicht geladen werden!\r\nHinweis: Datei '{0}'\r\nnicht gefunden!", aFilePath);
                }
            }
            catch (Exception e)
            {
                // Exceptions from the parser or from record mapping are reported through errorInfo
                // instead of propagating.
                errorInfo = "Schwerer Fehler beim Laden der Zusatzinfos:\r\n" + e.Message;
            }
            #endregion

            return bResult;
        }
        /// <summary>
        /// Overwrites aFilePath with the whole collection in the column layout of
        /// SingleItemFileStruct, and fails at once when no layout is set. Among the dirty items,
        /// latestModifiedItem receives the one whose ModifyDateString sorts last in a
        /// case-insensitive text comparison; it stays null when no item is dirty.
        /// </summary>
        public bool SaveToFile(string aFilePath, out BaseItem latestModifiedItem, out string errorInfo)
        {
            latestModifiedItem = null;
            errorInfo = null;
            if (SingleItemFileStruct == null)
            {
                errorInfo = "Fehler beim Speichern der Zusatzinfos! Feldstruktur unbekannt";
                return false;
            }

            bool bResult = false;

            #region write user field data to file
            try
            {
                // Opens the file with append false, so any existing content is replaced; it uses
                // the system default encoding and a 512 KB buffer.
                using (System.IO.StreamWriter lStreamWriter = new System.IO.StreamWriter(aFilePath, false, System.Text.Encoding.Default, 524288))
                {
                    // The header line comes from the same layout that GetUserFieldDataFields uses
                    // for each record, which keeps columns and values aligned.
                    string lFileStrLine = CSVFile.FillTagFile_BeginSection(this.SingleItemFileStruct, out bResult);
                    if (!bResult)
                    {
                        errorInfo = "SectionHeader konnte nicht erstellt werden.";
                    }
                    else
                    {
                        lStreamWriter.WriteLine(lFileStrLine);
                        foreach (UserFieldsItem ufI in this.m_Items)
                        {
                            if (ufI.IsDirty)
                            {
                                // The comparison is on the date strings as text, not on parsed
                                // dates.
                                if (latestModifiedItem == null || string.Compare(latestModifiedItem.ModifyDateString, ufI.ModifyDateString, true) < 0)
                                {
                                    latestModifiedItem = ufI;
                                }
                            }

                            // An item that cannot be converted is not written; its message goes to
                            // errorInfo and the debug log, and the loop continues with the next
                            // item.
                            string[] lFileStrArray = this.GetUserFieldDataFields(ufI, SingleItemFileStruct, out bResult);
                            if (bResult)
                            {
                                // Fields are joined with 'þ' as the separator, and null fields
                                // become empty text in string.Join.
                                lFileStrLine = string.Join('þ'.ToString(), lFileStrArray);
                                lStreamWriter.WriteLine(lFileStrLine);
                            }
                            else
                            {
                                errorInfo = string.Format("Fehler beim Schreiben der TagFile_Daten:\r\n[{0}]\r\nID: {1}",
                                    SingleItemFileStruct.FileTableName, ufI.ID);
                                DebugLog.Instance.DEBUG3(errorInfo);
                            }
                        }
                        // The returned flag comes from this section-end step.
                        lFileStrLine = CSVFile.FillTagFile_EndSection(this.SingleItemFileStruct, out bResult);
                        if (bResult)
                        {
                            lStreamWriter.WriteLine(lFileStrLine);
                        }
                        else
                        {
                            errorInfo = "SectionEnd konnte nicht erstellt werden.";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any write failure returns false with the exception message, and the using block
                // still closes the writer.
                bResult = false;
                errorInfo = "Schwerer Fehler beim Speichern der Zusatzinfos:\r\n" + e.Message;
                DebugLog.Instance.REPORT(e);
            }
            #endregion

            return bResult;
        }
        /// <summary>
        /// Builds a new item from one record by matching each column name in aFieldStructure to a
        /// property. Both arrays must have the same length, and aFieldData must not be null; on a
        /// length mismatch nothing is added and null is returned. The item is added and returned
        /// with result true only if BaseItem.IsValid accepts it.
        /// </summary>
        public UserFieldsItem AddUserFieldDataByFields(string[] aFieldStructure, string[] aFieldData, out bool result)
        {
            result = false;

            if (aFieldStructure != null)
            {
                int nFields;
                if (aFieldStructure != null && aFieldData.Length == (nFields = aFieldStructure.Length))
                {
                    // Created with null as its ID argument; only a GUID_ID column sets the ID.
                    UserFieldsItem lUserFieldData = new UserFieldsItem(null);

                    for (int fieldCount = 0; fieldCount < nFields; fieldCount++)
                    {
                        switch (aFieldStructure[fieldCount])
                        {
                            case "GUID_ID":
                                // The ID goes through Utility.CheckNullString with null as its
                                // second argument, while the other columns are stored exactly as
                                // read.
                                lUserFieldData.ID = Utility.CheckNullString(aFieldData[fieldCount], null);
                                break;
                            case "OwnerTable":
                                lUserFieldData.OwnerTable = aFieldData[fieldCount];
                                break;
                            case "Owner_GUID":
                                lUserFieldData.Owner_ID = aFieldData[fieldCount];
                                break;
                            case "Project_GUID":
                                lUserFieldData.Project_ID = aFieldData[fieldCount];
                                break;

                            // Columns udf_Text_01 to udf_Text_10 fill slots 0 to 9, so udf_Text_03
                            // lands in udf_Text[2]; the Number, Date and Time columns follow the
                            // same scheme.
                            case "udf_Text_01":
                                lUserFieldData.udf_Text[0] = aFieldData[fieldCount];
                                break;
                            case "udf_Text_02":
                                lUserFieldData.udf_Text[1] = aFieldData[fieldCount];
                                break;
                            case "udf_Text_03":
                                lUserFieldData.udf_Text[2] = aFieldData[fieldCount];
                                break;
                            case "udf_Text_04":
                                lUserFieldData.udf_Text[3] = aFieldData[fieldCount];
                                break;
                            case "udf_Text_05":
                                lUserFieldData.udf_Text[4] = aFieldData[fieldCount];
                                break;
                            case "udf_Text_06":
                                lUserFieldData.udf_Text[5] = aFieldData[fieldCount];
                                break;
                            case "udf_Text_07":
                                lUserFieldData.udf_Text[6] = aFieldData[fieldCount];
                                break;
                            case "udf_Text_08":
                                lUserFieldData.udf_Text[7] = aFieldData[fieldCount];
                                break;
                            case "udf_Text_09":
                                lUserFieldData.udf_Text[8] = aFieldData[fieldCount];
                                break;
                            case "udf_Text_10":
                                lUserFieldData.udf_Text[9] = aFieldData[fieldCount];
                                break;

                            // Numeric user fields are kept as text, without parsing.
                            case "udf_Number_01":
                                lUserFieldData.udf_Number[0] = aFieldData[fieldCount];
                                break;
                            case "udf_Number_02":
                                lUserFieldData.udf_Number[1] = aFieldData[fieldCount];
                                break;
                            case "udf_Number_03":
                                lUserFieldData.udf_Number[2] = aFieldData[fieldCount];
                                break;
                            case "udf_Number_04":
                                lUserFieldData.udf_Number[3] = aFieldData[fieldCount];
                                break;
                            case "udf_Number_05":
                                lUserFieldData.udf_Number[4] = aFieldData[fieldCount];
                                break;
                            case "udf_Number_06":
                                lUserFieldData.udf_Number[5] = aFieldData[fieldCount];
                                break;
                            case "udf_Number_07":
                                lUserFieldData.udf_Number[6] = aFieldData[fieldCount];
                                break;
                            case "udf_Number_08":
                                lUserFieldData.udf_Number[7] = aFieldData[fieldCount];
                                break;
                            case "udf_Number_09":
                                lUserFieldData.udf_Number[8] = aFieldData[fieldCount];
                                break;
                            case "udf_Number_10":
                                lUserFieldData.udf_Number[9] = aFieldData[fieldCount];
                                break;

                            // Date and time user fields are also stored as unparsed text.
                            case "udf_Date_01":
                                lUserFieldData.udf_Date[0] = aFieldData[fieldCount];
                                break;
                            case "udf_Date_02":
                                lUserFieldData.udf_Date[1] = aFieldData[fieldCount];
                                break;
                            case "udf_Date_03":
                                lUserFieldData.udf_Date[2] = aFieldData[fieldCount];
                                break;
                            case "udf_Date_04":
                                lUserFieldData.udf_Date[3] = aFieldData[fieldCount];
                                break;
                            case "udf_Date_05":
                                lUserFieldData.udf_Date[4] = aFieldData[fieldCount];
                                break;
                            case "udf_Date_06":
                                lUserFieldData.udf_Date[5] = aFieldData[fieldCount];
                                break;
                            case "udf_Date_07":
                                lUserFieldData.udf_Date[6] = aFieldData[fieldCount];
                                break;
                            case "udf_Date_08":
                                lUserFieldData.udf_Date[7] = aFieldData[fieldCount];
                                break;
                            case "udf_Date_09":
                                lUserFieldData.udf_Date[8] = aFieldData[fieldCount];
                                break;
                            case "udf_Date_10":
                                lUserFieldData.udf_Date[9] = aFieldData[fieldCount];
                                break;

                            case "udf_Time_01":
                                lUserFieldData.udf_Time[0] = aFieldData[fieldCount];
                                break;
                            case "udf_Time_02":
                                lUserFieldData.udf_Time[1] = aFieldData[fieldCount];
                                break;
                            case "udf_Time_03":
                                lUserFieldData.udf_Time[2] = aFieldData[fieldCount];
                                break;
                            case "udf_Time_04":
                                lUserFieldData.udf_Time[3] = aFieldData[fieldCount];
                                break;
                            case "udf_Time_05":
                                lUserFieldData.udf_Time[4] = aFieldData[fieldCount];
                                break;
                            case "udf_Time_06":
                                lUserFieldData.udf_Time[5] = aFieldData[fieldCount];
                                break;
                            case "udf_Time_07":
                                lUserFieldData.udf_Time[6] = aFieldData[fieldCount];
                                break;
                            case "udf_Time_08":
                                lUserFieldData.udf_Time[7] = aFieldData[fieldCount];
                                break;
                            case "udf_Time_09":
                                lUserFieldData.udf_Time[8] = aFieldData[fieldCount];
                                break;
                            case "udf_Time_10":
                                lUserFieldData.udf_Time[9] = aFieldData[fieldCount];
                                break;

                            // Create and modify dates are handed to the item's setter methods as
                            // text.
                            case "CreateDate":
                                lUserFieldData.SetCreateDate(aFieldData[fieldCount]);
                                break;
                            case "ModifyDate":
                                lUserFieldData.SetModifyDate(aFieldData[fieldCount]);
                                break;
                            // Column names not listed here are ignored, so their values are not
                            // kept on the item.
                            default:
                                break;
                        }
                    }

                    // An invalid item is dropped without a message; result stays false and null is
                    // returned.
                    if (BaseItem.IsValid(lUserFieldData))
                    {
                        this.m_Items.Add(lUserFieldData);
                        result = true;
                        return lUserFieldData;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Inverse of AddUserFieldDataByFields: produces one string per column of the layout,
        /// falling back to SingleItemFileStruct when aFileStruct is null. It returns null with
        /// result false when no layout is available or aUFI is null.
        /// </summary>
        public string[] GetUserFieldDataFields(UserFieldsItem aUFI, TagFileStructInfo aFileStruct, out bool result)
        {
            result = false;
            // The assignment inside the condition makes aFileStruct the collection's own layout
            // when the caller passed none.
            if (aFileStruct != null || (aFileStruct = this.SingleItemFileStruct) != null)
            {
                if (aUFI != null)
                {
                    string[] lFileStructArray = aFileStruct.FileStructure;
                    int lFieldCount = lFileStructArray.Length;
                    // Positions follow the layout rather than the item, so the output lines up
                    // with the section header written from the same layout.
                    string[] lFileDataArray = new string[lFieldCount];
                    for (int fieldCount = 0; fieldCount < lFieldCount; fieldCount++)
                    {
                        switch (lFileStructArray[fieldCount])
                        {
                            case "GUID_ID":
                                lFileDataArray[fieldCount] = aUFI.ID;
                                break;
                            case "OwnerTable":
                                lFileDataArray[fieldCount] = aUFI.OwnerTable;
                                break;
                            case "Owner_GUID":
                                lFileDataArray[fieldCount] = aUFI.Owner_ID;
                                break;
                            case "Project_GUID":
                                lFileDataArray[fieldCount] = aUFI.Project_ID;
                                break;

                            case "udf_Text_01":
                                // The slot index is the column number minus one, so udf_Text_10
                                // reads udf_Text[9]; the other user field groups use the same
                                // rule.
                                lFileDataArray[fieldCount] = aUFI.udf_Text[0];
                                break;
                            case "udf_Text_02":
                                lFileDataArray[fieldCount] = aUFI.udf_Text[1];
                                break;
                            case "udf_Text_03":
                                lFileDataArray[fieldCount] = aUFI.udf_Text[2];
                                break;
                            case "udf_Text_04":
                                lFileDataArray[fieldCount] = aUFI.udf_Text[3];
                                break;
                            case "udf_Text_05":
                                lFileDataArray[fieldCount] = aUFI.udf_Text[4];
                                break;
                            case "udf_Text_06":
                                lFileDataArray[fieldCount] = aUFI.udf_Text[5];
                                break;
                            case "udf_Text_07":
                                lFileDataArray[fieldCount] = aUFI.udf_Text[6];
                                break;
                            case "udf_Text_08":
                                lFileDataArray[fieldCount] = aUFI.udf_Text[7];
                                break;
                            case "udf_Text_09":
                                lFileDataArray[fieldCount] = aUFI.udf_Text[8];
                                break;
                            case "udf_Text_10":
                                lFileDataArray[fieldCount] = aUFI.udf_Text[9];
                                break;

                            case "udf_Number_01":
                                lFileDataArray[fieldCount] = aUFI.udf_Number[0];
                                break;
                            case "udf_Number_02":
                                lFileDataArray[fieldCount] = aUFI.udf_Number[1];
                                break;
                            case "udf_Number_03":
                                lFileDataArray[fieldCount] = aUFI.udf_Number[2];
                                break;
                            case "udf_Number_04":
                                lFileDataArray[fieldCount] = aUFI.udf_Number[3];
                                break;
                            case "udf_Number_05":
                                lFileDataArray[fieldCount] = aUFI.udf_Number[4];
                                break;
                            case "udf_Number_06":
                                lFileDataArray[fieldCount] = aUFI.udf_Number[5];
                                break;
                            case "udf_Number_07":
                                lFileDataArray[fieldCount] = aUFI.udf_Number[6];
                                break;
                            case "udf_Number_08":
                                lFileDataArray[fieldCount] = aUFI.udf_Number[7];
                                break;
                            case "udf_Number_09":
                                lFileDataArray[fieldCount] = aUFI.udf_Number[8];
                                break;
                            case "udf_Number_10":
                                lFileDataArray[fieldCount] = aUFI.udf_Number[9];
                                break;

                            case "udf_Date_01":
                                lFileDataArray[fieldCount] = aUFI.udf_Date[0];
                                break;
                            case "udf_Date_02":
                                lFileDataArray[fieldCount] = aUFI.udf_Date[1];
                                break;
                            case "udf_Date_03":
                                lFileDataArray[fieldCount] = aUFI.udf_Date[2];
                                break;
                            case "udf_Date_04":
                                lFileDataArray[fieldCount] = aUFI.udf_Date[3];
                                break;
                            case "udf_Date_05":
                                lFileDataArray[fieldCount] = aUFI.udf_Date[4];
                                break;
                            case "udf_Date_06":
                                lFileDataArray[fieldCount] = aUFI.udf_Date[5];
                                break;
                            case "udf_Date_07":
                                lFileDataArray[fieldCount] = aUFI.udf_Date[6];
                                break;
                            case "udf_Date_08":
                                lFileDataArray[fieldCount] = aUFI.udf_Date[7];
                                break;
                            case "udf_Date_09":
                                lFileDataArray[fieldCount] = aUFI.udf_Date[8];
                                break;
                            case "udf_Date_10":
                                lFileDataArray[fieldCount] = aUFI.udf_Date[9];
                                break;

                            case "udf_Time_01":
                                lFileDataArray[fieldCount] = aUFI.udf_Time[0];
                                break;
                            case "udf_Time_02":
                                lFileDataArray[fieldCount] = aUFI.udf_Time[1];
                                break;
                            case "udf_Time_03":
                                lFileDataArray[fieldCount] = aUFI.udf_Time[2];
                                break;
                            case "udf_Time_04":
                                lFileDataArray[fieldCount] = aUFI.udf_Time[3];
                                break;
                            case "udf_Time_05":
                                lFileDataArray[fieldCount] = aUFI.udf_Time[4];
                                break;
                            case "udf_Time_06":
                                lFileDataArray[fieldCount] = aUFI.udf_Time[5];
                                break;
                            case "udf_Time_07":
                                lFileDataArray[fieldCount] = aUFI.udf_Time[6];
                                break;
                            case "udf_Time_08":
                                lFileDataArray[fieldCount] = aUFI.udf_Time[7];
                                break;
                            case "udf_Time_09":
                                lFileDataArray[fieldCount] = aUFI.udf_Time[8];
                                break;
                            case "udf_Time_10":
                                lFileDataArray[fieldCount] = aUFI.udf_Time[9];
                                break;

                            case "CreateDate":
                                // Dates are written in the string form the item provides.
                                lFileDataArray[fieldCount] = aUFI.CreateDateString;
                                break;
                            case "ModifyDate":
                                lFileDataArray[fieldCount] = aUFI.ModifyDateString;
                                break;
                            // Columns with no mapping stay null, which string.Join in SaveToFile
                            // writes as an empty field.
                            default:
                                break;
                        }
                    }

                    result = true;
                    return lFileDataArray;
                }
            }
            return null;
        }
        /// <summary>
        /// Creates an item with a fresh compact GUID and the given project, owner and owner table.
        /// It stamps creation with the current local time and passes the same time to New. The item
        /// is added and returned only if BaseItem.IsValid accepts it; otherwise null comes back
        /// with result false.
        /// </summary>
        public UserFieldsItem AddNewUserFieldData(string aPJID, string aOwnerID, string aOwnerTable, out bool result)
        {
            result = false;
            UserFieldsItem nufI = new UserFieldsItem(Utility.GetNewCompactGUID());

            nufI.Project_ID = aPJID;
            nufI.Owner_ID = aOwnerID;
            nufI.OwnerTable = aOwnerTable;
            // One timestamp serves both calls, so the creation date and New get the same instant.
            DateTime lActDateTime = System.DateTime.Now;
            nufI.SetCreateDate(lActDateTime);
            nufI.New(lActDateTime);

            if (BaseItem.IsValid(nufI))
            {
                this.m_Items.Add(nufI);
                result = true;
                return nufI;
            }
            return null;
        }
        /// <summary>
        /// Adds the valid items from aMergeItems whose ID is neither already in the collection nor
        /// listed in aDeleteItems, and never replaces an existing item. The same object instances
        /// are added. A null list throws inside the try and is reported through errorInfo with
        /// false, and items added before the failure stay.
        /// </summary>
        public bool Merge(List<UserFieldsItem> aMergeItems, List<ObjectDeletedItem> aDeleteItems, out string errorInfo)
        {
            errorInfo = null;
            bool bResult = false;
            try
            {
                foreach (UserFieldsItem item in aMergeItems)
                {
                    if (BaseItem.IsValid(item))
                    {
                        //Nur Neue einfügen
                        if (0 == m_Items.Count || false == m_Items.Exists(cI => cI.ID == item.ID))
                        {
                            //Nicht wenn es als gelöscht vorliegt
                            if (0 == aDeleteItems.Count || false == aDeleteItems.Exists(delI => delI.Object_GUID == item.ID))
                            {
                                // Because the existence check runs against the growing list, a
                                // second item with the same ID in aMergeItems is skipped.
                                this.m_Items.Add(item);
                            }
                        }
                    }
                }
                bResult = true;
            }
            catch (Exception e)
            {
                errorInfo = "Fehler beim Abgleich der Zusatzinfos:" + "\r\n" + e.Message;
            }
            return bResult;
        }
        /// <summary>
        /// Marks every item Unchanged, so HasChanges becomes false and a following SaveToFile
        /// reports no latestModifiedItem.
        /// </summary>
        public override void AcceptChanges()
        {
            m_Items.ForEach(ufI => ufI.DirtyState = DirtyStates.Unchanged);
        }
        /// <summary>
        /// True when at least one item is dirty; an empty collection reports no changes.
        /// </summary>
        public override bool HasChanges()
        {
            if (m_Items.TrueForAll(ufI => !ufI.IsDirty))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }

}
