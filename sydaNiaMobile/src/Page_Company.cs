/*
 * Shows the companies assigned to the current project as a touch list and lets the user record,
 * for each company, an instruct state and how many employees of each employer are on site.
 * Load_ProtocolProcesses loads project or protocol data through App.Instance.DataMan. It rebuilds
 * the list with Build_CompanyList only when the load ID changes, or when a forced update is
 * pending while the on-site filter is on. Each row keeps its project-process ID in slot 0, and
 * selecting a row turns that ID into the address ID held in App.Instance.CurrentMediaOwnerInfo.
 * Contact lookups find the project process by the active row's position in the filtered company
 * list, so rows must stay in that list's order. Pressing the first two cells opens the employee
 * dialog, whose result is written to every process at the company's address and then saved through
 * the parent page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using Resco.Controls.AdvancedList;

using sydaNia.MobileLib;
using sydaNia.MobileLib.RescoEx;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.Controls;

namespace sydaNia.Mobile
{
    /// <summary>
    /// Implements IInstructState because InitCompanyList passes this page to each
    /// InstructStateTextCell it creates; I_GetInstructStateItem turns a state ID string into a
    /// master-data item.
    /// </summary>
    public class Page_Company : UserControl, IInstructState
    {
        // --------------------------------------------------------------------------------------
        #region class-members and properties

        private enum ProcessDataCells : int
        {
            /// <summary>
            /// Each value is both the index into a row's data slots and the CellSource.ColumnIndex
            /// used by the cell templates in InitializeComponent, so EmployeeTotal is column 1 and
            /// Secondary is column 6. Build_CompanyList passes 7 to every Row, one for each value
            /// here, so reordering or adding values shifts every template column.
            /// </summary>
            ID = 0,
            EmployeeTotal,
            /// <summary>
            /// Slot 2 holds the raw instruct-state ID. In every template the cell showing it sits
            /// at cell index 1, and InitCompanyList replaces that cell with an
            /// InstructStateTextCell.
            /// </summary>
            InstructState,
            Primary,
            Process,
            /// <summary>
            /// ContactName and Secondary are filled only when the company has them, and which of
            /// the two are present decides the template pair a row uses.
            /// </summary>
            ContactName,
            Secondary,
        }
        /// <summary>
        /// Set only by the parameterized constructor. While it is null, ShowEmployeeForm,
        /// ShowSelectedContactInfo, ShowSelectedProcessInfo and ShowCompaniesOnSiteCountInfo do
        /// nothing.
        /// </summary>
        private readonly IPageControl m_parent = null;
        /// <summary>
        /// Load ID of the data the list was last built from; Load_ProtocolProcesses compares
        /// against it to skip a rebuild when the same data is loaded again. It starts as null, so
        /// the first load rebuilds unless the new load ID is null too.
        /// </summary>
        private string m_curLoadID = null;
        /// <summary>
        /// True between a MouseDown on a content cell and the next MouseUp. RowSelect opens contact
        /// info only while it is set, so selection changes made without a press on the list only
        /// update the media-owner ID.
        /// </summary>
        private bool m_touchSelection = false;
        /// <summary>
        /// When true, GetAllProjectCompanies returns only the on-site subset. Every lookup by row
        /// position must pass this same flag, or positions no longer match the rows.
        /// </summary>
        private bool m_OnSiteFilter = false;

        /// <summary>
        /// Created on the first UpdateOnSiteFilterState call and reused afterwards, so toggling the
        /// filter only changes its text.
        /// </summary>
        private EmptyListHandler curEmptyListHandler = null;

        #endregion
        // --------------------------------------------------------------------------------------
        #region standard handling (new, dispose...)

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose call, not when the
            // finalizer runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);

        }
        // --------------------------------------------------------------------------------------

        public Page_Company()
        {
            InitializeComponent();
            // Sets the button image and empty-list text for the initial filter state, even when
            // the page is built without a parent.
            UpdateOnSiteFilterState();
        }

        /// <summary>
        /// The constructor for a working page. It first runs the parameterless constructor (layout
        /// and filter state), then binds the arrow images and the instruct-state cells. A failure
        /// is reported through Global.HandleError instead of being thrown, and the wait cursor is
        /// hidden either way.
        /// </summary>
        public Page_Company(IPageControl aParent)
            : this()
        {
            m_parent = aParent;
            try
            {
                InitImageButtons();
                InitCompanyList();
            }
            catch (Exception ex)
            {
                Global.HandleError(this, ex, "Page_Company_Init", "Fehler beim Laden der Company-Page!");
            }
            finally
            {
                WaitCursor.Show(false);
            }
        }
        #endregion
        // --------------------------------------------------------------------------------------
        #region eventhandler AdvListEx

        private void advListEx_Company_RowSelect(object sender, RowEventArgs e)
        {
            // Muss vor dem ShowSelectedContactInfo passieren, da es dort für die Selektierung gebraucht wird!
            SetMediaOwnerID(e.DataRow.StringData[(int)ProcessDataCells.ID]);

            //Gebrauch von DoEvents gemäß http://support.microsoft.com/kb/316877/en-us
            Application.DoEvents();
            // Contact info opens only for a row picked by pressing a content cell (see MouseDown);
            // the media-owner ID above is updated for every selection.
            if (m_touchSelection)
            {
                ShowSelectedContactInfo(AddressIDTypes.AddressID);
            }
        }

        /// <summary>
        /// Cells 0 and 1 (employee total and instruct state) are handled in MouseDown, which opens
        /// the employee dialog, so a click opens contact info only for cells from index 2 on: name,
        /// contact, process and arrow.
        /// </summary>
        private void advListEx_Company_CellClick(object sender, CellEventArgs e)
        {
            if (e.CellIndex > 1)
            {
                ShowSelectedContactInfo(AddressIDTypes.AddressID);
            }
        }

        /// <summary>
        /// Hit-tests the press position. On cell 0 or 1 it makes the pressed row active before
        /// calling ShowEmployeeForm, which reads SelectedRow. A press on any other cell sets
        /// m_touchSelection for the RowSelect that follows.
        /// </summary>
        private void advListEx_Company_MouseDown(object sender, MouseEventArgs e)
        {
            Point p = new Point(e.X, e.Y);
            CellEventArgs ev = advListEx_Company.GetCellAtPoint(p);
            // A press outside every cell, such as the empty area below the last row, gives null
            // and is ignored.
            if (ev != null)
            {
                switch (ev.CellIndex)
                {
                    case 0: // die Mitarbeiter-Zahl
                    case 1: // das ImageInWin...
                        advListEx_Company.ActiveRowIndex = ev.RowIndex;
                        ShowEmployeeForm();
                        break;
                    default:
                        m_touchSelection = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Clears the flag on release, so a later selection made without a press does not open
        /// contact info.
        /// </summary>
        private void advListEx_Company_MouseUp(object sender, MouseEventArgs e)
        {
            m_touchSelection = false;
        }

        #endregion
        // --------------------------------------------------------------------------------------
        #region eventhandler ExImageButton

        private void exibtnOnSite_Click(object sender, EventArgs e)
        {
            // Toggling rebuilds the list from the newly filtered set, which also clears the
            // media-owner ID, and then updates the button image and empty-list text to match.
            // m_curLoadID is left unchanged.
            m_OnSiteFilter = !m_OnSiteFilter;
            Build_CompanyList();
            UpdateOnSiteFilterState();
        }
        #endregion
        // --------------------------------------------------------------------------------------
        #region InitControls

        private void InitImageButtons()
        {
            try
            {
                // Only the pressed image is set here; the released image depends on the filter and
                // is set in UpdateOnSiteFilterState.
                exibtnOnSite.ImageButtonDown = ImageFactory.GetImage("tb_btnborder_pressed.png", true);
            }
            catch (Exception ex)
            {
                Global.HandleError(this, ex, "InitImageButtons()", "Fehler beim Initialisieren von Control-Elementen!");
            }
        }

        #endregion
        // --------------------------------------------------------------------------------------
        #region public functions ==> refresh for selected row

        public void Load_ProtocolProcesses(bool isNewProt)
        {
            try
            {
                string loadID;
                if (isNewProt)
                {
                    //diese Reihenfolge erst laden und dann loadID holen, ist wichtig!
                    if (!App.Instance.DataMan.LoadProjectProcessesOfCurProject(false))
                    {
                        // When loading fails, the list and the media-owner ID are cleared so no
                        // rows from earlier data stay selectable, and the last error is shown as a
                        // warning.
                        ResetIfError();
                        MsgBox.ShowWarning(App.Instance.LastError);
                        return;
                    }
                    loadID = App.Instance.DataMan.CurrentProtocolID;
                }
                else
                {
                    // For an existing protocol, its process details are loaded by the current
                    // protocol ID, and the load ID is the one the protocol collection records for
                    // that load.
                    if (!App.Instance.DataMan.LoadProtocolDetailDataByID(false, App.Instance.DataMan.CurrentProtocolID,
                                                                         BusinessItemTypes.ProtocolProcess, true))
                    {
                        ResetIfError();
                        MsgBox.ShowWarning(App.Instance.LastError);
                        return;
                    }
                    loadID = App.Instance.DataMan.Protocols.CurProtocolProcessLoadID;
                }

                // ForceUpdate triggers a rebuild only while the on-site filter is on. For example,
                // with the same load ID, the filter off and ForceUpdate true, nothing is rebuilt
                // and the flag stays set until a later rebuild clears it.
                bool forceUpdate = m_OnSiteFilter && App.Instance.DataMan.ProjectProcesses.ForceUpdate;
                if (m_curLoadID != loadID || forceUpdate)
                {
                    // alte Liste löschen und neue aufbauen
                    Build_CompanyList();
                    // Build_CompanyList catches its own errors, so the load ID is recorded even if
                    // building stopped partway.
                    m_curLoadID = loadID;
                    App.Instance.DataMan.ProjectProcesses.ForceUpdate = false;
                }
                // Wenn eine Zeile markiert ist, hier direkt prüfen und eventl Abhängigkeiten aufrufen...
                else if (advListEx_Company.SelectedRow != null)
                {
                    // When nothing is rebuilt, the media-owner ID is refreshed from the row that
                    // is still selected (slot 0 holds the ID), or cleared when no row is selected.
                    SetMediaOwnerID(advListEx_Company.SelectedRow.StringData[0]);
                }
                else
                {
                    SetMediaOwnerID(null);
                }
            }
            catch (Exception ex)
            {
                Global.HandleError(this, ex, "Load_ProtocolProcesses()", "Fehler beim Laden von Daten.");
            }
        }
        #endregion
        // --------------------------------------------------------------------------------------
        #region private functions

        private void InitCompanyList()
        {

            // The arrow image cell is the last cell of each template: index 4 in pair 0/1, index 5
            // in pairs 2/3 and 4/5, and index 6 in the four-line pair 6/7. These indices must
            // follow any change to the template layout in InitializeComponent.
            ImageList arrows = Global.GetArrowImageList();
            ((ImageCell)advListEx_Company.Templates[0][4]).ImageList = arrows;
            ((ImageCell)advListEx_Company.Templates[1][4]).ImageList = arrows;

            ((ImageCell)advListEx_Company.Templates[2][5]).ImageList = arrows;
            ((ImageCell)advListEx_Company.Templates[3][5]).ImageList = arrows;
            ((ImageCell)advListEx_Company.Templates[4][5]).ImageList = arrows;
            ((ImageCell)advListEx_Company.Templates[5][5]).ImageList = arrows;

            ((ImageCell)advListEx_Company.Templates[6][6]).ImageList = arrows;
            ((ImageCell)advListEx_Company.Templates[7][6]).ImageList = arrows;

            // Cell 1 of each template shows the instruct state. It is replaced by an
            // InstructStateTextCell built from the designer cell and given this page, with
            // DrawShortDescription on. Each of the eight templates (four preview/selected pairs)
            // gets its own instance.
            advListEx_Company.Templates[0][1] =
            new InstructStateTextCell(this, (TextCell)advListEx_Company.Templates[0][1])
            {
                DrawShortDescription = true
            };

            advListEx_Company.Templates[1][1] =
            new InstructStateTextCell(this, (TextCell)advListEx_Company.Templates[1][1])
            {
                DrawShortDescription = true
            };

            advListEx_Company.Templates[2][1] =
            new InstructStateTextCell(this, (TextCell)advListEx_Company.Templates[2][1])
            {
                DrawShortDescription = true
            };

            advListEx_Company.Templates[3][1] =
            new InstructStateTextCell(this, (TextCell)advListEx_Company.Templates[3][1])
            {
                DrawShortDescription = true
            };

            advListEx_Company.Templates[4][1] =
            new InstructStateTextCell(this, (TextCell)advListEx_Company.Templates[4][1])
            {
                DrawShortDescription = true
            };

            advListEx_Company.Templates[5][1] =
            new InstructStateTextCell(this, (TextCell)advListEx_Company.Templates[5][1])
            {
                DrawShortDescription = true
            };

            advListEx_Company.Templates[6][1] =
            new InstructStateTextCell(this, (TextCell)advListEx_Company.Templates[6][1])
            {
                DrawShortDescription = true
            };

            // The last pair, 6/7, is the four-line layout that shows both the secondary line and
            // the contact line.
            advListEx_Company.Templates[7][1] =
            new InstructStateTextCell(this, (TextCell)advListEx_Company.Templates[7][1])
            {
                DrawShortDescription = true
            };
        }

        /// <summary>
        /// Rebuilds every row between BeginUpdate and EndUpdate, with EndUpdate in finally so the
        /// list is not left suspended after an error. For each company the displayed data come from
        /// its protocol process when there is one. Otherwise they come from the project process,
        /// and the row then shows 0 employees and no instruct state.
        /// </summary>
        private void Build_CompanyList()
        {
            advListEx_Company.BeginUpdate();
            try
            {
                // The media-owner ID of the old selection is cleared first, because the rows it
                // pointed to are about to be removed.
                SetMediaOwnerID(null);
                advListEx_Company.DataRows.Clear();

                string aN, cN, aP;
                string instrST = null;
                int employeesTotal;

                // Rows are added in the order of this list under the current filter;
                // GetSelectedContactID depends on getting the same list in the same order.
                foreach (ProjectProcessItem pjP in App.Instance.DataMan.ProjectProcesses.GetAllProjectCompanies(m_OnSiteFilter))
                {
                    // Reset for each company so values from the previous iteration never carry
                    // over.
                    instrST = null;
                    employeesTotal = 0;

                    ProtocolProcessItem prP = App.Instance.DataMan.Protocols.GetProtocolProcessByPJPID(pjP.ID);
                    if (prP == null)
                    {
                        aN = pjP.AddressName;
                        cN = pjP.ContactName;
                        aP = pjP.AddressPerson;
                    }
                    else
                    {
                        aN = prP.AddressName;
                        cN = prP.ContactName;
                        aP = prP.AddressPerson;
                        instrST = prP.InstructState;
                        // A zero or negative total stays at 0.
                        if (prP.EmployeeTotal > 0)
                            employeesTotal = prP.EmployeeTotal;
                    }

                    Row r;
                    bool hasCN = !string.IsNullOrEmpty(cN);
                    bool hasAP = !string.IsNullOrEmpty(aP);
                    // The template pair depends on which optional lines exist: contact name and
                    // address person gives 6/7, only a contact name gives 2/3, only an address
                    // person gives 4/5, and neither gives 0/1. For example, a non-empty cN with an
                    // empty aP gives hasCN true and hasAP false, so the row is Row(2, 3, 7) and
                    // slot 5 is its only optional slot filled.
                    if (hasCN)
                    {
                        if (hasAP)
                        {
                            r = new Row(6, 7, 7);

                            SetRowData(r, new RowDataAction((int)ProcessDataCells.ContactName, cN));
                            SetRowData(r, new RowDataAction((int)ProcessDataCells.Secondary, aP));
                        }
                        else
                        {
                            r = new Row(2, 3, 7);

                            SetRowData(r, new RowDataAction((int)ProcessDataCells.ContactName, cN));
                        }
                    }
                    else if (hasAP)
                    {
                        r = new Row(4, 5, 7);

                        SetRowData(r, new RowDataAction((int)ProcessDataCells.Secondary, aP));
                    }
                    else
                    {
                        r = new Row(0, 1, 7);
                    }

                    // These five slots are set for every row whatever its template; ContactName
                    // and Secondary stay unset when the company lacks them.
                    SetRowData(r, new RowDataAction((int)ProcessDataCells.ID, pjP.ID));
                    SetRowData(r, new RowDataAction((int)ProcessDataCells.Process, pjP.Process));
                    SetRowData(r, new RowDataAction((int)ProcessDataCells.Primary, aN));
                    SetRowData(r, new RowDataAction((int)ProcessDataCells.EmployeeTotal, employeesTotal));
                    SetRowData(r, new RowDataAction((int)ProcessDataCells.InstructState, instrST));

                    advListEx_Company.DataRows.Add(r);
                }
            }
            catch (Exception e)
            {
                Global.HandleError(this, e, "Build_CompanyList()", "Fehler beim Laden der Firmen-Liste.");
            }
            finally
            {
                advListEx_Company.EndUpdate();
            }
        }

        /// <summary>
        /// Writes one value into the row slot named by the action's cell index; the row must have
        /// been created with enough slots, which is 7 here.
        /// </summary>
        private void SetRowData(Row aRow, RowDataAction aRowDataAction)
        {
            aRow[(int)aRowDataAction.CellIndex] = aRowDataAction.CellData;
        }

        /// <summary>
        /// Makes a row active and scrolls it into view. Index 0, a negative index and an index past
        /// the end all select the first row, the only branch that passes true to EnsureVisible. For
        /// example, with 5 rows, 7 selects row 0 and 3 selects row 3. With no rows, only the
        /// media-owner ID is cleared.
        /// </summary>
        private void SelectRow(int anIndex)
        {
            if (advListEx_Company.DataRows.Count > 0)
            {
                if (anIndex <= 0 || anIndex >= advListEx_Company.DataRows.Count)
                {
                    advListEx_Company.ActiveRowIndex = 0;
                    advListEx_Company.EnsureVisible(0, true);	// Scrollt in die erste Zeile wenn noch nicht sichtbar...
                }
                else
                {
                    advListEx_Company.ActiveRowIndex = anIndex;
                    advListEx_Company.EnsureVisible(anIndex);
                }
                advListEx_Company.Focus();
            }
            else
            {
                App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;
            }
        }

        /// <summary>
        /// Linear search on slot 0. It selects the first row whose ID matches and returns true;
        /// when none matches it returns false and leaves the selection unchanged.
        /// </summary>
        public bool SelectRowByID(string aRowID)
        {
            for (int i = 0; i < advListEx_Company.DataRows.Count; i++)
            {
                if (advListEx_Company.DataRows[i].StringData[(int)ProcessDataCells.ID] == aRowID)
                {
                    SelectRow(i);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the first company at the given address under the current filter and selects its
        /// row by ID. Returns false when no company has that address, when its ID is null or empty,
        /// or when no row carries that ID, for example before the list has been rebuilt.
        /// </summary>
        public bool SelectRowByAddressID(string aAdrID)
        {
            string rowID = null;
            foreach (ProjectProcessItem pjP in App.Instance.DataMan.ProjectProcesses.GetAllProjectCompanies(m_OnSiteFilter))
            {
                if (pjP.Address_ID == aAdrID)
                {
                    rowID = pjP.ID;
                    break;
                }
            }
            if (!string.IsNullOrEmpty(rowID) && SelectRowByID(rowID))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Moves the row's instruct state one step, with the direction given by driftmode through
        /// DataMan.GetNextStatus, and applies the new state to every project process at the same
        /// address. Does nothing when the current protocol is not editable; a null row means the
        /// active row.
        /// </summary>
        private void SetNextInstructStateOfCurProcessItem(Row aRow, DriftMode driftmode)
        {
            if (!App.Instance.DataMan.CurrentProtocolIsEditable)
                return;
            try
            {
                if (aRow == null)
                    aRow = advListEx_Company.DataRows[advListEx_Company.ActiveRowIndex];

                ProjectProcessItem pjP = App.Instance.DataMan.ProjectProcesses.GetProjectProcessByID(aRow.StringData[(int)ProcessDataCells.ID]);
                if (pjP != null)
                {
                    List<ProjectProcessItem> allAddressPJPs = App.Instance.DataMan.ProjectProcesses
                    .GetAllProjectProcessesByAddressID(pjP.Address_ID);

                    if (allAddressPJPs != null)
                    {
                        DateTime dt = DateTime.Now;
                        string nextStatus;
                        // The next status is derived from the state of the row's own process; an
                        // empty result means the state is cleared.
                        App.Instance.DataMan.GetNextStatus(pjP.InstructState, driftmode, out nextStatus);

                        foreach (ProjectProcessItem aPJP in allAddressPJPs)
                        {
                            aPJP.InstructState = nextStatus;
                            aPJP.Modified(dt);

                            // tmpB stays true when a protocol process already exists. For a new
                            // one, the out flag from AddNewProtocolProcess decides whether the new
                            // item is updated.
                            bool tmpB = true;
                            ProtocolProcessItem prP = App.Instance.DataMan.Protocols.GetProtocolProcessByPJPID(aPJP.ID);
                            // A non-empty status makes sure a protocol process exists and records
                            // the state with its change bit set. An empty status clears the state,
                            // then removes the protocol process if ProtocolProcessItem.IsRedundant
                            // reports it, or otherwise marks it changed.
                            if (!string.IsNullOrEmpty(nextStatus))
                            {
                                if (prP == null)
                                {
                                    prP = App.Instance.DataMan.Protocols.AddNewProtocolProcess(aPJP, out tmpB);
                                }
                                if (tmpB)
                                {
                                    prP.InstructState = nextStatus;
                                    prP.ChangeState.SetOn(ProcessChangeBitField.ChangeState.InstructState);

                                    prP.Modified(dt);
                                }
                            }
                            else if (prP != null)
                            {
                                prP.InstructState = null;
                                if (ProtocolProcessItem.IsRedundant(prP))
                                {
                                    App.Instance.DataMan.Protocols.RemoveProtocolProcess(prP);
                                }
                                else
                                {
                                    prP.ChangeState.SetOn(ProcessChangeBitField.ChangeState.InstructState);
                                    prP.Modified(dt);
                                }
                            }
                        }
                        // Only this row's slot changes; no other row is redrawn from the data
                        // until the next Build_CompanyList.
                        SetRowData(aRow, new RowDataAction((int)ProcessDataCells.InstructState, nextStatus));
                    }
                }
            }
            catch (Exception ex)
            {
                Global.HandleError(this, ex, "SetNextInstructStateOfCurProcessItem()", "Fehler im Aktualisieren des Einweisungsstatus!");
            }
        }

        /// <summary>
        /// Opens the employee dialog for the selected row and writes the result back. It needs a
        /// parent and a selected row whose ID resolves to a project process, otherwise it returns
        /// before showing the wait cursor. The soft input panel is hidden before the dialog opens.
        /// </summary>
        public void ShowEmployeeForm()
        {
            if (m_parent == null || advListEx_Company.SelectedRow == null)
                return;

            ProjectProcessItem pjPitem = App.Instance.DataMan.ProjectProcesses.GetProjectProcessByID(advListEx_Company.SelectedRow.StringData[(int)ProcessDataCells.ID]);
            if (pjPitem == null)
                return;

            WaitCursor.Show(true);
            MobileLib.Win32.PInvoke.SipShowIM(MobileLib.Win32.PInvoke.SipState.SIP_HIDE);
            try
            {
                // Stays null when there is no protocol process or its detail string is empty, and
                // every employee then starts at 0.
                Dictionary<string, int> employeePerMng = null;
                ProtocolProcessItem prPitem = App.Instance.DataMan.Protocols.GetProtocolProcessByPJPID(pjPitem.ID);
                if (prPitem != null && !string.IsNullOrEmpty(prPitem.EmployeeDetail))
                {
                    try
                    {
                        // Employee details come as entries separated by line breaks (the getter
                        // turns the stored backslash-n into one). Each entry is an employer and a
                        // count joined by 'ý', for example "A" 'ý' "3".
                        // An entry without exactly one separator is skipped, and a non-numeric
                        // count becomes 0.
                        string[] splitedEmpPerMng = prPitem.EmployeeDetail.Split('\n');
                        if (splitedEmpPerMng.Length > 0)
                        {
                            // Capacity is set to the entry count. Dictionary.Add throws on a
                            // repeated employer name; the surrounding catch swallows that, so the
                            // entries read up to that point are kept.
                            employeePerMng = new Dictionary<string, int>(splitedEmpPerMng.Length);
                            for (int i = 0; i < splitedEmpPerMng.Length; i++)
                            {
                                string[] a = splitedEmpPerMng[i].Split('ý');
                                if (a.Length == 2)
                                {
                                    employeePerMng.Add(a[0], Utility.GetINTFromString(a[1], 0));
                                }
                            }
                        }
                    }
                    catch { /* wenn der Mitarbeiter-Detail-String nicht geparsed werden kann... einfach ignorieren... */ }
                }

                // Master-data employees come first, in master-data order, each with its stored
                // count or 0. Matched names are removed from the dictionary, so only names missing
                // from master data remain. For example, stored {A:3, Z:1} with master data [A, B]
                // gives A=3 and B=0, and then Z=1 is appended.
                List<KeyValueItem> employeeCount = new List<KeyValueItem>();
                foreach (KeyValueItem kv in App.Instance.DataMan.MasterData.Employee)
                {
                    KeyValueItem emp = new KeyValueItem(kv.Value, 0);
                    string empName = kv.Value.ToString();
                    if (employeePerMng != null && employeePerMng.ContainsKey(empName))
                    {
                        emp.Value = employeePerMng[empName];
                        employeePerMng.Remove(empName);
                    }
                    employeeCount.Add(emp);
                }
                if (employeePerMng != null)
                {
                    // Übrig-gebliebene werden hier MIT ihrem Wert hinzugefügt (funktioniert wie ein Key mit Value,
                    // wenn Mitarbeiter in den DetailValues drin sind, aber aus irgend einem Grund nicht mehr im Key enthalten sind).
                    foreach (KeyValuePair<string, int> kv in employeePerMng)
                    {
                        employeeCount.Add(new KeyValueItem(kv.Key, kv.Value));
                    }
                }

                frmEmployee frm = FormFactory.Create<Mobile.frmEmployee>();
                // The dialog is read-only when the current protocol is not editable.
                frm.Editable = App.Instance.DataMan.CurrentProtocolIsEditable;
                frm.HeaderText = pjPitem.GetAddressText(AddressViewTypes.AddressName_AddressPerson, "?", '|');
                // The state shown is the protocol process's state when one exists. Otherwise it is
                // the project process's state for an editable protocol, or the lookup of null for
                // a read-only one.
                if (prPitem != null)
                {
                    frm.InstructState = App.Instance.DataMan.MasterData.GetInstructStateByID(prPitem.InstructState);
                }
                else
                {
                    if (App.Instance.DataMan.CurrentProtocolIsEditable)
                    {
                        frm.InstructState = App.Instance.DataMan.MasterData.GetInstructStateByID(pjPitem.InstructState);
                    }
                    else
                    {
                        frm.InstructState = App.Instance.DataMan.MasterData.GetInstructStateByID(null);
                    }
                }
                frm.Employees = employeeCount;
                frm.ShowEmployeeDialog();

                // Nothing is written unless the dialog ends with OK and the state or the employees
                // changed.
                if (frm.DialogResult == DialogResult.OK)
                {
                    if (frm.InstructStateChanged || frm.EmployeeChanged)
                    {
                        List<ProjectProcessItem> allAddressPJPs = App.Instance.DataMan.ProjectProcesses
                            .GetAllProjectProcessesByAddressID(pjPitem.Address_ID);

                        if (allAddressPJPs != null)
                        {
                            DateTime dt = DateTime.Now;
                            string instrState = frm.InstructState.Key;
                            int employees = frm.EmployeeTotal;
                            string empListPerMng = null;
                            // Any positive total marks the company as on site; a total of 0 leaves
                            // empListPerMng null.
                            bool onSite = employees > 0;
                            if (onSite)
                            {
                                StringBuilder sb = new StringBuilder();
                                // Only entries whose value is a positive int are written, joined
                                // by @"\n", a backslash followed by n rather than a line break.
                                // For example, A=3, B=0 and C=2 give A, 'ý', 3, backslash-n, C,
                                // 'ý', 2; if no entry qualifies the result is null.
                                foreach (KeyValueItem kv in frm.Employees)
                                {
                                    if (kv.Value is int && (int)kv.Value > 0)
                                    {
                                        if (sb.Length > 0) sb.Append(@"\n");
                                        sb.Append(kv.Key);
                                        sb.Append('ý');
                                        sb.Append(kv.Value);
                                    }
                                }
                                empListPerMng = sb.Length > 0 ? sb.ToString() : null;
                            }

                            // Every project process at the address gets the same result, and only
                            // the changed part is written: the state if InstructStateChanged, and
                            // the on-site flag, total and detail if EmployeeChanged.
                            foreach (ProjectProcessItem aPJP in allAddressPJPs)
                            {
                                if (frm.InstructStateChanged)
                                {
                                    aPJP.InstructState = instrState;
                                    aPJP.Modified(dt);
                                }

                                ProtocolProcessItem prP = App.Instance.DataMan.Protocols.GetProtocolProcessByPJPID(aPJP.ID);
                                // A protocol process is needed when the company is on site or has
                                // a state. Otherwise an existing one has the changed fields
                                // cleared, then is removed if IsRedundant reports it, or is kept
                                // and marked changed.
                                if (onSite || !string.IsNullOrEmpty(instrState))
                                {
                                    bool tmpB = true;
                                    if (prP == null)
                                    {
                                        prP = App.Instance.DataMan.Protocols.AddNewProtocolProcess(aPJP, out tmpB);
                                    }
                                    if (tmpB)
                                    {
                                        if (frm.InstructStateChanged)
                                        {
                                            prP.InstructState = instrState;
                                        }
                                        if (frm.EmployeeChanged)
                                        {
                                            prP.OnSite = onSite;
                                            prP.EmployeeTotal = employees;
                                            prP.EmployeeDetail = empListPerMng;
                                        }
                                        // The InstructState change bit is set for employee-only
                                        // changes as well.
                                        prP.ChangeState.SetOn(ProcessChangeBitField.ChangeState.InstructState);
                                        prP.Modified(dt);
                                    }
                                }
                                else if (prP != null)
                                {
                                    if (frm.InstructStateChanged)
                                    {
                                        prP.InstructState = null;
                                    }
                                    if (frm.EmployeeChanged)
                                    {
                                        prP.OnSite = false;
                                        prP.EmployeeTotal = 0;
                                        prP.EmployeeDetail = null;
                                    }

                                    if (ProtocolProcessItem.IsRedundant(prP))
                                    {
                                        App.Instance.DataMan.Protocols.RemoveProtocolProcess(prP);
                                    }
                                    else
                                    {
                                        prP.ChangeState.SetOn(ProcessChangeBitField.ChangeState.InstructState);
                                        prP.Modified(dt);
                                    }
                                }
                            }

                            // The selected row is updated in place instead of being rebuilt; a
                            // company that is not on site shows "0".
                            SetRowData(advListEx_Company.SelectedRow, new RowDataAction((int)ProcessDataCells.EmployeeTotal, onSite ? employees.ToString() : "0"));
                            SetRowData(advListEx_Company.SelectedRow, new RowDataAction((int)ProcessDataCells.InstructState, instrState));

                            // Refreshes the on-site summary, then asks the parent to save, passing
                            // false.
                            ShowCompaniesOnSiteCountInfo();

                            if (m_parent != null)
                            {
                                m_parent.I_PerformSave(false);
                            }
                        }
                    }
                }
                // ClearDialog runs whether or not the dialog ended with OK, but it is skipped when
                // an exception is thrown before this point.
                frm.ClearDialog();
            }
            catch (Exception ex)
            {
                Global.HandleError(this, ex, "ShowEmployeeForm()", "Fehler bei der Mitarbeiter-Angabe!");
            }
            finally
            {
                WaitCursor.Show(false);
            }
        }
        #endregion
        // --------------------------------------------------------------------------------------
        #region IInstructState

        public InstructStateItem I_GetInstructStateItem(object data)
        {
            // Maps a state ID to its master-data item; data that is not a string is passed on as
            // null.
            return App.Instance.DataMan.MasterData.GetInstructStateItemByID(data as string);
        }

        #endregion

        #region help functions
        /// <summary>
        /// Clears the media-owner ID and empties the list. Load_ProtocolProcesses calls it on a
        /// failed load so no rows from earlier data remain.
        /// </summary>
        public void ResetIfError()
        {
            App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;
            advListEx_Company.BeginUpdate();
            advListEx_Company.DataRows.Clear();
            advListEx_Company.EndUpdate();
        }

        // --------------------------------------------------------------------------------------
        private void SetMediaOwnerID(string aPCID)
        {
            ProjectProcessItem pj;
            // A null ID and an ID with no matching project process both clear the media-owner ID;
            // otherwise it becomes that process's address ID.
            if (aPCID == null || (pj = App.Instance.DataMan.ProjectProcesses.GetProjectProcessByID(aPCID)) == null)
            {
                App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;
            }
            else
            {
                App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = pj.Address_ID;
            }
        }

        // --------------------------------------------------------------------------------------
        private void UpdateOnSiteFilterState()
        {
            string emptyText = "";
            // Chooses the released button image and the empty-list message for the current filter
            // state.
            if (!m_OnSiteFilter)
            {
                exibtnOnSite.ImageButtonUp = ImageFactory.GetImage("tb_btnborder.png", true);
                emptyText = "Keine Firmen zugeordnet.";
            }
            else
            {
                exibtnOnSite.ImageButtonUp = ImageFactory.GetImage("tb_btnborder_on.png", true);
                emptyText = "Keine Firmen, die vor Ort sein müssen.";
            }
            // The EmptyListHandler is created on the first call and bound to the list; later calls
            // only update its text.
            if (curEmptyListHandler == null)
            {
                curEmptyListHandler = new EmptyListHandler(advListEx_Company, emptyText, 0);
            }
            else
            {
                curEmptyListHandler.SetText(advListEx_Company, emptyText, true);
            }
        }

        #endregion
        // --------------------------------------------------------------------------------------
        #region ContactInfo

        private string GetSelectedContactID(AddressIDTypes aAddressIDType)
        {
            // Maps the active row to a project process by its position in the filtered company
            // list, not by the ID in slot 0. This holds only while the rows keep the order
            // Build_CompanyList gave them under the current filter. Any failure, such as an index
            // past the list end, is swallowed and gives null, as does an address type other than
            // the two handled.
            try
            {
                if (advListEx_Company.SelectedRow != null)
                {
                    List<ProjectProcessItem> list = App.Instance.DataMan.ProjectProcesses.GetAllProjectCompanies(m_OnSiteFilter);
                    ProjectProcessItem pjpItem = list[advListEx_Company.ActiveRowIndex];
                    if (aAddressIDType == AddressIDTypes.AddressID)
                    {
                        return pjpItem.Address_ID;
                    }
                    else if (aAddressIDType == AddressIDTypes.ContactID)
                    {
                        return pjpItem.Contact_ID;
                    }
                }
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Hides any auto-hide info on the parent first, even when no ID is found, then shows
        /// contact info for the selected row's address. Nothing happens without a parent.
        /// </summary>
        private void ShowSelectedContactInfo(AddressIDTypes aAddressIDType)
        {
            if (m_parent != null)
            {
                m_parent.I_AutoHideInfo();
                string adrID = GetSelectedContactID(aAddressIDType);
                if (adrID == null)
                    return;
                Global.ShowContactInfo(adrID, m_parent, false);
            }
        }
        #endregion
        // --------------------------------------------------------------------------------------
        #region myEvents

        private void ShowSelectedProcessInfo()
        {
            // Needs a selected row. When several processes share the row's address, it lists their
            // descriptions instead of navigating; with one process, or a null list, it opens the
            // process page at this process.
            if (m_parent != null)
            {
                ProjectProcessItem pjp = App.Instance.DataMan.ProjectProcesses.GetProjectProcessByID(advListEx_Company.SelectedRow.StringData[(int)ProcessDataCells.ID]);
                if (pjp == null)
                    return;
                List<ProjectProcessItem> allAddressPJPs = App.Instance.DataMan.ProjectProcesses
                .GetAllProjectProcessesByAddressID(pjp.Address_ID);

                if (allAddressPJPs != null && allAddressPJPs.Count > 1)
                {
                    string message = "";
                    foreach (ProjectProcessItem aPJP in allAddressPJPs)
                    {
                        // For example, two processes at one address give "- D1\n- D2\n", with real
                        // line breaks.
                        message += String.Format("- {0}\n", aPJP.Description);
                    }

                    Global.ShowMessageOld(message, MessageBoxIcon.None);
                }
                else
                {
                    m_parent.I_ShowProcessPageAndSelectNode(pjp.ID);
                }
            }
        }

        /// <summary>
        /// Compares the protocol collection's on-site count with the number of rows, and stays
        /// silent without a parent or when the list is empty. For example, a count of 2 with 5 rows
        /// shows "2 von 5 Firmen vor Ort.".
        /// </summary>
        public void ShowCompaniesOnSiteCountInfo()
        {
            if (m_parent != null && advListEx_Company.DataRows.Count > 0)
            {
                int count = App.Instance.DataMan.Protocols.OnSiteCompaniesCount;
                if (count == 0)
                {
                    m_parent.I_ShowAutoHideInfo("Keine Firmen vor Ort.", 2000);
                }
                else
                {
                    m_parent.I_ShowAutoHideInfo(String.Format("{0} von {1} Firmen vor Ort.", count, advListEx_Company.DataRows.Count), 2000);
                }
            }
        }
        #endregion
        // --------------------------------------------------------------------------------------

        private void InitializeComponent()
        {
            this.advListEx_Company = new sydaNia.MobileLib.RescoEx.AdvancedListEx();
            this.Preview = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell3 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell5 = new Resco.Controls.AdvancedList.TextCell();
            this.ImageCell1 = new Resco.Controls.AdvancedList.ImageCell();
            this.Selected = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell6 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell7 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell8 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell10 = new Resco.Controls.AdvancedList.TextCell();
            this.ImageCell6 = new Resco.Controls.AdvancedList.ImageCell();
            this.Preview2 = new Resco.Controls.AdvancedList.RowTemplate();
            this.TextCell11 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell12 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell13 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell14 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell15 = new Resco.Controls.AdvancedList.TextCell();
            this.ImageCell2 = new Resco.Controls.AdvancedList.ImageCell();
            this.Selected2 = new Resco.Controls.AdvancedList.RowTemplate();
            this.TextCell16 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell17 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell18 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell19 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell20 = new Resco.Controls.AdvancedList.TextCell();
            this.ImageCell5 = new Resco.Controls.AdvancedList.ImageCell();
            this.Preview3 = new Resco.Controls.AdvancedList.RowTemplate();
            this.TextCell31 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell32 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell33 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell34 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell36 = new Resco.Controls.AdvancedList.TextCell();
            this.ImageCell3 = new Resco.Controls.AdvancedList.ImageCell();
            this.Selected3 = new Resco.Controls.AdvancedList.RowTemplate();
            this.TextCell35 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell37 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell38 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell39 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell40 = new Resco.Controls.AdvancedList.TextCell();
            this.ImageCell7 = new Resco.Controls.AdvancedList.ImageCell();
            this.Preview4 = new Resco.Controls.AdvancedList.RowTemplate();
            this.TextCell4 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell9 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell21 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell22 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell23 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell24 = new Resco.Controls.AdvancedList.TextCell();
            this.ImageCell4 = new Resco.Controls.AdvancedList.ImageCell();
            this.Selected4 = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell25 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell26 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell27 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell28 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell29 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell30 = new Resco.Controls.AdvancedList.TextCell();
            this.ImageCell8 = new Resco.Controls.AdvancedList.ImageCell();
            this.toolpCompany = new sydaNia.MobileLib.Controls.ToolbarPanel();
            this.exibtnOnSite = new sydaNia.MobileLib.Controls.ExImageButton();
            this.toolpCompany.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnOnSite)).BeginInit();
            this.SuspendLayout();
            // 
            // advListEx_Company
            // 
            this.advListEx_Company.DataRows.Clear();
            this.advListEx_Company.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advListEx_Company.DoubleBuffered = false;
            this.advListEx_Company.Location = new System.Drawing.Point(0, 0);
            this.advListEx_Company.Name = "advListEx_Company";
            this.advListEx_Company.SelectedTemplateIndex = 1;
            this.advListEx_Company.ShowScrollbar = false;
            this.advListEx_Company.Size = new System.Drawing.Size(240, 207);
            this.advListEx_Company.TabIndex = 0;
            this.advListEx_Company.Templates.Add(this.Preview);
            this.advListEx_Company.Templates.Add(this.Selected);
            this.advListEx_Company.Templates.Add(this.Preview2);
            this.advListEx_Company.Templates.Add(this.Selected2);
            this.advListEx_Company.Templates.Add(this.Preview3);
            this.advListEx_Company.Templates.Add(this.Selected3);
            this.advListEx_Company.Templates.Add(this.Preview4);
            this.advListEx_Company.Templates.Add(this.Selected4);
            this.advListEx_Company.ToolTipType = Resco.Controls.AdvancedList.ToolTipType.Ellipsis;
            this.advListEx_Company.TouchScrolling = true;
            this.advListEx_Company.MouseUp += new System.Windows.Forms.MouseEventHandler(this.advListEx_Company_MouseUp);
            this.advListEx_Company.RowSelect += new Resco.Controls.AdvancedList.RowEventHandler(this.advListEx_Company_RowSelect);
            this.advListEx_Company.MouseDown += new System.Windows.Forms.MouseEventHandler(this.advListEx_Company_MouseDown);
            this.advListEx_Company.CellClick += new Resco.Controls.AdvancedList.CellEventHandler(this.advListEx_Company_CellClick);
            // 
            // Preview
            // 
            this.Preview.CellTemplates.Add(this.textCell1);
            this.Preview.CellTemplates.Add(this.textCell2);
            this.Preview.CellTemplates.Add(this.textCell3);
            this.Preview.CellTemplates.Add(this.textCell5);
            this.Preview.CellTemplates.Add(this.ImageCell1);
            this.Preview.Height = 30;
            this.Preview.Name = "Preview";
            // 
            // textCell1
            // 
            this.textCell1.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.textCell1.Border = Resco.Controls.AdvancedList.BorderType.RightSingle;
            this.textCell1.CellSource.ColumnIndex = 1;
            this.textCell1.DesignName = "textCell1";
            this.textCell1.Location = new System.Drawing.Point(0, 0);
            this.textCell1.Name = "EmployeeTotal";
            this.textCell1.Size = new System.Drawing.Size(36, 15);
            this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            // 
            // textCell2
            // 
            this.textCell2.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.textCell2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.textCell2.Border = Resco.Controls.AdvancedList.BorderType.RightSingle;
            this.textCell2.CellSource.ColumnIndex = 2;
            this.textCell2.DesignName = "textCell2";
            this.textCell2.Location = new System.Drawing.Point(0, 15);
            this.textCell2.Name = "InstructState";
            this.textCell2.Size = new System.Drawing.Size(36, 15);
            this.textCell2.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            // 
            // textCell3
            // 
            this.textCell3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell3.CellSource.ColumnIndex = 3;
            this.textCell3.DesignName = "textCell3";
            this.textCell3.Location = new System.Drawing.Point(38, 0);
            this.textCell3.Name = "Primary";
            this.textCell3.Size = new System.Drawing.Size(188, 16);
            this.textCell3.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell5
            // 
            this.textCell5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell5.CellSource.ColumnIndex = 4;
            this.textCell5.DesignName = "textCell5";
            this.textCell5.ForeColor = System.Drawing.Color.Green;
            this.textCell5.Location = new System.Drawing.Point(38, 16);
            this.textCell5.Name = "Process";
            this.textCell5.Size = new System.Drawing.Size(188, 14);
            // 
            // ImageCell1
            // 
            this.ImageCell1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImageCell1.CellSource.ConstantData = "0";
            this.ImageCell1.DesignName = "ImageCell1";
            this.ImageCell1.ImageIndex = 0;
            this.ImageCell1.Location = new System.Drawing.Point(228, 10);
            this.ImageCell1.Name = "ArrowImg";
            this.ImageCell1.Size = new System.Drawing.Size(6, 10);
            // 
            // Selected
            // 
            this.Selected.BackColor = System.Drawing.Color.Lavender;
            this.Selected.CellTemplates.Add(this.textCell6);
            this.Selected.CellTemplates.Add(this.textCell7);
            this.Selected.CellTemplates.Add(this.textCell8);
            this.Selected.CellTemplates.Add(this.textCell10);
            this.Selected.CellTemplates.Add(this.ImageCell6);
            this.Selected.Height = 30;
            this.Selected.Name = "Selected";
            // 
            // textCell6
            // 
            this.textCell6.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.textCell6.Border = Resco.Controls.AdvancedList.BorderType.RightSingle;
            this.textCell6.CellSource.ColumnIndex = 1;
            this.textCell6.DesignName = "textCell6";
            this.textCell6.Location = new System.Drawing.Point(0, 0);
            this.textCell6.Name = "EmployeeTotal";
            this.textCell6.Size = new System.Drawing.Size(36, 15);
            this.textCell6.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            // 
            // textCell7
            // 
            this.textCell7.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.textCell7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.textCell7.Border = Resco.Controls.AdvancedList.BorderType.RightSingle;
            this.textCell7.CellSource.ColumnIndex = 2;
            this.textCell7.DesignName = "textCell7";
            this.textCell7.Location = new System.Drawing.Point(0, 15);
            this.textCell7.Name = "InstructState";
            this.textCell7.Size = new System.Drawing.Size(36, 15);
            this.textCell7.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            // 
            // textCell8
            // 
            this.textCell8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell8.CellSource.ColumnIndex = 3;
            this.textCell8.DesignName = "textCell8";
            this.textCell8.Location = new System.Drawing.Point(38, 0);
            this.textCell8.Name = "Primary";
            this.textCell8.Size = new System.Drawing.Size(188, 16);
            this.textCell8.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell10
            // 
            this.textCell10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell10.CellSource.ColumnIndex = 4;
            this.textCell10.DesignName = "textCell10";
            this.textCell10.ForeColor = System.Drawing.Color.Green;
            this.textCell10.Location = new System.Drawing.Point(38, 16);
            this.textCell10.Name = "Process";
            this.textCell10.Size = new System.Drawing.Size(188, 14);
            // 
            // ImageCell6
            // 
            this.ImageCell6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImageCell6.AutoTransparent = true;
            this.ImageCell6.CellSource.ConstantData = "1";
            this.ImageCell6.DesignName = "ImageCell6";
            this.ImageCell6.ImageIndex = 1;
            this.ImageCell6.Location = new System.Drawing.Point(228, 10);
            this.ImageCell6.Name = "ArrowImg";
            this.ImageCell6.Size = new System.Drawing.Size(6, 10);
            // 
            // Preview2
            // 
            this.Preview2.CellTemplates.Add(this.TextCell11);
            this.Preview2.CellTemplates.Add(this.TextCell12);
            this.Preview2.CellTemplates.Add(this.TextCell13);
            this.Preview2.CellTemplates.Add(this.TextCell14);
            this.Preview2.CellTemplates.Add(this.TextCell15);
            this.Preview2.CellTemplates.Add(this.ImageCell2);
            this.Preview2.Height = 44;
            this.Preview2.Name = "Preview2";
            // 
            // TextCell11
            // 
            this.TextCell11.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.TextCell11.Border = Resco.Controls.AdvancedList.BorderType.RightSingle;
            this.TextCell11.CellSource.ColumnIndex = 1;
            this.TextCell11.DesignName = "TextCell11";
            this.TextCell11.Location = new System.Drawing.Point(0, 0);
            this.TextCell11.Name = "EmployeeTotal";
            this.TextCell11.Size = new System.Drawing.Size(36, 22);
            this.TextCell11.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            // 
            // TextCell12
            // 
            this.TextCell12.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.TextCell12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.TextCell12.Border = Resco.Controls.AdvancedList.BorderType.RightSingle;
            this.TextCell12.CellSource.ColumnIndex = 2;
            this.TextCell12.DesignName = "TextCell12";
            this.TextCell12.Location = new System.Drawing.Point(0, 22);
            this.TextCell12.Name = "InstructState";
            this.TextCell12.Size = new System.Drawing.Size(36, 22);
            this.TextCell12.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            // 
            // TextCell13
            // 
            this.TextCell13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell13.CellSource.ColumnIndex = 3;
            this.TextCell13.DesignName = "TextCell13";
            this.TextCell13.Location = new System.Drawing.Point(38, 0);
            this.TextCell13.Name = "Primary";
            this.TextCell13.Size = new System.Drawing.Size(188, 16);
            this.TextCell13.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell14
            // 
            this.TextCell14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell14.CellSource.ColumnIndex = 5;
            this.TextCell14.DesignName = "TextCell14";
            this.TextCell14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.TextCell14.Location = new System.Drawing.Point(38, 16);
            this.TextCell14.Name = "ContactName";
            this.TextCell14.Size = new System.Drawing.Size(188, 14);
            // 
            // TextCell15
            // 
            this.TextCell15.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell15.CellSource.ColumnIndex = 4;
            this.TextCell15.DesignName = "TextCell15";
            this.TextCell15.ForeColor = System.Drawing.Color.Green;
            this.TextCell15.Location = new System.Drawing.Point(38, 29);
            this.TextCell15.Name = "Process";
            this.TextCell15.Size = new System.Drawing.Size(188, 14);
            // 
            // ImageCell2
            // 
            this.ImageCell2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImageCell2.CellSource.ConstantData = "0";
            this.ImageCell2.DesignName = "ImageCell2";
            this.ImageCell2.ImageIndex = 0;
            this.ImageCell2.Location = new System.Drawing.Point(228, 17);
            this.ImageCell2.Name = "ArrowImg";
            this.ImageCell2.Size = new System.Drawing.Size(6, 10);
            // 
            // Selected2
            // 
            this.Selected2.BackColor = System.Drawing.Color.Lavender;
            this.Selected2.CellTemplates.Add(this.TextCell16);
            this.Selected2.CellTemplates.Add(this.TextCell17);
            this.Selected2.CellTemplates.Add(this.TextCell18);
            this.Selected2.CellTemplates.Add(this.TextCell19);
            this.Selected2.CellTemplates.Add(this.TextCell20);
            this.Selected2.CellTemplates.Add(this.ImageCell5);
            this.Selected2.Height = 44;
            this.Selected2.Name = "Selected2";
            // 
            // TextCell16
            // 
            this.TextCell16.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.TextCell16.Border = Resco.Controls.AdvancedList.BorderType.RightSingle;
            this.TextCell16.CellSource.ColumnIndex = 1;
            this.TextCell16.DesignName = "TextCell16";
            this.TextCell16.Location = new System.Drawing.Point(0, 0);
            this.TextCell16.Name = "EmployeeTotal";
            this.TextCell16.Size = new System.Drawing.Size(36, 22);
            this.TextCell16.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            // 
            // TextCell17
            // 
            this.TextCell17.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.TextCell17.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.TextCell17.Border = Resco.Controls.AdvancedList.BorderType.RightSingle;
            this.TextCell17.CellSource.ColumnIndex = 2;
            this.TextCell17.DesignName = "TextCell17";
            this.TextCell17.Location = new System.Drawing.Point(0, 22);
            this.TextCell17.Name = "InstructState";
            this.TextCell17.Size = new System.Drawing.Size(36, 22);
            this.TextCell17.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            // 
            // TextCell18
            // 
            this.TextCell18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell18.CellSource.ColumnIndex = 3;
            this.TextCell18.DesignName = "TextCell18";
            this.TextCell18.Location = new System.Drawing.Point(38, 0);
            this.TextCell18.Name = "Primary";
            this.TextCell18.Size = new System.Drawing.Size(188, 16);
            this.TextCell18.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell19
            // 
            this.TextCell19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell19.CellSource.ColumnIndex = 5;
            this.TextCell19.DesignName = "TextCell19";
            this.TextCell19.Location = new System.Drawing.Point(38, 16);
            this.TextCell19.Name = "ContactName";
            this.TextCell19.Size = new System.Drawing.Size(188, 14);
            // 
            // TextCell20
            // 
            this.TextCell20.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell20.CellSource.ColumnIndex = 4;
            this.TextCell20.DesignName = "TextCell20";
            this.TextCell20.ForeColor = System.Drawing.Color.Green;
            this.TextCell20.Location = new System.Drawing.Point(38, 30);
            this.TextCell20.Name = "Process";
            this.TextCell20.Size = new System.Drawing.Size(188, 14);
            // 
            // ImageCell5
            // 
            this.ImageCell5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImageCell5.AutoTransparent = true;
            this.ImageCell5.CellSource.ConstantData = "1";
            this.ImageCell5.DesignName = "ImageCell5";
            this.ImageCell5.ImageIndex = 1;
            this.ImageCell5.Location = new System.Drawing.Point(228, 17);
            this.ImageCell5.Name = "ArrowImg";
            this.ImageCell5.Size = new System.Drawing.Size(6, 10);
            // 
            // Preview3
            // 
            this.Preview3.CellTemplates.Add(this.TextCell31);
            this.Preview3.CellTemplates.Add(this.TextCell32);
            this.Preview3.CellTemplates.Add(this.TextCell33);
            this.Preview3.CellTemplates.Add(this.TextCell34);
            this.Preview3.CellTemplates.Add(this.TextCell36);
            this.Preview3.CellTemplates.Add(this.ImageCell3);
            this.Preview3.Height = 44;
            this.Preview3.Name = "Preview3";
            // 
            // TextCell31
            // 
            this.TextCell31.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.TextCell31.Border = Resco.Controls.AdvancedList.BorderType.RightSingle;
            this.TextCell31.CellSource.ColumnIndex = 1;
            this.TextCell31.DesignName = "TextCell31";
            this.TextCell31.Location = new System.Drawing.Point(0, 0);
            this.TextCell31.Name = "EmployeeTotal";
            this.TextCell31.Size = new System.Drawing.Size(36, 22);
            this.TextCell31.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            // 
            // TextCell32
            // 
            this.TextCell32.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.TextCell32.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.TextCell32.Border = Resco.Controls.AdvancedList.BorderType.RightSingle;
            this.TextCell32.CellSource.ColumnIndex = 2;
            this.TextCell32.DesignName = "TextCell32";
            this.TextCell32.Location = new System.Drawing.Point(0, 22);
            this.TextCell32.Name = "InstructState";
            this.TextCell32.Size = new System.Drawing.Size(36, 22);
            this.TextCell32.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            // 
            // TextCell33
            // 
            this.TextCell33.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell33.CellSource.ColumnIndex = 6;
            this.TextCell33.DesignName = "TextCell33";
            this.TextCell33.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.TextCell33.Location = new System.Drawing.Point(38, 0);
            this.TextCell33.Name = "Secondary";
            this.TextCell33.Size = new System.Drawing.Size(188, 14);
            // 
            // TextCell34
            // 
            this.TextCell34.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell34.CellSource.ColumnIndex = 3;
            this.TextCell34.DesignName = "TextCell34";
            this.TextCell34.Location = new System.Drawing.Point(38, 14);
            this.TextCell34.Name = "Primary";
            this.TextCell34.Size = new System.Drawing.Size(188, 16);
            this.TextCell34.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell36
            // 
            this.TextCell36.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell36.CellSource.ColumnIndex = 4;
            this.TextCell36.DesignName = "TextCell36";
            this.TextCell36.ForeColor = System.Drawing.Color.Green;
            this.TextCell36.Location = new System.Drawing.Point(38, 30);
            this.TextCell36.Name = "Process";
            this.TextCell36.Size = new System.Drawing.Size(188, 14);
            // 
            // ImageCell3
            // 
            this.ImageCell3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImageCell3.CellSource.ConstantData = "0";
            this.ImageCell3.DesignName = "ImageCell3";
            this.ImageCell3.ImageIndex = 0;
            this.ImageCell3.Location = new System.Drawing.Point(228, 17);
            this.ImageCell3.Name = "ArrowImg";
            this.ImageCell3.Size = new System.Drawing.Size(6, 10);
            // 
            // Selected3
            // 
            this.Selected3.BackColor = System.Drawing.Color.Lavender;
            this.Selected3.CellTemplates.Add(this.TextCell35);
            this.Selected3.CellTemplates.Add(this.TextCell37);
            this.Selected3.CellTemplates.Add(this.TextCell38);
            this.Selected3.CellTemplates.Add(this.TextCell39);
            this.Selected3.CellTemplates.Add(this.TextCell40);
            this.Selected3.CellTemplates.Add(this.ImageCell7);
            this.Selected3.Height = 44;
            this.Selected3.Name = "Selected3";
            // 
            // TextCell35
            // 
            this.TextCell35.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.TextCell35.Border = Resco.Controls.AdvancedList.BorderType.RightSingle;
            this.TextCell35.CellSource.ColumnIndex = 1;
            this.TextCell35.DesignName = "TextCell35";
            this.TextCell35.Location = new System.Drawing.Point(0, 0);
            this.TextCell35.Name = "EmployeeTotal";
            this.TextCell35.Size = new System.Drawing.Size(36, 22);
            this.TextCell35.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            // 
            // TextCell37
            // 
            this.TextCell37.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.TextCell37.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.TextCell37.Border = Resco.Controls.AdvancedList.BorderType.RightSingle;
            this.TextCell37.CellSource.ColumnIndex = 2;
            this.TextCell37.DesignName = "TextCell37";
            this.TextCell37.Location = new System.Drawing.Point(0, 22);
            this.TextCell37.Name = "InstructState";
            this.TextCell37.Size = new System.Drawing.Size(36, 22);
            this.TextCell37.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            // 
            // TextCell38
            // 
            this.TextCell38.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell38.CellSource.ColumnIndex = 6;
            this.TextCell38.DesignName = "TextCell38";
            this.TextCell38.Location = new System.Drawing.Point(38, 0);
            this.TextCell38.Name = "Secondary";
            this.TextCell38.Size = new System.Drawing.Size(188, 14);
            // 
            // TextCell39
            // 
            this.TextCell39.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell39.CellSource.ColumnIndex = 3;
            this.TextCell39.DesignName = "TextCell39";
            this.TextCell39.Location = new System.Drawing.Point(38, 14);
            this.TextCell39.Name = "Primary";
            this.TextCell39.Size = new System.Drawing.Size(188, 16);
            this.TextCell39.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell40
            // 
            this.TextCell40.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell40.CellSource.ColumnIndex = 4;
            this.TextCell40.DesignName = "TextCell40";
            this.TextCell40.ForeColor = System.Drawing.Color.Green;
            this.TextCell40.Location = new System.Drawing.Point(38, 30);
            this.TextCell40.Name = "Process";
            this.TextCell40.Size = new System.Drawing.Size(188, 14);
            // 
            // ImageCell7
            // 
            this.ImageCell7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImageCell7.AutoTransparent = true;
            this.ImageCell7.CellSource.ConstantData = "1";
            this.ImageCell7.DesignName = "ImageCell7";
            this.ImageCell7.ImageIndex = 1;
            this.ImageCell7.Location = new System.Drawing.Point(228, 17);
            this.ImageCell7.Name = "ArrowImg";
            this.ImageCell7.Size = new System.Drawing.Size(6, 10);
            // 
            // Preview4
            // 
            this.Preview4.CellTemplates.Add(this.TextCell4);
            this.Preview4.CellTemplates.Add(this.TextCell9);
            this.Preview4.CellTemplates.Add(this.textCell21);
            this.Preview4.CellTemplates.Add(this.textCell22);
            this.Preview4.CellTemplates.Add(this.textCell23);
            this.Preview4.CellTemplates.Add(this.textCell24);
            this.Preview4.CellTemplates.Add(this.ImageCell4);
            this.Preview4.Height = 56;
            this.Preview4.Name = "Preview4";
            // 
            // TextCell4
            // 
            this.TextCell4.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.TextCell4.Border = Resco.Controls.AdvancedList.BorderType.RightSingle;
            this.TextCell4.CellSource.ColumnIndex = 1;
            this.TextCell4.DesignName = "TextCell4";
            this.TextCell4.Location = new System.Drawing.Point(0, 0);
            this.TextCell4.Name = "EmployeeTotal";
            this.TextCell4.Size = new System.Drawing.Size(36, 28);
            this.TextCell4.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            // 
            // TextCell9
            // 
            this.TextCell9.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.TextCell9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.TextCell9.Border = Resco.Controls.AdvancedList.BorderType.RightSingle;
            this.TextCell9.CellSource.ColumnIndex = 2;
            this.TextCell9.DesignName = "TextCell9";
            this.TextCell9.Location = new System.Drawing.Point(0, 28);
            this.TextCell9.Name = "InstructState";
            this.TextCell9.Size = new System.Drawing.Size(36, 28);
            this.TextCell9.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            // 
            // textCell21
            // 
            this.textCell21.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell21.CellSource.ColumnIndex = 6;
            this.textCell21.DesignName = "textCell21";
            this.textCell21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.textCell21.Location = new System.Drawing.Point(38, 0);
            this.textCell21.Name = "Secondary";
            this.textCell21.Size = new System.Drawing.Size(188, 13);
            // 
            // textCell22
            // 
            this.textCell22.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell22.CellSource.ColumnIndex = 3;
            this.textCell22.DesignName = "textCell22";
            this.textCell22.Location = new System.Drawing.Point(38, 13);
            this.textCell22.Name = "Primary";
            this.textCell22.Size = new System.Drawing.Size(188, 15);
            this.textCell22.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell23
            // 
            this.textCell23.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell23.CellSource.ColumnIndex = 5;
            this.textCell23.DesignName = "textCell23";
            this.textCell23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.textCell23.Location = new System.Drawing.Point(38, 28);
            this.textCell23.Name = "ContactName";
            this.textCell23.Size = new System.Drawing.Size(188, 14);
            // 
            // textCell24
            // 
            this.textCell24.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell24.CellSource.ColumnIndex = 4;
            this.textCell24.DesignName = "textCell24";
            this.textCell24.ForeColor = System.Drawing.Color.Green;
            this.textCell24.Location = new System.Drawing.Point(38, 42);
            this.textCell24.Name = "Process";
            this.textCell24.Size = new System.Drawing.Size(188, 14);
            // 
            // ImageCell4
            // 
            this.ImageCell4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImageCell4.CellSource.ConstantData = "0";
            this.ImageCell4.DesignName = "ImageCell4";
            this.ImageCell4.ImageIndex = 0;
            this.ImageCell4.Location = new System.Drawing.Point(228, 23);
            this.ImageCell4.Name = "ArrowImg";
            this.ImageCell4.Size = new System.Drawing.Size(6, 10);
            // 
            // Selected4
            // 
            this.Selected4.BackColor = System.Drawing.Color.Lavender;
            this.Selected4.CellTemplates.Add(this.textCell25);
            this.Selected4.CellTemplates.Add(this.textCell26);
            this.Selected4.CellTemplates.Add(this.textCell27);
            this.Selected4.CellTemplates.Add(this.textCell28);
            this.Selected4.CellTemplates.Add(this.textCell29);
            this.Selected4.CellTemplates.Add(this.textCell30);
            this.Selected4.CellTemplates.Add(this.ImageCell8);
            this.Selected4.Height = 56;
            this.Selected4.Name = "Selected4";
            // 
            // textCell25
            // 
            this.textCell25.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.textCell25.Border = Resco.Controls.AdvancedList.BorderType.RightSingle;
            this.textCell25.CellSource.ColumnIndex = 1;
            this.textCell25.DesignName = "textCell25";
            this.textCell25.Location = new System.Drawing.Point(0, 0);
            this.textCell25.Name = "EmployeeTotal";
            this.textCell25.Size = new System.Drawing.Size(36, 28);
            this.textCell25.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            // 
            // textCell26
            // 
            this.textCell26.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.textCell26.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.textCell26.Border = Resco.Controls.AdvancedList.BorderType.RightSingle;
            this.textCell26.CellSource.ColumnIndex = 2;
            this.textCell26.DesignName = "textCell26";
            this.textCell26.Location = new System.Drawing.Point(0, 28);
            this.textCell26.Name = "InstructState";
            this.textCell26.Size = new System.Drawing.Size(36, 28);
            this.textCell26.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            // 
            // textCell27
            // 
            this.textCell27.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell27.CellSource.ColumnIndex = 6;
            this.textCell27.DesignName = "textCell27";
            this.textCell27.Location = new System.Drawing.Point(38, 0);
            this.textCell27.Name = "Secondary";
            this.textCell27.Size = new System.Drawing.Size(188, 13);
            // 
            // textCell28
            // 
            this.textCell28.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell28.CellSource.ColumnIndex = 3;
            this.textCell28.DesignName = "textCell28";
            this.textCell28.Location = new System.Drawing.Point(38, 13);
            this.textCell28.Name = "Primary";
            this.textCell28.Size = new System.Drawing.Size(188, 15);
            this.textCell28.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell29
            // 
            this.textCell29.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell29.CellSource.ColumnIndex = 5;
            this.textCell29.DesignName = "textCell29";
            this.textCell29.Location = new System.Drawing.Point(38, 28);
            this.textCell29.Name = "ContactName";
            this.textCell29.Size = new System.Drawing.Size(188, 14);
            // 
            // textCell30
            // 
            this.textCell30.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell30.CellSource.ColumnIndex = 4;
            this.textCell30.DesignName = "textCell30";
            this.textCell30.ForeColor = System.Drawing.Color.Green;
            this.textCell30.Location = new System.Drawing.Point(38, 42);
            this.textCell30.Name = "Process";
            this.textCell30.Size = new System.Drawing.Size(188, 14);
            // 
            // ImageCell8
            // 
            this.ImageCell8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImageCell8.AutoTransparent = true;
            this.ImageCell8.CellSource.ConstantData = "1";
            this.ImageCell8.DesignName = "ImageCell8";
            this.ImageCell8.ImageIndex = 1;
            this.ImageCell8.Location = new System.Drawing.Point(228, 23);
            this.ImageCell8.Name = "ArrowImg";
            this.ImageCell8.Size = new System.Drawing.Size(6, 10);
            // 
            // toolpCompany
            // 
            this.toolpCompany.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.toolpCompany.Controls.Add(this.exibtnOnSite);
            this.toolpCompany.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolpCompany.Location = new System.Drawing.Point(0, 207);
            this.toolpCompany.Name = "toolpCompany";
            this.toolpCompany.Size = new System.Drawing.Size(240, 30);
            // 
            // exibtnOnSite
            // 
            this.exibtnOnSite.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.exibtnOnSite.ForeColor = System.Drawing.Color.White;
            this.exibtnOnSite.HandleImageDispose = false;
            this.exibtnOnSite.Location = new System.Drawing.Point(85, 2);
            this.exibtnOnSite.Name = "exibtnOnSite";
            this.exibtnOnSite.Size = new System.Drawing.Size(70, 26);
            this.exibtnOnSite.TabIndex = 2;
            this.exibtnOnSite.Text = "Vor Ort";
            this.exibtnOnSite.Click += new System.EventHandler(this.exibtnOnSite_Click);
            // 
            // Page_Company
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.advListEx_Company);
            this.Controls.Add(this.toolpCompany);
            this.Name = "Page_Company";
            this.Size = new System.Drawing.Size(240, 237);
            this.toolpCompany.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exibtnOnSite)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Null unless components are added to it; Dispose checks for that.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The company list. Its eight templates are added in the order Preview, Selected, Preview2
        /// and so on up to Selected4, which gives them indices 0 to 7 as used by Build_CompanyList
        /// and InitCompanyList.
        /// </summary>
        private sydaNia.MobileLib.RescoEx.AdvancedListEx advListEx_Company;
        /// <summary>
        /// Template 0 is the two-line layout (name and process) for rows with neither contact name
        /// nor address person; template 1 is its selected version.
        /// </summary>
        private Resco.Controls.AdvancedList.RowTemplate Preview;
        private Resco.Controls.AdvancedList.TextCell textCell1;
        private Resco.Controls.AdvancedList.TextCell textCell2;
        private Resco.Controls.AdvancedList.TextCell textCell3;
        private Resco.Controls.AdvancedList.TextCell textCell5;
        private Resco.Controls.AdvancedList.ImageCell ImageCell1;
        private Resco.Controls.AdvancedList.RowTemplate Selected;
        private Resco.Controls.AdvancedList.TextCell textCell6;
        private Resco.Controls.AdvancedList.TextCell textCell7;
        private Resco.Controls.AdvancedList.TextCell textCell8;
        private Resco.Controls.AdvancedList.TextCell textCell10;
        private Resco.Controls.AdvancedList.ImageCell ImageCell6;
        /// <summary>
        /// Template 2 adds the contact-name line (column 5) between the name and the process, and
        /// is paired with template 3.
        /// </summary>
        private Resco.Controls.AdvancedList.RowTemplate Preview2;
        private Resco.Controls.AdvancedList.TextCell TextCell11;
        private Resco.Controls.AdvancedList.TextCell TextCell12;
        private Resco.Controls.AdvancedList.TextCell TextCell13;
        private Resco.Controls.AdvancedList.TextCell TextCell14;
        private Resco.Controls.AdvancedList.TextCell TextCell15;
        private Resco.Controls.AdvancedList.ImageCell ImageCell2;
        private Resco.Controls.AdvancedList.RowTemplate Selected2;
        private Resco.Controls.AdvancedList.TextCell TextCell16;
        private Resco.Controls.AdvancedList.TextCell TextCell17;
        private Resco.Controls.AdvancedList.TextCell TextCell18;
        private Resco.Controls.AdvancedList.TextCell TextCell19;
        private Resco.Controls.AdvancedList.TextCell TextCell20;
        private Resco.Controls.AdvancedList.ImageCell ImageCell5;
        /// <summary>
        /// Template 4 adds the secondary line (column 6) above the name, and is paired with
        /// template 5.
        /// </summary>
        private Resco.Controls.AdvancedList.RowTemplate Preview3;
        private Resco.Controls.AdvancedList.TextCell TextCell31;
        private Resco.Controls.AdvancedList.TextCell TextCell32;
        private Resco.Controls.AdvancedList.TextCell TextCell33;
        private Resco.Controls.AdvancedList.TextCell TextCell34;
        private Resco.Controls.AdvancedList.TextCell TextCell36;
        private Resco.Controls.AdvancedList.ImageCell ImageCell3;
        private Resco.Controls.AdvancedList.RowTemplate Selected3;
        private Resco.Controls.AdvancedList.TextCell TextCell35;
        private Resco.Controls.AdvancedList.TextCell TextCell37;
        private Resco.Controls.AdvancedList.TextCell TextCell38;
        private Resco.Controls.AdvancedList.TextCell TextCell39;
        private Resco.Controls.AdvancedList.TextCell TextCell40;
        private Resco.Controls.AdvancedList.ImageCell ImageCell7;
        /// <summary>
        /// Template 6 shows both the secondary and contact lines and is 56 pixels high. It has one
        /// cell more than the other layouts, which is why its arrow sits at index 6.
        /// </summary>
        private Resco.Controls.AdvancedList.RowTemplate Preview4;
        private Resco.Controls.AdvancedList.TextCell TextCell4;
        private Resco.Controls.AdvancedList.TextCell TextCell9;
        private Resco.Controls.AdvancedList.TextCell textCell21;
        private Resco.Controls.AdvancedList.TextCell textCell22;
        private Resco.Controls.AdvancedList.TextCell textCell23;
        private Resco.Controls.AdvancedList.TextCell textCell24;
        private Resco.Controls.AdvancedList.ImageCell ImageCell4;
        private Resco.Controls.AdvancedList.RowTemplate Selected4;
        private Resco.Controls.AdvancedList.TextCell textCell25;
        private Resco.Controls.AdvancedList.TextCell textCell26;
        private Resco.Controls.AdvancedList.TextCell textCell27;
        private Resco.Controls.AdvancedList.TextCell textCell28;
        private Resco.Controls.AdvancedList.TextCell textCell29;
        private Resco.Controls.AdvancedList.TextCell textCell30;
        private Resco.Controls.AdvancedList.ImageCell ImageCell8;
        private sydaNia.MobileLib.Controls.ToolbarPanel toolpCompany;
        /// <summary>
        /// The on-site toggle in the bottom toolbar; each click flips m_OnSiteFilter and rebuilds
        /// the list.
        /// </summary>
        private sydaNia.MobileLib.Controls.ExImageButton exibtnOnSite;
   }
}
