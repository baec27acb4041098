/*
 * Keeps places and systems in a single list, told apart by PlaceType: PlaceRoot and Place versus
 * SystemRoot and System. ID_Parent links them into a tree. Items come from a tag file through
 * LoadFromFile and AddProjectPlaceByFields, from AddNewPlaceOrSystem, or from Merge. SaveToFile
 * writes them back in the column order of SingleItemFileStruct, so that structure must be set
 * first, for example by loading with aSetFileStructure true. The display names of the two roots
 * are cached in fields that Reset clears.
 */
using System;
using System.Collections.Generic;
using System.Text;
using sydaNia.MobileLib.Data;
using System.IO;
using System.Windows.Forms;

namespace sydaNia.MobileLib.BusinessObjects
{
    /// <summary>
    /// Collection des BO's projektsysteme - operations
    /// </summary>
    public class ProjectPlaceItemCollection : BaseItemCollection
    {
        #region private properties

        /// <summary>
        /// Cached root descriptions, where null means not yet computed. They are filled on the
        /// first read of RootPlaceName or RootSystemName and kept until Reset, so a root added or
        /// renamed later does not change them.
        /// </summary>
        private string _rootPlaceName = null;
        private string _rootSystemName = null;

        #endregion private properties


        #region public properties

            #region data


        /// <summary>
        /// One list for both places and systems. GetAllPlaces and GetAllSystems split it by
        /// PlaceType.
        /// </summary>
        public List<ProjectPlaceItem> Items = new List<ProjectPlaceItem>();


            #endregion data


            #region properties helpers

        public List<string> AllPlaceNames
        {
            // Includes the Description of every item, systems as well as places.
            get { return Items.ConvertAll<string>(delegate(ProjectPlaceItem pjPlI) { return pjPlI.Description; }); }

        }

        public bool HasItems { get { return Items.Count > 0 ? true : false; } }

        public bool HasPlaces
        {
            get
            {
                // Builds the whole filtered list just to test whether it has any entries.
                return (this.GetAllPlaces().Count > 0) ? true : false;
            }
        }

        public bool HasSystems
        {
            get
            {
                return (this.GetAllSystems().Count > 0) ? true : false;
            }
        }

        public string RootPlaceName
        {
            get
            {
                // For example, with no PlaceRoot item the name becomes "Ort", and that value stays
                // cached even if a root is added later.
                if (_rootPlaceName == null)
                {
                    ProjectPlaceItem pjPIRoot = GetRootPlaceItem();
                    if (pjPIRoot == null)
                    {
                        _rootPlaceName = "Ort";
                    }
                    else
                    {
                        _rootPlaceName = pjPIRoot.Description;
                    }
                }
                return _rootPlaceName;
            }
        }

        public string RootSystemName
        {
            get
            {
                if (_rootSystemName == null)
                {
                    // Same lazy caching as RootPlaceName, with "System" as the fallback.
                    ProjectPlaceItem pjPIRoot = GetRootSystemItem();
                    if (pjPIRoot == null)
                    {
                        _rootSystemName = "System";
                    }
                    else
                    {
                        _rootSystemName = pjPIRoot.Description;
                    }
                }
                return _rootSystemName;
            }
        }

        #endregion properties helpers


        #endregion public properties



        #region Methods


        public void Reset()
        {
            this.Items.Clear();
            // Clearing the caches makes the next read of the root names recompute them from the
            // newly loaded data.
            this._rootPlaceName = this._rootSystemName = null;

            this.DataLoaded = false;
        }


        /// <summary>
        /// With a null or empty search text, the same list instance is returned, not a copy.
        /// Otherwise a new list holds the items whose ContainsTextWithoutNullCheck is true. Any
        /// exception, such as a null list together with non-empty text, makes the method return
        /// null.
        /// </summary>
        public static List<ProjectPlaceItem> FilterItems(List<ProjectPlaceItem> list, string aSearchText)
        {
            try
            {
                if (string.IsNullOrEmpty(aSearchText))
                    return list;



                return list.FindAll(delegate(ProjectPlaceItem item)
                {
                    return item.ContainsTextWithoutNullCheck(aSearchText);
                });

            }
            catch (Exception)
            {
                return null;
            }

        }


        public List<ProjectPlaceItem> GetAllPlaces()
        {
            return Items.FindAll(delegate(ProjectPlaceItem pjPlI) 
            {
                // Roots count as places too, so a tree with only a PlaceRoot still makes HasPlaces
                // true.
                return (pjPlI.PlaceType == PlaceTypes.PlaceRoot || pjPlI.PlaceType == PlaceTypes.Place) ; 
            });
                
        }

        public List<ProjectPlaceItem> GetAllSystems()
        {
            return Items.FindAll(delegate(ProjectPlaceItem pjPlI)
            {
                return (pjPlI.PlaceType == PlaceTypes.SystemRoot || pjPlI.PlaceType == PlaceTypes.System);
            });
        }

