/*
 * Keeps one flat list of schedule entries built from project processes, protocol reports and media
 * notes, plus "today" marker entries. Each AddNew method turns one source item into zero or more
 * entries. The matching Update method first removes every entry with that item's ID, adds the
 * entries again, then sorts the list with ScheduleItem.DateAndTypeComparison and sets the change
 * flag, but only if the add succeeded. Readers filter the list by type flags or by conditions, or
 * look up the index of the today marker or of the first entry on or after a date. A separate count
 * of today markers lets HasProjectScheduleItems tell whether anything besides markers is present.
 */
using System;
using System.Collections.Generic;

namespace sydaNia.MobileLib.BusinessObjects {
    /// <summary>
    /// Organsitionseiheit für das spezielle Einlesen von Aufgabenelemente.
    /// </summary>
    public class ScheduleItemCollection : BaseItemCollection {
        /// <summary>
        /// The list that every lookup, filter and removal works on. Replacing it through Items
        /// changes neither todayItemCount nor the change flag.
        /// </summary>
        private List<ScheduleItem> m_Schedule = new List<ScheduleItem>();
        /// <summary>
        /// Counts the calls to AddTodayScheduleItem since the last Reset. It is subtracted from the
        /// list size in HasProjectScheduleItems.
        /// </summary>
        private int todayItemCount;
        /// <summary>
        /// Set only by the three Update methods after a successful rebuild and sort. The AddNew
        /// methods leave it untouched.
        /// </summary>
        private bool m_hasChanges;

        /// <summary>
        /// Set by callers that changed entries in place; cleared with AcceptChanges.
        /// </summary>
        public bool ForceUpdate;

        public List<ScheduleItem> Items { get => m_Schedule; set => m_Schedule = value; }
        /// <summary>
        /// Compares the total entry count with the marker count. For example, 5 entries with 1
        /// marker gives 4 &gt; 0, which is true; a list holding only the marker gives 0, which is
        /// false.
        /// </summary>
        public bool HasProjectScheduleItems => m_Schedule.Count - todayItemCount > 0;

        public void Reset() {
            m_Schedule.Clear();
            // TrimExcess after Clear also releases the capacity the emptied list still holds.
            m_Schedule.TrimExcess();
            todayItemCount = 0;
            DataLoaded = false;
            // Called last so that a freshly reset collection reports no pending changes and no
            // forced update.
            AcceptChanges();
        }

        public override void AcceptChanges() {
            // Clears both the internal flag and the public ForceUpdate, so either kind of change
            // is acknowledged together.
            m_hasChanges = false;
            ForceUpdate = false;
        }

        public override bool HasChanges() {
            return m_hasChanges;
        }

        // ==================================================================================================

        public ScheduleItem GetScheduleByID(string aID) {
            try {
                // One source item can produce several entries with the same ID (Start, End,
                // Current), so this returns the first of them in list order, or null if none
                // matches. An entry with a null ID makes Equals throw, and the catch then turns
                // that into null.
                return m_Schedule.Find(ScheduleI => ScheduleI.ID.Equals(aID));
            } catch {
                return null;
            }
        }

        public List<ScheduleItem> GetSchedulesByID(string aID) {
            try {
                // Returns every entry of one source item, or an empty list when none matches;
                // exceptions yield null.
                return m_Schedule.FindAll(ScheduleI => ScheduleI.ID.Equals(aID));
            } catch {
                return null;
            }
        }

        // ==================================================================================================

        public List<ScheduleItem> GetFilteredSchedules(ScheduleFilter aScheduleFilter) {
            try {
                // For All, the live list itself is returned, so a caller changing it changes the
                // collection. Every other filter returns a new list built by FindAll.
                if (aScheduleFilter == ScheduleFilter.All)
                    return m_Schedule;

                return m_Schedule.FindAll(ScheduleI =>
                    {
                        // An entry is kept when the bit for its type is set in the filter. For
                        // example, Process|Note keeps process and note entries and drops reports
                        // and appointments. Today markers pass every filter, and types not listed
                        // here never pass.
                        switch (ScheduleI.ScheduleItemType) {
                            case ScheduleItemTypes.Process:
                                return (aScheduleFilter & ScheduleFilter.Process) != 0;
                            case ScheduleItemTypes.Report:
                                return (aScheduleFilter & ScheduleFilter.Report) != 0;
                            case ScheduleItemTypes.Note:
                                return (aScheduleFilter & ScheduleFilter.Note) != 0;
                            case ScheduleItemTypes.Appointment:
                                return (aScheduleFilter & ScheduleFilter.Appointment) != 0;
                            case ScheduleItemTypes.Today:
                                return true; // Pflichtelement
                            default:
                                return false;
                        }
                    }
                );
            } catch {
                return null;
            }
        }

