/*
 * Keeps the project processes (Vorgänge/Gewerke) read from a tag CSV file and writes them back.
 * LoadFromFile calls Reset, then turns each record into an item with AddProjectProcessByFields.
 * SaveToFile turns each item back into fields with GetProjectProcessFields, and both sides are
 * driven by the field names in SingleItemFileStruct. m_curGlobalRowPos numbers accepted items in
 * load order. Read helpers pick out companies by Address_ID, milestones and normal processes, or
 * text matches. The static prognosis helpers compare planned and real dates and project an end
 * date from the progress percentage. Merge adds outside items unless their ID is already present
 * or listed as deleted.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Collections;

using sydaNia.MobileLib.Data;

namespace sydaNia.MobileLib.BusinessObjects
{

    #region ProjectProcessItemCollection

    public class ProjectProcessItemCollection : BaseItemCollection
    {
        #region Properties

        /// <summary>
        /// Returns every item with an Address_ID, so one company appears once per process;
        /// GetAllProjectCompanies gives one item per address.
        /// </summary>
        public List<ProjectProcessItem> AllProjectCompanies 
        {
            get 
            {
                return Items.FindAll
                    (
                    delegate(ProjectProcessItem pjPI)
                    { return !string.IsNullOrEmpty(pjPI.Address_ID); } 
                    );
            }
        }

        public List<ProjectProcessItem> OnlyNormalProjectProcesses
        {
            get
            {
                return Items.FindAll
                    (
                    delegate(ProjectProcessItem pjPI)
                    {
                        // Only Milestone and NormalProcess, as mapped from ObjType, are kept; a
                        // new list is built on each read.
                        switch (ProjectProcessItem.ProcessItemTypeFromObjType(pjPI.ObjType))
                        {
                            case ProcessItemTypes.Milestone:
                            case ProcessItemTypes.NormalProcess: return true;
                            default: return false;   
                        }
                    }
                    );
            }
        }

        public List<string> AllProjectProcessNames
        {
            get
            {
                // One entry per item in list order, so null or repeated descriptions are kept as
                // they are.
                return Items.ConvertAll<string>
                    (
                    delegate(ProjectProcessItem pjPI)
                    { return pjPI.Description; }
                    );
 
            }
        }


        public bool HasProjectProcesss
        {
            get { return Items.Count > 0; }
        }

        public bool HasProjectCompanies
        {
            // FindIndex returning anything but -1 means at least one item has a non-empty
            // Address_ID.
            get { return Items.FindIndex(delegate(ProjectProcessItem pjPI) { return !string.IsNullOrEmpty(pjPI.Address_ID); }) != -1; }
        }


        #endregion

        #region Data

        public  List<ProjectProcessItem> Items = new List<ProjectProcessItem>();

        /// <summary>
        /// Holds the GlobalRowPos for the next accepted item; Reset sets it back to 0 and Merge
        /// does not use it.
        /// </summary>
        protected int m_curGlobalRowPos;

        public bool ForceUpdate;

        #endregion

        #region Public Methods

        /// <summary>
        /// Unlike DBInfoCollection.Reset, this clears the list every time, whatever DataLoaded
        /// says.
        /// </summary>
        public void Reset()
        {
            m_curGlobalRowPos = 0;

            Items.Clear();
            Items.TrimExcess();

            DataLoaded = false;
        }

        public static List<ProjectProcessItem> FilterItems(List<ProjectProcessItem> list, string aSearchText)
        {
            try
            {
                // An empty or null search text returns the same list instance, not a copy.
                if (string.IsNullOrEmpty(aSearchText))
                    return list;

                return list.FindAll(delegate(ProjectProcessItem item) 
                    { return item.ContainsTextWithoutNullCheck(aSearchText); } );
            }
            catch (Exception)
            {
                // Any exception, for example a null list with non-empty text, yields null.
                return null;
            }
        }

        /// <summary>
        /// Sets flags on pState and creates it when null; flags already set are not cleared. At
        /// 100% only Completed is set and all other checks are skipped. Otherwise StartIsBad needs
        /// both start dates, and FinishIsBad needs the planned end and check dates as well. The
        /// projected date is returned only for progress 1 to 99; in every other case the result is
        /// MinValue.
        /// </summary>
        public static DateTime Get_ProcessPrognoseState(
            DateTime aStartDate, DateTime aRealStartDate,
            DateTime aEndDate, DateTime aRealCheckDate, int aRealProgress,
            ref ProcessBitField pState
            )
        {
            if (pState == null)
                pState = new ProcessBitField();

            DateTime prognoseDate = DateTime.MinValue;

            if (aRealProgress == 100)
            {
                pState.SetOn(ProcessBitField.ProcessState.Completed);
            }
            else if (aStartDate != DateTime.MinValue && aRealStartDate != DateTime.MinValue)
            {
                if (aRealStartDate > aStartDate)
                    pState.SetOn(ProcessBitField.ProcessState.StartIsBad);

                if (aEndDate != DateTime.MinValue && aRealCheckDate != DateTime.MinValue)
                {
                    if (aRealProgress == 0)
                    {
                        pState.SetOn(ProcessBitField.ProcessState.FinishIsBad);
                    }
                    else if (aRealProgress > 0 && aRealProgress < 100)
                    {
                        prognoseDate = CalculatePrognoseEndDate(aRealStartDate, aRealCheckDate, aRealProgress);
 
                        if (prognoseDate > aEndDate)
                            pState.SetOn(ProcessBitField.ProcessState.FinishIsBad);
                    }
                }
            }

            return prognoseDate;
        }

        public static ProcessPrognoseResult Get_ProcessPrognoseState(
              DateTime aStartDate, DateTime aRealStartDate,
              DateTime aEndDate, DateTime aRealCheckDate, int aRealProgress
            )
        {
            // Same checks as the ref overload, but StartIsBad is evaluated even for a completed
            // process, while the finish checks are skipped when Completed is true.
            ProcessPrognoseResult prognoseResult = new ProcessPrognoseResult();
            prognoseResult.Completed = aRealProgress == 100;

            if (aStartDate != DateTime.MinValue && aRealStartDate != DateTime.MinValue)
            {
                if (aRealStartDate > aStartDate)
                    prognoseResult.StartIsBad = true;
                
                if (!prognoseResult.Completed && aEndDate != DateTime.MinValue && aRealCheckDate != DateTime.MinValue)
                {
                    if (aRealProgress == 0)
                    {
                        prognoseResult.FinishIsBad = true;
                    }
                    else if (aRealProgress > 0 && aRealProgress < 100)
                    {
                        prognoseResult.PrognoseDate = CalculatePrognoseEndDate(aRealStartDate, aRealCheckDate, aRealProgress);

                        if (prognoseResult.PrognoseDate > aEndDate)
                            prognoseResult.FinishIsBad = true;
                    }
                }
            }
            return prognoseResult;
        }

        /// <summary>
        /// Scales the days elapsed up to 100% and moves the check date by the remaining days times
        /// 7/5. Example: with loadedDays 10 at 25%, totalDays is 40 and diffDays is 30; 30/5*7
        /// gives 42, so the result is the check date plus 42 days, time removed. Convert.ToInt32
        /// rounds halves to even, so 33.33 becomes 33.
        /// </summary>
        public static DateTime CalculatePrognoseEndDate(DateTime aRealStartDate, DateTime aRealCheckDate, int aRealProgress)
        {
            DateTime prognoseDate = DateTime.MinValue;
            // Progress of zero or less returns MinValue before the division by aRealProgress is
            // reached.
            if (aRealProgress <= 0) return prognoseDate;

            // rechne bis Prognosetermin für 100%

            int loadedDays = Utility.TotalDaysBetween(aRealStartDate, aRealCheckDate, true);
            int totalDays = Convert.ToInt32( loadedDays * (100d / aRealProgress));
            int diffDays = totalDays - loadedDays;
            int workingDays = Convert.ToInt32((diffDays / 5d) * 7d);

            prognoseDate = aRealCheckDate.AddDays(workingDays);
            prognoseDate = prognoseDate.Date;

            // A result on Saturday moves to Monday, and one on Sunday moves to Tuesday.
            if (prognoseDate.DayOfWeek == DayOfWeek.Saturday || prognoseDate.DayOfWeek == DayOfWeek.Sunday)
                prognoseDate = prognoseDate.AddDays(2d);

            return prognoseDate;
        }

        public ProjectProcessItem GetProjectProcessByID(string aID)
        {
            try
            {
                // First item with that ID, or null when there is none.
                return Items.Find
                    (
                    delegate(ProjectProcessItem pjPI) 
                        { return pjPI.ID == aID; }
                    );
            }
            catch
            {
                return null;
            }
        }

        public List<ProjectProcessItem> GetAllProjectProcessesByAddressID(string aAdressID)
        {
            try
            {
                // Exact ordinal match; a null aAdressID matches items without an address.
                return Items.FindAll
                    (
                    delegate(ProjectProcessItem pjPI)
                    { return pjPI.Address_ID == aAdressID; }
                    );
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Keeps the first item found for each Address_ID, and htDistinct maps that address to the
        /// kept item's ID. Each later item with the same address raises the kept item's
        /// ProcessCount and rewrites its Process to "Vorgänge: n", so the items themselves are
        /// changed. With aOnlyOnSite, only a would-be first item is tested for completion. Example:
        /// X at 100%, then X at 50%, then X at 100% skips the first, keeps the second and ends with
        /// "Vorgänge: 2".
        /// </summary>
        public List<ProjectProcessItem> GetAllProjectCompanies(bool aOnlyOnSite)
        {
            try
            {
                Hashtable htDistinct = new Hashtable();

                return Items.FindAll
                    (
                    delegate(ProjectProcessItem pjPI)
                    {
                        if (!string.IsNullOrEmpty(pjPI.Address_ID))
                        {
                           if (htDistinct.Contains(pjPI.Address_ID))
                           {
                               // The kept item is found again by its stored ID, so with duplicate
                               // IDs the first item with that ID is counted instead.
                               ProjectProcessItem nextItem = GetProjectProcessByID(htDistinct[pjPI.Address_ID].ToString());
                               nextItem.Process = string.Format("Vorgänge: {0}", ++nextItem.ProcessCount);
                           }
                           else
                           {
                               if (aOnlyOnSite)
                               {
                                   ProcessBitField state = new ProcessBitField();
                                   // The planned and real start dates lose their time part, while
                                   // RealCheckDate is passed with its time.
                                   Get_ProcessPrognoseState(pjPI.StartDate.Date, pjPI.RealStartDate.Date, pjPI.EndDate.Date, pjPI.RealCheckDate, pjPI.RealProgress, ref state);
                                   if (state.AnyOn(ProcessBitField.ProcessState.Completed))
                                       return false;
                               }

                               pjPI.ProcessCount = 1;
                               pjPI.Process = pjPI.Description;

                               htDistinct.Add(pjPI.Address_ID, pjPI.ID); return true; 
                           }
                        } 
                        
                        return false;
                    }
                    );
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reset runs first, so on failure the collection is empty, or holds the records read
        /// before the bad one. DataLoaded becomes true only when every record was accepted.
        /// </summary>
        public bool LoadFromFile(string aFilePath, bool aSetFileStructure, out string errorInfo)
        {
            errorInfo = null;

            bool bOK = false;

            Reset();

            try
            {
                if (File.Exists(aFilePath))
                {
                    TagCSVParseData parseData = CSVFile.ParseDataFromTagCSV(aFilePath, FileDataTypes.ProjectProcess, BusinessItemTypes._Unknown, LoadTypes._Unknown, FileLoadStructure.FileTag);

                    if (parseData != null && parseData.HasLoadedTables)
                    {
                        TagCSVParseDataTable parsedData = parseData.GetTableData(BusinessItemTypes.ProjectProcess);
                        if (parsedData != null)
                        {
                            // Taking the file's own layout lets SaveToFile write back the same
                            // columns in the same order.
                            if (aSetFileStructure)
                                SingleItemFileStruct = new TagFileStructInfo(parsedData.TableCheck.TableName, parsedData.TableCheck.FieldStructure);

                            foreach (string[] fieldData in parsedData.TableData)
                            {
                                // A record is rejected when its length differs from the layout or
                                // when the built item fails BaseItem.IsValid; the whole load stops
                                // at the first such record.
                                AddProjectProcessByFields(parsedData.TableCheck.FieldStructure, fieldData, out bOK);
                                if (!bOK)
                                {
                                    errorInfo = string.Format("Die Daten aus\r\n{0}\r\nkönnen nicht geladen werden!\r\nHinweis: Datensatz [{1}]\r\nungültig?", aFilePath, fieldData != null ? string.Join(", ", fieldData) : null);
                                    return false;
                                }
                            }
                            DataLoaded = true;
                            bOK = true;
                        }
                        else
                        {
                            errorInfo = string.Format("Keine Daten vom Typ {0} gefunden!", BusinessItemTypes.ProjectProcess);
                        }
                    }
                    else
                    {
                        errorInfo = string.Format("Projekt-Vorgänge/Gewerke aus\r\n{0}\r\nkönnen nicht geladen werden!", aFilePath);
                    }
                }
                else
                {
                    errorInfo = string.Format("Projekt-Vorgänge/Gewerke können nicht geladen werden!\r\nHinweis: Datei '{0}'\r\nnicht gefunden!", aFilePath);
                }
            }
            catch (Exception e)
            {
                errorInfo = "Schwerer Fehler beim Laden der Projekt-Vorgänge/Gewerke:\r\n" + e.Message;
            }

            return bOK;
        }

        /// <summary>
        /// Needs SingleItemFileStruct, which LoadFromFile sets when asked to. Every item is
        /// written, not only dirty ones. latestModifiedItem is the dirty item with the greatest
        /// ModifyDateString under a case-insensitive string compare.
        /// </summary>
        public bool SaveToFile(string aFilePath, out BaseItem latestModifiedItem, out string errorInfo)
        {
            latestModifiedItem = null;
            errorInfo = null;

            bool bOK = false;

            if (SingleItemFileStruct == null)
            {
                errorInfo = "Fehler beim Speichern der Projekt-Vorgänge/Gewerke! Feldstruktur unbekannt";
                return false;
            }

            try
            {
                StringBuilder strBuilder = new StringBuilder();

                // The whole file is built in memory first, so a row that fails to convert leaves
                // the target file untouched.
                if (CSVFile.FillTagFile_BeginSection(SingleItemFileStruct, ref strBuilder))
                {
                    strBuilder.Append("\r\n");
                    bOK = true;

                    foreach (ProjectProcessItem projectProcessItem in Items)
                    {
                        if (projectProcessItem.IsDirty)
                        {
                            if (latestModifiedItem == null || string.Compare(latestModifiedItem.ModifyDateString, projectProcessItem.ModifyDateString, true) < 0)
                                latestModifiedItem = projectProcessItem;
                        }

                        string[] tagFieldData = GetProjectProcessFields(projectProcessItem, SingleItemFileStruct, out bOK);

                        if (bOK)
                        {
                            // Fields on a line are separated by the character 'þ'.
                            strBuilder.Append(string.Join('þ'.ToString(), tagFieldData));
                            strBuilder.Append("\r\n");
                        }
                        else
                        {
                            errorInfo = string.Format("Fehler beim Schreiben der TagFile_Daten:\r\n[{0}]\r\nID: {1}", SingleItemFileStruct.FileTableName, projectProcessItem.ID);
                            bOK = false;
                            break;
                        }
                    }

                    if (bOK && CSVFile.FillTagFile_EndSection(SingleItemFileStruct, ref strBuilder))
                    {
                        // append false overwrites the file, using the platform's default encoding
                        // and a buffer sized to the built text.
                        using (StreamWriter sw = new StreamWriter(aFilePath, false, Encoding.Default, strBuilder.Length))
                        {
                            sw.Write(strBuilder.ToString());

                            bOK = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                errorInfo = "Schwerer Fehler beim Speichern der Projekt-Vorgänge/Gewerke:\r\n" + e.Message;
            }

            return bOK;
        }

        /// <summary>
        /// Unlike the DBInfo reader, the ID comes from the field named GUID_ID at any position. An
        /// item that fails BaseItem.IsValid is dropped and no ID is generated for it. A missing or
        /// unreadable RealProgress becomes -1.
        /// </summary>
        public ProjectProcessItem AddProjectProcessByFields(string[] aFieldStructure, string[] aFieldData, out bool result)
        {
            result = false;

            if (aFieldStructure != null && aFieldData.Length == aFieldStructure.Length)
            {
                ProjectProcessItem newItem = new ProjectProcessItem(null);

                for (int actField = 0; actField < aFieldStructure.Length; actField++)
                {
                    switch (aFieldStructure[actField])
                    {
                        case "GUID_ID": newItem.ID = Utility.CheckNullString(aFieldData[actField], null); break;
                        case "GUID_Parent": newItem.ID_Parent = Utility.CheckNullString(aFieldData[actField], null); break;
                        case "RowPos": newItem.RowPos = aFieldData[actField]; break;

                        case "Description": newItem.Description = aFieldData[actField]; break;

                        case "Address_GUID": newItem.Address_ID = Utility.CheckNullString(aFieldData[actField], null); break;
                        case "AddressName": newItem.AddressName = aFieldData[actField]; break;
                        case "AddressPerson": newItem.AddressPerson = aFieldData[actField]; break;

                        case "Contact_GUID": newItem.Contact_ID = Utility.CheckNullString(aFieldData[actField], null); break;
                        case "ContactName": newItem.ContactName = aFieldData[actField]; break;

                        case "InstructState": newItem.InstructState = aFieldData[actField]; break;

                        case "StartDate": newItem.SetStartDate(aFieldData[actField]); break;
                        case "EndDate": newItem.SetEndDate(aFieldData[actField]); break;

                        case "RealStartDate": newItem.SetRealStartDate(aFieldData[actField]); break;
                        case "RealCheckDate": newItem.SetRealCheckDate(aFieldData[actField]); break;
                        case "RealProgress": newItem.RealProgress = Utility.GetINTFromString(aFieldData[actField], -1); break;

                        case "ObjType": newItem.ObjType = aFieldData[actField]; break;

                        case "ModifyDate": 
                            newItem.SetModifyDate(aFieldData[actField]);
                            break;
                    }
                }

                if (BaseItem.IsValid(newItem))
                {
                    // Post-increment, so the first accepted item gets 0, the next 1, and so on;
                    // rejected records use no number.
                    newItem.GlobalRowPos = m_curGlobalRowPos++;
                    Items.Add(newItem);

                    result = true;

                    return newItem;
                }
            }
            return null;
        }

        public string[] GetProjectProcessFields(ProjectProcessItem aPJCI, TagFileStructInfo aFileStruct, out bool result)
        {
            result = false;

            // A null aFileStruct falls back to SingleItemFileStruct; names without a case stay
            // null in the output.
            if (aFileStruct == null) aFileStruct = SingleItemFileStruct;

            if (aFileStruct != null)
            {
                if (aPJCI != null)
                {
                    string[] fieldNames = aFileStruct.FileStructure;
                    int count = fieldNames.Length;
                    string[] fieldValues = new string[count];

                    for (int actField = 0; actField < count; actField++)
                    {
                        switch (fieldNames[actField])
                        {
                            case "GUID_ID": fieldValues[actField] = aPJCI.ID; break;
                            case "GUID_Parent": fieldValues[actField] = aPJCI.ID_Parent; break;
                            case "RowPos": fieldValues[actField] = aPJCI.RowPos; break;

                            case "Description": fieldValues[actField] = aPJCI.Description; break;

                            case "Address_GUID": fieldValues[actField] = aPJCI.Address_ID; break;
                            case "AddressName": fieldValues[actField] = aPJCI.AddressName; break;
                            case "AddressPerson": fieldValues[actField] = aPJCI.AddressPerson; break;

                            case "Contact_GUID": fieldValues[actField] = aPJCI.Contact_ID; break;
                            case "ContactName": fieldValues[actField] = aPJCI.ContactName; break;
 
                            case "InstructState": fieldValues[actField] = aPJCI.InstructState; break;
                            
                            case "StartDate": fieldValues[actField] = aPJCI.StartDateString; break;
                            case "EndDate": fieldValues[actField] = aPJCI.EndDateString; break;

                            case "RealStartDate": fieldValues[actField] = aPJCI.RealStartDateString; break; 
                            case "RealCheckDate": fieldValues[actField] = aPJCI.RealCheckDateString; break;
                            // -1 is written as an empty string, which AddProjectProcessByFields
                            // reads back as -1 through the same fallback.
                            case "RealProgress": fieldValues[actField] = (aPJCI.RealProgress != -1 ? aPJCI.RealProgress.ToString() : ""); break; // spez!
 
                            case "ObjType": fieldValues[actField] = aPJCI.ObjType; break; 

                            case "ModifyDate": 
                                fieldValues[actField] = aPJCI.ModifyDateString;
                                break;
                        }
                    }

                    result = true;
                    return fieldValues;
                }
            }
            return null;
        }

        /// <summary>
        /// Adds each valid item whose ID is neither in Items nor in aDeleteItems. Existing items
        /// are not updated or removed. A second item with the same ID in aMergeItems is skipped,
        /// because the first one is already in Items by then. On an exception the items added so
        /// far stay, and false is returned.
        /// </summary>
        public bool Merge(List<ProjectProcessItem> aMergeItems,
                          List<ObjectDeletedItem> aDeleteItems,
                          out string errorInfo)
        {
            errorInfo = null;

            bool retval = false;

            try
            {
                foreach (ProjectProcessItem item in aMergeItems)
                {
                    if (BaseItem.IsValid(item))
                        if (!Items.Exists(delegate(ProjectProcessItem cI) { return cI.ID == item.ID; } )
                            && !aDeleteItems.Exists(delegate(ObjectDeletedItem delI) { return delI.Object_GUID == item.ID; })
                            )
                        {
                            Items.Add(item);
                        }
                }

                retval = true;
            }
            catch (Exception e)
            {
                errorInfo = "Fehler beim Abgleich der Projekt-Vorgänge/Gewerke:\r\n" + e.Message;
            }

            return retval;
        }

        public List<ProjectProcessItem> FilterProcessItems(string aSearchText, bool aOnlyNormalProjectProcesses)
        {
            try
            {
                // With empty text, and aOnlyNormalProjectProcesses false, Items itself is
                // returned, so changes to the result change the collection.
                if (string.IsNullOrEmpty(aSearchText))
                    return aOnlyNormalProjectProcesses ? OnlyNormalProjectProcesses : Items;

                return aOnlyNormalProjectProcesses 
                    ? OnlyNormalProjectProcesses.FindAll(delegate(ProjectProcessItem item) { return item.ContainsTextWithoutNullCheck(aSearchText); } )
                    : Items.FindAll(delegate(ProjectProcessItem item) { return item.ContainsTextWithoutNullCheck(aSearchText); } );
                
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

        #region Ext BaseItemCollection

        public override void AcceptChanges()
        {
            // Marks every item Unchanged, after which HasChanges returns false.
            Items.ForEach(delegate(ProjectProcessItem pjPI) { pjPI.DirtyState = DirtyStates.Unchanged; });
        }

        public override bool HasChanges()
        {
            // True when any item is dirty; an empty list gives false.
            if (Items.TrueForAll(delegate(ProjectProcessItem pjPI) { return !pjPI.IsDirty; }))
                return false;

            return true;
        }

        #endregion
    }

    #endregion 
}
