/*
 * Holds the project media records of one file in a single in-memory list and lets callers load it
 * from a tagged text file, query and filter it, add or merge items, and write it back.
 * LoadFromFile clears the list, parses the file through CSVFile and builds one item per data row
 * with AddProjectMediaByFields. With aSetFileStructure set, it also keeps the file's column layout
 * in SingleItemFileStruct. SaveToFile needs that stored layout and uses GetProjectMediaFields to
 * write each item's values in the same column order. The query methods are mostly List.Find or
 * FindAll calls with delegates, and the static ones work on any list of media items passed in.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

using sydaNia.MobileLib.Data;

namespace sydaNia.MobileLib.BusinessObjects
{
    /// <summary>
    /// Collection of ProjectMediaItem objects; tracks change state through AcceptChanges and
    /// HasChanges, and DataLoaded is set only after a complete load.
    /// </summary>
    public class ProjectMediaItemCollection : BaseItemCollection
    {
        #region members
        /// <summary>
        /// Backing list shared by every instance method; Reset replaces it with a new instance
        /// rather than clearing it.
        /// </summary>
        private List<ProjectMediaItem> m_Items=new List<ProjectMediaItem>();
        #endregion
        #region properties
        /// <summary>
        /// Returns the live list, not a copy, so callers' additions and removals change the
        /// collection directly. A reference taken before Reset still points at the old list.
        /// </summary>
        public List<ProjectMediaItem> Items
        {
            get {
                return m_Items;
            }
        }

        public bool HasProjectMedias
        {
            get
            {
                return (m_Items.Count > 0);
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Called first by LoadFromFile so a load always starts from an empty list. Assigning a new
        /// list leaves lists already handed out through Items untouched.
        /// </summary>
        public void Reset()
        {
            m_Items = new List<ProjectMediaItem>();
            this.DataLoaded = false;
        }

        /// <summary>
        /// Owner_ID must match exactly. A null or empty owner type or protocol id matches any
        /// value. For example, ("A", null, "P1") returns every item owned by "A" in protocol P1,
        /// whatever its OwnerType. Returns null if the search throws.
        /// </summary>
        public List<ProjectMediaItem> GetAllProjectMedia(
            string aPMedOwnerID,
            string aPMedOwnerType,
            string aPMedProtocolID)
        {
            try
            {
                return this.m_Items.FindAll(
                    delegate(ProjectMediaItem pjMedI)
                {
                    if (pjMedI.Owner_ID == aPMedOwnerID)
                    {
                        if ((String.IsNullOrEmpty(aPMedOwnerType) || pjMedI.OwnerType == aPMedOwnerType) &&
                                    (String.IsNullOrEmpty(aPMedProtocolID) || pjMedI.Protocol_ID == aPMedProtocolID))
                        {
                            return true;
                        }
                    }
                    return false;
                }
                            );
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Collects RTF and INK notes. When aIncludeMediaDone is false, notes with MediaDone set
        /// are left out. Returns null on an exception.
        /// </summary>
        public List<ProjectMediaItem> GetAllRTFAndINKNotes(bool aIncludeMediaDone)
        {
            try
            {
                if (aIncludeMediaDone)
                {
                    return this.m_Items.FindAll(
                        delegate(ProjectMediaItem pjMedI)
                        {
                            return (pjMedI.Filetype == MediaFileTypes.RTF_Note || pjMedI.Filetype == MediaFileTypes.INK_Note);
                        }
                    );
                }
                else
                {
                    return this.m_Items.FindAll(
                        delegate(ProjectMediaItem pjMedI)
                        {
                            return (pjMedI.Filetype == MediaFileTypes.RTF_Note || pjMedI.Filetype == MediaFileTypes.INK_Note) && !pjMedI.MediaDone;
                        }
                    );
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Treats MediaFilter as bit flags. MediaFilter.All returns the same list instance passed
        /// in, not a filtered copy.
        /// </summary>
        public static List<ProjectMediaItem> GetFilteredMedia(List<ProjectMediaItem> aMediaItems,
            MediaFilter aMediaFilter)
        {
            try
            {
                if (aMediaFilter == MediaFilter.All)
                {
                    return aMediaItems;
                }

                // Each flag decides one group. For example, a filter of Image|Text keeps Image,
                // INK_Note and RTF_Note items and drops Sound items.
                bool includeImage = ((aMediaFilter & MediaFilter.Image) != 0);
                bool includeSound = ((aMediaFilter & MediaFilter.Sound) != 0);
                bool includeText = ((aMediaFilter & MediaFilter.Text) != 0);

                return aMediaItems.FindAll(
                    delegate(ProjectMediaItem pjMedI)
                    {
                        switch (pjMedI.Filetype)
                        {
                            // INK notes are grouped with images, not with text notes.
                            case MediaFileTypes.Image:
                            case MediaFileTypes.INK_Note:
                                return includeImage;

                            case MediaFileTypes.Sound:
                                return includeSound;

                            case MediaFileTypes.RTF_Note:
                                return includeText;

                            // File types not named above are kept by every filter.
                            default:
                                return true;
                        }
                    }
                    );
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the position of the first item with this ID, or -1 if none matches.
        /// </summary>
        public static int GetProjectMediaIdxByID(List<ProjectMediaItem> aMediaItems, string aID)
        {
            return aMediaItems.FindIndex(
                delegate(ProjectMediaItem pjMedI)
                {
                    return (pjMedI.ID == aID);
                }
            );
        }

        /// <summary>
        /// Returns the first item with this ID in the given list, or null if none matches.
        /// </summary>
        public static ProjectMediaItem GetProjectMediaByID(List<ProjectMediaItem> aMediaItems, string aID)
        {
            return aMediaItems.Find(
                delegate(ProjectMediaItem pjMedI)
                {
                    return (pjMedI.ID == aID);
                }
            );
        }

        /// <summary>
        /// Same lookup as the static overload, but on this collection's own list.
        /// </summary>
        public ProjectMediaItem GetProjectMediaByID(string aID)
        {
            return m_Items.Find(
                delegate(ProjectMediaItem pjMedI)
                {
                    return (pjMedI.ID == aID);
                }
            );
        }

        /// <summary>
        /// Uses the same owner, owner type and protocol matching as GetAllProjectMedia, but returns
        /// only the first match, or null.
        /// </summary>
        public ProjectMediaItem GetProjectMediaByOwnerID(string aPMedOwnerID,
            string aPMedOwnerType,
            string aPMedProtocolID)
        {
            return m_Items.Find(
                delegate(ProjectMediaItem pjMedI)
                {
                    if (pjMedI.Owner_ID == aPMedOwnerID)
                    {
                        if ((String.IsNullOrEmpty(aPMedOwnerType) || pjMedI.OwnerType == aPMedOwnerType) &&
                                    (String.IsNullOrEmpty(aPMedProtocolID) || pjMedI.Protocol_ID == aPMedProtocolID))
                        {
                            return true;
                        }
                    }
                    return false;
                }
            );
        }

        /// <summary>
        /// Returns true only if the file exists, holds a ProjectMedia table and every row becomes a
        /// valid item. On any other outcome, errorInfo carries a German message and false is
        /// returned.
        /// </summary>
        public bool LoadFromFile(string aFilePath, bool aSetFileStructure, out string errorInfo)
        {
            errorInfo = null;
            bool bOK = false;
            // The list is emptied before reading, so items loaded earlier are gone even if this
            // load fails.
            this.Reset();
            try
            {
                if (File.Exists(aFilePath))
                {
                    // With _Unknown as the requested type, every section the parser recognises is
                    // collected. The whole file is read.
                    TagCSVParseData parseData = CSVFile.ParseDataFromTagCSV(
                        aFilePath,
                        FileDataTypes.ProjectMedia,
                        BusinessItemTypes._Unknown,
                        LoadTypes._Unknown,
                        FileLoadStructure.FileTag);
                    if (parseData != null && parseData.HasLoadedTables)
                    {
                        TagCSVParseDataTable PMedTable = parseData.GetTableData(BusinessItemTypes.ProjectMedia);
                        if (PMedTable != null)
                        {
                            if (aSetFileStructure)
                            {
                                // Keeps the header's table name and column order so SaveToFile can
                                // write the same layout back.
                                this.SingleItemFileStruct = new TagFileStructInfo(PMedTable.TableCheck.TableName, PMedTable.TableCheck.FieldStructure);
                            }
                            foreach (string[] fields in PMedTable.TableData)
                            {
                                // Each row is mapped by column name, so the order of columns in
                                // the file does not matter here.
                                this.AddProjectMediaByFields(PMedTable.TableCheck.FieldStructure, fields, out bOK);
                                if (!bOK)
                                {
                                    errorInfo = String.Format("Die Daten aus\r\n{0}\r\nkönnen nicht geladen werden!\r\nHinweis: Datensatz [{1}]\r\nungültig?",
                                        aFilePath, string.Join(";", fields));
                                    // Rows read before the bad one stay in the list, but
                                    // DataLoaded is left false.
                                    return false;
                                }
                            }
                            this.DataLoaded = true;
                            bOK = true;
                        }
                        else
                        {
                            errorInfo = String.Format("Keine Daten vom Typ {0} gefunden!", BusinessItemTypes.ProjectMedia);
                        }
                    }
                    else
                    {
                        errorInfo = String.Format("Projekt-Media aus\r\n{0}\r\nkönnen nicht geladen werden!",
                            aFilePath);
                    }
                }
                else
                {
                    errorInfo = String.Format("Projekt-Media können nicht geladen werden!\r\nHinweis: Datei '{0}'\r\nnicht gefunden!",
                        aFilePath);
                }
            }
            catch (Exception exc)
            {
                errorInfo = "Schwerer Fehler beim Laden der Projekt-Media:\r\n" + exc.Message;
            }
            return bOK;
        }

        /// <summary>
        /// Writes every item, not only changed ones, and overwrites the file. latestModifiedItem
        /// returns the dirty item with the greatest ModifyDateString, or null when nothing is
        /// dirty.
        /// </summary>
        public bool SaveToFile(string aFilePath, out BaseItem latestModifiedItem, out string errorInfo)
        {
            latestModifiedItem = null;
            errorInfo = null;

            // Without a known column layout there is no header to write. The layout is stored by
            // LoadFromFile when it is called with aSetFileStructure true.
            if (this.SingleItemFileStruct == null)
            {
                errorInfo = "Fehler beim Speichern der Projekt-Media! Feldstruktur unbekannt";
                return false;
            }
            bool bOK = false;
            try
            {
                // Encoding.Default matches the encoding ParseDataFromTagCSV reads with, so special
                // characters come back unchanged. The buffer is 512 KB.
                using (StreamWriter sw = new StreamWriter(aFilePath, false, System.Text.Encoding.Default, 524288))
                {
                    string line = CSVFile.FillTagFile_BeginSection(this.SingleItemFileStruct, out bOK);
                    if (bOK)
                    {
                        sw.WriteLine(line);

                        string[] proFields;
                        foreach (ProjectMediaItem pjMedI in m_Items)
                        {
                            if (pjMedI.IsDirty)
                            {
                                // Dates are compared as strings without regard to case, so the
                                // result follows the text order of the stored date strings.
                                if (latestModifiedItem == null ||
								   string.Compare(latestModifiedItem.ModifyDateString, pjMedI.ModifyDateString, true) < 0)
                                {
                                    latestModifiedItem = pjMedI;
                                }
                            }
                            proFields = this.GetProjectMediaFields(pjMedI, this.SingleItemFileStruct, out bOK);
                            if (bOK)
                            {
                                // Null field values become empty text in String.Join. This gives
                                // the data-line format that ParseDataFromTagCSV splits on the same
                                // þ character.
                                line = string.Join('þ'.ToString(), proFields);
                                sw.WriteLine(line);
                            }
                            else
                            {
                                // A failing item is skipped and logged, and writing goes on with
                                // the next item.
                                errorInfo = string.Format("Fehler beim Schreiben der TagFile_Daten:\r\n[{0}]\r\nID: {1}",
								  this.SingleItemFileStruct.FileTableName, pjMedI.ID);
                                DebugLog.Instance.DEBUG3(errorInfo);
                            }
                        }
                        line = CSVFile.FillTagFile_EndSection(this.SingleItemFileStruct, out bOK);
                        if (bOK)
                        {
                            sw.WriteLine(line);
                        }
                        else
                        {
                            errorInfo = "SectionEnd konnte nicht erstellt werden.";
                        }
                    }
                    else
                    {
                        errorInfo = "SectionHeader konnte nicht erstellt werden.";
                    }
                }
            }
            catch (Exception exc)
            {
                bOK = false;
                errorInfo = "Schwerer Fehler beim Speichern der Projekt-Media:\r\n" + exc.Message;
                DebugLog.Instance.REPORT(exc);
            }
            return bOK;
        }

        /// <summary>
        /// aFieldStructure gives the column name for each position in aFieldData. For example,
        /// structure {"GUID_ID","Subject"} with data {"x1","Note"} sets ID to x1 and Subject to
        /// Note. Returns null with result false when the structure is null, the counts differ, or
        /// the item is not valid.
        /// </summary>
        public ProjectMediaItem AddProjectMediaByFields(string[] aFieldStructure, string[] aFieldData, out bool result)
        {
            result = false;

            if (aFieldStructure == null)
            {
                return null;
            }
            int maxFields = aFieldData.Length;
            int maxKnowFields = aFieldStructure.Length;
            if (maxFields != maxKnowFields)
            {
                return null;
            }

            // Created without an ID; the ID comes from the GUID_ID column if the layout has one.
            ProjectMediaItem newPJMedI = new ProjectMediaItem(null);
            for (int i = 0; i < maxKnowFields; i++)
            {
                switch (aFieldStructure[i])
                {
                    case "GUID_ID":
                        newPJMedI.ID = Utility.CheckNullString(aFieldData[i], null);
                        break;
                    case "Project_GUID":
                        newPJMedI.Project_ID = Utility.CheckNullString(aFieldData[i], null);
                        break;
                    case "Protocol_GUID":
                        newPJMedI.Protocol_ID = Utility.CheckNullString(aFieldData[i], null);
                        break;
                    case "FileName":
                        newPJMedI.Filename = aFieldData[i];
                        break;
                    case "FileType":
                        try
                        {
                            newPJMedI.Filetype = (MediaFileTypes)int.Parse(aFieldData[i]);
                        }
                        catch
                        {
                            // A FileType that is not a number falls back to Image instead of
                            // rejecting the row.
                            newPJMedI.Filetype = MediaFileTypes.Image;
                        }
                        break;
                    case "Owner_GUID":
                        newPJMedI.Owner_ID = aFieldData[i];
                        break;
                    case "OwnerType":
                        newPJMedI.OwnerType = aFieldData[i];
                        break;
                    case "Subject":
                        newPJMedI.Subject = aFieldData[i];
                        break;
                    case "MediaDate":
                        newPJMedI.SetMediaDate(aFieldData[i]);
                        break;
                    case "MediaDate_Done":
                        newPJMedI.SetMediaDate_Done(aFieldData[i]);
                        break;
                    case "MediaText":
                        newPJMedI.MediaTextFile = aFieldData[i];
                        break;
                    case "CreateDate":
                        newPJMedI.SetCreateDate(aFieldData[i]);
                        break;
                    case "ModifyDate":
                        newPJMedI.SetModifyDate(aFieldData[i]);
                        break;
                    // Columns with unknown names are ignored.
                    default:
                        break;
                }
            }
            // Only valid items are added to the list; an invalid row leaves the list unchanged.
            if (BaseItem.IsValid(newPJMedI))
            {
                m_Items.Add(newPJMedI);
                result = true;
                return newPJMedI;
            }
            return null;
        }

        /// <summary>
        /// Builds one value per column of the layout, in the layout's order, which mirrors the
        /// mapping in AddProjectMediaByFields. A null aFileStruct falls back to
        /// SingleItemFileStruct. If both are null, or the item is null, it returns null with result
        /// false.
        /// </summary>
        public string[] GetProjectMediaFields(
            ProjectMediaItem aPJMedI,
            TagFileStructInfo aFileStruct,
            out bool result)
        {
            result = false;

            if (aFileStruct == null && (aFileStruct = this.SingleItemFileStruct) == null)
            {
                return null;
            }
            if (aPJMedI == null)
            {
                return null;
            }
            string[] ptlFieldStruct = aFileStruct.FileStructure;
            int fieldCount = ptlFieldStruct.Length;
            string[] fieldContent = new string[fieldCount];
            for (int i = 0; i < fieldCount; i++)
            {
                switch (ptlFieldStruct[i])
                {
                    case "GUID_ID":
                        fieldContent[i] = aPJMedI.ID;
                        break;
                    case "Project_GUID":
                        fieldContent[i] = aPJMedI.Project_ID;
                        break;
                    case "Protocol_GUID":
                        fieldContent[i] = aPJMedI.Protocol_ID;
                        break;
                    case "FileName":
                        fieldContent[i] = aPJMedI.Filename;
                        break;
                    case "FileType":
                        // FileType is written as its integer value, which is the form
                        // AddProjectMediaByFields parses back.
                        fieldContent[i] = ((int)aPJMedI.Filetype).ToString();
                        break;
                    case "Owner_GUID":
                        fieldContent[i] = aPJMedI.Owner_ID;
                        break;
                    case "OwnerType":
                        fieldContent[i] = aPJMedI.OwnerType;
                        break;
                    case "Subject":
                        fieldContent[i] = aPJMedI.Subject;
                        break;
                    case "MediaDate":
                        fieldContent[i] = aPJMedI.MediaDateString;
                        break;
                    case "MediaDate_Done":
                        fieldContent[i] = aPJMedI.MediaDate_DoneString;
                        break;
                    case "MediaText":
                        fieldContent[i] = aPJMedI.MediaTextFile;
                        break;
                    case "CreateDate":
                        fieldContent[i] = aPJMedI.CreateDateString;
                        break;
                    case "ModifyDate":
                        fieldContent[i] = aPJMedI.ModifyDateString;
                        break;
                    // Unknown columns stay null in the array.
                    default:
                        break;
                }
            }
            result = true;
            return fieldContent;
        }

        // Return new ProjectMediaItem
        // ResultCode true;  null failed
        public ProjectMediaItem AddNewProjectMedia(string aPJID,string aPtlID,
            string aFilename, MediaFileTypes aFileType,
            string aOwnerID, string aOwnerType,
            DateTime aCreateDate, out bool result)
        {
            result = false;
            // A new item gets a fresh compact GUID as its ID. Subject and media dates stay unset.
            ProjectMediaItem newPJMedI = new ProjectMediaItem(Utility.GetNewCompactGUID());
            newPJMedI.Project_ID = aPJID;
            newPJMedI.Protocol_ID = aPtlID;
            newPJMedI.Filename = aFilename;
            newPJMedI.Filetype = aFileType;
            newPJMedI.Owner_ID = aOwnerID;
            newPJMedI.OwnerType = aOwnerType;
            DateTime now = DateTime.Now;
            // DateTime.MinValue means "no date given", so the current time is used as the create
            // date.
            if (aCreateDate == DateTime.MinValue)
            {
                newPJMedI.SetCreateDate(now);
            }
            else
            {
                newPJMedI.SetCreateDate(aCreateDate);
            }
            // Uses the same instant as the create-date default. The item is added only if
            // BaseItem.IsValid accepts it; otherwise the method returns null with result false.
            newPJMedI.New(now);
            if (BaseItem.IsValid(newPJMedI))
            {
                m_Items.Add(newPJMedI);
                result = true;
                return newPJMedI;
            }
            return null;
        }

        /// <summary>
        /// Only stamps the item as modified at the current time. It does not check that the item
        /// belongs to this collection.
        /// </summary>
        public void UpdateProjectMediaItem(ProjectMediaItem aPJMedI)
        {
            aPJMedI.Modified(DateTime.Now);
        }
        #endregion
        #region ISDirty

        /// <summary>
        /// Marks every item Unchanged, so HasChanges returns false right afterwards.
        /// </summary>
        public override void AcceptChanges()
        {
            m_Items.ForEach(delegate(ProjectMediaItem pjMedI)
            {
                pjMedI.DirtyState = DirtyStates.Unchanged;
            }
            );
        }

        /// <summary>
        /// True as soon as any item is dirty. An empty list counts as unchanged.
        /// </summary>
        public override bool HasChanges()
        {
            if (m_Items.TrueForAll(delegate(ProjectMediaItem pjMedI)
                {
                    return !pjMedI.IsDirty;
                }
                                   ))
            {
                return false;
            }
            return true;
        }
        #endregion
        #region merge

        // abgleichen mit MergeItems
        // Löschungen beachten
        public bool Merge(List<ProjectMediaItem> aMergeItems,
            List<ObjectDeletedItem> aDeleteItems,
            out string errorInfo)
        {
            errorInfo = null;
            bool bOK = false;
            try
            {
                foreach (ProjectMediaItem mergeI in aMergeItems)
                {
                    if (BaseItem.IsValid(mergeI))
                    {
                        if (!this.Items.Exists(
                                delegate(ProjectMediaItem cI)
                                {
                                    return cI.ID == mergeI.ID;
                                }
                            ))
                        {
                            if (!aDeleteItems.Exists(
                                delegate(ObjectDeletedItem delI)
                                {
                                    return delI.Object_GUID == mergeI.ID;
                                }
                                ))
                            {
                                this.Items.Add(mergeI);
                            }
                        }
                    }
                }
                bOK = true;
            }
            catch (Exception exc)
            {
                errorInfo = "Fehler beim Abgleich der Projekt-Media:\r\n" + exc.Message;
            }
            return bOK;
        }
        #endregion
    }
}