        /// <summary>
        /// Entries whose conditions are met; today markers are kept, as they pass every filter.
        /// </summary>
        public static List<ScheduleItem> GetConditionsCompliedSchedules(List<ScheduleItem> aSchedules) {
            // Works on any given list and returns a new one. It does not read the collection's own
            // list.
            return aSchedules.FindAll(ScheduleI => ScheduleI.ConditionsComplied
                || ScheduleI.ScheduleItemType == ScheduleItemTypes.Today);
        }

        public static List<ScheduleItem> GetSchedulesByType(List<ScheduleItem> aSchedules, ScheduleItemTypes aScheduleItemType) {
            return aSchedules.FindAll(ScheduleI => ScheduleI.ScheduleItemType == aScheduleItemType);
        }

        public int GetScheduleTodayIndex(ScheduleFilter aScheduleFilter) =>
                GetScheduleTodayIndex(GetFilteredSchedules(aScheduleFilter));

        public static int GetScheduleTodayIndex(List<ScheduleItem> aSchedules) {
            // Returns -1 when the given list holds no Today marker. Through the instance overload,
            // the index refers to the filtered list, not to the full list.
            return aSchedules.FindIndex(ScheduleI => ScheduleI.ScheduleItemType == ScheduleItemTypes.Today);
        }

        public int GetTodayItemCount() {
            return todayItemCount;
        }

        public int GetScheduleIndexNearDate(DateTime aDate) {
            try {
                // Returns the index of the first entry dated on or after aDate, or -1 if none is.
                // This is the position nearest the date only while the list is sorted by date, as
                // the Update methods leave it.
                return m_Schedule.FindIndex(ScheduleI => ScheduleI.Date >= aDate);
            } catch {
                return 0;
            }
        }
        // ----------------------------------------------------------------------

        public void AddTodayScheduleItem(string aReasonText, out bool result) {
            result = false;

            // Every marker gets the fixed ID "0" and today's date at midnight. Each call adds
            // another marker and increments the count, even if a marker is already present.
            var vScheduleItem = new ScheduleItem("0") {
                ScheduleItemType = ScheduleItemTypes.Today,
                Reason = aReasonText,
                Date = DateTime.Today.Date,
            };
            m_Schedule.Add(vScheduleItem);
            todayItemCount++;
            result = true;
        }

        // ----------------------------------------------------------------------

        public bool AddNewScheduleItemsByPJPI(ProjectProcessItem aPJCI,
            ProcessBitField aCIState,
            DateTime aToday) {
            // An invalid process item returns false without touching the list.
            if (!BaseItem.IsValid(aPJCI))
                return false;

            // Taken from the date part only, so it can be compared directly with the start and end
            // ticks below.
            long aTodayDateTicks = aToday.Date.Ticks;
            
            // Only the date part's ticks are compared, so times of day never turn a one-day
            // process into a multi-day one. A start at or below MinDateTicks adds no entry at all,
            // yet the result is still true.
            var vStartLongDate = aPJCI.StartDate.Date.Ticks;
            if (vStartLongDate > MobileLib.Const.MinDateTicks) {
                var vEndLongDate = aPJCI.EndDate.Date.Ticks;
                // An end date at or below MinDateTicks means only the start is known, so the else
                // branch adds a single Start entry.
                if (vEndLongDate > MobileLib.Const.MinDateTicks) {
                    // Prozess ist ein- oder mehrtägig.
                    if (vStartLongDate == vEndLongDate) {
                        // Start and end fall on the same day: one StartAndEnd entry, plus a
                        // Current entry when FinishIsBad is set.
                        if (!AddScheduleItemByPJCI(ScheduleDateTypes.StartAndEnd, aPJCI, aCIState)) {
                            return false;
                        }

                        if (aCIState.AnyOn(ProcessBitField.ProcessState.FinishIsBad)) { // Prozess einen Tag, aber in der Vergangenheit.
                            if (!AddScheduleItemByPJCI(ScheduleDateTypes.Current, aPJCI, aCIState)) {
                                return false;
                            }
                        }

                    } else { // Prozess mehr als 1 Tag
                        // Multi-day: Start and End entries, then Current if FinishIsBad is set or
                        // today lies strictly between the two dates. For example, start on the
                        // 1st, end on the 5th and today the 3rd gives 3 entries; with today the
                        // 5th, only Start and End are added.
                        if (!AddScheduleItemByPJCI(ScheduleDateTypes.Start, aPJCI, aCIState)) {
                            // Returning early leaves any entries already added for this item in
                            // the list.
                            return false;
                        }
                        if (!AddScheduleItemByPJCI(ScheduleDateTypes.End, aPJCI, aCIState)) {
                            return false;
                        }

                        if (aCIState.AnyOn(ProcessBitField.ProcessState.FinishIsBad) // Prozess mehrtägig, aber in der Vergangenheit.
                            || (vStartLongDate < aTodayDateTicks && vEndLongDate > aTodayDateTicks)) { // Prozess aktiv.
                            if (!AddScheduleItemByPJCI(ScheduleDateTypes.Current, aPJCI, aCIState)) {
                                return false;
                            }
                        }
                    }
                } else if (!AddScheduleItemByPJCI(ScheduleDateTypes.Start, aPJCI, aCIState)) { // Prozess ist 1 Tag.
                    return false;
                }
            }
            return true;
        }

