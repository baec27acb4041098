using System;
using System.Collections.Generic;
using System.Windows.Forms;
using sydaNia.MobileLib.Data;

namespace sydaNia.MobileLib.BusinessObjects
{
    /// <summary>
    /// Collection-Class für <see cref="SyncFileItem"/> Objekte.
    /// </summary>
    public class SyncFileCollection : BaseItemCollection
    {
        #region Member-Variablen

        /// <summary>
        /// Dient der Verwaltung der SyncFileItem-Objekte.
        /// </summary>
        public List<SyncFileItem> Items = new List<SyncFileItem>();

        #endregion

        //============================================================

        #region Properties

        /// <summary>
        /// Gibt <c>true</c> zurück, wenn Daten-<see cref="SyncFileItem"/>-Objekte gibt, andernfalls <c>false</c>.
        /// </summary>
        public bool HasDataSyncFileItems
        {
            get
            {
                return Items.Exists(
                                    delegate(SyncFileItem sfI)
                                    {
                                        return sfI.SyncFileType == SyncFileTypes.DataFile;
                                    }
                                   );
            }
        }

        /// <summary>
        /// Gibt <c>true</c> zurück, wenn Medien-<see cref="SyncFileItem"/>-Objekte gibt, andernfalls <c>false</c>.
        /// </summary>
        public bool HasMediaSyncFileItems
        {
            get
            {
                return Items.Exists(
                                    delegate(SyncFileItem sfI)
                                    {
                                        return sfI.SyncFileType == SyncFileTypes.MediaFile;
                                    }
                                   );
            }
        }

        /// <summary>
        /// Sets the root for relative pathes to read from or write files to.
        /// </summary>
        public string RootDir { get; set; }

        /// <summary>
        /// Gibt das Änderungsdatum der jüngsten Datei entweder im lokalen Ordner oder der
        /// Contentdatei zurück.
        /// </summary>
        public DateTime LastLocalSyncDate
        {
            get;
            set;
        }

        /// <summary>
        /// Returns true if any SyncFileItems do exist in the collection.
        /// </summary>
        public bool ItemsExist
        {
            get { return Items.Count > 0; }
        }

        #endregion

        //============================================================

        #region S T A N D A R D - F U N C T I O N S

        /// <summary>
        /// To initialise a SyncFileCollection Object with the basic
        /// file structure information.
        /// </summary>
        public SyncFileCollection()
        {
            // Field order of the sync list file. GetSyncFileFields uses this order when no other
            // structure is passed.
            SingleItemFileStruct = new TagFileStructInfo("SyncFiles", new string[] { "FileName", "SyncFileType", "ModifyDate" });
            // Starts empty rather than null.
            RootDir = "";
        }

        public void Reset()
        {
            // A new list is assigned instead of clearing, so any holder of the previous Items list
            // keeps its entries.
            Items = new List<SyncFileItem>();
        }

        #endregion

        //============================================================

        #region Standard Methods ( for content file handling )

        /// <summary>
        /// Liefert das SyncFileItem nach der ID.
        /// </summary>
        /// <param name="aID">Die ID.</param>
        /// <returns>Das SyncFileItem.</returns>
        public SyncFileItem GetSyncFileItemByID(string aID)
        {
            return Items.Find(
                                delegate(SyncFileItem sfI)
                                {
                                    return sfI.ID == aID;
                                }
                             );
        }

        #endregion

        #region SyncFileItems - utilities

        /// <summary>
        /// Gibt <c>true</c> zurück, falls eine Datei vom angegebenen Dateinamen die Auflistung
        /// der Sync-Dateien enthält, ansonsten <c>false</c>.
        /// </summary>
        /// <param name="aFileName">Der gesuchte Dateiname.</param>
        public bool ItemExist(string aFileName)
        {
            return Items.Exists(
                                    delegate(SyncFileItem sfI)
                                    {
                                        // Exact, case-sensitive match on RelFilePath, so "a.jpg"
                                        // and "A.jpg" are different entries.
                                        return sfI.RelFilePath == aFileName;
                                    }
                                );
        }

        /// <summary>
        /// Gibt <c>true</c> zurück, falls von der Liste von <see cref="SyncFileItem"/>-Objekten vorhanden sind.
        /// </summary>
        public bool HasSyncFileItems(DateTime aExclusionDate)
        {
            // DateTime.MinValue means no date filter and every item counts. Otherwise only items
            // modified strictly after the date count, so an item equal to it is excluded.
            if (aExclusionDate == DateTime.MinValue)
            {
                return Items.Count > 0;
            }
            return Items.Exists(delegate(SyncFileItem sfI)
            {
                return sfI.ModifyDate > aExclusionDate;
            });
            
        }
        /// <summary>
        /// Gibt <c>true</c> zurück, falls min. ein entsprechendes <see cref="SyncFileItem"/>-Objekt vorhanden ist, ansonsten <c>false</c>.
        /// </summary>
        public bool HasSyncFileItems(SyncFileTypes aSyncFileType, DateTime aExclusionDate)
        {
            // Same date rule as the overload above, combined with the type filter.
            if (aExclusionDate == DateTime.MinValue)
            {
                return Items.Exists(delegate(SyncFileItem sfI)
                {
                    return sfI.SyncFileType == aSyncFileType;
                });
            }
            return Items.Exists(delegate(SyncFileItem sfI)
            {
                return sfI.SyncFileType == aSyncFileType && sfI.ModifyDate > aExclusionDate;
            });
        }

