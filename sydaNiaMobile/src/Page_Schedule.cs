/*
 * Shows the current project's schedule as a scrolling list of processes, reports, notes and a
 * Today row, lets the user filter it, and opens the selected item's own page. Load_Schedules pulls
 * data through App.Instance.DataMan. Build_ScheduleList turns the items that pass the type filter
 * into list rows in the order of m_workSchedules, after PerformConditions has narrowed them by the
 * bits in m_currentCondition and the stored company, place and system choices. ShowFilterOptions
 * edits those bits through a dialog and rebuilds the list, keeping the selected row. Cell colors
 * come back to this page through I_GetCellColors, and the header shows either totals or the
 * selected item's detail.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Resco.Controls.AdvancedList;

using sydaNia.MobileLib;
using sydaNia.MobileLib.Controls;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.RescoEx;

namespace sydaNia.Mobile
{
    public partial class Page_Schedule : UserControl, IDynamicCell
    {
        /// <summary>
        /// Page host that opens the process, report and note pages. Only the constructor that takes
        /// it sets it, so after the parameterless constructor it stays null.
        /// </summary>
        readonly IPageControl m_parent = null;

        /// <summary>
        /// Items currently shown, in row order: row n of the list was built from element n, which
        /// ChangeCurSelection and SelectItemNearDate rely on. It is null until the first build.
        /// </summary>
        List<ScheduleItem> m_workSchedules;
        /// <summary>
        /// Place IDs expanded from the chosen place by SetCondition_Place. PerformConditions reads
        /// them while the Place bit is set, and they are set to null when that choice is unchecked.
        /// </summary>
        List<string> m_currentCondition_Places;
        /// <summary>
        /// System IDs expanded from the chosen system by SetCondition_System. PerformConditions
        /// reads them while the System bit is set, and they are set to null when that choice is
        /// unchecked.
        /// </summary>
        List<string> m_currentCondition_Systems;
        /// <summary>
        /// Company chosen in the filter dialog. While the Company bit is set, its ID is compared
        /// with the address IDs of the items.
        /// </summary>
        ContactItem m_currentCondition_Company;

        /// <summary>
        /// Row index of the Today row from the last build. It is -1 when Load_Schedules has reset
        /// it and no Today row was added, and SelectRow treats -1 as the first row.
        /// </summary>
        int m_currentTodayIndex;
        /// <summary>
        /// Formatted date text of the Today row. I_GetCellColors paints a date cell green when its
        /// text equals this value.
        /// </summary>
        string m_currentTodayDateString;

        /// <summary>
        /// Bit flags of the item types to show, passed to GetFilteredSchedules. It starts as All.
        /// </summary>
        ScheduleFilter m_currentFilter;
        /// <summary>
        /// Bit flags for the extra conditions. Checked works the other way round from its check
        /// box: the bit is set when checked entries are to be hidden.
        /// </summary>
        ScheduleCondition m_currentCondition;

        /// <summary>
        /// Shows a message in the list when it has no rows. UpdateScheduleFilterState creates it on
        /// its first call and only changes its text after that.
        /// </summary>
        EmptyListHandler curEmptyListHandler = null;

        /// <summary>
        /// Reads and writes the field directly. A new value does not rebuild the list or change the
        /// filter icon; it only takes effect at the next build.
        /// </summary>
        public ScheduleFilter CurrentScheduleFilter
        {
            get { return m_currentFilter; }
            set { m_currentFilter = value; }
        }

        /// <summary>
        /// Reads and writes the field directly. A new value only takes effect at the next build,
        /// and the header and filter icon are not updated.
        /// </summary>
        public ScheduleCondition CurrentScheduleCondition
        {
            get { return m_currentCondition; }
            set { m_currentCondition = value; }
        }

        /// <summary>
        /// Designer constructor: builds the controls, starts with every type shown and no
        /// condition, and sets the filter icon and the empty-list text to match that state.
        /// </summary>
        public Page_Schedule()
        {
            InitializeComponent();

            m_currentFilter = ScheduleFilter.All;
            m_currentCondition = ScheduleCondition._None;

            UpdateScheduleFilterState(m_currentFilter, m_currentCondition);

            // The header text uses '|' between its parts, both in the totals line and in the
            // catalog and process paths built for reports.
            exlHeaderSchedule.PartSeparator = '|';
        }

        /// <summary>
        /// Runtime constructor: it runs the designer constructor first, then loads the button
        /// images and prepares the list templates. Any error goes to Global.HandleError instead of
        /// being thrown, and the wait cursor is hidden in every case.
        /// </summary>
        public Page_Schedule(IPageControl aParent)
            : this()
        {
            m_parent = aParent;

            try
            {
                InitImageButtons();

                // Runs before any build, so rows are drawn with the wrapped cells from the start.
                InitScheduleList();
            }
            catch (Exception ex)
            {
                Global.HandleError(this, ex, "Page_Schedule_Init", "Fehler beim Laden der Termin-Page!");
            }
            finally
            {
                WaitCursor.Show(false);
            }
        }

        #region EventHandler
        private void exibtnFilter_Click(object sender, EventArgs e)
        {
            ShowFilterOptions();
        }

        private void exibtnToday_Click(object sender, EventArgs e)
        {
            SelectTodayItem();
        }

        private void advListEx_Schedule_RowSelect(object sender, RowEventArgs e)
        {
            // Processes pending window messages before the selection is handled, because handling
            // it may open another page.
            Application.DoEvents();

            ChangeCurSelection(e.RowIndex, e.DataRow);
        }

        private void advListEx_Schedule_CellClick(object sender, CellEventArgs e)
        {
            // A click on a cell goes through the same handler as a row selection, so tapping a row
            // that is already selected opens its item.
            ChangeCurSelection(e.RowIndex, e.DataRow);
        }

        /// <summary>
        /// Updates the header for the tapped row and opens the item when the row is drawn with a
        /// selected template. The item is read from m_workSchedules at the row index, matching the
        /// order in which Build_ScheduleList adds rows. The Today row and indices outside the list
        /// only reset the header to the totals.
        /// </summary>
        private void ChangeCurSelection(int aRowIdx, Row aDataRow)
        {
            if (aRowIdx == m_currentTodayIndex || aRowIdx < 0 || aRowIdx >= m_workSchedules.Count)
            {
                Update_HeaderLabel_Schedule(false, null);
                return;
            }

            ScheduleItem curSelSchedule = m_workSchedules[aRowIdx];
            Update_HeaderLabel_Schedule(true, curSelSchedule);
            // Templates 2 and 3 are the selected templates, so navigation happens only while the
            // row is drawn with one of them. Rows in templates 0, 1 or 4 only update the header.
            switch (aDataRow.CurrentTemplateIndex)
            {
                case 2: // Ausgewählte Zeile
                case 3: // Ausgewählte Zeile Detail
                    switch (curSelSchedule.ScheduleItemType)
                    {
                        case ScheduleItemTypes.Process:
                            // The item ID from field 0 is passed to the target page, which selects
                            // or opens that entry.
                            m_parent.I_ShowProcessPageAndSelectNode(aDataRow.StringData[0]);
                            break;
                        case ScheduleItemTypes.Report:
                            m_parent.I_ShowReportPageAndSelectNode(aDataRow.StringData[0]);
                            break;
                        case ScheduleItemTypes.Note:
                            m_parent.I_ShowNoteEditorForm(aDataRow.StringData[0]);
                            break;
                    }
                    break;
            }

        }
        #endregion

        #region Form Functions

        /// <summary>
        /// Sets the pressed and released button images. The filter button's released image is left
        /// to UpdateScheduleFilterState, because it shows whether a filter is active.
        /// </summary>
        private void InitImageButtons()
        {
            try
            {
                exibtnToday.ImageButtonUp = ImageFactory.GetImage("tb_btnborder.png", true);
                exibtnToday.ImageButtonDown = ImageFactory.GetImage("tb_btnborder_pressed.png", true);

                exibtnFilter.ImageButtonDown = ImageFactory.GetImage("tb_filter_pressed.png", true);
            }
            catch (Exception ex)
            {
                Global.HandleError(this, ex, "InitImageButtons()", "Fehler beim Initialisieren von Control-Elementen!");
            }
        }

        public void Load_Schedules()
        {
            try
            {
                // Processes and the current protocol's member data are loaded first. If either
                // load fails, the list is cleared, the header says Fehler! and the stored error is
                // shown.
                if (!App.Instance.DataMan.LoadProjectProcessesOfCurProject(false))
                {
                    ResetIfError();
                    MsgBox.ShowWarning(App.Instance.LastError);
                    return;
                }

                if (!App.Instance.DataMan.LoadProtocolDetailDataByID(false, App.Instance.DataMan.CurrentProtocolID,
                    BusinessItemTypes.ProtocolMember, true))
                {
                    ResetIfError();
                    MsgBox.ShowWarning(App.Instance.LastError);
                    return;
                }
                
                // True only when the schedule was loaded by this call.
                bool bIsReload = false;
                if (!App.Instance.DataMan.ProjectSchedule.DataLoaded)
                {
                    WaitCursor.Show(true);
                    // On failure only a warning is shown. The method then goes on to the change
                    // check below with whatever data is already there.
                    if (App.Instance.DataMan.LoadScheduleOfCurProject(false))
                        bIsReload = true;
                    else
                        MsgBox.ShowWarning(App.Instance.LastError);
                }

                // Fresh data: build the list and jump to today. The Today index is reset first, so
                // a build without a Today row leaves -1, which SelectRow treats as the first row.
                if (bIsReload)
                {
                    m_currentTodayIndex = -1;
                    if (Build_ScheduleList())
                        SelectTodayItem();
                }
                else if (App.Instance.DataMan.ProjectSchedule.ForceUpdate || App.Instance.DataMan.ProjectSchedule.HasChanges())
                {
                    // Data that changed or must be refreshed: rebuild while keeping the user's
                    // place. The IDs and reasons of the selected row and of the row after it are
                    // read first, because clearing the rows loses the selection. When the schedule
                    // is loaded and unchanged, nothing is rebuilt.
                    m_currentTodayIndex = -1;
                    string curRowID;
                    string curRowReason;

                    string nextRowID = null;
                    string nextRowReason = null;

                    // The next row is read only when a row is selected and another row follows the
                    // active one. Its reason is read only for a non-empty ID, as in
                    // GetSelectedRowIDAndReason.
                    if (GetSelectedRowIDAndReason(out curRowID, out curRowReason) && advListEx_Schedule.ActiveRowIndex + 1 < advListEx_Schedule.DataRows.Count)
                    {
                        Row nextRow = advListEx_Schedule.DataRows[advListEx_Schedule.ActiveRowIndex + 1];
                        if (nextRow != null)
                        {
                            nextRowID = nextRow.StringData[0];
                            if (!string.IsNullOrEmpty(nextRowID))
                                nextRowReason = nextRow.StringData[2];
                        }
                    }

                    if (Build_ScheduleList())
                    {
                        // Changes are accepted only after a successful build; a failed build skips
                        // this call.
                        App.Instance.DataMan.ProjectSchedule.AcceptChanges();
                        // Fallback order: the same row, else the row that followed it (useful when
                        // the selected item no longer appears), else the Today row.
                        if (!SelectRowByIDAndReason(curRowID, curRowReason))
                        {
                            if (!SelectRowByIDAndReason(nextRowID, nextRowReason))
                                SelectTodayItem();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception clears the list and marks the header, as the load failures above
                // do.
                ResetIfError();
                Global.HandleError(this, ex, "Load_Schedules()", "Fehler beim Laden von Termin-Daten.");
            }
            finally
            {
                WaitCursor.Show(false);
            }
        }

        /// <summary>
        /// ermöglicht die Filterung des Outlookbilds nach den Aufgaben die Zugewiesen wurden
        /// </summary>
        private bool ShowFilterOptions()
        {
            // Fills the dialog from the current state. Only on OK with a change does it apply each
            // changed item, rebuild the list keeping the selection, and update the filter icon.
            // The form is cleared whenever no exception occurs; the result is false only when an
            // exception was caught.
            frmFilter form;
            try
            {
                form = FormFactory.Create<frmFilter>();

                form.FilterCheckItems = GetFilterCheckItems();
                form.FilterChoiceItems = GetFilterChoiceItems();

                // The dialog's return value says whether any item changed. It is ignored unless
                // the dialog result is OK.
                bool changed = form.ShowFilterDialog();
                if (form.DialogResult == DialogResult.OK)
                {
                    if (changed)
                    {
                        // Only changed items are applied, so untouched flags keep their values.
                        // The filter strings were made by calling ToString on the enum values in
                        // GetFilterCheckItems, so StringToEnum turns each one back into the same
                        // flag.
                        foreach (FilterCheckListItem curitem in form.FilterCheckItems)
                        {
                            if (curitem.Changed)
                            {
                                if (curitem.Value.Checked)
                                {
                                    switch(curitem.FilterType)
                                    {
                                        case FilterTypes.ScheduleFilter:
                                            // A checked type adds its bit to the type filter; an
                                            // unchecked type, handled below, removes it.
                                            m_currentFilter |= Utility.StringToEnum<ScheduleFilter>(curitem.Filter, true);
                                            break;
                                        case FilterTypes.ScheduleCondition:
                                            switch (Utility.StringToEnum<ScheduleCondition>(curitem.Filter, true))
                                            {
                                                // "Show checked entries" checked clears the
                                                // Checked bit. This is the reverse of
                                                // ByThisDeviceID, where checked sets the bit.
                                                case ScheduleCondition.Checked:
                                                    m_currentCondition &= ~Utility.StringToEnum<ScheduleCondition>(curitem.Filter, true);
                                                    break;
                                                case ScheduleCondition.ByThisDeviceID:
                                                    m_currentCondition |= Utility.StringToEnum<ScheduleCondition>(curitem.Filter, true);
                                                    break;
                                            }
                                            break;
                                    }

                                }
                                else
                                {
                                    switch (curitem.FilterType)
                                    {
                                        case FilterTypes.ScheduleFilter:
                                            m_currentFilter &= ~Utility.StringToEnum<ScheduleFilter>(curitem.Filter, true);
                                            break;
                                        case FilterTypes.ScheduleCondition:
                                            switch (Utility.StringToEnum<ScheduleCondition>(curitem.Filter, true))
                                            {
                                                // Unchecking "show checked entries" sets the
                                                // Checked bit, which hides checked entries.
                                                case ScheduleCondition.Checked:
                                                    m_currentCondition |= Utility.StringToEnum<ScheduleCondition>(curitem.Filter, true);
                                                    break;
                                                case ScheduleCondition.ByThisDeviceID:
                                                    m_currentCondition &= ~Utility.StringToEnum<ScheduleCondition>(curitem.Filter, true);
                                                    break;
                                            }
                                            break;
                                    }
                                }
                            }
                        }

                        // Each choice item carries its condition flag directly, plus a chosen
                        // value: a ContactItem for Company, or a place or system ID string.
                        foreach (FilterChoiceListItem curitem in form.FilterChoiceItems)
                        {
                            if (curitem.Changed)
                            {
                                if (curitem.Value.Checked)
                                {
                                    // PerformConditions reads the stored company or ID list
                                    // whenever this bit is set, so the value is stored along with
                                    // the bit.
                                    m_currentCondition |= curitem.Condition;
                                    if (curitem.Condition == ScheduleCondition.Company)
                                        m_currentCondition_Company = curitem.Value.OptionValue as ContactItem;
                                    else if (curitem.Condition == ScheduleCondition.Place)
                                    {
                                        // The chosen place is expanded to its ID list and also
                                        // stored app-wide, where GetLastPlaceChoice falls back to
                                        // it next time.
                                        SetCondition_Place(curitem.Value.OptionValue as string);
                                        App.Instance.LastVisitedPlaceID = curitem.Value.OptionValue as string;
                                    }
                                    else if (curitem.Condition == ScheduleCondition.System)
                                    {
                                        // The chosen system is expanded to its ID list and also
                                        // stored app-wide, where GetLastSystemChoice falls back to
                                        // it next time.
                                        SetCondition_System(curitem.Value.OptionValue as string);
                                        App.Instance.LastVisitedSystemID = curitem.Value.OptionValue as string;
                                    }
                                }
                                else
                                {
                                    // Unchecking clears both the bit and its stored value.
                                    m_currentCondition &= ~curitem.Condition;
                                    if (curitem.Condition == ScheduleCondition.Company)
                                        m_currentCondition_Company = null;
                                    else if (curitem.Condition == ScheduleCondition.Place)
                                        m_currentCondition_Places = null;
                                    else if (curitem.Condition == ScheduleCondition.System)
                                        m_currentCondition_Systems = null;
                                }
                            }
                        }

                        // Processes pending window messages before the list is rebuilt.
                        Application.DoEvents();

                        // The rebuild runs before the icon update, and both read the new flags.
                        Build_ScheduleList_And_SelectLast();

                        UpdateScheduleFilterState(m_currentFilter, m_currentCondition);
                    }
                }

                form.ClearDialog();
            }
            catch (Exception ex)
            {
                Global.HandleError(this, ex, "ShowFilterOptions()", "Fehler in der Filter-Form!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the five check items, each showing the current state of one flag. FilterType and
        /// Filter tell ShowFilterOptions how to map an item back to its flag. The defaults are
        /// checked for the three types and for showing checked entries, and unchecked for showing
        /// only this device's entries.
        /// </summary>
        private List<FilterCheckListItem> GetFilterCheckItems()
        {
            List<FilterCheckListItem> result = new List<FilterCheckListItem>(5);
            FilterCheckListItem curitem;

            ScheduleFilter schFilter = ScheduleFilter.Process;
            curitem = new FilterCheckListItem(schFilter.ToString());
            curitem.FilterType = FilterTypes.ScheduleFilter;
            curitem.Filter = schFilter.ToString();
            curitem.Description = "Vorgänge";
            curitem.DefaultValue = new OptionState() { Checked = true, OptionValue = true };
            // Checked when the type's bit is in the current filter. For every check item,
            // OptionValue mirrors Checked.
            curitem.Value.Checked = (m_currentFilter & schFilter) != ScheduleFilter._None;
            curitem.Value.OptionValue = curitem.Value.Checked;
            result.Add(curitem);

            schFilter = ScheduleFilter.Report;
            curitem = new FilterCheckListItem(schFilter.ToString());
            curitem.FilterType = FilterTypes.ScheduleFilter;
            curitem.Filter = schFilter.ToString();
            curitem.Description = "Reports";
            curitem.DefaultValue = new OptionState() { Checked = true, OptionValue = true };
            curitem.Value.Checked = (m_currentFilter & schFilter) != ScheduleFilter._None;
            curitem.Value.OptionValue = curitem.Value.Checked;
            result.Add(curitem);

            schFilter = ScheduleFilter.Note;
            curitem = new FilterCheckListItem(schFilter.ToString());
            curitem.FilterType = FilterTypes.ScheduleFilter;
            curitem.Filter = schFilter.ToString();
            curitem.Description = "Notizen";
            curitem.DefaultValue = new OptionState() { Checked = true, OptionValue = true };
            curitem.Value.Checked = (m_currentFilter & schFilter) != ScheduleFilter._None;
            curitem.Value.OptionValue = curitem.Value.Checked;
            result.Add(curitem);

            ScheduleCondition schCond = ScheduleCondition.Checked;
            curitem = new FilterCheckListItem(schCond.ToString());
            curitem.FilterType = FilterTypes.ScheduleCondition;
            curitem.Filter = schCond.ToString();
            curitem.Description = "Geprüfte Einträge einblenden";
            curitem.DefaultValue = new OptionState() { Checked = true, OptionValue = true };
            // Inverted on purpose: the box means "show checked entries", so it is checked while
            // the Checked bit is clear.
            curitem.Value.Checked = (m_currentCondition & schCond) == ScheduleCondition._None;
            curitem.Value.OptionValue = curitem.Value.Checked;
            result.Add(curitem);

            schCond = ScheduleCondition.ByThisDeviceID;
            curitem = new FilterCheckListItem(schCond.ToString());
            curitem.FilterType = FilterTypes.ScheduleCondition;
            curitem.Filter = schCond.ToString();
            // The label includes this device's ID, the same prefix that PerformConditions tests
            // Detail_ID_2 against.
            curitem.Description = string.Format("Nur Eigene ({0}) anzeigen", App.Instance.PDA_ID);
            curitem.DefaultValue = new OptionState() { Checked = false, OptionValue = false };
            curitem.Value.Checked = (m_currentCondition & schCond) != ScheduleCondition._None;
            curitem.Value.OptionValue = curitem.Value.Checked;
            result.Add(curitem);

            return result;
        }

        /// <summary>
        /// Builds the choice items: Company always, Place and System only when the project has
        /// places and has items of that kind. Each item starts from the current bit and stored
        /// value, and its default is unchecked with no value.
        /// </summary>
        private List<FilterChoiceListItem> GetFilterChoiceItems()
        {
            List<FilterChoiceListItem> result = new List<FilterChoiceListItem>(3);
            FilterChoiceListItem curitem;

            ScheduleCondition schCond = ScheduleCondition.Company;
            curitem = new FilterChoiceListItem(schCond.ToString());
            curitem.Condition = schCond;
            curitem.Description = "Firmenbeschränkung";
            curitem.DefaultValue = new OptionState() { Checked = false, OptionValue = null };
            curitem.Value.Checked = (m_currentCondition & schCond) != ScheduleCondition._None;
            curitem.Value.OptionValue = m_currentCondition_Company;
            result.Add(curitem);

            if (App.Instance.DataMan.ProjectPlaces.HasItems)
            {
                if (App.Instance.DataMan.ProjectPlaces.HasPlaces)
                {
                    schCond = ScheduleCondition.Place;
                    curitem = new FilterChoiceListItem(schCond.ToString());
                    curitem.Condition = schCond;
                    // The label is the project's root place name followed by a suffix.
                    curitem.Description = string.Format("{0}beschränkung", App.Instance.DataMan.ProjectPlaces.RootPlaceName);
                    curitem.DefaultValue = new OptionState() { Checked = false, OptionValue = null };
                    curitem.Value.Checked = (m_currentCondition & schCond) != ScheduleCondition._None;
                    // Preselects the first ID of the current place list, or the last place visited
                    // when no list is set.
                    curitem.Value.OptionValue = GetLastPlaceChoice();
                    result.Add(curitem);
                }

                if (App.Instance.DataMan.ProjectPlaces.HasSystems)
                {
                    schCond = ScheduleCondition.System;
                    curitem = new FilterChoiceListItem(schCond.ToString());
                    curitem.Condition = schCond;
                    // The label is the project's root system name followed by a suffix.
                    curitem.Description = string.Format("{0}beschränkung", App.Instance.DataMan.ProjectPlaces.RootSystemName);
                    curitem.DefaultValue = new OptionState() { Checked = false, OptionValue = null };
                    curitem.Value.Checked = (m_currentCondition & schCond) != ScheduleCondition._None;
                    curitem.Value.OptionValue = GetLastSystemChoice();
                    result.Add(curitem);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the first entry of the current place list, or App.Instance.LastVisitedPlaceID
        /// when the list is null or empty.
        /// </summary>
        private string GetLastPlaceChoice()
        {
            if (m_currentCondition_Places == null || m_currentCondition_Places.Count == 0)
                return App.Instance.LastVisitedPlaceID;
            else
                return m_currentCondition_Places[0];
        }

        /// <summary>
        /// Returns the first entry of the current system list, or App.Instance.LastVisitedSystemID
        /// when the list is null or empty.
        /// </summary>
        private string GetLastSystemChoice()
        {
            if (m_currentCondition_Systems == null || m_currentCondition_Systems.Count == 0)
                return App.Instance.LastVisitedSystemID;
            else
                return m_currentCondition_Systems[0];
        }

        /// <summary>
        /// Shows the filter icon as off only when every type is shown and no condition is set; any
        /// other combination turns it on. The empty-list text changes with it, so an empty list
        /// says either that there are no entries or that none fit the filter.
        /// </summary>
        private void UpdateScheduleFilterState(ScheduleFilter aScheduleFilter, ScheduleCondition aScheduleCondition)
        {
            string text = "";
            if (aScheduleFilter == ScheduleFilter.All && aScheduleCondition == ScheduleCondition._None)
            {
                exibtnFilter.ImageButtonUp = ImageFactory.GetImage("tb_filter_off.png", true);
                text = "Keine Einträge vorhanden.";
            }
            else
            {
                exibtnFilter.ImageButtonUp = ImageFactory.GetImage("tb_filter_on.png", true);
                text = "Keine Einträge entsprechen den gesetzten Filterkriterien.";
            }

            // The handler is created once, on the first call from the constructor. Later calls
            // only change its text.
            if (curEmptyListHandler == null)
                curEmptyListHandler = new EmptyListHandler(advListEx_Schedule, text, 1);
            else
                curEmptyListHandler.SetText(advListEx_Schedule, text, true);
        }

        /// <summary>
        /// wird aufgerufen, wenn der benutzer in der filteroptions auf das "wählen" kontextmenü klickt, füllt mit dem gewählten ort die bedingungsichtbarkeit vor
        /// </summary>
        /// <param name="aParentPlaceID"></param>
        public void SetCondition_Place(string aParentPlaceID)
        {
            try
            {
                // Replaces the place list with the IDs returned for the chosen parent. If an
                // exception occurs, the previous list stays and the error is reported.
                m_currentCondition_Places = App.Instance.DataMan.GetPlaceIDsFromParentPlaceID(aParentPlaceID);
            }
            catch (Exception ex)
            {
                Global.HandleError(this, ex, "SetCondition_Place()", "Fehler beim Setzen der Filterbedingung 'Ort'.");
            }
        }

        /// <summary>
        /// wird aufgerufen, wenn der benutzer in der filteroptions auf das "wählen" kontextmenü klickt, füllt mit dem gewählten system die bedingungsichtbarkeit vor
        /// </summary>
        /// <param name="aParentSystemID"></param>
        public void SetCondition_System(string aParentSystemID)
        {
            try
            {
                // Systems use the same parent-to-IDs lookup as places. If an exception occurs, the
                // previous list stays and the error is reported.
                m_currentCondition_Systems = App.Instance.DataMan.GetPlaceIDsFromParentPlaceID(aParentSystemID);
            }
            catch (Exception ex)
            {
                Global.HandleError(this, ex, "SetCondition_System()", "Fehler beim Setzen der Filterbedingung 'System'.");
            }
        }

        /// <summary>
        /// Gives the arrow images to the four row templates that have an arrow cell, and wraps
        /// their text cells so that colors come from I_GetCellColors. Cells are addressed by
        /// position in the designer's order: 0 date, 1 type, 2 reason, 3 description, 4 detail.
        /// Only detail templates 1 and 3 have a text cell at position 4.
        /// </summary>
        private void InitScheduleList()
        {
            // The arrow image cell is at position 4 in normal templates 0 and 2, and at position 5
            // in detail templates 1 and 3.
            ImageList il_arrow = Global.GetArrowImageList();

            ((ImageCell)advListEx_Schedule.Templates[0][4]).ImageList = il_arrow;
            ((ImageCell)advListEx_Schedule.Templates[1][5]).ImageList = il_arrow;
            ((ImageCell)advListEx_Schedule.Templates[2][4]).ImageList = il_arrow;
            ((ImageCell)advListEx_Schedule.Templates[3][5]).ImageList = il_arrow;

            int t = 0;
            // On screens that are not high DPI, the date cell of all five templates, the Today
            // template included, gets one shared 7 point font.
            if(!Static.IsHighDpi)
            {
                Font fnt = new System.Drawing.Font("Tahoma", 7F, FontStyle.Regular);
                ((TextCell)advListEx_Schedule.Templates[0][t]).TextFont =
                ((TextCell)advListEx_Schedule.Templates[1][t]).TextFont =
                ((TextCell)advListEx_Schedule.Templates[2][t]).TextFont =
                ((TextCell)advListEx_Schedule.Templates[3][t]).TextFont =
                ((TextCell)advListEx_Schedule.Templates[4][t]).TextFont = fnt;
            }
            // Each text cell is replaced by a DynamicTextCell built from it and this page. Today
            // template 4 is not wrapped, so it keeps its plain cells and its green row color.
            advListEx_Schedule.Templates[0][t] = new DynamicTextCell(this, (TextCell)advListEx_Schedule.Templates[0][t]);
            advListEx_Schedule.Templates[1][t] = new DynamicTextCell(this, (TextCell)advListEx_Schedule.Templates[1][t]);
            advListEx_Schedule.Templates[2][t] = new DynamicTextCell(this, (TextCell)advListEx_Schedule.Templates[2][t]);
            advListEx_Schedule.Templates[3][t] = new DynamicTextCell(this, (TextCell)advListEx_Schedule.Templates[3][t]);

            t = 1;
            advListEx_Schedule.Templates[0][t] = new DynamicTextCell(this, (TextCell)advListEx_Schedule.Templates[0][t]);
            advListEx_Schedule.Templates[1][t] = new DynamicTextCell(this, (TextCell)advListEx_Schedule.Templates[1][t]);
            advListEx_Schedule.Templates[2][t] = new DynamicTextCell(this, (TextCell)advListEx_Schedule.Templates[2][t]);
            advListEx_Schedule.Templates[3][t] = new DynamicTextCell(this, (TextCell)advListEx_Schedule.Templates[3][t]);

            t = 2;
            advListEx_Schedule.Templates[0][t] = new DynamicTextCell(this, (TextCell)advListEx_Schedule.Templates[0][t]);
            advListEx_Schedule.Templates[1][t] = new DynamicTextCell(this, (TextCell)advListEx_Schedule.Templates[1][t]);
            advListEx_Schedule.Templates[2][t] = new DynamicTextCell(this, (TextCell)advListEx_Schedule.Templates[2][t]);
            advListEx_Schedule.Templates[3][t] = new DynamicTextCell(this, (TextCell)advListEx_Schedule.Templates[3][t]);

            t = 3;
            advListEx_Schedule.Templates[0][t] = new DynamicTextCell(this, (TextCell)advListEx_Schedule.Templates[0][t]);
            advListEx_Schedule.Templates[1][t] = new DynamicTextCell(this, (TextCell)advListEx_Schedule.Templates[1][t]);
            advListEx_Schedule.Templates[2][t] = new DynamicTextCell(this, (TextCell)advListEx_Schedule.Templates[2][t]);
            advListEx_Schedule.Templates[3][t] = new DynamicTextCell(this, (TextCell)advListEx_Schedule.Templates[3][t]);

            t = 4;
            // Only the detail templates have a detail text cell at position 4; in templates 0 and
            // 2 that position holds the arrow image.
            advListEx_Schedule.Templates[1][t] = new DynamicTextCell(this, (TextCell)advListEx_Schedule.Templates[1][t]);
            advListEx_Schedule.Templates[3][t] = new DynamicTextCell(this, (TextCell)advListEx_Schedule.Templates[3][t]);
        }

        /// <summary>
        /// lädt die Termin-Daten in die Termin-Liste
        /// </summary>
        private void Build_ScheduleList_And_SelectLast()
        {
            // Rebuilds the list after a filter change and reselects the row that was selected, or
            // else the Today row. The ID and reason are read before the rebuild because clearing
            // the rows drops the selection.
            string rowID;
            string reason;
            GetSelectedRowIDAndReason(out rowID, out reason);

            WaitCursor.Show(true);
            try
            {
                // After a failed build the rows have been cleared, so the SelectRow(-1) call in
                // that case finds no rows and selects nothing.
                if (Build_ScheduleList())
                {
                    if (!SelectRowByIDAndReason(rowID, reason))
                        SelectTodayItem();
                }
                else
                    SelectRow(-1, false);
            }
            finally
            {
                WaitCursor.Show(false);
            }
        }

        /// <summary>
        /// Fetches the items that pass the type filter, narrows them with PerformConditions, and
        /// adds one row per item in list order. If anything throws, it returns false and leaves the
        /// list empty. BeginUpdate and EndUpdate bracket the work so the list does not redraw row
        /// by row.
        /// </summary>
        private bool Build_ScheduleList()
        {
            bool result = false;
            advListEx_Schedule.BeginUpdate();
            try
            {
                m_workSchedules = App.Instance.DataMan.ProjectSchedule.GetFilteredSchedules(m_currentFilter);

                PerformConditions();

                // Old rows are removed before new ones are added. The selection is lost here,
                // which is why callers save it first.
                advListEx_Schedule.DataRows.Clear();
                foreach (ScheduleItem curPJSI in m_workSchedules)
                {
                    Row r;
                    switch(curPJSI.ScheduleItemType)
                    {
                        case ScheduleItemTypes.Process:
                            // The Row arguments are the normal template, the selected template and
                            // the field count. Processes use detail templates 1 and 3 and fill
                            // eight fields: 0 ID, 1 date, 2 reason, 3 type letter, 4 description,
                            // 5 detail text, 6 detail type and 7 checked flag. I_GetCellColors
                            // reads fields 6 and 7.
                            r = new Row(1, 3, 8);
                            r[0] = curPJSI.ID;
                            // Two-line date: the abbreviated day name and a period, then day,
                            // month and two-digit year separated by periods, all in the current
                            // culture.
                            r[1] = string.Format("{0:ddd}.\n{0:dd}.{0:MM}.{0:yy}", curPJSI.Date);
                            r[2] = curPJSI.Reason;
                            r[3] = "V";
                            r[4] = curPJSI.Description;
                            r[5] = curPJSI.DetailText;
                            r[6] = (int)curPJSI.ScheduleItemDetailType;
                            r[7] = curPJSI.Checked;
                            break;
                        case ScheduleItemTypes.Report:
                             // Reports without detail text use plain templates 0 and 2, so no
                             // empty detail line is drawn.
                             if (string.IsNullOrEmpty(curPJSI.DetailText))
                                r = new Row(0, 2, 8);
                             else
                                r = new Row(1, 3, 8);

                             r[0] = curPJSI.ID;
                             r[1] = string.Format("{0:ddd}.\n{0:dd}.{0:MM}.{0:yy}", curPJSI.Date);
                             r[2] = curPJSI.Reason;
                             r[3] = "R";
                             r[4] = curPJSI.Description;
                             r[5] = curPJSI.DetailText;

                             r[6] = (int)curPJSI.ScheduleItemDetailType;
                             r[7] = curPJSI.Checked;
                            break;
                        case ScheduleItemTypes.Note:
                            // Note rows have only 5 fields and no reason, so fields 6 and 7 do not
                            // exist; the color callback checks FieldCount before reading them.
                            r = new Row(0, 2, 5);
                            r[0] = curPJSI.ID;
                            r[1] = string.Format("{0:ddd}.\n{0:dd}.{0:MM}.{0:yy}", curPJSI.Date);
                            r[3] = "N";
                            r[4] = curPJSI.Description;
                            break;
                        case ScheduleItemTypes.Today:
                            // The Today row uses template 4 for both states and has three fields:
                            // ID, date and reason.
                            r = new Row(4, 4, 3);
                            r[0] = curPJSI.ID;
                            r[1] = string.Format("{0:ddd}.\n{0:dd}.{0:MM}.{0:yy}", curPJSI.Date);
                            r[2] = curPJSI.Reason;

                            // Its index is the row count before the row is added, so it matches
                            // the row's position. Its date text is kept for the green date
                            // highlight.
                            m_currentTodayIndex = advListEx_Schedule.DataRows.Count;
                            m_currentTodayDateString = r.StringData[1];
                            break;
                        default:
                            // Items of any other type get no row.
                            continue;
                    }
                    advListEx_Schedule.DataRows.Add(r);
                }
                result = true;
            }
            catch (Exception ex)
            {
                // Clears any rows added before the exception.
                advListEx_Schedule.DataRows.Clear();
                Global.HandleError(this, ex, "Build_ScheduleList()", "Fehler beim Laden der Termin-Liste.");
            }
            finally
            {
                advListEx_Schedule.EndUpdate();
            }
            return result;
        }

        /// <summary>
        /// Sets each item's ConditionsComplied from the condition flags, then keeps only the
        /// complying items in m_workSchedules. Nothing happens when there is no list or no flag is
        /// set. The switch below does not examine Today items.
        /// </summary>
        private void PerformConditions()
        {
            if (m_workSchedules == null || m_currentCondition == ScheduleCondition._None)
                return;

            // True when the Checked bit is set, which hides entries that are already checked.
            bool respOnlySchedule = (((int)m_currentCondition & (int)ScheduleCondition.Checked) != 0);
            // Set when only this device's entries are to be shown. It applies to notes as well as
            // to reports.
            bool respOnlyReport = (((int)m_currentCondition & (int)ScheduleCondition.ByThisDeviceID) != 0);
            bool checkPlace = (((int)m_currentCondition & (int)ScheduleCondition.Place) != 0);
            bool checkSystem = (((int)m_currentCondition & (int)ScheduleCondition.System) != 0);
            bool checkCompany = (((int)m_currentCondition & (int)ScheduleCondition.Company) != 0);

            // Null when no company condition is active; the company comparisons apply only with it.
            string companyID = (checkCompany && m_currentCondition_Company != null ?
                m_currentCondition_Company.ID : null);

            // Example with Checked and Company set and a company ID of C1: a checked process is
            // dropped, an unchecked process with address C1 is kept, and one with another address
            // is dropped.
            foreach (ScheduleItem curSchedule in m_workSchedules)
            {
                switch (curSchedule.ScheduleItemType)
                {
                    case ScheduleItemTypes.Process:
                        // A place condition always drops processes. The system condition is not
                        // tested for them.
                        if (checkPlace || (respOnlySchedule && curSchedule.Checked))
                            curSchedule.ConditionsComplied = false;
                        else
                            curSchedule.ConditionsComplied = (checkCompany ?
                                curSchedule.ConditionAddressID == companyID : true);
                        break;
                    case ScheduleItemTypes.Report:
                        // Reports are tested in this order: checked and hidden, another device's
                        // entry, company mismatch, then the place and system lists, both of which
                        // must match when both are set. An empty Detail_ID_2 never counts as
                        // another device's entry.
                        if (respOnlySchedule && curSchedule.Checked)
                            curSchedule.ConditionsComplied = false;
                        else if (respOnlyReport && !string.IsNullOrEmpty(curSchedule.Detail_ID_2) &&
                            !curSchedule.Detail_ID_2.StartsWith(App.Instance.PDA_ID))
                            curSchedule.ConditionsComplied = false;
                        else if (checkCompany && curSchedule.ConditionAddressID != companyID)
                            curSchedule.ConditionsComplied = false;
                        else if (checkPlace)
                            curSchedule.ConditionsComplied = (checkSystem ?
                                m_currentCondition_Places.Contains(curSchedule.ConditionPlaceID) &&
                                m_currentCondition_Systems.Contains(curSchedule.ConditionSystemID) :
                                m_currentCondition_Places.Contains(curSchedule.ConditionPlaceID));
                        else if (checkSystem)
                            curSchedule.ConditionsComplied =
                                m_currentCondition_Systems.Contains(curSchedule.ConditionSystemID);
                        else
                            curSchedule.ConditionsComplied = true;
                        break;
                    case ScheduleItemTypes.Note:
                        // Notes are judged through the owner of their media item. When no media
                        // item is found, the owner type is not handled below, or the owner lookup
                        // finds nothing, the item keeps the ConditionsComplied value it already
                        // had.
                        ProjectMediaItem pmi = App.Instance.DataMan.ProjectMedias.GetProjectMediaByID(curSchedule.ID);
                        if (pmi != null)
                        {
                            if (respOnlyReport && !string.IsNullOrEmpty(curSchedule.Detail_ID_2) &&
                                !curSchedule.Detail_ID_2.StartsWith(App.Instance.PDA_ID))
                                curSchedule.ConditionsComplied = false;
                            else
                            {
                                // The owner type is parsed from the media item's OwnerType string.
                                MediaOwnerTypes ownerType = Utility.StringToEnum<MediaOwnerTypes>(pmi.OwnerType, true);
                                switch (ownerType)
                                {
                                    case MediaOwnerTypes.mpc_:
                                    case MediaOwnerTypes.mad_:
                                        // Kept only without a place condition and, when a company
                                        // is set, only if the owner ID itself equals the company
                                        // ID.
                                        curSchedule.ConditionsComplied = (!checkPlace && (!checkCompany || pmi.Owner_ID == companyID));
                                        break;
                                    case MediaOwnerTypes.mpp_:
                                        if (!checkPlace)
                                        {
                                            // For this owner type the owner is a project process,
                                            // and its address is matched against the company.
                                            ProjectProcessItem ppi = App.Instance.DataMan.ProjectProcesses.GetProjectProcessByID(pmi.Owner_ID);
                                            if (ppi != null)
                                                curSchedule.ConditionsComplied = (!checkCompany || ppi.Address_ID == companyID);
                                        }
                                        else
                                            curSchedule.ConditionsComplied = false;
                                        break;
                                    case MediaOwnerTypes.mrp_:
                                        // Notes owned by a report follow that report: hidden when
                                        // the report is already checked and checked entries are
                                        // hidden, then matched on company and, under a place
                                        // condition, on the report's place.
                                        ProtocolReportItem reportItem = App.Instance.DataMan.Protocols.GetProtocolReportByID(pmi.Owner_ID);
                                        if (reportItem != null)
                                        {
                                            if (respOnlySchedule && reportItem.AlreadyChecked)
                                                curSchedule.ConditionsComplied = false;
                                            else
                                            {
                                                if (checkCompany && reportItem.Address_ID != companyID)
                                                    curSchedule.ConditionsComplied = false;
                                                else
                                                    curSchedule.ConditionsComplied = (checkPlace ?
                                                            m_currentCondition_Places.Contains(reportItem.Place_ID) : true);
                                            }
                                       }
                                        break;
                                    case MediaOwnerTypes.mpm_:
                                        if (!checkPlace)
                                        {
                                            // The owner is looked up as a project member first,
                                            // and as a protocol member when that lookup finds
                                            // nothing.
                                            ProjectMemberItem pmei = App.Instance.DataMan.ProjectMembers.GetProjectMemberByID(pmi.Owner_ID);
                                            if (pmei != null)
                                                curSchedule.ConditionsComplied = (!checkCompany || pmei.Address_ID == companyID);
                                            else
                                            {
                                                ProtocolMemberItem prmi = App.Instance.DataMan.Protocols.GetProtocolMemberByID(pmi.Owner_ID);
                                                if (prmi != null)
                                                    curSchedule.ConditionsComplied = (!checkCompany || prmi.Address_ID == companyID);
                                            }
                                         }
                                        else
                                            curSchedule.ConditionsComplied = false;
                                        break;
                                    case MediaOwnerTypes.mpj_:
                                    case MediaOwnerTypes.mpt_:
                                        // These notes have no company or place to compare, so any
                                        // such condition drops them.
                                        curSchedule.ConditionsComplied = (!checkPlace && !checkCompany);
                                        break;
                                }
                            }
                        }
                        break;
                }
            }

            // Replaces the list with only the complying items, which Build_ScheduleList then turns
            // into rows.
            m_workSchedules = ScheduleItemCollection.GetConditionsCompliedSchedules(m_workSchedules);
        }

        /// <summary>
        /// Liefert die ID der gewählten Zeile
        /// </summary>
        /// <returns></returns>
        public string GetSelectedRowID()
        {
            // Field 0 of every row holds the item ID.
            if (advListEx_Schedule.SelectedRow != null)
                return advListEx_Schedule.SelectedRow.StringData[0];
            else
                return null;
        }

        /// <summary>
        /// Reads the selected row's ID and reason. It returns true whenever a row is selected, even
        /// if its ID is empty, in which case the reason stays null.
        /// </summary>
        public bool GetSelectedRowIDAndReason(out string rowID, out string reason)
        {
            rowID = reason = null;

            Row r = advListEx_Schedule.SelectedRow;
            if (r != null)
            {
                rowID = r.StringData[0];
                if (!string.IsNullOrEmpty(rowID))
                    reason = r.StringData[2];
                return true;
            }
            return false;
        }

        /// <summary>
        /// Selects the first row whose ID and reason both match. The reason is part of the key
        /// because one ID can appear in several rows, as the distinct counting in the header shows.
        /// Note rows have a null reason, so a null aReason matches them. Returns false for an empty
        /// ID or when nothing matches.
        /// </summary>
        public bool SelectRowByIDAndReason(string aRowID, string aReason)
        {
            if (string.IsNullOrEmpty(aRowID))
                return false;

            for (int n = 0; n < advListEx_Schedule.DataRows.Count; n++)
            {
                Row r = advListEx_Schedule.DataRows[n];
                if (r.StringData[0] == aRowID && r.StringData[2] == aReason)
                {
                    SelectRow(n, true);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Selects a row, scrolls to it and focuses the list. An index of zero or less, or one past
        /// the end, selects the first row, so -1 from a missing Today row or a failed date search
        /// lands at the top. An empty list is left alone.
        /// </summary>
        private void SelectRow(int aRowIdx, bool aShow3DaysBefore)
        {
            int rowCount = advListEx_Schedule.DataRows.Count;
            if (rowCount > 0)
            {
                if (aRowIdx <= 0 || aRowIdx >= rowCount)
                {
                    advListEx_Schedule.DataRows[0].Selected = true;
                    advListEx_Schedule.EnsureVisible(0, true);
                }
                else
                {
                    advListEx_Schedule.DataRows[aRowIdx].Selected = true;
                    // For example, index 10 scrolls row 7 into view so the three rows before it
                    // show above; index 2 just shows row 2.
                    if (aShow3DaysBefore && aRowIdx - 3 >= 0)
                        advListEx_Schedule.EnsureVisible(aRowIdx - 3, true);
                    else
                        advListEx_Schedule.EnsureVisible(aRowIdx, true);
                }
                if (!advListEx_Schedule.Focused)
                    advListEx_Schedule.Focus();
            }
        }

        public void SelectTodayItem()
        {
            // m_currentTodayIndex comes from the last build.
            SelectRow(m_currentTodayIndex, true);
            Update_HeaderLabel_Schedule(false, null);
        }

        public void SelectItemNearDate(DateTime aDate)
        {
            // The rows are built from m_workSchedules in its order, so its index is the row index.
            int curIndex = m_workSchedules.FindIndex(ScheduleI => ScheduleI.Date >= aDate);
            // FindIndex returns -1 when no item is on or after the date, and SelectRow then
            // selects the first row.
            SelectRow(curIndex, true);
        }
        #endregion

        #region IDynamicCell
        /// <summary>
        /// Color callback for the wrapped text cells, chosen by the column each cell reads. Date
        /// cells turn green on today's date, reason cells take a color from the detail type in
        /// field 6, and date, type, description and detail text turn grey once field 7 says the
        /// item is checked. Anything not matched keeps the cell's own colors.
        /// </summary>
        public void I_GetCellColors(DynamicTextCell aCell, object aCurrentData, Row aCurrentRow,
            out Color backColor, out Color foreColor)
        {
            int columnIndex = aCell.CellSource.ColumnIndex;
            switch(columnIndex)
            {
                case 1: // TimePanel
                    // The formatted text is compared, so every row on the same day as the Today
                    // row is highlighted, not only that row.
                    if (aCurrentData.ToString() == m_currentTodayDateString)
                        backColor = Color.LightGreen;
                    else
                        backColor = Color.Transparent;

                    // FieldCount above 7 guards the shorter Note rows, which have no checked flag.
                    if (aCurrentRow.FieldCount > 7 && (bool)aCurrentRow[7]) // bereits geprüft
                        foreColor = SystemColors.GrayText;
                    else
                        foreColor = aCell.ForeColor;
                    return;
                case 2:
                    // Note rows have no field 6 and keep the cell's own colors.
                    switch (aCurrentRow.FieldCount > 6 ? (int)aCurrentRow[6] : -1)
                    {
                        case (int)ScheduleItemDetailTypes.ProcessStartIsBad:
                        case (int)ScheduleItemDetailTypes.ProcessFinishIsBad:
                            backColor = Global.BadFinishColorLight;
                            foreColor = Color.Transparent;
                            return;
                        case (int)ScheduleItemDetailTypes.ReportBriefingPending:
                            backColor = Color.PeachPuff;
                            foreColor = Color.Transparent;
                            return;
                        case (int)ScheduleItemDetailTypes.ReportFault:
                            backColor = Color.Red;
                            foreColor = Color.White;
                            return;
                        case (int)ScheduleItemDetailTypes.ReportChecklist:
                            backColor = Color.Blue;
                            foreColor = Color.White;
                            return;
                        case (int)ScheduleItemDetailTypes.ReportBriefing:
                        case (int)ScheduleItemDetailTypes.ReportFaultPending:
                            backColor = Color.Orange;
                            foreColor = Color.White;
                            return;
                    }
                    // Other detail types leave the switch and get the cell's own colors at the
                    // end.
                    break;
                case 3: // Typ
                case 4: // Texte 
                case 5: // TextPanel 
                    backColor = aCell.BackColor;
                    if (aCurrentRow.FieldCount > 7 && (bool)aCurrentRow[7]) // bereits geprüft
                        foreColor = SystemColors.GrayText;
                    else
                        foreColor = aCell.ForeColor;
                    return;
            }
            backColor = aCell.BackColor;
            foreColor = aCell.ForeColor;
        }
        #endregion

        /// <summary>
        /// Clears the list and shows Fehler! in the header. The filter state and the stored lists
        /// are not touched.
        /// </summary>
        public void ResetIfError()
        {
            advListEx_Schedule.BeginUpdate();
            advListEx_Schedule.DataRows.Clear();
            advListEx_Schedule.EndUpdate();
            exlHeaderSchedule.Text = "Fehler!";
        }

        /// <summary>
        /// Zeigt im Header dinge an...
        /// </summary>
        public void Update_HeaderLabel_Schedule(bool aByScheduleItem, ScheduleItem aPJSI)
        {
            // Without an item, shows totals for the rows now listed, or a notice when there are
            // none. With an item, shows its detail text or catalog path and repeats it as the
            // tooltip.
            if (!aByScheduleItem || aPJSI == null)
            {
                exlHeaderSchedule.ToolTipText = null;

                // The list must hold more rows than there are Today items before totals are shown;
                // for example, one Today row and no other rows shows the notice.
                int today = App.Instance.DataMan.ProjectSchedule.GetTodayItemCount();
                if (App.Instance.DataMan.ProjectSchedule.HasProjectScheduleItems
                    && today < advListEx_Schedule.DataRows.Count)
                {
                    // Each count is zero when its type is filtered out. Notes count every item,
                    // while processes and reports count distinct IDs because one ID can have
                    // several rows. Example: two notes, process P on two dates and one report give
                    // 2 Notizen | 1 Vorgang | 1 Report.
                    int iCountIntern =
                        ((m_currentFilter & ScheduleFilter.Note) != 0 ?
                        ScheduleItemCollection.GetSchedulesByType(m_workSchedules, ScheduleItemTypes.Note).Count : 0);

                    int iCountAktionen = 0;
                    if ((m_currentFilter & ScheduleFilter.Process) != 0)
                    {
                        Hashtable htProcDistinct = new Hashtable();
                        List<ScheduleItem> procList = ScheduleItemCollection.GetSchedulesByType(m_workSchedules, ScheduleItemTypes.Process);
                        procList.ForEach(delegate(ScheduleItem ScheduleI)
                        {
                            if (!htProcDistinct.ContainsKey(ScheduleI.ID))
                                htProcDistinct.Add(ScheduleI.ID, null);
                        });
                        iCountAktionen = htProcDistinct.Count;
                    }

                    int iAnzReports = 0;
                    if ((m_currentFilter & ScheduleFilter.Report) != 0)
                    {
                        Hashtable htReportDistinct = new Hashtable();
                        List<ScheduleItem> reportList = ScheduleItemCollection.GetSchedulesByType(m_workSchedules, ScheduleItemTypes.Report);
                        reportList.ForEach(delegate(ScheduleItem ScheduleI)
                        {
                            if (!htReportDistinct.ContainsKey(ScheduleI.ID))
                                htReportDistinct.Add(ScheduleI.ID, null);
                        });
                        iAnzReports = htReportDistinct.Count;
                    }

                    exlHeaderSchedule.Text = string.Format("{0} {1} | {2} {3} | {4} {5}",
                        iCountIntern, iCountIntern == 1 ? "Notiz" : "Notizen",
                        iCountAktionen, iCountAktionen == 1 ? "Vorgang" : "Vorgänge",
                        iAnzReports, iAnzReports == 1 ? "Report" : "Reports");
                }
                else
                {
                    exlHeaderSchedule.Text = "Keine Infos zur Ansicht";
                    // Adds a hint about the filter when no type is shown or any condition is set.
                    if (m_currentFilter == ScheduleFilter._None || m_currentCondition != ScheduleCondition._None)
                        exlHeaderSchedule.Text += " (Filter?)";
                }
            }
            else
            {
                switch (aPJSI.ScheduleItemType)
                {
                    case ScheduleItemTypes.Process:
                        exlHeaderSchedule.Text = aPJSI.DetailText;
                        break;
                    case ScheduleItemTypes.Report:
                        // Report headers show a path built from the report's catalog entry: a
                        // catalog path for CAG and a process path for PCY, joined with the same
                        // '|' set as separator in the constructor. Other catalog types or a
                        // missing report leave the header text as it was, and the tooltip copies
                        // that text.
                        ProtocolReportItem report = App.Instance.DataMan.Protocols.GetProtocolReportByID(aPJSI.ID);
                        if (report != null)
                        {
                            if (report.Catalog_Type == "CAG")
                                exlHeaderSchedule.Text = App.Instance.DataMan.GetCatalogPathFromID(report.Catalog_ID, false, true, "|", "-");
                            else if (report.Catalog_Type == "PCY")
                                exlHeaderSchedule.Text = App.Instance.DataMan.GetProcessPathFromID(report.Catalog_ID, false, true, "|", "-");
                        }
                        break;
                    case ScheduleItemTypes.Note:
                        // Notes clear the header.
                        exlHeaderSchedule.Text = null;
                        break;
                    default:
                        // Any other type, Today included, falls back to the totals, which set
                        // their own tooltip.
                        Update_HeaderLabel_Schedule(false, null);
                        return;
                }
                exlHeaderSchedule.ToolTipText = exlHeaderSchedule.Text;
            }
        }
    }
}
