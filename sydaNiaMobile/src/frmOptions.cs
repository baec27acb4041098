/*
 * Runs a modal settings dialog with four tabs: two checkbox lists of BitOptionListItem, a
 * storage-drive picker with free-space checks, and a camera program path. The caller sets the
 * option lists, DebugMode, StorageDrive, ManCamAppPath and ForceOnlyStorageSelection, then calls
 * ShowOptionDialog, which runs LoadDialog, shows the form and always ends with ClearDialog. Edits
 * change the caller's option items directly and OR a DirtyFlag into DirtyFlags through
 * OptionChanged, which also enables the apply button. The returned flags tell the caller which
 * groups to apply. When ForceOnlyStorageSelection is set, only the Data tab can be reached and any
 * drive picked counts as a change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;
using OpenNETCF.IO;

using sydaNia.MobileLib;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.Controls;
using sydaNia.MobileLib.RescoEx;

namespace sydaNia.Mobile
{
    /// <summary>
    /// Options form on top of BaseForm; it uses the footer buttons, Caption and LeftButtonLabel
    /// from the base class.
    /// </summary>
    public class frmOptions : BaseForm
    {
        /// <summary>
        /// Cast to and from extabctrlOptions.SelectedIndex, so the order must match the order
        /// InitializeComponent adds the tab pages: General, Customize, Data, Camera.
        /// </summary>
        private enum Tab { General, Customize, Data, Camera }
        /// <summary>
        /// Value positions in each list row, four values per row. The designer templates bind
        /// column 1 to the check image, 2 to the description and 3 to the detail text. ID in column
        /// 0 is bound to no cell and is only read back in SwitchCheck to find the option item.
        /// </summary>
        private enum OptionDataCells { ID, Checked, Description, DescriptionDetail }

        /// <summary>
        /// Powers of two so groups can be combined. Editing a general option and then the camera
        /// path gives 1 | 8 = 9. ShowOptionDialog returns the combined value.
        /// </summary>
        [Flags]
        public enum DirtyFlag
        {
            Clean = 0,
            GeneralOptions = 1,
            CustomizeOptions = 2,
            Data = 4,
            Camera = 8
        }
        /// <summary>
        /// Built up only by OptionChanged. It is reset to Clean at the end of LoadDialog and when
        /// the user discards changes on close.
        /// </summary>
        protected DirtyFlag DirtyFlags { get; set; }

        /// <summary>
        /// Filled in Fill_Drive_Options; a combo box index is used directly as an index into this
        /// array by ChangeStorageDrive.
        /// </summary>
        private DriveInfoEx[] m_availDrives;
        /// <summary>
        /// On entry, the active drive, matched by ToString in Fill_Drive_Options. It is then
        /// overwritten with whichever drive the user selects.
        /// </summary>
        private DriveInfoEx m_storageDrive;
        /// <summary>
        /// -1 means the size of the application data has not been measured. It is set by
        /// GetNeededDriveSpace and reset to -1 by ClearDialog, so each showing measures again.
        /// </summary>
        private long m_neededSpace = -1;

        /// <summary>
        /// Restricted mode: only the Data tab is usable, no drive is preselected, and any selected
        /// drive is accepted.
        /// </summary>
        private bool m_forceOnlyStorageSelection = false;
        /// <summary>
        /// Combo index of the active drive. It stays -1 if the drive isn't found or in restricted
        /// mode, so UpdateStorageInfo never treats a drive as the current location there.
        /// </summary>
        private int m_entryStorageIdx = -1;

        /// <summary>
        /// In normal mode, true only when the measured data fits on the selected drive. In
        /// restricted mode it is set true as soon as a drive is picked.
        /// </summary>
        private bool m_selectedStorageValid = false;

        /// <summary>
        /// The lists are not copied: SwitchCheck writes into these items, so the caller sees the
        /// new values after the dialog closes.
        /// </summary>
        List<BitOptionListItem> m_optionsGeneral;
        List<BitOptionListItem> m_optionsCustomize;
        /// <summary>
        /// Always shown as the first row of the general list, ahead of the entries in
        /// m_optionsGeneral.
        /// </summary>
        BitOptionListItem m_debugMode;
        /// <summary>
        /// Kept in step with txtCamAppPath on every text change once LoadDialog has attached the
        /// handler.
        /// </summary>
        private string m_mancamapppath;

        public List<BitOptionListItem> OptionsGeneral { get { return m_optionsGeneral; } set { m_optionsGeneral = value; } }
        public List<BitOptionListItem> OptionsCustomize { get { return m_optionsCustomize; } set { m_optionsCustomize = value; } }
        /// <summary>
        /// Must be set before ShowOptionDialog, because LoadDialog and Fill_Drive_Options read it
        /// to choose the mode.
        /// </summary>
        public bool ForceOnlyStorageSelection { get { return m_forceOnlyStorageSelection; } set { m_forceOnlyStorageSelection = value; } }

        public bool SelectedStorageValid { get { return m_selectedStorageValid; } set { m_selectedStorageValid = value; } }
        /// <summary>
        /// Set before showing to mark the active drive; read afterwards for the chosen drive,
        /// together with SelectedStorageValid.
        /// </summary>
        public DriveInfoEx StorageDrive { get { return m_storageDrive; } set { m_storageDrive = value; } }

        public BitOptionListItem DebugMode { get { return m_debugMode; } set { m_debugMode = value; } }
        public string ManCamAppPath { get { return m_mancamapppath; } set { m_mancamapppath = value; } }

        #region Constructor

        public frmOptions()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Dialog-Events

        /// <summary>
        /// Runs on every close. It asks only when something is dirty and the close didn't come from
        /// the apply button, which sets DialogResult to OK first. Yes keeps the flags. No clears
        /// them so ShowOptionDialog returns Clean. Cancel keeps the form open.
        /// </summary>
        private void frmOptions_Closing(object sender, CancelEventArgs e)
        {
            if (DirtyFlags != DirtyFlag.Clean && this.DialogResult != DialogResult.OK)
            {
                // Shows a three-way prompt; the German button texts mean apply changes, discard
                // changes and cancel.
                switch (MsgBox.AskYesNoCancel( base.Caption, false, "Änderungen übernehmen", "Änderungen verwerfen", "Abbrechen"))
                {
                    case DialogResult.Yes:
                        this.DialogResult = DialogResult.OK;
                        break;

                    case DialogResult.No:
                        DirtyFlags = DirtyFlag.Clean;
                        this.DialogResult = DialogResult.Cancel;
                        break;

                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }

        #endregion

        #region Helper-Controls

        /// <summary>
        /// Swaps the first cell of both row templates in each list, the check image bound to column
        /// 1, for a CheckBoxCell built from the designer ImageCell. On an exception it reports the
        /// error and returns false, and LoadDialog then leaves the lists unfilled.
        /// </summary>
        private bool Prepare_OptionLists()
        {
            try
            {
                this.advList_OptGeneral.Templates[0][0] = new CheckBoxCell(this.advList_OptGeneral.Templates[0][0] as ImageCell);
                this.advList_OptGeneral.Templates[1][0] = new CheckBoxCell(this.advList_OptGeneral.Templates[1][0] as ImageCell);

                this.advList_OptCustomize.Templates[0][0] = new CheckBoxCell(this.advList_OptCustomize.Templates[0][0] as ImageCell);
                this.advList_OptCustomize.Templates[1][0] = new CheckBoxCell(this.advList_OptCustomize.Templates[1][0] as ImageCell);

                return true;
            }
            catch (Exception ex)
            {
                Global.HandleError(this, ex, "Prepare_OptionLists()", "Fehler beim Laden von Daten.");
            }
            return false;
        }

        /// <summary>
        /// Rebuilds both lists from the option items. The general list gets the debug row first and
        /// then each general item. The customize list is rebuilt only when its list is non-null.
        /// EndUpdate sits in finally so the list redraws even after an error.
        /// </summary>
        private void Fill_List_Options()
        {
            this.advList_OptGeneral.BeginUpdate();
            try
            {
                this.advList_OptGeneral.DataRows.Clear();
                // Four values per row, one for each OptionDataCells position.
                Row dataRow = new Row(0, 1, 4);
                Global.SetRowData(dataRow, new RowDataAction((int)OptionDataCells.ID, m_debugMode.ID));
                Global.SetRowData(dataRow, new RowDataAction((int)OptionDataCells.Checked, m_debugMode.Value.Checked));
                Global.SetRowData(dataRow, new RowDataAction((int)OptionDataCells.Description, m_debugMode.Description));
                Global.SetRowData(dataRow, new RowDataAction((int)OptionDataCells.DescriptionDetail, m_debugMode.DescriptionDetail));
                this.advList_OptGeneral.DataRows.Add(dataRow);

                if (m_optionsGeneral != null)
                {
                    foreach (BitOptionListItem optionItem in m_optionsGeneral)
                    {
                        dataRow = new Row(0, 1, 4);
                        Global.SetRowData(dataRow, new RowDataAction((int)OptionDataCells.ID, optionItem.ID));
                        Global.SetRowData(dataRow, new RowDataAction((int)OptionDataCells.Checked, optionItem.Value.Checked));
                        Global.SetRowData(dataRow, new RowDataAction((int)OptionDataCells.Description, optionItem.Description));
                        Global.SetRowData(dataRow, new RowDataAction((int)OptionDataCells.DescriptionDetail, optionItem.DescriptionDetail));
                        this.advList_OptGeneral.DataRows.Add(dataRow);
                    }
                }
            }
            catch (Exception ex)
            {
                Global.HandleError(this, ex, "Fill_List_Options()", "Fehler beim Laden der allgemeinen Optionen.");
            }
            finally
            {
                this.advList_OptGeneral.EndUpdate();
            }

            // Handled in its own try block, so a failure in the general list still lets this list
            // load, and the reverse.
            if (m_optionsCustomize != null)
            {
                this.advList_OptCustomize.BeginUpdate();
                try
                {
                    this.advList_OptCustomize.DataRows.Clear();

                    Row dataRow;
                    foreach (BitOptionListItem optionItem in m_optionsCustomize)
                    {
                        dataRow = new Row(0, 1, 4);
                        Global.SetRowData(dataRow, new RowDataAction((int)OptionDataCells.ID, optionItem.ID));
                        Global.SetRowData(dataRow, new RowDataAction((int)OptionDataCells.Checked, optionItem.Value.Checked));
                        Global.SetRowData(dataRow, new RowDataAction((int)OptionDataCells.Description, optionItem.Description));
                        Global.SetRowData(dataRow, new RowDataAction((int)OptionDataCells.DescriptionDetail, optionItem.DescriptionDetail));
                        this.advList_OptCustomize.DataRows.Add(dataRow);
                    }
                }
                catch (Exception ex)
                {
                    Global.HandleError(this, ex, "Fill_List_Options()", "Fehler beim Laden der Anpass-Optionen.");
                }
                finally
                {
                    this.advList_OptCustomize.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Toggles one option. A null row means the list's selected row, which is how the footer
        /// button calls it. Global.SwitchCheck works out the new value from column 1, and the
        /// backing item is found by the row's ID. In the general list the debug item's ID is
        /// checked before the general items are searched. The flag defaults to GeneralOptions and
        /// becomes CustomizeOptions for the other list. Toggling a checked row gives newVal false,
        /// so OptionValue becomes 0.
        /// </summary>
        private void SwitchCheck(AdvancedList advListSource, Row aRow, CheckStateChangeTypes aCheckStateChangeType)
        {
            bool newVal;
            BitOptionListItem optionData = null;
            DirtyFlag dirtyFlg = DirtyFlag.GeneralOptions;

            try
            {
                if (aRow == null)
                {
                    if (advListSource.SelectedRow == null)
                        return;
                    else
                        aRow = advListSource.SelectedRow;
                }

                if (Global.SwitchCheck(aRow, 1, aCheckStateChangeType, out newVal))
                {
                    if (advListSource == advList_OptGeneral)
                    {
                        if (aRow.StringData[(int)OptionDataCells.ID].Equals((m_debugMode as BaseCheckItem).ID))
                            optionData = m_debugMode;
                        else
                            optionData = m_optionsGeneral.Find(optItem => aRow[(int)OptionDataCells.ID].Equals(optItem.ID));
                    }
                    else if (advListSource == advList_OptCustomize)
                    {
                        dirtyFlg = DirtyFlag.CustomizeOptions;
                        optionData = m_optionsCustomize.Find(optItem => aRow[(int)OptionDataCells.ID].Equals(optItem.ID));
                    }

                    // If no item has the row's ID, nothing is written and no flag is set.
                    if (optionData != null)
                    {
                        (optionData as BaseCheckItem).Value.OptionValue = newVal ? 1 : 0;
                        (optionData as BaseCheckItem).Value.Checked = newVal;
                        (optionData as BaseCheckItem).Changed = true;

                        // The row value is updated only after the item, so the checkbox and the
                        // backing data stay in step.
                        Global.SetRowData(aRow, new RowDataAction((int)OptionDataCells.Checked, newVal));

                        OptionChanged(dirtyFlg);

                        // Refreshes the left button so it offers the opposite action to the new
                        // state.
                        SetupButtons();
                    }
                }
            }
            catch (Exception ex)
            {
                Global.HandleError(this, ex, "SwitchCheck()", "Fehler bei Checkbox-Switch!");
            }
        }

        /// <summary>
        /// Keeps the left button label in step with the selected row's checked state.
        /// </summary>
        private void advLists_RowSelect(object sender, RowEventArgs e)
        {
            SetupButtons();
        }

        /// <summary>
        /// Focuses the list first so later key presses reach advLists_KeyDown. Tapping the text
        /// cells only selects the row.
        /// </summary>
        private void advLists_MouseDown(object sender, MouseEventArgs e)
        {
            AdvancedList aList = sender as AdvancedList;
            if (aList == null) return;

            CellEventArgs cea = aList.GetCellAtPoint(new System.Drawing.Point(e.X, e.Y));
            if (cea != null)
            {
                if (!aList.Focused)
                    aList.Focus();

                // Avoid Resco Default-Editor for CheckBox-Cells
                if (cea.CellIndex == 0)
                    SwitchCheck(aList, cea.DataRow, CheckStateChangeTypes.Toggle);
            }
        }

        /// <summary>
        /// Up and Down move the active row, limited to 0..Count-1; with 3 rows at index 2, Down
        /// does nothing. Return toggles the selected row, and Right is taken with no action.
        /// </summary>
        private void advLists_KeyDown(object sender, KeyEventArgs e)
        {
            AdvancedList aList = sender as AdvancedList;
            if (aList == null) return;

            switch (e.KeyCode)
            {
                case Keys.Down:
                    if (aList.ActiveRowIndex < aList.DataRows.Count - 1)
                        aList.ActiveRowIndex += 1;
                    break;

                case Keys.Up:
                    if (aList.ActiveRowIndex > 0)
                        aList.ActiveRowIndex -= 1;
                    break;

                case Keys.Return:
                    SwitchCheck(aList, aList.SelectedRow, CheckStateChangeTypes.Toggle);
                    break;

                case Keys.Right:
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the drive combo from DriveInfoEx.GetDrives, so combo index i is drive i. In
        /// normal mode the active drive is marked " (Aktiv)" and preselected. In restricted mode
        /// selInd stays -1 and nothing is selected.
        /// </summary>
        private void Fill_Drive_Options()
        {
            int selInd = -1;
            
            this.excboStorage.BeginUpdate();
            excboStorage.Items.Clear();
            try
            {
                m_availDrives = DriveInfoEx.GetDrives();
                if (m_availDrives != null)
                {
                    for (int i = 0; i < m_availDrives.Length; i++)
                    {
                        if (!m_forceOnlyStorageSelection && m_availDrives[i].ToString() == m_storageDrive.ToString())
                        {
                            excboStorage.Items.Add(m_availDrives[i].ToString() + " (Aktiv)");
                            selInd = i;
                            m_entryStorageIdx = i;
                        }
                        else
                            excboStorage.Items.Add(m_availDrives[i].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Global.HandleError(this, ex, "Fill_Drive_Options()", "Fehler beim Laden von Laufwerk-Liste.");
            }
            finally
            {
                // Runs even after an error. ChangeStorageDrive gets false so the initial selection
                // doesn't mark Data dirty.
                this.excboStorage.EndUpdate();
                excboStorage.SelectedIndex = selInd;
                ChangeStorageDrive(selInd, false);
            }
        }

        /// <summary>
        /// Raised only when the user commits a choice, so it passes true to allow the Data flag to
        /// be set.
        /// </summary>
        private void excboStorage_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ChangeStorageDrive(excboStorage.SelectedIndex, true);
        }

        /// <summary>
        /// An index outside the array, such as -1 for no selection, only updates the info text.
        /// Otherwise it fills the size labels and sets the progress bar in MiB; a 2 GiB drive,
        /// 2147483648 bytes, gives Maximum 2048. It stores the drive and then decides validity and
        /// the Data flag by mode.
        /// </summary>
        private void ChangeStorageDrive(int driveIdx, bool aCheckChanges)
        {
            try
            {
                if (driveIdx >= 0 && driveIdx < m_availDrives.Length)
                {
                    DriveInfo dInfo = m_availDrives[driveIdx].DriveInfo;

                    lStorageTotalSize.Text = Storage.FileSizeToString(dInfo.TotalSize);
                    lStorageInUse.Text = Storage.FileSizeToString(dInfo.TotalSize - dInfo.TotalFreeSpace);
                    lStorageAvailable.Text = Storage.FileSizeToString(dInfo.AvailableFreeSpace);
                    pbStorage.Maximum = (int)(dInfo.TotalSize / 1048576L);
                    pbStorage.Value = (int)((dInfo.TotalSize - dInfo.TotalFreeSpace) / 1048576L);

                    m_storageDrive = m_availDrives[driveIdx];

                    if (m_forceOnlyStorageSelection)
                    {
                        m_selectedStorageValid = true;
                        UpdateStorageInfo(true, driveIdx);
                        OptionChanged(DirtyFlag.Data);
                    }
                    else
                    {
                        // On the first call from Fill_Drive_Options the needed size is still -1,
                        // so this is false. The active drive still gets the current-location text,
                        // because UpdateStorageInfo checks m_entryStorageIdx first.
                        m_selectedStorageValid = CheckAvailableStorage();
                        if (aCheckChanges && m_selectedStorageValid)
                            OptionChanged(DirtyFlag.Data);

                        UpdateStorageInfo(m_selectedStorageValid, driveIdx);
                    }
                }
                else
                    UpdateStorageInfo(true, driveIdx);
            }
            catch (Exception ex)
            {
                Global.HandleError(this, ex, "ChangeStorageDrive()", "Fehler bei Laufwerks-Info.");
            }
        }

        /// <summary>
        /// Measures the application data folder once per showing, when the Data tab is entered, and
        /// fills the size, folder and file labels. If it fails, m_neededSpace stays -1 and the next
        /// visit to the Data tab tries again. The wait cursor is hidden in finally.
        /// </summary>
        private void GetNeededDriveSpace()
        {
            if (m_neededSpace == -1)
            {
                WaitCursor.Show(true);
                try
                {
                    Storage.DirInfoSimple dirInfo = Storage.RecurseDirectory_OnlySize(App.Instance.AppDataPath,-1);
                    lStorageNeeded.Text = Storage.FileSizeToString(dirInfo.DirSize);
                    lStorageFolders.Text = dirInfo.FolderCount.ToString();
                    lStorageFiles.Text = dirInfo.FileCount.ToString();

                    m_neededSpace = dirInfo.DirSize;
                }
                catch (Exception ex)
                {
                    Global.HandleError(this, ex, "GetNeededDriveSpace()", "Fehler beim Ermitteln des benötigten Speicherplatzes!.");
                }
                finally
                {
                    WaitCursor.Show(false);
                }
            }
        }

        /// <summary>
        /// Returns false while the size is unmeasured or no drive is set, and leaves the label
        /// colour alone then. Otherwise the needed size must be strictly less than the free space:
        /// needing 50 MB with exactly 50 MB free gives false and red text.
        /// </summary>
        private bool CheckAvailableStorage()
        {
            if (m_neededSpace > -1 && m_storageDrive != null)
            {
                if (m_neededSpace < m_storageDrive.DriveInfo.AvailableFreeSpace)
                {
                    lStorageAvailable.ForeColor = SystemColors.ControlText;
                    return true;
                }
                lStorageAvailable.ForeColor = System.Drawing.Color.Red;
                return false;
            }
            return false;
        }

        /// <summary>
        /// Sets the explanatory text under the drive details. In restricted mode it reports whether
        /// valid data already exists on the chosen drive. In normal mode the active drive always
        /// gets the current-location message, whatever the space check said.
        /// </summary>
        private void UpdateStorageInfo(bool enoughAvailSpace,int driveIdx)
        {
            if (m_forceOnlyStorageSelection)
            {
                if (driveIdx == -1)
                {
                    lStorage_Info.ForeColor = System.Drawing.Color.Red;
                    lStorage_Info.Text = "Der Speicherort ist unbekannt. Bitte wählen Sie einen Eintrag aus der Liste. Sollten sich darauf keine Daten befinden, müssen Sie als nächstes eine Synchronisation mit der PC-Anwendung durchführen.";
                }
                else
                {
                    // Looks for data in a fixed subfolder under the selected drive's root. Only
                    // the DataCorrect bit of the result is tested.
                    string tmpDataDir = System.IO.Path.Combine(m_storageDrive.DriveInfo.RootDirectory.FullName, "rentanor\\sydaNia2");
                    CheckDataResults dataRes = App.Instance.DataMan.CheckDataAtPath(tmpDataDir);
                    if ((dataRes & CheckDataResults.DataCorrect) == CheckDataResults.DataCorrect)
                    {
                        lStorage_Info.ForeColor = System.Drawing.Color.Green;
                        lStorage_Info.Text = "Auf dem gewählten Speicher wurden Daten gefunden. Die Wahl dieses Speicherortes lädt anschließend die darauf befindlichen Daten.";
                    }
                    else
                    {
                        lStorage_Info.ForeColor = System.Drawing.Color.Red;
                        lStorage_Info.Text = "Auf dem gewählten Speicher wurden keine Daten gefunden. Wenn Sie diesen Speicherort wählen, müssen Sie als nächstes eine Synchronisation mit der PC-Anwendung durchführen.";
                    }
                }
            }
            else
            { 
                if (driveIdx == m_entryStorageIdx)
                {
                    lStorage_Info.ForeColor = SystemColors.ControlText;
                    lStorage_Info.Text = "Der gewählte Speicher ist der aktuelle Speicherort Ihrer Daten.";
                }
                else if (enoughAvailSpace)
                {
                    lStorage_Info.ForeColor = System.Drawing.Color.Green;
                    lStorage_Info.Text = "Auf dem gewählten Speicher ist noch ausreichend Platz vorhanden, um Ihre Daten vom aktuellen Speicherort dort hin zu kopieren.";
                }
                else
                {
                    lStorage_Info.ForeColor = System.Drawing.Color.Red;
                    lStorage_Info.Text = "Auf dem gewählten Speicher ist nicht genügend Platz vorhanden, um Ihre aktuellen Daten aufzunehmen.";
                }
            }
        }

        /// <summary>
        /// Attached only in LoadDialog after the text is filled, so loading the saved path doesn't
        /// mark Camera dirty. ClearDialog detaches it so handlers don't pile up over repeated
        /// showings.
        /// </summary>
        private void txtCamAppPath_TextChanged(object sender, EventArgs e)
        {
            m_mancamapppath = this.txtCamAppPath.Text;
            OptionChanged(DirtyFlag.Camera);
        }
        /// <summary>
        /// Opens the soft input panel only if the application setting asks for it.
        /// </summary>
        private void txtCamAppPath_GotFocus(object sender, EventArgs e)
        {
            if (App.Instance.AutoShowSIP)
                MobileLib.Win32.PInvoke.SipShowIM((int)MobileLib.Win32.SipShowImBitFlags.SIPF_ON);
        }
        #endregion Helper-Controls

        #region Basic-Functions

        /// <summary>
        /// Fills the drives first because both modes need them. Restricted mode jumps to the Data
        /// tab and skips the lists and camera path. Flags are reset last so nothing done while
        /// loading counts as a user change, and the apply button starts disabled.
        /// </summary>
        private void LoadDialog()
        {
            Fill_Drive_Options();

            if (m_forceOnlyStorageSelection)
                this.extabctrlOptions.SelectedIndex = (int)Tab.Data;
            else
            {
                if( Prepare_OptionLists())
                    Fill_List_Options();

                this.txtCamAppPath.Text = m_mancamapppath;
                this.txtCamAppPath.TextChanged += txtCamAppPath_TextChanged;

                this.extabctrlOptions.SelectedIndex = (int)Tab.General;
            }
            SetupButtons();
            EnableDisableFooterButton(FooterButton.Right, false);
            DirtyFlags = DirtyFlag.Clean;
        }

        /// <summary>
        /// Resets per-showing state so the same form instance can be shown again: the lists are
        /// emptied, the needed size will be measured again, and the text handler is detached.
        /// </summary>
        private void ClearDialog()
        {
            this.advList_OptGeneral.DataRows.Clear();
            this.advList_OptCustomize.DataRows.Clear();

            m_neededSpace = -1;

            lStorageAvailable.ForeColor = SystemColors.ControlText;

            txtCamAppPath.TextChanged -= txtCamAppPath_TextChanged;
        }

        /// <summary>
        /// Cleanup runs even if loading or showing throws. The result is Clean when nothing was
        /// changed or the user discarded changes, so the caller applies only the groups whose flags
        /// are set.
        /// </summary>
        public DirtyFlag ShowOptionDialog()
        {
            try
            {
                LoadDialog();
                base.ShowDialog();
            }
            finally
            {
                ClearDialog();
            }

            return DirtyFlags;
        }

        /// <summary>
        /// Setzt die Texte der Buttons entsprechend des nächsten Dialog-Schritts.
        /// </summary>
        private void SetupButtons()
        {
            // On a list tab the label offers the opposite of the selected row's checked state.
            // Elsewhere, or with no row selected, the label is empty and the left button has
            // nothing to toggle.
            Tab selIndex = (Tab)extabctrlOptions.SelectedIndex;
            if (selIndex == Tab.General && this.advList_OptGeneral.SelectedRow != null)
                LeftButtonLabel = (bool)this.advList_OptGeneral.SelectedRow[(int)OptionDataCells.Checked] ? "Deaktivieren" : "Aktivieren";
            else if (selIndex == Tab.Customize && this.advList_OptCustomize.SelectedRow != null)
                LeftButtonLabel = (bool)this.advList_OptCustomize.SelectedRow[(int)OptionDataCells.Checked] ? "Deaktivieren" : "Aktivieren";
            else
                LeftButtonLabel = string.Empty;
        }

        /// <summary>
        /// ORs in the flag so earlier changes are kept, and enables the apply button on any change.
        /// </summary>
        private void OptionChanged(DirtyFlag aDirtyFlag)
        {
            DirtyFlags |= aDirtyFlag;
            EnableDisableFooterButton(FooterButton.Right, true);
        }

        #endregion Basic-Functions

        #region Base-Events

        /// <summary>
        /// Right sets DialogResult to OK, which closes the modal form and skips the Closing prompt.
        /// Left toggles the selected row on the two list tabs and does nothing on the others.
        /// </summary>
        protected override void OnFooterButton(FooterButton button)
        {
            if (button == FooterButton.Right)
            {
                this.DialogResult = DialogResult.OK;
            }
            else if (button == FooterButton.Left)
            {
                switch ((Tab)this.extabctrlOptions.SelectedIndex)
                {
                    case Tab.General:
                        SwitchCheck(this.advList_OptGeneral, null, CheckStateChangeTypes.Toggle);
                        break;
                    case Tab.Customize:
                        SwitchCheck(this.advList_OptCustomize, null, CheckStateChangeTypes.Toggle);
                        break;
                }
            }
        }

        /// <summary>
        /// Entering the Data tab triggers the one-time size measurement. In restricted mode every
        /// other tab is refused with a message. In normal mode the target list gets focus so arrow
        /// keys and Return work right away.
        /// </summary>
        private void extabctrlOptions_SelectedIndexChanging(object sender, TabPageChangeEventArgs e)
        {
            if (e.NextTab == this.tabOptData)
                GetNeededDriveSpace();
            else if (m_forceOnlyStorageSelection)
            {
                if (e.NextTab == tabOptGeneral || e.NextTab == tabOptCustomize || e.NextTab == tabCamera)
                {
                    e.Cancel = true;
                    MsgBox.ShowMessage("Im Moment ist nur die Einstellung des Speicherortes freigeschaltet! Weitere Einstellungen können Sie nach einem erfolgreichen Start vornehmen.");
                }
            }
            else
            {
                if (e.NextTab == tabOptGeneral)
                    this.advList_OptGeneral.Focus();
                else if (e.NextTab == tabOptCustomize)
                    this.advList_OptCustomize.Focus();
            }
        }

        /// <summary>
        /// Runs after the tab has changed, so SetupButtons reads the new tab.
        /// </summary>
        private void extabctrlOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetupButtons();
        }

        #endregion Base-Events

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The order of the tab pages added here fixes the Tab enum mapping, the
        /// cell templates set the column bindings used by OptionDataCells, and the Closing handler
        /// is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.extabctrlOptions = new ExTabControl();
            this.tabOptGeneral = new System.Windows.Forms.TabPage();
            this.advList_OptGeneral = new AdvancedListEx();
            this.Preview = new RowTemplate();
            this.imageCell1 = new ImageCell();
            this.textCell1 = new TextCell();
            this.Detail = new RowTemplate();
            this.imageCell2 = new ImageCell();
            this.textCell2 = new TextCell();
            this.textCell3 = new TextCell();
            this.tabOptCustomize = new System.Windows.Forms.TabPage();
            this.advList_OptCustomize = new AdvancedListEx();
            this.rowTemplate1 = new RowTemplate();
            this.imageCell3 = new ImageCell();
            this.textCell4 = new TextCell();
            this.rowTemplate2 = new RowTemplate();
            this.imageCell4 = new ImageCell();
            this.textCell5 = new TextCell();
            this.textCell6 = new TextCell();
            this.tabOptData = new System.Windows.Forms.TabPage();
            this.lStorage_Info = new System.Windows.Forms.Label();
            this.lStorageFiles = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lStorageFolders = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.pbStorage = new Resco.Controls.ProgressBar.ProgressBar();
            this.lStorageNeeded = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lStorageAvailable = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lStorageInUse = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lStorageTotalSize = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.excboStorage = new ExComboBox();
            this.tabCamera = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCamAppPath = new System.Windows.Forms.TextBox();
            this.m_content.SuspendLayout();
            this.extabctrlOptions.SuspendLayout();
            this.tabOptGeneral.SuspendLayout();
            this.tabOptCustomize.SuspendLayout();
            this.tabOptData.SuspendLayout();
            this.tabCamera.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolbarAppTitle
            // 
            this.toolbarAppTitle.Size = new System.Drawing.Size(240, 29);
            // 
            // toolbItem_TitleMiddle
            // 
            this.toolbItem_TitleMiddle.Text = "Einstellungen";
            // 
            // toolbarFooter
            // 
            this.toolbarFooter.Location = new System.Drawing.Point(0, 292);
            this.toolbarFooter.Size = new System.Drawing.Size(240, 28);
            // 
            // toolbItem_FooterRight
            // 
            this.toolbItem_FooterRight.Text = "Übernehmen";
            // 
            // m_content
            // 
            this.m_content.Controls.Add(this.extabctrlOptions);
            this.m_content.Size = new System.Drawing.Size(240, 263);
            // 
            // extabctrlOptions
            // 
            this.extabctrlOptions.Controls.Add(this.tabOptGeneral);
            this.extabctrlOptions.Controls.Add(this.tabOptCustomize);
            this.extabctrlOptions.Controls.Add(this.tabOptData);
            this.extabctrlOptions.Controls.Add(this.tabCamera);
            this.extabctrlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extabctrlOptions.Location = new System.Drawing.Point(0, 0);
            this.extabctrlOptions.Name = "extabctrlOptions";
            this.extabctrlOptions.SelectedIndex = 0;
            this.extabctrlOptions.Size = new System.Drawing.Size(240, 263);
            this.extabctrlOptions.TabIndex = 0;
            this.extabctrlOptions.SelectedIndexChanged += new System.EventHandler(this.extabctrlOptions_SelectedIndexChanged);
            this.extabctrlOptions.SelectedIndexChanging += new ExControlEvents.TabSelChangingEventHandler(this.extabctrlOptions_SelectedIndexChanging);
            // 
            // tabOptGeneral
            // 
            this.tabOptGeneral.Controls.Add(this.advList_OptGeneral);
            this.tabOptGeneral.Location = new System.Drawing.Point(0, 0);
            this.tabOptGeneral.Name = "tabOptGeneral";
            this.tabOptGeneral.Size = new System.Drawing.Size(240, 240);
            this.tabOptGeneral.Text = "Allgemein";
            // 
            // advList_OptGeneral
            // 
            this.advList_OptGeneral.BackColor = System.Drawing.SystemColors.Window;
            this.advList_OptGeneral.DataRows.Clear();
            this.advList_OptGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advList_OptGeneral.DoubleBuffered = false;
            this.advList_OptGeneral.Location = new System.Drawing.Point(0, 0);
            this.advList_OptGeneral.Name = "advList_OptGeneral";
            this.advList_OptGeneral.ScrollbarWidth = 10;
            this.advList_OptGeneral.SelectedTemplateIndex = 1;
            this.advList_OptGeneral.ShowScrollbar = false;
            this.advList_OptGeneral.Size = new System.Drawing.Size(240, 240);
            this.advList_OptGeneral.TabIndex = 0;
            this.advList_OptGeneral.Templates.Add(this.Preview);
            this.advList_OptGeneral.Templates.Add(this.Detail);
            this.advList_OptGeneral.ToolTipType = (Resco.Controls.AdvancedList.ToolTipType)1;
            this.advList_OptGeneral.TouchScrolling = true;
            this.advList_OptGeneral.RowSelect += new RowEventHandler(this.advLists_RowSelect);
            this.advList_OptGeneral.MouseDown += new System.Windows.Forms.MouseEventHandler(this.advLists_MouseDown);
            this.advList_OptGeneral.KeyDown += new System.Windows.Forms.KeyEventHandler(this.advLists_KeyDown);
            // 
            // Preview
            // 
            this.Preview.CellTemplates.Add(this.imageCell1);
            this.Preview.CellTemplates.Add(this.textCell1);
            this.Preview.Height = 40;
            this.Preview.Name = "Preview";
            // 
            // imageCell1
            // 
            this.imageCell1.Alignment = (Resco.Controls.AdvancedList.Alignment)0;
            this.imageCell1.CellSource.ColumnIndex = 1;
            this.imageCell1.DesignName = "imageCell1";
            this.imageCell1.Location = new System.Drawing.Point(0, 0);
            this.imageCell1.Name = "Check";
            this.imageCell1.Size = new System.Drawing.Size(30, 40);
            // 
            // textCell1
            // 
            this.textCell1.Alignment = (Resco.Controls.AdvancedList.Alignment)2;
            this.textCell1.CellSource.ColumnIndex = 2;
            this.textCell1.DesignName = "textCell1";
            this.textCell1.Location = new System.Drawing.Point(32, 0);
            this.textCell1.Name = "Description";
            this.textCell1.Size = new System.Drawing.Size(-1, 40);
            this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // Detail
            // 
            this.Detail.BackColor = System.Drawing.Color.Lavender;
            this.Detail.CellTemplates.Add(this.imageCell2);
            this.Detail.CellTemplates.Add(this.textCell2);
            this.Detail.CellTemplates.Add(this.textCell3);
            this.Detail.Height = 56;
            this.Detail.Name = "Detail";
            // 
            // imageCell2
            // 
            this.imageCell2.Alignment = (Resco.Controls.AdvancedList.Alignment)0;
            this.imageCell2.AutoHeight = true;
            this.imageCell2.AutoTransparent = true;
            this.imageCell2.CellSource.ColumnIndex = 1;
            this.imageCell2.DesignName = "imageCell2";
            this.imageCell2.Location = new System.Drawing.Point(0, 0);
            this.imageCell2.Name = "Check";
            this.imageCell2.Size = new System.Drawing.Size(30, 56);
            // 
            // textCell2
            // 
            this.textCell2.Alignment = (Resco.Controls.AdvancedList.Alignment)2;
            this.textCell2.CellSource.ColumnIndex = 2;
            this.textCell2.DesignName = "textCell2";
            this.textCell2.Location = new System.Drawing.Point(32, 0);
            this.textCell2.Name = "Description";
            this.textCell2.Size = new System.Drawing.Size(-1, 30);
            this.textCell2.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell3
            // 
            this.textCell3.AutoHeight = true;
            this.textCell3.CellSource.ColumnIndex = 3;
            this.textCell3.DesignName = "textCell3";
            this.textCell3.Location = new System.Drawing.Point(32, 30);
            this.textCell3.Name = "DescriptionDetail";
            this.textCell3.Size = new System.Drawing.Size(-1, 26);
            // 
            // tabOptCustomize
            // 
            this.tabOptCustomize.Controls.Add(this.advList_OptCustomize);
            this.tabOptCustomize.Location = new System.Drawing.Point(0, 0);
            this.tabOptCustomize.Name = "tabOptCustomize";
            this.tabOptCustomize.Size = new System.Drawing.Size(192, 74);
            this.tabOptCustomize.Text = "Anpassen";
            // 
            // advList_OptCustomize
            // 
            this.advList_OptCustomize.BackColor = System.Drawing.SystemColors.Window;
            this.advList_OptCustomize.DataRows.Clear();
            this.advList_OptCustomize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advList_OptCustomize.DoubleBuffered = false;
            this.advList_OptCustomize.Location = new System.Drawing.Point(0, 0);
            this.advList_OptCustomize.Name = "advList_OptCustomize";
            this.advList_OptCustomize.ScrollbarWidth = 10;
            this.advList_OptCustomize.SelectedTemplateIndex = 1;
            this.advList_OptCustomize.ShowScrollbar = false;
            this.advList_OptCustomize.Size = new System.Drawing.Size(192, 74);
            this.advList_OptCustomize.TabIndex = 0;
            this.advList_OptCustomize.Templates.Add(this.rowTemplate1);
            this.advList_OptCustomize.Templates.Add(this.rowTemplate2);
            this.advList_OptCustomize.ToolTipType = (Resco.Controls.AdvancedList.ToolTipType)1;
            this.advList_OptCustomize.TouchScrolling = true;
            this.advList_OptCustomize.RowSelect += new RowEventHandler(this.advLists_RowSelect);
            this.advList_OptCustomize.MouseDown += new System.Windows.Forms.MouseEventHandler(this.advLists_MouseDown);
            this.advList_OptCustomize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.advLists_KeyDown);
            // 
            // rowTemplate1
            // 
            this.rowTemplate1.CellTemplates.Add(this.imageCell3);
            this.rowTemplate1.CellTemplates.Add(this.textCell4);
            this.rowTemplate1.Height = 40;
            this.rowTemplate1.Name = "rowTemplate1";
            // 
            // imageCell3
            // 
            this.imageCell3.Alignment = (Resco.Controls.AdvancedList.Alignment)0;
            this.imageCell3.CellSource.ColumnIndex = 1;
            this.imageCell3.DesignName = "imageCell3";
            this.imageCell3.Location = new System.Drawing.Point(0, 0);
            this.imageCell3.Name = "Check";
            this.imageCell3.Size = new System.Drawing.Size(30, 40);
            // 
            // textCell4
            // 
            this.textCell4.Alignment = (Resco.Controls.AdvancedList.Alignment)2;
            this.textCell4.CellSource.ColumnIndex = 2;
            this.textCell4.DesignName = "textCell4";
            this.textCell4.Location = new System.Drawing.Point(32, 0);
            this.textCell4.Name = "Description";
            this.textCell4.Size = new System.Drawing.Size(-1, 40);
            this.textCell4.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // rowTemplate2
            // 
            this.rowTemplate2.BackColor = System.Drawing.Color.Lavender;
            this.rowTemplate2.CellTemplates.Add(this.imageCell4);
            this.rowTemplate2.CellTemplates.Add(this.textCell5);
            this.rowTemplate2.CellTemplates.Add(this.textCell6);
            this.rowTemplate2.Height = 56;
            this.rowTemplate2.Name = "rowTemplate2";
            // 
            // imageCell4
            // 
            this.imageCell4.Alignment = (Resco.Controls.AdvancedList.Alignment)0;
            this.imageCell4.AutoHeight = true;
            this.imageCell4.AutoTransparent = true;
            this.imageCell4.CellSource.ColumnIndex = 1;
            this.imageCell4.DesignName = "imageCell4";
            this.imageCell4.Location = new System.Drawing.Point(0, 0);
            this.imageCell4.Name = "Check";
            this.imageCell4.Size = new System.Drawing.Size(30, 56);
            // 
            // textCell5
            // 
            this.textCell5.Alignment = (Resco.Controls.AdvancedList.Alignment)2;
            this.textCell5.CellSource.ColumnIndex = 2;
            this.textCell5.DesignName = "textCell5";
            this.textCell5.Location = new System.Drawing.Point(32, 0);
            this.textCell5.Name = "Description";
            this.textCell5.Size = new System.Drawing.Size(-1, 30);
            this.textCell5.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell6
            // 
            this.textCell6.AutoHeight = true;
            this.textCell6.CellSource.ColumnIndex = 3;
            this.textCell6.DesignName = "textCell6";
            this.textCell6.Location = new System.Drawing.Point(32, 30);
            this.textCell6.Name = "DescriptionDetail";
            this.textCell6.Size = new System.Drawing.Size(-1, 26);
            // 
            // tabOptData
            // 
            this.tabOptData.Controls.Add(this.lStorage_Info);
            this.tabOptData.Controls.Add(this.lStorageFiles);
            this.tabOptData.Controls.Add(this.label9);
            this.tabOptData.Controls.Add(this.lStorageFolders);
            this.tabOptData.Controls.Add(this.label6);
            this.tabOptData.Controls.Add(this.pbStorage);
            this.tabOptData.Controls.Add(this.lStorageNeeded);
            this.tabOptData.Controls.Add(this.label4);
            this.tabOptData.Controls.Add(this.lStorageAvailable);
            this.tabOptData.Controls.Add(this.label7);
            this.tabOptData.Controls.Add(this.lStorageInUse);
            this.tabOptData.Controls.Add(this.label5);
            this.tabOptData.Controls.Add(this.lStorageTotalSize);
            this.tabOptData.Controls.Add(this.label2);
            this.tabOptData.Controls.Add(this.label1);
            this.tabOptData.Controls.Add(this.excboStorage);
            this.tabOptData.Location = new System.Drawing.Point(0, 0);
            this.tabOptData.Name = "tabOptData";
            this.tabOptData.Size = new System.Drawing.Size(192, 74);
            this.tabOptData.Text = "Daten";
            // 
            // lStorage_Info
            // 
            this.lStorage_Info.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lStorage_Info.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lStorage_Info.Location = new System.Drawing.Point(7, 162);
            this.lStorage_Info.Name = "lStorage_Info";
            this.lStorage_Info.Size = new System.Drawing.Size(178, 65);
            // 
            // lStorageFiles
            // 
            this.lStorageFiles.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.lStorageFiles.Location = new System.Drawing.Point(134, 146);
            this.lStorageFiles.Name = "lStorageFiles";
            this.lStorageFiles.Size = new System.Drawing.Size(82, 16);
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.label9.Location = new System.Drawing.Point(7, 146);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(128, 16);
            this.label9.Text = "Dateien:";
            // 
            // lStorageFolders
            // 
            this.lStorageFolders.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.lStorageFolders.Location = new System.Drawing.Point(134, 130);
            this.lStorageFolders.Name = "lStorageFolders";
            this.lStorageFolders.Size = new System.Drawing.Size(82, 16);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.label6.Location = new System.Drawing.Point(7, 130);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(128, 16);
            this.label6.Text = "Ordner:";
            // 
            // pbStorage
            // 
            this.pbStorage.BackgroundGradientColor = new Resco.Controls.ProgressBar.GradientColor(System.Drawing.Color.Silver, System.Drawing.Color.WhiteSmoke, System.Drawing.Color.Transparent, System.Drawing.Color.Silver, 50, 50, (Resco.Controls.ProgressBar.FillDirection)1);
            this.pbStorage.BarFillStyle = (Resco.Controls.ProgressBar.ProgressBarBarFillStyle)1;
            this.pbStorage.BarGradientColor = new Resco.Controls.ProgressBar.GradientColor(System.Drawing.Color.Green, System.Drawing.Color.Yellow, System.Drawing.Color.Orange, System.Drawing.Color.Red, 75, 90, (Resco.Controls.ProgressBar.FillDirection)0);
            this.pbStorage.BorderColor = System.Drawing.SystemColors.Control;
            this.pbStorage.BorderStyle = (Resco.Controls.ProgressBar.ProgressBarBorderStyle)2;
            this.pbStorage.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.pbStorage.Location = new System.Drawing.Point(7, 82);
            this.pbStorage.Name = "pbStorage";
            this.pbStorage.ShowText = true;
            this.pbStorage.Size = new System.Drawing.Size(226, 20);
            this.pbStorage.TabIndex = 10;
            this.pbStorage.Text = "0%";
            // 
            // lStorageNeeded
            // 
            this.lStorageNeeded.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.lStorageNeeded.Location = new System.Drawing.Point(134, 114);
            this.lStorageNeeded.Name = "lStorageNeeded";
            this.lStorageNeeded.Size = new System.Drawing.Size(82, 16);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(7, 114);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(165, 16);
            this.label4.Text = "Benötigter Speicherplatz:";
            // 
            // lStorageAvailable
            // 
            this.lStorageAvailable.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.lStorageAvailable.Location = new System.Drawing.Point(160, 60);
            this.lStorageAvailable.Name = "lStorageAvailable";
            this.lStorageAvailable.Size = new System.Drawing.Size(72, 16);
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.label7.Location = new System.Drawing.Point(134, 60);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(26, 16);
            this.label7.Text = "Frei:";
            // 
            // lStorageInUse
            // 
            this.lStorageInUse.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.lStorageInUse.Location = new System.Drawing.Point(46, 60);
            this.lStorageInUse.Name = "lStorageInUse";
            this.lStorageInUse.Size = new System.Drawing.Size(82, 16);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(7, 60);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(39, 16);
            this.label5.Text = "Belegt:";
            // 
            // lStorageTotalSize
            // 
            this.lStorageTotalSize.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.lStorageTotalSize.Location = new System.Drawing.Point(109, 39);
            this.lStorageTotalSize.Name = "lStorageTotalSize";
            this.lStorageTotalSize.Size = new System.Drawing.Size(124, 16);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(7, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.Text = "Gesamt-Speicher:";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(7, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 20);
            this.label1.Text = "Speichern in:";
            // 
            // excboStorage
            // 
            this.excboStorage.AutoDropDownWidth = false;
            this.excboStorage.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.excboStorage.Location = new System.Drawing.Point(83, 5);
            this.excboStorage.Name = "excboStorage";
            this.excboStorage.Size = new System.Drawing.Size(150, 20);
            this.excboStorage.TabIndex = 0;
            this.excboStorage.SelectionChangeCommitted += new System.EventHandler(this.excboStorage_SelectionChangeCommitted);
            // 
            // tabCamera
            // 
            this.tabCamera.Controls.Add(this.label3);
            this.tabCamera.Controls.Add(this.txtCamAppPath);
            this.tabCamera.Location = new System.Drawing.Point(0, 0);
            this.tabCamera.Name = "tabCamera";
            this.tabCamera.Size = new System.Drawing.Size(192, 74);
            this.tabCamera.Text = "Kamera";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(7, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(178, 69);
            this.label3.Text = "Sie können hier ein alternatives Kamera-Programm festlegen.\r\nGeben Sie dazu den kompletten Pfad zum Programm an. (Bsp. \"Windows\\Camera.exe\")";
            // 
            // txtCamAppPath
            // 
            this.txtCamAppPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCamAppPath.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtCamAppPath.Location = new System.Drawing.Point(7, 15);
            this.txtCamAppPath.Name = "txtCamAppPath";
            this.txtCamAppPath.Size = new System.Drawing.Size(182, 19);
            this.txtCamAppPath.TabIndex = 1;
            this.txtCamAppPath.WordWrap = false;
            this.txtCamAppPath.GotFocus += new System.EventHandler(this.txtCamAppPath_GotFocus);
            // 
            // frmOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Caption = "Einstellungen";
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "frmOptions";
            this.RightButtonLabel = "Übernehmen";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmOptions_Closing);
            this.m_content.ResumeLayout(false);
            this.extabctrlOptions.ResumeLayout(false);
            this.tabOptGeneral.ResumeLayout(false);
            this.tabOptCustomize.ResumeLayout(false);
            this.tabOptData.ResumeLayout(false);
            this.tabCamera.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private AdvancedListEx advList_OptGeneral;
        private ExTabControl extabctrlOptions;
        private System.Windows.Forms.TabPage tabOptGeneral;
        private System.Windows.Forms.TabPage tabOptCustomize;
        private AdvancedListEx advList_OptCustomize;
        private System.Windows.Forms.TabPage tabOptData;
        private System.Windows.Forms.Label label1;
        private ExComboBox excboStorage;
        private System.Windows.Forms.Label lStorageTotalSize;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lStorageAvailable;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lStorageInUse;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TabPage tabCamera;
        private System.Windows.Forms.TextBox txtCamAppPath;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lStorageNeeded;
        private System.Windows.Forms.Label label4;
        private Resco.Controls.ProgressBar.ProgressBar pbStorage;
        private System.Windows.Forms.Label lStorageFiles;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lStorageFolders;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lStorage_Info;
        /// <summary>
        /// Preview and Detail, like rowTemplate1 and rowTemplate2, are templates 0 and 1 of their
        /// lists. Prepare_OptionLists replaces the first cell of each at run time.
        /// </summary>
        private RowTemplate Preview;
        private ImageCell imageCell1;
        private TextCell textCell1;
        private RowTemplate Detail;
        private ImageCell imageCell2;
        private TextCell textCell2;
        private TextCell textCell3;
        private RowTemplate rowTemplate1;
        private ImageCell imageCell3;
        private TextCell textCell4;
        private RowTemplate rowTemplate2;
        private ImageCell imageCell4;
        private TextCell textCell5;
        private TextCell textCell6;

        #endregion
    }
}
