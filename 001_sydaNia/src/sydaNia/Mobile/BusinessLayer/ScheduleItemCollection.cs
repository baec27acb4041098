using System;
using System.Collections.Generic;

using sydaNia.Mobile.BusinessLayer.BusinessObjects;

namespace sydaNia.Mobile.BusinessLayer {
    /// <summary>
    /// Organsitionseiheit für das spezielle Einlesen von Aufgabenelemente.
    /// </summary>
    public class ScheduleItemCollection : BaseItemCollection {
        private List<ScheduleItem> m_Schedule = new List<ScheduleItem>();
        private int todayItemCount;

        public List<ScheduleItem> AllScheduleItems { get => m_Schedule; set => m_Schedule = value; }
        /// <summary>
        /// Counts entries beyond the today markers. todayItemCount only grows in
        /// AddTodayScheduleItem and is cleared only in Reset, so removing markers by type or by ID
        /// leaves it unchanged.
        /// </summary>
        public bool HasProjectScheduleItems => m_Schedule.Count - todayItemCount > 0;

        public void Reset() {
            m_Schedule.Clear();
            m_Schedule.TrimExcess();
            todayItemCount = 0;
            DataLoaded = false;
            HasChanges = false;
        }

        // ==================================================================================================

        public ScheduleItem GetScheduleByID(string aID) {
            try {
                return m_Schedule.Find(ScheduleI => ScheduleI.ID.Equals(aID));
            } catch {
                return null;
            }
        }

        public List<ScheduleItem> GetSchedulesByID(string aID) {
            try {
                return m_Schedule.FindAll(ScheduleI => ScheduleI.ID.Equals(aID));
            } catch {
                return null;
            }
        }

        // ==================================================================================================

