/*
 * Holds the protocols of one project, together with the members, companies (process items) and
 * report points of the single protocol currently selected, and moves them between tagged CSV files
 * and in-memory lists. Loading runs from LoadMainDataFromFile or LoadDetailDataFromFile through
 * CSVFile.ParseDataFromTagCSV into the Add*ByFields methods. These map each row by column name
 * onto a new item and keep it only when BaseItem.IsValid accepts it; the Get*Fields methods turn
 * items back into rows in the column layout captured during a detail load. Selecting another
 * protocol through CurrentProtocolIndex or CurrentProtocol clears the three detail lists, their
 * loaded flags and their load IDs, then raises ProtocolChanged, so details have to be loaded again
 * after each switch. Removing an item only calls Delete on it; AcceptChanges later drops deleted
 * members and companies and resets dirty states, and HasChanges reports whether anything of the
 * selected protocol is still dirty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using sydaNia.MobileLib.Data;
using Microsoft.WindowsCE.Forms;


namespace sydaNia.MobileLib.BusinessObjects
{
    #region ProtocolItemCollection

    /// <summary>
    /// Keeps one list of all protocols plus three detail lists that are filled for whichever
    /// protocol m_curProtIdx selects. These detail lists are shared state that every selection
    /// change, reset and detail load rewrites.
    /// </summary>
    public class ProtocolItemCollection : BaseItemCollection
    {
        #region Constructors / Properties
        public ProtocolItemCollection()
            : base()
        {
        }
        #endregion

        #region Eventhandling

        /// <summary>
        /// Raised by both the CurrentProtocolIndex and the CurrentProtocol setter, after the detail
        /// data has been cleared, with the new index and item. The CurrentProtocolIndex setter
        /// raises it even when the index stays the same.
        /// </summary>
        public event ProtocolChangeEventHandler ProtocolChanged;

        private void OnProtocolChanged(ProtocolChangeEventArgs e)
        {
            // The null check keeps the call from throwing a NullReferenceException when no handler
            // is attached.
            if (ProtocolChanged != null)
            {
                this.ProtocolChanged(e);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// SetLoadInfo sets each load ID to a new compact GUID on every detail load attempt, and
        /// ClearCurrentProtocolData resets it to null, so a changed value shows that the matching
        /// list was loaded again.
        /// </summary>
        public string CurProtocolMemberLoadID { get; private set; }

        public string CurProtocolProcessLoadID { get; private set; }

        public string CurProtocolReportLoadID { get; private set; }

        /// <summary>
        /// ClearCurrentProtocolData sets this back to false, so every selection change drops it;
        /// nothing in this class sets it to true.
        /// </summary>
        public bool CurrentProtocolExplicitSelected { get; set; }

        /// <summary>
        /// Feeds CurrentProtocolIsNewOrLast. ClearAllProtocolData resets it, but
        /// ClearCurrentProtocolData does not, so it survives a change of selection.
        /// </summary>
        public bool CurrentProtocolIsNew { get; set; }

        /// <summary>
        /// -1 means no protocol is selected. CurrentProtocolDefined also treats any index at or
        /// past Items.Count as undefined, for example after entries are taken out of the public
        /// Items list.
        /// </summary>
        private int m_curProtIdx = -1;
        /// <summary>
        /// Keeps insertion order: file rows are appended at the end, while AddNewProtocol inserts
        /// at index 0.
        /// </summary>
        private List<ProtocolItem> m_Items = new List<ProtocolItem>();
        /// <summary>
        /// Holds detail data of the selected protocol only. It is cleared on a selection change, by
        /// ClearCurrentProtocolData and per type by ResetProtocolDetailData.
        /// </summary>
        private List<ProtocolMemberItem> m_CurrentProtocolMembers = new List<ProtocolMemberItem>();
        private List<ProtocolProcessItem> m_CurrentProtocolProcesses = new List<ProtocolProcessItem>();
        private List<ProtocolReportItem> m_CurrentProtocolReports = new List<ProtocolReportItem>();

        public List<string> AllProtocolNames
        {
            // Projects each protocol's Description into a new list in Items order, so a position
            // in this list matches the value CurrentProtocolIndex uses for the same protocol.
            get { return m_Items.ConvertAll<string>(delegate(ProtocolItem project) { return project.Description; }); }
        }

        public bool CurrentProtocolDefined
        {
            // Example: with 3 items, index 2 is defined, while -1 and 3 are not.
            get { return (m_curProtIdx != -1 && m_curProtIdx < m_Items.Count); }
        }

        /// <summary>
        /// Indizierte Zugriff auf das aktuell gewählte Protokoll in der Liste der Protokolle
        /// </summary>
        public int CurrentProtocolIndex
        {
            get { return m_curProtIdx; }
            set
            {
                // Detail data is only cleared when the index really changes. Setting the same
                // index again keeps the loaded members, companies and reports, but the event below
                // still fires.
                if (m_curProtIdx != value)
                {
                    ClearCurrentProtocolData();     // andere Protokoll-Daten löschen
                }
                m_curProtIdx = value;
                // value must be a valid index, because the event argument reads m_Items[value].
                // For -1 or a value past the end this throws after the index has already been
                // stored.
                OnProtocolChanged(new ProtocolChangeEventArgs(m_curProtIdx, m_Items[value]));
            }
        }

        /// <summary>
        /// Das aktuell gewählte Protokoll (mit Zugriff via Object)
        /// </summary>
        public ProtocolItem CurrentProtocol
        {
            get { return (CurrentProtocolDefined ? m_Items[m_curProtIdx] : null); }
            set
            {
                // IndexOf yields -1 when the item is not in Items. That leaves no protocol
                // defined, while the event still carries the item that was passed.
                m_curProtIdx = m_Items.IndexOf(value);
                // Unlike the index setter, this clears the detail data every time, even when the
                // same protocol is set again.
                ClearCurrentProtocolData();     // andere Protokoll-Daten löschen
                OnProtocolChanged(new ProtocolChangeEventArgs(m_curProtIdx, value));
            }
        }

        /// <summary>
        /// Liste aller Protokolle des aktuellen Bauvorhabens
        /// </summary>
        public List<ProtocolItem> Items { get { return this.m_Items; } }

        /// <summary>
        /// Liste der Protokoll-Teilnehmer der aktuell gewählten Besprechung
        /// </summary>
        public List<ProtocolMemberItem> CurrentProtocolMembers { get { return this.m_CurrentProtocolMembers; } }

        /// <summary>
        /// Liste der Protokoll-Gewerke der aktuell gewählten Besprechung
        /// </summary>
        public List<ProtocolProcessItem> CurrentProtocolProcesses { get { return this.m_CurrentProtocolProcesses; } }

        /// <summary>
        /// Liste der Protokoll-Punkte der aktuell gewählten Besprechung
        /// </summary>
        public List<ProtocolReportItem> CurrentProtocolReports { get { return this.m_CurrentProtocolReports; } }

        /// <summary>
        /// Gibt an, ob die aktuell gewählte oder zu definierende Besprechung die aktuellste oder neu ist
        /// </summary>
        public bool CurrentProtocolIsNewOrLast { get { return (CurrentProtocolIsNew || this.m_curProtIdx == 0); } }

        /// <summary>
        /// SetLoadInfo sets these flags after a detail load attempt (true only on success);
        /// ResetProtocolDetailData and ClearCurrentProtocolData reset them to false. AcceptChanges
        /// only touches lists whose flag is true.
        /// </summary>
        public bool ProtocolMembersOfCurProtocolLoaded = false;
        public bool ProtocolProcessesOfCurProtocolLoaded = false;
        public bool ProtocolReportsOfCurProtocolLoaded = false;

        /// <summary>
        /// These column layouts are captured from a detail file when LoadDetailDataFromFile runs
        /// with aSetFileStructure true. The matching Get*Fields methods write their rows in exactly
        /// this column order, so they depend on such a load having happened first.
        /// </summary>
        public TagFileStructInfo ProtocolItemFileStruct;
        public TagFileStructInfo PTMemberItemFileStruct;
        public TagFileStructInfo PTProcessItemFileStruct;
        public TagFileStructInfo PTReportItemFileStruct;

        // Additional variables
        public bool HasAddedParticipants
        {
            // A member with an empty ProjectMember_ID is an additional participant, as created by
            // the ContactItem overload of AddNewProtocolMember. This is true as soon as at least
            // one such member exists.
            get { return (m_CurrentProtocolMembers.FindIndex(delegate(ProtocolMemberItem ptMI) { return (string.IsNullOrEmpty(ptMI.ProjectMember_ID)); }) != -1); }
        }

        public List<ProtocolMemberItem> CurrentProtocolAddedParticipants
        {
            // FindAll returns a new list holding the same member objects, so edits to the items
            // show up in CurrentProtocolMembers, but adding to or removing from the returned list
            // does not.
            get { return m_CurrentProtocolMembers.FindAll(delegate(ProtocolMemberItem ptMI) { return (string.IsNullOrEmpty(ptMI.ProjectMember_ID)); }); }
        }

        public int ParticipantMembersCount
        {
            // Counts members with OnSite set. Rows loaded from a file without an OnSite column
            // count as well, because AddProtocolMemberByFields makes them on site.
            get { return m_CurrentProtocolMembers.FindAll(delegate(ProtocolMemberItem ptMI) { return (ptMI.OnSite); }).Count; }
        }

        public int OnSiteCompaniesCount
        {
            get
            {
                try
                {
                    // htDistinct records each Address_ID already seen, so only the first company
                    // entry per address is judged. Example: entries A (not on site), A (on site),
                    // B (on site) give 1, because the second A is skipped as a duplicate.
                    Hashtable htDistinct = new Hashtable();
                    return m_CurrentProtocolProcesses.FindAll(
                        delegate(ProtocolProcessItem ptPI)
                        {
                            // Entries without an Address_ID never count.
                            if (!string.IsNullOrEmpty(ptPI.Address_ID) && !htDistinct.Contains(ptPI.Address_ID))
                            {
                                htDistinct.Add(ptPI.Address_ID, null);
                                return ptPI.OnSite;
                            }
                            return false;
                        }).Count;
                }
                catch (Exception) { return 0; }
            }
        }
        #endregion

        #region Method GetItem HTID

        /// <summary>
        /// Liefert die Protokoll-Werte aus der Liste der Protokolle zur übergebenen ID.
        /// </summary>
        public ProtocolItem GetProtocolByID(string aID)
        {
            try
            {
                // Equals makes this an exact, case-sensitive match. Find returns null when nothing
                // matches, and any exception also ends in null through the catch.
                return m_Items.Find(delegate(ProtocolItem ptI) { return ptI.ID.Equals(aID); });
            }
            catch { return null; }
        }

        /// <summary>
        /// Liefert die Protokoll-Teilnehmer aus der Liste zur übergebenen ID.
        /// </summary>
        public ProtocolMemberItem GetProtocolMemberByID(string aID)
        {
            try
            {
                // The == comparison on strings is ordinal and case-sensitive, unlike the lookup in
                // GetProtocolMemberByPMID.
                return m_CurrentProtocolMembers.Find(delegate(ProtocolMemberItem ptMI) { return ptMI.ID == aID; });
            }
            catch { return null; }
        }

        /// <summary>
        /// Liefert die Protokoll-Teilnehmer aus der Liste zur übergebenen Projektteilnehmer-ID.
        /// </summary>
        public ProtocolMemberItem GetProtocolMemberByPMID(string aPMID)
        {
            try
            {
                // Members without a ProjectMember_ID are skipped, so additional participants are
                // never returned here. The comparison ignores case, so "ab12" matches "AB12".
                return m_CurrentProtocolMembers.Find(delegate(ProtocolMemberItem ptMI) { return (!string.IsNullOrEmpty(ptMI.ProjectMember_ID) && string.Compare(ptMI.ProjectMember_ID, aPMID, true) == 0); });
            }
            catch { return null; }
        }

        /// <summary>
        /// Liefert die Protokoll-Firmendaten aus der Liste zur übergebenen ID.
        /// </summary>
        public ProtocolProcessItem GetProtocolProcessByID(string aID)
        {
            try
            {
                // Searches only the companies of the selected protocol, by exact ID.
                return m_CurrentProtocolProcesses.Find(delegate(ProtocolProcessItem ptPI) { return ptPI.ID == aID; });
            }
            catch { return null; }
        }

        /// <summary>
        /// Liefert die Protokoll-Firmendaten aus der Liste zur übergebenen Projektfirmen-ID.
        /// </summary>
        public ProtocolProcessItem GetProtocolProcessByPJPID(string aPJPID)
        {
            try
            {
                // ProjectProcess_ID is filled from the ProjectCompany_GUID column when a file is
                // loaded, and from the project process item's ID in AddNewProtocolProcess.
                return m_CurrentProtocolProcesses.Find(delegate(ProtocolProcessItem ptPI) { return ptPI.ProjectProcess_ID == aPJPID; });
            }
            catch { return null; }
        }

        /// <summary>
        /// Liefert den Protokoll-Punkt aus der Liste zur übergebenen ID.
        /// </summary>
        public ProtocolReportItem GetProtocolReportByID(string aID)
        {
            try
            {
                // Searches only the report points of the selected protocol; null when none matches
                // or the search throws.
                return m_CurrentProtocolReports.Find(delegate(ProtocolReportItem ptRI) { return ptRI.ID == aID; });
            }
            catch { return null; }
        }
        #endregion

        #region Clear Data
        /// <summary>
        /// Alle Protokoll-Daten löschen
        /// </summary>
        public void ClearAllProtocolData()
        {
            // No ProtocolChanged event is raised here. The four file structure fields keep their
            // values for later writes.
            m_curProtIdx = -1;
            m_Items.Clear();
            // TrimExcess gives back the spare capacity the cleared list would otherwise keep.
            m_Items.TrimExcess();
            ClearCurrentProtocolData();
            CurrentProtocolIsNew = false;
        }

        /// <summary>
        /// Die Daten des aktuellen Protokolls löschen
        /// </summary>
        public void ClearCurrentProtocolData()
        {
            // Used for selection changes as well, so everything tied to the old protocol is
            // dropped: the load IDs, the explicit-selection flag, and all three lists with their
            // capacity and their loaded flags. Items, CurrentProtocolIsNew and the file structures
            // stay as they are.
            CurProtocolMemberLoadID = null;
            CurProtocolProcessLoadID = null;
            CurProtocolReportLoadID = null;
            CurrentProtocolExplicitSelected = false;
            m_CurrentProtocolMembers.Clear();
            m_CurrentProtocolMembers.TrimExcess();
            ProtocolMembersOfCurProtocolLoaded = false;
            m_CurrentProtocolProcesses.Clear();
            m_CurrentProtocolProcesses.TrimExcess();
            ProtocolProcessesOfCurProtocolLoaded = false;
            m_CurrentProtocolReports.Clear();
            m_CurrentProtocolReports.TrimExcess();
            ProtocolReportsOfCurProtocolLoaded = false;
        }
        #endregion

        #region Methods AddProt

        // LoadMainData

        public bool LoadMainDataFromFile(string aFilePath, bool aCheckFileExist, out string errorInfo)
        {
            // Reads only the Protocol table of a tagged CSV file and appends each row to Items
            // without clearing the list first. With aCheckFileExist false the existence check is
            // skipped and parsing is tried directly. On success result is true and errorInfo stays
            // null; every failure path fills errorInfo with a German message.
            errorInfo = null;
            bool result = false;

            try
            {
                if (!aCheckFileExist || File.Exists(aFilePath))
                {
                    TagCSVParseData parsedData = CSVFile.ParseDataFromTagCSV(aFilePath,
                        FileDataTypes.ProtocolData,
                        BusinessItemTypes.Protocol,
                        LoadTypes._Unknown,
                        FileLoadStructure.FileTag);
                    if (parsedData != null && parsedData.HasLoadedTables)
                    {
                        TagCSVParseDataTable tableData = parsedData.GetTableData(BusinessItemTypes.Protocol);
                        if (tableData != null)
                        {
                            foreach (string[] fieldData in tableData.TableData)
                            {
                                // The first row that AddProtocolByFields rejects ends the load,
                                // and errorInfo then shows that row's fields joined by ';'. Rows
                                // accepted before it stay in Items.
                                AddProtocolByFields(tableData.TableCheck.FieldStructure, fieldData, out result);
                                if (!result)
                                {
                                    errorInfo = string.Format(
                                        "Die Daten aus\r\n{0}\r\nkönnen nicht geladen werden!" +
                                        "\r\nHinweis: Datensatz [{1}]\r\nungültig?",
                                        aFilePath, (fieldData != null ? string.Join(";", fieldData) : null));

                                    return false;
                                }
                            }
                            // This is also reached for an empty table, so a file that has a
                            // Protocol table without rows still counts as success.
                            result = true;
                        }
                        else
                        {
                            // The file parsed, but it holds no table of type Protocol.
                            errorInfo = string.Format("Keine Daten vom Typ {0} gefunden!", BusinessItemTypes.Protocol);
                        }
                    }
                    else
                    {
                        // Parsing returned nothing or no loaded tables.
                        errorInfo = string.Format("Protokolldaten aus\r\n{0}\r\nkönnen nicht geladen werden!", aFilePath);
                    }
                }
                else
                {
                    errorInfo = string.Format("Protokolldaten können nicht geladen werden!\r\nHinweis: Datei '{0}'\r\nnicht gefunden!", aFilePath);
                }
            }
            catch (Exception exc)
            {
                // Any exception during parsing or mapping ends up here, with its message added
                // after a fixed German prefix.
                errorInfo = "Schwerer Fehler beim Laden der Protokolldaten:\r\n" + exc.Message;
            }
            return result;
        }

        // LoadDetailData

        public bool LoadDetailDataFromFile(string aFilePath, BusinessItemTypes aRequestedPTLType, bool aSetFileStructure, out string errorInfo)
        {
            // Loads the detail tables of the requested type into the selected protocol's lists:
            // ProtocolDetails loads all three, or a single one of ProtocolMember, ProtocolProcess
            // and ProtocolReport. Unlike the main load, the file must exist.
            errorInfo = null;
            bool result = false;

            // The requested lists are emptied before the file is even checked, so a failed load
            // leaves them empty instead of holding data of a protocol selected earlier.
            ResetProtocolDetailData(aRequestedPTLType);       // Protokoll-Details eines bestimmten Typs löschen

            try
            {
                if (File.Exists(aFilePath))
                {
                    TagCSVParseData parsedData = CSVFile.ParseDataFromTagCSV(aFilePath,
                        FileDataTypes.ProtocolData,
                        aRequestedPTLType,
                        LoadTypes._Unknown,
                        FileLoadStructure.FileTag);
                    if (parsedData != null && parsedData.HasLoadedTables)
                    {
                        // Every table in the parse result is dispatched by its business type.
                        // Tables of any other type match no case and are ignored.
                        foreach (TagCSVParseDataTable tableData in parsedData.Tables)
                        {
                            switch (tableData.TableCheck.BusinessItemType)
                            {
                                case BusinessItemTypes.Protocol:
                                    // With aSetFileStructure true, the table name and column order
                                    // are kept so that GetProtocolFields can later write rows in
                                    // the same layout.
                                    if (aSetFileStructure)
                                    {
                                        ProtocolItemFileStruct = new TagFileStructInfo(
                                            tableData.TableCheck.TableName, tableData.TableCheck.FieldStructure);
                                    }
                                    foreach (string[] fieldData in tableData.TableData)
                                    {
                                        // Protocol rows go to Items, which this method does not
                                        // reset, so they are appended next to any protocols
                                        // already loaded.
                                        AddProtocolByFields(tableData.TableCheck.FieldStructure, fieldData, out result);
                                        if (!result)
                                        {
                                            errorInfo = string.Format(
                                                "Die Daten aus\r\n{0}\r\nkönnen nicht geladen werden!" +
                                                "\r\nHinweis: Datensatz [{1}]\r\nungültig?",
                                                aFilePath, (fieldData != null ? string.Join(";", fieldData) : null));

                                            // Returning here still runs the finally block, which
                                            // then records the requested types as not loaded.
                                            return false;
                                        }
                                    }
                                    break;
                                case BusinessItemTypes.ProtocolMember:
                                    if (aSetFileStructure)
                                    {
                                        PTMemberItemFileStruct = new TagFileStructInfo(
                                            tableData.TableCheck.TableName, tableData.TableCheck.FieldStructure);
                                    }
                                    foreach (string[] fieldData in tableData.TableData)
                                    {
                                        // Member rows go to the selected protocol's member list,
                                        // through the same by-name column mapping.
                                        AddProtocolMemberByFields(tableData.TableCheck.FieldStructure, fieldData, out result);
                                        if (!result)
                                        {
                                            errorInfo = string.Format(
                                                "Die Daten aus\r\n{0}\r\nkönnen nicht geladen werden!" +
                                                "\r\nHinweis: Datensatz [{1}]\r\nungültig?",
                                                aFilePath, (fieldData != null ? string.Join(";", fieldData) : null));

                                            return false;
                                        }
                                    }
                                    break;
                                case BusinessItemTypes.ProtocolProcess:
                                    if (aSetFileStructure)
                                    {
                                        PTProcessItemFileStruct = new TagFileStructInfo(
                                            tableData.TableCheck.TableName, tableData.TableCheck.FieldStructure);
                                    }
                                    foreach (string[] fieldData in tableData.TableData)
                                    {
                                        // Company rows go to the selected protocol's company list.
                                        AddProtocolProcessByFields(tableData.TableCheck.FieldStructure, fieldData, out result);
                                        if (!result)
                                        {
                                            errorInfo = string.Format(
                                                "Die Daten aus\r\n{0}\r\nkönnen nicht geladen werden!" +
                                                "\r\nHinweis: Datensatz [{1}]\r\nungültig?",
                                                aFilePath, (fieldData != null ? string.Join(";", fieldData) : null));

                                            return false;
                                        }
                                    }
                                    break;
                                case BusinessItemTypes.ProtocolReport:
                                    if (aSetFileStructure)
                                    {
                                        PTReportItemFileStruct = new TagFileStructInfo(
                                            tableData.TableCheck.TableName, tableData.TableCheck.FieldStructure);
                                    }
                                    foreach (string[] fieldData in tableData.TableData)
                                    {
                                        // Report rows go to the selected protocol's report list.
                                        AddProtocolReportByFields(tableData.TableCheck.FieldStructure, fieldData, out result);
                                        if (!result)
                                        {
                                            errorInfo = string.Format(
                                                "Die Daten aus\r\n{0}\r\nkönnen nicht geladen werden!" +
                                                "\r\nHinweis: Datensatz [{1}]\r\nungültig?",
                                                aFilePath, (fieldData != null ? string.Join(";", fieldData) : null));

                                            return false;
                                        }
                                    }
                                    break;
                            }
                        }
                        // DataLoaded is set only on this path, after every table has been read
                        // without a rejected row.
                        DataLoaded = true;
                        result = true;
                    }
                    else
                    {
                        errorInfo = string.Format("Protokolldaten aus\r\n{0}\r\nkönnen nicht geladen werden!", aFilePath);
                    }
                }
                else
                {
                    errorInfo = string.Format("Protokolldaten können nicht geladen werden!\r\nHinweis: Datei '{0}'\r\nnicht gefunden!", aFilePath);
                }
            }
            catch (Exception exc)
            {
                errorInfo = "Schwerer Fehler beim Laden der Protokolldaten:\r\n" + exc.Message;
            }
            finally
            {
                // Runs on every exit, early returns and exceptions included. The loaded flags take
                // the outcome, and each requested type gets a new load ID even when loading
                // failed.
                SetLoadInfo(result, aRequestedPTLType);
            }
            return result;
        }

        /// <summary>
        /// Reads the member, company and report tables of a detail file without touching any
        /// collection instance and registers the address IDs those rows reference in aPjUAR.
        /// Returns true once parsing yields loaded tables, however many IDs were found; the error
        /// handling matches LoadMainDataFromFile.
        /// </summary>
        public static bool LoadAddressDataFromFile(string aFilePath, bool aCheckFileExist, ref ProjectUsedAddressRole aPjUAR, out string errorInfo)
        {
            errorInfo = null;
            bool result = false;
            
            try
            {
                if (!aCheckFileExist || File.Exists(aFilePath))
                {
                    TagCSVParseData parsedData = CSVFile.ParseDataFromTagCSV(aFilePath,
                        FileDataTypes.ProtocolData,
                        BusinessItemTypes.ProtocolDetails,
                        LoadTypes._Unknown,
                        FileLoadStructure.FileTag);
                    if (parsedData != null && parsedData.HasLoadedTables)
                    {
                        // Both locals are reused across rows, and each GetMemberAddressIDByFields
                        // call assigns addExtraInfoID again.
                        string addExtraInfoID;
                        string addID;
                        foreach (TagCSVParseDataTable tableData in parsedData.Tables)
                        {
                            switch (tableData.TableCheck.BusinessItemType)
                            {
                                case BusinessItemTypes.ProtocolMember:
                                    foreach (string[] fieldData in tableData.TableData)
                                    {
                                        addID = GetMemberAddressIDByFields(tableData.TableCheck.FieldStructure, fieldData, out addExtraInfoID);
                                        // Only members whose ProjectMember_GUID value came out
                                        // null or empty are registered, as Function addresses with
                                        // the label for additional participants. Members tied to a
                                        // project member are skipped.
                                        if (string.IsNullOrEmpty(addExtraInfoID)) // zusätzlicher Teilnehmer nur Kontakt
                                        {
                                            aPjUAR.AddProjUsedAddressID(addID, ProjectAddressInfoTypes.Function, "zusätzlicher Teiln.", false);
                                        }
                                    }
                                    break;

                                case BusinessItemTypes.ProtocolProcess:
                                    foreach (string[] fieldData in tableData.TableData)
                                    {
                                        // Every company row registers as a Craft address whatever
                                        // GetProcessAddressIDByFields returns, null included when
                                        // the row has no Address_GUID column.
                                        aPjUAR.AddProjUsedAddressID(
                                            GetProcessAddressIDByFields(tableData.TableCheck.FieldStructure, fieldData),
                                            ProjectAddressInfoTypes.Craft,
                                            null, true);
                                    }
                                    break;

                                case BusinessItemTypes.ProtocolReport:
                                    foreach (string[] fieldData in tableData.TableData)
                                    {
                                        // Every report row registers its Address_GUID value as a
                                        // Function address labelled "Verantwortlicher".
                                        aPjUAR.AddProjUsedAddressID(
                                            GetReportAddressIDByFields(tableData.TableCheck.FieldStructure, fieldData),
                                            ProjectAddressInfoTypes.Function, "Verantwortlicher", false);
                                    }
                                    break;
                            }
                       }
                        result = true;
                    }
                    else
                    {
                        errorInfo = string.Format("Protokolldaten aus\r\n{0}\r\nkönnen nicht geladen werden!", aFilePath);
                    }
                }
                else
                {
                    errorInfo = string.Format("Protokolldaten können nicht geladen werden!\r\nHinweis: Datei '{0}'\r\nnicht gefunden!", aFilePath);
                }
            }
            catch (Exception exc)
            {
                errorInfo = "Schwerer Fehler beim Laden der Protokolldaten:\r\n" + exc.Message;
            }
            return result;
        }

        #region 3nd Subsection Sets

        /// <summary>
        /// ProtocolDetails fans out to the three detail types. Protocol, or any other type, matches
        /// no case and changes nothing. Each detail type gets its loaded flag set to the outcome
        /// and a fresh compact GUID as load ID, whatever aSuccessfulLoad is.
        /// </summary>
        public void SetLoadInfo(bool aSuccessfulLoad, BusinessItemTypes aPTLType)
        {
            switch (aPTLType)
            {
                case BusinessItemTypes.ProtocolDetails:
                    SetLoadInfo(aSuccessfulLoad, BusinessItemTypes.ProtocolMember);
                    SetLoadInfo(aSuccessfulLoad, BusinessItemTypes.ProtocolProcess);
                    SetLoadInfo(aSuccessfulLoad, BusinessItemTypes.ProtocolReport);
                    break;

                case BusinessItemTypes.ProtocolMember:
                    ProtocolMembersOfCurProtocolLoaded = aSuccessfulLoad;
                    CurProtocolMemberLoadID = Utility.GetNewCompactGUID();
                    break;

                case BusinessItemTypes.ProtocolProcess:
                    ProtocolProcessesOfCurProtocolLoaded = aSuccessfulLoad;
                    CurProtocolProcessLoadID = Utility.GetNewCompactGUID();
                    break;

                case BusinessItemTypes.ProtocolReport:
                    ProtocolReportsOfCurProtocolLoaded = aSuccessfulLoad;
                    CurProtocolReportLoadID = Utility.GetNewCompactGUID();
                    break;
            }
        }
        #endregion
        #endregion


        /// <summary>
        /// Uses the same fan-out as SetLoadInfo. It clears the lists without TrimExcess and leaves
        /// the load IDs and the explicit-selection flag unchanged, unlike ClearCurrentProtocolData.
        /// </summary>
        public void ResetProtocolDetailData(BusinessItemTypes aProtocolBusinessItemType)
        {
            switch (aProtocolBusinessItemType)
            {
                case BusinessItemTypes.ProtocolDetails:
                    ResetProtocolDetailData(BusinessItemTypes.ProtocolMember);
                    ResetProtocolDetailData(BusinessItemTypes.ProtocolProcess);
                    ResetProtocolDetailData(BusinessItemTypes.ProtocolReport);
                    break;

                case BusinessItemTypes.ProtocolMember:
                    m_CurrentProtocolMembers.Clear();
                    ProtocolMembersOfCurProtocolLoaded = false;
                    break;

                case BusinessItemTypes.ProtocolProcess:
                    m_CurrentProtocolProcesses.Clear();
                    ProtocolProcessesOfCurProtocolLoaded = false;
                    break;

                case BusinessItemTypes.ProtocolReport:
                    m_CurrentProtocolReports.Clear();
                    ProtocolReportsOfCurProtocolLoaded = false;
                    break;
            }
        }

        /// <summary>
        /// Die Protokoll-Daten mit den übergebenen Daten ergänzen
        /// </summary>
        /// <param name="aFieldStructure">Felddefinition der im aFieldData übergebenen Elemente</param>
        /// <param name="aFieldData">Ein Datenset der zu ergänzenden Datei</param>
        public ProtocolItem AddProtocolByFields(string[] aFieldStructure, string[] aFieldData, out bool result)
        {
            // Returns the new item with result true only when a structure is given, it has as many
            // columns as the row, and the filled item passes BaseItem.IsValid. Otherwise the
            // result is null and false, and nothing is added.
            result = false;
            // aFieldData must not be null, because its Length is read whenever a structure is
            // given.
            if ((aFieldStructure != null) && (aFieldData.Length == aFieldStructure.Length))
            {
                // The item starts with a null ID, and only the GUID_ID column sets it.
                ProtocolItem ptI = new ProtocolItem(null);

                for (int i = 0; i < aFieldStructure.Length; i++)
                {
                    // Columns are matched by name, so their order in the file does not matter.
                    // Unknown names are ignored, and absent columns leave the item's defaults.
                    switch (aFieldStructure[i])
                    {
                        case "GUID_ID":
                            // ID columns go through Utility.CheckNullString with null as fallback,
                            // while text columns such as Description take the raw cell value.
                            ptI.ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Protocol_ID":
                            ptI.Protocol_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Project_GUID":
                            ptI.Project_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "ProtocolDate":
                            // Date columns are handed to the item's setter methods as raw strings,
                            // which do the parsing.
                            ptI.SetProtocolDate(aFieldData[i]);
                            break;
                        case "Description":
                            ptI.Description = aFieldData[i];
                            break;
                        case "Phase":
                            ptI.Phase_ID = aFieldData[i];
                            break;
                        case "Weather":
                            ptI.Weather_ID = aFieldData[i];
                            break;
                        case "Wind":
                            ptI.Wind_ID = aFieldData[i];
                            break;
                        case "TempMin":
                            ptI.TempMin_ID = aFieldData[i];
                            break;
                        case "TempMax":
                            ptI.TempMax_ID = aFieldData[i];
                            break;
                        case "Humidy":
                            ptI.Humidy_ID = aFieldData[i];
                            break;
                        case "InfoText":
                            ptI.InfoText = aFieldData[i];
                            break;
                        case "CreateDate":
                            ptI.SetCreateDate(aFieldData[i]);
                            break;
                        case "ModifyDate":
                            ptI.SetModifyDate(aFieldData[i]);
                            break;
                    }
                }

                if (BaseItem.IsValid(ptI))
                {
                    // Appended at the end of Items, unlike AddNewProtocol, which inserts at the
                    // front.
                    m_Items.Add(ptI);
                    result = true;
                    return ptI;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds one row for aPTI in the column order of ProtocolItemFileStruct, so a detail load
        /// with aSetFileStructure true must have happened first. Columns without a case stay null
        /// in the row. Any exception gives null with result false.
        /// </summary>
        public string[] GetProtocolFields(ProtocolItem aPTI, out bool result)
        {
            result = false;
            try
            {
                string[] tags = ProtocolItemFileStruct.FileStructure;
                int tagCnt = tags.Length;
                string[] data = new string[tagCnt];
                for (int i = 0; i < tagCnt; i++)
                {
                    switch (tags[i])
                    {
                        case "GUID_ID":
                            data[i] = aPTI.ID;
                            break;
                        case "Protocol_ID":
                            data[i] = aPTI.Protocol_ID;
                            break;
                        case "Project_GUID":
                            data[i] = aPTI.Project_ID;
                            break;
                        case "ProtocolDate":
                            data[i] = aPTI.ProtocolDateString;
                            break;
                        case "Description":
                            data[i] = aPTI.Description;
                            break;
                        case "Phase":
                            data[i] = aPTI.Phase_ID;
                            break;
                        case "Weather":
                            data[i] = aPTI.Weather_ID;
                            break;
                        case "Wind":
                            data[i] = aPTI.Wind_ID;
                            break;
                        case "TempMin":
                            data[i] = aPTI.TempMin_ID;
                            break;
                        case "TempMax":
                            data[i] = aPTI.TempMax_ID;
                            break;
                        case "Humidy":
                            data[i] = aPTI.Humidy_ID;
                            break;
                        case "InfoText":
                            // The InfoText column is written from InfoTextFile, not from the
                            // InfoText property that the loader fills.
                            data[i] = aPTI.InfoTextFile;
                            break;
                        case "CreateDate":
                            data[i] = aPTI.CreateDateString;
                            break;
                        case "ModifyDate":
                            data[i] = aPTI.ModifyDateString;
                            break;
                    }
                }
                result = true;
                return data;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Creates a protocol with a new compact GUID and puts it at the front of Items. Its create
        /// date and protocol date are aCreateDate, and the current time is used when
        /// DateTime.MinValue is passed. Returns null with result false when BaseItem.IsValid
        /// rejects it.
        /// </summary>
        public ProtocolItem AddNewProtocol(out bool result, DateTime aCreateDate)
        {
            result = false;
            ProtocolItem protI = new ProtocolItem(Utility.GetNewCompactGUID());

            if (aCreateDate == DateTime.MinValue)
            {
                aCreateDate = DateTime.Now; // Heute
            }

            protI.SetCreateDate(aCreateDate);
            protI.SetProtocolDate(aCreateDate);  // Vorbelegung mit Heute-Datum
            // New is called last, with the same timestamp as the two dates above.
            protI.New(aCreateDate);
            if (BaseItem.IsValid(protI))
            {
                // Inserting at 0 shifts every existing protocol up by one. m_curProtIdx is not
                // adjusted here, and index 0 is what CurrentProtocolIsNewOrLast treats as the
                // latest protocol.
                m_Items.Insert(0, protI);
                result = true;
                return protI;
            }
            return null;
        }


        /// <summary>
        /// Returns the ID of the protocol with the latest ProtocolDate, skipping the one with
        /// aExcludedID. Example: A dated day 1, B day 5 and C day 5 give B, because C is not
        /// strictly later. With no other items, or only items dated DateTime.MinValue, the result
        /// is null and the out date stays MinValue.
        /// </summary>
        public string GetLastProtocolID(string aExcludedID, out DateTime DateOfLastProtocol)
        {
            string lastID = null;
            DateTime protDate = DateTime.MinValue;

            foreach (ProtocolItem ptI in m_Items)
            {
                // The exclusion compares with ==, so it is ordinal; a null aExcludedID excludes
                // only items whose ID is null.
                if (ptI.ID != aExcludedID)
                {
                    if (ptI.ProtocolDate > protDate)
                    {
                        lastID = ptI.ID;
                        protDate = ptI.ProtocolDate;
                    }
                }
            }
            DateOfLastProtocol = protDate;
            return lastID;
        }

        /// <summary>
        /// Die Protokoll-Teilnehmer mit den übergebenen Daten ergänzen
        /// </summary>
        /// <param name="aFieldStructure">Felddefinition der im aFieldData übergebenen Elemente</param>
        /// <param name="aFieldData">Ein Datenset der zu ergänzenden Datei</param>
        public ProtocolMemberItem AddProtocolMemberByFields(string[] aFieldStructure, string[] aFieldData, out bool result)
        {
            // Follows the same row rules as AddProtocolByFields, but adds the accepted member to
            // the selected protocol's member list.
            result = false;
            if ((aFieldStructure != null) && (aFieldData.Length == aFieldStructure.Length))
            {
                // bOnSiteFound remembers whether the row had an OnSite column at all. When the
                // column is absent the member becomes on site; when it is present, CheckBoolString
                // decides, with false as the fallback passed to it.
                bool bOnSiteFound = false;
                ProtocolMemberItem ptMI = new ProtocolMemberItem(null);

                for (int i = 0; i < aFieldStructure.Length; i++)
                {
                    switch (aFieldStructure[i])
                    {
                        case "GUID_ID":
                            ptMI.ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "ProjectMember_GUID":
                            // A null or empty ProjectMember_ID is what marks a member as an
                            // additional participant for HasAddedParticipants and
                            // CurrentProtocolAddedParticipants.
                            ptMI.ProjectMember_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Address_GUID":
                            ptMI.Address_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "AddressName":
                            ptMI.AddressName = aFieldData[i];
                            break;
                        case "AddressPerson":
                            ptMI.AddressPerson = aFieldData[i];
                            break;
                        case "ContactName":
                            ptMI.ContactName = aFieldData[i];
                            break;
                        case "OnSite":
                            bOnSiteFound = true;
                            ptMI.OnSite = Utility.CheckBoolString(aFieldData[i], false);
                            break;
                        case "ChangeState":
                            // ChangeState is read into a byte mask, with 0 as fallback, and
                            // GetProtocolMemberFields writes it back through ToStringDec.
                            ptMI.ChangeState.Mask = Utility.GetBYTEFromString(aFieldData[i], 0);
                            break;
                        case "ModifyDate":
                            ptMI.SetModifyDate(aFieldData[i]);
                            break;
                    }
                }

                if (BaseItem.IsValid(ptMI))
                {
                    // This runs only after validation, so it affects only members that are kept.
                    if (!bOnSiteFound)  // Korrektur falls Attribut in Datei fehlt
                    {
                        ptMI.OnSite = true;
                    }
                    m_CurrentProtocolMembers.Add(ptMI);
                    result = true;
                    return ptMI;
                }
            }
            return null;
        }

        public static string GetMemberAddressIDByFields(string[] aFieldStructure, string[] aFieldData, out string ExtraInfoID)
        {
            // Returns the Address_GUID value of a member row and passes the ProjectMember_GUID
            // value out through ExtraInfoID. The loop returns as soon as it meets Address_GUID, so
            // ExtraInfoID is only set when the ProjectMember_GUID column comes earlier in the
            // structure; otherwise it stays null.
            ExtraInfoID = null;
            if ((aFieldStructure != null) && (aFieldData.Length == aFieldStructure.Length))
            {
                for (int i = 0; i < aFieldStructure.Length; i++)
                {
                    switch (aFieldStructure[i])
                    {
                        case "ProjectMember_GUID":  // enthält den Teilnehmer
                            ExtraInfoID = aFieldData[i];
                            break;
                        case "Address_GUID":
                            return aFieldData[i];
                    }
                }
            }
            return null;
        }

        public string[] GetProtocolMemberFields(ProtocolMemberItem aPTMI, string aCurProtocolID, out bool result)
        {
            // The Protocol_GUID column takes aCurProtocolID, because the member item holds no
            // protocol ID. OnSite is written as "True" or "False". Layout, null columns and error
            // handling follow GetProtocolFields, using PTMemberItemFileStruct.
            result = false;
            try
            {
                string[] tags = PTMemberItemFileStruct.FileStructure;
                int tagCnt = tags.Length;
                string[] data = new string[tagCnt];
                for (int i = 0; i < tagCnt; i++)
                {
                    switch (tags[i])
                    {
                        case "GUID_ID":
                            data[i] = aPTMI.ID;
                            break;
                        case "ProjectMember_GUID":
                            data[i] = aPTMI.ProjectMember_ID;
                            break;
                        case "Protocol_GUID":
                            data[i] = aCurProtocolID;
                            break;
                        case "Address_GUID":
                            data[i] = aPTMI.Address_ID;
                            break;
                        case "AddressName":
                            data[i] = aPTMI.AddressName;
                            break;
                        case "AddressPerson":
                            data[i] = aPTMI.AddressPerson;
                            break;
                        case "ContactName":
                            data[i] = aPTMI.ContactName;
                            break;
                        case "OnSite":
                            data[i] = (aPTMI.OnSite ? "True" : "False");
                            break;
                        case "ChangeState":
                            data[i] = aPTMI.ChangeState.ToStringDec();
                            break;
                        case "ModifyDate":
                            data[i] = aPTMI.ModifyDateString;
                            break;
                    }
                }
                result = true;
                return data;
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Copies the project member's ID, address and contact data into a new member with a new
        /// compact GUID and marks it new with the current time. Returns null with result false for
        /// a null argument or when validation fails.
        /// </summary>
        public ProtocolMemberItem AddNewProtocolMember(ProjectMemberItem aPJMI, bool aOnSite, out bool result)
        {
            result = false;
            if (aPJMI != null)
            {
                ProtocolMemberItem ptMI = new ProtocolMemberItem(Utility.GetNewCompactGUID());

                ptMI.ProjectMember_ID = aPJMI.ID;
                ptMI.Address_ID = aPJMI.Address_ID;
                ptMI.AddressName = aPJMI.AddressName;
                ptMI.AddressPerson = aPJMI.AddressPerson;
                ptMI.ContactName = aPJMI.ContactName;
                ptMI.OnSite = aOnSite;
                ptMI.New(DateTime.Now);
                if (BaseItem.IsValid(ptMI))
                {
                    m_CurrentProtocolMembers.Add(ptMI);
                    result = true;
                    return ptMI;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds an additional participant from a contact. The contact's ID becomes Address_ID,
        /// company and name are combined by the contact, ContactName stays unset and
        /// ProjectMember_ID stays null.
        /// </summary>
        public ProtocolMemberItem AddNewProtocolMember(ContactItem aCI, bool aOnSite, out bool result)
        {
            result = false;
            if (aCI != null)
            {
                ProtocolMemberItem ptMI = new ProtocolMemberItem(Utility.GetNewCompactGUID());

                ptMI.Address_ID = aCI.ID; // keine ProjectMember_ID (zusätzlicher Teilnehmer)!
                ptMI.AddressName = aCI.GetCombinedCompany(null);
                ptMI.AddressPerson = aCI.GetCombinedName(null);
                ptMI.OnSite = aOnSite;
                ptMI.New(DateTime.Now);
                if (BaseItem.IsValid(ptMI))
                {
                    m_CurrentProtocolMembers.Add(ptMI);
                    result = true;
                    return ptMI;
                }
            }
            return null;
        }

        public bool RemoveProtocolMember(string aID)
        {
            // Returns false only when no member of the selected protocol has that ID.
            ProtocolMemberItem ptMI = GetProtocolMemberByID(aID);
            if (ptMI != null)
            {
                return RemoveProtocolMember(ptMI);
            }
            return false;
        }

        public bool RemoveProtocolMember(ProtocolMemberItem aPTMI)
        {
            // The item is not taken out of the list. Delete is called with the current time, and
            // AcceptChanges later drops members whose DirtyState is Delete. aPTMI must not be
            // null.
            aPTMI.Delete(DateTime.Now);
            return true; // Es wird immer entfernt
        }

        /// <summary>
        /// Die Protokoll-Firmen mit den übergebenen Daten ergänzen
        /// </summary>
        /// <param name="aFieldStructure">Felddefinition der im aFieldData übergebenen Elemente</param>
        /// <param name="aFieldData">Ein Datenset der zu ergänzenden Datei</param>
        public ProtocolProcessItem AddProtocolProcessByFields(string[] aFieldStructure, string[] aFieldData, out bool result)
        {
            // Maps rows the same way as AddProtocolByFields. Numbers go through GetINTFromString,
            // with 0 as fallback for EmployeeTotal and -1 for RealProgress.
            result = false;
            if ((aFieldStructure != null) && (aFieldData.Length == aFieldStructure.Length))
            {
                ProtocolProcessItem ptPI = new ProtocolProcessItem(null);

                for (int i = 0; i < aFieldStructure.Length; i++)
                {
                    switch (aFieldStructure[i])
                    {
                        case "GUID_ID":
                            ptPI.ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "ProjectCompany_GUID":
                            // The file column is named ProjectCompany_GUID but fills
                            // ProjectProcess_ID; GetProtocolProcessFields writes it back under the
                            // same column name.
                            ptPI.ProjectProcess_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Address_GUID":
                            ptPI.Address_ID = aFieldData[i];
                            break;
                        case "AddressName":
                            ptPI.AddressName = aFieldData[i];
                            break;
                        case "AddressPerson":
                            ptPI.AddressPerson = aFieldData[i];
                            break;
                        case "Contact_GUID":
                            ptPI.Contact_ID = aFieldData[i];
                            break;
                        case "ContactName":
                            ptPI.ContactName = aFieldData[i];
                            break;
                        case "Protocol_GUID":
                            ptPI.Protocol_ID = aFieldData[i];
                            break;
                        case "InstructState":
                            ptPI.InstructState = aFieldData[i];
                            break;
                        case "EmployeeTotal":
                            ptPI.EmployeeTotal = Utility.GetINTFromString(aFieldData[i], 0);
                            break;
                        case "EmployeeDetail":
                            ptPI.EmployeeDetail = aFieldData[i];
                            break;
                        case "OnSite":
                            ptPI.OnSite = Utility.CheckBoolString(aFieldData[i], false);
                            break;
                        case "StartDate":
                            ptPI.SetStartDate(aFieldData[i]);
                            break;
                        case "EndDate":
                            ptPI.SetEndDate(aFieldData[i]);
                            break;
                        case "RealStartDate":
                            ptPI.SetRealStartDate(aFieldData[i]);
                            break;
                        case "RealCheckDate":
                            ptPI.SetRealCheckDate(aFieldData[i]);
                            break;
                        case "RealProgress":
                            // -1 stands for no progress value. An empty cell reads as -1 and is
                            // written back as an empty cell, so the value survives a load and save
                            // unchanged.
                            ptPI.RealProgress = Utility.GetINTFromString(aFieldData[i], -1);
                            break;
                        case "ChangeState":
                            ptPI.ChangeState.Mask = Utility.GetBYTEFromString(aFieldData[i], 0);
                            break;
                        case "ModifyDate":
                            ptPI.SetModifyDate(aFieldData[i]);
                            break;
                    }
                }

                if (BaseItem.IsValid(ptPI))
                {
                    m_CurrentProtocolProcesses.Add(ptPI);
                    result = true;
                    return ptPI;
                }
            }
            return null;
        }

        public static string GetProcessAddressIDByFields(string[] aFieldStructure, string[] aFieldData)
        {
            // Returns the first Address_GUID value, or null when that column is missing or the row
            // length does not match the structure.
            if ((aFieldStructure != null) && (aFieldData.Length == aFieldStructure.Length))
            {
                for (int i = 0; i < aFieldStructure.Length; i++)
                {
                    if (aFieldStructure[i] == "Address_GUID")
                    {
                        return aFieldData[i];
                    }
                }
            }
            return null;
        }

        public string[] GetProtocolProcessFields(ProtocolProcessItem aPTPI, string aCurProjectID, string aCurProtocolID, out bool result)
        {
            // Project_GUID and Protocol_GUID take the passed IDs instead of values stored on the
            // item. Everything else follows the layout rules of GetProtocolFields, using
            // PTProcessItemFileStruct.
            result = false;
            try
            {
                string[] tags = PTProcessItemFileStruct.FileStructure;
                int tagCnt = tags.Length;
                string[] data = new string[tagCnt];
                for (int i = 0; i < tagCnt; i++)
                {
                    switch (tags[i])
                    {
                        case "GUID_ID":
                            data[i] = aPTPI.ID;
                            break;
                        case "ProjectCompany_GUID":
                            data[i] = aPTPI.ProjectProcess_ID;
                            break;
                        case "Project_GUID":
                            data[i] = aCurProjectID;
                            break;
                        case "Address_GUID":
                            data[i] = aPTPI.Address_ID;
                            break;
                        case "AddressName":
                            data[i] = aPTPI.AddressName;
                            break;
                        case "AddressPerson":
                            data[i] = aPTPI.AddressPerson;
                            break;
                        case "Contact_GUID":
                            data[i] = aPTPI.Contact_ID;
                            break;
                        case "ContactName":
                            data[i] = aPTPI.ContactName;
                            break;
                        case "Protocol_GUID":
                            data[i] = aCurProtocolID;
                            break;
                        case "InstructState":
                            data[i] = aPTPI.InstructState;
                            break;
                        case "EmployeeTotal":
                            // A count of 0 or below is written as an empty string: 0 gives "", 12
                            // gives "12".
                            data[i] = (aPTPI.EmployeeTotal > 0 ? aPTPI.EmployeeTotal.ToString() : "");
                            break;
                        case "EmployeeDetail":
                            // Line breaks are written as the two characters backslash and n, so a
                            // multi-line detail stays within one field. Empty details become null.
                            data[i] = (string.IsNullOrEmpty(aPTPI.EmployeeDetail) ? null : aPTPI.EmployeeDetail.Replace("\n", "\\n"));
                            break;
                        case "OnSite":
                            data[i] = (aPTPI.OnSite ? "True" : "False");
                            break;
                        case "StartDate":
                            data[i] = aPTPI.StartDateString;
                            break;
                        case "EndDate":
                            data[i] = aPTPI.EndDateString;
                            break;
                        case "RealStartDate":
                            data[i] = aPTPI.RealStartDateString;
                            break;
                        case "RealCheckDate":
                            data[i] = aPTPI.RealCheckDateString;
                            break;
                        case "RealProgress":
                            // -1, the loader's fallback, is written as empty; for example 40 gives
                            // "40" and -1 gives "".
                            data[i] = (aPTPI.RealProgress == -1 ? "" : aPTPI.RealProgress.ToString());
                            break;
                        case "ChangeState":
                            data[i] = aPTPI.ChangeState.ToStringDec();
                            break;
                        case "ModifyDate":
                            data[i] = aPTPI.ModifyDateString;
                            break;
                    }
                }
                result = true;
                return data;
            }
            catch { }
            return null;
        }

        public ProtocolProcessItem AddNewProtocolProcess(ProjectProcessItem aPJPI, out bool result)
        {
            // Copies the project company's link, address, contact, instruction state, dates and
            // progress into a new company with a new compact GUID. EmployeeTotal, EmployeeDetail
            // and OnSite keep the item's defaults. Returns null with result false for a null
            // argument or when validation fails.
            result = false;
            if (aPJPI != null)
            {
                ProtocolProcessItem ptPI = new ProtocolProcessItem(Utility.GetNewCompactGUID());

                ptPI.ProjectProcess_ID = aPJPI.ID;
                ptPI.Address_ID = aPJPI.Address_ID;
                ptPI.AddressName = aPJPI.AddressName;
                ptPI.AddressPerson = aPJPI.AddressPerson;
                ptPI.Contact_ID = aPJPI.Contact_ID;
                ptPI.ContactName = aPJPI.ContactName;
                ptPI.InstructState = aPJPI.InstructState;
                ptPI.SetStartDate(aPJPI.StartDate);
                ptPI.SetEndDate(aPJPI.EndDate);
                ptPI.SetRealStartDate(aPJPI.RealStartDate);
                ptPI.SetRealCheckDate(aPJPI.RealCheckDate);
                ptPI.RealProgress = aPJPI.RealProgress;
                ptPI.New(DateTime.Now);
                if (BaseItem.IsValid(ptPI))
                {
                    m_CurrentProtocolProcesses.Add(ptPI);
                    result = true;
                    return ptPI;
                }
            }
            return null;
        }

        public bool RemoveProtocolProcess(string aID)
        {
            // Returns false only when no company of the selected protocol has that ID.
            ProtocolProcessItem ptPI = GetProtocolProcessByID(aID);
            if (ptPI != null)
            {
                return RemoveProtocolProcess(ptPI);
            }
            return false;
        }

        public bool RemoveProtocolProcess(ProtocolProcessItem aPTPI)
        {
            // Like member removal, this only calls Delete; AcceptChanges drops companies whose
            // DirtyState is Delete. aPTPI must not be null.
            aPTPI.Delete(DateTime.Now);
            return true; // Es wird immer entfernt
        }


        /// <summary>
        /// Die Protokoll-Punkte mit den übergebenen Daten ergänzen
        /// </summary>
        /// <param name="aFieldStructure">Felddefinition der im aFieldData übergebenen Elemente</param>
        /// <param name="aFieldData">Ein Datenset der zu ergänzenden Datei</param>
        public ProtocolReportItem AddProtocolReportByFields(string[] aFieldStructure, string[] aFieldData, out bool result)
        {
            // Maps rows the same way as the other Add*ByFields methods and appends accepted report
            // points to the selected protocol's report list. A State column has no case here, so
            // it is ignored on load.
            result = false;
            if ((aFieldStructure != null) && (aFieldData.Length == aFieldStructure.Length))
            {
                ProtocolReportItem ptRI = new ProtocolReportItem(null);

                for (int i = 0; i < aFieldStructure.Length; i++)
                {
                    switch (aFieldStructure[i])
                    {
                        case "GUID_ID":
                            ptRI.ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Report_ID":
                            ptRI.Report_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Project_GUID":
                            ptRI.Project_ID = aFieldData[i];
                            break;
                        case "Protocol_GUID":
                            ptRI.Protocol_ID = aFieldData[i];
                            break;
                        case "Place_GUID":
                            ptRI.Place_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "System_GUID":
                            ptRI.System_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Catalog_GUID":
                            ptRI.Catalog_ID = aFieldData[i];
                            break;
                        case "Catalog_Type":
                            ptRI.Catalog_Type = aFieldData[i];
                            break;
                        case "Address_GUID":
                            ptRI.Address_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "ContactName":
                            ptRI.ContactName = aFieldData[i];
                            break;
                        case "Date_ToDoFrom":
                            ptRI.SetDate_ToDoFrom(aFieldData[i]);
                            break;
                        case "Date_ToDo":
                            ptRI.SetDate_ToDo(aFieldData[i]);
                            break;
                        case "Date_Done":
                            ptRI.SetDate_Done(aFieldData[i]);
                            break;
                        case "ObjType":
                            ptRI.ObjType = aFieldData[i];
                            break;
                        case "ReportPriority":
                            ptRI.ReportPriority = aFieldData[i];
                            break;
                        case "ReportInfo":
                            ptRI.ReportInfo = aFieldData[i];
                            break;
                        case "CreateDate":
                            ptRI.SetCreateDate(aFieldData[i]);
                            break;
                        case "ModifyDate":
                            ptRI.SetModifyDate(aFieldData[i]);
                            break;
                    }
                }

                if (BaseItem.IsValid(ptRI))
                {
                    m_CurrentProtocolReports.Add(ptRI);
                    result = true;
                    return ptRI;
                }
            }
            return null;
        }

        public static string GetReportAddressIDByFields(string[] aFieldStructure, string[] aFieldData)
        {
            // Returns the first Address_GUID value of a report row, or null when the column is
            // missing or the lengths differ.
            if ((aFieldStructure != null) && (aFieldData.Length == aFieldStructure.Length))
            {
                for (int i = 0; i < aFieldStructure.Length; i++)
                {
                    if (aFieldStructure[i] == "Address_GUID")
                    {
                        return aFieldData[i];
                    }
                }
            }
            return null;
        }

        public string[] GetProtocolReportFields(ProtocolReportItem aPTRI, out bool result)
        {
            // Uses the layout in PTReportItemFileStruct, as the other writers use theirs. The
            // State column is always written as null.
            result = false;
            try
            {
                string[] tags = PTReportItemFileStruct.FileStructure;
                int tagCnt = tags.Length;
                string[] data = new string[tagCnt];
                for (int i = 0; i < tagCnt; i++)
                {
                    switch (tags[i])
                    {
                        case "GUID_ID":
                            data[i] = aPTRI.ID;
                            break;
                        case "Report_ID":
                            data[i] = aPTRI.Report_ID;
                            break;
                        case "Project_GUID":
                            data[i] = aPTRI.Project_ID;
                            break;
                        case "Protocol_GUID":
                            data[i] = aPTRI.Protocol_ID;
                            break;
                        case "Place_GUID":
                            data[i] = aPTRI.Place_ID;
                            break;
                        case "System_GUID":
                            data[i] = aPTRI.System_ID;
                            break;
                        case "Catalog_GUID":
                            data[i] = aPTRI.Catalog_ID;
                            break;
                        case "Catalog_Type":
                            data[i] = aPTRI.Catalog_Type;
                            break;
                        case "Address_GUID":
                            data[i] = aPTRI.Address_ID;
                            break;
                        case "ContactName":
                            data[i] = aPTRI.ContactName;
                            break;
                        case "Date_ToDoFrom":
                            data[i] = aPTRI.Date_ToDoFromString;
                            break;
                        case "Date_ToDo":
                            data[i] = aPTRI.Date_ToDoString;
                            break;
                        case "Date_Done":
                            data[i] = aPTRI.Date_DoneString;
                            break;
                        case "ObjType":
                            data[i] = aPTRI.ObjType;
                            break;
                        case "State":
                            data[i] = null;
                            break;
                        case "ReportPriority":
                            data[i] = aPTRI.ReportPriority;
                            break;
                        case "ReportInfo":
                            data[i] = aPTRI.ReportInfo;
                            break;
                        case "CreateDate":
                            data[i] = aPTRI.CreateDateString;
                            break;
                        case "ModifyDate":
                            data[i] = aPTRI.ModifyDateString;
                            break;
                    }
                }
                result = true;
                return data;
            }
            catch { }
            return null;
        }

        public ProtocolReportItem AddNewProtocolReport(ProtocolReportItem aPreFilledptRI, out bool result)
        {
            // Builds a new report point with a new compact GUID from a pre-filled template.
            // Report_ID, Date_Done and ModifyDate are not copied, and the create date is the
            // current time, the same one passed to New. Returns null with result false for a null
            // template or when validation fails.
            result = false;
            if (aPreFilledptRI != null)
            {
                ProtocolReportItem ptRI = new ProtocolReportItem(Utility.GetNewCompactGUID());

                // New
                ptRI.IsNew = true;

                // Befüllung mit den übergebenen Daten
                ptRI.Project_ID = aPreFilledptRI.Project_ID;
                ptRI.Protocol_ID = aPreFilledptRI.Protocol_ID;
                ptRI.Place_ID = aPreFilledptRI.Place_ID;
                ptRI.System_ID = aPreFilledptRI.System_ID;
                ptRI.Catalog_ID = aPreFilledptRI.Catalog_ID;
                ptRI.Catalog_Type = aPreFilledptRI.Catalog_Type;
                ptRI.CatalogInfo = aPreFilledptRI.CatalogInfo;
                ptRI.Address_ID = aPreFilledptRI.Address_ID;
                ptRI.ContactName = aPreFilledptRI.ContactName;
                ptRI.ReportInfo = aPreFilledptRI.ReportInfo;
                ptRI.ReportPriority = aPreFilledptRI.ReportPriority;
                ptRI.ObjType = aPreFilledptRI.ObjType;
                ptRI.SetDate_ToDoFrom(aPreFilledptRI.Date_ToDoFrom);
                ptRI.SetDate_ToDo(aPreFilledptRI.Date_ToDo);
                DateTime now = DateTime.Now;
                ptRI.SetCreateDate(now);
                ptRI.New(now);

                if (BaseItem.IsValid(ptRI))
                {
                    // Appended through the CurrentProtocolReports property, which returns
                    // m_CurrentProtocolReports itself.
                    this.CurrentProtocolReports.Add(ptRI);
                    result = true;
                    return ptRI;
                }
            }
            return null;
        }

        public List<ProtocolReportItem> FilterReportItems(string aSearchText)
        {
            try
            {
                // An empty search returns the live report list itself, not a copy, so changes to
                // the result change the selected protocol's reports.
                if (string.IsNullOrEmpty(aSearchText))
                {
                    return CurrentProtocolReports;
                }
                // A non-empty search returns a new list of the items for which
                // ContainsTextWithoutNullCheck is true; an exception makes the method return null.
                return CurrentProtocolReports.FindAll(
                    delegate(ProtocolReportItem item)
                    {
                        return item.ContainsTextWithoutNullCheck(aSearchText);
                    });
            }
            catch (Exception) { return null; }
        }

        #region Overrides For ProtocolItemCollection

        public override void AcceptChanges()
        {
            // Acts only on the selected protocol. The other entries in Items keep their dirty
            // state, and with nothing selected the call does nothing.
            if (CurrentProtocolDefined)
            {
                CurrentProtocol.DirtyState = DirtyStates.Unchanged;
                // Each detail list is handled only when its loaded flag is set, so lists from a
                // failed or missing load keep their states.
                if (ProtocolMembersOfCurProtocolLoaded)
                {
                    // Members in Delete state leave the list first; the rest are then reset to
                    // Unchanged.
                    m_CurrentProtocolMembers.RemoveAll(
                        delegate(ProtocolMemberItem ptMI)
                        {
                            return (ptMI.DirtyState == DirtyStates.Delete);
                        });
                    m_CurrentProtocolMembers.ForEach(
                        delegate(ProtocolMemberItem ptMI)
                        {
                            ptMI.DirtyState = DirtyStates.Unchanged;
                        });
                }
                if (ProtocolProcessesOfCurProtocolLoaded)
                {
                    m_CurrentProtocolProcesses.RemoveAll(
                        delegate(ProtocolProcessItem ptPI)
                        {
                            return (ptPI.DirtyState == DirtyStates.Delete);
                        });
                    m_CurrentProtocolProcesses.ForEach(
                        delegate(ProtocolProcessItem ptPI)
                        {
                            ptPI.DirtyState = DirtyStates.Unchanged;
                        });
                }
                if (ProtocolReportsOfCurProtocolLoaded)
                {
                    // Report points are only reset to Unchanged; none are removed, so items in
                    // Delete state stay in the list.
                    m_CurrentProtocolReports.ForEach(
                        delegate(ProtocolReportItem ptRI)
                        {
                            ptRI.DirtyState = DirtyStates.Unchanged;
                        });
                }
            }
        }

        public override bool HasChanges()
        {
            // True when the selected protocol or any item in the three detail lists is dirty. The
            // loaded flags are not checked, TrueForAll on an empty list counts as no change, and
            // with no protocol selected the result is false even if the lists hold dirty items.
            if (CurrentProtocolDefined)
            {
                if ((CurrentProtocol.IsDirty) ||
                    !m_CurrentProtocolMembers.TrueForAll(
                        delegate(ProtocolMemberItem ptMI)
                        {
                            return !ptMI.IsDirty;
                        }) ||
                    !m_CurrentProtocolProcesses.TrueForAll(
                        delegate(ProtocolProcessItem ptPI)
                        {
                            return !ptPI.IsDirty;
                        }) ||
                    !m_CurrentProtocolReports.TrueForAll(
                        delegate(ProtocolReportItem ptRI)
                        {
                            return !ptRI.IsDirty;
                        }))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
    }
    #endregion
}
