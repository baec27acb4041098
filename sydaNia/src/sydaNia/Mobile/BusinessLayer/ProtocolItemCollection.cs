/*
 * Holds the list of protocols known to the app, plus the members, processes and reports of one
 * selected protocol. It converts each kind of item to and from string arrays whose column order is
 * set by a TagFileStructInfo. Reading goes through the Add...ByFields methods: each maps every
 * column name in FileStructure to a property, builds the item, and keeps it only when
 * BaseItem.IsValid accepts it. The matching Get...Fields methods walk the same column list to
 * produce an array in that order. The current protocol is an index into AllProtocols, and changing
 * it empties the three detail lists and resets their loaded flags and load IDs, so detail data has
 * to be loaded and reported through SetLoadInfo again after each switch. The index, loaded flags
 * and load IDs are static and shared by every instance, while the lists belong to each instance.
 */
using System;
using System.Collections.Generic;

using sydaNia.Mobile.API;
using sydaNia.Mobile.BusinessLayer.BusinessObjects;

namespace sydaNia.Mobile.BusinessLayer
{
    public class ProtocolItemCollection
    {
        #region Private Consts / Vars / Event Definitions

        /// <summary>
        /// All protocols of this collection. CurrentProtocolIndex points into this list, and
        /// AllProtocolNames returns descriptions in the same order.
        /// </summary>
        private List<ProtocolItem> m_protocols               = new List<ProtocolItem>();

        /// <summary>
        /// Detail list of the current protocol only. It is filled by AddProtocolMemberByFields and
        /// AddProtocolMemberByPJMI and emptied by ClearCurrentProtocolData whenever the current
        /// protocol changes.
        /// </summary>
        private List<ProtocolMemberItem> m_curProtocolMembers    = new List<ProtocolMemberItem>();
        /// <summary>
        /// Processes of the current protocol, filled by AddProtocolProcessByFields and
        /// AddProtocolProcessByPJCI and emptied together with the member list.
        /// </summary>
        private List<ProtocolProcessItem> m_curProtocolProcesses = new List<ProtocolProcessItem>();
        /// <summary>
        /// Reports of the current protocol, filled by AddProtocolReportByFields and both
        /// AddProtocolReport overloads.
        /// </summary>
        private List<ProtocolReportItem> m_curProtocolReports    = new List<ProtocolReportItem>();

        /// <summary>
        /// -1 means no protocol is selected. Because the field is static, the value is shared by
        /// every instance of the class, whereas m_protocols belongs to each instance.
        /// </summary>
        private static int m_curProtIdx = -1;

        /// <summary>
        /// One static flag per detail list. Each is set through SetLoadInfo or its property and
        /// cleared by ClearCurrentProtocolData; like m_curProtIdx they are shared across instances.
        /// </summary>
        private static bool m_protocolMembersOfCurProtLoaded      = false;
        private static bool m_protocolProcessOfCurProtLoaded      = false;
        private static bool m_protocolReportsOfCurProtLoaded      = false;

        #endregion

        #region Private File Structure Info Props

        /// <summary>
        /// Column layout used to read and write protocol rows. FileStructure is walked by index, so
        /// value i of a field array pairs with column name i. Until it is set, AddProtocolByFields
        /// and GetProtocolFields return null.
        /// </summary>
        private TagFileStructInfo m_ProtocolItemFileStruct;
        public TagFileStructInfo ProtocolItemFileStruct
        {
            get { return m_ProtocolItemFileStruct; }
            set { m_ProtocolItemFileStruct = value; }
        }

        /// <summary>
        /// Column layout for member rows. It also drives GetMemberAddressIDByFields, and without it
        /// every member row method returns null.
        /// </summary>
        private TagFileStructInfo m_MemberItemFileStruct;
        public TagFileStructInfo PTMemberItemFileStruct
        {
            get { return m_MemberItemFileStruct; }
            set { m_MemberItemFileStruct = value; }
        }

        /// <summary>
        /// Column layout for process rows, also used by GetProcessAddressIDByFields.
        /// </summary>
        private TagFileStructInfo m_ProcessItemFileStruct;
        public TagFileStructInfo PTProcessItemFileStruct
        {
            get { return m_ProcessItemFileStruct; }
            set { m_ProcessItemFileStruct = value; }
        }

        /// <summary>
        /// Column layout for report rows, also used by GetReportAddressIDByFields.
        /// </summary>
        private TagFileStructInfo m_ReportItemFileStruct;
        public TagFileStructInfo PTReportItemFileStruct
        {
            get { return m_ReportItemFileStruct; }
            set { m_ReportItemFileStruct = value; }
        }

        #endregion

        #region Private static Versioning IDs

        /// <summary>
        /// Load IDs stay null until SetLoadInfo records a successful load. They return to null on a
        /// failed load or on ClearCurrentProtocolData.
        /// </summary>
        private static String m_protocolMemberLoadID     = null;
        private static String m_protocolProcessLoadID = null;
        private static String m_protocolReportLoadID  = null;
        #endregion

        #region Public Props

        /// <summary>
        /// Replacing the list through this setter does not touch the current index. The index may
        /// then point at another protocol or past the end; CurrentProtocolDefined reports the
        /// latter as undefined.
        /// </summary>
        public List<ProtocolItem> AllProtocols
        {
            get { return m_protocols; }
            set { m_protocols = value; }
        }

        /// <summary>
        /// Replacing a detail list here leaves its loaded flag and load ID unchanged; the find and
        /// count members then work on the new list.
        /// </summary>
        public List<ProtocolMemberItem> CurrentProtocolMembers
        {
            get { return m_curProtocolMembers; }
            set { m_curProtocolMembers = value; }
        }

        public List<ProtocolProcessItem> CurrentProtocolProcesses
        {
            get { return m_curProtocolProcesses; }
            set { m_curProtocolProcesses = value; }
        }

        public List<ProtocolReportItem> CurrentProtocolReports
        {
            get { return m_curProtocolReports; }
            set { m_curProtocolReports = value; }
        }

