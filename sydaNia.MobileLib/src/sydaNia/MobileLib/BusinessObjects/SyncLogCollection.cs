/*
 * Keeps the synchronisation log as a list of SyncLogItem entries, together with a current-item
 * index and a cached highest sync counter. Entries are read from and written to string arrays
 * whose column order comes from a TagFileStructInfo. AddSyncLogByFields parses one row and
 * GetSyncLogFields builds one, so the two must agree on every column's format. AddNewSyncLogItem
 * draws the next counter from CurrentSyncCounter and makes the new entry current, while the state
 * properties and finders filter Items by SyncLogStates, partly relying on that enum's numeric
 * order.
 */
using System;
using System.Collections.Generic;

using sydaNia.MobileLib.Data;

namespace sydaNia.MobileLib.BusinessObjects
{
    public class SyncLogCollection : BaseItemCollection
    {

        #region Data members

        /// <summary>
        /// -1 means no current item; any other value indexes into Items.
        /// </summary>
        private int                 m_curItemIdx = -1;
        /// <summary>
        /// Highest sync counter seen; 0 or less means not yet known and makes CurrentSyncCounter
        /// scan the list.
        /// </summary>
        private int                 m_curSyncCounterIdx = 0;

        public bool                 HasSyncLogItems
        { 
            get 
            {
                return (Items.Count > 0); 
            } 
        }
        public bool                 HasUncompletedItems
        {
            get
            {
                return Items.Exists(delegate(SyncLogItem sLI) { return (sLI.SyncLogState != SyncLogStates.Completed); });
            }
        }
        public bool                 HasSaveableItems
        {
            get
            {
                // Any item past the Unknown state counts as worth saving.
                return Items.Exists(delegate(SyncLogItem sLI) { return (sLI.SyncLogState != SyncLogStates.Unknown); });
            }
        }
        
        public bool                 HasWaitingForResponseItems
        {
            get
            {
                // Relies on the enum order: every state from Sent upward counts
                // as sent, so reordering SyncLogStates changes this test.
                return Items.Exists(delegate(SyncLogItem sLI) { return (sLI.SyncLogState != SyncLogStates.Completed && sLI.SyncLogState >= SyncLogStates.Sent); });
            }
        }
        
        public List<SyncLogItem>    RunningItems
        {
            get
            {
                // Running means started but not finished: neither just Prepared nor Completed.
                return Items.FindAll(delegate(SyncLogItem sLI) { return (sLI.SyncLogState != SyncLogStates.Prepared) && (sLI.SyncLogState != SyncLogStates.Completed); });
            }
        }
        
        /// <summary>
        /// Reset replaces this list, so a reference taken to the old list no longer follows the
        /// collection.
        /// </summary>
        public List<SyncLogItem>    Items = new List<SyncLogItem>();
        
        public bool                 CurrentLogItemDefined
        {
            get
            {
                // Also checks the upper bound, because Items is public and can shrink or be
                // replaced after the index was set.
                return (m_curItemIdx != -1 && m_curItemIdx < Items.Count);
            }
        }
        public int                  CurrentLogItemIndex
        {
            get { return m_curItemIdx; }
            // Clamps only from above: with 3 items a value of 10 becomes 2, and on an empty list
            // any value becomes -1.
            set { m_curItemIdx = Math.Min(value, (Items.Count - 1)); }
        }
        public SyncLogItem          CurrentLogItem
        {
            get
            {
                if (CurrentLogItemDefined)
                {
                    return Items[m_curItemIdx];
                }
                return null;
            }
            set
            {
                // For an item not in the list, IndexOf yields -1, which leaves no current item.
                m_curItemIdx = Items.IndexOf(value);
            }
        }
        
        public int                  CurrentSyncCounter
        {
            get
            {
                // While the cache is 0 or less, the highest counter in Items is taken, so counters
                // 3, 7 and 5 give 7. With an empty list or all-zero counters it stays 0, and the
                // scan repeats on the next read.
                if (m_curSyncCounterIdx <= 0)
                {
                    Items.ForEach(delegate(SyncLogItem sLI) { m_curSyncCounterIdx = Math.Max(m_curSyncCounterIdx, sLI.SyncCounter); });
                }
                return m_curSyncCounterIdx;
            }
            set
            {
                m_curSyncCounterIdx = value;
            }
        }
        
        #endregion Data members


        #region Public Methods

        public SyncLogCollection()
        {
            // Every new collection shares the one static DefaultFileStruct instance.
            SingleItemFileStruct = DefaultFileStruct;
        }

        public void Reset()
        {
            m_curItemIdx = -1;
            m_curSyncCounterIdx = 0;
            // A fresh list rather than Clear, so the old list object is left intact for anyone
            // still holding it.
            Items = new List<SyncLogItem>();
        }
        
