/*
 * Shows the project members and extra participants of the current protocol in a touch list, and
 * lets the user tick who is present, add participants from the contacts, and open a member's
 * contact info. Load_ProtocolMembers fills the list through Build_MemberList, and only rebuilds it
 * when the data manager's load ID changes. Taps on the first cell go through SwitchCheck, which
 * updates the protocol member data and then the row; taps elsewhere select the row and open the
 * contact info. Each row's ID column links it back to a project member or an added protocol
 * member, and that ID is also published as the current media owner.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using sydaNia.MobileLib;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.Contacts;
using Resco.Controls.AdvancedList;


namespace sydaNia.Mobile
{   
    public partial class Page_Member : UserControl
    {
        /// <summary>
        /// Column slots of a row's data; the designer's cells read Check from 1, Company from 2,
        /// Name from 3, Function from 4 and Contact from 5, so these values must match those column
        /// indexes.
        /// </summary>
        private enum MemberDataCells
        {
            ID = 0,
            Participate = 1,
            Company, 
            Name, 
            Function,
            /// <summary>
            /// Slot 5 is used only by the two taller contact templates, so rows that carry it need
            /// six data slots instead of five.
            /// </summary>
            ContactName,
        }

        /// <summary>
        /// Host page; when null, adding members, opening contact info and the count message are all
        /// skipped.
        /// </summary>
        private readonly IPageControl m_parent = null;
        /// <summary>
        /// Load ID of the data currently shown; it starts null, so the first load with a non-null
        /// ID always builds the list.
        /// </summary>
        private string m_curLoadID = null;
        /// <summary>
        /// Set on a press outside the checkbox cell and cleared on release, so RowSelect can tell a
        /// tap from keyboard navigation.
        /// </summary>
        private bool m_touchSelection;

        /// <summary>
        /// Runs only the designer setup, without images, checkbox cells or a host page.
        /// </summary>
        public Page_Member()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Full setup: images, then templates; any failure is reported instead of thrown, and the
        /// wait cursor is hidden in every case.
        /// </summary>
        public Page_Member(IPageControl aParent)
            : this()
        {
            m_parent = aParent;

            try
            {
                InitImageButtons();

                InitProjectMemberList();
            }
            catch (Exception error)
            {
                Global.HandleError(this, error, "Page_Member_Init", "Fehler beim Laden der Member-Page!");
            }
            finally
            {
                WaitCursor.Show(false);
            }
        }
        
        /// <summary>
        /// Adding needs a host that reports the page as editable; the chosen contact is added only
        /// if it passes the PIM check.
        /// </summary>
        private void exibtnAddMember_Click(object sender, EventArgs e)
        {
            if (m_parent == null || !m_parent.I_CheckEditState())
                return;

            ContactItem contactItem = Global.ShowContactList(ContactSourceTypes.PRP_All, ContactChoiceTypes.Member, null);
            
            if (contactItem != null && Global.CheckAndAddPIMContact(contactItem))
                Add_Member(contactItem);
        }
        
        /// <summary>
        /// Every selection change publishes the row's ID; the contact info opens only when the
        /// change came from a tap.
        /// </summary>
        private void advListEx_Member_RowSelect(object sender, RowEventArgs e)
        {
            App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = e.DataRow.StringData[(int)MemberDataCells.ID];
            if (m_touchSelection)
            {
                // Lets pending window messages run before the contact info is shown.
                Application.DoEvents();
                ShowSelectedContactInfo(AddressIDTypes.AddressID);
            }
        }

        /// <summary>
        /// Cell 0 is the checkbox, which MouseDown already handles, so only the other cells open
        /// contact info.
        /// </summary>
        private void advListEx_Member_CellClick(object sender, CellEventArgs e)
        {
            if (e.CellIndex != 0)
                ShowSelectedContactInfo(AddressIDTypes.AddressID);
        }

        /// <summary>
        /// Checkbox toggling is done on press rather than click: the hit cell's row is made active
        /// first so SwitchCheck and later selection refer to the same row.
        /// </summary>
        private void advListEx_Member_MouseDown(object sender, MouseEventArgs e)
        {
            Point point = new Point(e.X, e.Y);

            CellEventArgs cellEventArgs = advListEx_Member.GetCellAtPoint(point);
            if (cellEventArgs != null)
            {
                if (cellEventArgs.CellIndex == 0)
                {
                    advListEx_Member.ActiveRowIndex = cellEventArgs.RowIndex;
                    this.SwitchCheck(cellEventArgs.DataRow, CheckStateChangeTypes.Toggle);
                }
                else
                    m_touchSelection = true;
            }
        }

        /// <summary>
        /// Ends the tap started in MouseDown, so later keyboard selection no longer opens contact
        /// info.
        /// </summary>
        private void advListEx_Member_MouseUp(object sender, MouseEventArgs e)
        {
            m_touchSelection = false;
        }

        /// <summary>
        /// Image failures are reported here and not passed on, so the constructor still goes on to
        /// set up the list.
        /// </summary>
        private void InitImageButtons()
        {
            try
            {
                exibtnAddMember.ImageButtonUp = ImageFactory.GetImage(@"tb_plus.png", true);
                exibtnAddMember.ImageButtonDown = ImageFactory.GetImage(@"tb_plus_pressed.png", true);
            }
            catch (Exception error)
            {
                Global.HandleError(this, error, "InitImageButtons()", "Fehler beim Initialisieren von Control-Elementen!");
            }
        }

        /// <summary>
        /// For a new protocol the project members are loaded and the protocol ID is the load ID;
        /// otherwise the protocol's member details are loaded and their load ID is used. On a
        /// failed load the list is emptied and the last error shown.
        /// </summary>
        public void Load_ProtocolMembers(bool isNewProt)
        {
            try
            {
                String tempLoadID;

                if (isNewProt)
                {
                    if (!App.Instance.DataMan.LoadProjectMembersOfCurProject(false))
                    {
                        ResetIfError();
                        MsgBox.ShowWarning(App.Instance.LastError);
                        return;
                    }
                    tempLoadID = App.Instance.DataMan.CurrentProtocolID;
                }
                else
                {
                    if (!App.Instance.DataMan.LoadProtocolDetailDataByID(false, App.Instance.DataMan.CurrentProtocolID,
                        BusinessItemTypes.ProtocolMember, true))
                    {
                        ResetIfError();
                        MsgBox.ShowWarning(App.Instance.LastError);
                        return;
                    }
                    tempLoadID = App.Instance.DataMan.Protocols.CurProtocolMemberLoadID;
                }

                // A changed load ID means different data, so the list is rebuilt and the selection
                // cleared; with the same ID the rows stay and only the published ID is synced to
                // the current selection.
                if (m_curLoadID != tempLoadID)
                {
                    App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;
                    Build_MemberList(isNewProt);
                    m_curLoadID = tempLoadID;
                }
                else if (advListEx_Member.SelectedRow != null)
                    App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = advListEx_Member.SelectedRow.StringData[(int)MemberDataCells.ID];
                else
                    App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;
            }
            catch (Exception error)
            {
                Global.HandleError(this, error, "Load_ProtocolMembers()", "Fehler beim Laden von Teilnehmer-Daten.");
            }
        }

        /// <summary>
        /// Adds a contact as an extra protocol participant, marked present, appended at the end and
        /// selected; the count message is refreshed even when nothing was added.
        /// </summary>
        public void Add_Member(ContactItem aContactItem)
        {
            try
            {
                if (BaseItem.IsValid(aContactItem))
                {
                    String tempRowID = App.Instance.DataMan.GetMemberIDByAddressID(aContactItem.ID);
                    // If the contact already maps to a member ID whose row is in the list, that
                    // row gets selected and the user must confirm a duplicate; No is the default
                    // button.
                    if (tempRowID != null)
                    {
                        if (SelectRowByID(tempRowID))
                        {
                            if (DialogResult.No == MessageBox.Show("Der gewählte Teilnehmer existiert bereits in der Liste.\nMöchten Sie den gewählten Teilnehmer trotzdem hinzufügen?",
                                App.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                            {
                                // Declining toggles the presence of the existing, now selected row
                                // instead of adding a new one.
                                SwitchCheck(advListEx_Member.SelectedRow, CheckStateChangeTypes.Toggle);
                                return;
                            }
                        }
                    }

                    bool newAssigned = true;
                    ProtocolMemberItem tempProtMem = App.Instance.DataMan.Protocols.AddNewProtocolMember(aContactItem, true, out newAssigned);
                    advListEx_Member.BeginUpdate();
                    Row tempRow = null;
                    // Template pair 0/1 has 44-pixel rows without a contact line; pair 2/3 has
                    // 58-pixel rows with one and needs six slots for ContactName.
                    if (String.IsNullOrEmpty(tempProtMem.ContactName))
                    {
                        tempRow = new Row(0, 1, 5);
                    }
                    else
                    {
                        tempRow = new Row(2, 3, 6);
                        Global.SetRowData(tempRow, new RowDataAction((int)MemberDataCells.ContactName, tempProtMem.ContactName));
                    }
                    Global.SetRowData(tempRow, new RowDataAction((int)MemberDataCells.ID, tempProtMem.ID));
                    Global.SetRowData(tempRow, new RowDataAction((int)MemberDataCells.Function, "<zusätzlicher Teiln.>"));
                    Global.SetRowData(tempRow, new RowDataAction((int)MemberDataCells.Participate, true));
                    Global.SetRowData(tempRow, new RowDataAction((int)MemberDataCells.Company, tempProtMem.AddressName));
                    Global.SetRowData(tempRow, new RowDataAction((int)MemberDataCells.Name, tempProtMem.AddressPerson));                    
                    advListEx_Member.DataRows.Add(tempRow);
                    advListEx_Member.EndUpdate();
                    
                    // The new row is last; with one row, index 0 falls into SelectRow's first-row
                    // branch and gives the same result.
                    this.SelectRow(advListEx_Member.DataRows.Count - 1);
                }
            }
            catch (Exception error)
            {
                Global.HandleError(this, error, "Add_Member()", "Fehler beim Aktualisieren von Teilnehmern.");
            }
            finally
            {
                ShowParticipantMembersCountInfo();
            }
        }
        
        /// <summary>
        /// Template cells are found by position: cell 4 (or 5 in the contact templates) is the
        /// arrow image and cell 0 the check image, which is replaced by a checkbox cell built from
        /// it.
        /// </summary>
        private void InitProjectMemberList()
        {
            ImageList imageList = Global.GetArrowImageList();

            ((ImageCell)advListEx_Member.Templates[0][4]).ImageList = imageList;
            ((ImageCell)advListEx_Member.Templates[1][4]).ImageList = imageList;
            ((ImageCell)advListEx_Member.Templates[2][5]).ImageList = imageList;
            ((ImageCell)advListEx_Member.Templates[3][5]).ImageList = imageList;

            advListEx_Member.Templates[0][0] = new MobileLib.RescoEx.CheckBoxCell((ImageCell)advListEx_Member.Templates[0][0]);
            advListEx_Member.Templates[1][0] = new MobileLib.RescoEx.CheckBoxCell((ImageCell)advListEx_Member.Templates[1][0]);
            advListEx_Member.Templates[2][0] = new MobileLib.RescoEx.CheckBoxCell((ImageCell)advListEx_Member.Templates[2][0]);
            advListEx_Member.Templates[3][0] = new MobileLib.RescoEx.CheckBoxCell((ImageCell)advListEx_Member.Templates[3][0]);

            // Gives the list a message to show while it has no rows.
            new MobileLib.RescoEx.EmptyListHandler(advListEx_Member, "Keine Projektbeteiligten/Teilnehmer zugeordnet.", 0);
        }

        /// <summary>
        /// Clears and refills the list inside BeginUpdate/EndUpdate, with EndUpdate in finally so a
        /// failure never leaves the list suspended.
        /// </summary>
        private void Build_MemberList(bool isNewProt)
        {
            advListEx_Member.BeginUpdate();
            try
            {
                advListEx_Member.DataRows.Clear();

                Row dataRow;
                ProtocolMemberItem protMember;

                foreach (ProjectMemberItem curMember in App.Instance.DataMan.ProjectMembers.Items)
                {
                    // For a new protocol, or a project member with no protocol entry yet, the row
                    // comes from the project member and starts unticked; otherwise the protocol
                    // entry supplies names and presence.
                    if (isNewProt || (protMember = App.Instance.DataMan.Protocols.GetProtocolMemberByPMID(curMember.ID)) == null)
                    {
                        if (String.IsNullOrEmpty(curMember.ContactName))
                        {
                            dataRow = new Row(0, 1, 5);
                        }
                        else
                        {
                            dataRow = new Row(2, 3, 6);
                            Global.SetRowData(dataRow, new RowDataAction((int)MemberDataCells.ContactName, curMember.ContactName));
                        }
                        Global.SetRowData(dataRow, new RowDataAction((int)MemberDataCells.Participate, false));
                        Global.SetRowData(dataRow, new RowDataAction((int)MemberDataCells.Company, curMember.AddressName));
                        Global.SetRowData(dataRow, new RowDataAction((int)MemberDataCells.Name, curMember.AddressPerson));
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(protMember.ContactName))
                        {
                            dataRow = new Row(0, 1, 5);
                        }
                        else
                        {
                            dataRow = new Row(2, 3, 6);
                            Global.SetRowData(dataRow, new RowDataAction((int)MemberDataCells.ContactName, protMember.ContactName));
                        }
                        Global.SetRowData(dataRow, new RowDataAction((int)MemberDataCells.Participate, protMember.OnSite));
                        Global.SetRowData(dataRow, new RowDataAction((int)MemberDataCells.Company, protMember.AddressName));
                        Global.SetRowData(dataRow, new RowDataAction((int)MemberDataCells.Name, protMember.AddressPerson));
                    }
                    // ID and Function always come from the project member, so the row's ID is a
                    // project member ID in both branches; SwitchCheck and GetSelectedContactID
                    // rely on this.
                    Global.SetRowData(dataRow, new RowDataAction((int)MemberDataCells.ID, curMember.ID));
                    Global.SetRowData(dataRow, new RowDataAction((int)MemberDataCells.Function, curMember.Function));

                    advListEx_Member.DataRows.Add(dataRow);
                }

                // Added participants exist only for a saved protocol; their rows carry the
                // protocol member's own ID and the extra-participant label.
                if (!isNewProt && App.Instance.DataMan.Protocols.HasAddedParticipants)
                {
                    foreach (ProtocolMemberItem curMember in App.Instance.DataMan.Protocols.CurrentProtocolAddedParticipants)
                    {
                        if (String.IsNullOrEmpty(curMember.ContactName))
                        {
                            dataRow = new Row(0, 1, 5);
                        }
                        else
                        {
                            dataRow = new Row(2, 3, 6);
                            Global.SetRowData(dataRow, new RowDataAction((int)MemberDataCells.ContactName, curMember.ContactName));
                        }
                        Global.SetRowData(dataRow, new RowDataAction((int)MemberDataCells.ID, curMember.ID));
                        Global.SetRowData(dataRow, new RowDataAction((int)MemberDataCells.Function, "<zusätzlicher Teiln.>"));
                        Global.SetRowData(dataRow, new RowDataAction((int)MemberDataCells.Participate, curMember.OnSite));
                        Global.SetRowData(dataRow, new RowDataAction((int)MemberDataCells.Company, curMember.AddressName));
                        Global.SetRowData(dataRow, new RowDataAction((int)MemberDataCells.Name, curMember.AddressPerson));
                        
                        advListEx_Member.DataRows.Add(dataRow);
                    }
                }
            }
            catch (Exception error)
            {
                // A partly built list must not leave an old member published as current.
                App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;
                Global.HandleError(this, error, "Build_MemberList()", "Fehler beim Laden der Teilnehmer-Liste.");
            }
            finally
            {
                advListEx_Member.EndUpdate();
            }
        }

        /// <summary>
        /// Scans the ID column in order and selects the first match; returns false when no row
        /// matches.
        /// </summary>
        public bool SelectRowByID(String aRowID)
        {
            for (int rowIndex = 0; rowIndex < advListEx_Member.DataRows.Count; rowIndex++)
            {
                if (advListEx_Member.DataRows[rowIndex].StringData[0] == aRowID)
                {
                    SelectRow(rowIndex);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only an index from 1 up to Count - 1 is used as given; 0, negatives and indexes past the
        /// end select row 0. For example, removing the row at index 0 passes -1 and row 0 ends up
        /// selected.
        /// </summary>
        private void SelectRow(int anIndex)
        {
            if (advListEx_Member.DataRows.Count > 0)
            {
                if (0 < anIndex && advListEx_Member.DataRows.Count > anIndex)
                {
                    advListEx_Member.ActiveRowIndex = anIndex;
                    advListEx_Member.EnsureVisible(anIndex);
                }
                else
                {
                    advListEx_Member.ActiveRowIndex = 0;
                    advListEx_Member.EnsureVisible(0, true);
                }

                advListEx_Member.Focus();
            }
            else
                App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;
        }

        /// <summary>
        /// Forces the active row to unticked; a null SelectedRow is resolved from ActiveRowIndex in
        /// SwitchCheck.
        /// </summary>
        public void Uncheck_CurMember()
        {
            if (advListEx_Member.ActiveRowIndex != -1)
                SwitchCheck(advListEx_Member.SelectedRow, CheckStateChangeTypes.Off);
        }

        /// <summary>
        /// Checkbox in der aktuellen Zielle umschalten; Teilnehmer dem Protokoll hinzufügen bzw. entfernen
        /// </summary>        
        private void SwitchCheck(Row aRow, CheckStateChangeTypes aCheckStateChangeType)
        {
            // Read-only protocols ignore all checkbox changes, including the Toggle called from
            // Add_Member.
            if (!App.Instance.DataMan.CurrentProtocolIsEditable)
                return;

            try
            {
                if (aRow == null)
                    aRow = advListEx_Member.DataRows[advListEx_Member.ActiveRowIndex];

                bool succAction = true; bool newState;
                // Continues only when Global.SwitchCheck returns true, and newState carries the
                // requested presence value into the data updates below.
                if (Global.SwitchCheck(aRow, (int)MemberDataCells.Participate, aCheckStateChangeType, out newState))
                {
                    // A row ID that resolves to a project member takes this branch; otherwise the
                    // ID is looked up as an added protocol participant.
                    ProjectMemberItem tempProjectMemberItem = App.Instance.DataMan.ProjectMembers.GetProjectMemberByID(aRow.StringData[(int)MemberDataCells.ID]);
                    if (tempProjectMemberItem != null)
                    {
                        ProtocolMemberItem tempProtMember = App.Instance.DataMan.Protocols.GetProtocolMemberByPMID(tempProjectMemberItem.ID);

                        // A project member without a protocol entry gets one now; succAction comes
                        // from that call and decides whether the row shows the new state.
                        if (tempProtMember == null)
                            tempProtMember = App.Instance.DataMan.Protocols.AddNewProtocolMember(tempProjectMemberItem, newState, out succAction);
                        else
                        {
                            tempProtMember.OnSite = newState;
                            // In a new protocol an entry that IsRedundant judges redundant is
                            // removed; otherwise it is stamped as modified.
                            if (App.Instance.DataMan.Protocols.CurrentProtocolIsNew && ProtocolMemberItem.IsRedundant(tempProtMember))
                                succAction = App.Instance.DataMan.Protocols.RemoveProtocolMember(tempProtMember);
                            else
                                tempProtMember.Modified(DateTime.Now);
                        }

                        if (succAction)
                            Global.SetRowData(aRow, new RowDataAction((int)MemberDataCells.Participate, newState));
                    }
                    else
                    {
                        ProtocolMemberItem tempAddedMemberItem = App.Instance.DataMan.Protocols.GetProtocolMemberByID(aRow.StringData[(int)MemberDataCells.ID]);
                        if (tempAddedMemberItem != null)
                        {
                            tempAddedMemberItem.OnSite = newState;
                            // A redundant added participant has its row removed whenever
                            // succAction holds; removal from the protocol data is attempted only
                            // for a new protocol.
                            if (ProtocolMemberItem.IsRedundant(tempAddedMemberItem))
                            {
                                if (App.Instance.DataMan.Protocols.CurrentProtocolIsNew)
                                    succAction = App.Instance.DataMan.Protocols.RemoveProtocolMember(tempAddedMemberItem);

                                if (succAction)
                                {
                                    int indexBefore = advListEx_Member.ActiveRowIndex;
                                    advListEx_Member.DataRows.Remove(aRow);
                                    // Moves the selection to the row above; for example, removing
                                    // row 3 selects row 2.
                                    this.SelectRow(indexBefore - 1);
                                }
                            }
                            else
                            {
                                tempAddedMemberItem.Modified(DateTime.Now);
                                Global.SetRowData(aRow, new RowDataAction((int)MemberDataCells.Participate, newState));
                            }
                        }
                    }

                    ShowParticipantMembersCountInfo();
                }
            }
            catch (Exception error)
            {
                Global.HandleError(this, error, "SwitchCheck()", "Fehler bei Checkbox-Switch!");
            }
        }
        /// <summary>
        /// Clears the published member and the rows, used when loading fails.
        /// </summary>
        public void ResetIfError()
        {
            App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;
            advListEx_Member.BeginUpdate();
            advListEx_Member.DataRows.Clear();
            advListEx_Member.EndUpdate();
        }

        // Helper Stuff for Contact-Selection
        private String GetSelectedContactID(AddressIDTypes aAddressIDType)
        {
            String tempResult = null;
            try
            {
                if (advListEx_Member.SelectedRow != null)
                {
                    ProjectMemberItem tempProjectMember = App.Instance.DataMan.ProjectMembers.GetProjectMemberByID(
                        advListEx_Member.SelectedRow.StringData[(int)MemberDataCells.ID]);
                    // Project members can give either the address or the contact ID; added
                    // participants always give their address ID whatever type was asked for.
                    if (tempProjectMember != null)
                        tempResult = aAddressIDType == AddressIDTypes.AddressID ?
                            tempProjectMember.Address_ID : tempProjectMember.Contact_ID;
                    else
                    {
                        ProtocolMemberItem tempProtocolMember = App.Instance.DataMan.Protocols.GetProtocolMemberByID(
                            advListEx_Member.SelectedRow.StringData[(int)MemberDataCells.ID]);
                        if (tempProtocolMember != null)
                            tempResult = tempProtocolMember.Address_ID;
                    }
                }
            }
            catch { }

            return tempResult;
        }

        /// <summary>
        /// Hides any current info message first; nothing opens when the selected row yields no ID.
        /// </summary>
        private void ShowSelectedContactInfo(AddressIDTypes aAddressIDType)
        {
            if (m_parent != null)
            {
                m_parent.I_AutoHideInfo();

                String tempAddressID = GetSelectedContactID(aAddressIDType);
                if (tempAddressID == null)
                    return;

                Global.ShowContactInfo(tempAddressID, m_parent, false);
            }
        }

        /// <summary>
        /// Compares the data manager's present count with the row count, for example "3 von 7", and
        /// stays silent for an empty list or no host.
        /// </summary>
        public void ShowParticipantMembersCountInfo()
        {
            if (m_parent != null && advListEx_Member.DataRows.Count > 0)
            {
                int partMemCount = App.Instance.DataMan.Protocols.ParticipantMembersCount;
                if (partMemCount == 0)
                    m_parent.I_ShowAutoHideInfo(String.Format("Keine Beteiligten anwesend."), 2000);
                else
                    m_parent.I_ShowAutoHideInfo(String.Format("{0} von {1} Beteiligte anwesend.", partMemCount, advListEx_Member.DataRows.Count), 2000);
            }
        }        
    }
}