        ProjectPlaceItem GetRootPlaceItem()
        {
            // Returns the first PlaceRoot in list order, or null. It is used only to fill the name
            // cache.
            return Items.Find(delegate(ProjectPlaceItem pjPlI)
            {
                return (pjPlI.PlaceType == PlaceTypes.PlaceRoot);
            });

        }

        ProjectPlaceItem GetRootSystemItem()
        {
            return Items.Find(delegate(ProjectPlaceItem pjPlI)
            {
                return (pjPlI.PlaceType == PlaceTypes.SystemRoot);
            });     
        }

        public ProjectPlaceItem GetProjectPlaceByID(string aID)
        {
            try
            {
                // Returns the first item with a matching ID, or null.
                return Items.Find(delegate(ProjectPlaceItem pjPlI)
                {
                    return (pjPlI.ID == aID);
                });    
            }
            catch
            {
                return null;
            }
        }

        public List<ProjectPlaceItem> GetProjectPlaceByParentID(string aParentID)
        {
            // Returns a new list of direct children only. A null aParentID returns the items whose
            // ID_Parent is null.
            return Items.FindAll(delegate(ProjectPlaceItem pjPlI)
            {
                return (pjPlI.ID_Parent == aParentID);
            });    
        }


        #endregion //Methods


        #region file methods

        /// <summary>
        /// lade die Projektsysteme aus einer TagFile
        /// </summary>
        /// <param name="aFilePath">Dateispeicherort der Tag-Datei</param>
        /// <param name="aSetFileStructure">übersteuert TagFileStruct über Dateiheader:
        ///                                 true-  FileStrukt wird erstellt
        ///                                 false- FileStrukt muss existieren</param>
        /// <returns>erfolg</returns>
        public bool LoadFromFile(string aFilePath, bool aSetFileStructure, out string errorInfo)
        {
            errorInfo = null;

            bool result = false;

            // collection leeren
            this.Reset();

            try
            {
                if (System.IO.File.Exists(aFilePath))
                {
                    // Follows the same flow as the member collection's loader, but asks for
                    // ProjectPlace data.
                    TagCSVParseData tagFileAllData = CSVFile.ParseDataFromTagCSV(aFilePath, FileDataTypes.ProjectPlace, BusinessItemTypes._Unknown, LoadTypes._Unknown, FileLoadStructure.FileTag);

                    if (tagFileAllData != null && tagFileAllData.HasLoadedTables)
                    {
                        // get extracted place data
                        TagCSVParseDataTable parsedTable = tagFileAllData.GetTableData(BusinessItemTypes.ProjectPlace);
                        if (parsedTable != null)
                        {
                            if (aSetFileStructure)
                                this.SingleItemFileStruct = new TagFileStructInfo(parsedTable.TableCheck.TableName, parsedTable.TableCheck.FieldStructure);

                            // extend projekt- data collection by technology object
                            foreach (string[] fieldDataEx in parsedTable.TableData)
                            {
                                // The first rejected row ends the load. Rows added before it
                                // remain, and DataLoaded stays false.
                                this.AddProjectPlaceByFields(parsedTable.TableCheck.FieldStructure, fieldDataEx, out result);
                                if (!result)
                                {
                                    errorInfo = String.Format("Die Daten aus\r\n{0}\r\nkönnen nicht geladen werden!\r\nHinweis: Datensatz [{1}]\r\nungültig?", aFilePath, fieldDataEx);
                                    return false;
                                }
                            
                            }
                            // An empty table also ends up here, with DataLoaded true and no items.
                            DataLoaded = true;
                            result = true;

                        }
                        else
                        {
                            errorInfo = String.Format("Keine Daten vom Typ {0} gefunden!", BusinessItemTypes.ProjectPlace);
                        }
                    }
                    else
                    {
                        result = false;

                        errorInfo = String.Format("Projekt-Orte aus\r\n{0}\r\nkönnen nicht geladen werden!", aFilePath);
                    }
                }
                else
                {
                    result = false;

                    errorInfo = String.Format("Projekt-Orte können nicht geladen werden!\r\nHinweis: Datei '{0}'\r\nnicht gefunden!", aFilePath);
                }
            }
            catch (Exception ex)
            {
                result = false;
                errorInfo = "Schwerer Fehler beim Laden der Projekt-Orte:\r\n" + ex.Message;
            }

            return result;
        }