        private bool AddScheduleItemByPJCI(ScheduleDateTypes aProcessScheduleDateType,
                ProjectProcessItem aPJCI, ProcessBitField aCIState) {
            try {
                // Every entry of one process shares the process ID, which lets
                // RemoveScheduleItemsByID drop them together.
                var vScheduleItem = new ScheduleItem(aPJCI.ID) {
                    ScheduleItemType = ScheduleItemTypes.Process
                };

                switch (aProcessScheduleDateType) {
                    case ScheduleDateTypes.Start:
                        vScheduleItem.Date = aPJCI.StartDate.Date;
                        vScheduleItem.Reason = "Start";
                        // The Start entry looks only at StartIsBad. The End entry below looks only
                        // at FinishIsBad.
                        vScheduleItem.ScheduleItemDetailType = ((aCIState.AnyOn(ProcessBitField.ProcessState.StartIsBad))
                                ? ScheduleItemDetailTypes.ProcessStartIsBad
                                : ScheduleItemDetailTypes.ProcessNormal);
                        break;
                    case ScheduleDateTypes.End:
                        vScheduleItem.Date = aPJCI.EndDate.Date;
                        vScheduleItem.Reason = "Ende";
                        vScheduleItem.ScheduleItemDetailType = ((aCIState.AnyOn(ProcessBitField.ProcessState.FinishIsBad))
                                ? ScheduleItemDetailTypes.ProcessFinishIsBad
                                : ScheduleItemDetailTypes.ProcessNormal);
                        break;
                    case ScheduleDateTypes.StartAndEnd:
                        vScheduleItem.Date = aPJCI.StartDate.Date;
                        vScheduleItem.Reason = "1-tägig";
                        // For StartAndEnd and Current, FinishIsBad takes precedence over
                        // StartIsBad when both are set.
                        vScheduleItem.ScheduleItemDetailType = ((aCIState.AnyOn(ProcessBitField.ProcessState.FinishIsBad))
                                ? ScheduleItemDetailTypes.ProcessFinishIsBad
                                : (aCIState.AnyOn(ProcessBitField.ProcessState.StartIsBad))
                                        ? ScheduleItemDetailTypes.ProcessStartIsBad
                                        : ScheduleItemDetailTypes.ProcessNormal);
                        break;
                    case ScheduleDateTypes.Current:
                        // Uses DateTime.Today from the system clock, not the aToday value given to
                        // AddNewScheduleItemsByPJPI.
                        vScheduleItem.Date = DateTime.Today;
                        vScheduleItem.Reason = "vor Ort";
                        vScheduleItem.ScheduleItemDetailType = ((aCIState.AnyOn(ProcessBitField.ProcessState.FinishIsBad))
                                ? ScheduleItemDetailTypes.ProcessFinishIsBad
                                : (aCIState.AnyOn(ProcessBitField.ProcessState.StartIsBad))
                                        ? ScheduleItemDetailTypes.ProcessStartIsBad
                                        : ScheduleItemDetailTypes.ProcessNormal);
                        break;
                    default:
                        return false;
                }

                vScheduleItem.Description = aPJCI.Description;
                vScheduleItem.Detail_ID = aPJCI.Address_ID;
                vScheduleItem.GlobalRowPos = aPJCI.GlobalRowPos;
                // Process path and company condition; checked when the protocol entry is.
                vScheduleItem.DetailText = aPJCI.ProcessPath;
                vScheduleItem.ConditionAddressID = aPJCI.Address_ID;
                // The checked state comes from the AlreadyChecked bit of the process state.
                vScheduleItem.Checked = aCIState.AnyOn(ProcessBitField.ProcessState.AlreadyChecked);
                
                m_Schedule.Add(vScheduleItem);
                return true;
            } catch (Exception e) {
                throw e;
            }
        }

