/*
 * Holds the lookup lists of master data (key and display text pairs, plus a list of instruct state
 * items that also carry a description and a color) and loads them one row at a time from arrays of
 * string fields. The constructor seeds most lists with a placeholder entry that has a null key and
 * "-" as its text. Rows are then appended by AddSimpleItemByFields and
 * AddInstructStateItemByFields, which accept a row only when its field count equals the length of
 * the matching TagFileStructInfo.FileStructure. Both file-structure properties must therefore be
 * set before any row is added, because the add methods read them without a null check. The
 * instruct state lookups search by key or short description and fall back to the placeholder at
 * index 0.
 */
using System;
using System.Collections.Generic;

using sydaNia.Mobile.API;

namespace sydaNia.Mobile.BusinessLayer
{
    /// <summary>
    /// Holds the three texts of one instruct state. ToString returns the short description, so
    /// wherever an item is turned into text, the short form appears.
    /// </summary>
    public class InstructStateItem
    {
        private string m_Description;
        private string m_ShortDescription;
        private string m_HexRGBColorString;

        public string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
            }
        }

        public string ShortDescription
        {
            get
            {
                return m_ShortDescription;
            }
            set
            {
                m_ShortDescription = value;
            }
        }

        public string HexRGBColorString
        {
            get
            {
                return m_HexRGBColorString;
            }
            set
            {
                m_HexRGBColorString = value;
            }
        }

        /// <summary>
        /// Leaves all three texts null. AddInstructStateItemByFields starts from this and fills
        /// only the properties whose column names appear in the file structure.
        /// </summary>
        public InstructStateItem()
        {
        }

        public InstructStateItem(string aDescription, string aShortDescription, string aHexRGBColorString)
        {
            m_Description = aDescription;
            m_ShortDescription = aShortDescription;
            m_HexRGBColorString = aHexRGBColorString;
        }

        /// <summary>
        /// Returns null for an item built without a short description.
        /// </summary>
        public override string ToString()
        {
            return m_ShortDescription;
        }
    }

    public class MasterDataItemCollection
    {
        #region Private Fields

        // Note: Master Data
        private TagFileStructInfo m_InstructStateItemFileStruct;
        /// <summary>
        /// Only the length of its FileStructure is used, to check a row's width. The column names
        /// are not consulted, because fields 0 and 1 are always taken as key and text.
        /// </summary>
        private TagFileStructInfo m_SimpleItemFileStruct;

        /// <summary>
        /// A list of pairs rather than a dictionary, so insertion order is kept and duplicate keys
        /// are allowed. Find returns the first match, so an earlier duplicate hides a later one.
        /// </summary>
        private List<KeyValuePair<string, InstructStateItem>> m_InstructState;
        private List<KeyValuePair<string, string>> m_Temperature;
        private List<KeyValuePair<string, string>> m_Weather;
        private List<KeyValuePair<string, string>> m_Wind;
        private List<KeyValuePair<string, string>> m_Phase;
        private List<KeyValuePair<string, string>> m_Humidy;
        /// <summary>
        /// Employee, ProtType, ProjectNoteType and NoteSubject start empty in the constructor, so
        /// they hold only loaded rows and have no "-" entry.
        /// </summary>
        private List<KeyValuePair<string, string>> m_Employee;
        private List<KeyValuePair<string, string>> m_ProtType;
        private List<KeyValuePair<string, string>> m_ProjectNoteType;
        private List<KeyValuePair<string, string>> m_ReportPriority;
        private List<KeyValuePair<string, string>> m_NoteSubject;

        #endregion

        #region Public Properties

        // Note: Master Data
        public TagFileStructInfo SimpleItemFileStruct
        {
            get
            {
                return m_SimpleItemFileStruct;
            }
            set
            {
                m_SimpleItemFileStruct = value;
            }
        }

        public TagFileStructInfo InstructStateItemFileStruct
        {
            get
            {
                return m_InstructStateItemFileStruct;
            }
            set
            {
                m_InstructStateItemFileStruct = value;
            }
        }

        /// <summary>
        /// Replacing this list drops the placeholder unless the new list has its own entry at index
        /// 0. The fallback m_InstructState[0] in the lookups sits outside their try blocks, so with
        /// an empty list it throws ArgumentOutOfRangeException.
        /// </summary>
        public List<KeyValuePair<string, InstructStateItem>> InstructState
        {
            get
            {
                return m_InstructState;
            }
            set
            {
                m_InstructState = value;
            }
        }

        public List<KeyValuePair<string, string>> Temperature
        {
            get
            {
                return m_Temperature;
            }
            set
            {
                m_Temperature = value;
            }
        }

        public List<KeyValuePair<string, string>> Weather
        {
            get
            {
                return m_Weather;
            }
            set
            {
                m_Weather = value;
            }
        }

        public List<KeyValuePair<string, string>> Wind
        {
            get
            {
                return m_Wind;
            }
            set
            {
                m_Wind = value;
            }
        }

        public List<KeyValuePair<string, string>> Phase
        {
            get
            {
                return m_Phase;
            }
            set
            {
                m_Phase = value;
            }
        }

        public List<KeyValuePair<string, string>> Humidy
        {
            get
            {
                return m_Humidy;
            }
            set
            {
                m_Humidy = value;
            }
        }

        public List<KeyValuePair<string, string>> Employee
        {
            get
            {
                return m_Employee;
            }
            set
            {
                m_Employee = value;
            }
        }

        public List<KeyValuePair<string, string>> ProtType
        {
            get
            {
                return m_ProtType;
            }
            set
            {
                m_ProtType = value;
            }
        }


        public List<KeyValuePair<string, string>> ProjectNoteType
        {
            get
            {
                return m_ProjectNoteType;
            }
            set
            {
                m_ProjectNoteType = value;
            }
        }

        public List<KeyValuePair<string, string>> ReportPriority
        {
            get
            {
                return m_ReportPriority;
            }
            set
            {
                m_ReportPriority = value;
            }
        }

        public List<KeyValuePair<string, string>> NoteSubject
        {
            get
            {
                return m_NoteSubject;
            }
            set
            {
                m_NoteSubject = value;
            }
        }


        #endregion


        public MasterDataItemCollection()
        {
            // InstructState should always have first null entry
            m_InstructState = new List<KeyValuePair<string, InstructStateItem>>();
            // Entry 0 is the fallback for all three lookups. Its null key is matched by a null or
            // empty ID, and its "-" short description is matched by
            // GetInstructStateByShortDesc("-").
            m_InstructState.Add(new KeyValuePair<string, InstructStateItem>(null, new InstructStateItem("", "-", null)));

            m_Temperature = new List<KeyValuePair<string, string>>();
            m_Temperature.Add(new KeyValuePair<string, string>(null, "-"));
            m_Weather = new List<KeyValuePair<string, string>>();
            m_Weather.Add(new KeyValuePair<string, string>(null, "-"));
            m_Wind = new List<KeyValuePair<string, string>>();
            m_Wind.Add(new KeyValuePair<string, string>(null, "-"));
            m_Phase = new List<KeyValuePair<string, string>>();
            m_Phase.Add(new KeyValuePair<string, string>(null, "-"));
            m_Humidy = new List<KeyValuePair<string, string>>();
            m_Humidy.Add(new KeyValuePair<string, string>(null, "-"));
            m_Employee = new List<KeyValuePair<string, string>>();
            // These four lists get no placeholder, so their index 0 is the first loaded row.
            m_ProtType = new List<KeyValuePair<string, string>>();
            m_ProjectNoteType = new List<KeyValuePair<string, string>>();
            m_ReportPriority = new List<KeyValuePair<string, string>>();
            m_ReportPriority.Add(new KeyValuePair<string, string>(null, "-"));
            m_NoteSubject = new List<KeyValuePair<string, string>>();
        }

        /// <summary>
        /// Returns the first pair in list order whose key matches. For example, with keys null,
        /// "a1", "A1", asking for "A1" returns the "a1" pair, because it comes first and the
        /// comparison ignores case.
        /// </summary>
        public KeyValuePair<string, InstructStateItem> GetInstructStateByID(string aID)
        {
            try
            {
                KeyValuePair<string, InstructStateItem> is_pair = m_InstructState.Find(delegate(KeyValuePair<string, InstructStateItem> kvp)
                {
                    // Null and empty keys both match the placeholder, and keys compare
                    // case-insensitively. An unknown ID makes Find return the default pair (null
                    // key, null value), so entry 0 is returned instead, as it is when the search
                    // throws.
                    return (string.IsNullOrEmpty(kvp.Key) && string.IsNullOrEmpty(aID)) || string.Compare(kvp.Key, aID, true) == 0;
                });

                // The test is on Value, not Key, because the placeholder has a null key but a
                // non-null item and must still count as a hit. Only the default pair from a failed
                // Find has a null Value.
                if (is_pair.Value != null)
                {
                    return is_pair;
                }
            }
            catch (Exception)
            {
            }
            return m_InstructState[0];
        }

        /// <summary>
        /// Same search as GetInstructStateByID, but it returns just the item, so a caller never
        /// receives null while entry 0 exists.
        /// </summary>
        public InstructStateItem GetInstructStateItemByID(string aID)
        {
            try
            {
                KeyValuePair<string, InstructStateItem> is_item = m_InstructState.Find(delegate(KeyValuePair<string, InstructStateItem> kvp)
                {
                    return (string.IsNullOrEmpty(kvp.Key) && string.IsNullOrEmpty(aID)) || string.Compare(kvp.Key, aID, true) == 0;
                });

                // An unknown ID gives a default pair with a null Value, so this method falls back
                // to the placeholder item, like GetInstructStateByID.
                if (is_item.Value != null)
                {
                    return is_item.Value;
                }
            }
            catch (Exception)
            {
            }
            return m_InstructState[0].Value;
        }

        /// <summary>
        /// Compares each item's ShortDescription with sDesc, ignoring case. Unlike the ID lookups,
        /// the Find result is returned directly, so a miss yields the default pair with a null key
        /// and a null Value. Entry 0 is returned only when the search throws, for example on a pair
        /// whose Value is null.
        /// </summary>
        public KeyValuePair<string, InstructStateItem> GetInstructStateByShortDesc(string sDesc)
        {
            try
            {
                return m_InstructState.Find(delegate(KeyValuePair<string, InstructStateItem> kvp)
                {
                    return string.Compare(kvp.Value.ShortDescription, sDesc, true) == 0;
                });
            }
            catch
            {
            }
            return m_InstructState[0];
        }

        /// <summary>
        /// Appends one row to the list chosen by aBusinessItemType. Field 0 becomes the key and
        /// field 1 the text, both passed through Utility.CheckNullString. It returns false and adds
        /// nothing when the field count differs from SimpleItemFileStruct.FileStructure.Length or
        /// when the type is not one of the listed cases. For example, with a two-column structure,
        /// the row {"T1", "warm"} for MDataTemperature lands at index 1, after the "-" placeholder.
        /// </summary>
        public bool AddSimpleItemByFields(string[] aFieldData, BusinessItemTypes aBusinessItemType)
        {
            if (aFieldData.Length == SimpleItemFileStruct.FileStructure.Length)
            {
                switch (aBusinessItemType)
                {
                    case BusinessItemTypes.MDataTemperature:
                        m_Temperature.Add(new KeyValuePair<string, string>(Utility.CheckNullString(aFieldData[0]), Utility.CheckNullString(aFieldData[1])));
                        return true;
                    case BusinessItemTypes.MDataWeather:
                        m_Weather.Add(new KeyValuePair<string, string>(Utility.CheckNullString(aFieldData[0]), Utility.CheckNullString(aFieldData[1])));
                        return true;
                    case BusinessItemTypes.MDataWind:
                        m_Wind.Add(new KeyValuePair<string, string>(Utility.CheckNullString(aFieldData[0]), Utility.CheckNullString(aFieldData[1])));
                        return true;
                    case BusinessItemTypes.MDataPhase:
                        m_Phase.Add(new KeyValuePair<string, string>(Utility.CheckNullString(aFieldData[0]), Utility.CheckNullString(aFieldData[1])));
                        return true;
                    case BusinessItemTypes.MDataHumindy:
                        m_Humidy.Add(new KeyValuePair<string, string>(Utility.CheckNullString(aFieldData[0]), Utility.CheckNullString(aFieldData[1])));
                        return true;
                    case BusinessItemTypes.MDataEmployee:
                        m_Employee.Add(new KeyValuePair<string, string>(Utility.CheckNullString(aFieldData[0]), Utility.CheckNullString(aFieldData[1])));
                        return true;
                    case BusinessItemTypes.MDataProtType:
                        m_ProtType.Add(new KeyValuePair<string, string>(Utility.CheckNullString(aFieldData[0]), Utility.CheckNullString(aFieldData[1])));
                        return true;
                    case BusinessItemTypes.MDataProjectNoteType:
                        m_ProjectNoteType.Add(new KeyValuePair<string, string>(Utility.CheckNullString(aFieldData[0]), Utility.CheckNullString(aFieldData[1])));
                        return true;
                    case BusinessItemTypes.MDataReportPriority:
                        m_ReportPriority.Add(new KeyValuePair<string, string>(Utility.CheckNullString(aFieldData[0]), Utility.CheckNullString(aFieldData[1])));
                        return true;
                    case BusinessItemTypes.MDataNoteSubject:
                        m_NoteSubject.Add(new KeyValuePair<string, string>(Utility.CheckNullString(aFieldData[0]), Utility.CheckNullString(aFieldData[1])));
                        return true;
                    // Any other BusinessItemTypes value falls through to return false, so a
                    // wrongly routed row is ignored rather than stored.
                    default:
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds an item by matching each column name in
        /// InstructStateItemFileStruct.FileStructure. "Description" fills Description,
        /// "StringValue" fills ShortDescription, "Color" fills HexRGBColorString, and other names
        /// are skipped. With the structure {"Id", "Description", "StringValue", "Color"} and the
        /// row {"3", "Open", "O", "FF0000"}, the key is "3" and the item is Open/O/FF0000.
        /// </summary>
        public bool AddInstructStateItemByFields(string[] aFieldData)
        {
            // A row whose width differs from the structure is rejected with false, and nothing is
            // added.
            if (aFieldData.Length == InstructStateItemFileStruct.FileStructure.Length)
            {
                InstructStateItem instructState = new InstructStateItem();
                for (int i = 0; i < InstructStateItemFileStruct.FileStructure.Length; i++)
                {
                    switch (InstructStateItemFileStruct.FileStructure[i])
                    {
                        case "Description":
                            instructState.Description = Utility.CheckNullString(aFieldData[i]);
                            break;
                        case "StringValue":
                            instructState.ShortDescription = Utility.CheckNullString(aFieldData[i]);
                            break;
                        case "Color":
                            instructState.HexRGBColorString = Utility.CheckNullString(aFieldData[i]);
                            break;
                        default:
                            break;
                    }
                }

                // The key is always field 0, whatever that column is named, even when the same
                // field was also mapped into a property above. A duplicate key is appended as
                // well, and the ID lookups will still find only the earlier entry.
                m_InstructState.Add(new KeyValuePair<string, InstructStateItem>(Utility.CheckNullString(aFieldData[0]), instructState));
                return true;
            }
            return false;
        }
    }
}
