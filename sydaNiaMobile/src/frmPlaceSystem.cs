/*
 * Lets the user choose a place or a system for a report item from a tree, from a text search list,
 * or by adding a new entry. The caller sets View and WorkReportItem, then shows the form. Load
 * reads the root name, builds the tree from the flat list of items through Load_ItemTree and
 * BuildItemTree, selects the item's current ID, and then resets the item's dirty state. Selecting
 * in the tree, picking a search row, leaving the search, or pressing the left footer button writes
 * the chosen ID (or null) into the work item. The right footer button closes the form with OK. The
 * edit panel switches between SelectItem and AddItem mode so that new entries can be created in
 * the data and placed into the tree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using sydaNia.MobileLib;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.Controls;
using Resco.Controls.AdvancedList;


namespace sydaNia.Mobile
{
    /// <summary>
    /// The caller must assign WorkReportItem before the form loads, because Load and every
    /// selection handler write into it.
    /// </summary>
    public class frmPlaceSystem : sydaNia.MobileLib.Controls.BaseForm
    {
        #region embedded types

        /// <summary>
        /// SelectItem shows only the '+' button; AddItem hides it and shows the 'Anlegen' and
        /// 'Abbrechen' buttons next to the edit panel.
        /// </summary>
        private enum Mode { SelectItem, AddItem };
        /// <summary>
        /// Decides whether the tree, the search and the selection work on places with Place_ID, or
        /// on systems with System_ID.
        /// </summary>
        public enum ViewMode { Place, System };

        #endregion
        #region public properties

        /// <summary>
        /// Defaults to Place, the first enum member, unless the caller sets it before Load.
        /// </summary>
        public ViewMode View { get; set; }
        /// <summary>
        /// Target of every selection; its Place_ID or System_ID and its DirtyState are changed
        /// directly by this form.
        /// </summary>
        public ProtocolReportItem WorkReportItem
        {
            get { return m_workReportItem; }
            set { m_workReportItem = value; }
        }

        #endregion


        public frmPlaceSystem()
        {
            InitializeComponent();

            // This block is skipped inside the designer, so images, handlers and data-bound setup
            // run only at runtime.
            if (!sydaNia.MobileLib.Static.IsDesignTime)
            {
                InitImageButtons();
                // Start in select mode, so only the '+' button is visible in the toolbar.
                UpdateActionButtons(Mode.SelectItem);
                Utility.SetHideSelectionMode(tvPlace, false);
                
                // '|' must match the header's PartSeparator, because AfterSelect cuts the root
                // segment off FullPath with this separator and shows the rest in the header.
                tvPlace.PathSeparator = '|'.ToString();
                if (!exlHeader.HasPartSeparator())  exlHeader.PartSeparator = '|';
                
                this.RegisterInputControl(extxtNewItem);

                // The handler is created only for its effect on the filter list, with the text
                // shown for an empty result; the instance is not kept in a field.
                new sydaNia.MobileLib.RescoEx.EmptyListHandler(advListEx_FilterList, "Keine Treffer", 0);
            }
        }


        #region form events

        private void frmPlaceSystem_Load(object sender, EventArgs e)
        {
            try
            {
                // This name feeds the caption, the left button label and the search placeholder;
                // for a root name "Raum" the left button reads "Ohne Raum".
                m_curViewName = View == ViewMode.Place ? App.Instance.DataMan.ProjectPlaces.RootPlaceName : App.Instance.DataMan.ProjectPlaces.RootSystemName;
                this.Caption = m_curViewName;
                this.LeftButtonLabel = "Ohne " + m_curViewName;
                searchPanel.EmptyText = m_curViewName + " suchen...";


                // If the tree fails to load, the work item keeps its ID and its dirty state
                // unchanged.
                if (Load_ItemTree())
                {
                    string sSearchPlaceID = View == ViewMode.Place ? m_workReportItem.Place_ID : m_workReportItem.System_ID;
                    if (!string.IsNullOrEmpty(sSearchPlaceID))
                    {
                        // The ID is first checked against the loaded data, so a stale ID does not
                        // start a walk over the whole tree.
                        ProjectPlaceItem item = App.Instance.DataMan.ProjectPlaces.GetProjectPlaceByID(sSearchPlaceID);
                        if (item != null)
                        {
                            TreeViewWalker walker = new TreeViewWalker(tvPlace);
                            walker.SearchString = sSearchPlaceID;
                            walker.ProcessNode += treeViewWalker_ProcessNode_SelectCurrentPlace;
                            // Tree events are attached again at this point, so the selection fires
                            // AfterSelect, which writes the ID and sets DirtyState to New.
                            walker.ProcessTree();    // set tree to selected place
                        }
                    }
                    // This has to come after the walk, because the AfterSelect raised by the walk
                    // would otherwise leave the item marked New.
                    m_workReportItem.DirtyState = DirtyStates.Unchanged;   // reset dirty flag to begin with unchanged values!
                }
            }
            catch (Exception ex)
            {
                // Any failure during loading closes the form with Cancel after the error is
                // reported.
                Global.HandleError(this, ex, "frmPlaceSystem_Load()", string.Format("Fehler beim Laden der {0}auswahl-Form!.", m_curViewName));
                this.DialogResult = DialogResult.Cancel;
            }
            finally
            {
                // Hides the wait cursor even when loading throws or ends early.
                WaitCursor.Show(false);
            }
        }

        protected override void OnFooterButton(BaseForm.FooterButton button)
        {   
            if (button == FooterButton.Right)
            {   // 'Übernehmen'-Button    
                // The right button is enabled only while a valid tree node or search row is
                // selected, so the ID is already in the work item.
                DialogResult = DialogResult.OK;  // state will be set in TreeView.AfterSelect event          
            }
            else if (button == FooterButton.Left) 
            {   // 'Ohne {Platz/System}'-Button
                // 'Ohne' clears the ID for the current view and then closes the form with OK.
                if (View == ViewMode.Place) m_workReportItem.Place_ID = null;
                else if (View == ViewMode.System) m_workReportItem.System_ID = null;
                m_workReportItem.DirtyState = DirtyStates.New;  // highest DirtyState to save selection!
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Puts a prompt text into the edit box and opens the edit panel in AddItem mode.
        /// </summary>
        private void exibtnAddItem_Click(object sender, EventArgs e) // Button '+'
        {
            // TextChanged is detached so that setting the prompt text does not set Tag; a null Tag
            // marks the text as prompt and not as user input.
            extxtNewItem.TextChanged -= new EventHandler(extxtNewItem_TextChanged);
            extxtNewItem.Tag = null;
            extxtNewItem.Text = m_curViewName + " erfassen";
            ShowEditPanel(true);
            extxtNewItem.Focus();
            extxtNewItem.TextChanged += new EventHandler(extxtNewItem_TextChanged);
        }

        private void exibtnLeftAction_Click(object sender, EventArgs e) // Menü: 'Anlegen'
        {
            // Tag is null while the box holds only the prompt, so creating an entry named like the
            // prompt is refused.
            if (extxtNewItem.Tag != null && !string.IsNullOrEmpty(extxtNewItem.Text))
            {
                string newItemName = extxtNewItem.Text.Trim();
                bool added = false;
                bool isPlace = View == ViewMode.Place;
                DBTreeNode newNode = null;

                // && binds tighter than ||, so this reads as (place view with no places) or
                // (system view with no systems), and then a root has to be created first.
                if (isPlace && !App.Instance.DataMan.ProjectPlaces.HasPlaces || !isPlace && !App.Instance.DataMan.ProjectPlaces.HasSystems)
                {   // new root node
                    // The root is created with no parent and no name; the new item is created
                    // under the root's ID only if the root was added.
                    ProjectPlaceItem newItemRoot = App.Instance.DataMan.ProjectPlaces.AddNewPlaceOrSystem(isPlace ? PlaceTypes.PlaceRoot : PlaceTypes.SystemRoot, null, null, out added);
                    if (added)
                    {
                        DBTreeNode rootNode = new DBTreeNode(newItemRoot.ID, newItemRoot.Description, null);
                        ProjectPlaceItem newItem = App.Instance.DataMan.ProjectPlaces.AddNewPlaceOrSystem(isPlace ? PlaceTypes.Place : PlaceTypes.System, rootNode.ID, newItemName, out added);
                        if (added)
                        {
                            newNode = new DBTreeNode(newItem.ID, newItem.Description, rootNode);
                            // newNode got rootNode as parent in its constructor; only rootNode is
                            // added to the tree here.
                            tvPlace.Nodes.Add(rootNode);
                            Utility.SetNodesWithChildsBold(tvPlace.Nodes); // Schrift von Parentnode fett anzeigen, wenn Childnodes vorhanden sind
                        }
                    }
                }
                else
                {   // new platz or system
                    // The item is created without a parent; its parent is set below from the
                    // current tree selection.
                    ProjectPlaceItem newItem = App.Instance.DataMan.ProjectPlaces.AddNewPlaceOrSystem(isPlace ? PlaceTypes.Place : PlaceTypes.System, null, newItemName, out added);
                    if (added)
                    {
                        newNode = new DBTreeNode(newItem.ID, newItem.Description, null);
                        // child of root?
                        DBTreeNode sel = tvPlace.SelectedNode as DBTreeNode;
                        // With no selection, or a selected node with an empty ID, the new node is
                        // placed at the top level.
                        if (sel == null || String.IsNullOrEmpty(sel.ID))  // das los wenn noch nix vorhanden
                        {
                            tvPlace.Nodes.Add(newNode);
                        }
                        else
                        {
                            // The parent is set on both the data item and the tree node, so the
                            // node appears under the selected node.
                            newItem.ID_Parent = sel.ID;
                            newNode.ParentNode = sel;
                            // Refreshes the bold state in the level that holds sel, so sel turns
                            // bold now that it has a child.
                            if (sel.Parent != null) Utility.SetNodesWithChildsBold(sel.Parent.Nodes); // Schrift von Parentnode fett anzeigen, wenn Childnodes vorhanden sind
                        }
                    }
                }

                // Selecting the new node fires AfterSelect, which stores its ID in the work item
                // and enables the right button.
                if (added) tvPlace.SelectedNode = newNode;
                // The panel closes even if nothing was added, and its Tag is reset for the next
                // '+'.
                ShowEditPanel(false);
            }
        }

        private void exibtnRightAction_Click(object sender, EventArgs e)
        { // Menü: 'Abbrechen'
            ShowEditPanel(false);
        }

        #endregion

        #region helper methods

        /// <summary>
        /// aSearchString carries the walker's SearchString, which is the work item's current ID.
        /// </summary>
        private void treeViewWalker_ProcessNode_SelectCurrentPlace(object sender, TreeViewWalker.ProcessNodeEventArgs e, string aSearchString)
        {
            DBTreeNode node = e.Node as DBTreeNode;
            if (node == null) return;

            // Wenn ID schon gefunden wurde nicht die gesammt HirarchieTabelle durchlaufen sondern nach finden stoppen ansonsten schmierige Perfomance
            if (node.ID == aSearchString)
            {
                e.StopProcessing = true;
                // Setting SelectedNode raises AfterSelect, which copies this node's ID into the
                // work item.
                tvPlace.SelectedNode = e.Node;        
            }
        }

        #endregion

        #region TreeView event handling

        /// <summary>
        /// Top-level nodes are the root and cannot be chosen; their children show "Stammebene" in
        /// the header; deeper nodes show their parent's path without the root segment.
        /// </summary>
        private void tvReportPlace_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Top level: the return runs inside try, so finally still copies the emptied
                // header to the tooltip, and the work item's ID is left unchanged.
                if (e.Node.Parent == null)
                {   // Stammebene
                    tvPlace.ContextMenu = null;
                    exlHeader.Text = null;
                    e.Node.Expand();
                    EnableDisableFooterButton(FooterButton.Right, false);
                    return;
                }

                // The Popup of cmEmpty closes the form with OK, so opening the context menu acts
                // like 'Übernehmen' for a selectable node.
                tvPlace.ContextMenu = cmEmpty;          // Menü enablen
                if (e.Node.Parent.Parent == null)
                {   // Root Node selected
                    exlHeader.Text = "Stammebene";
                }
                else
                {
                    // Example: FullPath "Root|A|B" gives start 5, and the parent path "Root|A"
                    // from index 5 is "A".
                    int start = e.Node.FullPath.IndexOf(tvPlace.PathSeparator) + 1;
                    exlHeader.Text = e.Node.Parent.FullPath.Substring(start);
                }

            }
            finally
            {   // Caption in ToolTip übernehmen
                exlHeader.ToolTipText = exlHeader.Text;
            }

            // Only DBTreeNode carries an ID; any other node clears the ID and disables
            // 'Übernehmen'.
            if (e.Node is DBTreeNode)
            {
                if (View == ViewMode.Place) m_workReportItem.Place_ID = ((DBTreeNode)e.Node).ID;  // tvPlace_AfterSelect
                else if (View == ViewMode.System) m_workReportItem.System_ID = ((DBTreeNode)e.Node).ID;
                m_workReportItem.DirtyState = DirtyStates.New;  // highest DirtyState to save selection!
                EnableDisableFooterButton(FooterButton.Right, true);
            }
            else  // hier landen wir auch wenn 'Ohne' geklickt wird!
            {
                if (View == ViewMode.Place) m_workReportItem.Place_ID = null;
                else if (View == ViewMode.System) m_workReportItem.System_ID = null;
                EnableDisableFooterButton(FooterButton.Right, false);
            }
        }

        /// <summary>
        /// Children become visible only on expand, so their bold state is set here.
        /// </summary>
        private void tvReportPlace_AfterExpand(object sender, TreeViewEventArgs e)
        {   // Schrift vom Parentnode fett anzeigen, wenn Childnodes vorhanden sind.
            Utility.SetNodesWithChildsBold(e.Node.Nodes);
        }

        /// <summary>
        /// Cancelling keeps every top-level node open, so the tree can never fold down to the root
        /// alone.
        /// </summary>
        private void tvReportPlace_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        { // den Rootnode nicht zuklappbar machen!
            if (e.Node.Parent == null) e.Cancel = true;
        }

        #endregion

        #region other event

        /// <summary>
        /// Wired to the Popup of cmEmpty in InitializeComponent.
        /// </summary>
        private void ContinueWithSelectedPlace_Event(object sender, EventArgs e)
        {   // Menü 'Übernehmen'
            this.DialogResult = DialogResult.OK;
        }

        #endregion
        #region tree loading

        /// <summary>
        /// Returns true when the tree was built, including a built tree with no items; returns
        /// false when the data load or the build fails.
        /// </summary>
        public bool Load_ItemTree()
        {
            bool loaded = false;
            // Loads the project's places and systems; on failure the last error is shown and no
            // wait cursor is started.
            if (!App.Instance.DataMan.LoadProjectPlacesOfCurProject(false))
            {
                MsgBox.ShowWarning(App.Instance.LastError);
                return false;
            }

            WaitCursor.Show(true);
            // Tree events are detached while nodes are cleared and added, so AfterSelect cannot
            // overwrite the work item's ID; finally attaches them again.
            SetTreeEvents(false);
            tvPlace.BeginUpdate();
            try
            {
                tvPlace.Nodes.Clear();
                if (BuildItemTree())
                {
                    loaded = true;
                    Utility.SetNodesWithChildsBold(tvPlace.Nodes);
                }
            }
            catch (Exception ex)
            {
                Global.HandleError(this, ex, "Load_PlaceTree()", "Fehler beim Laden von Daten.\r\n" + App.Instance.LastError);
            }
            finally
            {
                WaitCursor.Show(false);
                tvPlace.EndUpdate();
                SetTreeEvents(true);
            }
            return loaded;
        }

        /// <summary>
        /// Makes one pass over the flat item list and builds a DBTreeNode per ID in a dictionary. A
        /// parent that is not yet seen gets a placeholder node, which is filled in when its own
        /// item comes up. Nodes left as roots are added to the tree. Errors go to LastError and
        /// give false.
        /// </summary>
        private bool BuildItemTree()
        {
            bool success = false;
            try
            {
                App.Instance.LastError = null;
                List<ProjectPlaceItem> items = View == ViewMode.Place ? App.Instance.DataMan.ProjectPlaces.GetAllPlaces() : App.Instance.DataMan.ProjectPlaces.GetAllSystems();
                if (items.Count > 0)
                {
                    List<BaseTreeItem> treeItems = new List<BaseTreeItem>(items.Count);
                    Dictionary<string, DBTreeNode> nodes = new Dictionary<string, DBTreeNode>(items.Count);

                    foreach (ProjectPlaceItem item in items)
                    {
                        treeItems.Add(new BaseTreeItem(item.ID, item.ID_Parent, item.Description));
                    }

                    DBTreeNode node, parentNode;
                    foreach (BaseTreeItem treeItem in treeItems)
                    {
                        // The node already exists as a placeholder parent of an earlier item, so
                        // it gets its real text and is linked to its own parent.
                        if (nodes.TryGetValue(treeItem.ID_Source, out node))
                        {   // node was already created as parent of another node
                            node.Text = treeItem.Description;
                            if (!string.IsNullOrEmpty(treeItem.ID_Parent) && node.ParentNode == null)
                            {
                                if (!nodes.TryGetValue(treeItem.ID_Parent, out parentNode))
                                {
                                    // The placeholder has no text; the text is set when that
                                    // parent's item is reached.
                                    parentNode = new DBTreeNode(treeItem.ID_Parent, null, null);
                                    nodes.Add(treeItem.ID_Parent, parentNode);
                                }
                                node.ParentNode = parentNode;
                            }
                        }
                        else if (string.IsNullOrEmpty(treeItem.ID_Parent))
                        {   // root node
                            node = new DBTreeNode(treeItem.ID_Source, treeItem.Description, null);
                            nodes.Add(treeItem.ID_Source, node);
                        }
                        else
                        {
                            // Example: items [B with parent A, then A with no parent]; B creates
                            // the placeholder A as "Unbekannter …: A", and A's own item later
                            // replaces the text at 318.
                            if (!nodes.TryGetValue(treeItem.ID_Parent, out parentNode))
                            {
                                parentNode = new DBTreeNode(treeItem.ID_Parent, string.Format("Unbekannter {0}-Eintrag: {1}", m_curViewName, treeItem.ID_Parent), null);
                                nodes.Add(treeItem.ID_Parent, parentNode);
                            }
                            node = new DBTreeNode(treeItem.ID_Source, treeItem.Description, parentNode);
                            // Dictionary.Add throws on a duplicate ID; the catch turns that into
                            // false with a message in LastError.
                            nodes.Add(treeItem.ID_Source, node);
                        }
                    }

                    // Only the nodes that report IsRootNode are added to the tree; a placeholder
                    // for a parent missing from the list stays a root with its "Unbekannter" text.
                    foreach (KeyValuePair<string, DBTreeNode> pair in nodes)
                    {
                        if (pair.Value.IsRootNode) tvPlace.Nodes.Add(pair.Value);
                    }
                }
                // An empty item list still counts as success and leaves the tree empty.
                success = true;
            }
            catch (Exception ex)
            {
                App.Instance.LastError = string.Format("Fehler in Funktion '{0}'\r\n{1}", "BuildItemTree", ex.Message);
            }
            return success;
        }

        #endregion
        #region popup edit panel - add new items

        /// <summary>
        /// Switches between the search panel (SelectItem) and the edit panel (AddItem), and keeps
        /// the selected node scrolled into view in both cases.
        /// </summary>
        private void ShowEditPanel(bool aShow)
        {
            if (aShow)
            {   
                m_curMode = Mode.AddItem;
                UpdateActionButtons(m_curMode);
                // 'Übernehmen' stays disabled while a new entry is being typed.
                EnableDisableFooterButton(BaseForm.FooterButton.Right, false);
                pSearch.Visible = false;
                pEdit.Visible = true;    // this must be the last command!    
            }
            else
            {   
                m_curMode = Mode.SelectItem;
                UpdateActionButtons(m_curMode);
                pEdit.Visible = false;
                pSearch.Visible = true;
                tvPlace.Focus();
                // The next '+' starts with the prompt state again.
                extxtNewItem.Tag = null;
            }
            if (tvPlace.SelectedNode != null) tvPlace.SelectedNode.EnsureVisible();
        }

        #region textbox new item

        private void extxtNewItem_GotFocus(object sender, EventArgs e)
        {
            // SelectAll is deferred by the timer (Interval 15) so that it runs after the focus
            // handling of the text box.
            timerSelectText.Enabled = true;   // select text in textbox
        }

        private void extxtNewItem_Clicking(object sender, EventArgs e)
        {
            // The first click into the prompt text clears it; Clear raises TextChanged with length
            // 0, which keeps Tag null and disables 'Anlegen'.
            if (extxtNewItem.Tag == null) extxtNewItem.Clear();
        }

        private void extxtNewItem_TextChanged(object sender, EventArgs e)
        {   // enable/disable left menu action
            // Tag serves as the flag for text typed by the user: true when the box has text, null
            // when it is empty.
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
        { // select text in textbox
            // The timer is used as a one-shot and turns itself off on the first tick.
            timerSelectText.Enabled = false;
            // While the prompt is shown, 'Anlegen' stays disabled even though the box is not
            // empty.
            if (extxtNewItem.Tag == null) exibtnLeftAction.Enabled = false;
            extxtNewItem.SelectAll();
        }
        #endregion

        #endregion
        #region advanced list search

        private void searchPanel_SearchTextCleared(object sender, EventArgs e)
        {
            // Emptying the search shows the tree again and syncs the work item with the tree
            // selection.
            HideSearchList();
            advListEx_FilterList.DataRows.Clear();
        }

        private void searchPanel_SearchTextChanged(object sender, EventArgs e)
        {

            // The filter list is rebuilt from scratch on every text change.
            advListEx_FilterList.BeginUpdate();
            try
            {
                advListEx_FilterList.DataRows.Clear();

                // With fewer than 2 characters no rows are shown; the return still runs finally,
                // which updates the highlight and disables 'Übernehmen'.
                if (string.IsNullOrEmpty(searchPanel.SearchText) || searchPanel.SearchText.Length < 2) return;
                List<ProjectPlaceItem> itemList = ProjectPlaceItemCollection.FilterItems(View == ViewMode.Place ? App.Instance.DataMan.ProjectPlaces.GetAllPlaces() : App.Instance.DataMan.ProjectPlaces.GetAllSystems(), searchPanel.SearchText);
                if (itemList != null)
                {
                    // Matches are sorted by description before the rows are added.
                    itemList.Sort(ProjectPlaceItem.DescriptionComparison);
                    string sPlacePath;
                    Row newDataRow;

                    foreach (ProjectPlaceItem item in itemList)
                    {
                        // Items with a null parent are the roots and are left out of the results.
                        if (item.ID_Parent != null)
                        {
                            // The parent's path with "|" between the parts is shown as the second
                            // line of a result.
                            sPlacePath = App.Instance.DataMan.GetPlacePathFromID(item.ID_Parent, "|", null);

                            #region RowTemplate
                            if (string.IsNullOrEmpty(sPlacePath))   
                            {   // if sPlacePath is empty we don't have a path - only description no secondary cell
                                // Template indices follow the order they were added: 2 and 3 are
                                // the name-only templates for normal and selected rows, and 0 and
                                // 1 at 458 are the two-line templates.
                                newDataRow = new Row(2, 3, 2); //Template ohne secondary Tex wird genommen
                                Global.SetRowData(newDataRow, new RowDataAction(1, item.Description));
                            }
                            else
                            {
                                newDataRow = new Row(0, 1, 3); //Template mit secondary Text wird genommen
                                Global.SetRowData(newDataRow, new RowDataAction(1, item.Description));
                                Global.SetRowData(newDataRow, new RowDataAction(2, sPlacePath)); 
                            }
                            #endregion 

                            // Column 0 holds the ID, which RowSelect reads back through
                            // StringData[0].
                            Global.SetRowData(newDataRow, new RowDataAction(0, item.ID));
                            
                            advListEx_FilterList.DataRows.Add(newDataRow);
                        }
                    }
                }
            }
            finally
            {
                ((TextCell)advListEx_FilterList.Templates[0][0]).SelectedText = searchPanel.SearchText;
                ((TextCell)advListEx_FilterList.Templates[1][0]).SelectedText = searchPanel.SearchText;
                ((TextCell)advListEx_FilterList.Templates[2][0]).SelectedText = searchPanel.SearchText;
                ((TextCell)advListEx_FilterList.Templates[3][0]).SelectedText = searchPanel.SearchText;
                // Before this, the search text is set as the highlighted text in the first cell of
                // all four templates, so matches stand out.
                advListEx_FilterList.EndUpdate();
                // After each change no row is selected, so 'Übernehmen' waits for a RowSelect.
                EnableDisableFooterButton(BaseForm.FooterButton.Right, false);
            }
        }

        private void searchPanel_SearchBoxEntered(object sender, EventArgs e)
        {
            // The list takes the tree's place in the layout; the header, tree and toolbar are
            // hidden while searching.
            exlHeader.Visible = tvPlace.Visible = toolpPlace.Visible = false;
            advListEx_FilterList.BringToFront();
            advListEx_FilterList.Show();
            if (advListEx_FilterList.SelectedRow == null) EnableDisableFooterButton(BaseForm.FooterButton.Right, false);
        }

        private void searchPanel_SearchBoxLeaved(object sender, EventArgs e)
        {
            // Leaving the box with text still in it keeps the result list visible.
            if (searchPanel.SearchText == string.Empty) HideSearchList();
        }

        private void HideSearchList()
        {
            exlHeader.Visible = tvPlace.Visible = toolpPlace.Visible = true;
            tvPlace.BringToFront();
            tvPlace.Focus();
            // The same rule as AfterSelect applies: only a non-top-level DBTreeNode counts, so a
            // row picked in the search list is replaced by the tree's selection.
            if (tvPlace.SelectedNode != null && tvPlace.SelectedNode.Parent != null && tvPlace.SelectedNode is DBTreeNode)
            {
                if (View == ViewMode.Place) m_workReportItem.Place_ID = ((DBTreeNode)tvPlace.SelectedNode).ID; // TreeView
                else if (View == ViewMode.System) m_workReportItem.System_ID = ((DBTreeNode)tvPlace.SelectedNode).ID;
                m_workReportItem.DirtyState = DirtyStates.New;  // highest DirtyState to save selection!
                EnableDisableFooterButton(BaseForm.FooterButton.Right, true);
            }
            else
            {
                if (View == ViewMode.Place) m_workReportItem.Place_ID = null;
                else if (View == ViewMode.System) m_workReportItem.System_ID = null;
                EnableDisableFooterButton(BaseForm.FooterButton.Right, false);
            }
        }

        #endregion

        /// <summary>
        /// A failure in loading the images is reported, and the form stays usable without them.
        /// </summary>
        private void InitImageButtons()
        {
            try
            {
                exibtnAddItem.ImageButtonUp = ImageFactory.GetImage("tb_plus.png", true);
                exibtnAddItem.ImageButtonDown = ImageFactory.GetImage("tb_plus_pressed.png", true);

                exibtnLeftAction.ImageButtonUp = ImageFactory.GetImage("tb_btnborder.png", true);
                exibtnLeftAction.ImageButtonDown = ImageFactory.GetImage("tb_btnborder_pressed.png", true);

                exibtnRightAction.ImageButtonUp = ImageFactory.GetImage("tb_btnborder.png", true);
                exibtnRightAction.ImageButtonDown = ImageFactory.GetImage("tb_btnborder_pressed.png", true);
            }
            catch (Exception ex)
            {
                Global.HandleError(this, ex, "InitImageButtons()", "Fehler beim Initialisieren von Control-Elementen!");
            }
        }

        private void UpdateActionButtons(Mode aMode)
        {
            switch (aMode)
            {
                default: break;
                case Mode.SelectItem:
                    exibtnLeftAction.Visible = false;
                    exibtnRightAction.Visible = false;
                    exibtnAddItem.Visible = true;
                    break;

                case Mode.AddItem:
                    exibtnAddItem.Visible = false;
                    exibtnLeftAction.Visible = true;
                    exibtnRightAction.Visible = true;
                    break;
            }
        }

        private void SetTreeEvents(bool on)
        {
            // Calls must alternate between on and off; two on calls in a row would attach each
            // handler twice.
            if (on)
            {
                tvPlace.BeforeCollapse += new TreeViewCancelEventHandler(tvReportPlace_BeforeCollapse);
                tvPlace.AfterSelect += new TreeViewEventHandler(tvReportPlace_AfterSelect);
                tvPlace.AfterExpand += new TreeViewEventHandler(tvReportPlace_AfterExpand);
            }
            else
            {
                // Removing with a new delegate works, because delegates with the same target and
                // method compare equal.
                tvPlace.BeforeCollapse -= new TreeViewCancelEventHandler(tvReportPlace_BeforeCollapse);
                tvPlace.AfterSelect -= new TreeViewEventHandler(tvReportPlace_AfterSelect);
                tvPlace.AfterExpand -= new TreeViewEventHandler(tvReportPlace_AfterExpand);
            }
        }

        private void advListEx_FilterList_RowSelect(object sender, RowEventArgs e)
        {
            // Column 0 of the row was filled with the item's ID when the filter list was built.
            if (View == ViewMode.Place) m_workReportItem.Place_ID = advListEx_FilterList.SelectedRow.StringData[0]; // advListEx_FilterList_RowSelect
            else if (View == ViewMode.System) m_workReportItem.System_ID = advListEx_FilterList.SelectedRow.StringData[0];
            m_workReportItem.DirtyState = DirtyStates.New;  // highest DirtyState to save selection!
            EnableDisableFooterButton(BaseForm.FooterButton.Right, true);
        }

    #region private members

        /// <summary>
        /// Tracks whether the edit panel is open; set only by ShowEditPanel.
        /// </summary>
        private Mode m_curMode;
        private ProtocolReportItem m_workReportItem;
        /// <summary>
        /// Root name of the current view; set in Load and used in labels, prompts and placeholder
        /// names.
        /// </summary>
        private string m_curViewName;

        #endregion
        #region designer code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout; the tree and the filter list share the same docked area, and the
        /// filter list starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.tvPlace = new System.Windows.Forms.TreeView();
            this.cmEmpty = new System.Windows.Forms.ContextMenu();
            this.pSearch = new System.Windows.Forms.Panel();
            this.searchPanel = new sydaNia.MobileLib.Controls.SearchPanel();
            this.pEdit = new System.Windows.Forms.Panel();
            this.extxtNewItem = new sydaNia.MobileLib.Controls.ExTextBox();
            this.exlHeader = new sydaNia.MobileLib.Controls.ExLabelGDI();
            this.timerSelectText = new System.Windows.Forms.Timer();
            this.toolpPlace = new System.Windows.Forms.Panel();
            this.exibtnAddItem = new sydaNia.MobileLib.Controls.ExImageButton();
            this.exibtnRightAction = new sydaNia.MobileLib.Controls.ExImageButton();
            this.exibtnLeftAction = new sydaNia.MobileLib.Controls.ExImageButton();
            this.advListEx_FilterList = new sydaNia.MobileLib.RescoEx.AdvancedListEx();
            this.RowTemplate = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
            this.SelectedRowTemplate = new Resco.Controls.AdvancedList.RowTemplate();
            this.TextCell3 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell4 = new Resco.Controls.AdvancedList.TextCell();
            this.RowTemplateOnlyName = new Resco.Controls.AdvancedList.RowTemplate();
            this.TextCell5 = new Resco.Controls.AdvancedList.TextCell();
            this.SelectedRowTemplateOnlyName = new Resco.Controls.AdvancedList.RowTemplate();
            this.TextCell6 = new Resco.Controls.AdvancedList.TextCell();
            this.m_content.SuspendLayout();
            this.pSearch.SuspendLayout();
            this.pEdit.SuspendLayout();
            this.toolpPlace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnAddItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnRightAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnLeftAction)).BeginInit();
            this.SuspendLayout();
            // 
            // toolbarAppTitle
            // 
            this.toolbarAppTitle.Size = new System.Drawing.Size(240, 29);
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
            this.m_content.Controls.Add(this.advListEx_FilterList);
            this.m_content.Controls.Add(this.tvPlace);
            this.m_content.Controls.Add(this.pSearch);
            this.m_content.Controls.Add(this.pEdit);
            this.m_content.Controls.Add(this.exlHeader);
            this.m_content.Controls.Add(this.toolpPlace);
            this.m_content.Size = new System.Drawing.Size(240, 263);
            // 
            // tvPlace
            // 
            this.tvPlace.ContextMenu = this.cmEmpty;
            this.tvPlace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvPlace.Location = new System.Drawing.Point(0, 40);
            this.tvPlace.Name = "tvPlace";
            this.tvPlace.PathSeparator = "|";
            this.tvPlace.ShowRootLines = false;
            this.tvPlace.Size = new System.Drawing.Size(240, 169);
            this.tvPlace.TabIndex = 0;
            // 
            // cmEmpty
            // 
            this.cmEmpty.Popup += new System.EventHandler(this.ContinueWithSelectedPlace_Event);
            // 
            // pSearch
            // 
            this.pSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.pSearch.Controls.Add(this.searchPanel);
            this.pSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pSearch.Location = new System.Drawing.Point(0, 18);
            this.pSearch.Name = "pSearch";
            this.pSearch.Size = new System.Drawing.Size(240, 22);
            // 
            // searchPanel
            // 
            this.searchPanel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.searchPanel.Location = new System.Drawing.Point(2, 2);
            this.searchPanel.Name = "searchPanel";
            this.searchPanel.Size = new System.Drawing.Size(236, 18);
            this.searchPanel.TabIndex = 10;
            this.searchPanel.SearchTextChanged += new System.EventHandler(this.searchPanel_SearchTextChanged);
            this.searchPanel.SearchBoxEntered += new System.EventHandler(this.searchPanel_SearchBoxEntered);
            this.searchPanel.SearchTextCleared += new System.EventHandler(this.searchPanel_SearchTextCleared);
            this.searchPanel.SearchBoxLeaved += new System.EventHandler(this.searchPanel_SearchBoxLeaved);
            // 
            // pEdit
            // 
            this.pEdit.Controls.Add(this.extxtNewItem);
            this.pEdit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pEdit.Location = new System.Drawing.Point(0, 209);
            this.pEdit.Name = "pEdit";
            this.pEdit.Size = new System.Drawing.Size(240, 24);
            this.pEdit.Visible = false;
            // 
            // extxtNewItem
            // 
            this.extxtNewItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.extxtNewItem.BackColor = System.Drawing.SystemColors.Info;
            this.extxtNewItem.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.extxtNewItem.ForeColor = System.Drawing.SystemColors.InfoText;
            this.extxtNewItem.Location = new System.Drawing.Point(2, 2);
            this.extxtNewItem.Name = "extxtNewItem";
            this.extxtNewItem.Size = new System.Drawing.Size(236, 20);
            this.extxtNewItem.TabIndex = 5;
            this.extxtNewItem.GotFocus += new System.EventHandler(this.extxtNewItem_GotFocus);
            this.extxtNewItem.Clicking += new System.EventHandler(this.extxtNewItem_Clicking);
            // 
            // exlHeader
            // 
            this.exlHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.exlHeader.BorderColor = System.Drawing.Color.Black;
            this.exlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.exlHeader.DrawStyle = sydaNia.MobileLib.Controls.ExLabelGDI.LabelDrawStyle.Autoshort;
            this.exlHeader.ForeColor = System.Drawing.Color.White;
            this.exlHeader.Location = new System.Drawing.Point(0, 0);
            this.exlHeader.Name = "exlHeaderReportPlace";
            this.exlHeader.PaddingLeft = 4;
            this.exlHeader.PaddingRight = 4;
            this.exlHeader.PartSeparator = '|';
            this.exlHeader.Size = new System.Drawing.Size(240, 18);
            this.exlHeader.TabIndex = 1;
            // 
            // timerSelectText
            // 
            this.timerSelectText.Interval = 15;
            this.timerSelectText.Tick += new System.EventHandler(this.timerSelectText_Tick);
            // 
            // toolpPlace
            // 
            this.toolpPlace.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.toolpPlace.Controls.Add(this.exibtnAddItem);
            this.toolpPlace.Controls.Add(this.exibtnRightAction);
            this.toolpPlace.Controls.Add(this.exibtnLeftAction);
            this.toolpPlace.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolpPlace.Location = new System.Drawing.Point(0, 233);
            this.toolpPlace.Name = "toolpPlace";
            this.toolpPlace.Size = new System.Drawing.Size(240, 30);
            // 
            // exibtnAddItem
            // 
            this.exibtnAddItem.HandleImageDispose = false;
            this.exibtnAddItem.Location = new System.Drawing.Point(10, 2);
            this.exibtnAddItem.Name = "exibtnAddItem";
            this.exibtnAddItem.Size = new System.Drawing.Size(26, 26);
            this.exibtnAddItem.TabIndex = 4;
            this.exibtnAddItem.Click += new System.EventHandler(this.exibtnAddItem_Click);
            // 
            // exibtnRightAction
            // 
            this.exibtnRightAction.ForeColor = System.Drawing.Color.White;
            this.exibtnRightAction.HandleImageDispose = false;
            this.exibtnRightAction.Location = new System.Drawing.Point(130, 3);
            this.exibtnRightAction.Name = "exibtnRightAction";
            this.exibtnRightAction.Size = new System.Drawing.Size(70, 24);
            this.exibtnRightAction.TabIndex = 3;
            this.exibtnRightAction.Text = "Abbrechen";
            this.exibtnRightAction.Visible = false;
            this.exibtnRightAction.Click += new System.EventHandler(this.exibtnRightAction_Click);
            // 
            // exibtnLeftAction
            // 
            this.exibtnLeftAction.ForeColor = System.Drawing.Color.White;
            this.exibtnLeftAction.HandleImageDispose = false;
            this.exibtnLeftAction.Location = new System.Drawing.Point(46, 3);
            this.exibtnLeftAction.Name = "exibtnLeftAction";
            this.exibtnLeftAction.Size = new System.Drawing.Size(70, 24);
            this.exibtnLeftAction.TabIndex = 2;
            this.exibtnLeftAction.Text = "Anlegen";
            this.exibtnLeftAction.Visible = false;
            this.exibtnLeftAction.Click += new System.EventHandler(this.exibtnLeftAction_Click);
            // 
            // advListEx_FilterList
            // 
            this.advListEx_FilterList.DataRows.Clear();
            this.advListEx_FilterList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advListEx_FilterList.DoubleBuffered = false;
            this.advListEx_FilterList.FocusOnClick = true;
            this.advListEx_FilterList.Location = new System.Drawing.Point(0, 40);
            this.advListEx_FilterList.Name = "advListEx_FilterList";
            this.advListEx_FilterList.ScrollbarWidth = 5;
            this.advListEx_FilterList.ShowScrollbar = false;
            this.advListEx_FilterList.Size = new System.Drawing.Size(240, 169);
            this.advListEx_FilterList.TabIndex = 3;
            this.advListEx_FilterList.Templates.Add(this.RowTemplate);
            this.advListEx_FilterList.Templates.Add(this.SelectedRowTemplate);
            this.advListEx_FilterList.Templates.Add(this.RowTemplateOnlyName);
            this.advListEx_FilterList.Templates.Add(this.SelectedRowTemplateOnlyName);
            this.advListEx_FilterList.ToolTipAllCell = true;
            this.advListEx_FilterList.ToolTipType = Resco.Controls.AdvancedList.ToolTipType.If;
            this.advListEx_FilterList.TouchScrolling = true;
            this.advListEx_FilterList.Visible = false;
            this.advListEx_FilterList.RowSelect += new Resco.Controls.AdvancedList.RowEventHandler(this.advListEx_FilterList_RowSelect);
            // 
            // RowTemplate
            // 
            this.RowTemplate.CellTemplates.Add(this.textCell1);
            this.RowTemplate.CellTemplates.Add(this.textCell2);
            this.RowTemplate.Height = 34;
            this.RowTemplate.Name = "RowTemplate";
            // 
            // textCell1
            // 
            this.textCell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell1.CellSource.ColumnIndex = 1;
            this.textCell1.DesignName = "textCell1";
            this.textCell1.Location = new System.Drawing.Point(4, 2);
            this.textCell1.Name = "Primary";
            this.textCell1.Size = new System.Drawing.Size(231, 16);
            this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell2
            // 
            this.textCell2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell2.CellSource.ColumnIndex = 2;
            this.textCell2.DesignName = "textCell2";
            this.textCell2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.textCell2.Location = new System.Drawing.Point(4, 18);
            this.textCell2.Name = "Secondary";
            this.textCell2.Size = new System.Drawing.Size(231, 16);
            // 
            // SelectedRowTemplate
            // 
            this.SelectedRowTemplate.BackColor = System.Drawing.Color.Lavender;
            this.SelectedRowTemplate.CellTemplates.Add(this.TextCell3);
            this.SelectedRowTemplate.CellTemplates.Add(this.TextCell4);
            this.SelectedRowTemplate.Height = 34;
            this.SelectedRowTemplate.Name = "SelectedRowTemplate";
            // 
            // TextCell3
            // 
            this.TextCell3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell3.CellSource.ColumnIndex = 1;
            this.TextCell3.DesignName = "TextCell3";
            this.TextCell3.Location = new System.Drawing.Point(4, 2);
            this.TextCell3.Name = "Primary";
            this.TextCell3.Size = new System.Drawing.Size(231, 16);
            this.TextCell3.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell4
            // 
            this.TextCell4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell4.CellSource.ColumnIndex = 2;
            this.TextCell4.DesignName = "TextCell4";
            this.TextCell4.Location = new System.Drawing.Point(4, 18);
            this.TextCell4.Name = "Secondary";
            this.TextCell4.Size = new System.Drawing.Size(231, 16);
            // 
            // RowTemplateOnlyName
            // 
            this.RowTemplateOnlyName.CellTemplates.Add(this.TextCell5);
            this.RowTemplateOnlyName.Height = 32;
            this.RowTemplateOnlyName.Name = "RowTemplateOnlyName";
            // 
            // TextCell5
            // 
            this.TextCell5.Alignment = Resco.Controls.AdvancedList.Alignment.Near;
            this.TextCell5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell5.CellSource.ColumnIndex = 1;
            this.TextCell5.DesignName = "TextCell5";
            this.TextCell5.Location = new System.Drawing.Point(4, 2);
            this.TextCell5.Name = "Primary";
            this.TextCell5.Size = new System.Drawing.Size(231, 30);
            this.TextCell5.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // SelectedRowTemplateOnlyName
            // 
            this.SelectedRowTemplateOnlyName.BackColor = System.Drawing.Color.Lavender;
            this.SelectedRowTemplateOnlyName.CellTemplates.Add(this.TextCell6);
            this.SelectedRowTemplateOnlyName.Height = 32;
            this.SelectedRowTemplateOnlyName.Name = "SelectedRowTemplateOnlyName";
            // 
            // TextCell6
            // 
            this.TextCell6.Alignment = Resco.Controls.AdvancedList.Alignment.Near;
            this.TextCell6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell6.CellSource.ColumnIndex = 1;
            this.TextCell6.DesignName = "TextCell6";
            this.TextCell6.Location = new System.Drawing.Point(4, 2);
            this.TextCell6.Name = "Primary";
            this.TextCell6.Size = new System.Drawing.Size(231, 30);
            this.TextCell6.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // frmPlaceSystem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "frmPlace";
            this.RightButtonLabel = "Übernehmen";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmPlaceSystem_Load);
            this.m_content.ResumeLayout(false);
            this.pSearch.ResumeLayout(false);
            this.pEdit.ResumeLayout(false);
            this.toolpPlace.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exibtnAddItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnRightAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnLeftAction)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private sydaNia.MobileLib.Controls.ExLabelGDI exlHeader;
        private System.Windows.Forms.TreeView tvPlace;
        private System.Windows.Forms.Panel pEdit;
        private sydaNia.MobileLib.Controls.ExTextBox extxtNewItem;
        private System.Windows.Forms.ContextMenu cmEmpty;
        private System.Windows.Forms.Timer timerSelectText;
        private System.Windows.Forms.Panel pSearch;
        private System.Windows.Forms.Panel toolpPlace;
        private sydaNia.MobileLib.Controls.ExImageButton exibtnLeftAction;
        private sydaNia.MobileLib.Controls.ExImageButton exibtnRightAction;
        private sydaNia.MobileLib.Controls.SearchPanel searchPanel;
        private sydaNia.MobileLib.RescoEx.AdvancedListEx advListEx_FilterList;
        /// <summary>
        /// This template and the three after it are added to the filter list in the order 0 to 3,
        /// and the Row constructors in the search code use these indices.
        /// </summary>
        private Resco.Controls.AdvancedList.RowTemplate RowTemplate;
        private Resco.Controls.AdvancedList.TextCell textCell1;
        private Resco.Controls.AdvancedList.TextCell textCell2;
        private Resco.Controls.AdvancedList.RowTemplate SelectedRowTemplate;
        private Resco.Controls.AdvancedList.TextCell TextCell3;
        private Resco.Controls.AdvancedList.TextCell TextCell4;
        private Resco.Controls.AdvancedList.RowTemplate RowTemplateOnlyName;
        private Resco.Controls.AdvancedList.TextCell TextCell5;
        private Resco.Controls.AdvancedList.RowTemplate SelectedRowTemplateOnlyName;
        private Resco.Controls.AdvancedList.TextCell TextCell6;
        private sydaNia.MobileLib.Controls.ExImageButton exibtnAddItem;


        #endregion
    }
}