        /// <summary>
        /// Gets the descriptions of all protocols found
        /// </summary>
        public List<string> AllProtocolNames
        {
            get {
                    // ConvertAll builds a new list on every call, with position i holding the
                    // Description of protocol i. An index picked from this list can therefore be
                    // passed straight to CurrentProtocolIndex.
                    return m_protocols.ConvertAll<string>
                    (
                        delegate(ProtocolItem project)
                        {
                            return project.Description;
                        }
                    ); 
                }
        }

        public bool CurrentProtocolDefined
        {
            get
            {
                // True only for an index inside the list. Both -1 (nothing chosen) and an index
                // left beyond the end after the list shrank count as undefined.
                return ((m_curProtIdx != -1) && (m_curProtIdx < m_protocols.Count));
            }
        }

        public int CurrentProtocolIndex
        {
            get
            {
                return m_curProtIdx;
            }
            set
            {
                // Detail data is cleared before the new index is stored, and only when the index
                // actually changes. Setting the same index again keeps the loaded members,
                // processes and reports.
                if (m_curProtIdx != value)
                    ClearCurrentProtocolData();
                m_curProtIdx = value;
            }
        }

        public ProtocolItem CurrentProtocol
        {
            get
            {
                // Returns null instead of throwing when no valid index is set, so callers must
                // check for null.
                return (CurrentProtocolDefined ? m_protocols[m_curProtIdx] : null);
            }
            set
            {
                // IndexOf gives -1 for an item not in the list, including null, which leaves no
                // current protocol. Unlike the index setter, this setter clears detail data every
                // time, even when the same protocol is assigned again.
                m_curProtIdx = m_protocols.IndexOf(value);
                ClearCurrentProtocolData();
            }
        }

        public bool CurrentProtocolIsEditable
        {
            get
            {
                // A protocol counts as editable when it is flagged as new or sits at position 0.
                // Only the index is tested, not CurrentProtocolDefined, so index 0 yields true
                // even while the list is empty.
                return (m_curProtIsNew || m_curProtIdx==0);
            }
        }

        /// <summary>
        /// Reset to false by ClearCurrentProtocolData, so it lasts only as long as the same
        /// protocol stays current.
        /// </summary>
        private bool m_curProtExplicitSelected = false;
        public bool CurrentProtocolExplicitSelected
        {
            get { return m_curProtExplicitSelected; }
            set { m_curProtExplicitSelected = value; }
        }

        /// <summary>
        /// Reset to false by ClearAllProtocolData but not by ClearCurrentProtocolData, so switching
        /// protocols keeps the flag as it was.
        /// </summary>
        private bool m_curProtIsNew = false;
        public bool CurrentProtocolIsNew
        {
            get { return m_curProtIsNew; }
            set { m_curProtIsNew = value; }
        }

        /// <summary>
        /// These properties read and write the static flags, so setting one through any instance
        /// affects every instance.
        /// </summary>
        public bool ProtocolMembersOfCurProtocolLoaded
        {
            get { return m_protocolMembersOfCurProtLoaded; }
            set { m_protocolMembersOfCurProtLoaded = value; }
        }

        public bool ProtocolProcessOfCurProtocolLoaded
        {
            get { return m_protocolProcessOfCurProtLoaded; }
            set { m_protocolProcessOfCurProtLoaded = value; }
        }

        public bool ProtocolReportsOfCurProtocolLoaded
        {
            get { return m_protocolReportsOfCurProtLoaded; }
            set { m_protocolReportsOfCurProtLoaded = value; }
        }

        /// <summary>
        /// The load ID properties also expose static values. A setter here overwrites the ID that
        /// SetLoadInfo generated.
        /// </summary>
        public String CurProtocolMemberLoadID
        {
            get { return m_protocolMemberLoadID; }
            set { m_protocolMemberLoadID = value; }
        }

        public String CurProtocolProcessLoadID
        {
            get { return m_protocolProcessLoadID; }
            set { m_protocolProcessLoadID = value; }
        }

        public String CurProtocolReportLoadID
        {
            get { return m_protocolReportLoadID; }
            set { m_protocolReportLoadID = value; }
        }


        #endregion

        #region Private HELPER methods

        public bool HasAddedParticipants
        {
            // A member with a null or empty ProjectMember_ID is not linked to a project member.
            // Such members come from field rows without that value, while AddProtocolMemberByPJMI
            // copies the project member's ID into the field.
            get { return ( m_curProtocolMembers.FindIndex( ptMI => String.IsNullOrEmpty(ptMI.ProjectMember_ID) ) != -1); }
        }

        public List<ProtocolMemberItem> CurrentProtocolAddedParticipants
        {
            // Applies the same test as HasAddedParticipants and returns a new list of the matching
            // members in their current order.
            get { return m_curProtocolMembers.FindAll(
                delegate(ProtocolMemberItem ptMI)
                { 
                    return String.IsNullOrEmpty(ptMI.ProjectMember_ID); 
                }
                );
            }
        }
        
        public int ParticipantMembersCount
        {
            // Counts every member of the current protocol, linked or not.
            get {  return m_curProtocolMembers.Count; }
        }

        public int OnSiteCompaniesCount
        {
            // Counts processes whose OnSite flag is set, building a temporary list to do so.
            get { return m_curProtocolProcesses.FindAll(ptCI => ptCI.OnSite).Count; }
        }

        #endregion

        #region Public Find Methods

        public ProtocolItem GetProtocolByID(String aID)
        {
            try
            {
                // Find returns the first match or null, comparing IDs with Equals, which is exact
                // and case-sensitive. Any exception inside the search, for example from an item
                // whose ID is null, is caught and reported as null, the same as no match.
                return m_protocols.Find(ptI => ptI.ID.Equals(aID));
            }
            catch
            {
                return null;
            }
        }