        /// <summary>
        /// Gibt die Anzahl der <see cref="SyncFileItem"/>-Objekte zurück.
        /// </summary>
        public int SyncFileItemsCount(DateTime aExclusionDate)
        {
            // Same date rule: MinValue counts all, otherwise only items strictly newer than the
            // date.
            if (aExclusionDate == DateTime.MinValue)
            {
                return Items.Count;
            }
            return Items.FindAll(delegate(SyncFileItem sfI)
            {
                return sfI.ModifyDate > aExclusionDate;
            }).Count;
        }

        /// <summary>
        /// Gibt die Anzahl der entsprechenden <see cref="SyncFileItem"/>-Objekte zurück.
        /// </summary>
        public int SyncFileItemsCount(SyncFileTypes aSyncFileType, DateTime aExclusionDate)
        {
            if (aExclusionDate == DateTime.MinValue)
            {
                return Items.FindAll(delegate(SyncFileItem sfI)
                {
                    return sfI.SyncFileType == aSyncFileType;
                }).Count;
            }
            return Items.FindAll(delegate(SyncFileItem sfI)
            {
                return sfI.SyncFileType == aSyncFileType && sfI.ModifyDate > aExclusionDate;
            }).Count;
        }

        /// <summary>
        /// Liefert <see cref="SyncFileItem"/>-Objekte.
        /// </summary>
        /// <param name="aFilename">Name der Datei die zur Synchronisierung markiert worden ist.</param>
        public SyncFileItem GetItemByName(string aFilename)
        {
            // Returns the first match by exact RelFilePath, or null.
            return Items.Find(
                                       delegate(SyncFileItem sfI)
                                       {
                                           return sfI.RelFilePath == aFilename;
                                       }
                             );
        }

        /// <summary>
        /// Liefert eine List mit <see cref="SyncFileItem"/>-Objekten eines bestimmten Types.
        /// </summary>
        /// <param name="aSyncFileType">Der angeforderte SyncFileTypes</param>
        /// <returns>Eine List mit <see cref="SyncFileItem"/>-Objekten eines bestimmten Types.</returns>
        public List<SyncFileItem> GetItemsByType(SyncFileTypes aSyncFileType)
        {
            return Items.FindAll(
                                       delegate(SyncFileItem sfI)
                                       {
                                           return sfI.SyncFileType == aSyncFileType;
                                       }
                             );
        }

        /// <summary>
        /// Liefert eine List mit <see cref="SyncFileItem"/>-Objekten eines bestimmten Types.
        /// </summary>
        /// <param name="aSyncFileType">Der angeforderte SyncFileTypes</param>
        /// <param name="aExclusionDate">Datum, das als jüngstes tolleriert wird.</param>
        /// <returns>Eine List mit <see cref="SyncFileItem"/>-Objekten eines bestimmten Types.</returns>
        public List<SyncFileItem> GetItemsByType(SyncFileTypes aSyncFileType, DateTime aExclusionDate)
        {
            // MinValue is not special here. Since ModifyDate > MinValue holds for any other date,
            // only items dated exactly MinValue are left out.
            return Items.FindAll(
                                       delegate(SyncFileItem sfI)
                                       {
                                           return sfI.SyncFileType == aSyncFileType && sfI.ModifyDate > aExclusionDate;
                                       }
                             );
        }

        //============================================================

        /// <summary>
        /// Gibt die Inhaltsfelder eines <see cref="SyncFileItem"/>-Objektes zurück, die dem
        /// definierten Dateiaufbau entsprechen.
        /// </summary>
        /// <param name="aSFI">Ein <see cref="SyncFileItem"/>-Objekt um dessen Inhaltsfelder zurück zu geben.</param>
        /// <param name="aFileStruct">Ein Dateiaufbau-Objekt.</param>
        /// <param name="result"> <c>true</c> wenn die Validierung in Ordnung war, ansonsten <c>false</c></param>
        /// <returns>Sollte <paramref name="aFileStruct"/> kein Struktur-Objekt enthalten, wird
        /// die SingleItemFileStruct-Eigenschaft dieser Auflistung verwendet. Zurück
        /// gegeben wird ein string[] der Inhaltsfelder.</returns>
        public string[] GetSyncFileFields(SyncFileItem aSFI, TagFileStructInfo aFileStruct, out bool result)
        {
            result = false;
            // A null aFileStruct is replaced by SingleItemFileStruct. If both are null, or aSFI is
            // null, the method returns null with result false.
            if ((aFileStruct != null || (aFileStruct = SingleItemFileStruct) != null) &&
                aSFI != null)
            {
                string[] tmpfs = aFileStruct.FileStructure;
                int fscount = tmpfs.Length;
                string[] pRetVal = new string[fscount];
                for (int i = 0; i < fscount; i++)
                {
                    // Unknown field names leave null in their slot, so positions stay aligned with
                    // the structure.
                    switch (tmpfs[i])
                    {
                        case "FileName":
                            pRetVal[i] = aSFI.RelFilePath;
                            break;
                        case "SyncFileType":
                            // The type is written as its integer text, which AddSyncFileByFields
                            // reads back.
                            pRetVal[i] = ((int)aSFI.SyncFileType).ToString();
                            break;
                        case "ModifyDate":
                            pRetVal[i] = aSFI.ModifyDateString;
                            break;
                    }
                }
                result = true;
                return pRetVal;
            }
            return null;
        }