        /// <summary>
        /// Schreebn der aktuellen Projektsysteme in die .tag Datei
        /// </summary>
        public bool SaveToFile(string aFilePath, out BaseItem latestModifiedItem, out string errorInfo)
        {
            // Reports the dirty item with the greatest ModifyDateString. The values are compared
            // as strings, ignoring case, not as dates.
            latestModifiedItem = null;

            errorInfo = null;

            bool result = false;


            // Checked before anything is built, so without a known column layout no file is
            // touched.
            if (SingleItemFileStruct == null)
            {
                errorInfo = "Fehler beim Speichern der Projekt-Orte! Feldstruktur unbekannt";
                return false;

            }


            try
            {
                StringBuilder sb = new StringBuilder();


                // create tag file content, including table section
                if (CSVFile.FillTagFile_BeginSection(this.SingleItemFileStruct, ref sb))
                {
                    sb.Append("\r\n");
                    result = true;

                    foreach (ProjectPlaceItem pjPI in this.Items)
                    {
                        // remember lastest modified item for user info
                        if (pjPI.IsDirty)
                        {
                            // For example, with dirty items stamped in the order A, C, B, A is
                            // taken first, then C replaces it because it compares greater, and B
                            // does not.
                            if ((latestModifiedItem == null) || (string.Compare(latestModifiedItem.ModifyDateString, pjPI.ModifyDateString, true) < 0))
                            {
                                latestModifiedItem = pjPI as BaseItem;
                            }
                        }


                        // Each call overwrites result. The row's values follow the column order of
                        // SingleItemFileStruct.
                        string[] sProjectPlace = GetProjectPlaceFields(pjPI, this.SingleItemFileStruct, out result);

                        if (!result)
                        {
                            errorInfo = string.Format("Fehler beim Schreiben der TagFile_Daten:\r\n[{0}]\r\nID: {1}",
                                this.SingleItemFileStruct.FileTableName, pjPI.ID);
                            result = false;
                            break;
                        }

                        // Row values are joined with the 'þ' character, and each row ends with
                        // CRLF.
                        sb.Append(string.Join('þ'.ToString(), sProjectPlace));
                        sb.Append("\r\n");
                    }

                    // With no items, result stays true, so an empty collection writes the section
                    // alone.
                    if (result)
                    {
                        if (CSVFile.FillTagFile_EndSection(this.SingleItemFileStruct, ref sb))
                        {
                            // Overwrites the file with the system default encoding. sb always
                            // holds at least the CRLF added after the begin section, so the buffer
                            // size passed is never zero.
                            using (StreamWriter writer = new StreamWriter(aFilePath, false, System.Text.Encoding.Default, sb.Length))
                            {
                                writer.Write(sb.ToString());
                                result = true;
                            }
                        }
                    }

                }



            }
            catch (Exception e)
            {
                errorInfo = "Schwerer Fehler beim Speichern der Projekt-Orte:\r\n" + e.Message;
            }



            return result;



        }


        #endregion file methods 




        #region biz

        /// <summary>
        /// Mirrors the member version, matching columns by name. PlaceType is read as text through
        /// PlaceTypeFile. A row whose length differs from the header gives null with result false.
        /// </summary>
        public ProjectPlaceItem AddProjectPlaceByFields(string[] aFieldStructure, string[] aFieldData, out bool result)
        {
            result = false;

            if (aFieldStructure != null)
            {
                if (aFieldData.Length == aFieldStructure.Length)
                {
                    ProjectPlaceItem pJPlI = new ProjectPlaceItem(null);

                    for (int i = 0; i < aFieldStructure.Length; i++)
                    {
                        switch (aFieldStructure[i])
                        {
                            case "GUID_ID":
                                pJPlI.ID = Utility.CheckNullString(aFieldData[i], null);
                                break;
                            case "GUID_Parent":
                                pJPlI.ID_Parent = Utility.CheckNullString(aFieldData[i], null);
                                break;
                            case "Description":
                                pJPlI.Description = aFieldData[i];
                                break;
                            case "RowPos":
                                pJPlI.RowPos = aFieldData[i];
                                break;
                            case "PlaceType":
                                pJPlI.PlaceTypeFile = aFieldData[i];
                                break;
                            case "ModifyDate":
                                pJPlI.SetModifyDate(aFieldData[i]);
                                break;
                            default:
                                break;
                        }
                    }


                    // Add if valid
                    if (BaseItem.IsValid(pJPlI))
                    {
                        this.Items.Add(pJPlI);
                        result = true;

                        return pJPlI;
                    }
                }
            }

            return null;
        }

