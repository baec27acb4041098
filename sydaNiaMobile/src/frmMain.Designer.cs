namespace sydaNia.Mobile
{
    using global::System.ComponentModel;
    using global::System.Drawing;
    using global::sydaNia.MobileLib;
    using global::sydaNia.MobileLib.Controls;
    using global::Resco.Controls.AdvancedList;
    using global::Resco.Controls.CommonControls;
    using global::Resco.Controls.OutlookControls;
    using global::System.Windows.Forms;

    partial class frmMain : BaseForm
    {
        private void InitializeComponent()
        {
            this.pProject = new System.Windows.Forms.Panel();
            this.advListEx_Projects = new sydaNia.MobileLib.RescoEx.AdvancedListEx();
            this.pProjectDetails = new System.Windows.Forms.Panel();
            this.advListEx_ProjectDetail = new sydaNia.MobileLib.RescoEx.AdvancedListEx();
            this.SepRow = new Resco.Controls.AdvancedList.RowTemplate();
            this.LabelTextRow = new Resco.Controls.AdvancedList.RowTemplate();
            this.cell1 = new Resco.Controls.AdvancedList.Cell();
            this.textCell15 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell16 = new Resco.Controls.AdvancedList.TextCell();
            this.LabelRow = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell9 = new Resco.Controls.AdvancedList.TextCell();
            this.MultiLineTextRow = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell10 = new Resco.Controls.AdvancedList.TextCell();
            this.ProjectOwnerRow = new Resco.Controls.AdvancedList.RowTemplate();
            this.cell3 = new Resco.Controls.AdvancedList.Cell();
            this.textCell18 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell19 = new Resco.Controls.AdvancedList.TextCell();
            this.imageCell5 = new Resco.Controls.AdvancedList.ImageCell();
            this.AddInfoRow = new Resco.Controls.AdvancedList.RowTemplate();
            this.cell4 = new Resco.Controls.AdvancedList.Cell();
            this.textCell7 = new Resco.Controls.AdvancedList.TextCell();
            this.imageCell6 = new Resco.Controls.AdvancedList.ImageCell();
            this.toolbarProjectTitle = new System.Windows.Forms.Panel();
            this.exibtnProjectsList = new sydaNia.MobileLib.Controls.ExImageButton();
            this.exlGDIProjectTitle = new sydaNia.MobileLib.Controls.ExLabelGDI();
            this.toolTipInfo = new sydaNia.MobileLib.Controls.MyTooltip();
            this.pProtocol = new System.Windows.Forms.Panel();
            this.pSchedule = new System.Windows.Forms.Panel();
            this.pMember = new System.Windows.Forms.Panel();
            this.pCompany = new System.Windows.Forms.Panel();
            this.pProcess = new System.Windows.Forms.Panel();
            this.pReport = new System.Windows.Forms.Panel();
            this.toolbItem_Project = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbItem_Protocol = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbItem_Schedule = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbItem_Member = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbItem_Company = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbItem_Process = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbItem_Report = new Resco.Controls.CommonControls.ToolbarItem();
            this.toolbarMain = new Resco.Controls.CommonControls.ToolbarControl();
            this.imgListMenu = new System.Windows.Forms.ImageList();
            this.imgListMenu_Sel = new System.Windows.Forms.ImageList();
            this.TextCell5 = new Resco.Controls.AdvancedList.TextCell();
            this.ImageCell3 = new Resco.Controls.AdvancedList.ImageCell();
            this.RowTemplate1 = new Resco.Controls.AdvancedList.RowTemplate();
            this.TextCell6 = new Resco.Controls.AdvancedList.TextCell();
            this.ImageCell4 = new Resco.Controls.AdvancedList.ImageCell();
            this.SelectedRowTemplate1 = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
            this.ImageCell1 = new Resco.Controls.AdvancedList.ImageCell();
            this.RowTemplate2 = new Resco.Controls.AdvancedList.RowTemplate();
            this.TextCell3 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell4 = new Resco.Controls.AdvancedList.TextCell();
            this.ImageCell2 = new Resco.Controls.AdvancedList.ImageCell();
            this.SelectedRowTemplate2 = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell8 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell11 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell12 = new Resco.Controls.AdvancedList.TextCell();
            this.imageCell7 = new Resco.Controls.AdvancedList.ImageCell();
            this.RowTemplate3 = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell13 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell14 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell17 = new Resco.Controls.AdvancedList.TextCell();
            this.imageCell8 = new Resco.Controls.AdvancedList.ImageCell();
            this.SelectedRowTemplate3 = new Resco.Controls.AdvancedList.RowTemplate();
            this.m_content.SuspendLayout();
            this.pProject.SuspendLayout();
            this.pProjectDetails.SuspendLayout();
            this.toolbarProjectTitle.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.exibtnProjectsList)).BeginInit();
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
            // toolbItem_FooterLeft
            // 
            this.toolbItem_FooterLeft.Text = "Ansicht";
            // 
            // m_content
            // 
            this.m_content.Controls.Add(this.pProject);
            this.m_content.Controls.Add(this.pProtocol);
            this.m_content.Controls.Add(this.pSchedule);
            this.m_content.Controls.Add(this.pMember);
            this.m_content.Controls.Add(this.pCompany);
            this.m_content.Controls.Add(this.pProcess);
            this.m_content.Controls.Add(this.pReport);
            this.m_content.Controls.Add(this.toolTipInfo);
            this.m_content.Controls.Add(this.toolbarMain);
            this.m_content.Size = new System.Drawing.Size(240, 263);
            // 
            // pProject
            // 
            this.pProject.Controls.Add(this.advListEx_Projects);
            this.pProject.Controls.Add(this.pProjectDetails);
            this.pProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pProject.Location = new System.Drawing.Point(0, 0);
            this.pProject.Name = "pProject";
            this.pProject.Size = new System.Drawing.Size(240, 237);
            // 
            // advListEx_Projects
            // 
            this.advListEx_Projects.BackColor = global::System.Drawing.SystemColors.Window;
            this.advListEx_Projects.DataRows.Clear();
            this.advListEx_Projects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advListEx_Projects.DoubleBuffered = false;
            this.advListEx_Projects.Location = new System.Drawing.Point(0, 0);
            this.advListEx_Projects.Name = "advListEx_Projects";
            this.advListEx_Projects.ScrollbarWidth = 5;
            this.advListEx_Projects.ShowScrollbar = false;
            this.advListEx_Projects.Size = new System.Drawing.Size(240, 237);
            this.advListEx_Projects.TabIndex = 0;
            this.advListEx_Projects.Templates.Add(this.RowTemplate1);
            this.advListEx_Projects.Templates.Add(this.SelectedRowTemplate1);
            this.advListEx_Projects.Templates.Add(this.RowTemplate2);
            this.advListEx_Projects.Templates.Add(this.SelectedRowTemplate2);
            this.advListEx_Projects.Templates.Add(this.RowTemplate3);
            this.advListEx_Projects.Templates.Add(this.SelectedRowTemplate3);
            this.advListEx_Projects.ToolTipType = Resco.Controls.AdvancedList.ToolTipType.InfoTip;
            this.advListEx_Projects.TouchScrolling = true;
            this.advListEx_Projects.RowSelect += new Resco.Controls.AdvancedList.RowEventHandler(this.advListEx_Projects_RowSelect);
            this.advListEx_Projects.CellClick += new Resco.Controls.AdvancedList.CellEventHandler(this.advListEx_Projects_CellClick);
            // 
            // pProjectDetails
            // 
            this.pProjectDetails.Controls.Add(this.advListEx_ProjectDetail);
            this.pProjectDetails.Controls.Add(this.toolbarProjectTitle);
            this.pProjectDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pProjectDetails.Location = new System.Drawing.Point(0, 0);
            this.pProjectDetails.Name = "pProjectDetails";
            this.pProjectDetails.Size = new System.Drawing.Size(240, 237);
            // 
            // advListEx_ProjectDetail
            // 
            this.advListEx_ProjectDetail.BackColor = global::System.Drawing.Color.DarkGray;
            this.advListEx_ProjectDetail.DataRows.Clear();
            this.advListEx_ProjectDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advListEx_ProjectDetail.DoubleBuffered = false;
            this.advListEx_ProjectDetail.GridLines = false;
            this.advListEx_ProjectDetail.Location = new System.Drawing.Point(0, 30);
            this.advListEx_ProjectDetail.Name = "advListEx_ProjectDetail";
            this.advListEx_ProjectDetail.ScrollbarWidth = 5;
            this.advListEx_ProjectDetail.SelectedTemplateIndex = 2;
            this.advListEx_ProjectDetail.SelectionMode = Resco.Controls.AdvancedList.SelectionMode.None;
            this.advListEx_ProjectDetail.ShowScrollbar = false;
            this.advListEx_ProjectDetail.Size = new System.Drawing.Size(240, 207);
            this.advListEx_ProjectDetail.TabIndex = 1;
            this.advListEx_ProjectDetail.TemplateIndex = 3;
            this.advListEx_ProjectDetail.Templates.Add(this.SepRow);
            this.advListEx_ProjectDetail.Templates.Add(this.LabelTextRow);
            this.advListEx_ProjectDetail.Templates.Add(this.LabelRow);
            this.advListEx_ProjectDetail.Templates.Add(this.MultiLineTextRow);
            this.advListEx_ProjectDetail.Templates.Add(this.ProjectOwnerRow);
            this.advListEx_ProjectDetail.Templates.Add(this.AddInfoRow);
            this.advListEx_ProjectDetail.ToolTipAllCell = true;
            this.advListEx_ProjectDetail.ToolTipType = Resco.Controls.AdvancedList.ToolTipType.InfoTip;
            this.advListEx_ProjectDetail.TouchScrolling = true;
            this.advListEx_ProjectDetail.CellClick += new Resco.Controls.AdvancedList.CellEventHandler(this.advListEx_ProjectDetail_CellClick);
            // 
            // SepRow
            // 
            this.SepRow.BackColor = global::System.Drawing.Color.Transparent;
            this.SepRow.Height = 10;
            this.SepRow.Name = "SepRow";
            // 
            // LabelTextRow
            // 
            this.LabelTextRow.BackColor = global::System.Drawing.Color.Transparent;
            this.LabelTextRow.CellTemplates.Add(this.cell1);
            this.LabelTextRow.CellTemplates.Add(this.textCell15);
            this.LabelTextRow.CellTemplates.Add(this.textCell16);
            this.LabelTextRow.Height = 28;
            this.LabelTextRow.Name = "LabelTextRow";
            // 
            // cell1
            // 
            this.cell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cell1.BackColor = global::System.Drawing.SystemColors.ControlLightLight;
            this.cell1.Border = Resco.Controls.AdvancedList.BorderType.SingleLine;
            this.cell1.DesignName = "cell1";
            this.cell1.Location = new System.Drawing.Point(4, 0);
            this.cell1.Name = "BorderFakeCell";
            this.cell1.Size = new System.Drawing.Size(231, 28);
            // 
            // textCell15
            // 
            this.textCell15.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.textCell15.CellSource.ColumnIndex = 0;
            this.textCell15.DesignName = "textCell15";
            this.textCell15.ForeColor = global::System.Drawing.Color.Gray;
            this.textCell15.Location = new System.Drawing.Point(8, 1);
            this.textCell15.Name = "Label";
            this.textCell15.Size = new System.Drawing.Size(68, 26);
            this.textCell15.TextFont = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular);
            // 
            // textCell16
            // 
            this.textCell16.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell16.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell16.CellSource.ColumnIndex = 1;
            this.textCell16.DesignName = "textCell16";
            this.textCell16.Location = new System.Drawing.Point(76, 1);
            this.textCell16.Name = "Text";
            this.textCell16.Size = new System.Drawing.Size(153, 26);
            this.textCell16.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // LabelRow
            // 
            this.LabelRow.BackColor = global::System.Drawing.Color.Transparent;
            this.LabelRow.CellTemplates.Add(this.textCell9);
            this.LabelRow.Height = 24;
            this.LabelRow.Name = "LabelRow";
            // 
            // textCell9
            // 
            this.textCell9.CellSource.ColumnIndex = 0;
            this.textCell9.DesignName = "textCell9";
            this.textCell9.ForeColor = global::System.Drawing.Color.WhiteSmoke;
            this.textCell9.Location = new System.Drawing.Point(8, 8);
            this.textCell9.Name = "Label";
            this.textCell9.Size = new System.Drawing.Size(-1, 16);
            this.textCell9.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // MultiLineTextRow
            // 
            this.MultiLineTextRow.BackColor = global::System.Drawing.Color.Transparent;
            this.MultiLineTextRow.CellTemplates.Add(this.textCell10);
            this.MultiLineTextRow.Height = 28;
            this.MultiLineTextRow.Name = "MultiLineTextRow";
            // 
            // textCell10
            // 
            this.textCell10.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.textCell10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell10.AutoHeight = true;
            this.textCell10.BackColor = global::System.Drawing.SystemColors.ControlLightLight;
            this.textCell10.Border = Resco.Controls.AdvancedList.BorderType.SingleLine;
            this.textCell10.CellSource.ColumnIndex = 0;
            this.textCell10.DesignName = "textCell10";
            this.textCell10.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.textCell10.Location = new System.Drawing.Point(4, 0);
            this.textCell10.Name = "MultiLineText";
            this.textCell10.Size = new System.Drawing.Size(231, 28);
            this.textCell10.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            // 
            // ProjectOwnerRow
            // 
            this.ProjectOwnerRow.BackColor = global::System.Drawing.Color.Transparent;
            this.ProjectOwnerRow.CellTemplates.Add(this.cell3);
            this.ProjectOwnerRow.CellTemplates.Add(this.textCell18);
            this.ProjectOwnerRow.CellTemplates.Add(this.textCell19);
            this.ProjectOwnerRow.CellTemplates.Add(this.imageCell5);
            this.ProjectOwnerRow.Height = 32;
            this.ProjectOwnerRow.Name = "ProjectOwnerRow";
            // 
            // cell3
            // 
            this.cell3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cell3.BackColor = global::System.Drawing.SystemColors.ControlLightLight;
            this.cell3.Border = Resco.Controls.AdvancedList.BorderType.SingleLine;
            this.cell3.DesignName = "cell3";
            this.cell3.Location = new System.Drawing.Point(4, 0);
            this.cell3.Name = "BorderFakeCell";
            this.cell3.Size = new System.Drawing.Size(231, 32);
            // 
            // textCell18
            // 
            this.textCell18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell18.CellSource.ColumnIndex = 1;
            this.textCell18.DesignName = "textCell18";
            this.textCell18.Location = new System.Drawing.Point(8, 2);
            this.textCell18.Name = "Text";
            this.textCell18.Size = new System.Drawing.Size(216, 15);
            this.textCell18.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell19
            // 
            this.textCell19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell19.CellSource.ColumnIndex = 2;
            this.textCell19.DesignName = "textCell19";
            this.textCell19.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.textCell19.Location = new System.Drawing.Point(8, 17);
            this.textCell19.Name = "SecText";
            this.textCell19.Size = new System.Drawing.Size(216, 13);
            // 
            // imageCell5
            // 
            this.imageCell5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.imageCell5.CellSource.ConstantData = "0";
            this.imageCell5.DesignName = "imageCell5";
            this.imageCell5.ImageIndex = 0;
            this.imageCell5.Location = new System.Drawing.Point(227, 12);
            this.imageCell5.Name = "ArrowImg";
            this.imageCell5.Size = new System.Drawing.Size(6, 10);
            // 
            // AddInfoRow
            // 
            this.AddInfoRow.BackColor = global::System.Drawing.Color.Transparent;
            this.AddInfoRow.CellTemplates.Add(this.cell4);
            this.AddInfoRow.CellTemplates.Add(this.textCell7);
            this.AddInfoRow.CellTemplates.Add(this.imageCell6);
            this.AddInfoRow.Height = 28;
            this.AddInfoRow.Name = "AddInfoRow";
            // 
            // cell4
            // 
            this.cell4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cell4.BackColor = global::System.Drawing.SystemColors.ControlLightLight;
            this.cell4.Border = Resco.Controls.AdvancedList.BorderType.SingleLine;
            this.cell4.DesignName = "cell4";
            this.cell4.Location = new System.Drawing.Point(4, 0);
            this.cell4.Name = "BorderFakeCell";
            this.cell4.Size = new System.Drawing.Size(231, 28);
            // 
            // textCell7
            // 
            this.textCell7.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.textCell7.CellSource.ColumnIndex = 1;
            this.textCell7.DesignName = "textCell7";
            this.textCell7.Location = new System.Drawing.Point(8, 1);
            this.textCell7.Name = "InfoName";
            this.textCell7.Size = new System.Drawing.Size(216, 26);
            this.textCell7.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // imageCell6
            // 
            this.imageCell6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.imageCell6.CellSource.ConstantData = "0";
            this.imageCell6.DesignName = "imageCell6";
            this.imageCell6.ImageIndex = 0;
            this.imageCell6.Location = new System.Drawing.Point(227, 9);
            this.imageCell6.Name = "ArrowImg";
            this.imageCell6.Size = new System.Drawing.Size(6, 10);
            // 
            // toolbarProjectTitle
            // 
            this.toolbarProjectTitle.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.toolbarProjectTitle.Controls.Add(this.exibtnProjectsList);
            this.toolbarProjectTitle.Controls.Add(this.exlGDIProjectTitle);
            this.toolbarProjectTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolbarProjectTitle.Location = new System.Drawing.Point(0, 0);
            this.toolbarProjectTitle.Name = "toolbarProjectTitle";
            this.toolbarProjectTitle.Size = new System.Drawing.Size(240, 30);
            // 
            // exibtnProjectsList
            // 
            this.exibtnProjectsList.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.exibtnProjectsList.ForeColor = global::System.Drawing.Color.White;
            this.exibtnProjectsList.HandleImageDispose = false;
            this.exibtnProjectsList.Location = new System.Drawing.Point(4, 1);
            this.exibtnProjectsList.Name = "exibtnProjectsList";
            this.exibtnProjectsList.Size = new System.Drawing.Size(65, 26);
            this.exibtnProjectsList.TabIndex = 2;
            this.exibtnProjectsList.Text = " Projekte";
            this.exibtnProjectsList.Click += new System.EventHandler(this.exibtnProjectsList_Click);
            // 
            // exlGDIProjectTitle
            // 
            this.exlGDIProjectTitle.Anchor = (((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))) 
            | System.Windows.Forms.AnchorStyles.Top);
            this.exlGDIProjectTitle.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.exlGDIProjectTitle.BorderColor = global::System.Drawing.Color.Black;
            this.exlGDIProjectTitle.DrawStyle = sydaNia.MobileLib.Controls.ExLabelGDI.LabelDrawStyle.Normal;
            this.exlGDIProjectTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.exlGDIProjectTitle.ForeColor = global::System.Drawing.Color.White;
            this.exlGDIProjectTitle.Location = new System.Drawing.Point(72, 1);
            this.exlGDIProjectTitle.Name = "exlGDIProjectTitle";
            this.exlGDIProjectTitle.Size = new System.Drawing.Size(168, 26);
            this.exlGDIProjectTitle.TabIndex = 43;
            this.exlGDIProjectTitle.TextAlignment = System.Drawing.ContentAlignment.TopRight;
            // 
            // toolTipInfo
            // 
            this.toolTipInfo.ForeColor = global::System.Drawing.SystemColors.InfoText;
            this.toolTipInfo.GradientBackColor = new Resco.Controls.OutlookControls.GradientColor(global::System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(232)))), ((int)(((byte)(163))))), global::System.Drawing.SystemColors.Info, Resco.Controls.OutlookControls.FillDirection.ToBottom);
            this.toolTipInfo.Location = new System.Drawing.Point(20, 80);
            this.toolTipInfo.Name = "toolTipInfo";
            this.toolTipInfo.ShowTitle = true;
            this.toolTipInfo.Size = new System.Drawing.Size(200, 60);
            this.toolTipInfo.TabIndex = 3;
            this.toolTipInfo.TabStop = false;
            this.toolTipInfo.TitleBackColor = global::System.Drawing.Color.Gray;
            this.toolTipInfo.TitleForeColor = global::System.Drawing.Color.White;
            this.toolTipInfo.TitleText = "Info";
            this.toolTipInfo.UseGradient = true;
            this.toolTipInfo.Visible = false;
            this.toolTipInfo.Click += new System.EventHandler(this.toolTipInfo_Click);
            // 
            // pProtocol
            // 
            this.pProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pProtocol.Location = new System.Drawing.Point(0, 0);
            this.pProtocol.Name = "pProtocol";
            this.pProtocol.Size = new System.Drawing.Size(240, 237);
            // 
            // pSchedule
            // 
            this.pSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pSchedule.Location = new System.Drawing.Point(0, 0);
            this.pSchedule.Name = "pSchedule";
            this.pSchedule.Size = new System.Drawing.Size(240, 237);
            // 
            // pMember
            // 
            this.pMember.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pMember.Location = new System.Drawing.Point(0, 0);
            this.pMember.Name = "pMember";
            this.pMember.Size = new System.Drawing.Size(240, 237);
            // 
            // pCompany
            // 
            this.pCompany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pCompany.Location = new System.Drawing.Point(0, 0);
            this.pCompany.Name = "pCompany";
            this.pCompany.Size = new System.Drawing.Size(240, 237);
            // 
            // pProcess
            // 
            this.pProcess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pProcess.Location = new System.Drawing.Point(0, 0);
            this.pProcess.Name = "pProcess";
            this.pProcess.Size = new System.Drawing.Size(240, 237);
            // 
            // pReport
            // 
            this.pReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pReport.Location = new System.Drawing.Point(0, 0);
            this.pReport.Name = "pReport";
            this.pReport.Size = new System.Drawing.Size(240, 237);
            // 
            // toolbItem_Project
            // 
            this.toolbItem_Project.BackColor = global::System.Drawing.Color.Transparent;
            this.toolbItem_Project.CustomSize = new System.Drawing.Size(34, 26);
            this.toolbItem_Project.ForeColor = global::System.Drawing.Color.White;
            this.toolbItem_Project.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Large;
            this.toolbItem_Project.Name = "toolbItem_Project";
            this.toolbItem_Project.Text = "Prj";
            // 
            // toolbItem_Protocol
            // 
            this.toolbItem_Protocol.BackColor = global::System.Drawing.Color.Transparent;
            this.toolbItem_Protocol.CustomSize = new System.Drawing.Size(34, 26);
            this.toolbItem_Protocol.ForeColor = global::System.Drawing.Color.White;
            this.toolbItem_Protocol.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Large;
            this.toolbItem_Protocol.Name = "toolbItem_Protocol";
            this.toolbItem_Protocol.Text = "Ptk";
            // 
            // toolbItem_Schedule
            // 
            this.toolbItem_Schedule.BackColor = global::System.Drawing.Color.Transparent;
            this.toolbItem_Schedule.CustomSize = new System.Drawing.Size(34, 26);
            this.toolbItem_Schedule.ForeColor = global::System.Drawing.Color.White;
            this.toolbItem_Schedule.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Large;
            this.toolbItem_Schedule.Name = "toolbItem_Schedule";
            this.toolbItem_Schedule.Text = "Inf";
            // 
            // toolbItem_Member
            // 
            this.toolbItem_Member.BackColor = global::System.Drawing.Color.Transparent;
            this.toolbItem_Member.CustomSize = new System.Drawing.Size(34, 26);
            this.toolbItem_Member.ForeColor = global::System.Drawing.Color.White;
            this.toolbItem_Member.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Large;
            this.toolbItem_Member.Name = "toolbItem_Member";
            this.toolbItem_Member.Text = "Tln";
            // 
            // toolbItem_Company
            // 
            this.toolbItem_Company.BackColor = global::System.Drawing.Color.Transparent;
            this.toolbItem_Company.CustomSize = new System.Drawing.Size(34, 26);
            this.toolbItem_Company.ForeColor = global::System.Drawing.Color.White;
            this.toolbItem_Company.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Large;
            this.toolbItem_Company.Name = "toolbItem_Company";
            this.toolbItem_Company.Text = "Frm";
            // 
            // toolbItem_Process
            // 
            this.toolbItem_Process.BackColor = global::System.Drawing.Color.Transparent;
            this.toolbItem_Process.CustomSize = new System.Drawing.Size(34, 26);
            this.toolbItem_Process.ForeColor = global::System.Drawing.Color.White;
            this.toolbItem_Process.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Large;
            this.toolbItem_Process.Name = "toolbItem_Process";
            this.toolbItem_Process.Text = "Vrg";
            // 
            // toolbItem_Report
            // 
            this.toolbItem_Report.BackColor = global::System.Drawing.Color.Transparent;
            this.toolbItem_Report.CustomSize = new System.Drawing.Size(34, 26);
            this.toolbItem_Report.ForeColor = global::System.Drawing.Color.White;
            this.toolbItem_Report.ItemSizeType = Resco.Controls.CommonControls.ToolbarItemSizeType.Large;
            this.toolbItem_Report.Name = "toolbItem_Report";
            this.toolbItem_Report.Text = "Rpt";
            // 
            // toolbarMain
            // 
            this.toolbarMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolbarMain.Items.Add(this.toolbItem_Project);
            this.toolbarMain.Items.Add(this.toolbItem_Protocol);
            this.toolbarMain.Items.Add(this.toolbItem_Schedule);
            this.toolbarMain.Items.Add(this.toolbItem_Member);
            this.toolbarMain.Items.Add(this.toolbItem_Company);
            this.toolbarMain.Items.Add(this.toolbItem_Process);
            this.toolbarMain.Items.Add(this.toolbItem_Report);
            this.toolbarMain.Location = new System.Drawing.Point(0, 237);
            this.toolbarMain.Name = "toolbarMain";
            this.toolbarMain.Size = new System.Drawing.Size(240, 26);
            this.toolbarMain.StretchBackgroundImage = true;
            this.toolbarMain.TabIndex = 0;
            this.toolbarMain.SelectionChanged += new System.EventHandler(this.toolbarMain_SelectionChanged);
            this.toolbarMain.SelectionChanging += new Resco.Controls.CommonControls.SelectionChangingEventHandler(this.toolbarMain_SelectionChanging);
            this.toolbarMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolbarMain_MouseDown);
            // 
            // imgListMenu
            // 
            this.imgListMenu.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // imgListMenu_Sel
            // 
            this.imgListMenu_Sel.ImageSize = new System.Drawing.Size(20, 20);
            // 
            // TextCell5
            // 
            this.TextCell5.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.TextCell5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell5.CellSource.ColumnIndex = 1;
            this.TextCell5.DesignName = "TextCell5";
            this.TextCell5.Location = new System.Drawing.Point(4, 2);
            this.TextCell5.Name = "Description";
            this.TextCell5.Size = new System.Drawing.Size(223, 32);
            this.TextCell5.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // ImageCell3
            // 
            this.ImageCell3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImageCell3.CellSource.ConstantData = "0";
            this.ImageCell3.DesignName = "ImageCell3";
            this.ImageCell3.ImageIndex = 0;
            this.ImageCell3.Location = new System.Drawing.Point(228, 12);
            this.ImageCell3.Name = "ArrowImg";
            this.ImageCell3.Size = new System.Drawing.Size(6, 10);
            // 
            // RowTemplate1
            // 
            this.RowTemplate1.CellTemplates.Add(this.TextCell5);
            this.RowTemplate1.CellTemplates.Add(this.ImageCell3);
            this.RowTemplate1.Height = 34;
            this.RowTemplate1.Name = "RowTemplate1";
            // 
            // TextCell6
            // 
            this.TextCell6.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.TextCell6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell6.CellSource.ColumnIndex = 1;
            this.TextCell6.DesignName = "TextCell6";
            this.TextCell6.Location = new System.Drawing.Point(4, 2);
            this.TextCell6.Name = "Description";
            this.TextCell6.Size = new System.Drawing.Size(223, 32);
            this.TextCell6.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // ImageCell4
            // 
            this.ImageCell4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImageCell4.AutoTransparent = true;
            this.ImageCell4.CellSource.ConstantData = "1";
            this.ImageCell4.DesignName = "ImageCell4";
            this.ImageCell4.ImageIndex = 1;
            this.ImageCell4.Location = new System.Drawing.Point(228, 12);
            this.ImageCell4.Name = "ArrowImg";
            this.ImageCell4.Size = new System.Drawing.Size(6, 10);
            // 
            // SelectedRowTemplate1
            // 
            this.SelectedRowTemplate1.BackColor = global::System.Drawing.Color.Lavender;
            this.SelectedRowTemplate1.CellTemplates.Add(this.TextCell6);
            this.SelectedRowTemplate1.CellTemplates.Add(this.ImageCell4);
            this.SelectedRowTemplate1.Height = 34;
            this.SelectedRowTemplate1.Name = "SelectedRowTemplate1";
            // 
            // textCell1
            // 
            this.textCell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell1.CellSource.ColumnIndex = 1;
            this.textCell1.DesignName = "textCell1";
            this.textCell1.Location = new System.Drawing.Point(4, 2);
            this.textCell1.Name = "Description";
            this.textCell1.Size = new System.Drawing.Size(223, 16);
            this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell2
            // 
            this.textCell2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell2.CellSource.ColumnIndex = 2;
            this.textCell2.DesignName = "textCell2";
            this.textCell2.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.textCell2.Location = new System.Drawing.Point(4, 18);
            this.textCell2.Name = "Secondary";
            this.textCell2.Size = new System.Drawing.Size(223, 16);
            // 
            // ImageCell1
            // 
            this.ImageCell1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImageCell1.CellSource.ConstantData = "0";
            this.ImageCell1.DesignName = "ImageCell1";
            this.ImageCell1.ImageIndex = 0;
            this.ImageCell1.Location = new System.Drawing.Point(228, 12);
            this.ImageCell1.Name = "ArrowImg";
            this.ImageCell1.Size = new System.Drawing.Size(6, 10);
            // 
            // RowTemplate2
            // 
            this.RowTemplate2.CellTemplates.Add(this.textCell1);
            this.RowTemplate2.CellTemplates.Add(this.textCell2);
            this.RowTemplate2.CellTemplates.Add(this.ImageCell1);
            this.RowTemplate2.Height = 34;
            this.RowTemplate2.Name = "RowTemplate2";
            // 
            // TextCell3
            // 
            this.TextCell3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell3.CellSource.ColumnIndex = 1;
            this.TextCell3.DesignName = "TextCell3";
            this.TextCell3.Location = new System.Drawing.Point(4, 2);
            this.TextCell3.Name = "Description";
            this.TextCell3.Size = new System.Drawing.Size(223, 16);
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
            this.TextCell4.Size = new System.Drawing.Size(223, 16);
            // 
            // ImageCell2
            // 
            this.ImageCell2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImageCell2.AutoTransparent = true;
            this.ImageCell2.CellSource.ConstantData = "1";
            this.ImageCell2.DesignName = "ImageCell2";
            this.ImageCell2.ImageIndex = 1;
            this.ImageCell2.Location = new System.Drawing.Point(228, 12);
            this.ImageCell2.Name = "ArrowImg";
            this.ImageCell2.Size = new System.Drawing.Size(6, 10);
            // 
            // SelectedRowTemplate2
            // 
            this.SelectedRowTemplate2.BackColor = global::System.Drawing.Color.Lavender;
            this.SelectedRowTemplate2.CellTemplates.Add(this.TextCell3);
            this.SelectedRowTemplate2.CellTemplates.Add(this.TextCell4);
            this.SelectedRowTemplate2.CellTemplates.Add(this.ImageCell2);
            this.SelectedRowTemplate2.Height = 34;
            this.SelectedRowTemplate2.Name = "SelectedRowTemplate2";
            // 
            // textCell8
            // 
            this.textCell8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell8.CellSource.ColumnIndex = 1;
            this.textCell8.DesignName = "textCell8";
            this.textCell8.Location = new System.Drawing.Point(4, 2);
            this.textCell8.Name = "Description";
            this.textCell8.Size = new System.Drawing.Size(223, 16);
            this.textCell8.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell11
            // 
            this.textCell11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell11.CellSource.ColumnIndex = 2;
            this.textCell11.DesignName = "textCell11";
            this.textCell11.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.textCell11.Location = new System.Drawing.Point(4, 18);
            this.textCell11.Name = "Secondary";
            this.textCell11.Size = new System.Drawing.Size(223, 15);
            // 
            // textCell12
            // 
            this.textCell12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell12.CellSource.ColumnIndex = 3;
            this.textCell12.DesignName = "textCell12";
            this.textCell12.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.textCell12.Location = new System.Drawing.Point(4, 33);
            this.textCell12.Name = "Third";
            this.textCell12.Size = new System.Drawing.Size(223, 15);
            // 
            // imageCell7
            // 
            this.imageCell7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.imageCell7.CellSource.ConstantData = "0";
            this.imageCell7.DesignName = "imageCell7";
            this.imageCell7.ImageIndex = 0;
            this.imageCell7.Location = new System.Drawing.Point(228, 19);
            this.imageCell7.Name = "ArrowImg";
            this.imageCell7.Size = new System.Drawing.Size(6, 10);
            // 
            // RowTemplate3
            // 
            this.RowTemplate3.CellTemplates.Add(this.textCell8);
            this.RowTemplate3.CellTemplates.Add(this.textCell11);
            this.RowTemplate3.CellTemplates.Add(this.textCell12);
            this.RowTemplate3.CellTemplates.Add(this.imageCell7);
            this.RowTemplate3.Height = 48;
            this.RowTemplate3.Name = "RowTemplate3";
            // 
            // textCell13
            // 
            this.textCell13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell13.CellSource.ColumnIndex = 1;
            this.textCell13.DesignName = "textCell13";
            this.textCell13.Location = new System.Drawing.Point(4, 2);
            this.textCell13.Name = "Description";
            this.textCell13.Size = new System.Drawing.Size(223, 16);
            this.textCell13.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell14
            // 
            this.textCell14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell14.CellSource.ColumnIndex = 2;
            this.textCell14.DesignName = "textCell14";
            this.textCell14.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.textCell14.Location = new System.Drawing.Point(4, 18);
            this.textCell14.Name = "Secondary";
            this.textCell14.Size = new System.Drawing.Size(223, 15);
            // 
            // textCell17
            // 
            this.textCell17.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell17.CellSource.ColumnIndex = 3;
            this.textCell17.DesignName = "textCell17";
            this.textCell17.ForeColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.textCell17.Location = new System.Drawing.Point(4, 33);
            this.textCell17.Name = "Third";
            this.textCell17.Size = new System.Drawing.Size(223, 15);
            // 
            // imageCell8
            // 
            this.imageCell8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.imageCell8.AutoTransparent = true;
            this.imageCell8.CellSource.ConstantData = "1";
            this.imageCell8.DesignName = "imageCell8";
            this.imageCell8.ImageIndex = 1;
            this.imageCell8.Location = new System.Drawing.Point(228, 19);
            this.imageCell8.Name = "ArrowImg";
            this.imageCell8.Size = new System.Drawing.Size(6, 10);
            // 
            // SelectedRowTemplate3
            // 
            this.SelectedRowTemplate3.BackColor = global::System.Drawing.Color.Lavender;
            this.SelectedRowTemplate3.CellTemplates.Add(this.textCell13);
            this.SelectedRowTemplate3.CellTemplates.Add(this.textCell14);
            this.SelectedRowTemplate3.CellTemplates.Add(this.textCell17);
            this.SelectedRowTemplate3.CellTemplates.Add(this.imageCell8);
            this.SelectedRowTemplate3.Height = 48;
            this.SelectedRowTemplate3.Name = "SelectedRowTemplate3";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.LeftButtonLabel = "Ansicht";
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "frmMain";
            this.ShowTitleHome = true;
            this.Text = "pro-Report";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Closed += new System.EventHandler(this.frmMain_Closed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
            this.m_content.ResumeLayout(false);
            this.pProject.ResumeLayout(false);
            this.pProjectDetails.ResumeLayout(false);
            this.toolbarProjectTitle.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.exibtnProjectsList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
