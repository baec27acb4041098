/*
 * Keeps the list of database connection entries, with host, FTP, mail and device settings, and
 * converts each entry to and from a flat string array keyed by field name. AddDBInfoItemByFields
 * and AddNewDBInfoItem build items and give any item whose ID BaseItem.IsValid rejects a fresh
 * compact GUID, marking it InitialDB. GetDBInfoFields writes the reverse and leaves DB_GUID null
 * for such items. The constructor sets SingleItemFileStruct to DefaultFileStruct, which
 * GetDBInfoFields uses when no layout is passed. AcceptChanges and HasChanges read and reset the
 * dirty state of every item.
 */
using System.Collections.Generic;

using sydaNia.MobileLib.Data;

namespace sydaNia.MobileLib.BusinessObjects
{
    public class DBInfoCollection : BaseItemCollection
    {
        #region Properties

        /// <summary>
        /// Depends only on the list's count, not on DataLoaded.
        /// </summary>
        public bool HasDBInfos
        {
            get { return Items.Count > 0; }
        }

        #endregion

        #region Data

        /// <summary>
        /// Lookups below scan this list linearly; with duplicate IDs the first match wins.
        /// </summary>
        public List<DBInfoItem> Items = new List<DBInfoItem>();

        #endregion

        #region Construction

