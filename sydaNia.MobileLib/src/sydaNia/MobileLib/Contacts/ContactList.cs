/*
 * Shows contacts in a Resco advanced list, taken either from the Pocket Outlook contact store or
 * from a list the caller supplies, with search-as-you-type filtering, an index bar and a pop-up
 * letter jump control. LoadData drives the normal path: it loads m_workContacts once if it is
 * null, sorts it, turns each contact into a five-column row (ID, primary text, secondary text,
 * function, craft) and then updates the search engine and index bar. Filtering starts with
 * InitFilter, which hands the current rows to the SearchEngine. Each change to the search text
 * then runs LoadData's filter branch, and clearing the text restores the stored rows. The template
 * list holds m_TemplateCount normal layouts followed by the same number of highlighted clones, so
 * normal template i always pairs with selected template i + m_TemplateCount. Selection changes, a
 * context-menu choice and a double tap are reported through the ContactSelected, ContactChosen and
 * ContactInfoRequest events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Resco.Controls.AdvancedList;
using InTheHand.WindowsMobile.PocketOutlook;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.Controls;
using sydaNia.MobileLib.RescoEx;
using sydaNia.MobileLib.Win32;

namespace sydaNia.MobileLib.Contacts
{
    /// <summary>
    /// Implements IFilter so the FilteredTextCell wrappers built in the constructor can read the
    /// current search text back through GetFilterText.
    /// </summary>
    public class ContactList : UserControl, IFilter
    {
        #region DataMembers
        private IContainer components;
        private AdvancedListEx advList_Contacts;
        private TitleControl ctrlTitle;
        private IndexBar indexBar1;
        private IndexControl indexCtrl;
        private ContextMenu cmEmpty;
        private Label labelInfo;
        private Panel pSearch;
        private Panel pnlInfo;
        private Panel pMain;
        private RowTemplate Simple;
        private TextCell textCell1;
        private RowTemplate Detail;
        private TextCell textCell2;
        private TextCell textCell3;
        private RowTemplate DetailFull;
        private TextCell textCell4;
        private TextCell textCell5;
        private TextCell textCell6;
        private TextCell textCell7;
        private TextCell textCell8;
        private TextCell textCell9;

        /// <summary>
        /// Created before InitializeComponent, so it already exists when the search panel handlers
        /// are wired.
        /// </summary>
        readonly private SearchEngine m_searchEngine;
        /// <summary>
        /// Number of designer templates (three), captured before the selected clones are appended.
        /// It is the fixed offset between a normal template and its highlighted twin.
        /// </summary>
        readonly private int m_TemplateCount = 0;

        /// <summary>
        /// True between InitFilter and ClearFilter. It switches LoadData into the search branch and
        /// makes FilterText return the typed text.
        /// </summary>
        bool bFilterActive = false;
        /// <summary>
        /// Set only while InitFilter runs, so searchPanel_SearchBoxLeaved cannot clear the filter
        /// in the middle of its set-up.
        /// </summary>
        bool bFilterInitialization = false;

        /// <summary>
        /// Gradient used for caller-supplied sources. m_alternativeGradientColor is used for the
        /// Outlook source. Both are applied in LoadCurContactSource.
        /// </summary>
        GradientColor m_initialGradientColor;
        GradientColor m_alternativeGradientColor;
        bool m_AllowChoice = true;
        ContactSourceTypes m_contactSource = ContactSourceTypes.PIM;

        /// <summary>
        /// Caller-supplied contacts. LoadPRPContacts adopts this same list object, so SortContacts
        /// reorders the caller's list in place.
        /// </summary>
        List<ContactItem> m_prpContacts;

        /// <summary>
        /// Count of KeyDown events for the same arrow key with no KeyUp in between.
        /// CheckRepeatedKey opens the jump control at 12.
        /// </summary>
        int m_repeatCounter = 0;
        Keys m_repeatLastKey = Keys.None;
        bool m_repeatTimerActivated = false;
        /// <summary>
        /// Cast to int, this is the index of the normal template that new rows use.
        /// </summary>
        CL_RowTemplate m_RowTemplate;
        CL_RowView m_RowView;
        Color m_selectionBackColor;
        Color m_selectionForeColor;
        string m_emptyListText = "Tippen Sie auf Menü, Neuer Kontakt um einen neuen Kontakt anzulegen.";
        string m_noMatchesText = "Keine Übereinstimmungen: ";
        /// <summary>
        /// Contacts currently backing the list. Null means the next non-filter LoadData must load
        /// the source again.
        /// </summary>
        List<ContactItem> m_workContacts;

        /// <summary>
        /// Created lazily by InitOutlookSession and released in Dispose.
        /// </summary>
        OutlookSession myOutlook = null;
        private SearchPanel searchPanel;

        /// <summary>
        /// Armed by MouseDown when a tap lands on the row that is already active, and read by the
        /// DoubleClick handler.
        /// </summary>
        bool openSelContact = false;
        #endregion

        #region Constructor

        public ContactList()
        {
            m_searchEngine = new SearchEngine();

            InitializeComponent();

            // set the filter
            advList_Contacts.Templates[0][0] = new FilteredTextCell(this, (TextCell)advList_Contacts.Templates[0][0]);
            // Only text cells are wrapped. The indices follow the designer order: Simple has one
            // cell, Detail has two, and DetailFull has six.
            advList_Contacts.Templates[1][0] = new FilteredTextCell(this, (TextCell)advList_Contacts.Templates[1][0]);
            advList_Contacts.Templates[1][1] = new FilteredTextCell(this, (TextCell)advList_Contacts.Templates[1][1]);
            advList_Contacts.Templates[2][0] = new FilteredTextCell(this, (TextCell)advList_Contacts.Templates[2][0]);
            advList_Contacts.Templates[2][1] = new FilteredTextCell(this, (TextCell)advList_Contacts.Templates[2][1]);
            // In DetailFull, cells 3 and 5 are the Position and Craft data cells. Cells 2 and 4
            // hold the constant "F:" and "G:" labels and are left unwrapped.
            advList_Contacts.Templates[2][3] = new FilteredTextCell(this, (TextCell)advList_Contacts.Templates[2][3]);
            advList_Contacts.Templates[2][5] = new FilteredTextCell(this, (TextCell)advList_Contacts.Templates[2][5]);

            // build the selected templates
            m_TemplateCount = advList_Contacts.Templates.Count;

            // The wrapping above runs first, so every clone is taken from an already wrapped
            // template. With three designer templates, the clones land at indices 3 to 5.
            for (int i = 0; i < m_TemplateCount; i++)
            {
                RowTemplate aTemplate = advList_Contacts.Templates[i].Clone();
                aTemplate.BackColor = SystemColors.Highlight;
                aTemplate.ForeColor = SystemColors.HighlightText;
                // The highlighted clones get their own dark-to-grey vertical gradient.
                // ChangeGradientBackColor later touches only the normal templates, so this
                // gradient stays in place.
                aTemplate.GradientBackColor = new GradientColor(Color.FromArgb(0, 0, 0), Color.Transparent, Color.Transparent, Color.FromArgb(128, 128, 128), FillDirection.Vertical);

                // In the selected DetailFull layout the green function and craft cells are set to
                // Transparent, which takes the template's highlight text colour.
                if (aTemplate.Name == "DetailFull")
                {
                    aTemplate[3].ForeColor = Color.Transparent;
                    aTemplate[5].ForeColor = Color.Transparent;

                }
                advList_Contacts.Templates.Add(aTemplate);
            }

            EmptyListText = "Tippen Sie auf Menü, Neuer Kontakt um einen neuen Kontakt anzulegen.";
            NoMatchesText = "Keine Übereinstimmungen: ";

            // Places the hidden jump control once at start-up. The Resize hook below repeats this
            // whenever the size changes.
            SetJumpPanelLocation();

            Resize += new System.EventHandler(ContactList_Resize);
        }
        #endregion
        #region eXtensions...

        private void ContactList_ParentChanged(object sender, System.EventArgs e)
        {
            // TopLevelControl is only meaningful once the control has a parent. The as cast yields
            // null when the top-level control isn't a BaseForm.
            searchPanel.RegisterSearchBoxInputControl(TopLevelControl as BaseForm);
        }

        private void ContactList_Resize(object sender, System.EventArgs e)
        {
            SetJumpPanelLocation();
        }

        #endregion
        #region Euventhandling

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

                // The Outlook session is not held in the components container, so it has to be
                // released here separately.
                DisposeOutlookSession();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The data columns are 1 for bold primary text, 2 for secondary text, 3
        /// for the green function and 4 for the green craft. Column 0 holds the ID and is never
        /// drawn. The info panel shares the list's Fill area and is hidden behind it, and indexCtrl
        /// floats above pMain.
        /// </summary>
        private void InitializeComponent()
        {
            pSearch = new Panel();
            searchPanel = new SearchPanel();
            advList_Contacts = new AdvancedListEx();
            cmEmpty = new ContextMenu();
            Simple = new RowTemplate();
            textCell1 = new TextCell();
            Detail = new RowTemplate();
            textCell2 = new TextCell();
            textCell3 = new TextCell();
            DetailFull = new RowTemplate();
            textCell4 = new TextCell();
            textCell5 = new TextCell();
            textCell6 = new TextCell();
            textCell7 = new TextCell();
            textCell8 = new TextCell();
            textCell9 = new TextCell();
            pnlInfo = new Panel();
            labelInfo = new Label();
            pMain = new Panel();
            indexBar1 = new IndexBar();
            ctrlTitle = new TitleControl();
            indexCtrl = new IndexControl();
            pSearch.SuspendLayout();
            pnlInfo.SuspendLayout();
            pMain.SuspendLayout();
            SuspendLayout();
            // 
            // pSearch
            // 
            pSearch.BackColor = Color.FromArgb(51, 51, 51);
            pSearch.Controls.Add(searchPanel);
            pSearch.Dock = System.Windows.Forms.DockStyle.Top;
            pSearch.Location = new System.Drawing.Point(0, 22);
            pSearch.Name = "pSearch";
            pSearch.Size = new System.Drawing.Size(240, 22);
            // 
            // searchPanel
            // 
            searchPanel.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            searchPanel.EmptyText = "Namen oder Nummer suchen...";
            searchPanel.Location = new System.Drawing.Point(2, 2);
            searchPanel.Name = "searchPanel";
            searchPanel.Size = new System.Drawing.Size(236, 18);
            searchPanel.TabIndex = 0;
            searchPanel.SearchTextChanged += new System.EventHandler(searchPanel_SearchTextChanged);
            searchPanel.SearchBoxEntered += new System.EventHandler(searchPanel_SearchBoxEntered);
            searchPanel.SearchTextCleared += new System.EventHandler(searchPanel_SearchTextCleared);
            searchPanel.SearchBoxLeaved += new System.EventHandler(searchPanel_SearchBoxLeaved);
            // 
            // advList_Contacts
            // 
            advList_Contacts.BackColor = System.Drawing.SystemColors.Window;
            advList_Contacts.ContextMenu = cmEmpty;
            advList_Contacts.DataRows.Clear();
            advList_Contacts.Dock = System.Windows.Forms.DockStyle.Fill;
            advList_Contacts.Location = new System.Drawing.Point(0, 62);
            advList_Contacts.Name = "advList_Contacts";
            advList_Contacts.SelectedTemplateIndex = 1;
            advList_Contacts.ShowScrollbar = false;
            advList_Contacts.Size = new System.Drawing.Size(240, 206);
            advList_Contacts.TabIndex = 5;
            advList_Contacts.Templates.Add(Simple);
            advList_Contacts.Templates.Add(Detail);
            advList_Contacts.Templates.Add(DetailFull);
            advList_Contacts.ToolTipType = Resco.Controls.AdvancedList.ToolTipType.OneButtonMode;
            advList_Contacts.TouchScrolling = true;
            advList_Contacts.RowSelect += new Resco.Controls.AdvancedList.RowEventHandler(advList_Contacts_RowSelect);
            advList_Contacts.DoubleClick += new EventHandler(advList_Contacts_DoubleClick);
            advList_Contacts.MouseDown += new System.Windows.Forms.MouseEventHandler(this.advList_Contacts_MouseDown);
            advList_Contacts.KeyUp += new System.Windows.Forms.KeyEventHandler(this.advList_Contacts_KeyUp);
            advList_Contacts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.advList_Contacts_KeyDown);

            cmEmpty.Popup += new System.EventHandler(cmEmpty_Popup);

            // 
            // Simple
            // 
            Simple.CellTemplates.Add(textCell1);
            Simple.Height = 15;
            Simple.Name = "Simple";
            // 
            // textCell1
            // 
            textCell1.CellSource.ColumnIndex = 1;
            textCell1.DesignName = "textCell1";
            textCell1.Location = new Point(0, 0);
            textCell1.Name = "Description";
            textCell1.Size = new Size(-1, 15);
            textCell1.TextFont = new Font("Tahoma", 8F, FontStyle.Bold);
            // 
            // Detail
            // 
            Detail.CellTemplates.Add(textCell2);
            Detail.CellTemplates.Add(textCell3);
            Detail.Height = 28;
            Detail.Name = "Detail";
            // 
            // textCell2
            // 
            textCell2.CellSource.ColumnIndex = 1;
            textCell2.DesignName = "textCell2";
            textCell2.Location = new Point(0, 0);
            textCell2.Name = "Description";
            textCell2.Size = new Size(-1, 14);
            textCell2.TextFont = new Font("Tahoma", 8F, FontStyle.Bold);
            // 
            // textCell3
            // 
            textCell3.CellSource.ColumnIndex = 2;
            textCell3.DesignName = "textCell3";
            textCell3.Location = new Point(0, 14);
            textCell3.Name = "Description2";
            textCell3.Size = new Size(-1, 13);
            textCell3.TextFont = new Font("Tahoma", 7F, FontStyle.Regular);
            // 
            // DetailFull
            // 
            DetailFull.CellTemplates.Add(textCell4);
            DetailFull.CellTemplates.Add(textCell5);
            DetailFull.CellTemplates.Add(textCell6);
            DetailFull.CellTemplates.Add(textCell7);
            DetailFull.CellTemplates.Add(textCell8);
            DetailFull.CellTemplates.Add(textCell9);
            DetailFull.Height = 41;
            DetailFull.Name = "DetailFull";
            // 
            // textCell4
            // 
            textCell4.CellSource.ColumnIndex = 1;
            textCell4.DesignName = "textCell4";
            textCell4.Location = new Point(0, 0);
            textCell4.Name = "Description";
            textCell4.Size = new Size(-1, 14);
            textCell4.TextFont = new Font("Tahoma", 8F, FontStyle.Bold);
            // 
            // textCell5
            // 
            textCell5.CellSource.ColumnIndex = 2;
            textCell5.DesignName = "textCell5";
            textCell5.Location = new Point(0, 14);
            textCell5.Name = "Description2";
            textCell5.Size = new Size(-1, 13);
            textCell5.TextFont = new Font("Tahoma", 7F, FontStyle.Regular);
            // 
            // textCell6
            // 
            textCell6.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
            textCell6.CellSource.ConstantData = "F:";
            textCell6.DesignName = "textCell6";
            textCell6.Location = new Point(0, 28);
            textCell6.Name = "PositionText";
            textCell6.Size = new Size(12, 13);
            textCell6.TextFont = new Font("Tahoma", 7F, FontStyle.Regular);
            // 
            // textCell7
            // 
            textCell7.CellSource.ColumnIndex = 3;
            textCell7.DesignName = "textCell7";
            textCell7.ForeColor = Color.Green;
            textCell7.Location = new Point(12, 27);
            textCell7.Name = "Position";
            textCell7.Size = new Size(108, 13);
            // 
            // textCell8
            // 
            textCell8.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
            textCell8.CellSource.ConstantData = "G:";
            textCell8.DesignName = "textCell8";
            textCell8.Location = new Point(120, 28);
            textCell8.Name = "CraftText";
            textCell8.Size = new Size(13, 13);
            textCell8.TextFont = new Font("Tahoma", 7F, FontStyle.Regular);
            // 
            // textCell9
            // 
            textCell9.CellSource.ColumnIndex = 4;
            textCell9.DesignName = "textCell9";
            textCell9.ForeColor = Color.Green;
            textCell9.Location = new Point(133, 27);
            textCell9.Name = "Craft";
            textCell9.Size = new Size(107, 13);
            // 
            // pnlInfo
            // 
            pnlInfo.BackColor = SystemColors.InactiveCaption;
            pnlInfo.Controls.Add(labelInfo);
            pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlInfo.Location = new Point(0, 62);
            pnlInfo.Name = "pnlInfo";
            pnlInfo.Size = new Size(240, 206);
            pnlInfo.Visible = false;
            // 
            // labelInfo
            // 
            labelInfo.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            labelInfo.BackColor = System.Drawing.SystemColors.InactiveCaption;
            labelInfo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            labelInfo.Location = new System.Drawing.Point(8, 8);
            labelInfo.Name = "labelInfo";
            labelInfo.Size = new System.Drawing.Size(228, 120);
            labelInfo.Text = "Keine Übereinstimmungen:";
            labelInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pMain
            // 
            pMain.BackColor = SystemColors.Control;
            pMain.Controls.Add(advList_Contacts);
            pMain.Controls.Add(pnlInfo);
            pMain.Controls.Add(indexBar1);
            pMain.Controls.Add(pSearch);
            pMain.Controls.Add(ctrlTitle);
            pMain.Dock = System.Windows.Forms.DockStyle.Fill;
            pMain.Location = new Point(0, 0);
            pMain.Name = "pMain";
            pMain.Size = new Size(240, 268);
            // 
            // indexBar1
            // 
            indexBar1.Dock = DockStyle.Top;
            indexBar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);
            indexBar1.Location = new Point(0, 44);
            indexBar1.Name = "indexBar1";
            indexBar1.Size = new Size(240, 18);
            indexBar1.TabIndex = 3;
            indexBar1.IndexBarClicked += new IndexBar.IndexClickedHandler(indexBar1_IndexBarClicked);
            // 
            // ctrlTitle
            // 
            ctrlTitle.Dock = DockStyle.Top;
            ctrlTitle.Font = new Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            ctrlTitle.Location = new System.Drawing.Point(0, 0);
            ctrlTitle.Name = "ctrlTitle";
            ctrlTitle.Size = new System.Drawing.Size(240, 22);
            ctrlTitle.TabIndex = 2;
            ctrlTitle.TitleText = "";
            // 
            // indexCtrl
            // 
            indexCtrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);
            indexCtrl.Location = new System.Drawing.Point(64, 55);
            indexCtrl.Name = "indexCtrl";
            indexCtrl.Size = new System.Drawing.Size(100, 100);
            indexCtrl.TabIndex = 7;
            indexCtrl.Visible = false;
            indexCtrl.IndexSelected += new IndexControl.IndexSelectedHandler(indexCtrl_IndexSelected);
            // 
            // ContactList
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(indexCtrl);
            Controls.Add(pMain);
            Name = "ContactList";
            Size = new Size(240, 268);
            ParentChanged += new System.EventHandler(ContactList_ParentChanged);
            pSearch.ResumeLayout(false);
            pnlInfo.ResumeLayout(false);
            pMain.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// contSelected is true when the list has a selected row at the moment the event is raised.
        /// </summary>
        public delegate void ContactSelectedHandler(object sender, bool contSelected);
        public event ContactSelectedHandler ContactSelected;
        public event EventHandler ContactChosen;
        public event EventHandler ContactInfoRequest;

        #endregion
        #region Properties

        /// <summary>
        /// Read only when m_workContacts is null and the source is not PIM. Setting it shows
        /// nothing until RefreshList(true) or ResetData followed by LoadData.
        /// </summary>
        public List<ContactItem> PRPContacts
        {
            get { return m_prpContacts; }
            set { m_prpContacts = value; }
        }

        /// <summary>
        /// Decides which loader LoadCurContactSource uses. It takes effect only after the working
        /// list has been cleared.
        /// </summary>
        public ContactSourceTypes CurrentContactSource
        {
            get { return m_contactSource; }
            set { m_contactSource = value; }
        }

        /// <summary>
        /// Setting this leaves existing rows unchanged. ChangeRowTemplate also re-templates the
        /// rows.
        /// </summary>
        public CL_RowTemplate CurrentRowTemplate
        {
            get { return m_RowTemplate; }
            set
            {
                m_RowTemplate = value;
            }
        }

        /// <summary>
        /// Chooses both the sort comparison and whether company or name goes into column 1. It
        /// applies on the next sorted rebuild.
        /// </summary>
        public CL_RowView CurrentRowView
        {
            get { return m_RowView; }
            set { m_RowView = value; }
        }

        public string EmptyListText
        {
            get { return m_emptyListText; }
            set { m_emptyListText = value; }
        }

        public string NoMatchesText
        {
            get { return m_noMatchesText; }
            set { m_noMatchesText = value; }
        }

        public string FilterText
        {
            // Returns empty whenever no filter is active, even if the search box still holds text.
            get { return bFilterActive ? searchPanel.SearchText : string.Empty; }

            set
            {
                // The current rows must be stored by InitFilter before the text changes, or there
                // would be nothing to restore when the search is cleared.
                if (!bFilterActive)
                    InitFilter();
                searchPanel.SetSearchText(value, false);
            }
        }

        /// <summary>
        /// Gates the ContactChosen event raised from the context-menu popup.
        /// </summary>
        public bool AllowChoice
        {
            set { m_AllowChoice = value; }
            get { return m_AllowChoice; }
        }

        /// <summary>
        /// The two selection colours are only stored here. ChangeSelTemplateColor copies them onto
        /// the highlighted templates.
        /// </summary>
        public Color SelBackColor
        {
            get { return m_selectionBackColor; }
            set { m_selectionBackColor = value; }
        }

        public Color SelTextColor
        {
            get { return m_selectionForeColor; }
            set { m_selectionForeColor = value; }
        }

        public GradientColor AlternativeGradientColor
        {
            set { m_alternativeGradientColor = value; }
            get { return m_alternativeGradientColor; }
        }

        public GradientColor InitialGradientColor
        {
            set { m_initialGradientColor = value; }
            get { return m_initialGradientColor; }
        }

        /// <summary>
        /// The title properties pass straight through to ctrlTitle and keep no state of their own.
        /// </summary>
        public bool TitleEnable
        {
            set { ctrlTitle.Visible = value; }
            get { return ctrlTitle.Visible; }
        }

        public Font TitleFont
        {
            set { ctrlTitle.TitleFont = value; }
            get { return ctrlTitle.TitleFont; }
        }

        public string TitleText
        {
            set { ctrlTitle.TitleText = value; }
            get { return ctrlTitle.TitleText; }
        }

        public Color TitleTextColor
        {
            set { ctrlTitle.TitleColor = value; }
            get { return ctrlTitle.TitleColor; }
        }


        #endregion
        #region Methods

        /// <summary>
        /// Requires InitOutlookSession to have run first. Any Outlook contact for which
        /// Utils.CreateContactItem returns false is left out.
        /// </summary>
        private void LoadPIMContacts()
        {
            m_workContacts = new List<ContactItem>();

            for (int i = 0; i < myOutlook.Contacts.Items.Count; i++)
            {
                ContactItem contact;
                if (Utils.CreateContactItem((Contact)myOutlook.Contacts.Items[i], out contact))
                    m_workContacts.Add(contact);
            }
        }

        private void LoadPRPContacts()
        {
            // A null caller list becomes an empty list, so BuildContactList always has something
            // it can iterate.
            m_workContacts = m_prpContacts == null ? new List<ContactItem>() : m_prpContacts;
        }

        private void LoadCurContactSource()
        {
            if (m_contactSource == ContactSourceTypes.PIM)
            {
                // The session must exist before LoadPIMContacts reads myOutlook.Contacts.
                InitOutlookSession();
                LoadPIMContacts();
                ChangeGradientBackColor(m_alternativeGradientColor);
            }
            else
            {
                LoadPRPContacts();
                ChangeGradientBackColor(m_initialGradientColor);
            }
        }

        /// <summary>
        /// In filter mode, empty text restores the stored rows and anything else is searched
        /// against m_workContacts. Otherwise the list is rebuilt from the working contacts, loading
        /// them first if they were cleared.
        /// </summary>
        public void LoadData(bool aSortItems, bool aSelectFirstOrFound, string aSelectID)
        {
            if (bFilterActive)
            {
                // search parameter available?
                if (String.IsNullOrEmpty(FilterText))
                {
                    RestoreDefaultList();
                    return;
                }

                // The row-template pair passed in matches the one BuildContactList uses, so search
                // results look the same as the full list.
                m_searchEngine.SearchString(FilterText, advList_Contacts, m_workContacts, (int)m_RowTemplate, (int)m_RowTemplate + m_TemplateCount);
                indexBar1.UpdateIndexes(advList_Contacts, true);
                SelectRow(0);
            }
            else
            {
                if (m_workContacts == null)
                    LoadCurContactSource();

                if (aSortItems)
                    SortContacts();

                // The current selection's ID is taken before BuildContactList clears the rows. For
                // example, RefreshList(false) with "Meier" selected rebuilds the list and selects
                // Meier again.
                if (aSelectFirstOrFound && String.IsNullOrEmpty(aSelectID))
                    aSelectID = GetSelectedRowID();

                BuildContactList(aSelectFirstOrFound, aSelectID);
                FocusContactList();

                // Runs after the rows are rebuilt, so the engine and the index bar see the new
                // contents.
                RefreshSearchEngineAndIndexBar();
            }
        }

        private void SortContacts()
        {
            // sort items
            if (m_workContacts == null)
                return;

            // Sorting must match the column layout from SetRowData, so the index bar letters
            // follow column 1.
            if (m_RowView == CL_RowView.ByCompany)
                m_workContacts.Sort(ContactItem.CompanyComparison);
            else
                m_workContacts.Sort(ContactItem.NameComparison);
        }

        /// <summary>
        /// Clears and refills the list inside BeginUpdate and EndUpdate. An ID that is not found
        /// leaves selectedIndex at -1, which SelectRow turns into row 0.
        /// </summary>
        private void BuildContactList(bool aSelectFirstOrFound, string aSelectID)
        {
            // get id to select
            bool bSearchID = aSelectFirstOrFound && !String.IsNullOrEmpty(aSelectID);
            int selectedIndex = -1;

            advList_Contacts.BeginUpdate();
            advList_Contacts.DataRows.Clear();

            // build list
            int startTmp = (int)m_RowTemplate;
            int endTmp = startTmp + m_TemplateCount;

            for (int i = 0; i < m_workContacts.Count; i++)
            {
                ContactItem contactItem = m_workContacts[i];

                // Each row carries the normal template index, its highlighted twin m_TemplateCount
                // higher, and the five slots filled as 0 to 4 below.
                Row row = new Row(startTmp, endTmp, 5);
                row[0] = contactItem.ID;
                SetRowData(row, contactItem);
                advList_Contacts.DataRows.Add(row);

                // ensure visible
                if (bSearchID && contactItem.ID == aSelectID)
                {
                    selectedIndex = i;
                    // Only the first row with a matching ID is selected when IDs repeat.
                    bSearchID = false;
                }
            }

            advList_Contacts.EndUpdate();

            if (aSelectFirstOrFound)
                SelectRow(selectedIndex);
        }

        private void SetRowData(Row aRow, ContactItem aContactItem)
        {
            if (m_RowView == CL_RowView.ByCompany)
            {
                // In company view, company and name trade places, so the bold first line and the
                // sort key are both the company. "-" is passed as the separator to the GetCombined
                // methods.
                aRow[1] = aContactItem.GetCombinedCompany("-");
                aRow[2] = aContactItem.GetCombinedName("-");
            }
            else
            {
                aRow[1] = aContactItem.GetCombinedName("-");
                aRow[2] = aContactItem.GetCombinedCompany("-");
            }

            // A null or empty project list falls back to the contact's own field. With several entries the
            // count is shown instead, e.g. 3 functions becomes "3 Funktionen".
            aRow[3] = aContactItem.ProjectFunctions == null || aContactItem.ProjectFunctions.Count == 0 ? aContactItem.Position : aContactItem.ProjectFunctions.Count > 1 ? string.Format("{0} Funktionen", aContactItem.ProjectFunctions.Count) : aContactItem.ProjectFunctions[0];

            // Uses the same rule for crafts: one project craft is shown as it is, and two become
            // "2 Vorgänge".
            aRow[4] = aContactItem.ProjectCrafts == null || aContactItem.ProjectCrafts.Count == 0 ? aContactItem.Craft : aContactItem.ProjectCrafts.Count > 1 ? string.Format("{0} Vorgänge", aContactItem.ProjectCrafts.Count) : aContactItem.ProjectCrafts[0];
        }

        private void AddNewContactToList(Contact aNewContact)
        {
        }

        private void ChangeDefaultNumber(int drift, int aRowIndex, int aContactDbIndex)
        {
        }

        /// <summary>
        /// Switches every row to the given template pair. It then calls SelectRow with the active
        /// row so the selection and the info panel stay consistent. An active index of -1 falls
        /// back to row 0.
        /// </summary>
        private void ChangeLinesTemplate(int aCLRowTemplate)
        {
            advList_Contacts.BeginUpdate();

            for (int i = 0; i < advList_Contacts.DataRows.Count; i++)
                ChangeLineTemplate(aCLRowTemplate, i);

            advList_Contacts.EndUpdate();
            SelectRow(advList_Contacts.ActiveRowIndex);
        }

        private void ChangeLineTemplate(int aCLRowTemplate, int aRowIndex)
        {
            Row tmpRow = advList_Contacts.DataRows[aRowIndex];
            tmpRow.TemplateIndex = aCLRowTemplate;
            // The highlighted twin is always m_TemplateCount higher. For example, Detail at 1
            // pairs with its clone at 4.
            tmpRow.SelectedTemplateIndex = aCLRowTemplate + m_TemplateCount;
            // The modified row is written back through the indexer.
            advList_Contacts.DataRows[aRowIndex] = tmpRow;
        }

        private void ChangeSelTemplateColor()
        {
            // Does nothing until the constructor has appended the highlighted clones.
            if (advList_Contacts.Templates.Count <= m_TemplateCount)
                return;

            for (int i = 0; i < m_TemplateCount; i++)
            {
                advList_Contacts.Templates[m_TemplateCount + i].BackColor = m_selectionBackColor;
                advList_Contacts.Templates[m_TemplateCount + i].ForeColor = m_selectionForeColor;
            }
        }

        /// <summary>
        /// A null gradient is ignored. The list background always takes the gradient, but the
        /// templates do so only once the clones exist, and then only the normal templates at
        /// indices below m_TemplateCount.
        /// </summary>
        private void ChangeGradientBackColor(GradientColor aGradientColor)
        {
            if (aGradientColor == null)
                return;

            advList_Contacts.GradientBackColor = aGradientColor;

            if (m_TemplateCount >= advList_Contacts.Templates.Count)
                return;

            for (int i = 0; i < m_TemplateCount; i++)
                advList_Contacts.Templates[i].GradientBackColor = aGradientColor;
        }

        /// <summary>
        /// Returns false, so InsertContactToList never skips a contact.
        /// </summary>
        private bool CheckIgnoreContact(Contact myContact)
        {
            return false;
        }

        /// <summary>
        /// The first arrow press starts the count at 1 and remembers the key. Pressing another key
        /// resets the count, and repeating the same key adds one each time. After 12 same-key
        /// KeyDowns with no KeyUp, the jump control opens on the selected contact's first letter,
        /// stepping backward for Up and forward for Down.
        /// </summary>
        private void CheckRepeatedKey(Keys aKeyCode)
        {
            if (!m_repeatTimerActivated)
            {
                m_repeatTimerActivated = true;
                m_repeatCounter++;
                m_repeatLastKey = aKeyCode;
                return;
            }

            if (m_repeatLastKey != aKeyCode)
                RepeatTimerClear();
            else
                m_repeatCounter++;

            if (m_repeatCounter >= 12)
            {
                RepeatTimerClear();
                string curContact = GetSelectedContactName().Trim();
                // An empty column-1 text gives the jump control character 0 as its starting
                // letter.
                indexCtrl.CurrentLetter = String.IsNullOrEmpty(curContact) ? (char)0 : curContact[0];

                switch (aKeyCode)
                {
                    case Keys.Up:
                        indexCtrl.ShowIndexControl(-1);
                        break;

                    case Keys.Down:
                        indexCtrl.ShowIndexControl(1);
                        break;
                }
            }
        }

        /// <summary>
        /// Empties the rows and drops the working contacts so the next LoadData reloads the source.
        /// It also turns the filter off, resets the search box and updates the engine and index bar
        /// for the now empty list.
        /// </summary>
        public void ResetData()
        {
            advList_Contacts.BeginUpdate();
            advList_Contacts.DataRows.Clear();
            advList_Contacts.EndUpdate();
            ClearListData();
            ClearFilter(false);
            searchPanel.Reset(true);
            RefreshSearchEngineAndIndexBar();
        }

        /// <summary>
        /// With aClearSource set, the source is read again. Otherwise the cached working contacts
        /// are only re-sorted and rebuilt.
        /// </summary>
        public void RefreshList(bool aClearSource)
        {
            if (aClearSource)
                ClearListData();

            // refresh
            bool bWasFilterActive = bFilterActive;
            // The filter must be off so that the first LoadData below takes the full-list branch.
            ClearFilter(false);

            if (bWasFilterActive)
            {
                // First the full sorted list is rebuilt, then InitFilter stores it, and then the
                // search runs again with the unchanged text.
                LoadData(true, false, null);
                InitFilter();
                LoadData(false, true, null);
            }
            else
                LoadData(true, true, null);
        }

        private void ClearListData()
        {
            m_workContacts = null;
        }

        private void ClearFilter(bool aRestoreList)
        {
            bFilterActive = false;

            // RestoreDefaultList runs after the flag is cleared, so an empty restore shows
            // EmptyListText instead of the no-matches text.
            if (aRestoreList)
                RestoreDefaultList();
        }

        public string GetSelectedRowID()
        {
            // Returns null when nothing is selected. The value is the ID written into column 0 by
            // BuildContactList.
            return advList_Contacts.SelectedRow == null ? null : ((string)advList_Contacts.SelectedRow.StringData[0]);
        }

        public ContactItem GetSelectedContact()
        {
            string id = GetSelectedRowID();
            // Looks up by ID in m_workContacts, so it depends on the working list still being
            // loaded.
            return ContactItemCollection.GetContactByID(m_workContacts, id);
        }

        private string GetSelectedContactName()
        {
            // This is column 1, which holds the company rather than the name in company view.
            return advList_Contacts.SelectedRow == null ? string.Empty : advList_Contacts.SelectedRow.StringData[1];
        }

        private void InitFilter()
        {
            bFilterInitialization = true;
            // Stores the rows currently shown, which RestoreDefaultList later brings back.
            m_searchEngine.StoreContacts(advList_Contacts);
            bFilterActive = true;
            bFilterInitialization = false;
        }

        private void RefreshSearchEngineAndIndexBar()
        {
            m_searchEngine.UpdateEngine();
            indexBar1.UpdateIndexes(advList_Contacts, true);
        }

        /// <summary>
        /// Does the same work as RefreshSearchEngineAndIndexBar.
        /// </summary>
        private void RefreshSearchEngineAndIndexBar_ThreadTask()
        {
            m_searchEngine.UpdateEngine();
            indexBar1.UpdateIndexes(advList_Contacts, true);
        }

        private void RepeatTimerClear()
        {
            m_repeatTimerActivated = false;
            m_repeatCounter = 0;
            // Resetting the last key to 0 (Keys.None) means the next arrow press starts a fresh
            // count.
            m_repeatLastKey = 0;
        }

        private void RestoreDefaultList()
        {
            m_searchEngine.RestoreContacts(advList_Contacts, (int)m_RowTemplate, (int)m_RowTemplate + m_TemplateCount);
            // The active row is cleared before SelectRow(0) so that selection starts over on the
            // restored rows.
            advList_Contacts.ActiveRowIndex = -1;
            indexBar1.UpdateIndexes(advList_Contacts, true);
            SelectRow(0);
        }

        /// <summary>
        /// On an empty list, the info panel comes to the front showing either the no-matches text
        /// with the search term or the empty-list hint, and listeners are told nothing is selected.
        /// Otherwise an out-of-range index such as -1 or Count selects row 0.
        /// </summary>
        private void SelectRow(int anIndex)
        {
            // search results empty?
            if (advList_Contacts.DataRows.Count == 0)
            {
                if (bFilterActive)
                    labelInfo.Text = NoMatchesText + searchPanel.SearchText;
                else
                    labelInfo.Text = EmptyListText;

                // The panel's Enabled flag records whether it is in front. Hiding it only sends it
                // behind the list, since both fill the same area.
                pnlInfo.Enabled = true;
                pnlInfo.BringToFront();
                pnlInfo.Show();

                SelectedContactChanged();
            }
            else
            {
                // select index
                if (anIndex < 0 || advList_Contacts.DataRows.Count <= anIndex)
                    advList_Contacts.ActiveRowIndex = 0;
                else
                    advList_Contacts.ActiveRowIndex = anIndex;

                // hide info panel
                if (pnlInfo.Enabled)
                {
                    pnlInfo.Enabled = false;
                    pnlInfo.SendToBack();
                }
            }
        }

        /// <summary>
        /// Centres the jump control 10 pixels below the list's top. For example, a list 240 wide
        /// and a control 100 wide give a left position of 70.
        /// </summary>
        private void SetJumpPanelLocation()
        {
            indexCtrl.Top = advList_Contacts.Top + 10;
            indexCtrl.Left = advList_Contacts.Left + (advList_Contacts.Width - indexCtrl.Width) /
                             2;
        }

        private void FocusContactList()
        {
            if (!advList_Contacts.Focused)
                advList_Contacts.Focus();
        }

        private void SelectedContactChanged()
        {
            if (ContactSelected != null)
                ContactSelected(this, advList_Contacts.SelectedRow != null);
        }

        private void ShowContactInfo()
        {
            if (ContactInfoRequest != null)
                ContactInfoRequest(this, EventArgs.Empty);
        }
        #endregion
        #region Control-methodes
        /// <summary>
        /// With aRefresh false, the template is only stored and takes effect at the next rebuild.
        /// </summary>
        public void ChangeRowTemplate(CL_RowTemplate aCLRowTemplate, bool aRefresh)
        {
            m_RowTemplate = aCLRowTemplate;

            if (aRefresh)
                ChangeLinesTemplate((int)m_RowTemplate);
        }

        #endregion Methods
        #region Handlers

        /// <summary>
        /// Opening the list's context menu, by tap-and-hold or by Enter in the KeyDown handler,
        /// counts as choosing the selected contact.
        /// </summary>
        private void cmEmpty_Popup(object sender, System.EventArgs e)
        {
            if (m_AllowChoice && ContactChosen != null)
                ContactChosen(this, EventArgs.Empty);
        }

        public void NewContact(Contact aNewContact)
        {
        }

        /// <summary>
        /// Scans for the first row that does not sort before the new one and appends the new row if
        /// none is found. Otherwise it shifts stored indices and inserts the row at that position.
        /// </summary>
        private int InsertContactToList(Contact aContact)
        {
            if (CheckIgnoreContact(aContact))
                return -1;

            int contContactLink = myOutlook.Contacts.Items.IndexOf(aContact);

            // add to AL
            Row tmpRow = new Row((int)m_RowTemplate, (int)m_RowTemplate + m_TemplateCount, 3);
            tmpRow[0] = contContactLink;
            string cont_Name = (string)tmpRow[1];
            int cont_Id = (int)tmpRow[0];

            int rowIdx = -1;

            for (int i = 0; i < advList_Contacts.DataRows.Count; i++)
            {
                Row tmpDataRow = advList_Contacts.DataRows[i];

                if (String.Compare(tmpDataRow[1].ToString().ToUpper(), cont_Name.ToUpper()) <= 0 &&
                    (int)tmpDataRow[0] < cont_Id)
                    continue;

                rowIdx = i;
                break;
            }

            if (rowIdx == -1)
            {
                rowIdx = advList_Contacts.DataRows.Count;
                advList_Contacts.DataRows.Add(tmpRow);
                return rowIdx;
            }
            // adjust indices
            int cont_DbId = (int)tmpRow[0];

            // Rows whose stored index is at or above the new one move up by one. For example,
            // inserting at 4 turns the values 4 and 5 into 5 and 6.
            for (int i = 0; i < advList_Contacts.DataRows.Count; i++)
            {
                Row tmpDataRow = advList_Contacts.DataRows[i];

                if ((int)tmpDataRow[0] < cont_DbId)
                    continue;

                tmpDataRow[0] = (int)tmpDataRow[0] + 1;
            }

            // insert row
            advList_Contacts.InsertRow(tmpRow, rowIdx);
            return rowIdx;
        }

        /// <summary>
        /// Removes the selected row and returns the index stored in its column 0, or -1 when
        /// nothing is selected. The rows that followed have their stored index lowered by one, so
        /// removing index 4 turns 5 and 6 into 4 and 5.
        /// </summary>
        private int DeleteContactFromList()
        {
            int contactPimIndex = -1;

            // delete item
            if (advList_Contacts.SelectedRow != null)
            {
                int selectedRow = advList_Contacts.ActiveRowIndex;

                if (selectedRow < 0)
                    return contactPimIndex;

                contactPimIndex = (int)advList_Contacts.SelectedRow[0];
                advList_Contacts.DataRows.Remove(advList_Contacts.SelectedRow);

                // adjust indices
                for (int i = selectedRow; i < advList_Contacts.DataRows.Count; i++)
                {
                    Row tmpRow = advList_Contacts.DataRows[i];
                    tmpRow[0] = (int)tmpRow[0] - 1;
                }
            }

            return contactPimIndex;
        }

        public void DeleteSelectedContact()
        {
            DeleteSelectedContact(true);
        }

        private void DeleteSelectedContact(bool aRefreshSearchEngine)
        {
        }

        #endregion

        #region IFilter Members

        /// <summary>
        /// Read by the FilteredTextCell wrappers. It is empty whenever no filter is active.
        /// </summary>
        public string GetFilterText()
        {
            return FilterText;
        }

        #region RowHandler

        /// <summary>
        /// Up and Down move the selection by hand, stop at the list ends and feed the repeat
        /// counter. Enter opens the context menu over the active row, End and Home jump to the last
        /// and first rows, and letters or numpad digits are typed into the search box.
        /// </summary>
        private void advList_Contacts_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                    if (advList_Contacts.ActiveRowIndex > 0)
                        advList_Contacts.ActiveRowIndex--;

                    advList_Contacts.EnsureVisible(advList_Contacts.ActiveRowIndex);
                    CheckRepeatedKey(e.KeyCode);
                    break;

                case Keys.Down:
                    if (advList_Contacts.ActiveRowIndex < advList_Contacts.DataRows.Count - 1)
                        advList_Contacts.ActiveRowIndex++;

                    advList_Contacts.EnsureVisible(advList_Contacts.ActiveRowIndex);
                    CheckRepeatedKey(e.KeyCode);
                    break;

                case Keys.Enter:
                    Rectangle cardRect = advList_Contacts.GetCellBounds(advList_Contacts.ActiveRowIndex, 0);
                    Point pp = new Point((cardRect.Width - cardRect.X) / 2, (cardRect.Height / 2 + cardRect.Y) + advList_Contacts.Top);
                    cmEmpty.Show(advList_Contacts, pp);
                    return;

                case Keys.End:
                    if (advList_Contacts.DataRows.Count > 0)
                    {
                        int selId = (advList_Contacts.DataRows.Count - 1);
                        advList_Contacts.ActiveRowIndex = selId;
                        advList_Contacts.EnsureVisible(selId);
                    }
                    return;

                case Keys.Home:
                    advList_Contacts.ActiveRowIndex = 0;
                    advList_Contacts.EnsureVisible(0);
                    return;

                default:
                    // When a filter is already active, the key is left alone here.
                    if (((int)e.KeyCode >= (int)Keys.A && (int)e.KeyCode <= (int)Keys.Z) ||
                        ((int)e.KeyCode >= (int)Keys.NumPad0 && (int)e.KeyCode <= (int)Keys.NumPad9))
                    {
                        if (!bFilterActive)
                        {
                            searchPanel.searchBox.Focus();
                            // Keys.A to Keys.Z share their values with the ASCII capitals, so
                            // without Shift the character is lowered.
                            char keychar = (char)(int)e.KeyCode;

                            if (!e.Shift)
                                keychar = keychar.ToString().ToLower()[0];

                            // Sending the full key sequence makes the search box treat the key as
                            // if it had been typed there, which starts the filter with that first
                            // character.
                            PInvoke.SendMessage(searchPanel.searchBox.Handle, (int)Msgs.WM_KEYDOWN, (int)keychar, 0);
                            PInvoke.SendMessage(searchPanel.searchBox.Handle, (int)Msgs.WM_CHAR, (int)keychar, 0);
                            PInvoke.SendMessage(searchPanel.searchBox.Handle, (int)Msgs.WM_KEYUP, (int)keychar, 0);
                        }
                    }
                    return;
            }

            // Only Up and Down get here, because every other case returns early.
            e.Handled = true;

        }

        private void advList_Contacts_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Releasing any key ends the run of repeats, so the jump control opens only for a key
            // that is held down.
            RepeatTimerClear();
        }

        private void advList_Contacts_RowSelect(object sender, RowEventArgs e)
        {
            SelectedContactChanged();
        }

        /// <summary>
        /// A tap on the already active row arms openSelContact. A tap on another row selects that
        /// row and disarms it, so a double tap opens contact info only when its first tap hit the
        /// existing selection. A tap outside any cell leaves the flag unchanged.
        /// </summary>
        private void advList_Contacts_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Point pos = new Point(e.X, e.Y);
            Resco.Controls.AdvancedList.CellEventArgs cea = advList_Contacts.GetCellAtPoint(pos);

            if (cea != null)
            {
                FocusContactList();

                if (advList_Contacts.ActiveRowIndex == cea.RowIndex)
                {
                    openSelContact = true;
                }
                else
                {
                    openSelContact = false;
                    advList_Contacts.ActiveRowIndex = cea.RowIndex;
                    advList_Contacts.EnsureVisible(cea.RowIndex);
                }
            }
        }

        private void advList_Contacts_DoubleClick(object sender, EventArgs e)
        {
            if (openSelContact)
                ShowContactInfo();
        }

        #endregion
        #region Control handling

        private void searchPanel_SearchBoxEntered(object sender, EventArgs e)
        {
            // The rows are stored as soon as the search box gains focus, before any text has been
            // typed.
            if (!bFilterActive)
                InitFilter();
        }

        private void searchPanel_SearchBoxLeaved(object sender, EventArgs e)
        {
            // Leaving an empty search box turns the filter off without rebuilding the list.
            if (!bFilterInitialization && searchPanel.SearchText == string.Empty)
                ClearFilter(false);
        }

        private void searchPanel_SearchTextChanged(object sender, EventArgs e)
        {
            // When the filter is active this runs the search. Otherwise it rebuilds the list
            // without sorting or reselecting.
            LoadData(false, false, null);
        }

        private void searchPanel_SearchTextCleared(object sender, EventArgs e)
        {
            // Clearing the search text brings back the rows stored by InitFilter.
            ClearFilter(true);
        }

        private void indexBar1_IndexBarClicked(object aSender, IndexBarClickedEventArgs e)
        {
            // The index is treated as a row position and is ignored when it is past the last row.
            if (e.Index < (uint)advList_Contacts.DataRows.Count)
            {
                advList_Contacts.ActiveRowIndex = (int)e.Index;
                advList_Contacts.EnsureVisible((int)e.Index, true);
                FocusContactList();
            }
        }

        private void indexCtrl_IndexSelected(object aSender, IndexSelectedEventArgs e)
        {
            if (e.Index < (uint)advList_Contacts.DataRows.Count)
            {
                advList_Contacts.ActiveRowIndex = (int)e.Index;
                advList_Contacts.EnsureVisible((int)e.Index, true);
                FocusContactList();
            }
        }
        #endregion

        #endregion

        #region eXtensions - InheritFilter

        private void DisposeOutlookSession()
        {
            if (myOutlook != null) myOutlook.Dispose();
            myOutlook = null;
        }

        #endregion

        #region eXtensions - outlook

        /// <summary>
        /// The session is created once and reused by every later PIM load until
        /// DisposeOutlookSession releases it.
        /// </summary>
        private void InitOutlookSession()
        {
            if (myOutlook == null)
                myOutlook = new OutlookSession();
        }

        #endregion
    }
}