        public SyncLogItem GetSyncLogItemByID(string aID)
        {
            return Items.Find(delegate(SyncLogItem sfI) { return (sfI.ID == aID); });
        }

        public SyncLogItem GetLastCompletedItem()
        {
            // FindLast returns the latest completed entry in list order, which need not be the one
            // with the highest counter.
            return Items.FindLast(delegate(SyncLogItem sLI) { return (sLI.SyncLogState == SyncLogStates.Completed); });
        }

        public SyncLogItem GetLastCompletedDeviceInitiatedItem()
        {
            return Items.FindLast(delegate(SyncLogItem sLI) { return ( !sLI.DesktopInitiated && (sLI.SyncLogState == SyncLogStates.Completed)); });
        }

        public SyncLogItem GetLastDeviceInitiatedItem()
        {
            return Items.FindLast(delegate(SyncLogItem sLI) { return (!sLI.DesktopInitiated); });
        }

        public SyncLogItem GetLastSentDeviceInitiatedItem(bool aWithMedia)
        {
            if (aWithMedia)
            {
                // Sent or any later state counts, by the same enum-order rule as
                // HasWaitingForResponseItems, so Completed items are included here.
                return Items.FindLast(delegate(SyncLogItem sLI) { return ( !sLI.DesktopInitiated && sLI.MediaIncluded && sLI.SyncLogState >= SyncLogStates.Sent); });
            }
            else
            {
                return Items.FindLast(delegate(SyncLogItem sLI) { return (!sLI.DesktopInitiated && sLI.SyncLogState >= SyncLogStates.Sent); }); 
            }
        }

        public List<SyncLogItem> GetItemsByState(SyncLogStates aSyncLogState)
        {
            return Items.FindAll(delegate(SyncLogItem sLI) { return (sLI.SyncLogState == aSyncLogState); });
        }

        public List<SyncLogItem> GetWaitingForResponseItems()
        {
            // Same test as HasWaitingForResponseItems, returning the matches instead of a flag.
            return Items.FindAll(delegate(SyncLogItem sLI) { return (sLI.SyncLogState != SyncLogStates.Completed && sLI.SyncLogState >= SyncLogStates.Sent); });
        }

        /// <summary>
        /// The fields of one item in the order of aFileStruct (else SingleItemFileStruct), in the
        /// form AddSyncLogByFields reads back; null with result false without item or structure.
        /// </summary>
        public string[] GetSyncLogFields(SyncLogItem aSLI, TagFileStructInfo aFileStruct, out bool result)
        {
            result = false;
            // A null aFileStruct is replaced by SingleItemFileStruct inside the condition; if that
            // is null too, or there is no item, the method returns null with result false.
            if ((aFileStruct == null && (aFileStruct = SingleItemFileStruct) == null) || aSLI == null)
                return null;
            string[] fields = aFileStruct.FileStructure;
            string[] values = new string[fields.Length];
            for (int i = 0; i < fields.Length; i++)
            {
                // Column names not handled here leave their slot null.
                switch (fields[i])
                {
                    case "SyncCounter":
                        // Desktop-initiated items encode both counters: SyncCounter 5 with
                        // DesktopCounter 2 gives '5D2', while a device item with counter 5 gives
                        // '5'.
                        values[i] = aSLI.DesktopInitiated ? aSLI.SyncCounter + "D" + aSLI.DesktopCounter : aSLI.SyncCounter.ToString();
                        break;
                    case "SyncLogState":
                        // The state is stored as its numeric enum value.
                        values[i] = ((int)aSLI.SyncLogState).ToString();
                        break;
                    case "ChangeState":
                        values[i] = aSLI.ChangeState.Mask.ToString();
                        break;
                    case "MediaIncluded":
                        values[i] = aSLI.MediaIncluded ? "1" : "0";
                        break;
                    case "PackageDate":
                        values[i] = aSLI.PackageDateString;
                        break;
                    case "SendDate":
                        values[i] = aSLI.SendDateString;
                        break;
                    case "ReceiveDate":
                        values[i] = aSLI.ReceiveDateString;
                        break;
                }
            }
            result = true;
            return values;
        }