        public void UpdateScheduleItemsByPJPI(ProjectProcessItem aPJCI,
            ProcessBitField aCIState,
            out bool result) {

            // Removing first makes the rebuilt entries replace the old ones instead of duplicating
            // them. If the add then fails, the old entries stay removed, the list is not re-sorted
            // and the change flag is not set.
            RemoveScheduleItemsByID(aPJCI.ID);
            // Today's date is passed as the reference for deciding whether the process is active.
            result = AddNewScheduleItemsByPJPI(aPJCI, aCIState, DateTime.Today);
            if (result) {
                m_Schedule.Sort(ScheduleItem.DateAndTypeComparison);
                m_hasChanges = true;
            }
        }

        // ----------------------------------------------------------------------

        public bool AddNewScheduleItemsByPTRI(ProtocolReportItem aPTRI, string aDesc,
            DateTime aToday) {
            if (!BaseItem.IsValid(aPTRI))
                return false;

            long aTodayDateTicks = aToday.Date.Ticks;

            // Protokoll, Begehung, Checkliste
            long vStartLongDate = aPTRI.Date_ToDoFrom.Date.Ticks;
            // Date_ToDoFrom serves as the start and Date_ToDo as the end of the report period.
            long vEndLongDate = aPTRI.Date_ToDo.Date.Ticks;

            // With no end date and no start date nothing is added, but the result is still true. With
            // a valid end date and a missing start date, only End is added. Current is then also
            // added whenever the end lies after today.
            if (vEndLongDate > MobileLib.Const.MinDateTicks) {
                // Report ist ein- oder mehrtägig.
                if (vStartLongDate == vEndLongDate) {
                    // Equal start and end ticks give one StartAndEnd entry dated on the end date;
                    // no Current entry is added in this case.
                    if (!AddScheduleItemByPTRI(ScheduleDateTypes.StartAndEnd, aPTRI, aDesc)) {
                        return false;
                    }
                } else { // Report mehr als 1 Tag
                    // A missing start date skips the Start entry, but End is still added.
                    if (vStartLongDate > MobileLib.Const.MinDateTicks) {
                        if (!AddScheduleItemByPTRI(ScheduleDateTypes.Start, aPTRI, aDesc)) {
                            return false;
                        }
                    }
                    if (!AddScheduleItemByPTRI(ScheduleDateTypes.End, aPTRI, aDesc)) {
                        return false;
                    }

                    // For example, start on the 1st, end on the 10th and today the 4th gives
                    // Start, End and Current. A missing start always counts as lying before today.
                    if (vStartLongDate < aTodayDateTicks && vEndLongDate > aTodayDateTicks) { // Report ist aktiv.
                        if (!AddScheduleItemByPTRI(ScheduleDateTypes.Current, aPTRI, aDesc)) {
                            return false;
                        }
                    }
                }
            } else if (vStartLongDate > MobileLib.Const.MinDateTicks) { // Report ist 1 Tag.
                if (!AddScheduleItemByPTRI(ScheduleDateTypes.Start, aPTRI, aDesc)) {
                    return false;
                }
            }
            return true;
        }

