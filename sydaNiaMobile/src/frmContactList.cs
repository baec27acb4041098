/*
 * Shows a modal dialog that lists contacts from one of three sources (project-related PRP, all
 * PRP, PIM) and lets the user view a contact or, depending on ContactChoiceType, choose one.
 * Callers set ContactChoiceType and ContactSource, then call ShowContactListDialog, which applies
 * the choice style, restores row template and row view from App.Instance, selects the source,
 * loads the data and shows the form. Source changes from the title popup, the Kontakt-Quelle
 * submenu, the refresh entry and the project filter toggle all go through ChangeToContactSource,
 * mostly followed by UpdateFilterButtons. On close with OK, the Closing handler fills
 * SelectedContact from the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using sydaNia.MobileLib;
using sydaNia.MobileLib.Controls;
using sydaNia.MobileLib.Contacts;
using Resco.Controls.CommonControls;
using sydaNia.MobileLib.BusinessObjects;

namespace sydaNia.Mobile
{
	public class frmContactList : BaseForm
    {
        /// <summary>
        /// Indexed by the numeric value of ContactSourceTypes. This relies on PRP_Project, PRP_All and PIM
        /// being 0, 1 and 2 in that order.
        /// </summary>
        private readonly string[] SourceDesc = new string[] { "Projektbez. Adressen", "PRP-Adressen", "PIM-Adressen" };

        #region private Member Variables

		//System.Windows.Forms Controls
		private System.ComponentModel.IContainer components;
		private MainMenu mainMenu1;
		private MenuItem mItemSep1;
		private MenuItem menuItem4;
		private MenuItem mItemRefresh;
		private MenuItem mItemCancel; //Abbrechen
		private MenuItem mnuMenu;
		private MenuItem mItemSelect; //auswählen
		private MenuItem mItemShowDetails;

		private MenuItem menuItem5; // = Menü ContentLayout
		private MenuItem mItemView_Simple; //Einfach
		private MenuItem mItemView_Detail; //Detail
		private MenuItem mItemView_DetailFull; //Detail-Voll
		private MenuItem menuItem6; // = Menü RowView
		private MenuItem mItemViewBy_Name; //Name1,Name2,Name3
		private MenuItem mItemViewBy_Company; //Firmenname
		private MenuItem menuItem9; 
		private MenuItem mItemContSource_PRP;  //PRD-Kontakte
		private MenuItem mItemContSource_PIM; //PIM-Kontakte
		private MenuItem mItemProjUsed; // = Nur projektbez. Adressen

		//define ContactListObject
		private ContactChoiceTypes m_contactchoicetype;
		/// <summary>
		/// Created in code by InitContactList, not by InitializeComponent, and docked into
		/// m_content.
		/// </summary>
		private ContactList contactList1;


		/// <summary>
		/// Set to false just before ShowDialog and returned by ShowContactListDialog.
		/// </summary>
		private bool m_bDirty;

		/// <summary>
		/// Built on the first middle title click and reused afterwards; m_sourceMenuData holds its
		/// three entries.
		/// </summary>
		private PopupMenu m_sourceMenu;
		private List<object> m_sourceMenuData;

		#endregion

		#region Constructor / Destructor

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// InitContactList must follow InitializeComponent because it adds the list to m_content.
		/// Making the middle title item clickable is what routes its clicks to OnMiddleTitleButton
		/// and the source popup.
		/// </summary>
		public frmContactList()
		{
			// Required for Win32 Forms Support
			InitializeComponent();
			InitContactList();

            //change titlebutton for source
            ToolbarItem middleTitleButton = this.GetTitleItem(TitleItem.Middle);
            middleTitleButton.ToolbarItemBehavior = ToolbarItemBehaviorType.Clickable;
            middleTitleButton.FocusedColor = System.Drawing.Color.FromArgb(128, 128, 128);
        }

		/// <summary>
		/// Lays out a fixed 240x320 form: a 29-pixel title bar, a 28-pixel footer at y 292 so it
		/// ends at 320, and a content area of 320 - 29 - 28 = 263 between them. It also builds the
		/// menu tree and wires its clicks; mItemSelect starts disabled.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mItemCancel = new System.Windows.Forms.MenuItem();
            this.mnuMenu = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.mItemView_Simple = new System.Windows.Forms.MenuItem();
            this.mItemView_Detail = new System.Windows.Forms.MenuItem();
            this.mItemView_DetailFull = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.mItemViewBy_Name = new System.Windows.Forms.MenuItem();
            this.mItemViewBy_Company = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.mItemContSource_PRP = new System.Windows.Forms.MenuItem();
            this.mItemContSource_PIM = new System.Windows.Forms.MenuItem();
            this.mItemRefresh = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.mItemShowDetails = new System.Windows.Forms.MenuItem();
            this.mItemSep1 = new System.Windows.Forms.MenuItem();

            this.mItemProjUsed = new System.Windows.Forms.MenuItem();
            this.mItemSelect = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();

            //create title bar
            this.toolbarAppTitle.Size = new System.Drawing.Size(240, 29);
            this.toolbItem_TitleMiddle.Text = "Adressen";

            //size is 240x(320-29-28)
            this.toolbarFooter.Location = new System.Drawing.Point(0, 292);
            this.toolbarFooter.Size = new System.Drawing.Size(240, 28);
            this.toolbItem_FooterLeft.Text = "Anzeigen";
            this.m_content.Size = new System.Drawing.Size(240, 320 - 29 - 28);

            //
            // frmContactList
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Caption = "Adressen";
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.LeftButtonLabel = "Anzeigen";
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "frmContactList";
            this.Text = "Adressen";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Menu = this.mainMenu1;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmContactList_Closing);
            //
            // mainMenu1
            //
            this.mainMenu1.MenuItems.Add(this.mItemCancel);
            this.mainMenu1.MenuItems.Add(this.mnuMenu);
            //
            // mItemCancel
            //
            this.mItemCancel.Text = "Abbrechen";
            this.mItemCancel.Click += new System.EventHandler(this.mItemCancel_Click);
            //
            // mnuMenu
            //
            this.mnuMenu.MenuItems.Add(this.menuItem5);
            this.mnuMenu.MenuItems.Add(this.menuItem6);
            this.mnuMenu.MenuItems.Add(this.menuItem9);
            this.mnuMenu.MenuItems.Add(this.mItemRefresh);
            this.mnuMenu.MenuItems.Add(this.menuItem4);
            this.mnuMenu.MenuItems.Add(this.mItemShowDetails);
            this.mnuMenu.MenuItems.Add(this.mItemSep1);

            this.mnuMenu.MenuItems.Add(this.mItemProjUsed);
            this.mnuMenu.MenuItems.Add(this.mItemSelect);
            this.mnuMenu.Text = "Menü";
            //
            // mnuMenu - Untermenü 
            //
            this.menuItem5.MenuItems.Add(this.mItemView_Simple);
            this.menuItem5.MenuItems.Add(this.mItemView_Detail);
            this.menuItem5.MenuItems.Add(this.mItemView_DetailFull);
            this.menuItem5.Text = "Ansicht";

            this.mItemView_Simple.Text = "Einfach (1-zeilig)";
            this.mItemView_Simple.Click += new System.EventHandler(this.mItemView_Simple_Click);
            this.mItemView_Detail.Text = "Normal (2-zeilig)";
            this.mItemView_Detail.Click += new System.EventHandler(this.mItemView_Detail_Click);
            this.mItemView_DetailFull.Text = "Detail (3-zeilig)";
            this.mItemView_DetailFull.Click += new System.EventHandler(this.mItemView_DetailFull_Click);


            this.menuItem6.MenuItems.Add(this.mItemViewBy_Name);
            this.menuItem6.MenuItems.Add(this.mItemViewBy_Company);
            this.menuItem6.Text = "Anzeigen nach";
            this.mItemViewBy_Name.Text = "Name";
            this.mItemViewBy_Name.Click += new System.EventHandler(this.mItemViewBy_Name_Click);
            this.mItemViewBy_Company.Text = "Firma";
            this.mItemViewBy_Company.Click += new System.EventHandler(this.mItemViewBy_Company_Click);


            this.menuItem9.MenuItems.Add(this.mItemContSource_PRP);
            this.menuItem9.MenuItems.Add(this.mItemContSource_PIM);
            this.menuItem9.Text = "Kontakt-Quelle";
            this.mItemContSource_PRP.Text = "pro-Report";
            this.mItemContSource_PRP.Click += new System.EventHandler(this.mItemContSource_PRP_Click);
            this.mItemContSource_PIM.Text = "PIM";
            this.mItemContSource_PIM.Click += new System.EventHandler(this.mItemContSource_PIM_Click);

            //
            // mItemProjUsed
            //
            this.mItemProjUsed.Text = "Nur projektbezog. Adressen";
            this.mItemProjUsed.Click += new System.EventHandler(this.mItemProjUsed_Click);
            //
            // mItemRefresh
            //
            this.mItemRefresh.Text = "Aktualisieren";
            this.mItemRefresh.Click += new System.EventHandler(this.mItemRefresh_Click);
            //
            // menuItem4
            //
            this.menuItem4.Text = "-";
            //
            // mItemShowDetails
            //
            this.mItemShowDetails.Text = "Kontakt anzeigen";
            this.mItemShowDetails.Click += new System.EventHandler(this.mItemShowDetails_Click);
            //
            // mItemSep1
            //
            this.mItemSep1.Text = "-";
            //
            // mItemSelect
            //
            this.mItemSelect.Enabled = false;
            this.mItemSelect.Text = "Auswählen";
            this.mItemSelect.Click += new System.EventHandler(this.mItemSelect_Click);

            this.ResumeLayout(false);

		}

		#endregion
	
		#region Public Members


		/// <summary>
		/// Read by UpdateContactListStyle and the footer handlers to decide whether contacts can be
		/// chosen or only shown; set it before ShowContactListDialog.
		/// </summary>
		public ContactChoiceTypes ContactChoiceType
		{
			get { return this.m_contactchoicetype; }
			set { this.m_contactchoicetype = value; }
		}

        /// <summary>
        /// The source the dialog starts with; the title menu changes it.
        /// </summary>
        public ContactSourceTypes ContactSource { get; set; }

        /// <summary>
        /// Filled by SetSelectedContact from the list's current selection; set to null when the
        /// form closes with any result other than OK.
        /// </summary>
        public ContactItem SelectedContact { get; private set; }


		#endregion

		#region Event Handlers

		/// <summary>
		/// Captures the selection at close time: OK reads the list's current contact with aClose
		/// false, so DialogResult is not set again; any other result clears SelectedContact.
		/// </summary>
		private void frmContactList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.DialogResult == DialogResult.OK) 
				this.SelectCurrentContact(false);
			else
				this.SelectedContact = null;
		}
		
		/// <summary>
		/// The left show button follows the selection in every mode. In OnlyShow mode the right
		/// button closes the form, so it is not tied to a selection there.
		/// </summary>
		private void contactList1_ContactSelected(object sender, bool contSelected)
		{
            this.EnableDisableFooterButton(FooterButton.Left, contSelected);
			if(this.m_contactchoicetype != ContactChoiceTypes.OnlyShow)
                this.EnableDisableFooterButton(FooterButton.Right, contSelected);
		}

		private void contactList1_ContactInfoRequest(object sender, System.EventArgs e)
		{
			this.ShowCurrentContactInfo();
		}

		/// <summary>
		/// Setting DialogResult ends the modal loop; the Closing handler then records the chosen
		/// contact.
		/// </summary>
		private void contactList1_ContactChosen(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}
		#endregion

		#region Menu Events for ContactList

        protected override void OnMiddleTitleButton()
        {
            ShowSourceMenu();
        }

        /// <summary>
        /// Left shows the selected contact's details. Right closes with Cancel in OnlyShow mode and
        /// with OK otherwise, so only the choice modes yield a SelectedContact.
        /// </summary>
        protected override void OnFooterButton(FooterButton button)
        {
            switch (button)
            {
                case FooterButton.Left:     // Show
                    this.ShowCurrentContactInfo();
                    break;

                case FooterButton.Right:    // Choose or close
                    if (this.m_contactchoicetype == ContactChoiceTypes.OnlyShow)
                        this.DialogResult = DialogResult.Cancel;
                    else
                        this.DialogResult = DialogResult.OK;
                    break;
            }
        }

        /// <summary>
        /// Reloads the current source. The PRP check mark is passed as aReloadPRPData, so PRP data
        /// is fetched again only while a PRP source is active.
        /// </summary>
        private void mItemRefresh_Click(object sender, System.EventArgs e)
        {
            if (this.contactList1 != null)
                this.ChangeToContactSource(contactList1.CurrentContactSource, true, mItemContSource_PRP.Checked);
        }

        /// <summary>
        /// Stores the choice in App.Instance so the next ShowContactListDialog restores it, then
        /// applies it with a refresh; the other view and sort handlers follow the same pattern.
        /// </summary>
        private void mItemView_Simple_Click(object sender, System.EventArgs e)
        {
            App.Instance.CL_RowTemplate = (int)CL_RowTemplate.Simple;
            this.ChangeToRowTemplate(CL_RowTemplate.Simple, true);
        }


        private void mItemView_Detail_Click(object sender, System.EventArgs e)
        {
            App.Instance.CL_RowTemplate = (int)CL_RowTemplate.Detail;
            this.ChangeToRowTemplate(CL_RowTemplate.Detail, true);

        }
        private void mItemView_DetailFull_Click(object sender, System.EventArgs e)
        {
            App.Instance.CL_RowTemplate = (int)CL_RowTemplate.DetailFull;
            this.ChangeToRowTemplate(CL_RowTemplate.DetailFull, true);

        }
        
        private void mItemViewBy_Name_Click(object sender, System.EventArgs e)
        {
            App.Instance.CL_RowView = (int)CL_RowView.ByName;
            this.ChangeToRowView(CL_RowView.ByName, true);
        }
        private void mItemViewBy_Company_Click(object sender, System.EventArgs e)
        {
            App.Instance.CL_RowView = (int)CL_RowView.ByCompany;
            this.ChangeToRowView(CL_RowView.ByCompany, true);
        }
        /// <summary>
        /// The submenu switches to PRP_All, never to PRP_Project, so the project filter is off
        /// afterwards and UpdateFilterButtons unchecks it.
        /// </summary>
        private void mItemContSource_PRP_Click(object sender, System.EventArgs e)
        {
            ChangeToContactSource(ContactSourceTypes.PRP_All, true, false);
            UpdateFilterButtons();
        }
        private void mItemContSource_PIM_Click(object sender, System.EventArgs e)
        {
            ChangeToContactSource(ContactSourceTypes.PIM, true, false);
            UpdateFilterButtons();
        }
        
        private void mItemDelete_Click(object sender, System.EventArgs e)
        {
        }

        private void mItemEditBusinessContact_Click(object sender, System.EventArgs e)
        {
        }

        private void mItemEditContact_Click(object sender, System.EventArgs e)
        {
        }

        private void mItemSelect_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

        private void mItemCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void mItemNewContact_Click(object sender, System.EventArgs e)
        {
        }

        private void mItemShowDetails_Click(object sender, System.EventArgs e)
		{
            ShowCurrentContactInfo();
        }

        private void mItemProjUsed_Click(object sender, System.EventArgs e)
        {
            ToggleProjUsedFilter();
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Docks the list to fill m_content, brings it in front of the other content controls and
        /// subscribes the three list events that drive the footer buttons, the info view and
        /// closing with OK.
        /// </summary>
        private void InitContactList()
        {
            this.contactList1 = new ContactList();
            this.contactList1.SuspendLayout();

            this.contactList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_content.Controls.Add(this.contactList1);
            this.contactList1.BringToFront();
            this.contactList1.TabIndex = 0;
            this.contactList1.ResumeLayout(false);

            this.contactList1.ContactSelected += new ContactList.ContactSelectedHandler(this.contactList1_ContactSelected);
            this.contactList1.ContactInfoRequest += new System.EventHandler(this.contactList1_ContactInfoRequest);
            this.contactList1.ContactChosen += new System.EventHandler(this.contactList1_ContactChosen);
        }

        /// <summary>
        /// Applies ContactChoiceType to the list: OnlyShow turns off choosing and the list title
        /// and relabels the right button Schließen. The choice modes turn both on and set a title
        /// naming what is picked. A value not listed leaves the list unchanged.
        /// </summary>
        private void UpdateContactListStyle()
        {
            if (this.contactList1 != null)
            {
                switch (this.m_contactchoicetype)
                {
                    case ContactChoiceTypes.OnlyShow:
                        this.contactList1.AllowChoice = false;
                        this.contactList1.TitleEnable = false;
                        // Without a choice mode the Select menu entry is meaningless and is
                        // removed outright, not just disabled; a list shown again has it removed
                        // already.
                        if (this.mnuMenu.MenuItems.Contains(this.mItemSelect))
                            this.mnuMenu.MenuItems.Remove(this.mItemSelect);
                        this.RightButtonLabel = "Schließen";

                        break;

                    case ContactChoiceTypes.Member:
                        this.contactList1.TitleText = "Teilnehmer auswählen";
                        this.contactList1.AllowChoice = true;
                        this.contactList1.TitleEnable = true;
                        this.RightButtonLabel = "Auswählen";
                        break;

                    // Executer and Company share the company title and behaviour.
                    case ContactChoiceTypes.Executer:
                    case ContactChoiceTypes.Company:
                        this.contactList1.TitleText = "Firma auswählen";
                        this.contactList1.AllowChoice = true;
                        this.contactList1.TitleEnable = true;
                        this.RightButtonLabel = "Auswählen";
                        break;

                    case ContactChoiceTypes.FilterCondition_Company:
                        this.contactList1.TitleText = "Filterkriterium (Firma) auswählen";
                        this.contactList1.AllowChoice = true;
                        this.contactList1.TitleEnable = true;
                        this.RightButtonLabel = "Auswählen";
                        break;
                }
            }
        }

        /// <summary>
        /// Öffnet den Contact-Auswahl-Dialog
        /// </summary>
        /// <param name="aSelectContactID">ID des vorauszuwählenden Kontakts</param>
        /// <returns>true, wenn ein Kontakt geändert wurde</returns>
        public bool ShowContactListDialog(string aSelectContactID)
        {
            // Order matters. The style is applied first. Row template, row view and source are
            // then set with no refresh, so the list is filled only once, by LoadData, which also
            // preselects aSelectContactID.
            try
            {
                this.UpdateContactListStyle();

                this.ChangeToRowTemplate((CL_RowTemplate)App.Instance.CL_RowTemplate, false);
                this.ChangeToRowView((CL_RowView)App.Instance.CL_RowView, false);
                this.ChangeToContactSource(this.ContactSource, false, false);
                this.UpdateFilterButtons();

                this.contactList1.LoadData(true, true, aSelectContactID);

                // ChangeToContactSource leaves a wait cursor on if one was already showing, so it
                // is switched off here before the modal loop starts.
                WaitCursor.Show(false);

                this.m_bDirty = false;
                // Blocks until DialogResult is set; by the time it returns, the Closing handler
                // has set or cleared SelectedContact.
                this.ShowDialog();
            }
            finally
            {
                // Runs whether the dialog closed normally or an exception escaped; the exception
                // still reaches the caller.
                this.ClearDialog();
            }
            return this.m_bDirty;
        }

        private void ClearDialog()
        {
            if (this.contactList1 != null)
            {
                this.contactList1.ResetData();
            }
        }

        /// <summary>
        /// Each popup entry carries its ContactSourceTypes value as an integer ID, so
        /// SourcePopupMenu_MenuClick can cast it back. The width matches the middle title button,
        /// and the last argument is the DPI scale against 96, for example 192 / 96 = 2.
        /// </summary>
        private void ShowSourceMenu()
        {
            if (this.m_sourceMenu == null)
            {
                ToolbarItem middleTitleButton = this.GetTitleItem(TitleItem.Middle);
                this.m_sourceMenu = new PopupMenu(this, PopupMenu.PopupStyle.TopDown, null, null, middleTitleButton.CustomSize.Width, CurrentAutoScaleDimensions.Height / 96);
                this.m_sourceMenu.MenuClick += new Action<object, PopupMenu.ClickEventArgs>(this.SourcePopupMenu_MenuClick);
                this.m_sourceMenu.VisibleChanged += new Action<bool>(this.SourcePopupMenu_VisibleChanged);

                // Kontakt-Quelle ("Datenbank") wählen
                this.m_sourceMenuData = new List<object>();
                this.m_sourceMenuData.Add(new PopupMenu.MenuItem { ID = (int)ContactSourceTypes.PRP_Project, Description = SourceDesc[(int)ContactSourceTypes.PRP_Project], Image = -1 });
                this.m_sourceMenuData.Add(new PopupMenu.MenuItem { ID = (int)ContactSourceTypes.PRP_All, Description = SourceDesc[(int)ContactSourceTypes.PRP_All], Image = -1 });
                this.m_sourceMenuData.Add(new PopupMenu.MenuItem { ID = (int)ContactSourceTypes.PIM, Description = SourceDesc[(int)ContactSourceTypes.PIM], Image = -1 });
                this.m_sourceMenu.SetDataSource(this.m_sourceMenuData);
            }

            // Starts the popup at the title bar, shifted right by the left title button's width
            // times m_ScaleFactor so it lines up with the middle button. For example, a width of
            // 40 at factor 2 gives an offset of 80.
            Rectangle rc = this.toolbarAppTitle.Bounds;
            ToolbarItem leftTitleButton = this.GetTitleItem(TitleItem.Left);
            rc.Offset(leftTitleButton.CustomSize.Width * m_ScaleFactor, 0);

            this.m_sourceMenu.Popup(rc);
        }

        /// <summary>
        /// Unknown IDs are ignored. The filter buttons follow the chosen source.
        /// </summary>
        private void SourcePopupMenu_MenuClick(object sender, PopupMenu.ClickEventArgs e)
        {
            switch ((ContactSourceTypes)e.ID)
            {
                case ContactSourceTypes.PRP_Project:
                    this.ChangeToContactSource(ContactSourceTypes.PRP_Project, true, false);
                    UpdateFilterButtons();
                    break;

                case ContactSourceTypes.PRP_All:
                    this.ChangeToContactSource(ContactSourceTypes.PRP_All, true, false);
                    UpdateFilterButtons();
                    break;

                case ContactSourceTypes.PIM:
                    this.ChangeToContactSource(ContactSourceTypes.PIM, true, false);
                    UpdateFilterButtons();
                    break;

                default:
                    return;
            }
        }

        /// <summary>
        /// Clears the title bar selection once the popup closes, so no title item stays selected.
        /// </summary>
        private void SourcePopupMenu_VisibleChanged(bool isVisible)
        {
            if (!isVisible)
                this.toolbarAppTitle.SelectedIndex = -1;
        }

        /// <summary>
        /// This is the one place that switches the source. It sets the caption and gives the list
        /// the matching contact set and empty-list text. It syncs the source check marks and the
        /// project filter entry, records the source on the list, and refreshes when aRefresh is
        /// true. aReloadPRPData is passed on to GetPRPContactItems, so it matters only for the two
        /// PRP cases.
        /// </summary>
        private void ChangeToContactSource(ContactSourceTypes sourceType, bool aRefresh, bool aReloadPRPData)
        {
            if (this.contactList1 == null) return;

            // The wait cursor is shown only if it is not already on, and the finally block hides
            // it only in that case, so a cursor shown by an outer caller stays on.
            bool isWaiting = (System.Windows.Forms.Cursor.Current == System.Windows.Forms.Cursors.WaitCursor);
            if (!isWaiting)
                WaitCursor.Show(true);

            try
            {
                // For example, PRP_All gives the caption "PRP-Adressen  >".
                this.Caption = SourceDesc[(int)sourceType] + "  >";

                switch (sourceType)
                {
                    // PRP_Project is the project-related view: PRP contacts filtered to the current
                    // project, as the second argument differs from the PRP_All case.
                    case ContactSourceTypes.PRP_Project:    // ProjectUsed-View
                        this.contactList1.PRPContacts = App.Instance.DataMan.GetPRPContactItems(aReloadPRPData, true, true);
                        this.contactList1.EmptyListText = "Dem aktuellen Projekt wurden keine Adressen zugeordnet.\n" +
                                                          "Deaktivieren Sie den Filter für projektbezogene Adressen über den Button 'P' oder das Menü, " +
                                                          "um aus dem gesamten pro-Report-Adresspool auszuwählen.";
                        this.mItemProjUsed.Enabled = true;
                        this.mItemContSource_PIM.Checked = false;
                        this.mItemContSource_PRP.Checked = true;
                        break;
                    case ContactSourceTypes.PRP_All:
                        this.contactList1.PRPContacts = App.Instance.DataMan.GetPRPContactItems(aReloadPRPData, false, true);
                        this.contactList1.EmptyListText = "Der pro-Report-Adresspool ist leer!";
                        this.mItemProjUsed.Enabled = true;
                        this.mItemContSource_PIM.Checked = false;
                        this.mItemContSource_PRP.Checked = true;
                        break;
                    // PIM leaves PRPContacts as it was and disables the project filter entry,
                    // which applies only to PRP sources.
                    case ContactSourceTypes.PIM:
                        this.contactList1.EmptyListText = "Der PIM-Adresspool ist leer!";
                        this.mItemProjUsed.Enabled = false;
                        this.mItemContSource_PIM.Checked = true;
                        this.mItemContSource_PRP.Checked = false;
                        break;
                }
                // ToggleProjUsedFilter, UpdateFilterButtons and the refresh entry read the active
                // source back from here.
                this.contactList1.CurrentContactSource = sourceType;

                if (aRefresh)
                    this.contactList1.RefreshList(true);
            }
            catch (Exception e)
            {
                // Errors are reported through Global.HandleError and not rethrown; steps done
                // before the failure stay in effect.
                Global.HandleError(this, e, "ChangeToContactSource()", "Fehler beim Laden der Kontaktdaten!");
            }
            finally
            {
                if (!isWaiting)
                    WaitCursor.Show(false);
            }
        }


        /// <summary>
        /// The menu checks are updated even when the list is missing, and a value outside the three
        /// cases leaves them unchanged. The template is then stored on the list and passed to
        /// ChangeRowTemplate with aRefresh.
        /// </summary>
        private void ChangeToRowTemplate(CL_RowTemplate aCLRowTemplate, bool aRefresh)
        {
            switch (aCLRowTemplate)
            {
                case CL_RowTemplate.Simple:
                    this.mItemView_Simple.Checked = true;
                    this.mItemView_Detail.Checked = false;
                    this.mItemView_DetailFull.Checked = false;
                    break;
                case CL_RowTemplate.Detail:
                    this.mItemView_Simple.Checked = false;
                    this.mItemView_Detail.Checked = true;
                    this.mItemView_DetailFull.Checked = false;
                    break;
                case CL_RowTemplate.DetailFull:
                    this.mItemView_Simple.Checked = false;
                    this.mItemView_Detail.Checked = false;
                    this.mItemView_DetailFull.Checked = true;
                    break;
            }

            if (this.contactList1 == null) return;
            this.contactList1.CurrentRowTemplate = aCLRowTemplate;

            this.contactList1.ChangeRowTemplate(aCLRowTemplate, aRefresh);
        }

        /// <summary>
        /// Any value other than ByCompany checks Name. When aReset is true, RefreshList is called
        /// with false here, while source changes pass true.
        /// </summary>
        private void ChangeToRowView(CL_RowView rowView, bool aReset)
        {
            if (rowView == CL_RowView.ByCompany)
            {
                this.mItemViewBy_Name.Checked = false;
                this.mItemViewBy_Company.Checked = true;
            }
            else
            {
                this.mItemViewBy_Name.Checked = true;
                this.mItemViewBy_Company.Checked = false;
            }
            if (this.contactList1 == null) return;
            this.contactList1.CurrentRowView = rowView;
            if (aReset)
                this.contactList1.RefreshList(false);
        }

        /// <summary>
        /// SelectedContact is cleared first, so a missing list or an empty selection leaves it null
        /// and returns false.
        /// </summary>
        private bool SetSelectedContact()
        {
            this.SelectedContact = null;
            bool ok = false;
            if (this.contactList1 != null)
            {
                this.SelectedContact = this.contactList1.GetSelectedContact();

                if (this.SelectedContact != null)
                    ok = true;
            }
            return ok;
        }

        private void ShowCurrentContactInfo()
        {
            if (SetSelectedContact())
            {
                Global.ShowContactInfo(SelectedContact, null, true);
            }
        }

        /// <summary>
        /// With aClose false, as from the Closing handler, this only records the selection; with
        /// true it also closes with OK.
        /// </summary>
        private void SelectCurrentContact(bool aClose)
        {
            if (SetSelectedContact())
            {
                if (aClose)
                    this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Flips between PRP_Project and PRP_All. PIM returns before UpdateFilterButtons, and the
        /// entry stays disabled as ChangeToContactSource left it.
        /// </summary>
        private void ToggleProjUsedFilter()
        {
            if (this.contactList1 == null) return;
            switch (this.contactList1.CurrentContactSource)
            {
                case ContactSourceTypes.PRP_Project:
                    ChangeToContactSource(ContactSourceTypes.PRP_All, true, false);
                    break;
                case ContactSourceTypes.PRP_All:
                    ChangeToContactSource(ContactSourceTypes.PRP_Project, true, false);
                    break;
                case ContactSourceTypes.PIM:
                    return;      // PIM Source ist "immmer" unused!
                
            }
            UpdateFilterButtons();
        }
        
        /// <summary>
        /// "Nur projektbezog. Adressen" is checked while the list shows the project-related view.
        /// </summary>
        private void UpdateFilterButtons()
        {
            this.mItemProjUsed.Checked = this.contactList1 != null && this.contactList1.CurrentContactSource == ContactSourceTypes.PRP_Project;
        }

        public void SetButtonClickTone(bool aDoClickTone)
        {
        }

        #endregion
    }
}