        public List<ScheduleItem> GetFilteredSchedules(sydaNia.Mobile.API.ScheduleFilter aScheduleFilter) {
            try {
                // For All this is the live list itself; every other filter returns a new list from
                // FindAll.
                if (aScheduleFilter == sydaNia.Mobile.API.ScheduleFilter.All)
                    return m_Schedule;

                return m_Schedule.FindAll(ScheduleI =>
                    {
                        switch (ScheduleI.ScheduleItemType) {
                            case sydaNia.Mobile.API.ScheduleItemTypes.Process:
                                return (aScheduleFilter & sydaNia.Mobile.API.ScheduleFilter.Process) != 0;
                            case sydaNia.Mobile.API.ScheduleItemTypes.Report:
                                return (aScheduleFilter & sydaNia.Mobile.API.ScheduleFilter.Report) != 0;
                            case sydaNia.Mobile.API.ScheduleItemTypes.Note:
                                return (aScheduleFilter & sydaNia.Mobile.API.ScheduleFilter.Note) != 0;
                            case sydaNia.Mobile.API.ScheduleItemTypes.Appointment:
                                return (aScheduleFilter & sydaNia.Mobile.API.ScheduleFilter.Appointment) != 0;
                            case sydaNia.Mobile.API.ScheduleItemTypes.Today:
                                // Today markers pass every filter, so GetScheduleTodayIndex can
                                // find them in any filtered list.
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

        public int GetScheduleTodayIndex(sydaNia.Mobile.API.ScheduleFilter aScheduleFilter) =>
                GetScheduleTodayIndex(GetFilteredSchedules(aScheduleFilter));

        public static int GetScheduleTodayIndex(List<ScheduleItem> aSchedules) {
            // Returns -1 when the list holds no today marker.
            return aSchedules.FindIndex(ScheduleI => ScheduleI.ScheduleItemType == sydaNia.Mobile.API.ScheduleItemTypes.Today);
        }

        public int GetTodayItemCount() {
            return todayItemCount;
        }

        public int GetScheduleIndexNearDate(DateTime aDate) {
            try {
                // Assumes the list is sorted by date. Returns -1 when every entry lies before
                // aDate.
                return m_Schedule.FindIndex(ScheduleI => ScheduleI.Date >= aDate);
            } catch {
                return 0;
            }
        }
        // ----------------------------------------------------------------------

        public void AddTodayScheduleItem(string aReasonText, out bool result) {
            result = false;

            // Every today marker carries ID "0", so RemoveScheduleItemsByID("0") removes all of
            // them.
            var vScheduleItem = new ScheduleItem("0") {
                ScheduleItemType = sydaNia.Mobile.API.ScheduleItemTypes.Today,
                Reason = aReasonText,
                Date = DateTime.Today.Date,
            };
            m_Schedule.Add(vScheduleItem);
            todayItemCount++;
            result = true;
        }

        // ----------------------------------------------------------------------

        public void AddScheduleItemsByPJCI(ProjectProcessItem aPJCI,
            sydaNia.Mobile.API.ProcessBitField aCIState, 
            long aTodayDateTicks,
            out bool result) {
            result = false;

            if (!BaseItem.IsValid(aPJCI))
                return;
            
            // Only the date part's ticks are compared, so times of day never turn a one-day
            // process into a multi-day one. A start at or below MinDateTicks adds no entry at all,
            // yet result still ends true.
            var vStartLongDate = aPJCI.StartDate.Date.Ticks;
            if (vStartLongDate > sydaNia.Mobile.API.Const.MinDateTicks) {
                var vEndLongDate = aPJCI.EndDate.Date.Ticks;
                if (vEndLongDate > sydaNia.Mobile.API.Const.MinDateTicks) {
                    // Prozess ist ein- oder mehrtägig.
                    if (vStartLongDate == vEndLongDate) {
                        if (!AddScheduleItemByPJCI(sydaNia.Mobile.API.ScheduleDateTypes.StartAndEnd, aPJCI, aCIState)) {
                            result = false;
                            return;
                        }

                        // A one-day process with a bad finish also gets a Current entry dated
                        // today, so it shows up next to the today marker.
                        if (aCIState.AnyOn(sydaNia.Mobile.API.ProcessBitField.ProcessState.FinishIsBad)) { // Prozess einen Tag, aber in der Vergangenheit.
                            if (!AddScheduleItemByPJCI(sydaNia.Mobile.API.ScheduleDateTypes.Current, aPJCI, aCIState)) {
                                result = false;
                                return;
                            }
                        }

                    } else { // Prozess mehr als 1 Tag
                        if (!AddScheduleItemByPJCI(sydaNia.Mobile.API.ScheduleDateTypes.Start, aPJCI, aCIState)) {
                            result = false;
                            return;
                        }
                        if (!AddScheduleItemByPJCI(sydaNia.Mobile.API.ScheduleDateTypes.End, aPJCI, aCIState)) {
                            result = false;
                            return;
                        }

                        // A multi-day process gets a Current entry when its finish is bad, or when
                        // today lies strictly between start and end. Example: start on the 1st,
                        // end on the 5th. With today the 3rd it gets three entries; with today the
                        // 5th it gets two, because the End entry already falls on today.
                        if (aCIState.AnyOn(sydaNia.Mobile.API.ProcessBitField.ProcessState.FinishIsBad) // Prozess mehrtägig, aber in der Vergangenheit.
                            || (vStartLongDate < aTodayDateTicks && vEndLongDate > aTodayDateTicks)) { // Prozess aktiv.
                            if (!AddScheduleItemByPJCI(sydaNia.Mobile.API.ScheduleDateTypes.Current, aPJCI, aCIState)) {
                                result = false;
                                return;
                            }
                        }
                    }
                } else if (!AddScheduleItemByPJCI(sydaNia.Mobile.API.ScheduleDateTypes.Start, aPJCI, aCIState)) { // Prozess ist 1 Tag.
                    result = false;
                    return;
                }
            }
            result = true;
        }

        private bool AddScheduleItemByPJCI(sydaNia.Mobile.API.ScheduleDateTypes aProcessScheduleDateType,
                ProjectProcessItem aPJCI, sydaNia.Mobile.API.ProcessBitField aCIState) {
            try {
                var vScheduleItem = new ScheduleItem(aPJCI.ID) {
                    ScheduleItemType = sydaNia.Mobile.API.ScheduleItemTypes.Process
                };

                switch (aProcessScheduleDateType) {
                    case sydaNia.Mobile.API.ScheduleDateTypes.Start:
                        vScheduleItem.Date = aPJCI.StartDate.Date;
                        vScheduleItem.Reason = "Start";
                        vScheduleItem.ScheduleItemDetailType = ((aCIState.AnyOn(sydaNia.Mobile.API.ProcessBitField.ProcessState.StartIsBad))
                                ? sydaNia.Mobile.API.ScheduleItemDetailTypes.ProcessStartBad
                                : sydaNia.Mobile.API.ScheduleItemDetailTypes.ProcessStartDefault);
                        break;
                    case sydaNia.Mobile.API.ScheduleDateTypes.End:
                        vScheduleItem.Date = aPJCI.EndDate.Date;
                        vScheduleItem.Reason = "Ende";
                        vScheduleItem.ScheduleItemDetailType = ((aCIState.AnyOn(sydaNia.Mobile.API.ProcessBitField.ProcessState.FinishIsBad))
                                ? sydaNia.Mobile.API.ScheduleItemDetailTypes.ProcessFinishBad
                                : sydaNia.Mobile.API.ScheduleItemDetailTypes.ProcessStartDefault);
                        break;
                    case sydaNia.Mobile.API.ScheduleDateTypes.StartAndEnd:
                        vScheduleItem.Date = aPJCI.StartDate.Date;
                        vScheduleItem.Reason = "1-tägig";
                        vScheduleItem.ScheduleItemDetailType = ((aCIState.AnyOn(sydaNia.Mobile.API.ProcessBitField.ProcessState.FinishIsBad))
                                ? sydaNia.Mobile.API.ScheduleItemDetailTypes.ProcessFinishBad
                                : (aCIState.AnyOn(sydaNia.Mobile.API.ProcessBitField.ProcessState.StartIsBad))
                                        ? sydaNia.Mobile.API.ScheduleItemDetailTypes.ProcessStartBad
                                        : sydaNia.Mobile.API.ScheduleItemDetailTypes.ProcessStartDefault);
                        break;
                    case sydaNia.Mobile.API.ScheduleDateTypes.Current:
                        // Dated DateTime.Today, not the ticks passed to the caller.
                        vScheduleItem.Date = DateTime.Today;
                        vScheduleItem.Reason = "vor Ort";
                        vScheduleItem.ScheduleItemDetailType = ((aCIState.AnyOn(sydaNia.Mobile.API.ProcessBitField.ProcessState.FinishIsBad))
                                ? sydaNia.Mobile.API.ScheduleItemDetailTypes.ProcessFinishBad
                                : (aCIState.AnyOn(sydaNia.Mobile.API.ProcessBitField.ProcessState.StartIsBad))
                                        ? sydaNia.Mobile.API.ScheduleItemDetailTypes.ProcessStartBad
                                        : sydaNia.Mobile.API.ScheduleItemDetailTypes.ProcessStartDefault);
                        break;
                    default:
                        return false;
                }

                vScheduleItem.Description = aPJCI.Description;
                vScheduleItem.Detail_ID = aPJCI.Address_ID;
                vScheduleItem.GlobalRowPos = aPJCI.GlobalRowPos;
                
                m_Schedule.Add(vScheduleItem);
                return true;
            } catch (Exception e) {
                throw e;
            }
        }

        public void UpdateScheduleItemsByPJCI(ProjectProcessItem aPJCI,
            sydaNia.Mobile.API.ProcessBitField aCIState,
            out bool result) {

            // Every entry with this ID is removed first, so re-adding does not duplicate. The sort
            // is needed because the Add methods only append.
            RemoveScheduleItemsByID(aPJCI.ID);
            AddScheduleItemsByPJCI(aPJCI, aCIState, DateTime.Today.Date.Ticks, out result);
            if (result) {
                m_Schedule.Sort(ScheduleItem.DateAndTypeComparison);
                HasChanges = true;
            }
        }

        // ----------------------------------------------------------------------

        public void AddScheduleItemsByPTRI(ProtocolReportItem aPTRI, string aDesc, 
            long aTodayDateTicks, out bool result) {
            result = false;

            if (!BaseItem.IsValid(aPTRI))
                return;

            // Protokoll, Begehung, Checkliste
            long vStartLongDate = aPTRI.Date_ToDoFrom.Date.Ticks;
            long vEndLongDate = aPTRI.Date_ToDo.Date.Ticks;

            // With no end date and no start date nothing is added, but result is still true. With
            // a valid end date and a missing start date, only End is added. Current is then also
            // added whenever the end lies after today.
            if (vEndLongDate > sydaNia.Mobile.API.Const.MinDateTicks) {
                // Report ist ein- oder mehrtägig.
                if (vStartLongDate == vEndLongDate) {
                    if (!AddScheduleItemByPTRI(sydaNia.Mobile.API.ScheduleDateTypes.StartAndEnd, aPTRI, aDesc)) {
                        result = false;
                        return;
                    }
                } else { // Report mehr als 1 Tag
                    if (vStartLongDate > sydaNia.Mobile.API.Const.MinDateTicks) {
                        if (!AddScheduleItemByPTRI(sydaNia.Mobile.API.ScheduleDateTypes.Start, aPTRI, aDesc)) {
                            result = false;
                            return;
                        }
                    }
                    if (!AddScheduleItemByPTRI(sydaNia.Mobile.API.ScheduleDateTypes.End, aPTRI, aDesc)) {
                        result = false;
                        return;
                    }

                    if (vStartLongDate < aTodayDateTicks && vEndLongDate > aTodayDateTicks) { // Report ist aktiv.
                        if (!AddScheduleItemByPTRI(sydaNia.Mobile.API.ScheduleDateTypes.Current, aPTRI, aDesc)) {
                            result = false;
                            return;
                        }
                    }
                }
            } else if (vStartLongDate > sydaNia.Mobile.API.Const.MinDateTicks) { // Report ist 1 Tag.
                if (!AddScheduleItemByPTRI(sydaNia.Mobile.API.ScheduleDateTypes.Start, aPTRI, aDesc)) {
                    result = false;
                    return;
                }
            }
            result = true;
        }

        private bool AddScheduleItemByPTRI(sydaNia.Mobile.API.ScheduleDateTypes aProcessScheduleDateType,
                ProtocolReportItem aPTRI, string aDesc) {
            try {
                var vScheduleItem = new ScheduleItem(aPTRI.ID) {
                    ScheduleItemType = sydaNia.Mobile.API.ScheduleItemTypes.Report
                };
                
                // An ObjType other than "1", "2" or "3" adds no entry but reports success, so the
                // caller's result stays true.
                switch (aPTRI.ObjType) {
                    case "1":
                        vScheduleItem.ScheduleItemDetailType = sydaNia.Mobile.API.ScheduleItemDetailTypes.ReportFault;
                        break;
                    case "2":
                        vScheduleItem.ScheduleItemDetailType = sydaNia.Mobile.API.ScheduleItemDetailTypes.ReportBriefing;
                        break;
                    case "3":
                        vScheduleItem.ScheduleItemDetailType = sydaNia.Mobile.API.ScheduleItemDetailTypes.ReportChecklist;
                        break;
                    default:
                        return true;
                }

                switch (aProcessScheduleDateType) {
                    case sydaNia.Mobile.API.ScheduleDateTypes.Start:
                        vScheduleItem.Date = aPTRI.Date_ToDoFrom.Date;
                        vScheduleItem.Reason = "Start";
                        break;
                    case sydaNia.Mobile.API.ScheduleDateTypes.End:
                        vScheduleItem.Date = aPTRI.Date_ToDo.Date;
                        vScheduleItem.Reason = "Ende";
                        break;
                    case sydaNia.Mobile.API.ScheduleDateTypes.StartAndEnd:
                        // A one-day report is dated by Date_ToDo.
                        vScheduleItem.Date = aPTRI.Date_ToDo.Date;
                        vScheduleItem.Reason = "1-tägig";
                        break;
                    case sydaNia.Mobile.API.ScheduleDateTypes.Current:
                        // Marks a report that is active today.
                        vScheduleItem.Date = DateTime.Today;
                        vScheduleItem.Reason = "Aktiv";
                        break;
                    default:
                        return false;
                }

                vScheduleItem.Description = aDesc;
                vScheduleItem.Detail_ID = aPTRI.Address_ID;

                m_Schedule.Add(vScheduleItem);
                return true;
            } catch (Exception e) {
                throw e;
            }
        }

        public void UpdateScheduleItemsByPTRI(ProtocolReportItem aPTRI, string aDesc,
            out bool result) {

            RemoveScheduleItemsByID(aPTRI.ID);
            AddScheduleItemsByPTRI(aPTRI, aDesc, DateTime.Today.Date.Ticks, out result);
            if (result) {
                m_Schedule.Sort(ScheduleItem.DateAndTypeComparison);
                HasChanges = true;
            }
        }

        // ----------------------------------------------------------------------

        public void AddScheduleItemsByPJMedI(ProjectMediaItem aPJMedI, out bool result) {
            result = false;

            // For an invalid media item nothing is added and result stays false.
            if (BaseItem.IsValid(aPJMedI)) {
                var vScheduleItem = new ScheduleItem(aPJMedI.ID) {
                    ScheduleItemType = sydaNia.Mobile.API.ScheduleItemTypes.Note,
                    Reason = "Notiz",
                    Date = aPJMedI.MediaDate,
                    Description = aPJMedI.Subject,
                    Detail_ID = aPJMedI.Owner_ID,
                };
                m_Schedule.Add(vScheduleItem);
                result = true;
            }
        }

        public void UpdateScheduleItemsByPJMedI(ProjectMediaItem aPJMedI, out bool result) {
            RemoveScheduleItemsByID(aPJMedI.ID);
            AddScheduleItemsByPJMedI(aPJMedI, out result);
            if (result) {
                m_Schedule.Sort(ScheduleItem.DateAndTypeComparison);
                HasChanges = true;
            }
        }
        // ==================================================================================================

        public int RemoveScheduleItemsByID(string aID) {
            // Returns the number of entries removed; 0 when the ID is unknown.
            return m_Schedule.RemoveAll(ScheduleI => ScheduleI.ID.Equals(aID));
        }

        /// <summary>
        /// Removing Today markers this way does not lower todayItemCount.
        /// </summary>
        public int RemoveScheduleItemsByType(sydaNia.Mobile.API.ScheduleItemTypes aScheduleItemType) {
            return m_Schedule.RemoveAll(ScheduleI => ScheduleI.ScheduleItemType == aScheduleItemType);
        }
    }
}