        private bool AddScheduleItemByPTRI(ScheduleDateTypes aProcessScheduleDateType,
                ProtocolReportItem aPTRI, string aDesc) {
            try {
                // Report entries share the report's ID, so an update removes all of them at once.
                var vScheduleItem = new ScheduleItem(aPTRI.ID) {
                    ScheduleItemType = ScheduleItemTypes.Report
                };
                
                // OK entries and unknown ObjTypes add no entry but report success, so the
                // caller's result stays true.
                switch (ProtocolReportItem.ReportItemTypeFromObjType(aPTRI.ObjType)) {
                    // Fault_OK and Briefing_OK receive the same detail types as Fault and
                    // Briefing. Only ObjTypes without a case here return true without adding an
                    // entry.
                    case ReportItemTypes.Fault:
                    case ReportItemTypes.Fault_OK:
                        vScheduleItem.ScheduleItemDetailType = ScheduleItemDetailTypes.ReportFault;
                        break;
                    case ReportItemTypes.Fault_PendingOK:
                        vScheduleItem.ScheduleItemDetailType = ScheduleItemDetailTypes.ReportFaultPending;
                        break;
                    case ReportItemTypes.Briefing:
                    case ReportItemTypes.Briefing_OK:
                        vScheduleItem.ScheduleItemDetailType = ScheduleItemDetailTypes.ReportBriefing;
                        break;
                    case ReportItemTypes.Briefing_PendingOK:
                        vScheduleItem.ScheduleItemDetailType = ScheduleItemDetailTypes.ReportBriefingPending;
                        break;
                    case ReportItemTypes.Checklist:
                        vScheduleItem.ScheduleItemDetailType = ScheduleItemDetailTypes.ReportChecklist;
                        break;
                    default:
                        return true;
                }

                switch (aProcessScheduleDateType) {
                    case ScheduleDateTypes.Start:
                        vScheduleItem.Date = aPTRI.Date_ToDoFrom.Date;
                        vScheduleItem.Reason = "Start";
                        break;
                    case ScheduleDateTypes.End:
                        vScheduleItem.Date = aPTRI.Date_ToDo.Date;
                        vScheduleItem.Reason = "Ende";
                        break;
                    case ScheduleDateTypes.StartAndEnd:
                        // Dated on Date_ToDo, which equals the start date whenever this case is
                        // chosen.
                        vScheduleItem.Date = aPTRI.Date_ToDo.Date;
                        vScheduleItem.Reason = "1-tägig";
                        break;
                    case ScheduleDateTypes.Current:
                        // Uses the system's current date, not the aToday value given to the
                        // caller.
                        vScheduleItem.Date = DateTime.Today;
                        vScheduleItem.Reason = "Aktiv";
                        break;
                    default:
                        return false;
                }

                vScheduleItem.Description = aDesc;
                vScheduleItem.Detail_ID = aPTRI.Address_ID;
                // Report number (device prefix), place path and the schedule conditions.
                vScheduleItem.Detail_ID_2 = aPTRI.Report_ID;
                vScheduleItem.DetailText = aPTRI.PlacePath;
                vScheduleItem.ConditionAddressID = aPTRI.Address_ID;
                // Unlike process entries, report entries also carry place and system conditions in
                // addition to the address.
                vScheduleItem.ConditionPlaceID = aPTRI.Place_ID;
                vScheduleItem.ConditionSystemID = aPTRI.System_ID;
                vScheduleItem.Checked = aPTRI.AlreadyChecked;

                m_Schedule.Add(vScheduleItem);
                return true;
            } catch (Exception e) {
                throw e;
            }
        }

        public void UpdateScheduleItemsByPTRI(ProtocolReportItem aPTRI, string aDesc,
            out bool result) {

            // Same remove, add, sort and flag sequence as for processes; a failed add leaves the
            // report's old entries removed.
            RemoveScheduleItemsByID(aPTRI.ID);
            result = AddNewScheduleItemsByPTRI(aPTRI, aDesc, DateTime.Today);
            if (result) {
                m_Schedule.Sort(ScheduleItem.DateAndTypeComparison);
                m_hasChanges = true;
            }
        }

        // ----------------------------------------------------------------------

        public bool AddNewScheduleItemsByPJMedI(ProjectMediaItem aPJMedI) {
            // For an invalid media item nothing is added and the result is false.
            if (BaseItem.IsValid(aPJMedI)) {
                // One Note entry per media item. Its date is MediaDate as given, with the time of
                // day kept, unlike process and report entries, which are cut to the date.
                var vScheduleItem = new ScheduleItem(aPJMedI.ID) {
                    ScheduleItemType = ScheduleItemTypes.Note,
                    Reason = "Notiz",
                    Date = aPJMedI.MediaDate,
                    Description = aPJMedI.Subject,
                    Detail_ID = aPJMedI.Owner_ID,
                    Detail_ID_2 = aPJMedI.Filename,   // file names start with the device prefix
                };
                m_Schedule.Add(vScheduleItem);
                return true;
            }
            return false;
        }

        public void UpdateScheduleItemsByPJMedI(ProjectMediaItem aPJMedI, out bool result) {
            // Removes the earlier note entry by ID before adding the new one, so an update never
            // leaves two entries for the same media item.
            RemoveScheduleItemsByID(aPJMedI.ID);
            result = AddNewScheduleItemsByPJMedI(aPJMedI);
            if (result) {
                m_Schedule.Sort(ScheduleItem.DateAndTypeComparison);
                m_hasChanges = true;
            }
        }
        // ==================================================================================================

        public int RemoveScheduleItemsByID(string aID) {
            // Returns the number of entries removed. Neither removal method sets the change flag
            // or changes todayItemCount.
            return m_Schedule.RemoveAll(ScheduleI => ScheduleI.ID.Equals(aID));
        }

        public int RemoveScheduleItemsByType(ScheduleItemTypes aScheduleItemType) {
            // Removes all entries of one type across all source items at once.
            return m_Schedule.RemoveAll(ScheduleI => ScheduleI.ScheduleItemType == aScheduleItemType);
        }
    }
}