        /// <summary>
        /// Erstellt ein <see cref="SyncFileItem"/>-Objekt auf der Basis der übergebenen Dateiinhalte
        /// entsprechend der übergebenen Dateistruktur.
        /// </summary>
        /// <param name="aFieldStructure">Die Dateistruktur des zu importierenden Datei.</param>
        /// <param name="aFieldData">Die Inhalte des zu importierenden Datei.</param>
        /// <param name="aDistinct">Gibt an ob das Objekt hinzugefügt werden soll wenn es schon eines mit diesem Namen gibt.</param>
        /// <param name="result"><c>true</c> wenn das Objekt erfolgreich erstellt wurde, ansonsten <c>false</c></param>
        /// <returns>Das erstellte <see cref="SyncFileItem"/>-Objekt.</returns>
        public SyncFileItem AddSyncFileByFields(string[] aFieldStructure, string[] aFieldData, bool aDistinct, out bool result)
        {
            result = false;
            // The field count must match the structure. A mismatch returns null with result false.
            if (aFieldStructure != null && aFieldData.Length == aFieldStructure.Length)
            {
                // Fields absent from the structure keep the defaults of a new SyncFileItem.
                SyncFileItem newSF = new SyncFileItem(string.Empty);
                for (int i = 0; i < aFieldStructure.Length; i++)
                {
                    switch (aFieldStructure[i])
                    {
                        case "FileName":
                            newSF.RelFilePath = aFieldData[i];
                            break;
                        case "SyncFileType":
                            try
                            {
                                newSF.SyncFileType = (SyncFileTypes)Utility.GetINTFromString(aFieldData[i], 0);
                            }
                            catch
                            {
                                // Conversion failures fall back to DataFile.
                                newSF.SyncFileType = SyncFileTypes.DataFile;
                            }
                            break;
                        case "ModifyDate":
                            newSF.SetModifyDate(aFieldData[i]);
                            break;
                    }
                }
                // With aDistinct, one item per RelFilePath is kept. The existing item is replaced
                // only when the new ModifyDateString compares greater, ignoring case. This is a
                // text comparison, so it follows date order only when that string sorts
                // chronologically.
                if (aDistinct)
                {
                    SyncFileItem tmpItem = GetItemByName(newSF.RelFilePath);
                    if (tmpItem == null)
                    {
                        Items.Add(newSF);
                    }
                    else if (string.Compare(tmpItem.ModifyDateString, newSF.ModifyDateString, true) < 0)
                    {
                        // Remove and then Add moves the updated entry to the end of the list.
                        Items.Remove(tmpItem);
                        Items.Add(newSF);
                    }
                }
                else
                {
                    Items.Add(newSF);
                }
                // Also true when an existing, not older entry kept newSF out of the list.
                result = true;
                return newSF;
            }
            return null;
        }

        /// <summary>
        /// Erstellt ein <see cref="SyncFileItem"/>-Objekt.
        /// </summary>
        /// <param name="aFileName">Name der Datei die zur Synchronisierung markiert wird.</param>
        /// <param name="aSyncFileType">Typ der Datei <see cref="SyncFileTypes"/></param>
        /// <returns>Gibt ein neu erstelltes <see cref="SyncFileItem"/>-Objekte zurück.</returns>
        public SyncFileItem AddNewSyncFileItem(string aID, string aFileName, SyncFileTypes aSyncFileType, DateTime aModifyDate)
        {
            // A null or empty file name adds nothing and returns null.
            if (!string.IsNullOrEmpty(aFileName))
            {
                SyncFileItem item = new SyncFileItem(aID);
                item.RelFilePath = aFileName;
                item.SyncFileType = aSyncFileType;
                item.New(aModifyDate);
                Items.Add(item);
                return item;
            }
            return null;
        }

        #endregion

        #region interface-IEditableObjectCollection<T>

        public override void AcceptChanges()
        {
            // Marks every item unchanged. Nothing is removed.
            Items.ForEach(delegate(SyncFileItem sfI) { sfI.DirtyState = DirtyStates.Unchanged; });
        }

        public override bool HasChanges()
        {
            // An empty collection reports no changes.
            if (Items.TrueForAll(delegate(SyncFileItem sfI) { return !sfI.IsDirty; })) { return false; }
            return true;
        }

        #endregion
    }

}
