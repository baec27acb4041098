/*
 * Holds the master-data lookup lists, which are instruct states plus simple key/value lists such
 * as weather, wind or employees, and fills them from one tagged CSV file. LoadFromFile calls Reset
 * first, which rebuilds every list and puts a "-" placeholder with a null key at index 0 of
 * several of them. It then routes each parsed table by its business item type, row by row, to
 * AddInstructStateItemByFields or AddSimpleItemByFields. The lookup methods read those lists
 * afterwards and fall back to index 0 where a placeholder exists, so they rely on the constructor
 * or Reset having run. AcceptChanges does nothing and HasChanges always returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using sydaNia.MobileLib.Data;

namespace sydaNia.MobileLib.BusinessObjects
{
    public class MasterDataItemCollection : BaseItemCollection
    {
        public TagFileStructInfo InstructStateItemFileStruct;
        public TagFileStructInfo SimpleItemFileStruct;

        /// <summary>
        /// Pairs keyed by the state ID; index 0 is the placeholder "-" item with a null key, which
        /// both lookup methods return or read as their fallback.
        /// </summary>
        public List<KeyValuePair<string, InstructStateItem>> InstructState;
        public List<KeyValueItem> Temperature;
        public List<KeyValueItem> Weather;
        public List<KeyValueItem> Wind;
        public List<KeyValueItem> Phase;
        public List<KeyValueItem> Humidy;
        public List<KeyValueItem> Employee;
        public List<KeyValueItem> ProtType;
        public List<KeyValueItem> ProjectNoteType;
        public List<KeyValueItem> ReportPriority;
        public List<KeyValueItem> NoteSubject;
        public List<KeyValueItem> UserFieldsLabels;

        public MasterDataItemCollection() : base()
        {
            InitItemCollections();
        } // MasterDataItemCollection


        /// <summary>
        /// Each call builds new list objects, so anyone still holding a list from before keeps the
        /// old contents. InstructState, Temperature, Weather, Wind, Phase, Humidy and
        /// ReportPriority get a null-keyed "-" entry first, so loaded rows start at index 1 there;
        /// Employee, ProtType, ProjectNoteType, NoteSubject and UserFieldsLabels start empty.
        /// </summary>
        private void InitItemCollections()
        {
            InstructState = new List<KeyValuePair<string, InstructStateItem>>();
           InstructState.Add(new KeyValuePair<string, InstructStateItem>(null, new InstructStateItem("-", "-", null)));

            Temperature = new List<KeyValueItem>();
            Temperature.Add(new KeyValueItem(null, "-"));

            Weather = new List<KeyValueItem>();
            Weather.Add(new KeyValueItem(null, "-"));

            Wind = new List<KeyValueItem>();
            Wind.Add(new KeyValueItem(null, "-"));

            Phase = new List<KeyValueItem>();
            Phase.Add(new KeyValueItem(null, "-"));

            Humidy = new List<KeyValueItem>();
            Humidy.Add(new KeyValueItem(null, "-"));

            Employee = new List<KeyValueItem>();
            ProtType = new List<KeyValueItem>();
            ProjectNoteType = new List<KeyValueItem>();

            ReportPriority = new List<KeyValueItem>();
            ReportPriority.Add(new KeyValueItem(null, "-"));

            NoteSubject = new List<KeyValueItem>();
            UserFieldsLabels = new List<KeyValueItem>();
        } // InitItemCollections


        /// <summary>
        /// Lists are always rebuilt, so nothing added by an earlier load, complete or not, is kept.
        /// </summary>
        public void Reset()
        {
            InitItemCollections();

            // DataLoaded is set true only at the end of a complete LoadFromFile, so clearing it
            // here marks any load that stops early as not loaded.
            DataLoaded = false;
        } // Reset


        /// <summary>
        /// Returns null when the list is null or empty or aID is null or empty. Otherwise it
        /// compares each key's ToString against aID exactly and case-sensitively; because aID is
        /// non-empty at that point, null-keyed placeholders never match. When no entry matches,
        /// List.Find returns null, so the caller gets null, and aList[0] is returned only if the
        /// search throws.
        /// </summary>
        public static KeyValueItem GetItem(List<KeyValueItem> aList, string aID)
        {
            if (aList != null && aList.Count > 0 && !String.IsNullOrEmpty(aID))
            {
                try
                {
                    KeyValueItem item;
                    item = aList.Find(delegate(KeyValueItem kvi)
                    {
                        return kvi.Key != null ? kvi.Key.ToString() == aID : String.IsNullOrEmpty(aID);
                    });
                    
                    return item;
                }
                catch (Exception ex)
                {
                }

                return aList[0];
            }

            return null;
        } // GetItem


        /// <summary>
        /// Matches keys case-sensitively; a null or empty aID matches the placeholder at index 0,
        /// whose key is null. An unknown ID yields the default pair with null Key and null Value,
        /// not the placeholder, so callers have to check Value.
        /// </summary>
        public KeyValuePair<string, InstructStateItem> GetInstructStateByID(string aID)
        {
            try
            {
                KeyValuePair<string, InstructStateItem> tPair = InstructState.Find(delegate(KeyValuePair<string, InstructStateItem> kvp)
                {
                    return (String.IsNullOrEmpty(kvp.Key) && String.IsNullOrEmpty(aID)) || kvp.Key == aID;
                });
                return tPair;
            }
            catch (Exception ex)
            {
            }

            return InstructState[0];
        } // GetInstructStateByID


        /// <summary>
        /// Unlike GetInstructStateByID, this compares keys ignoring case and falls back to the
        /// placeholder's item. For aID "x" with no such key, Find gives the default pair, its Value
        /// is null, and the "-" item from index 0 is returned instead.
        /// </summary>
        public InstructStateItem GetInstructStateItemByID(string aID)
        {
            try
            {
                KeyValuePair<string, InstructStateItem> isKVP = InstructState.Find(delegate(KeyValuePair<string, InstructStateItem> kvp)
                {
                    return (String.IsNullOrEmpty(kvp.Key) && String.IsNullOrEmpty(aID)) || String.Compare(kvp.Key, aID, true) == 0;
                });

                if (isKVP.Value != null)
                {
                    return isKVP.Value;
                }
            }
            catch (Exception ex)
            {
            }

            return InstructState[0].Value;
        } // GetInstructStateItemByID


        /// <summary>
        /// Builds one definition per label whose name yields a usable TypeIndex, in label order;
        /// the leading letter of the key picks the field type.
        /// </summary>
        public List<UserFieldDefinition> GetUserFieldDefinitions()
        {
            List<UserFieldDefinition> ufdList = new List<UserFieldDefinition>();

            try
            {
                int cnt = 0;

                UserFieldsLabels.ForEach(delegate(KeyValueItem uflabel) { 
                    UserFieldDefinition ufd = new UserFieldDefinition();

                    // Set defailt user field properties with standard values
                    //   Field        => A and starting with 01 up to 255  -> A001 to A255
                    //   Number Field => B and starting with 01 up to 255  -> B001 to B255
                    //   Date Field   => C and starting with 01 up to 255  -> C001 to C255
                    //   Time Field   => D and starting with 01 up to 255  -> D001 to D255

                    ufd.Name = uflabel.Key.ToString();
                    ufd.Description = uflabel.Value.ToString();
                    // cnt advances before the TypeIndex check, so a label that is later dropped
                    // still uses up a SortIndex. For labels A001, Bxx, C003, if Bxx yields -1, the
                    // kept definitions get SortIndex 0 and 2.
                    ufd.SortIndex = cnt++;

                    // The letter test is case-sensitive; a name starting with any other character
                    // keeps the default Type of UserFieldDefinition and is still added if its
                    // TypeIndex parses.
                    if (ufd.Name.StartsWith("A"))
                    {
                        ufd.Type = UserFieldTypes.Text;
                    }
                    else if (ufd.Name.StartsWith("B"))
                    {
                        ufd.Type = UserFieldTypes.Number;
                    }
                    else if (ufd.Name.StartsWith("C"))
                    {
                        ufd.Type = UserFieldTypes.Date;
                    }
                    else if (ufd.Name.StartsWith("D"))
                    {
                        ufd.Type = UserFieldTypes.Time;
                    }
                    // TypeIndex is parsed from the characters after the leading letter, so "A001"
                    // gives 1; an empty name throws, and the catch below then ends the
                    // whole loop, dropping all labels after it.
                    ufd.TypeIndex = Utility.GetINTPartFromString(ufd.Name.Substring(1), -1);

                    if (ufd.TypeIndex != -1)
                    {
                        ufdList.Add(ufd);
                    }
                });
            }
            catch (Exception ex)
            {
            }
            return ufdList;
        } // GetUserFieldDefinitions


        #region Load from file
        /// <summary>
        /// Load Data from TagCSV
        /// </summary>
        public bool LoadFromFile(string aFilePath, string aDB_ID, out string errorInfo)
        {
            bool loaded = false;
            errorInfo = null;

            // Reset runs before any check, so a missing file or failed parse still leaves freshly
            // rebuilt lists with DataLoaded false; rows added before a failing row stay in the
            // lists.
            Reset();

            try
            {
                if (File.Exists(aFilePath))
                {
                    TagCSVParseData tpData = CSVFile.ParseDataFromTagCSV(aFilePath, FileDataTypes.Master, BusinessItemTypes._Unknown, LoadTypes._Unknown, FileLoadStructure.FileTag);

                    if (tpData != null && tpData.HasLoadedTables)
                    {
                        // Tables whose business item type is not listed in the switch are skipped
                        // without an error.
                        foreach (TagCSVParseDataTable csvTable in tpData.Tables)
                        {
                            switch (csvTable.TableCheck.BusinessItemType)
                            {
                                case BusinessItemTypes.MDataInstructState:
                                    foreach (string[] strDataItem in csvTable.TableData)
                                    {
                                        // The first row that fails stops the whole load and
                                        // returns false at once, so DB_ID is not updated and
                                        // DataLoaded stays false.
                                        loaded = AddInstructStateItemByFields(csvTable.TableCheck.FieldStructure, strDataItem);
                                        if (!loaded)
                                        {
                                            errorInfo = String.Format("Die Daten aus\r\n{0}\r\nkönnen nicht geladen werden!\r\nHinweis: Datensatz [{1}]\r\nungültig?", aFilePath, strDataItem);
                                            return false;
                                        }

                                    }
                                    break;
                                case BusinessItemTypes.MDataTemperature:
                                case BusinessItemTypes.MDataWeather:
                                case BusinessItemTypes.MDataWind:
                                case BusinessItemTypes.MDataPhase:
                                case BusinessItemTypes.MDataHumindy:
                                case BusinessItemTypes.MDataEmployee:
                                case BusinessItemTypes.MDataProtType:
                                case BusinessItemTypes.MDataProjectNoteType:
                                case BusinessItemTypes.MDataReportPriority:
                                case BusinessItemTypes.MDataNoteSubject:
                                case BusinessItemTypes.MDataUserFieldsLabels:
                                    foreach (string[] strDataItem in csvTable.TableData)
                                    {
                                        // Every simple type shares this loop;
                                        // AddSimpleItemByFields decides from the business item
                                        // type which list receives the row.
                                        loaded = AddSimpleItemByFields(csvTable.TableCheck.FieldStructure, strDataItem, csvTable.TableCheck.BusinessItemType);
                                        if (!loaded)
                                        {
                                            errorInfo = String.Format("Die Daten aus\r\n{0}\r\nkönnen nicht geladen werden!\r\nHinweis: Datensatz [{1}]\r\nungültig?", aFilePath, strDataItem);
                                            return false;
                                        }
                                    }
                                    break;
                            }
                        }

                        // Reached only after every row of every handled table was added.
                        DB_ID = aDB_ID;
                        DataLoaded = true;

                        loaded = true;
                    }
                    else
                    {
                        errorInfo = String.Format("Stammdaten aus\r\n{0}\r\nkönnen nicht geladen werden!", aFilePath);
                    }
                }
                else
                {
                    errorInfo = String.Format("Stammdaten können nicht geladen werden!\r\nHinweis: Datei '{0}'\r\nnicht gefunden!", aFilePath);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from parsing or from the row handlers are turned into errorInfo text
                // instead of propagating to the caller.
                errorInfo = "Schwerer Fehler beim Laden der Stammdaten:\r\n" + ex.Message;
            }

            return loaded;
        } // LoadFromFile


        /// <summary>
        /// Accepts a row only when aFieldData has as many entries as aFieldStructure. The column
        /// names are not consulted: column 0 always becomes the key, passed through
        /// Utility.CheckNullString with null as its second argument, and column 1 the value, so a
        /// row needs at least two columns. A business item type outside the handled ones returns
        /// false, which LoadFromFile reports as an invalid row.
        /// </summary>
        public bool AddSimpleItemByFields(string[] aFieldStructure, string[] aFieldData, BusinessItemTypes aBusinessItemType)
        {
            bool loaded = false;

            if (aFieldStructure != null && aFieldData.Length == aFieldStructure.Length)
            {
                loaded = true;

                switch (aBusinessItemType)
                {
                    case BusinessItemTypes.MDataTemperature:
                            Temperature.Add(new KeyValueItem(Utility.CheckNullString(aFieldData[0], null), aFieldData[1]));
                            break;
                    case BusinessItemTypes.MDataWeather:
                            Weather.Add(new KeyValueItem(Utility.CheckNullString(aFieldData[0], null), aFieldData[1]));
                            break;
                    case BusinessItemTypes.MDataWind:
                            Wind.Add(new KeyValueItem(Utility.CheckNullString(aFieldData[0], null), aFieldData[1]));
                            break;
                    case BusinessItemTypes.MDataPhase:
                            Phase.Add(new KeyValueItem(Utility.CheckNullString(aFieldData[0], null), aFieldData[1]));
                            break;
                    case BusinessItemTypes.MDataHumindy:
                            Humidy.Add(new KeyValueItem(Utility.CheckNullString(aFieldData[0], null), aFieldData[1]));
                            break;
                    case BusinessItemTypes.MDataEmployee:
                            Employee.Add(new KeyValueItem(Utility.CheckNullString(aFieldData[0], null), aFieldData[1]));
                            break;
                    case BusinessItemTypes.MDataProtType:
                            ProtType.Add(new KeyValueItem(Utility.CheckNullString(aFieldData[0], null), aFieldData[1]));
                            break;
                    case BusinessItemTypes.MDataProjectNoteType:
                            ProjectNoteType.Add(new KeyValueItem(Utility.CheckNullString(aFieldData[0], null), aFieldData[1]));
                            break;
                    case BusinessItemTypes.MDataReportPriority:
                            ReportPriority.Add(new KeyValueItem(Utility.CheckNullString(aFieldData[0], null), aFieldData[1]));
                            break;
                    case BusinessItemTypes.MDataNoteSubject:
                            NoteSubject.Add(new KeyValueItem(Utility.CheckNullString(aFieldData[0], null), aFieldData[1]));
                            break;
                    case BusinessItemTypes.MDataUserFieldsLabels:
                            UserFieldsLabels.Add(new KeyValueItem(Utility.CheckNullString(aFieldData[0], null), aFieldData[1]));
                            break;
                    default:
                            loaded = false;
                            break;
                }
            }

            return loaded;
        } // AddSimpleItemByFields


        /// <summary>
        /// Copies columns into the item by their names in aFieldStructure and ignores unknown
        /// names, yet always takes the key from column 0 whatever its name. Rows are appended after
        /// the placeholder, so a loaded state with an empty or null key is never returned by the
        /// lookups, which hit the placeholder first.
        /// </summary>
        public bool AddInstructStateItemByFields(string[] aFieldStructure, string[] aFieldData)
        {
            bool loaded = false;

            if (aFieldStructure != null && aFieldData.Length == aFieldStructure.Length)
            {
                InstructStateItem isItem = new InstructStateItem();

                for (int i = 0; i < aFieldStructure.Length; i++)
                {
                    switch (aFieldStructure[i])
                    {
                        case "Description" :
                            isItem.Description = aFieldData[i];
                            break;
                        case "StringValue" :
                            isItem.ShortDescription = aFieldData[i];
                            break;
                        case "Color" :
                            isItem.HexRGBColorString = aFieldData[i];
                            break;
                    }
                }

                InstructState.Add(new KeyValuePair<string,InstructStateItem>(Utility.CheckNullString(aFieldData[0], null), isItem));
                loaded = true;
            }

            return loaded;
        } // AddInstructStateItemByFields
        #endregion

        /// <summary>
        /// Does nothing, so no master-data changes are accepted or written back through this
        /// collection.
        /// </summary>
        public override void AcceptChanges()
        {
            // Ignore Master data for Offline loading...
        } // AcceptChanges


        /// <summary>
        /// Always false, in line with AcceptChanges having nothing to accept.
        /// </summary>
        public override bool HasChanges()
        {
            return false;
        } // HasChanges
    } // MasterDataItemCollection
} // sydaNia.MobileLib.BusinessObjects