        public ProtocolMemberItem GetProtocolMemberByID(String aID)
        {
            try
            {
                // String.Compare with ignoreCase true lets IDs that differ only in letter case
                // match. A null aID matches a member whose ID is also null.
                return m_curProtocolMembers.Find(ptMI => (String.Compare(ptMI.ID, aID, true) == 0));
            }
            catch
            {
                return null;
            }
        }
        public ProtocolMemberItem GetProtocolMemberByPMID(String aPMID)
        {
            try
            {
                // Unlinked members are ruled out before comparing, so a null or empty aPMID never
                // matches one. The comparison ignores case, as in GetProtocolMemberByID.
                return m_curProtocolMembers.Find(ptMI => (!String.IsNullOrEmpty(ptMI.ProjectMember_ID) && (String.Compare(ptMI.ProjectMember_ID, aPMID, true) == 0)));
            }
            catch
            {
                return null;
            }
        }

        public ProtocolProcessItem GetProtocolProcessByID(String aID)
        {
            try
            {
                // Exact, case-sensitive comparison, unlike the member lookups.
                return m_curProtocolProcesses.Find(ptCI => ptCI.ID.Equals(aID));
            }
            catch
            {
                return null;
            }
        }
        public ProtocolProcessItem GetProtocolProcessByPCID(String aPCID)
        {
            try
            {
                // The == operator compares string values ordinally and accepts null on either side
                // without throwing. A null aPCID therefore returns the first process whose
                // ProjectProcess_ID is null.
                return m_curProtocolProcesses.Find(ptCI => (ptCI.ProjectProcess_ID == aPCID));
            }
            catch
            {
                return null;
            }
        }

        public ProtocolReportItem GetProtocolReportByID(String aID)
        {
            try
            {
                // Exact comparison through Equals, with the same catch-all fallback to null as
                // GetProtocolByID.
                return m_curProtocolReports.Find(ptRI => (ptRI.ID.Equals(aID)));
            }
            catch
            {
                return null;
            }
        }
        #endregion


        #region Public Data Clearing/Resetting Methods

        /// <summary>
        /// Clears all data of all protocols (and the current one)
        /// </summary>
        public void ClearAllProtocolData()
        {
            // The index is written to the field directly rather than through CurrentProtocolIndex,
            // and the detail data is cleared by the explicit call below.
            m_curProtIdx = -1;
            m_protocols.Clear();
            // TrimExcess after Clear releases the list's spare capacity as well as its items.
            m_protocols.TrimExcess();
            ClearCurrentProtocolData();
            // The new flag is reset only here, not in ClearCurrentProtocolData.
            m_curProtIsNew = false;
        }

        /// <summary>
        /// Clears all data of the current protocol
        /// </summary>
        public void ClearCurrentProtocolData()
        {
            // Load IDs and flags are reset together with the lists, so a later check cannot treat
            // the emptied lists as loaded.
            m_protocolMemberLoadID = null;
            m_protocolProcessLoadID = null;
            m_protocolReportLoadID = null;

            m_curProtExplicitSelected = false;

            m_curProtocolMembers.Clear();
            m_curProtocolMembers.TrimExcess();
            m_protocolMembersOfCurProtLoaded = false;

            m_curProtocolProcesses.Clear();
            m_curProtocolProcesses.TrimExcess();
            m_protocolProcessOfCurProtLoaded = false;

            m_curProtocolReports.Clear();
            m_curProtocolReports.TrimExcess();
            m_protocolReportsOfCurProtLoaded = false;
        }

