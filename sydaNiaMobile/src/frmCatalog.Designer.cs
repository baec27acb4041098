namespace sydaNia.Mobile
{
    partial class frmCatalog
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tvCatalog = new System.Windows.Forms.TreeView();
            this.pEdit = new System.Windows.Forms.Panel();
            this.extxtNewItem = new sydaNia.MobileLib.Controls.ExTextBox();
            this.exlHeaderReportCatalog = new sydaNia.MobileLib.Controls.ExLabelGDI();
            this.pSearch = new System.Windows.Forms.Panel();
            this.searchPanel = new sydaNia.MobileLib.Controls.SearchPanel();
            this.timerSelectText = new System.Windows.Forms.Timer();
            this.cmCatItem = new System.Windows.Forms.ContextMenu();
            this.cmItemReportItemAsOK = new System.Windows.Forms.MenuItem();
            this.cmItemReportItemAsNotOK = new System.Windows.Forms.MenuItem();
            this.cmItemReportItemAsBriefing = new System.Windows.Forms.MenuItem();
            this.extvCatalog = new System.Windows.Forms.TreeView();
            this.toolpCatalog = new System.Windows.Forms.Panel();
            this.exibtnAddItem = new sydaNia.MobileLib.Controls.ExImageButton();
            this.exibtnRightAction = new sydaNia.MobileLib.Controls.ExImageButton();
            this.exibtnLeftAction = new sydaNia.MobileLib.Controls.ExImageButton();
            this.exibtnBriefing = new sydaNia.MobileLib.Controls.ExImageButton();
            this.exibtnFault = new sydaNia.MobileLib.Controls.ExImageButton();
            this.exibtnOK = new sydaNia.MobileLib.Controls.ExImageButton();
            this.exImageButton1 = new sydaNia.MobileLib.Controls.ExImageButton();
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
            this.pEdit.SuspendLayout();
            this.pSearch.SuspendLayout();
            this.toolpCatalog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnAddItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnRightAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnLeftAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnBriefing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnFault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exImageButton1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolbarAppTitle
            // 
            this.toolbarAppTitle.Size = new System.Drawing.Size(240, 29);
            // 
            // toolbItem_TitleMiddle
            // 
            this.toolbItem_TitleMiddle.Text = "Kataloge";
            // 
            // toolbarFooter
            // 
            this.toolbarFooter.Location = new System.Drawing.Point(0, 292);
            this.toolbarFooter.Size = new System.Drawing.Size(240, 28);
            // 
            // toolbItem_FooterLeft
            // 
            this.toolbItem_FooterLeft.Text = "Abbrechen";
            // 
            // toolbItem_FooterRight
            // 
            this.toolbItem_FooterRight.Text = "Übernehmen";
            // 
            // m_content
            // 
            this.m_content.Controls.Add(this.advListEx_FilterList);
            this.m_content.Controls.Add(this.tvCatalog);
            this.m_content.Controls.Add(this.pSearch);
            this.m_content.Controls.Add(this.pEdit);
            this.m_content.Controls.Add(this.exlHeaderReportCatalog);
            this.m_content.Controls.Add(this.toolpCatalog);
            this.m_content.Size = new System.Drawing.Size(240, 263);
            // 
            // tvCatalog
            // 
            this.tvCatalog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvCatalog.Location = new System.Drawing.Point(0, 40);
            this.tvCatalog.Name = "tvCatalog";
            this.tvCatalog.PathSeparator = "|";
            this.tvCatalog.Size = new System.Drawing.Size(240, 169);
            this.tvCatalog.TabIndex = 0;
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
            this.extxtNewItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.extxtNewItem.BackColor = System.Drawing.SystemColors.Info;
            this.extxtNewItem.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.extxtNewItem.ForeColor = System.Drawing.SystemColors.InfoText;
            this.extxtNewItem.Location = new System.Drawing.Point(2, 2);
            this.extxtNewItem.MaxLength = 50;
            this.extxtNewItem.Name = "extxtNewItem";
            this.extxtNewItem.Size = new System.Drawing.Size(236, 20);
            this.extxtNewItem.TabIndex = 11;
            this.extxtNewItem.TabStop = false;
            this.extxtNewItem.GotFocus += new System.EventHandler(this.extxtNewItem_GotFocus);
            this.extxtNewItem.Clicking += new System.EventHandler(this.extxtNewItem_Clicking);
            // 
            // exlHeaderReportCatalog
            // 
            this.exlHeaderReportCatalog.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.exlHeaderReportCatalog.Dock = System.Windows.Forms.DockStyle.Top;
            this.exlHeaderReportCatalog.DrawStyle = sydaNia.MobileLib.Controls.ExLabelGDI.LabelDrawStyle.Autoshort;
            this.exlHeaderReportCatalog.ForeColor = System.Drawing.Color.White;
            this.exlHeaderReportCatalog.Location = new System.Drawing.Point(0, 0);
            this.exlHeaderReportCatalog.Name = "exlHeaderReportCatalog";
            this.exlHeaderReportCatalog.PaddingLeft = 4;
            this.exlHeaderReportCatalog.PaddingRight = 4;
            this.exlHeaderReportCatalog.PartSeparator = '|';
            this.exlHeaderReportCatalog.Size = new System.Drawing.Size(240, 18);
            this.exlHeaderReportCatalog.TabIndex = 3;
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
            this.searchPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.searchPanel.EmptyText = "Katalogeintrag suchen...";
            this.searchPanel.Location = new System.Drawing.Point(2, 2);
            this.searchPanel.Name = "searchPanel";
            this.searchPanel.Size = new System.Drawing.Size(236, 18);
            this.searchPanel.TabIndex = 2;
            this.searchPanel.SearchTextChanged += new System.EventHandler(this.searchPanel_SearchTextChanged);
            this.searchPanel.SearchBoxEntered += new System.EventHandler(this.searchPanel_SearchBoxEntered);
            this.searchPanel.SearchTextCleared += new System.EventHandler(this.searchPanel_SearchTextCleared);
            this.searchPanel.SearchBoxLeaved += new System.EventHandler(this.searchPanel_SearchBoxLeaved);
            // 
            // timerSelectText
            // 
            this.timerSelectText.Interval = 15;
            this.timerSelectText.Tick += new System.EventHandler(this.timerSelectText_Tick);
            // 
            // cmCatItem
            // 
            this.cmCatItem.MenuItems.Add(this.cmItemReportItemAsOK);
            this.cmCatItem.MenuItems.Add(this.cmItemReportItemAsNotOK);
            this.cmCatItem.MenuItems.Add(this.cmItemReportItemAsBriefing);
            // 
            // cmItemReportItemAsOK
            // 
            this.cmItemReportItemAsOK.Text = "Eintrag ist OK";
            this.cmItemReportItemAsOK.Click += new System.EventHandler(this.exibtnOK_Click);
            // 
            // cmItemReportItemAsNotOK
            // 
            this.cmItemReportItemAsNotOK.Text = "Eintrag ist mangelhaft";
            this.cmItemReportItemAsNotOK.Click += new System.EventHandler(this.exibtnFault_Click);
            // 
            // cmItemReportItemAsBriefing
            // 
            this.cmItemReportItemAsBriefing.Text = "Eintrag ist Anweisung";
            this.cmItemReportItemAsBriefing.Click += new System.EventHandler(this.exibtnBriefing_Click);
            // 
            // extvCatalog
            // 
            this.extvCatalog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.extvCatalog.Location = new System.Drawing.Point(2, 2);
            this.extvCatalog.Name = "extvCatalog";
            this.extvCatalog.PathSeparator = "|";
            this.extvCatalog.Size = new System.Drawing.Size(236, 173);
            this.extvCatalog.TabIndex = 7;
            // 
            // toolpCatalog
            // 
            this.toolpCatalog.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.toolpCatalog.Controls.Add(this.exibtnAddItem);
            this.toolpCatalog.Controls.Add(this.exibtnRightAction);
            this.toolpCatalog.Controls.Add(this.exibtnLeftAction);
            this.toolpCatalog.Controls.Add(this.exibtnBriefing);
            this.toolpCatalog.Controls.Add(this.exibtnFault);
            this.toolpCatalog.Controls.Add(this.exibtnOK);
            this.toolpCatalog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolpCatalog.Location = new System.Drawing.Point(0, 233);
            this.toolpCatalog.Name = "toolpCatalog";
            this.toolpCatalog.Size = new System.Drawing.Size(240, 30);
            // 
            // exibtnAddItem
            // 
            this.exibtnAddItem.HandleImageDispose = false;
            this.exibtnAddItem.Location = new System.Drawing.Point(10, 2);
            this.exibtnAddItem.Name = "exibtnAddItem";
            this.exibtnAddItem.Size = new System.Drawing.Size(26, 26);
            this.exibtnAddItem.TabIndex = 6;
            this.exibtnAddItem.TabStop = false;
            this.exibtnAddItem.Click += new System.EventHandler(this.exibtnAddItem_Click);
            // 
            // exibtnRightAction
            // 
            this.exibtnRightAction.ForeColor = System.Drawing.Color.White;
            this.exibtnRightAction.HandleImageDispose = false;
            this.exibtnRightAction.Location = new System.Drawing.Point(130, 3);
            this.exibtnRightAction.Name = "exibtnRightAction";
            this.exibtnRightAction.Size = new System.Drawing.Size(70, 24);
            this.exibtnRightAction.TabIndex = 5;
            this.exibtnRightAction.TabStop = false;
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
            this.exibtnLeftAction.TabIndex = 4;
            this.exibtnLeftAction.TabStop = false;
            this.exibtnLeftAction.Text = "Anlegen";
            this.exibtnLeftAction.Visible = false;
            this.exibtnLeftAction.Click += new System.EventHandler(this.exibtnLeftAction_Click);
            // 
            // exibtnBriefing
            // 
            this.exibtnBriefing.ForeColor = System.Drawing.Color.White;
            this.exibtnBriefing.HandleImageDispose = false;
            this.exibtnBriefing.Location = new System.Drawing.Point(162, 2);
            this.exibtnBriefing.Name = "exibtnBriefing";
            this.exibtnBriefing.Size = new System.Drawing.Size(26, 26);
            this.exibtnBriefing.TabIndex = 3;
            this.exibtnBriefing.Click += new System.EventHandler(this.exibtnBriefing_Click);
            // 
            // exibtnFault
            // 
            this.exibtnFault.ForeColor = System.Drawing.Color.White;
            this.exibtnFault.HandleImageDispose = false;
            this.exibtnFault.Location = new System.Drawing.Point(194, 2);
            this.exibtnFault.Name = "exibtnFault";
            this.exibtnFault.Size = new System.Drawing.Size(26, 26);
            this.exibtnFault.TabIndex = 2;
            this.exibtnFault.Click += new System.EventHandler(this.exibtnFault_Click);
            // 
            // exibtnOK
            // 
            this.exibtnOK.HandleImageDispose = false;
            this.exibtnOK.Location = new System.Drawing.Point(130, 2);
            this.exibtnOK.Name = "exibtnOK";
            this.exibtnOK.Size = new System.Drawing.Size(26, 26);
            this.exibtnOK.TabIndex = 1;
            this.exibtnOK.Click += new System.EventHandler(this.exibtnOK_Click);
            // 
            // exImageButton1
            // 
            this.exImageButton1.ForeColor = System.Drawing.Color.White;
            this.exImageButton1.HandleImageDispose = false;
            this.exImageButton1.Location = new System.Drawing.Point(46, 2);
            this.exImageButton1.Name = "exImageButton1";
            this.exImageButton1.Size = new System.Drawing.Size(70, 26);
            this.exImageButton1.TabIndex = 4;
            this.exImageButton1.Text = "Anlegen";
            this.exImageButton1.Visible = false;
            // 
            // advListEx_FilterList
            // 
            this.advListEx_FilterList.DataRows.Clear();
            this.advListEx_FilterList.DelayLoad = true;
            this.advListEx_FilterList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advListEx_FilterList.DoubleBuffered = false;
            this.advListEx_FilterList.FocusOnClick = true;
            this.advListEx_FilterList.GridLines = false;
            this.advListEx_FilterList.KeyNavigation = true;
            this.advListEx_FilterList.Location = new System.Drawing.Point(0, 40);
            this.advListEx_FilterList.Name = "advListEx_FilterList";
            this.advListEx_FilterList.ScrollbarWidth = 5;
            this.advListEx_FilterList.ShowScrollbar = false;
            this.advListEx_FilterList.Size = new System.Drawing.Size(240, 169);
            this.advListEx_FilterList.TabIndex = 1;
            this.advListEx_FilterList.Templates.Add(this.RowTemplate);
            this.advListEx_FilterList.Templates.Add(this.SelectedRowTemplate);
            this.advListEx_FilterList.Templates.Add(this.RowTemplateOnlyName);
            this.advListEx_FilterList.Templates.Add(this.SelectedRowTemplateOnlyName);
            this.advListEx_FilterList.ToolTipAllCell = true;
            this.advListEx_FilterList.ToolTipType = Resco.Controls.AdvancedList.ToolTipType.Fixed;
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
            this.textCell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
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
            this.textCell2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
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
            this.TextCell3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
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
            this.TextCell4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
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
            this.TextCell5.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.TextCell5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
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
            this.TextCell6.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.TextCell6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell6.CellSource.ColumnIndex = 1;
            this.TextCell6.DesignName = "TextCell6";
            this.TextCell6.Location = new System.Drawing.Point(4, 2);
            this.TextCell6.Name = "Primary";
            this.TextCell6.Size = new System.Drawing.Size(231, 30);
            this.TextCell6.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // frmCatalog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Caption = "Kataloge";
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.LeftButtonLabel = "Abbrechen";
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "frmCatalog";
            this.RightButtonLabel = "Übernehmen";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmCatalog_Closing);
            this.m_content.ResumeLayout(false);
            this.pEdit.ResumeLayout(false);
            this.pSearch.ResumeLayout(false);
            this.toolpCatalog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exibtnAddItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnRightAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnLeftAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnBriefing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnFault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exImageButton1)).EndInit();
            this.ResumeLayout(false);
        }

        private sydaNia.MobileLib.Controls.ExLabelGDI exlHeaderReportCatalog;
        private System.Windows.Forms.TreeView tvCatalog;
        private System.Windows.Forms.Panel pEdit;
        private sydaNia.MobileLib.Controls.ExTextBox extxtNewItem;
        private System.Windows.Forms.Timer timerSelectText;
        private System.Windows.Forms.ContextMenu cmCatItem;
        private System.Windows.Forms.MenuItem cmItemReportItemAsOK;
        private System.Windows.Forms.MenuItem cmItemReportItemAsNotOK;
        private System.Windows.Forms.Panel pSearch;
        private sydaNia.MobileLib.Controls.SearchPanel searchPanel;
        private System.Windows.Forms.MenuItem cmItemReportItemAsBriefing;
        private System.Windows.Forms.TreeView extvCatalog;
        private System.Windows.Forms.Panel toolpCatalog;
        private sydaNia.MobileLib.Controls.ExImageButton exibtnFault;
        private sydaNia.MobileLib.Controls.ExImageButton exibtnOK;
        private sydaNia.MobileLib.Controls.ExImageButton exibtnBriefing;
        private sydaNia.MobileLib.Controls.ExImageButton exibtnLeftAction;
        private sydaNia.MobileLib.Controls.ExImageButton exibtnRightAction;
        private sydaNia.MobileLib.Controls.ExImageButton exImageButton1;
        private sydaNia.MobileLib.Controls.ExImageButton exibtnAddItem;
        private sydaNia.MobileLib.RescoEx.AdvancedListEx advListEx_FilterList;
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
    }
}