        public SyncLogItem AddSyncLogByFields(string[] aFieldStructure, string[] aFieldData, out bool result)
        {
            result = false;

            // Both arrays must have the same length; a mismatch or a null structure adds nothing
            // and returns null with result false.
            if (aFieldStructure != null && aFieldData.Length == aFieldStructure.Length)
            {
            
                // The entry is created with a null ID, since a row as parsed here carries no ID.
                SyncLogItem aSLI = new SyncLogItem(null);

                for(int i = 0; i < aFieldStructure.Length; i++)
                {
                    
                    switch (aFieldStructure[i])
                    {
                        case "SyncCounter":
                            string sCounterData = Utility.CheckNullString(aFieldData[i], null);
                            if (sCounterData != null)
                            {
                                // '5D2' splits into '5' and '2': counter 5, desktop-initiated,
                                // desktop counter 2. A plain '5' leaves DesktopInitiated at its
                                // default.
                                string[] sCounterDataArray = sCounterData.Split(new char[] { 'D' });
                                if (sCounterDataArray.Length > 0)
                                {
                                    aSLI.SyncCounter = Utility.GetINTFromString(sCounterDataArray[0], 0);
                                    if (sCounterDataArray.Length > 1)
                                    {
                                        aSLI.DesktopInitiated = true;
                                        aSLI.DesktopCounter = Utility.GetINTFromString(sCounterDataArray[1], 0);
                                    }
                                }
                                else
                                {
                                    aSLI.SyncCounter = 0;
                                }
                            }
                            else
                            {
                                aSLI.SyncCounter = 0;
                            }
                            break;
                        case "SyncLogState":
                            try
                            {
                                // A missing or unreadable number falls back to 0 through
                                // GetINTFromString; if the conversion throws, the state becomes
                                // Unknown.
                                aSLI.SyncLogState = (SyncLogStates)Utility.GetINTFromString(aFieldData[i], 0);
                            }
                            catch
                            {
                                aSLI.SyncLogState = SyncLogStates.Unknown;
                            }
                            break;
                        case "ChangeState":
                            aSLI.ChangeState.Mask = Utility.GetBYTEFromString(aFieldData[i], 0);
                            break;
                        case "MediaIncluded":
                            // Only the exact text '1' means true, matching what GetSyncLogFields
                            // writes.
                            aSLI.MediaIncluded = (aFieldData[i] == "1") ? true : false;
                            break;
                        case "PackageDate":
                            aSLI.SetPackageDate(aFieldData[i]);
                            break;
                        case "SendDate":
                            aSLI.SetSendDate(aFieldData[i]);
                            break;
                        case "ReceiveDate":
                            aSLI.SetReceiveDate(aFieldData[i]);
                            break;
                    }
                }
                Items.Add(aSLI);
                // Compares with the raw cached field rather than CurrentSyncCounter, so with a
                // cache of 0 every row qualifies. Loading rows in ascending order leaves the last
                // row with the highest counter current, and on equal counters the later row wins.
                if (aSLI.SyncCounter >= m_curSyncCounterIdx)
                {
                    m_curItemIdx = Items.Count - 1;
                    m_curSyncCounterIdx = aSLI.SyncCounter;
                }

                result = true;
                return aSLI;
            }
            return null;

        }
        
        public SyncLogItem AddNewSyncLogItem(string aID, SyncLogStates aSyncLogState, System.DateTime aModifyDate, bool aIncrementSyncCounter)
        {
            SyncLogItem aLogItem = new SyncLogItem(aID);
            aLogItem.SyncLogState = aSyncLogState;
            // ++ on the property reads it, scanning if needed, and writes it back: with a highest
            // counter of 7 the item gets 8 and the cache becomes 8. Without the increment the item
            // shares the current counter.
            aLogItem.SyncCounter = aIncrementSyncCounter ? ++CurrentSyncCounter : CurrentSyncCounter;
            aLogItem.New(aModifyDate);
            Items.Add(aLogItem);
            // The new item always becomes current, whatever its counter.
            m_curItemIdx = Items.Count - 1;

            return aLogItem;
        }

        #region IBaseItemCollection Members

        public override void AcceptChanges()
        {
            // Clears the dirty state of every item; the list itself stays unchanged.
            Items.ForEach(delegate(SyncLogItem sLI) { sLI.DirtyState = DirtyStates.Unchanged; });
        }

        #endregion // IBaseItemCollection Members

        #region IBaseItemComparable Members

        public override bool HasChanges()
        {
            // Changes exist as soon as one item is dirty; an empty list reports none.
            if (Items.TrueForAll(delegate(SyncLogItem item) { return (!item.IsDirty); }))
            {
                // no changes found
                return false;
            }
            // changes found
            return true;
        }
        #endregion // IBaseItemComparable Members

        #endregion Public methods


        
        #region Static data

        /// <summary>
        /// Column order of a row: GetSyncLogFields writes the values in this sequence, and
        /// AddSyncLogByFields expects them in it.
        /// </summary>
        public static TagFileStructInfo DefaultFileStruct = new TagFileStructInfo("SyncLog",
                                    new string[] { "SyncCounter", "SyncLogState", "ChangeState", "MediaIncluded", "PackageDate", "SendDate", "ReceiveDate" });


        #endregion Static data

    }
}