        /// <summary>
        /// Records the outcome of loading one detail list. A success sets the loaded flag and
        /// generates a fresh ID with Utility.GetNewCompactGUID, so every successful load yields a
        /// different ID; a failure clears the flag and sets the ID to null. ProtocolDetailComplete
        /// applies the same outcome to members, processes and reports in turn, and any other item
        /// type is ignored.
        /// </summary>
        public void SetLoadInfo(bool aSuccessfulLoad, BusinessItemTypes aPTLType)
        {
            switch (aPTLType)
            {
                case BusinessItemTypes.ProtocolDetailComplete:
                    // Each recursive call lands in one of the single-list cases below, so
                    // afterwards all three flags equal aSuccessfulLoad and all three IDs are
                    // either new or null.
                    SetLoadInfo(aSuccessfulLoad, BusinessItemTypes.ProtocolMember);
                    SetLoadInfo(aSuccessfulLoad, BusinessItemTypes.ProtocolProcess);
                    SetLoadInfo(aSuccessfulLoad, BusinessItemTypes.ProtocolReport);
                    break;
                case BusinessItemTypes.ProtocolMember:
                    if (aSuccessfulLoad)
                    {
                        m_protocolMembersOfCurProtLoaded = true;
                        m_protocolMemberLoadID = Utility.GetNewCompactGUID();
                    }
                    else
                    {
                        m_protocolMembersOfCurProtLoaded = false;
                        m_protocolMemberLoadID = null;
                    }
                    break;
                case BusinessItemTypes.ProtocolProcess:
                    if (aSuccessfulLoad)
                    {
                        m_protocolProcessOfCurProtLoaded = true;
                        m_protocolProcessLoadID = Utility.GetNewCompactGUID();
                    }
                    else
                    {
                        m_protocolProcessOfCurProtLoaded = false;
                        m_protocolProcessLoadID = null;
                    }
                    break;
                case BusinessItemTypes.ProtocolReport:
                    if (aSuccessfulLoad)
                    {
                        m_protocolReportsOfCurProtLoaded = true;
                        m_protocolReportLoadID = Utility.GetNewCompactGUID();
                    }
                    else
                    {
                        m_protocolReportsOfCurProtLoaded = false;
                        m_protocolReportLoadID = null;
                    }
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Public Add/Remove Methods
        /// <summary>
        /// Builds a protocol from one row. aFieldData must hold exactly one value per column of
        /// ProtocolItemFileStruct; otherwise nothing is read and null is returned with result
        /// false. Column names not handled in the switch are skipped, and properties without a
        /// column keep their constructor values. Example: columns GUID_ID, Description, Foo with
        /// row a, b, c give an item with ID a and Description b, while c is ignored.
        /// </summary>
        public ProtocolItem AddProtocolByFields(String[] aFieldData, out Boolean result)
        {
            result = false;
            if (m_ProtocolItemFileStruct != null && aFieldData.Length == m_ProtocolItemFileStruct.FileStructure.Length)
            {
                // Built with a null ID; the GUID_ID column, when present, supplies the real one.
                ProtocolItem newPTI = new ProtocolItem((String)null);

                for (Int32 i=0; i < m_ProtocolItemFileStruct.FileStructure.Length; i++)
                {
                    switch (m_ProtocolItemFileStruct.FileStructure[i])
                    {
                        case "GUID_ID":
                            newPTI.ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Protocol_ID":
                            newPTI.Protocol_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Project_GUID":
                            newPTI.Project_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "ProtocolDate":
                            // Date columns are handed as strings to the item's Set...Date methods
                            // instead of being assigned directly.
                            newPTI.SetProtocolDate(Utility.CheckNullString(aFieldData[i], null));
                            break;
                        case "Description":
                            newPTI.Description = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Phase":
                            newPTI.Phase_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Weather":
                            newPTI.Weather_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Wind":
                            newPTI.Wind_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "TempMin":
                            newPTI.TempMin_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "TempMax":
                            newPTI.TempMax_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Humidy":
                            newPTI.Humidy_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "InfoText":
                            newPTI.InfoText = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "CreateDate":
                            newPTI.SetCreateDate(Utility.CheckNullString(aFieldData[i], null));
                            break;
                        case "ModifyDate":
                            newPTI.SetModifyDate(Utility.CheckNullString(aFieldData[i], null));
                            break;
                        default:
                            break;
                     }
                }
                
                // Only items accepted by BaseItem.IsValid are appended to AllProtocols. A rejected
                // item is dropped, and null is returned with result still false.
                if (BaseItem.IsValid(newPTI))
                {
                    m_protocols.Add(newPTI);
                    result = true;
                    return newPTI;
                }
            }
            return null;
        }

        /// <summary>
        /// Inverse of AddProtocolByFields, producing an array in the same column order. Columns not
        /// handled in the switch stay null in the array, and dates are formatted with
        /// Utility.GetSortableDateTimeString. Returns null with result false when the layout is
        /// unset or aPTI is null.
        /// </summary>
        public string[] GetProtocolFields(ProtocolItem aPTI, out bool result)
        {
            result = false;
            if (this.m_ProtocolItemFileStruct != null && aPTI != null)
            {
                String[] arr = new String[m_ProtocolItemFileStruct.FileStructure.Length];
                for (Int32 i = 0; i < m_ProtocolItemFileStruct.FileStructure.Length; i++)
                {
                    switch (m_ProtocolItemFileStruct.FileStructure[i])
                    {
                        case "GUID_ID":
                            arr[i] = aPTI.ID;
                            break;
                        case "Protocol_ID":
                            arr[i] = aPTI.Protocol_ID;
                            break;
                        case "Project_GUID":
                            arr[i] = aPTI.Project_ID;
                            break;
                        case "ProtocolDate":
                            arr[i] = Utility.GetSortableDateTimeString(aPTI.ProtocolDate);
                            break;
                        case "Description":
                            arr[i] = aPTI.Description;
                            break;
                        case "Phase":
                            arr[i] = aPTI.Phase_ID;
                            break;
                        case "Weather":
                            arr[i] = aPTI.Weather_ID;
                            break;
                        case "Wind":
                            arr[i] = aPTI.Wind_ID;
                            break;
                        case "TempMin":
                            arr[i] = aPTI.TempMin_ID;
                            break;
                        case "TempMax":
                            arr[i] = aPTI.TempMax_ID;
                            break;
                        case "Humidy":
                            arr[i] = aPTI.Humidy_ID;
                            break;
                        case "InfoText":
                            arr[i] = aPTI.InfoText;
                            break;
                        case "CreateDate":
                            arr[i] = Utility.GetSortableDateTimeString(aPTI.CreateDate);
                            break;
                        case "ModifyDate":
                            arr[i] = Utility.GetSortableDateTimeString(aPTI.ModifyDate);
                            break;
                        default:
                            break;
                    }
                }
                result = true;
                return arr;
            }
            return null;
        }

        /// <summary>
        /// Creates an empty protocol with a fresh compact GUID and appends it to AllProtocols
        /// without changing the current index or the new flag. Returns null with result false if
        /// BaseItem.IsValid rejects it.
        /// </summary>
        public ProtocolItem AddProtocol(out Boolean result)
        {
            result = false;
            ProtocolItem newPTI = new ProtocolItem(Utility.GetNewCompactGUID());

            // A single clock reading keeps the creation, protocol and modification dates
            // identical.
            DateTime curTime = DateTime.Now;
            newPTI.SetCreateDate(curTime);
            newPTI.SetProtocolDate(curTime);
            newPTI.SetModifyDate(curTime);
                
            if (BaseItem.IsValid(newPTI))
            {
                m_protocols.Add(newPTI);
                result = true;
                return newPTI;
            }
            return null;
        }

        /// <summary>
        /// Returns the ID of the protocol with the latest ProtocolDate, skipping any protocol whose
        /// ID equals aExcludedID. The strict greater-than keeps the first of equal dates, and a
        /// protocol dated DateTime.MinValue is never picked. Example: A on day 1, B and C on day 5;
        /// with nothing excluded the result is B, and excluding B yields C. An empty list, or one
        /// whose protocols are all skipped, gives null.
        /// </summary>
        public String GetLastProtocolID(String aExcludedID)
        {
            String retID = null;
            DateTime workStart = DateTime.MinValue;

            foreach (ProtocolItem ptI in m_protocols)
            {
                if ((ptI.ID != aExcludedID) && (ptI.ProtocolDate > workStart))
                {
                    retID = ptI.ID;
                    workStart = ptI.ProtocolDate;
                }
            }
            return retID;
        }

        /// <summary>
        /// Member counterpart of AddProtocolByFields using PTMemberItemFileStruct; accepted members
        /// go into CurrentProtocolMembers. The reader has no Protocol_GUID case, so a member row's
        /// protocol column is not stored on the item.
        /// </summary>
        public ProtocolMemberItem AddProtocolMemberByFields(String[] aFieldData, out bool result)
        {
            result = false;
            if (m_MemberItemFileStruct != null && aFieldData.Length == m_MemberItemFileStruct.FileStructure.Length)
            {
                ProtocolMemberItem newPTMI = new ProtocolMemberItem((String)null);

                for (Int32 i = 0; i < m_MemberItemFileStruct.FileStructure.Length; i++)
                {
                    switch (m_MemberItemFileStruct.FileStructure[i])
                    {
                        case "GUID_ID":
                            newPTMI.ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "ProjectMember_GUID":
                            newPTMI.ProjectMember_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Address_GUID":
                            newPTMI.Address_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "AddressName":
                            newPTMI.AddressName = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "AddressPerson":
                            newPTMI.AddressPerson = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "ContactName":
                            newPTMI.ContactName = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "ModifyDate":
                            newPTMI.SetModifyDate(Utility.CheckNullString(aFieldData[i], null));
                            break;
                        default:
                            break;
                    }
                }

                if (BaseItem.IsValid(newPTMI))
                {
                    m_curProtocolMembers.Add(newPTMI);
                    result = true;
                    return newPTMI;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads only the address ID of a member row, without building an item. Columns are scanned
        /// in order and the method returns at the first Address_GUID column. ExtraInfoID receives
        /// the ProjectMember_GUID value only if that column comes earlier; otherwise it stays null.
        /// Values are returned raw, without Utility.CheckNullString, and null is returned for an
        /// unset layout, a length mismatch or a missing Address_GUID column.
        /// </summary>
        public String GetMemberAddressIDByFields(String[] aFieldData, out string ExtraInfoID)
        {
            ExtraInfoID = null;
            if (m_MemberItemFileStruct != null && aFieldData.Length == m_MemberItemFileStruct.FileStructure.Length)
            {
                for (Int32 i = 0; i < m_MemberItemFileStruct.FileStructure.Length; i++)
                {
                    switch (m_MemberItemFileStruct.FileStructure[i])
                    {
                        case "ProjectMember_GUID":
                            ExtraInfoID = aFieldData[i];
                            break;
                        case "Address_GUID":
                            return aFieldData[i];
                        default:
                            break;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Writer for member rows, in layout order. The Protocol_GUID column is not taken from the
        /// member but from CurrentProtocol.ID, so a current protocol must be defined whenever the
        /// layout contains that column.
        /// </summary>
        public String[] GetProtocolMemberFields(ProtocolMemberItem aPTMI, out bool result)
        {
            result = false;
            if (this.m_MemberItemFileStruct != null && aPTMI != null)
            {
                String[] arr = new String[m_MemberItemFileStruct.FileStructure.Length];
                for (Int32 i = 0; i < m_MemberItemFileStruct.FileStructure.Length; i++)
                {
                    switch (m_MemberItemFileStruct.FileStructure[i])
                    {
                        case "GUID_ID":
                            arr[i] = aPTMI.ID;
                            break;
                        case "ProjectMember_GUID":
                            arr[i] = aPTMI.ProjectMember_ID;
                            break;
                        case "Protocol_GUID":
                            // CurrentProtocol is null when CurrentProtocolDefined is false, and
                            // reading ID from it then throws.
                            arr[i] = this.CurrentProtocol.ID;
                            break;
                        case "Address_GUID":
                            arr[i] = aPTMI.Address_ID;
                            break;
                        case "AddressName":
                            arr[i] = aPTMI.AddressName;
                            break;
                        case "AddressPerson":
                            arr[i] = aPTMI.AddressPerson;
                            break;
                        case "ContactName":
                            arr[i] = aPTMI.ContactName;
                            break;
                        case "ModifyDate":
                            arr[i] = Utility.GetSortableDateTimeString(aPTMI.ModifyDate);
                            break;
                        default:
                            break;
                    }
                }
                result = true;
                return arr;
            }
            return null;
        }

        /// <summary>
        /// Creates a member linked to project member aPJMI. It copies the address and contact
        /// fields, gives the new member its own compact GUID and sets ModifyDate to now. A null
        /// aPJMI returns null with result false.
        /// </summary>
        public ProtocolMemberItem AddProtocolMemberByPJMI(ProjectMemberItem aPJMI, out Boolean result)
        {
            result = false;
            if (aPJMI != null)
            {
                ProtocolMemberItem newPTMI = new ProtocolMemberItem(Utility.GetNewCompactGUID());
                newPTMI.ProjectMember_ID = aPJMI.ID;
                newPTMI.Address_ID       = aPJMI.Address_ID;
                newPTMI.AddressName      = aPJMI.AddressName;
                newPTMI.AddressPerson    = aPJMI.AddressPerson;
                newPTMI.ContactName      = aPJMI.ContactName;
                newPTMI.SetModifyDate(DateTime.Now);

                if (BaseItem.IsValid(newPTMI))
                {
                    m_curProtocolMembers.Add(newPTMI);
                    result = true;
                    return newPTMI;
                }
            }
            return null;
        }

        public Boolean RemoveProtocolMember(String aID)
        {
            // Looks the member up case-insensitively through GetProtocolMemberByID, then removes
            // that instance. Returns false when nothing matched.
            ProtocolMemberItem found = GetProtocolMemberByID(aID);
            return (found != null && m_curProtocolMembers.Remove(found));
        }

        public Boolean RemoveProtocolMember(ProtocolMemberItem aPTMI)
        {
            // Contains and Remove both rely on the item's Equals; the result is false when aPTMI
            // is not in the list.
            return (m_curProtocolMembers.Contains(aPTMI) && m_curProtocolMembers.Remove(aPTMI));
        }

        /// <summary>
        /// Reads one process row with the same checks as the other readers. EmployeeTotal and
        /// RealProgress are parsed as integers through Utility.GetINTPartFromString, and OnSite
        /// through Utility.CheckBoolString. The ProjectCompany_GUID column fills ProjectProcess_ID,
        /// which GetProtocolProcessByPCID searches.
        /// </summary>
        public ProtocolProcessItem AddProtocolProcessByFields(String[] aFieldData, out bool result)
        {
            result = false;
            if (m_ProcessItemFileStruct != null && aFieldData.Length == m_ProcessItemFileStruct.FileStructure.Length)
            {
                ProtocolProcessItem newPTCI = new ProtocolProcessItem((String)null); 
                
                for (Int32 i = 0; i < m_ProcessItemFileStruct.FileStructure.Length; i++)
                {
                    switch (m_ProcessItemFileStruct.FileStructure[i])
                    {
                        case "GUID_ID":
                            newPTCI.ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "ProjectCompany_GUID":
                            newPTCI.ProjectProcess_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Address_GUID":
                            newPTCI.Address_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "AddressName":
                            newPTCI.AddressName = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "AddressPerson":
                            newPTCI.AddressPerson = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Contact_GUID":
                            newPTCI.Contact_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "ContactName":
                            newPTCI.ContactName = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Protocol_GUID":
                            newPTCI.Protocol_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "InstructState":
                            newPTCI.InstructState = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "EmployeeTotal":
                            // 0 is passed as the fallback argument; GetProtocolProcessFields
                            // writes any total not above 0 as an empty string.
                            newPTCI.EmployeeTotal = Utility.GetINTPartFromString(aFieldData[i], 0);
                            break;
                        case "EmployeeDetail":
                            newPTCI.EmployeeDetail = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "OnSite":
                            newPTCI.OnSite = Utility.CheckBoolString(aFieldData[i], false);
                            break;
                        case "StartDate":
                            newPTCI.SetStartDate(Utility.CheckNullString(aFieldData[i], null));
                            break;
                        case "EndDate":
                            newPTCI.SetEndDate(Utility.CheckNullString(aFieldData[i], null));
                            break;
                        case "RealStartDate":
                            newPTCI.SetRealStartDate(Utility.CheckNullString(aFieldData[i], null));
                            break;
                        case "RealCheckDate":
                            newPTCI.SetRealCheckDate(Utility.CheckNullString(aFieldData[i], null));
                            break;
                        case "RealProgress":
                            // -1 is passed as the fallback. GetProtocolProcessFields writes -1
                            // back as an empty string, so it stands for no progress across a round
                            // trip.
                            newPTCI.RealProgress = Utility.GetINTPartFromString(aFieldData[i], -1);
                            break;
                        case "ModifyDate":
                            newPTCI.SetModifyDate(Utility.CheckNullString(aFieldData[i], null));
                            break;
                        default:
                            break;
                    }
                }

                if (BaseItem.IsValid(newPTCI))
                {
                    m_curProtocolProcesses.Add(newPTCI);
                    result = true;
                    return newPTCI;
                }
            }
            return null;

        }
        /// <summary>
        /// Returns the raw value of the first Address_GUID column of a process row. Returns null
        /// for an unset layout, a length mismatch or a missing column.
        /// </summary>
        public String GetProcessAddressIDByFields(String[] aFieldData)
        {
            if (m_ProcessItemFileStruct != null && aFieldData.Length == m_ProcessItemFileStruct.FileStructure.Length)
            {
                for (Int32 i = 0; i < m_ProcessItemFileStruct.FileStructure.Length; i++)
                {
                    if (m_ProcessItemFileStruct.FileStructure[i] == "Address_GUID")
                        return aFieldData[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Writer for process rows. Project_GUID and Protocol_GUID come from the parameters instead
        /// of the item, so the caller decides which project and protocol the row belongs to.
        /// </summary>
        public String[] GetProtocolProcessFields(ProtocolProcessItem aPTCI, String aCurProjectID, String aCurProtocolID, out bool result)
        {
            result = false;
            if (this.m_ProcessItemFileStruct != null && aPTCI != null)
            {
                String[] arr = new String[m_ProcessItemFileStruct.FileStructure.Length];
                for (Int32 i = 0; i < m_ProcessItemFileStruct.FileStructure.Length; i++)
                {
                    switch (m_ProcessItemFileStruct.FileStructure[i])
                    {
                        case "GUID_ID":
                            arr[i] = aPTCI.ID;
                            break;
                        case "ProjectCompany_GUID":
                            arr[i] = aPTCI.ProjectProcess_ID;
                            break;
                        case "Project_GUID":
                            arr[i] = aCurProjectID;
                            break;
                        case "Address_GUID":
                            arr[i] = aPTCI.Address_ID;
                            break;
                        case "AddressName":
                            arr[i] = aPTCI.AddressName;
                            break;
                        case "AddressPerson":
                            arr[i] = aPTCI.AddressPerson;
                            break;
                        case "Contact_GUID":
                            arr[i] = aPTCI.Contact_ID;
                            break;
                        case "ContactName":
                            arr[i] = aPTCI.ContactName;
                            break;
                        case "Protocol_GUID":
                            arr[i] = aCurProtocolID;
                            break;
                        case "InstructState":
                            arr[i] = aPTCI.InstructState;
                            break;
                        case "EmployeeTotal":
                            // Example: EmployeeTotal 12 writes "12", while 0 or a negative value
                            // writes "".
                            arr[i] = (aPTCI.EmployeeTotal > 0 ? aPTCI.EmployeeTotal.ToString() : "");
                            break;
                        case "EmployeeDetail":
                            // Each line feed becomes the two characters backslash and n, keeping
                            // the text within one field. Null or empty detail writes null. The
                            // reader copies the text unchanged and does not turn these pairs back
                            // into line feeds.
                            arr[i] = (!String.IsNullOrEmpty(aPTCI.EmployeeDetail) ? aPTCI.EmployeeDetail.Replace("\n", "\\n") : null);
                            break;
                        case "OnSite":
                            // Written as the fixed words True or False.
                            arr[i] = (aPTCI.OnSite ? "True" : "False");
                            break;
                        case "StartDate":
                            arr[i] = Utility.GetSortableDateTimeString(aPTCI.StartDate);
                            break;
                        case "EndDate":
                            arr[i] = Utility.GetSortableDateTimeString(aPTCI.EndDate);
                            break;
                        case "RealStartDate":
                            arr[i] = Utility.GetSortableDateTimeString(aPTCI.RealStartDate);
                            break;
                        case "RealCheckDate":
                            arr[i] = Utility.GetSortableDateTimeString(aPTCI.RealCheckDate);
                            break;
                        case "RealProgress":
                            // Any value other than -1, including 0, is written as its number.
                            arr[i] = (aPTCI.RealProgress != -1 ? aPTCI.RealProgress.ToString() : "");
                            break;
                        case "ModifyDate":
                            arr[i] = Utility.GetSortableDateTimeString(aPTCI.ModifyDate);
                            break;
                        default:
                            break;
                    }
                }
                result = true;
                return arr;
            }
            return null;
        }


        /// <summary>
        /// Copies a project process into a new protocol process with its own compact GUID, keeping
        /// the source ID in ProjectProcess_ID. OnSite, EmployeeTotal and EmployeeDetail are not
        /// copied and keep their constructor values, and ModifyDate is set to now. A null aPJCI
        /// returns null with result false.
        /// </summary>
        public ProtocolProcessItem AddProtocolProcessByPJCI(ProjectProcessItem aPJCI, out Boolean result)
        {
            result = false;
            if (aPJCI != null)
            {
                ProtocolProcessItem newPTCI = new ProtocolProcessItem(Utility.GetNewCompactGUID());
                newPTCI.ProjectProcess_ID = aPJCI.ID;
                newPTCI.Address_ID        = aPJCI.Address_ID;
                newPTCI.AddressName       = aPJCI.AddressName;
                newPTCI.AddressPerson     = aPJCI.AddressPerson;
                newPTCI.Contact_ID        = aPJCI.Contact_ID;
                newPTCI.ContactName       = aPJCI.ContactName;
                newPTCI.InstructState     = aPJCI.InstructState;
                newPTCI.SetStartDate(aPJCI.StartDate);
                newPTCI.SetEndDate(aPJCI.EndDate);
                newPTCI.SetRealStartDate(aPJCI.RealStartDate);
                newPTCI.SetRealCheckDate(aPJCI.RealCheckDate);
                newPTCI.RealProgress      = aPJCI.RealProgress;
                newPTCI.SetModifyDate(DateTime.Now);

                if (BaseItem.IsValid(newPTCI))
                {
                    m_curProtocolProcesses.Add(newPTCI);
                    result = true;
                    return newPTCI;
                }
            }
            return null;
        }

        public Boolean RemoveProtocolProcess(String aID)
        {
            // The lookup uses the exact, case-sensitive ID comparison of GetProtocolProcessByID.
            // Returns false when no process matched.
            ProtocolProcessItem found = GetProtocolProcessByID(aID);
            return (found != null && m_curProtocolProcesses.Remove(found));
        }

        public Boolean RemoveProtocolProcess(ProtocolProcessItem aPTCI)
        {
            // Returns false when the instance is not in the list; Contains and Remove use the
            // item's Equals.
            return (m_curProtocolProcesses.Contains(aPTCI) && m_curProtocolProcesses.Remove(aPTCI));
        }

        /// <summary>
        /// Reads one report row with the same checks as the other readers. Every column is read as
        /// text, and the three to-do and done dates plus the creation and modification dates go
        /// through the item's Set methods.
        /// </summary>
        public ProtocolReportItem AddProtocolReportByFields(String[] aFieldData, out bool result)
        {
            result = false;
            if (m_ReportItemFileStruct != null && aFieldData.Length == m_ReportItemFileStruct.FileStructure.Length)
            {
                ProtocolReportItem newPTRI = new ProtocolReportItem((String)null);

                for (Int32 i = 0; i < m_ReportItemFileStruct.FileStructure.Length; i++)
                {
                    switch (m_ReportItemFileStruct.FileStructure[i])
                    {
                        case "GUID_ID":
                            newPTRI.ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Report_ID":
                            newPTRI.Report_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Project_GUID":
                            newPTRI.Project_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Protocol_GUID":
                            newPTRI.Protocol_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Place_GUID":
                            newPTRI.Place_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Catalog_GUID":
                            newPTRI.Catalog_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Catalog_Type":
                            newPTRI.Catalog_Type = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Address_GUID":
                            newPTRI.Address_ID = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "ContactName":
                            newPTRI.ContactName = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "Date_ToDoFrom":
                            newPTRI.SetDate_ToDoFrom(Utility.CheckNullString(aFieldData[i], null));
                            break;
                        case "Date_ToDo":
                            newPTRI.SetDate_ToDo(Utility.CheckNullString(aFieldData[i], null));
                            break;
                        case "Date_Done":
                            newPTRI.SetDate_Done(Utility.CheckNullString(aFieldData[i], null));
                            break;
                        case "ObjType":
                            newPTRI.ObjType = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "State":
                            newPTRI.State = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "ReportPriority":
                            newPTRI.ReportPriority = Utility.CheckNullString(aFieldData[i], null);
                            break;
                        case "CreateDate":
                            newPTRI.SetCreateDate(Utility.CheckNullString(aFieldData[i], null));
                            break;
                        case "ModifyDate":
                            newPTRI.SetModifyDate(Utility.CheckNullString(aFieldData[i], null));
                            break;
                        default:
                            break;
                    }
                }

                if (BaseItem.IsValid(newPTRI))
                {
                    m_curProtocolReports.Add(newPTRI);
                    result = true;
                    return newPTRI;
                }
            }
            return null;
        }

        /// <summary>
        /// Same scan as GetProcessAddressIDByFields, over the report layout.
        /// </summary>
        public String GetReportAddressIDByFields(String[] aFieldData)
        {
            if (m_ReportItemFileStruct != null && aFieldData.Length == m_ReportItemFileStruct.FileStructure.Length)
            {
                for (Int32 i = 0; i < m_ReportItemFileStruct.FileStructure.Length; i++)
                {
                    if (m_ReportItemFileStruct.FileStructure[i] == "Address_GUID")
                        return aFieldData[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Writer for report rows in layout order. Project_GUID and Protocol_GUID are taken from
        /// the report item itself, and dates are formatted with Utility.GetSortableDateTimeString.
        /// </summary>
        public String[] GetProtocolReportFields(ProtocolReportItem aPTRI, String aCurProjectID, out bool result)
        {
            result = false;
            if (this.m_ReportItemFileStruct != null && aPTRI != null)
            {
                String[] arr = new String[m_ReportItemFileStruct.FileStructure.Length];
                for (Int32 i = 0; i < m_ReportItemFileStruct.FileStructure.Length; i++)
                {
                    switch (m_ReportItemFileStruct.FileStructure[i])
                    {
                        case "GUID_ID":
                            arr[i] = aPTRI.ID;
                            break;
                        case "Report_ID":
                            arr[i] = aPTRI.Report_ID;
                            break;
                        case "Project_GUID":
                            arr[i] = aPTRI.Project_ID;
                            break;
                        case "Protocol_GUID":
                            arr[i] = aPTRI.Protocol_ID;
                            break;
                        case "Place_GUID":
                            arr[i] = aPTRI.Place_ID;
                            break;
                        case "Catalog_GUID":
                            arr[i] = aPTRI.Catalog_ID;
                            break;
                        case "Catalog_Type":
                            arr[i] = aPTRI.Catalog_Type;
                            break;
                        case "Address_GUID":
                            arr[i] = aPTRI.Address_ID;
                            break;
                        case "ContactName":
                            arr[i] = aPTRI.ContactName;
                            break;
                        case "Date_ToDoFrom":
                            arr[i] = Utility.GetSortableDateTimeString(aPTRI.Date_ToDoFrom);
                            break;
                        case "Date_ToDo":
                            arr[i] = Utility.GetSortableDateTimeString(aPTRI.Date_ToDo);
                            break;
                        case "Date_Done":
                            arr[i] = Utility.GetSortableDateTimeString(aPTRI.Date_Done);
                            break;
                        case "ObjType":
                            arr[i] = aPTRI.ObjType;
                            break;
                        case "State":
                            arr[i] = aPTRI.State;
                            break;
                        case "ReportPriority":
                            arr[i] = aPTRI.ReportPriority;
                            break;
                        case "CreateDate":
                            arr[i] = Utility.GetSortableDateTimeString(aPTRI.CreateDate);
                            break;
                        case "ModifyDate":
                            arr[i] = Utility.GetSortableDateTimeString(aPTRI.ModifyDate);
                            break;
                        default:
                            break;
                    }
                }
                result = true;
                return arr;
            }
            return null;
        }

        /// <summary>
        /// Creates a report for a catalog entry; both arguments must be non-null and non-empty,
        /// otherwise null is returned with result false. Only Catalog_ID, Catalog_Type and
        /// ModifyDate are set, and the report gets its own compact GUID.
        /// </summary>
        public ProtocolReportItem AddProtocolReport(String aCatalogID, String aCatalogType, out Boolean result)
        {
            result = false;
            if (!String.IsNullOrEmpty(aCatalogID) && !String.IsNullOrEmpty(aCatalogType))
            {
                ProtocolReportItem newPTRI = new ProtocolReportItem(Utility.GetNewCompactGUID());
                newPTRI.Catalog_ID = aCatalogID;
                newPTRI.Catalog_Type = aCatalogType;
                newPTRI.SetModifyDate(DateTime.Now);

                if (BaseItem.IsValid(newPTRI))
                {
                    m_curProtocolReports.Add(newPTRI);
                    result = true;
                    return newPTRI;
                }
            }
            return null;
        }

        /// <summary>
        /// Creates a new report from a template report. Project, protocol, place, catalog, address,
        /// contact and object type are copied; Report_ID, priority and the to-do and done dates are
        /// not. The copy gets its own compact GUID, its State is set to a fixed four-space string,
        /// and its creation and modification dates share one clock reading. Only the copy is added
        /// to CurrentProtocolReports.
        /// </summary>
        public ProtocolReportItem AddProtocolReport(ProtocolReportItem aPreFilledptRI, out Boolean result)
        {
            result = false;
            if (aPreFilledptRI != null)
            {
                ProtocolReportItem newPTRI = new ProtocolReportItem(Utility.GetNewCompactGUID());
                newPTRI.Project_ID = aPreFilledptRI.Project_ID;
                newPTRI.Protocol_ID = aPreFilledptRI.Protocol_ID;
                newPTRI.Place_ID = aPreFilledptRI.Place_ID;
                newPTRI.Catalog_ID = aPreFilledptRI.Catalog_ID;
                newPTRI.Catalog_Type = aPreFilledptRI.Catalog_Type;
                newPTRI.Address_ID = aPreFilledptRI.Address_ID;
                newPTRI.ContactName = aPreFilledptRI.ContactName;
                newPTRI.ObjType = aPreFilledptRI.ObjType;
                newPTRI.State = "    ";

                DateTime curTime = DateTime.Now;
                newPTRI.SetCreateDate(curTime);
                newPTRI.SetModifyDate(curTime);

                if (BaseItem.IsValid(newPTRI))
                {
                    m_curProtocolReports.Add(newPTRI);
                    result = true;
                    return newPTRI;
                }
            }
            return null;
        }
        #endregion

    }
}