        public DBInfoCollection()
        {
            // The static DefaultFileStruct is initialised before any instance exists, so this
            // assignment never sees null.
            SingleItemFileStruct = DefaultFileStruct;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Items are cleared only when DataLoaded is set; if it is false, entries added earlier
        /// stay in the list, but DataLoaded ends up false in every case.
        /// </summary>
        public void Reset()
        {
            if (DataLoaded)
            {
                Items.Clear();
                Items.TrimExcess();
            }
            DataLoaded = false;
        }

        public bool Exist(string aDBID)
        {
            // Compares with string ==, which is ordinal and case-sensitive; a null aDBID matches
            // items whose ID is null.
            return Items.Exists(delegate(DBInfoItem dbII) { return dbII.ID == aDBID; });
        }

        public DBInfoItem GetDBInfoItemByDBID(string aDBID)
        {
            // Returns null when no item has that ID.
            return Items.Find(delegate(DBInfoItem dbII) { return dbII.ID == aDBID; });
        }

        public List<DBInfoItem> GetInitialDBInfoItems()
        {
            // Returns a new list, empty when no item is marked InitialDB.
            return Items.FindAll(delegate(DBInfoItem dbII) { return dbII.InitialDB; });
        }

        public DBInfoItem AddDBInfoItemByFields(string[] aFieldStructure, string[] aFieldData, out bool result)
        {
            result = false;
            // aFieldData must not be null, because its Length is read once aFieldStructure is
            // known to be non-null; a length mismatch returns null with result false and adds
            // nothing.
            if (aFieldStructure != null && aFieldData.Length == aFieldStructure.Length)
            {
                // Position 0 is always taken as the ID, whatever its field name, which is why the
                // loop below starts at 1 and the DB_GUID name needs no case.
                DBInfoItem newItem = new DBInfoItem(Utility.CheckNullString(aFieldData[0], null));

                for (int actField = 1; actField < aFieldStructure.Length; actField++)
                {
                    // Names are matched case-sensitively; unknown names are skipped and leave the
                    // property at its default.
                    switch (aFieldStructure[actField])
                    {
                        case "Description":
                            newItem.Description = Utility.CheckNullString(aFieldData[actField], null);
                            break;

                        case "HostAddress":
                            newItem.HostAddress = Utility.CheckNullString(aFieldData[actField], null);
                            break;
                        case "HostFTPPort":
                            // 21 is passed to GetINTFromString as the fallback port.
                            newItem.HostFTPPort = Utility.GetINTFromString(aFieldData[actField], 21);
                            break;
                        case "HostFTPUser":
                            newItem.HostFTPUser = Utility.CheckNullString(aFieldData[actField], null);
                            break;
                        case "HostFTPPW":
                            newItem.HostFTPPW = Utility.CheckNullString(aFieldData[actField], null);
                            break;

                        case "HostFTPStartDir":
                            newItem.HostFTPStartDir = Utility.CheckNullString(aFieldData[actField], null);
                            break;
                        case "HostFTPInDir":
                            newItem.HostFTPInDir = Utility.CheckNullString(aFieldData[actField], null);
                            break;
                        case "HostFTPOutDir":
                            newItem.HostFTPOutDir = Utility.CheckNullString(aFieldData[actField], null);
                            break;
                        case "HostFTPMode":
                            // A cast from int to an enum does not check the range, so a number
                            // outside FTPModes is kept as it is; the catch sets Passive only if
                            // GetINTFromString throws.
                            try { newItem.HostFTPMode = (FTPModes)Utility.GetINTFromString(aFieldData[actField], 0); } catch { newItem.HostFTPMode = FTPModes.Passive; }
                            break;

                        case "HostMail":
                            newItem.HostMail = Utility.CheckNullString(aFieldData[actField], null);
                            break;

                        case "DefaultSyncType":
                            // Same pattern as HostFTPMode: fallback 1 for the parse, and FTP only
                            // if the parse throws.
                            try { newItem.DefaultSyncType = (DBSyncTypes)Utility.GetINTFromString(aFieldData[actField], 1); } catch { newItem.DefaultSyncType = DBSyncTypes.FTP; }
                            break;

                        case "Device_GUID":
                            newItem.Device_GUID = Utility.CheckNullString(aFieldData[actField], null);
                            break;
                        case "DeviceName":
                            newItem.DeviceName = Utility.CheckNullString(aFieldData[actField], null);
                            break;
                        case "DeviceNo":
                            newItem.DeviceNo = Utility.CheckNullString(aFieldData[actField], null);
                            break;
                        case "DeviceMail":
                            newItem.DeviceMail = Utility.CheckNullString(aFieldData[actField], null);
                            break;

                        case "DeviceOwnerName":
                            newItem.DeviceOwnerName = Utility.CheckNullString(aFieldData[actField], null);
                            break;
                        case "DeviceOwnerPhone":
                            newItem.DeviceOwnerPhone = Utility.CheckNullString(aFieldData[actField], null);
                            break;
                        case "DeviceOwnerMail":
                            newItem.DeviceOwnerMail = Utility.CheckNullString(aFieldData[actField], null);
                            break;

                    }
                }

                // bei neuer DB neues Item erzeugen
                if (!BaseItem.IsValid(newItem))
                {
                    // InitialDB records that the ID was generated here and not read;
                    // GetDBInfoFields then writes DB_GUID as null for this item.
                    newItem.InitialDB = true;
                    newItem.ID = Utility.GetNewCompactGUID();
                }
                // No check against Exist is made, so a record with an ID already in the list adds
                // a second entry.
                Items.Add(newItem);

                result = true;
                return newItem;
            }
            return null;
        }

        /// <summary>
        /// Builds one value per name in the layout, in the layout's order; a null aFileStruct falls
        /// back to SingleItemFileStruct, and names without a case stay null. Example: layout
        /// {"DB_GUID","HostFTPPort"} with an InitialDB item on port 21 gives {null,"21"}.
        /// </summary>
        public string[] GetDBInfoFields(DBInfoItem aDBII, TagFileStructInfo aFileStruct, out bool result)
        {
            result = false;

            if (aFileStruct == null) aFileStruct = SingleItemFileStruct;

            if (aFileStruct != null)
            {
                if (aDBII != null)
                {
                    string[] fieldNames = aFileStruct.FileStructure;
                    int count = fieldNames.Length;
                    string[] fieldValues = new string[count];

                    for (int actField = 0; actField < count; actField++)
                    {
                        switch (fieldNames[actField])
                        {
                            case "DB_GUID": fieldValues[actField] = (aDBII.InitialDB ? null : aDBII.ID); break;
                            case "Description": fieldValues[actField] = aDBII.Description; break;

                            case "HostAddress": fieldValues[actField] = aDBII.HostAddress; break;
                            case "HostFTPPort": fieldValues[actField] = aDBII.HostFTPPort.ToString(); break;
                            case "HostFTPUser": fieldValues[actField] = aDBII.HostFTPUser; break;
                            case "HostFTPPW": fieldValues[actField] = aDBII.HostFTPPW; break;

                            case "HostFTPStartDir": fieldValues[actField] = aDBII.HostFTPStartDir; break;
                            case "HostFTPInDir": fieldValues[actField] = aDBII.HostFTPInDir; break;
                            case "HostFTPOutDir": fieldValues[actField] = aDBII.HostFTPOutDir; break;
                            // Enums are written as their integer value, the same form
                            // AddDBInfoItemByFields parses back.
                            case "HostFTPMode": fieldValues[actField] = ((int)aDBII.HostFTPMode).ToString(); break;

                            case "HostMail": fieldValues[actField] = aDBII.HostMail; break;

                            case "DefaultSyncType": fieldValues[actField] = ((int)aDBII.DefaultSyncType).ToString(); break;

                            case "Device_GUID": fieldValues[actField] = aDBII.Device_GUID; break;
                            case "DeviceName": fieldValues[actField] = aDBII.DeviceName; break;
                            case "DeviceNo": fieldValues[actField] = aDBII.DeviceNo; break;
                            case "DeviceMail": fieldValues[actField] = aDBII.DeviceMail; break;

                            case "DeviceOwnerName": fieldValues[actField] = aDBII.DeviceOwnerName; break;
                            case "DeviceOwnerPhone": fieldValues[actField] = aDBII.DeviceOwnerPhone; break;
                            case "DeviceOwnerMail": fieldValues[actField] = aDBII.DeviceOwnerMail; break;

                        }
                    }
                    result = true;
                    return fieldValues;
                }
            }
            // Returned with result false when no layout is available or aDBII is null.
            return null;
        }

        /// <summary>
        /// Applies the same ID rule as AddDBInfoItemByFields; it always adds and returns an item
        /// and never checks for an existing ID.
        /// </summary>
        public DBInfoItem AddNewDBInfoItem(string aDBID)
        {
            DBInfoItem newItem = new DBInfoItem(Utility.CheckNullString(aDBID, null));

            if (!BaseItem.IsValid(newItem))
            {
                newItem.InitialDB = true;
                newItem.ID = Utility.GetNewCompactGUID();
            }

            Items.Add(newItem);

            return newItem;
        }

        #endregion

        #region Ext BaseItemCollection

        public override void AcceptChanges()
        {
            // Marks every item Unchanged, so HasChanges then returns false until an item becomes
            // dirty again.
            Items.ForEach(delegate(DBInfoItem dbII) { dbII.DirtyState = DirtyStates.Unchanged; });
        }

        public override bool HasChanges()
        {
            // True as soon as any item is dirty; an empty list gives false.
            if (Items.TrueForAll(delegate(DBInfoItem dbII) { return !dbII.IsDirty; }))
                return false;

            return true;
        }

        #endregion

        #region Default File-Structure

        /// <summary>
        /// Static and shared by every instance. DB_GUID comes first because AddDBInfoItemByFields
        /// reads position 0 as the ID, so records written with this layout read back with their ID
        /// intact.
        /// </summary>
        public static TagFileStructInfo DefaultFileStruct = new TagFileStructInfo
                        (
                           "DBInfo", 
                           new string[] { "DB_GUID",
                                          "Description",  
                                          "HostAddress",   
                                          "HostFTPPort" ,  
                                          "HostFTPUser",   
                                          "HostFTPPW",     
                                          "HostFTPStartDir",
                                          "HostFTPInDir",  
                                          "HostFTPOutDir", 
                                          "HostFTPMode",   
                                          "HostMail",      
                                          "DefaultSyncType",
                                          "Device_GUID",   
                                          "DeviceName",    
                                          "DeviceNo",      
                                          "DeviceMail",    
                                          "DeviceOwnerName",
                                          "DeviceOwnerPhone",
                                          "DeviceOwnerMail"
                                        } 
                        );
        #endregion
    }
}