        public string[] GetProjectPlaceFields(ProjectPlaceItem aPJPlI, TagFileStructInfo aFileStruct, out bool result)
        {
            result = false;

            // A null aFileStruct falls back to SingleItemFileStruct through the assignment inside
            // the condition. If both are null, the method returns null with result false.
            if ((aFileStruct != null) || ((aFileStruct = this.SingleItemFileStruct) != null))
            {
                if (aPJPlI != null)
                {
                    string[] fields = aFileStruct.FileStructure;
                    int fieldCount = fields.Length;

                    string[] ret = new string[fieldCount];

                    for (int i = 0; i < fieldCount; i++)
                    {
                        // Uses the same column names as AddProjectPlaceByFields, so a loaded row
                        // writes back with its known columns intact. Unrecognized columns are left
                        // null in the returned array.
                        switch (fields[i])
                        {
                            case "GUID_ID":
                                ret[i] = aPJPlI.ID;
                                break;
                            case "GUID_Parent":
                                ret[i] = aPJPlI.ID_Parent;
                                break;
                            case "Description":
                                ret[i] = aPJPlI.Description;
                                break;
                            case "RowPos":
                                ret[i] = aPJPlI.RowPos;
                                break;
                            case "PlaceType":
                                ret[i] = aPJPlI.PlaceTypeFile;
                                break;
                            case "ModifyDate":
                                ret[i] = aPJPlI.ModifyDateString;
                                break;
                            default:
                                break;
                        }

                    }

                    result = true;
                    return ret;
                }

            }

            return null;
        }

        /// <summary>
        /// Erstellen einer neuen Projektsystem, da is real kaum des Fall ist, soll nur ne Hülle sein
        /// </summary>
        public ProjectPlaceItem AddNewPlaceOrSystem(PlaceTypes aPlaceType, string aParentID, string aDescription, out bool result)
        {
            result = false;

            // Each new entry gets a fresh compact GUID as its ID.
            ProjectPlaceItem pJPlI = new ProjectPlaceItem(Utility.GetNewCompactGUID());

            pJPlI.PlaceType = aPlaceType;
            pJPlI.ID_Parent = aParentID;

            switch (aPlaceType)
            {
                case PlaceTypes.PlaceRoot:
                    // Roots ignore aDescription and take the cached root name. For example,
                    // creating the first PlaceRoot while none exists gives it the description
                    // "Ort".
                    pJPlI.Description = this.RootPlaceName;
                    break;
                case PlaceTypes.Place:
                    pJPlI.Description = aDescription;
                    break;
                case PlaceTypes.SystemRoot:
                    pJPlI.Description = this.RootSystemName;
                    break;
                case PlaceTypes.System:
                    pJPlI.Description = aDescription;
                    break;
                default:
                    pJPlI.Description = aDescription;
                    break;
            }

            
            // novel
            pJPlI.New(DateTime.Now);

            // Add if valid
            if (BaseItem.IsValid(pJPlI))
            {
                // The item is stamped through New before the validity check, and only a valid item
                // is added.
                this.Items.Add(pJPlI);
                result = true;

                return pJPlI;
            }


            return null;
        }




        /// <summary>
        /// Zusammenführung auf Basis der kompletten Mergedaten
        /// </summary>
        public bool Merge(List<ProjectPlaceItem> aMergeItems, List<ObjectDeletedItem> aDeleteItems, out string errorInfo)
        {
            // Adds only valid merge items whose ID is not already in Items and is not listed in
            // aDeleteItems. Existing items are never updated or removed, and the merge item object
            // itself is inserted. When IDs repeat within aMergeItems, only the first is added,
            // because Exists then finds it.
            errorInfo = null;

            bool result = false;

            try
            {
                // find new items unknown to 'this'..
                foreach (ProjectPlaceItem cI in aMergeItems)
                {
                    if (BaseItem.IsValid(cI))
                    {
                        // only accept new items 
                        if (!Items.Exists(delegate(ProjectPlaceItem p) { return ((p.ID == cI.ID) ? true : false); }))
                        {
                            // not contained in deleted member list
                            if (!aDeleteItems.Exists(delegate(ObjectDeletedItem delI) { return ((delI.Object_GUID == cI.ID) ? true : false); }))
                            {
                                Items.Add(cI);
                            }
                        }

                    }
                }

                // True even when nothing was added. A null argument list throws, which is caught
                // below and gives false with a message.
                result = true;
            }
            catch (Exception ex)
            {
                errorInfo = "Fehler beim Abgleich der Ortdaten:\r\n" + ex.Message;
            }

            return result;
        }


        #endregion biz





        #region BaseItemCollection overrides

        /// <summary>
        /// reset Dirty state of each item
        /// </summary>
        public override void AcceptChanges()
        {
            // Marks every item Unchanged without changing the list.
            this.Items.ForEach(delegate(ProjectPlaceItem pjPlI) { pjPlI.DirtyState = DirtyStates.Unchanged; });
        }

        /// <summary>
        /// check if any item of this collection is dirty
        /// </summary>
        public override bool HasChanges()
        {
            // changes rejected?
            if (Items.TrueForAll(delegate(ProjectPlaceItem pjPlI) { return !pjPlI.IsDirty; }))
            {
                // Also returns false for an empty list, because TrueForAll is true when there are
                // no items.
                return false;
            }

            return true;
        }

        #endregion  BaseItemCollection overrides




    }

}
