/*
 * Lets the user pick a catalog or project-process entry from a tree, or from a filtered search
 * list, and attach it with a result type (OK, fault or briefing) to a report item supplied through
 * WorkReportItem. A caller sets WorkReportItem and calls ShowCatalogDialog, which reloads the tree
 * through Load_CatalogTree and BuildCatalogTree only when the current project has changed, then
 * shows the form modally. The field m_curMode records which view is active. Mode.SelectItem uses
 * the tree, Mode.SearchItem uses advListEx_FilterList and Mode.AddItem uses the edit panel for a
 * new catalog entry. The active mode decides where TakeCatInfoOfSelNodeAndClose reads the chosen
 * entry from. That method sets DialogResult.OK, and frmCatalog_Closing uses DialogResult to decide
 * whether to ask for a result type, ask for confirmation or just close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using sydaNia.MobileLib;
using sydaNia.MobileLib.Controls;
using sydaNia.MobileLib.RescoEx;
using Resco.Controls.AdvancedList;
using BusinessObjects = sydaNia.MobileLib.BusinessObjects;

namespace sydaNia.Mobile
{
    public partial class frmCatalog : BaseForm, IFilter
    {
        #region Private Variablen

        /// <summary>
        /// Active view. TakeCatInfoOfSelNodeAndClose and ShowCatalogDialog branch on it, so every
        /// view switch must update it (ShowEditPanel, searchPanel_SearchBoxEntered,
        /// HideSearchList).
        /// </summary>
        private Mode m_curMode;
        private IntPtr m_foundSearchNodeHandle = IntPtr.Zero;
        /// <summary>
        /// Project ID the tree was last built for. Load_CatalogTree skips the rebuild while it
        /// equals the current project ID; ClearCatalogData sets it to null to force a rebuild.
        /// </summary>
        private string m_curLoadID;

        /// <summary>
        /// Target of TakeCatInfoOfSelNodeAndClose; while it is null, no selection is written and
        /// the dialog is not closed with OK.
        /// </summary>
        private BusinessObjects.ProtocolReportItem m_workReportItem;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// aktuelles Reportobjekt, das zu bearbeiten ist
        /// Sollte auf NULL gesetzt werden um zu signalisieren, dass das Objekt nicht entsprechend einer 
        /// vorhandenen Instanz zu bearbeiten ist.
        /// </summary>
        public BusinessObjects.ProtocolReportItem WorkReportItem
        {
            // Returns the same instance the caller passed in, so the changes made by
            // TakeCatInfoOfSelNodeAndClose are visible to the caller after the dialog closes.
            get { return m_workReportItem; }
            set { m_workReportItem = value; }
        }
        #endregion

        #region Konstruktion

        public frmCatalog()
        {
            InitializeComponent();

            // Runtime setup is skipped in the designer, where the data layer and the image files
            // used below are not needed.
            if (!Static.IsDesignTime)
            {
                // Starts with the tree toolbar: add/OK/fault/briefing visible and the
                // create/cancel pair hidden.
                UpdateActionButtons(Mode.SelectItem);

                InitImageButtons();
                Utility.SetHideSelectionMode(tvCatalog, false);
                                
                // tvCatalog_AfterSelect builds the header text by splitting FullPath at this
                // separator, and the header label splits its text at PartSeparator, so both must
                // be '|' for the header parts to line up with the tree levels.
                this.tvCatalog.PathSeparator = '|'.ToString();

                if (!exlHeaderReportCatalog.HasPartSeparator())
                {
                    this.exlHeaderReportCatalog.PartSeparator = '|';
                }
                // Registers the new-entry text box with the base form's input handling.
                this.RegisterInputControl(this.extxtNewItem);
                // Hooks an empty-state text handler to the search result list. The instance is not
                // kept in a field.
                new EmptyListHandler(advListEx_FilterList, "Keine Treffer", 0);
            }
        }
        #endregion

        #region public DialogResult CatalogDialog() - Eigenschaften

        /// <summary>
        /// If aLoadTree is true, reloads the tree first (which is a no-op when the project is
        /// unchanged). Then it sets the enabled state of the accept controls for the current view
        /// and blocks in ShowDialog until the form closes.
        /// </summary>
        public DialogResult ShowCatalogDialog(bool aLoadTree)
        {
            if (aLoadTree)
            {
                this.Load_CatalogTree();
            }

            // A result can only be reported for a non-root node, which is why the parent check
            // matters here. Root nodes are group headers added by BuildCatalogTree.
            if (m_curMode == Mode.SelectItem)
            {
                EnableDisableStateItems(this.tvCatalog.SelectedNode != null && this.tvCatalog.SelectedNode.Parent != null);
                this.tvCatalog.Focus();
            }
            else if (m_curMode == Mode.SearchItem)
            {
                EnableDisableStateItems(advListEx_FilterList.SelectedRow != null);
                this.advListEx_FilterList.Focus();
            }

            // Clears the wait cursor before the modal loop starts, since ShowDialog blocks until
            // the user closes the form.
            WaitCursor.Show(false);
            return this.ShowDialog();
        }
        #endregion

        #region Events (frmCatalogItem_Closing, btnNew_Click, btnLeftAction_Click, ...)

        /// <summary>
        /// DialogResult arrives here in one of three states. None comes from the accept footer
        /// button in OnFooterButton. Cancel comes from the cancel footer button. OK is set by
        /// TakeCatInfoOfSelNodeAndClose after a result type has already been chosen.
        /// </summary>
        private void frmCatalog_Closing(object sender, CancelEventArgs e)
        {
            // On accept, no result type is chosen yet, so the user is asked. Yes maps to OK_Entry,
            // No to Fault and Cancel to Briefing. If TakeCatInfoOfSelNodeAndClose finds nothing to
            // take, DialogResult stays None.
            if (this.DialogResult == DialogResult.None) // wenn neuer Report, ist noch kein Besichtigungsergebnis gesetzt -> nachfragen:
            {
                switch (MsgBox.AskYesNoCancel("Neuer Report ist", false, "OK", "Mangel", "Anweisung"))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        TakeCatInfoOfSelNodeAndClose(ReportItemTypes.OK_Entry);
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        TakeCatInfoOfSelNodeAndClose(ReportItemTypes.Fault);
                        break;
                    case System.Windows.Forms.DialogResult.Cancel:
                        TakeCatInfoOfSelNodeAndClose(ReportItemTypes.Briefing);
                        break;
                }
            }
            else if (this.DialogResult == DialogResult.Cancel && !MsgBox.AskYesNo("Neuer Report", false, "Verwerfen", "Weiter"))
            {
                e.Cancel = true; // falls User abbricht, Schließvorgang abbrechen
                return;
            }

            // Leaves the edit panel and returns to select mode, so the next ShowCatalogDialog does
            // not reopen in add mode.
            if (m_curMode == Mode.AddItem)
            {
                ShowEditPanel(false);
            }
        }
        /// <summary>
        /// Cancel-Aktion
        /// </summary>
        protected override void OnFooterButton(BaseForm.FooterButton button)
        {
            // Right footer button accepts; left footer button cancels.
            if (button == FooterButton.Right) //Übernehmen
            {
                // None is set on purpose rather than OK. It makes frmCatalog_Closing ask which
                // result type to attach; setting None alone does not close the dialog.
                this.DialogResult = DialogResult.None;
                this.Close();
            }
            else if (button == FooterButton.Left) //Abbrechen
            {
                // Setting a non-None DialogResult on a modal form closes it, which raises
                // frmCatalog_Closing with Cancel.
                this.DialogResult = DialogResult.Cancel;
            }
        }
        /// <summary>
        /// Übernehmen (neuen Katalogeintrag)-Aktion
        /// </summary>
        private void exibtnLeftAction_Click(object sender, EventArgs e)
        {
            // Tag is non-null only after extxtNewItem_TextChanged has seen user input. The
            // placeholder text from exibtnAddItem_Click is written with that handler detached, so
            // the placeholder alone never passes this check.
            if (extxtNewItem.Tag != null && !string.IsNullOrEmpty(extxtNewItem.Text))
            {
                string newDesc = extxtNewItem.Text.Trim();

                bool readyToInsert;
                // The item is created with no parent. If a tree node is selected, its parent ID is
                // filled in afterwards; otherwise the entry becomes a top-level node.
                BusinessObjects.CatalogItem cItem = App.Instance.DataMan.Catalogs.AddNewCatalogItem(null, newDesc, out readyToInsert);
                // When readyToInsert is false, no node is added and only the edit panel is closed.
                if (readyToInsert)
                {
                    CatalogTreeNode newCNode = new CatalogTreeNode(cItem.ID, cItem.Description, null);
                    // Marks the node as a catalog node, so tvCatalog_AfterSelect keeps the add
                    // button enabled when it is selected.
                    newCNode.CatalogType = "CAG";

                    CatalogTreeNode selCTNode = tvCatalog.SelectedNode as CatalogTreeNode;
                    // Without a selected node that has an ID, the new entry goes to the top level
                    // of the tree.
                    if (selCTNode == null || String.IsNullOrEmpty(selCTNode.ID))
                    {
                        tvCatalog.Nodes.Add(newCNode);
                    }
                    else
                    {
                        cItem.ID_Parent = selCTNode.ID;
                        // The node is attached to selCTNode through ParentNode rather than
                        // Nodes.Add.
                        newCNode.ParentNode = selCTNode;

                        // Passes the level that contains selCTNode to
                        // Utility.SetNodesWithChildsBold, so that level is processed again now
                        // that selCTNode has a child. Top-level nodes have no Parent and are
                        // skipped.
                        if (selCTNode.Parent != null)
                        {
                            Utility.SetNodesWithChildsBold(selCTNode.Parent.Nodes);
                        }
                    }
                    // Selecting the new node raises AfterSelect (when tree events are attached),
                    // which updates the header and the accept controls.
                    tvCatalog.SelectedNode = newCNode;
                }

                ShowEditPanel(false);
            }
        }
        /// <summary>
        /// Abbrechen (neuen Katalogeintrag)-Aktion
        /// </summary>
        private void exibtnRightAction_Click(object sender, EventArgs e)
        {
            ShowEditPanel(false);
        }
        /// <summary>
        /// TreeNodeSelectedIndexChangedNode
        /// </summary>
        private void tvCatalog_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // New entries can only be added under catalog ("CAG") nodes, not under project-process
            // ("PCY") nodes. A non-CatalogTreeNode selection leaves the button state unchanged.
            if (e.Node is CatalogTreeNode)
            {
                exibtnAddItem.Enabled = ((CatalogTreeNode)e.Node).CatalogType == "CAG";
            }

            // The finally block copies the header text into its tooltip on every path, including
            // the early return for root nodes.
            try
            {
                // Root nodes are group headers. They get no context menu and no header text, and
                // the accept controls stay disabled.
                if (e.Node.Parent == null)
                {
                    tvCatalog.ContextMenu = null;
                    exlHeaderReportCatalog.Text = null;
                    EnableDisableStateItems(false);
                    return;
                }
                else
                {
                    tvCatalog.ContextMenu = cmCatItem;
                    if (e.Node.Parent.Parent == null)
                    {
                        // A child of a root node gets this fixed label. The substring below would
                        // go past the end of the parent's path for such a node.
                        this.exlHeaderReportCatalog.Text = "Stammebene"; // Label der obersten Ebene
                    }
                    else
                    {
                        // Position des '|' in e.Node.FullPath von links, d.h. das Ende des 1. Elements:
                        int c = e.Node.FullPath.IndexOf(tvCatalog.PathSeparator) + 1;
                        // Skips the root element and shows the parent's path below the root. For
                        // example, node FullPath "Root|A|B" gives c = 4 + 1 = 5, and parent path
                        // "Root|A".Substring(5) gives "A". The first element is shared by node and
                        // parent, so c is valid for both paths.
                        this.exlHeaderReportCatalog.Text = e.Node.Parent.FullPath.Substring(c);
                    }
                }
            }
            finally
            {
                this.exlHeaderReportCatalog.ToolTipText = this.exlHeaderReportCatalog.Text;
            }

            // Reached only for non-root nodes, because the root branch returns before this.
            EnableDisableStateItems(true);
        }
        /// <summary>
        /// Vor dem Ausklappen der Ebene, diese fett schreiben, wenn diese Unterebenen hat
        /// </summary>
        private void tvCatalog_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Runs after a level is expanded, on that level's direct children.
            Utility.SetNodesWithChildsBold(e.Node.Nodes);
        }
        /// <summary>
        /// Icon "OK" gedrückt
        /// </summary>
        private void exibtnOK_Click(object sender, EventArgs e)
        {
            TakeCatInfoOfSelNodeAndClose(ReportItemTypes.OK_Entry);
        }
        /// <summary>
        /// Icon "Mangel" gedrückt
        /// </summary>
        private void exibtnFault_Click(object sender, EventArgs e)
        {
            TakeCatInfoOfSelNodeAndClose(ReportItemTypes.Fault);
        }
        /// <summary>
        /// Icon "Briefing" gedrückt
        /// </summary>
        private void exibtnBriefing_Click(object sender, EventArgs e)
        {
            TakeCatInfoOfSelNodeAndClose(ReportItemTypes.Briefing);
        }
        #endregion

        #region TreeNode-Funktionen

        /// <summary>
        /// Ladet die neuen Katalogdaten vom PocketPC
        /// </summary>
        public void Load_CatalogTree()
        {
            // Rebuilds only when the project changed. If a rebuild fails, m_curLoadID keeps its
            // old value, so the next call tries again.
            if (m_curLoadID != App.Instance.DataMan.CurrentProjectID)
            {
                // Clears the search and returns to tree mode, so no hits from the previous project
                // stay in the list.
                searchPanel.SearchText = null;
                HideSearchList();

                // Catalog data is loaded first, then the project processes; BuildCatalogTree reads
                // both. If either load fails, the method returns before the tree is cleared, so
                // the old tree stays visible.
                if (!App.Instance.DataMan.LoadCatalogDataFromDB(App.Instance.DataMan.CurrentProject_DB_ID, false))
                {
                    MsgBox.ShowWarning(App.Instance.LastError);
                    return;
                }
                if (!App.Instance.DataMan.LoadProjectProcessesOfCurProject(false))
                {
                    MsgBox.ShowWarning(App.Instance.LastError);
                    return;
                }

                WaitCursor.Show(true);
                // Detaches AfterSelect/AfterExpand while nodes are cleared and added, so their
                // handlers do not run on a half-built tree. The finally block re-attaches them.
                SetTreeEvents(false);
                tvCatalog.BeginUpdate();
                try
                {
                    tvCatalog.Nodes.Clear();
                    if (BuildCatalogTree())
                    {
                        // Recorded only after a successful build.
                        m_curLoadID = App.Instance.DataMan.CurrentProjectID;
                        Utility.SetNodesWithChildsBold(tvCatalog.Nodes);
                    }
                }
                catch (Exception e)
                {
                    Global.HandleError(this, e, "Load_CatalogTree()", "Fehler beim Laden von Daten.\r\n" + App.Instance.LastError);
                }
                finally
                {
                    WaitCursor.Show(false);
                    tvCatalog.EndUpdate();
                    SetTreeEvents(true);
                }
            }
        }

        /// <summary>
        /// Zunächst Treeview erstellen und den BaseNode anfügen.
        /// Danach alle Nodes ohne Eltern-Node(ParentID) an BaseNode anfügen.
        /// Zuletzt alle Nodes rekursiv an Eltern-Node anfügen.
        /// </summary>
        private Boolean BuildCatalogTree()
        {
            // Returns true only when both passes complete. Any exception is turned into
            // App.Instance.LastError, and false is returned. Empty catalog and process lists still
            // return true with an empty tree.
            bool ret = false;
            try
            {
                // Cleared so the caller's error message in Load_CatalogTree only shows text from
                // this build.
                App.Instance.LastError = null;

                int predictedCount = App.Instance.DataMan.Catalogs.ItemCount;
                if (predictedCount > 0)
                {
                    // The data items are copied into BaseTreeItem records first. The pass below
                    // then works on uniform ID/parent ID/description triples.
                    List<BaseTreeItem> tempNodes = new List<BaseTreeItem>(predictedCount);
                    // Maps each ID to its node. Parents may appear after their children in the
                    // source order, so a lookup (not a single ordered pass) decides whether a node
                    // already exists.
                    Dictionary<string, CatalogTreeNode> existingNodes = new Dictionary<string, CatalogTreeNode>(predictedCount);

                    // Katalogeinträge
                    foreach (BusinessObjects.CatalogItem ce in App.Instance.DataMan.Catalogs.Items.Values)
                    {
                        BaseTreeItem item = new BaseTreeItem(ce.ID, ce.ID_Parent, ce.Description);
                        tempNodes.Add(item);
                    }

                    foreach (BaseTreeItem item in tempNodes)
                    {
                        CatalogTreeNode newNode;
                        // Found means a child created this node earlier as a placeholder parent.
                        // The real text and type are filled in here. For example, child C (parent
                        // P) comes first: P is created as a placeholder and C is created under it.
                        // When P arrives later, this branch gives P its description and "CAG".
                        if (existingNodes.TryGetValue(item.ID_Source, out newNode))
                        {
                            newNode.Text = item.Description;
                            newNode.CatalogType = "CAG";

                            // falls Eltern noch nicht angelegt, deren Node hier vorab anlegen:
                            if (!string.IsNullOrEmpty(item.ID_Parent) && newNode.ParentNode == null)
                            {
                                CatalogTreeNode parNode;
                                if (!existingNodes.TryGetValue(item.ID_Parent, out parNode))
                                {
                                    parNode = new CatalogTreeNode(item.ID_Parent, null, null);
                                    existingNodes.Add(item.ID_Parent, parNode);
                                }

                                newNode.ParentNode = parNode;
                            }
                        }
                        else // noch nicht vorhanden also neu anlegen
                        {
                            if (string.IsNullOrEmpty(item.ID_Parent))
                            {
                                newNode = new CatalogTreeNode(item.ID_Source, item.Description, null, "CAG");
                                existingNodes.Add(item.ID_Source, newNode);
                            }
                            else
                            {
                                CatalogTreeNode parNode;
                                if (!existingNodes.TryGetValue(item.ID_Parent, out parNode))
                                {
                                    // Parent not seen yet: a placeholder is created with a visible
                                    // "unknown entry" label. If the real item never arrives, the
                                    // label stays in the tree.
                                    parNode = new CatalogTreeNode(item.ID_Parent, string.Format("Unbekannter Katalog-Eintrag: {0}", item.ID_Parent), null);
                                    existingNodes.Add(item.ID_Parent, parNode);
                                }
                                newNode = new CatalogTreeNode(item.ID_Source, item.Description, parNode, "CAG");
                                existingNodes.Add(item.ID_Source, newNode);
                            }
                        }
                    }

                    // Root Nodes dem Tree Control hinzufügen
                    foreach (CatalogTreeNode n in existingNodes.Values)
                    {
                        // Only nodes marked as root are added to the control. Children reach the
                        // tree through their ParentNode links.
                        if (n.IsRootNode)
                        {
                            tvCatalog.Nodes.Add(n);
                        }
                    }
                }

                // Bauplatzprüfungen
                List<BusinessObjects.ProjectProcessItem> bzList = App.Instance.DataMan.ProjectProcesses.Items;
                // Project processes are built the same way into a separate dictionary, so an ID
                // shared by a catalog item and a process item does not collide. Their nodes are
                // typed "PCY".
                if (bzList.Count > 0)
                {
                    List<BaseTreeItem> tempBZNodes = new List<BaseTreeItem>(bzList.Count);
                    Dictionary<string, CatalogTreeNode> existingBZNodes = new Dictionary<string, CatalogTreeNode>(bzList.Count);

                    foreach (BusinessObjects.ProjectProcessItem bzItem in bzList)
                    {
                        BaseTreeItem item = new BaseTreeItem(bzItem.ID, bzItem.ID_Parent, bzItem.Description);
                        // The process's Address_ID travels through ID_Reserved and ends up on the
                        // node, where TakeCatInfoOfSelNodeAndClose copies it into the report item.
                        item.ID_Reserved = bzItem.Address_ID;
                        tempBZNodes.Add(item);
                    }

                    foreach (BaseTreeItem item in tempBZNodes)
                    {
                        CatalogTreeNode newNode;
                        if (existingBZNodes.TryGetValue(item.ID_Source, out newNode))
                        {
                            newNode.Text = item.Description;
                            newNode.CatalogType = "PCY";
                            newNode.Address_ID = item.ID_Reserved;

                            // falls Eltern noch nicht angelegt, deren Node hier vorab anlegen:
                            if (!string.IsNullOrEmpty(item.ID_Parent) && newNode.ParentNode == null)
                            {
                                CatalogTreeNode parNode;
                                if (!existingBZNodes.TryGetValue(item.ID_Parent, out parNode))
                                {
                                    parNode = new CatalogTreeNode(item.ID_Parent, null, null);
                                    existingBZNodes.Add(item.ID_Parent, parNode);
                                }

                                newNode.ParentNode = parNode;
                            }
                        }
                        else // noch nicht vorhanden also neu anlegen
                        {
                            if (string.IsNullOrEmpty(item.ID_Parent))
                            {
                                newNode = new CatalogTreeNode(item.ID_Source, item.Description, null, "PCY");
                                newNode.Address_ID = item.ID_Reserved;
                                existingBZNodes.Add(item.ID_Source, newNode);
                            }
                            else
                            {
                                CatalogTreeNode parNode;
                                if (!existingBZNodes.TryGetValue(item.ID_Parent, out parNode))
                                {
                                    parNode = new CatalogTreeNode(item.ID_Parent, string.Format("Unbekannter BZP-Eintrag: {0}", item.ID_Parent), null);
                                    existingBZNodes.Add(item.ID_Parent, parNode);
                                }
                                newNode = new CatalogTreeNode(item.ID_Source, item.Description, parNode, "PCY");
                                newNode.Address_ID = item.ID_Reserved;
                                existingBZNodes.Add(item.ID_Source, newNode);
                            }
                        }
                    }

                    // Root Nodes dem Tree Control hinzufügen
                    foreach (CatalogTreeNode tn in existingBZNodes.Values)
                    {
                        if (tn.IsRootNode)
                        {
                            tvCatalog.Nodes.Add(tn);
                        }
                    }
                }
                ret = true;
            }
            catch (Exception ex)
            {
                App.Instance.LastError = string.Format("Fehler in Funktion '{0}'\r\n{1}", "BuildCatalogTree", ex.Message);
            }
            return ret;
        }
        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// neues Katalogelement anlegen
        /// </summary>
        private void ShowEditPanel(Boolean aShow)
        {
            // true enters add mode. The search panel is hidden, and both footer buttons are
            // disabled, so the dialog cannot be accepted or cancelled while an entry is being
            // typed.
            if (aShow)
            {
                m_curMode = Mode.AddItem;
                UpdateActionButtons(m_curMode);

                pSearch.Visible = false;
                pEdit.Visible = true;
                EnableDisableFooterButton(FooterButton.Left, false);
                EnableDisableFooterButton(FooterButton.Right, false);
            }
            else
            {
                // false returns to select mode. Accept is enabled again only for a non-root
                // selection, focus moves back to the tree, and the input flag is reset.
                m_curMode = Mode.SelectItem;
                UpdateActionButtons(m_curMode);

                pEdit.Visible = false;
                pSearch.Visible = true;
                EnableDisableFooterButton(FooterButton.Left, true);
                EnableDisableStateItems(this.tvCatalog.SelectedNode != null && this.tvCatalog.SelectedNode.Parent != null);
                this.tvCatalog.Focus();

                extxtNewItem.Tag = null;
            }
            // Scrolls the selected node into view after the panel swap has changed the tree's
            // visible height.
            if (this.tvCatalog.SelectedNode != null)
            {
                this.tvCatalog.SelectedNode.EnsureVisible();
            }
        }
        #endregion

        #region Edit - Events + Methods

        private void extxtNewItem_GotFocus(object sender, EventArgs e)
        {
            // Starts the timer, so the text is selected in timerSelectText_Tick shortly after
            // focus arrives rather than inside this focus event.
            timerSelectText.Enabled = true;
        }
        private void extxtNewItem_Clicking(object sender, EventArgs e)
        {
            // While only the placeholder is shown (Tag null), the first click empties the box. The
            // resulting TextChanged with length 0 keeps Tag null and the create button disabled.
            if (extxtNewItem.Tag == null)
            {
                extxtNewItem.Clear();
            }
        }
        private void extxtNewItem_TextChanged(object sender, EventArgs e)
        {
            // Tag works as a "user has typed something" flag that exibtnLeftAction_Click checks
            // before creating an entry.
            if (extxtNewItem.Text.Length == 0)
            {
                extxtNewItem.Tag = null;
                exibtnLeftAction.Enabled = false;
            }
            else
            {
                extxtNewItem.Tag = true;
                exibtnLeftAction.Enabled = true;
            }
        }
        private void timerSelectText_Tick(object sender, EventArgs e)
        {
            // Disabled first, so the selection happens once per focus gain.
            timerSelectText.Enabled = false;
            // Keeps create disabled while the box holds only the placeholder, so the placeholder
            // text cannot be saved as an entry.
            if (extxtNewItem.Tag == null)
            {
                exibtnLeftAction.Enabled = false;
            }
            extxtNewItem.SelectAll();
        }
        #endregion

        #region Interface IFilter

        /// <summary>
        /// IFilter member: the current search text, which may be null after a reset.
        /// </summary>
        public string GetFilterText()
        {
            return searchPanel.SearchText;
        }

        #endregion

        #region Sonstiges

        /// <summary>
        /// Alle Daten des Katalog-Controls löschen (Usereingaben speichern und löschen)
        /// </summary>
        public void ClearCatalogData(object sender, EventArgs e)
        {
            // Forces the next Load_CatalogTree to rebuild, and detaches the caller's report item.
            m_curLoadID = null;
            m_workReportItem = null;

            if (tvCatalog.Nodes.Count > 0)
            {
                // The tree's event handlers are detached before clearing, so AfterSelect does not
                // run for the selection reset.
                SetTreeEvents(false);
                tvCatalog.BeginUpdate();
                try
                {
                    tvCatalog.SelectedNode = null;
                    tvCatalog.Nodes.Clear();
                }
                finally
                {
                    tvCatalog.EndUpdate();
                }
            }
            searchPanel.SearchText = null;
            HideSearchList();
        }
        /// <summary>
        /// Aktiviert/Deaktiviert alle Statusbuttons und Ählichem der Form anhand des Übergabeparameters
        /// </summary>
        private void EnableDisableStateItems(Boolean enable)
        {
            // Accept, the three result buttons and the three context-menu items are always
            // switched together, so every way of reporting a result has the same enabled state.
            EnableDisableFooterButton(FooterButton.Right, enable);

            this.exibtnOK.Enabled = this.exibtnFault.Enabled = this.exibtnBriefing.Enabled = enable;
            this.cmItemReportItemAsOK.Enabled = this.cmItemReportItemAsNotOK.Enabled = this.cmItemReportItemAsBriefing.Enabled = enable;
        }

        /// <summary>
        /// Initialisiert die zugewiesenen Images der Aktions-ImageButtons.
        /// Es werden verschiedene Images und zustandesabhängige Images unterstützt.
        /// </summary>
        private void InitImageButtons()
        {
            // A failed image load is reported through Global.HandleError instead of throwing out
            // of the constructor.
            try
            {
                // Klasse ImageFactory.GetImage() läd im PNG-Format
                exibtnAddItem.ImageButtonUp = ImageFactory.GetImage("tb_plus.png", true);
                exibtnAddItem.ImageButtonDown = ImageFactory.GetImage("tb_plus_pressed.png", true);
                exibtnAddItem.DisabledImage = ImageFactory.GetImage("tb_plus_disabled.png", true);
                exibtnLeftAction.ImageButtonUp = ImageFactory.GetImage("tb_btnborder.png", true);
                exibtnLeftAction.ImageButtonDown = ImageFactory.GetImage("tb_btnborder_pressed.png", true);
                exibtnRightAction.ImageButtonUp = ImageFactory.GetImage("tb_btnborder.png", true);
                exibtnRightAction.ImageButtonDown = ImageFactory.GetImage("tb_btnborder_pressed.png", true);
                exibtnOK.ImageButtonUp = ImageFactory.GetImage("tb_OK.png", true);
                exibtnOK.ImageButtonDown = ImageFactory.GetImage("tb_OK_pressed.png", true);
                exibtnOK.DisabledImage = ImageFactory.GetImage("tb_OK_disabled.png", true);
                exibtnFault.ImageButtonUp = ImageFactory.GetImage("tb_fault.png", true);
                exibtnFault.ImageButtonDown = ImageFactory.GetImage("tb_fault_pressed.png", true);
                exibtnFault.DisabledImage = ImageFactory.GetImage("tb_fault_disabled.png", true);
                exibtnBriefing.ImageButtonUp = ImageFactory.GetImage("tb_briefing.png", true);
                exibtnBriefing.ImageButtonDown = ImageFactory.GetImage("tb_briefing_pressed.png", true);
                exibtnBriefing.DisabledImage = ImageFactory.GetImage("tb_briefing_disabled.png", true);
            }
            catch (Exception e)
            {
                Global.HandleError(this, e, "InitImageButtons()", "Fehler beim Initialisieren von Control-Elementen!");
            }
        }

        private void UpdateActionButtons(Mode aMode)
        {
            // Mode.SearchItem has no case, so the toolbar stays as it was when the search list was
            // shown.
            switch (aMode)
            {
                case Mode.SelectItem:
                    exibtnLeftAction.Visible = exibtnRightAction.Visible = false;
                    exibtnAddItem.Visible = exibtnOK.Visible = exibtnBriefing.Visible = exibtnFault.Visible = true;
                    break;
                case Mode.AddItem:
                    exibtnAddItem.Visible = exibtnOK.Visible = exibtnBriefing.Visible = exibtnFault.Visible = false;
                    exibtnLeftAction.Visible = exibtnRightAction.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// SelectItem = tree, AddItem = edit panel for a new entry, SearchItem = filtered result
        /// list.
        /// </summary>
        private enum Mode { SelectItem, AddItem, SearchItem }

        #endregion

        private void SetTreeEvents(bool on)
        {
            // Calls must alternate on/off; two "on" calls in a row would subscribe each handler
            // twice. Removing with a new delegate works because delegates compare equal when they
            // share target and method.
            if (on)
            {
                this.tvCatalog.AfterSelect += new TreeViewEventHandler(tvCatalog_AfterSelect);
                this.tvCatalog.AfterExpand += new TreeViewEventHandler(tvCatalog_AfterExpand);
            }
            else
            {
                this.tvCatalog.AfterSelect -= new TreeViewEventHandler(tvCatalog_AfterSelect);
                this.tvCatalog.AfterExpand -= new TreeViewEventHandler(tvCatalog_AfterExpand);
            }
        }

        private void exibtnAddItem_Click(object sender, EventArgs e)
        {
            // Detached while the placeholder is written, so Tag stays null and the placeholder
            // does not count as user input. It is re-attached at the end, so typing afterwards is
            // tracked.
            extxtNewItem.TextChanged -= new EventHandler(extxtNewItem_TextChanged);
            extxtNewItem.Tag = null;
            extxtNewItem.Text = "Bitte Katalogeintrag erfassen";
            ShowEditPanel(true);
            extxtNewItem.Focus();
            extxtNewItem.TextChanged += new EventHandler(extxtNewItem_TextChanged);
        }

        #region MTO-2482 - Suchfunktion im Katalog

        /// <summary>
        /// Returns to the tree and drops the old hits.
        /// </summary>
        private void searchPanel_SearchTextCleared(object sender, EventArgs e)
        {
            HideSearchList();
            advListEx_FilterList.DataRows.Clear();
        }
        /// <summary>
        /// Rebuilds the hit list on every text change. Fewer than 2 characters leaves it empty, and
        /// the finally block still runs in that case.
        /// </summary>
        private void searchPanel_SearchTextChanged(object sender, EventArgs e)
        {
            advListEx_FilterList.BeginUpdate();
            try
            {
                advListEx_FilterList.DataRows.Clear();
                if (string.IsNullOrEmpty(searchPanel.SearchText) || searchPanel.SearchText.Length < 2)
                {
                    return; //abort filtering
                }

                string query = searchPanel.SearchText;
                List<BusinessObjects.FilterItem> filteredList = new List<BusinessObjects.FilterItem>();

                foreach (BusinessObjects.CatalogItem cItem in App.Instance.DataMan.Catalogs.Items.Values)
                {
                    // Only entries with a parent are offered, matching the tree rule that root
                    // nodes cannot be reported.
                    if (cItem.ID_Parent != null && cItem.ContainsTextWithoutNullCheck(query))
                    {
                        BusinessObjects.FilterItem fItem = new BusinessObjects.FilterItem(cItem.ID);
                        fItem.Description = cItem.Description;
                        fItem.Type = "CAG";
                        fItem.SecondaryText = App.Instance.DataMan.GetCatalogPathFromID(cItem.ID, false, true, " | ", "");
                        filteredList.Add(fItem);
                    }
                }

                foreach (BusinessObjects.ProjectProcessItem bzItem in App.Instance.DataMan.ProjectProcesses.Items)
                {
                    if (bzItem.ID_Parent != null && bzItem.ContainsTextWithoutNullCheck(query))
                    {
                        BusinessObjects.FilterItem fItem = new BusinessObjects.FilterItem(bzItem.ID);
                        fItem.Description = bzItem.Description;
                        fItem.Type = "PCY";
                        fItem.SecondaryText = App.Instance.DataMan.GetProcessPath(bzItem);
                        filteredList.Add(fItem);
                    }
                }

                if (filteredList.Count > 0)
                {
                    // Catalog hits and process hits are merged and sorted together by
                    // FilterItem.DescriptionComparison.
                    filteredList.Sort(BusinessObjects.FilterItem.DescriptionComparison);

                    foreach (BusinessObjects.FilterItem fItem in filteredList)
                    {
                        Row r;
                        if (string.IsNullOrEmpty(fItem.SecondaryText))
                        {
                            // A hit without a path uses the name-only template pair (indexes 2/3,
                            // Primary cell height 30). A hit with a path uses the two-line pair
                            // (indexes 0/1).
                            r = new Row(2, 3, 4);
                            Global.SetRowData(r, new RowDataAction(1, fItem.Description));
                        }
                        else
                        {
                            r = new Row(0, 1, 4);
                            Global.SetRowData(r, new RowDataAction(1, fItem.Description));
                            Global.SetRowData(r, new RowDataAction(2, fItem.SecondaryText));
                        }

                        // Data slot 0 holds the ID and slot 3 the type ("CAG"/"PCY").
                        // TakeCatInfoOfSelNodeAndClose reads them back from StringData[0] and [3].
                        // Slots 1 and 2 feed the Primary and Secondary cells through their
                        // ColumnIndex.
                        Global.SetRowData(r, new RowDataAction(0, fItem.ID));
                        Global.SetRowData(r, new RowDataAction(3, fItem.Type));
                        this.advListEx_FilterList.DataRows.Add(r);
                    }
                }
            }
            finally
            {
                ((TextCell)this.advListEx_FilterList.Templates[0][0]).SelectedText = searchPanel.SearchText;
                ((TextCell)this.advListEx_FilterList.Templates[1][0]).SelectedText = searchPanel.SearchText;
                ((TextCell)this.advListEx_FilterList.Templates[2][0]).SelectedText = searchPanel.SearchText;
                ((TextCell)this.advListEx_FilterList.Templates[3][0]).SelectedText = searchPanel.SearchText;
                // Clearing DataRows also drops any selection, so accept is disabled until
                // advListEx_FilterList_RowSelect enables it again.
                advListEx_FilterList.EndUpdate();
                EnableDisableStateItems(false);
            }
        }

        private void searchPanel_SearchBoxEntered(object sender, EventArgs e)
        {
            // Switches to search mode: the header, tree and add button are hidden, and the list is
            // placed in front of the tree, which shares its docking area.
            m_curMode = Mode.SearchItem;
            exlHeaderReportCatalog.Visible = tvCatalog.Visible = exibtnAddItem.Visible = false;
            advListEx_FilterList.BringToFront();
            advListEx_FilterList.Show();
            
            //hide list if no element is selected
            if(advListEx_FilterList.SelectedRow == null)
            {
                EnableDisableStateItems(false);
            }
        }

        private void searchPanel_SearchBoxLeaved(object sender, EventArgs e)
        {
            // Only an exactly empty search text returns to the tree. With text present, the hit
            // list stays visible after the box loses focus.
            if (searchPanel.SearchText == string.Empty)
            {
                HideSearchList();
            }
        }

        private void HideSearchList()
        {
            // Restores tree mode and recomputes accept from the tree selection, which may differ
            // from what was selected in the list.
            m_curMode = Mode.SelectItem;
            exlHeaderReportCatalog.Visible = tvCatalog.Visible = exibtnAddItem.Visible = true;
            tvCatalog.BringToFront();
            tvCatalog.Focus();

            if (tvCatalog.SelectedNode != null && tvCatalog.SelectedNode.Parent != null && tvCatalog.SelectedNode is CatalogTreeNode)
            {
                EnableDisableStateItems(true);
            }
            else
            {
                EnableDisableStateItems(false);
            }
        }
        #endregion

        private void advListEx_FilterList_RowSelect(object sender, RowEventArgs e)
        {
            // Any selected hit can be reported, because the search only lists entries that have a
            // parent.
            EnableDisableStateItems(true);
        }

        #region Datenbank

        /// <summary>
        /// Writes the chosen entry into m_workReportItem and sets DialogResult.OK, which closes the
        /// modal form without another prompt in frmCatalog_Closing. If there is no report item, the
        /// type is _Unknown or nothing valid is selected in the active view, the method returns
        /// with nothing written.
        /// </summary>
        private void TakeCatInfoOfSelNodeAndClose(ReportItemTypes aReportItemType)
        {
            if (m_workReportItem == null || aReportItemType == ReportItemTypes._Unknown)
            {
                return;
            }

            if (m_curMode == Mode.SearchItem && advListEx_FilterList.SelectedRow != null)
            {
                m_workReportItem.Catalog_ID = advListEx_FilterList.SelectedRow.StringData[0];
                m_workReportItem.Catalog_Type = advListEx_FilterList.SelectedRow.StringData[3];
                
                // Search rows carry no address, so for a process entry it is looked up by ID. When
                // the lookup returns null, Address_ID keeps its previous value.
                if (m_workReportItem.Catalog_Type == "PCY")
                {
                    BusinessObjects.ProjectProcessItem pItem = App.Instance.DataMan.GetProcessItemWithCompanyFromID(m_workReportItem.Catalog_ID);
                    if(pItem != null)
                    {
                        m_workReportItem.Address_ID = pItem.Address_ID;
                    }
                }
            }
            else if (m_curMode == Mode.SelectItem && this.tvCatalog.SelectedNode != null && this.tvCatalog.SelectedNode is CatalogTreeNode && this.tvCatalog.SelectedNode.Parent != null)
            {
                CatalogTreeNode selNode = (CatalogTreeNode)this.tvCatalog.SelectedNode;
                m_workReportItem.Catalog_ID = selNode.ID;
                m_workReportItem.Catalog_Type = selNode.CatalogType;
                
                // Process nodes built by BuildCatalogTree carry the address directly. Other "PCY"
                // nodes fall back to the same lookup the search branch uses.
                if (!string.IsNullOrEmpty(selNode.Address_ID)) // Bauplatzprüfung-Element an Objekt übergeben
                {
                    m_workReportItem.Address_ID = selNode.Address_ID;
                }
                else if(selNode.CatalogType == "PCY")
                {
                    BusinessObjects.ProjectProcessItem pItem = App.Instance.DataMan.GetProcessItemWithCompanyFromID(selNode.ID);
                    if(pItem != null)
                    {
                        m_workReportItem.Address_ID = pItem.Address_ID;
                    }
                }
            }
            else
            {
                return;
            }

            // Derives the report item's object type from the chosen result type only after the
            // entry has been copied, so a failed selection leaves the item unchanged.
            m_workReportItem.ObjType = BusinessObjects.ProtocolReportItem.ReportObjTypeFromReportItemType(aReportItemType);

            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
