namespace sydaNia.Mobile
{
	partial class Page_Report
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.pReportDetails = new System.Windows.Forms.Panel();
			this.advListEx_ReportDetail = new sydaNia.MobileLib.RescoEx.AdvancedListEx();
			this.toolpBottom = new System.Windows.Forms.Panel();
			this.exibtnReportIsNotOK = new sydaNia.MobileLib.Controls.ExImageButton();
			this.exibtnReportIsPendingOK = new sydaNia.MobileLib.Controls.ExImageButton();
			this.exibtnReportIsOK = new sydaNia.MobileLib.Controls.ExImageButton();
			this.exibtnReport_Duplicate = new sydaNia.MobileLib.Controls.ExImageButton();
			this.exibtnReport_AddDetail = new sydaNia.MobileLib.Controls.ExImageButton();
			this.exlGDIHeaderReport = new sydaNia.MobileLib.Controls.ExLabelGDI();
			this.toolpProtocolTitle = new System.Windows.Forms.Panel();
			this.exibtnBack = new sydaNia.MobileLib.Controls.ExImageButton();
			this.exlGDIReportTitle = new sydaNia.MobileLib.Controls.ExLabelGDI();
			this.pReportList = new System.Windows.Forms.Panel();
			this.advListEx_ReportList = new sydaNia.MobileLib.RescoEx.AdvancedListEx();
			this.Preview = new Resco.Controls.AdvancedList.RowTemplate();
			this.ImageCell1 = new Resco.Controls.AdvancedList.ImageCell();
			this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
			this.TextCell5 = new Resco.Controls.AdvancedList.TextCell();
			this.imageCell2 = new Resco.Controls.AdvancedList.ImageCell();
			this.Selected = new Resco.Controls.AdvancedList.RowTemplate();
			this.imageCell3 = new Resco.Controls.AdvancedList.ImageCell();
			this.textCell8 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell9 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell10 = new Resco.Controls.AdvancedList.TextCell();
			this.imageCell4 = new Resco.Controls.AdvancedList.ImageCell();
			this.PreviewWInfo = new Resco.Controls.AdvancedList.RowTemplate();
			this.imageCell8 = new Resco.Controls.AdvancedList.ImageCell();
			this.TextCell11 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell3 = new Resco.Controls.AdvancedList.TextCell();
			this.TextCell12 = new Resco.Controls.AdvancedList.TextCell();
			this.TextCell13 = new Resco.Controls.AdvancedList.TextCell();
			this.imageCell9 = new Resco.Controls.AdvancedList.ImageCell();
			this.SelectedWInfo = new Resco.Controls.AdvancedList.RowTemplate();
			this.imageCell10 = new Resco.Controls.AdvancedList.ImageCell();
			this.textCell4 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell6 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell7 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell14 = new Resco.Controls.AdvancedList.TextCell();
			this.imageCell11 = new Resco.Controls.AdvancedList.ImageCell();
			this.toolpReportList = new System.Windows.Forms.Panel();
			this.exibtnAddReport = new sydaNia.MobileLib.Controls.ExImageButton();
			this.pSearch = new System.Windows.Forms.Panel();
			this.searchPanel = new sydaNia.MobileLib.Controls.SearchPanel();
			this.SepRow = new Resco.Controls.AdvancedList.RowTemplate();
			this.imageCell5 = new Resco.Controls.AdvancedList.ImageCell();
			this.textCell20 = new Resco.Controls.AdvancedList.TextCell();
			this.DescRow = new Resco.Controls.AdvancedList.RowTemplate();
			this.cell1 = new Resco.Controls.AdvancedList.Cell();
			this.textCell15 = new Resco.Controls.AdvancedList.TextCell();
			this.imageCell6 = new Resco.Controls.AdvancedList.ImageCell();
			this.textCell16 = new Resco.Controls.AdvancedList.TextCell();
			this.imageCell7 = new Resco.Controls.AdvancedList.ImageCell();
			this.LabelTextRow = new Resco.Controls.AdvancedList.RowTemplate();
			this.Cell2 = new Resco.Controls.AdvancedList.Cell();
			this.textCell17 = new Resco.Controls.AdvancedList.TextCell();
			this.imageCell12 = new Resco.Controls.AdvancedList.ImageCell();
			this.textCell18 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell19 = new Resco.Controls.AdvancedList.TextCell();
			this.imageCell13 = new Resco.Controls.AdvancedList.ImageCell();
			this.LabelTextMultiRow = new Resco.Controls.AdvancedList.RowTemplate();
			this.Cell3 = new Resco.Controls.AdvancedList.Cell();
			this.textCell21 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell22 = new Resco.Controls.AdvancedList.TextCell();
			this.imageCell14 = new Resco.Controls.AdvancedList.ImageCell();
			this.ComboLabelTextRow = new Resco.Controls.AdvancedList.RowTemplate();
			this.ButtonCell1 = new Resco.Controls.AdvancedList.ButtonCell();
			this.EMailButtonRow = new Resco.Controls.AdvancedList.RowTemplate();
			this.pReportDetails.SuspendLayout();
			this.toolpBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.exibtnReportIsNotOK)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.exibtnReportIsPendingOK)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.exibtnReportIsOK)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.exibtnReport_Duplicate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.exibtnReport_AddDetail)).BeginInit();
			this.toolpProtocolTitle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.exibtnBack)).BeginInit();
			this.pReportList.SuspendLayout();
			this.toolpReportList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.exibtnAddReport)).BeginInit();
			this.pSearch.SuspendLayout();
			this.SuspendLayout();
			// 
			// pReportDetails
			// 
			this.pReportDetails.Controls.Add(this.advListEx_ReportDetail);
			this.pReportDetails.Controls.Add(this.toolpBottom);
			this.pReportDetails.Controls.Add(this.exlGDIHeaderReport);
			this.pReportDetails.Controls.Add(this.toolpProtocolTitle);
			this.pReportDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pReportDetails.Location = new System.Drawing.Point(0, 0);
			this.pReportDetails.Name = "pReportDetails";
			this.pReportDetails.Size = new System.Drawing.Size(240, 237);
			// 
			// advListEx_ReportDetail
			// 
			this.advListEx_ReportDetail.BackColor = System.Drawing.Color.DarkGray;
			this.advListEx_ReportDetail.DataRows.Clear();
			this.advListEx_ReportDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advListEx_ReportDetail.DoubleBuffered = false;
			this.advListEx_ReportDetail.GridLines = false;
			this.advListEx_ReportDetail.Location = new System.Drawing.Point(0, 48);
			this.advListEx_ReportDetail.Name = "advListEx_ReportDetail";
			this.advListEx_ReportDetail.ScrollbarWidth = 5;
			this.advListEx_ReportDetail.SelectedTemplateIndex = 2;
			this.advListEx_ReportDetail.ShowScrollbar = false;
			this.advListEx_ReportDetail.Size = new System.Drawing.Size(240, 159);
			this.advListEx_ReportDetail.TabIndex = 65;
			this.advListEx_ReportDetail.TemplateIndex = 3;
			this.advListEx_ReportDetail.Templates.Add(this.SepRow);
			this.advListEx_ReportDetail.Templates.Add(this.DescRow);
			this.advListEx_ReportDetail.Templates.Add(this.LabelTextRow);
			this.advListEx_ReportDetail.Templates.Add(this.LabelTextMultiRow);
			this.advListEx_ReportDetail.Templates.Add(this.ComboLabelTextRow);
			this.advListEx_ReportDetail.Templates.Add(this.EMailButtonRow);
			this.advListEx_ReportDetail.ToolTipAllCell = true;
			this.advListEx_ReportDetail.ToolTipType = Resco.Controls.AdvancedList.ToolTipType.Fixed;
			this.advListEx_ReportDetail.TouchScrolling = true;
			this.advListEx_ReportDetail.ButtonClick += new Resco.Controls.AdvancedList.ButtonEventHandler(this.advListEx_ReportDetail_ButtonClick);
			this.advListEx_ReportDetail.CellClick += new Resco.Controls.AdvancedList.CellEventHandler(this.advListEx_ReportDetail_CellClick);
			// 
			// toolpBottom
			// 
			this.toolpBottom.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.toolpBottom.Controls.Add(this.exibtnReportIsNotOK);
			this.toolpBottom.Controls.Add(this.exibtnReportIsPendingOK);
			this.toolpBottom.Controls.Add(this.exibtnReportIsOK);
			this.toolpBottom.Controls.Add(this.exibtnReport_Duplicate);
			this.toolpBottom.Controls.Add(this.exibtnReport_AddDetail);
			this.toolpBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolpBottom.Location = new System.Drawing.Point(0, 207);
			this.toolpBottom.Name = "toolpBottom";
			this.toolpBottom.Size = new System.Drawing.Size(240, 30);
			// 
			// exibtnReportIsNotOK
			// 
			this.exibtnReportIsNotOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.exibtnReportIsNotOK.ForeColor = System.Drawing.Color.White;
			this.exibtnReportIsNotOK.HandleImageDispose = false;
			this.exibtnReportIsNotOK.Location = new System.Drawing.Point(194, 2);
			this.exibtnReportIsNotOK.Name = "exibtnReportIsNotOK";
			this.exibtnReportIsNotOK.Size = new System.Drawing.Size(26, 26);
			this.exibtnReportIsNotOK.TabIndex = 5;
			this.exibtnReportIsNotOK.TabStop = false;
			this.exibtnReportIsNotOK.Click += new System.EventHandler(this.exibtnReportIsNotOK_Click);
			// 
			// exibtnReportIsPendingOK
			// 
			this.exibtnReportIsPendingOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.exibtnReportIsPendingOK.ForeColor = System.Drawing.Color.White;
			this.exibtnReportIsPendingOK.HandleImageDispose = false;
			this.exibtnReportIsPendingOK.Location = new System.Drawing.Point(162, 2);
			this.exibtnReportIsPendingOK.Name = "exibtnReportIsPendingOK";
			this.exibtnReportIsPendingOK.Size = new System.Drawing.Size(26, 26);
			this.exibtnReportIsPendingOK.TabIndex = 4;
			this.exibtnReportIsPendingOK.TabStop = false;
			this.exibtnReportIsPendingOK.Click += new System.EventHandler(this.exibtnReportIsPendingOK_Click);
			// 
			// exibtnReportIsOK
			// 
			this.exibtnReportIsOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.exibtnReportIsOK.ForeColor = System.Drawing.Color.White;
			this.exibtnReportIsOK.HandleImageDispose = false;
			this.exibtnReportIsOK.Location = new System.Drawing.Point(130, 2);
			this.exibtnReportIsOK.Name = "exibtnReportIsOK";
			this.exibtnReportIsOK.Size = new System.Drawing.Size(26, 26);
			this.exibtnReportIsOK.TabIndex = 3;
			this.exibtnReportIsOK.TabStop = false;
			this.exibtnReportIsOK.Click += new System.EventHandler(this.exibtnReportIsOK_Click);
			// 
			// exibtnReport_Duplicate
			// 
			this.exibtnReport_Duplicate.HandleImageDispose = false;
			this.exibtnReport_Duplicate.Location = new System.Drawing.Point(16, 2);
			this.exibtnReport_Duplicate.Name = "exibtnReport_Duplicate";
			this.exibtnReport_Duplicate.Size = new System.Drawing.Size(26, 26);
			this.exibtnReport_Duplicate.TabIndex = 2;
			this.exibtnReport_Duplicate.TabStop = false;
			this.exibtnReport_Duplicate.Click += new System.EventHandler(this.exibtnReport_Duplicate_Click);
			// 
			// exibtnReport_AddDetail
			// 
			this.exibtnReport_AddDetail.HandleImageDispose = false;
			this.exibtnReport_AddDetail.Location = new System.Drawing.Point(48, 2);
			this.exibtnReport_AddDetail.Name = "exibtnReport_AddDetail";
			this.exibtnReport_AddDetail.Size = new System.Drawing.Size(26, 26);
			this.exibtnReport_AddDetail.TabIndex = 1;
			this.exibtnReport_AddDetail.TabStop = false;
			this.exibtnReport_AddDetail.Click += new System.EventHandler(this.exibtnReport_AddDetail_Click);
			// 
			// exlGDIHeaderReport
			// 
			this.exlGDIHeaderReport.BackColor = System.Drawing.Color.DarkGray;
			this.exlGDIHeaderReport.BorderColor = System.Drawing.Color.Black;
			this.exlGDIHeaderReport.Dock = System.Windows.Forms.DockStyle.Top;
			this.exlGDIHeaderReport.DrawStyle = sydaNia.MobileLib.Controls.ExLabelGDI.LabelDrawStyle.Normal;
			this.exlGDIHeaderReport.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.exlGDIHeaderReport.Location = new System.Drawing.Point(0, 30);
			this.exlGDIHeaderReport.Name = "exlGDIHeaderReport";
			this.exlGDIHeaderReport.PaddingLeft = 6;
			this.exlGDIHeaderReport.PaddingRight = 4;
			this.exlGDIHeaderReport.Size = new System.Drawing.Size(240, 18);
			this.exlGDIHeaderReport.TabIndex = 10;
			this.exlGDIHeaderReport.TabStop = false;
			// 
			// toolpProtocolTitle
			// 
			this.toolpProtocolTitle.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.toolpProtocolTitle.Controls.Add(this.exibtnBack);
			this.toolpProtocolTitle.Controls.Add(this.exlGDIReportTitle);
			this.toolpProtocolTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.toolpProtocolTitle.Location = new System.Drawing.Point(0, 0);
			this.toolpProtocolTitle.Name = "toolpProtocolTitle";
			this.toolpProtocolTitle.Size = new System.Drawing.Size(240, 30);
			// 
			// exibtnBack
			// 
			this.exibtnBack.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.exibtnBack.ForeColor = System.Drawing.Color.White;
			this.exibtnBack.HandleImageDispose = false;
			this.exibtnBack.Location = new System.Drawing.Point(4, 1);
			this.exibtnBack.Name = "exibtnBack";
			this.exibtnBack.Size = new System.Drawing.Size(65, 26);
			this.exibtnBack.TabIndex = 2;
			this.exibtnBack.Click += new System.EventHandler(this.exibtnBack_Click);
			// 
			// exlGDIReportTitle
			// 
			this.exlGDIReportTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.exlGDIReportTitle.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.exlGDIReportTitle.BorderColor = System.Drawing.Color.Black;
			this.exlGDIReportTitle.DrawStyle = sydaNia.MobileLib.Controls.ExLabelGDI.LabelDrawStyle.Normal;
			this.exlGDIReportTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.exlGDIReportTitle.ForeColor = System.Drawing.Color.White;
			this.exlGDIReportTitle.Location = new System.Drawing.Point(72, 1);
			this.exlGDIReportTitle.Name = "exlGDIReportTitle";
			this.exlGDIReportTitle.Size = new System.Drawing.Size(168, 26);
			this.exlGDIReportTitle.TabIndex = 43;
			this.exlGDIReportTitle.TextAlignment = System.Drawing.ContentAlignment.TopRight;
			// 
			// pReportList
			// 
			this.pReportList.Controls.Add(this.advListEx_ReportList);
			this.pReportList.Controls.Add(this.toolpReportList);
			this.pReportList.Controls.Add(this.pSearch);
			this.pReportList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pReportList.Location = new System.Drawing.Point(0, 0);
			this.pReportList.Name = "pReportList";
			this.pReportList.Size = new System.Drawing.Size(240, 237);
			// 
			// advListEx_ReportList
			// 
			this.advListEx_ReportList.DataRows.Clear();
			this.advListEx_ReportList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advListEx_ReportList.DoubleBuffered = false;
			this.advListEx_ReportList.FocusOnClick = true;
			this.advListEx_ReportList.Location = new System.Drawing.Point(0, 22);
			this.advListEx_ReportList.Name = "advListEx_ReportList";
			this.advListEx_ReportList.ScrollbarWidth = 5;
			this.advListEx_ReportList.ShowScrollbar = false;
			this.advListEx_ReportList.Size = new System.Drawing.Size(240, 185);
			this.advListEx_ReportList.TabIndex = 0;
			this.advListEx_ReportList.Templates.Add(this.Preview);
			this.advListEx_ReportList.Templates.Add(this.Selected);
			this.advListEx_ReportList.Templates.Add(this.PreviewWInfo);
			this.advListEx_ReportList.Templates.Add(this.SelectedWInfo);
			this.advListEx_ReportList.ToolTipType = Resco.Controls.AdvancedList.ToolTipType.Fixed;
			this.advListEx_ReportList.TouchScrolling = true;
			this.advListEx_ReportList.RowSelect += new Resco.Controls.AdvancedList.RowEventHandler(this.advListEx_ReportList_RowSelect);
			this.advListEx_ReportList.CellClick += new Resco.Controls.AdvancedList.CellEventHandler(this.advListEx_ReportList_CellClick);
			// 
			// Preview
			// 
			this.Preview.CellTemplates.Add(this.ImageCell1);
			this.Preview.CellTemplates.Add(this.textCell1);
			this.Preview.CellTemplates.Add(this.textCell2);
			this.Preview.CellTemplates.Add(this.TextCell5);
			this.Preview.CellTemplates.Add(this.imageCell2);
			this.Preview.Height = 33;
			this.Preview.Name = "Preview";
			// 
			// ImageCell1
			// 
			this.ImageCell1.CellSource.ColumnIndex = 1;
			this.ImageCell1.DesignName = "ImageCell1";
			this.ImageCell1.Location = new System.Drawing.Point(3, 10);
			this.ImageCell1.Name = "Image";
			this.ImageCell1.Size = new System.Drawing.Size(16, 16);
			// 
			// textCell1
			// 
			this.textCell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textCell1.CellSource.ColumnIndex = 2;
			this.textCell1.DesignName = "textCell1";
			this.textCell1.Location = new System.Drawing.Point(22, 2);
			this.textCell1.Name = "Description";
			this.textCell1.Size = new System.Drawing.Size(205, 16);
			this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// textCell2
			// 
			this.textCell2.CellSource.ColumnIndex = 3;
			this.textCell2.DesignName = "textCell2";
			this.textCell2.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
			this.textCell2.FormatString = "{0:ddd}., {0:d}";
			this.textCell2.Location = new System.Drawing.Point(22, 18);
			this.textCell2.Name = "CreateDate";
			this.textCell2.Size = new System.Drawing.Size(139, 15);
			// 
			// TextCell5
			// 
			this.TextCell5.Alignment = Resco.Controls.AdvancedList.Alignment.BottomRight;
			this.TextCell5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.TextCell5.CellSource.ColumnIndex = 4;
			this.TextCell5.DesignName = "TextCell5";
			this.TextCell5.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
			this.TextCell5.Location = new System.Drawing.Point(161, 18);
			this.TextCell5.Name = "ReportID";
			this.TextCell5.Size = new System.Drawing.Size(66, 15);
			// 
			// imageCell2
			// 
			this.imageCell2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.imageCell2.CellSource.ConstantData = "0";
			this.imageCell2.DesignName = "imageCell2";
			this.imageCell2.ImageIndex = 0;
			this.imageCell2.Location = new System.Drawing.Point(228, 12);
			this.imageCell2.Name = "ArrowImg";
			this.imageCell2.Size = new System.Drawing.Size(6, 10);
			// 
			// Selected
			// 
			this.Selected.BackColor = System.Drawing.Color.Lavender;
			this.Selected.CellTemplates.Add(this.imageCell3);
			this.Selected.CellTemplates.Add(this.textCell8);
			this.Selected.CellTemplates.Add(this.textCell9);
			this.Selected.CellTemplates.Add(this.textCell10);
			this.Selected.CellTemplates.Add(this.imageCell4);
			this.Selected.Height = 33;
			this.Selected.Name = "Selected";
			// 
			// imageCell3
			// 
			this.imageCell3.CellSource.ColumnIndex = 1;
			this.imageCell3.DesignName = "imageCell3";
			this.imageCell3.Location = new System.Drawing.Point(3, 10);
			this.imageCell3.Name = "Image";
			this.imageCell3.Size = new System.Drawing.Size(16, 16);
			// 
			// textCell8
			// 
			this.textCell8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textCell8.CellSource.ColumnIndex = 2;
			this.textCell8.DesignName = "textCell8";
			this.textCell8.Location = new System.Drawing.Point(22, 2);
			this.textCell8.Name = "Description";
			this.textCell8.Size = new System.Drawing.Size(205, 16);
			this.textCell8.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// textCell9
			// 
			this.textCell9.CellSource.ColumnIndex = 3;
			this.textCell9.DesignName = "textCell9";
			this.textCell9.FormatString = "{0:ddd}., {0:d}";
			this.textCell9.Location = new System.Drawing.Point(22, 18);
			this.textCell9.Name = "CreateDate";
			this.textCell9.Size = new System.Drawing.Size(139, 15);
			// 
			// textCell10
			// 
			this.textCell10.Alignment = Resco.Controls.AdvancedList.Alignment.BottomRight;
			this.textCell10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textCell10.CellSource.ColumnIndex = 4;
			this.textCell10.DesignName = "textCell10";
			this.textCell10.Location = new System.Drawing.Point(161, 18);
			this.textCell10.Name = "ReportID";
			this.textCell10.Size = new System.Drawing.Size(66, 15);
			// 
			// imageCell4
			// 
			this.imageCell4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.imageCell4.AutoTransparent = true;
			this.imageCell4.CellSource.ConstantData = "1";
			this.imageCell4.DesignName = "imageCell4";
			this.imageCell4.ImageIndex = 1;
			this.imageCell4.Location = new System.Drawing.Point(228, 12);
			this.imageCell4.Name = "ArrowImg";
			this.imageCell4.Size = new System.Drawing.Size(6, 10);
			// 
			// PreviewWInfo
			// 
			this.PreviewWInfo.CellTemplates.Add(this.imageCell8);
			this.PreviewWInfo.CellTemplates.Add(this.TextCell11);
			this.PreviewWInfo.CellTemplates.Add(this.textCell3);
			this.PreviewWInfo.CellTemplates.Add(this.TextCell12);
			this.PreviewWInfo.CellTemplates.Add(this.TextCell13);
			this.PreviewWInfo.CellTemplates.Add(this.imageCell9);
			this.PreviewWInfo.Height = 48;
			this.PreviewWInfo.Name = "PreviewWInfo";
			// 
			// imageCell8
			// 
			this.imageCell8.CellSource.ColumnIndex = 1;
			this.imageCell8.DesignName = "imageCell8";
			this.imageCell8.Location = new System.Drawing.Point(3, 17);
			this.imageCell8.Name = "Image";
			this.imageCell8.Size = new System.Drawing.Size(16, 16);
			// 
			// TextCell11
			// 
			this.TextCell11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.TextCell11.CellSource.ColumnIndex = 2;
			this.TextCell11.DesignName = "TextCell11";
			this.TextCell11.Location = new System.Drawing.Point(22, 2);
			this.TextCell11.Name = "Description";
			this.TextCell11.Size = new System.Drawing.Size(205, 16);
			this.TextCell11.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// textCell3
			// 
			this.textCell3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textCell3.CellSource.ColumnIndex = 5;
			this.textCell3.DesignName = "textCell3";
			this.textCell3.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
			this.textCell3.Location = new System.Drawing.Point(22, 18);
			this.textCell3.Name = "Info";
			this.textCell3.Size = new System.Drawing.Size(205, 15);
			// 
			// TextCell12
			// 
			this.TextCell12.CellSource.ColumnIndex = 3;
			this.TextCell12.DesignName = "TextCell12";
			this.TextCell12.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
			this.TextCell12.FormatString = "{0:ddd}., {0:d}";
			this.TextCell12.Location = new System.Drawing.Point(22, 33);
			this.TextCell12.Name = "CreateDate";
			this.TextCell12.Size = new System.Drawing.Size(139, 15);
			// 
			// TextCell13
			// 
			this.TextCell13.Alignment = Resco.Controls.AdvancedList.Alignment.BottomRight;
			this.TextCell13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.TextCell13.CellSource.ColumnIndex = 4;
			this.TextCell13.DesignName = "TextCell13";
			this.TextCell13.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
			this.TextCell13.Location = new System.Drawing.Point(161, 33);
			this.TextCell13.Name = "ReportID";
			this.TextCell13.Size = new System.Drawing.Size(66, 15);
			// 
			// imageCell9
			// 
			this.imageCell9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.imageCell9.CellSource.ConstantData = "0";
			this.imageCell9.DesignName = "imageCell9";
			this.imageCell9.ImageIndex = 0;
			this.imageCell9.Location = new System.Drawing.Point(228, 19);
			this.imageCell9.Name = "ArrowImg";
			this.imageCell9.Size = new System.Drawing.Size(6, 10);
			// 
			// SelectedWInfo
			// 
			this.SelectedWInfo.BackColor = System.Drawing.Color.Lavender;
			this.SelectedWInfo.CellTemplates.Add(this.imageCell10);
			this.SelectedWInfo.CellTemplates.Add(this.textCell4);
			this.SelectedWInfo.CellTemplates.Add(this.textCell6);
			this.SelectedWInfo.CellTemplates.Add(this.textCell7);
			this.SelectedWInfo.CellTemplates.Add(this.textCell14);
			this.SelectedWInfo.CellTemplates.Add(this.imageCell11);
			this.SelectedWInfo.Height = 48;
			this.SelectedWInfo.Name = "SelectedWInfo";
			// 
			// imageCell10
			// 
			this.imageCell10.CellSource.ColumnIndex = 1;
			this.imageCell10.DesignName = "imageCell10";
			this.imageCell10.Location = new System.Drawing.Point(3, 17);
			this.imageCell10.Name = "Image";
			this.imageCell10.Size = new System.Drawing.Size(16, 16);
			// 
			// textCell4
			// 
			this.textCell4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textCell4.CellSource.ColumnIndex = 2;
			this.textCell4.DesignName = "textCell4";
			this.textCell4.Location = new System.Drawing.Point(22, 2);
			this.textCell4.Name = "Description";
			this.textCell4.Size = new System.Drawing.Size(205, 16);
			this.textCell4.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// textCell6
			// 
			this.textCell6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textCell6.CellSource.ColumnIndex = 5;
			this.textCell6.DesignName = "textCell6";
			this.textCell6.Location = new System.Drawing.Point(22, 18);
			this.textCell6.Name = "Info";
			this.textCell6.Size = new System.Drawing.Size(205, 15);
			// 
			// textCell7
			// 
			this.textCell7.CellSource.ColumnIndex = 3;
			this.textCell7.DesignName = "textCell7";
			this.textCell7.FormatString = "{0:ddd}., {0:d}";
			this.textCell7.Location = new System.Drawing.Point(22, 33);
			this.textCell7.Name = "CreateDate";
			this.textCell7.Size = new System.Drawing.Size(139, 15);
			// 
			// textCell14
			// 
			this.textCell14.Alignment = Resco.Controls.AdvancedList.Alignment.BottomRight;
			this.textCell14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.textCell14.CellSource.ColumnIndex = 4;
			this.textCell14.DesignName = "textCell14";
			this.textCell14.Location = new System.Drawing.Point(161, 33);
			this.textCell14.Name = "ReportID";
			this.textCell14.Size = new System.Drawing.Size(66, 15);
			// 
			// imageCell11
			// 
			this.imageCell11.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.imageCell11.AutoTransparent = true;
			this.imageCell11.CellSource.ConstantData = "1";
			this.imageCell11.DesignName = "imageCell11";
			this.imageCell11.ImageIndex = 1;
			this.imageCell11.Location = new System.Drawing.Point(228, 19);
			this.imageCell11.Name = "ArrowImg";
			this.imageCell11.Size = new System.Drawing.Size(6, 10);
			// 
			// toolpReportList
			// 
			this.toolpReportList.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.toolpReportList.Controls.Add(this.exibtnAddReport);
			this.toolpReportList.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolpReportList.Location = new System.Drawing.Point(0, 207);
			this.toolpReportList.Name = "toolpReportList";
			this.toolpReportList.Size = new System.Drawing.Size(240, 30);
			// 
			// exibtnAddReport
			// 
			this.exibtnAddReport.HandleImageDispose = false;
			this.exibtnAddReport.Location = new System.Drawing.Point(105, 2);
			this.exibtnAddReport.Name = "exibtnAddReport";
			this.exibtnAddReport.Size = new System.Drawing.Size(26, 26);
			this.exibtnAddReport.TabIndex = 1;
			this.exibtnAddReport.Click += new System.EventHandler(this.exibtnAddReport_Click);
			// 
			// pSearch
			// 
			this.pSearch.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
			this.pSearch.Controls.Add(this.searchPanel);
			this.pSearch.Dock = System.Windows.Forms.DockStyle.Top;
			this.pSearch.Location = new System.Drawing.Point(0, 0);
			this.pSearch.Name = "pSearch";
			this.pSearch.Size = new System.Drawing.Size(240, 22);
			// 
			// searchPanel
			// 
			this.searchPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.searchPanel.EmptyText = "Report suchen...";
			this.searchPanel.Location = new System.Drawing.Point(2, 2);
			this.searchPanel.Name = "searchPanel";
			this.searchPanel.Size = new System.Drawing.Size(236, 18);
			this.searchPanel.TabIndex = 10;
			this.searchPanel.SearchTextChanged += new System.EventHandler(this.searchPanel_SearchTextChanged);
			this.searchPanel.SearchTextCleared += new System.EventHandler(this.searchPanel_SearchTextCleared);
			// 
			// SepRow
			// 
			this.SepRow.BackColor = System.Drawing.Color.Transparent;
			this.SepRow.Height = 10;
			this.SepRow.Name = "SepRow";
			// 
			// imageCell5
			// 
			this.imageCell5.Alignment = Resco.Controls.AdvancedList.Alignment.TopLeft;
			this.imageCell5.CellSource.ColumnIndex = 1;
			this.imageCell5.DesignName = "imageCell5";
			this.imageCell5.Location = new System.Drawing.Point(4, 0);
			this.imageCell5.Size = new System.Drawing.Size(16, 30);
			// 
			// textCell20
			// 
			this.textCell20.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			this.textCell20.AutoHeight = true;
			this.textCell20.CellSource.ColumnIndex = 2;
			this.textCell20.DesignName = "textCell20";
			this.textCell20.Location = new System.Drawing.Point(24, 0);
			this.textCell20.Name = "Description";
			this.textCell20.Size = new System.Drawing.Size(211, 30);
			this.textCell20.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// DescRow
			// 
			this.DescRow.BackColor = System.Drawing.Color.Transparent;
			this.DescRow.CellTemplates.Add(this.imageCell5);
			this.DescRow.CellTemplates.Add(this.textCell20);
			this.DescRow.Height = 34;
			this.DescRow.Name = "DescRow";
			// 
			// cell1
			// 
			this.cell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cell1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.cell1.Border = Resco.Controls.AdvancedList.BorderType.Flat;
			this.cell1.DesignName = "cell1";
			this.cell1.Location = new System.Drawing.Point(4, 0);
			this.cell1.Name = "BorderFakeCell";
			this.cell1.Size = new System.Drawing.Size(231, 28);
			// 
			// textCell15
			// 
			this.textCell15.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell15.CellSource.ColumnIndex = 1;
			this.textCell15.DesignName = "textCell15";
			this.textCell15.ForeColor = System.Drawing.Color.Gray;
			this.textCell15.Location = new System.Drawing.Point(26, 1);
			this.textCell15.Name = "Label";
			this.textCell15.Size = new System.Drawing.Size(36, 26);
			this.textCell15.TextFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			// 
			// imageCell6
			// 
			this.imageCell6.CellSource.ColumnIndex = 4;
			this.imageCell6.DesignName = "imageCell6";
			this.imageCell6.Location = new System.Drawing.Point(6, 4);
			this.imageCell6.Name = "Pic";
			this.imageCell6.Size = new System.Drawing.Size(20, 20);
			// 
			// textCell16
			// 
			this.textCell16.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			this.textCell16.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textCell16.CellSource.ColumnIndex = 2;
			this.textCell16.DesignName = "textCell16";
			this.textCell16.Location = new System.Drawing.Point(65, 1);
			this.textCell16.Name = "Text";
			this.textCell16.Size = new System.Drawing.Size(160, 26);
			this.textCell16.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// imageCell7
			// 
			this.imageCell7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.imageCell7.AutoTransparent = true;
			this.imageCell7.CellSource.ColumnIndex = 5;
			this.imageCell7.DesignName = "imageCell7";
			this.imageCell7.Location = new System.Drawing.Point(227, 9);
			this.imageCell7.Name = "ArrowImg";
			this.imageCell7.Size = new System.Drawing.Size(6, 10);
			// 
			// LabelTextRow
			// 
			this.LabelTextRow.BackColor = System.Drawing.Color.Transparent;
			this.LabelTextRow.CellTemplates.Add(this.cell1);
			this.LabelTextRow.CellTemplates.Add(this.textCell15);
			this.LabelTextRow.CellTemplates.Add(this.imageCell6);
			this.LabelTextRow.CellTemplates.Add(this.textCell16);
			this.LabelTextRow.CellTemplates.Add(this.imageCell7);
			this.LabelTextRow.Height = 28;
			this.LabelTextRow.Name = "LabelTextRow";
			// 
			// Cell2
			// 
			this.Cell2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.Cell2.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.Cell2.Border = Resco.Controls.AdvancedList.BorderType.Flat;
			this.Cell2.DesignName = "Cell2";
			this.Cell2.Location = new System.Drawing.Point(4, 0);
			this.Cell2.Name = "BorderFakeCell";
			this.Cell2.Size = new System.Drawing.Size(231, 30);
			// 
			// textCell17
			// 
			this.textCell17.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell17.CellSource.ColumnIndex = 1;
			this.textCell17.DesignName = "textCell17";
			this.textCell17.ForeColor = System.Drawing.Color.Gray;
			this.textCell17.Location = new System.Drawing.Point(26, 1);
			this.textCell17.Name = "Label";
			this.textCell17.Size = new System.Drawing.Size(36, 28);
			this.textCell17.TextFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			// 
			// imageCell12
			// 
			this.imageCell12.CellSource.ColumnIndex = 4;
			this.imageCell12.DesignName = "imageCell12";
			this.imageCell12.Location = new System.Drawing.Point(6, 5);
			this.imageCell12.Name = "Pic";
			this.imageCell12.Size = new System.Drawing.Size(20, 20);
			// 
			// textCell18
			// 
			this.textCell18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textCell18.CellSource.ColumnIndex = 2;
			this.textCell18.DesignName = "textCell18";
			this.textCell18.Location = new System.Drawing.Point(65, 1);
			this.textCell18.Name = "Text";
			this.textCell18.Size = new System.Drawing.Size(160, 15);
			this.textCell18.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// textCell19
			// 
			this.textCell19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textCell19.CellSource.ColumnIndex = 3;
			this.textCell19.DesignName = "textCell19";
			this.textCell19.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
			this.textCell19.Location = new System.Drawing.Point(65, 16);
			this.textCell19.Name = "SecText";
			this.textCell19.Size = new System.Drawing.Size(160, 13);
			// 
			// imageCell13
			// 
			this.imageCell13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.imageCell13.CellSource.ConstantData = "0";
			this.imageCell13.DesignName = "imageCell13";
			this.imageCell13.ImageIndex = 0;
			this.imageCell13.Location = new System.Drawing.Point(227, 10);
			this.imageCell13.Name = "ArrowImg";
			this.imageCell13.Size = new System.Drawing.Size(6, 10);
			// 
			// LabelTextMultiRow
			// 
			this.LabelTextMultiRow.BackColor = System.Drawing.Color.Transparent;
			this.LabelTextMultiRow.CellTemplates.Add(this.Cell2);
			this.LabelTextMultiRow.CellTemplates.Add(this.textCell17);
			this.LabelTextMultiRow.CellTemplates.Add(this.imageCell12);
			this.LabelTextMultiRow.CellTemplates.Add(this.textCell18);
			this.LabelTextMultiRow.CellTemplates.Add(this.textCell19);
			this.LabelTextMultiRow.CellTemplates.Add(this.imageCell13);
			this.LabelTextMultiRow.Height = 30;
			this.LabelTextMultiRow.Name = "LabelTextMultiRow";
			// 
			// Cell3
			// 
			this.Cell3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.Cell3.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.Cell3.Border = Resco.Controls.AdvancedList.BorderType.Flat;
			this.Cell3.DesignName = "Cell3";
			this.Cell3.Location = new System.Drawing.Point(4, 0);
			this.Cell3.Name = "BorderFakeCell";
			this.Cell3.Size = new System.Drawing.Size(231, 28);
			// 
			// textCell21
			// 
			this.textCell21.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
			this.textCell21.CellSource.ColumnIndex = 1;
			this.textCell21.DesignName = "textCell21";
			this.textCell21.ForeColor = System.Drawing.Color.Gray;
			this.textCell21.Location = new System.Drawing.Point(5, 1);
			this.textCell21.Name = "Label";
			this.textCell21.Size = new System.Drawing.Size(57, 26);
			this.textCell21.TextFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
			// 
			// textCell22
			// 
			this.textCell22.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
			this.textCell22.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textCell22.CellSource.ColumnIndex = 2;
			this.textCell22.DesignName = "textCell22";
			this.textCell22.Location = new System.Drawing.Point(65, 1);
			this.textCell22.Name = "Text";
			this.textCell22.Size = new System.Drawing.Size(169, 26);
			this.textCell22.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// imageCell14
			// 
			this.imageCell14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.imageCell14.AutoTransparent = true;
			this.imageCell14.CellSource.ColumnIndex = 5;
			this.imageCell14.DesignName = "imageCell14";
			this.imageCell14.Location = new System.Drawing.Point(227, 9);
			this.imageCell14.Name = "ArrowImg";
			this.imageCell14.Size = new System.Drawing.Size(6, 10);
			// 
			// ComboLabelTextRow
			// 
			this.ComboLabelTextRow.BackColor = System.Drawing.Color.Transparent;
			this.ComboLabelTextRow.CellTemplates.Add(this.Cell3);
			this.ComboLabelTextRow.CellTemplates.Add(this.textCell21);
			this.ComboLabelTextRow.CellTemplates.Add(this.textCell22);
			this.ComboLabelTextRow.CellTemplates.Add(this.imageCell14);
			this.ComboLabelTextRow.Height = 28;
			this.ComboLabelTextRow.Name = "ComboLabelTextRow";
			// 
			// ButtonCell1
			// 
			this.ButtonCell1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ButtonCell1.DesignName = "ButtonCell1";
			this.ButtonCell1.ForeColor = System.Drawing.Color.Navy;
			this.ButtonCell1.Location = new System.Drawing.Point(4, 0);
			this.ButtonCell1.Name = "eMail";
			this.ButtonCell1.PressedBackColor = System.Drawing.Color.DodgerBlue;
			this.ButtonCell1.PressedForeColor = System.Drawing.Color.White;
			this.ButtonCell1.Selectable = true;
			this.ButtonCell1.Size = new System.Drawing.Size(231, 28);
			this.ButtonCell1.Text = "Per eMail versenden";
			this.ButtonCell1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			// 
			// EMailButtonRow
			// 
			this.EMailButtonRow.BackColor = System.Drawing.Color.Transparent;
			this.EMailButtonRow.CellTemplates.Add(this.ButtonCell1);
			this.EMailButtonRow.Height = 28;
			this.EMailButtonRow.Name = "EMailButtonRow";
			// 
			// Page_Report
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.pReportList);
			this.Controls.Add(this.pReportDetails);
			this.Name = "Page_Report";
			this.Size = new System.Drawing.Size(240, 237);
			this.pReportDetails.ResumeLayout(false);
			this.toolpBottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.exibtnReportIsNotOK)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.exibtnReportIsPendingOK)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.exibtnReportIsOK)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.exibtnReport_Duplicate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.exibtnReport_AddDetail)).EndInit();
			this.toolpProtocolTitle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.exibtnBack)).EndInit();
			this.pReportList.ResumeLayout(false);
			this.toolpReportList.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.exibtnAddReport)).EndInit();
			this.pSearch.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private sydaNia.MobileLib.Controls.ExLabelGDI exlGDIHeaderReport;
		private System.Windows.Forms.Panel pReportDetails;
		private System.Windows.Forms.Panel toolpProtocolTitle;
		private sydaNia.MobileLib.Controls.ExImageButton exibtnBack;
		private sydaNia.MobileLib.Controls.ExLabelGDI exlGDIReportTitle;
		private System.Windows.Forms.Panel toolpBottom;
		private sydaNia.MobileLib.Controls.ExImageButton exibtnReportIsOK;
		private sydaNia.MobileLib.Controls.ExImageButton exibtnReport_Duplicate;
		private sydaNia.MobileLib.Controls.ExImageButton exibtnReport_AddDetail;
		private sydaNia.MobileLib.Controls.ExImageButton exibtnReportIsNotOK;
		private sydaNia.MobileLib.Controls.ExImageButton exibtnReportIsPendingOK;
		private sydaNia.MobileLib.RescoEx.AdvancedListEx advListEx_ReportDetail;
		private System.Windows.Forms.Panel pReportList;
		private sydaNia.MobileLib.RescoEx.AdvancedListEx advListEx_ReportList;
		private System.Windows.Forms.Panel toolpReportList;
		private sydaNia.MobileLib.Controls.ExImageButton exibtnAddReport;
		private Resco.Controls.AdvancedList.RowTemplate Preview;
		private Resco.Controls.AdvancedList.ImageCell ImageCell1;
		private Resco.Controls.AdvancedList.TextCell textCell1;
		private Resco.Controls.AdvancedList.TextCell textCell2;
		private Resco.Controls.AdvancedList.TextCell TextCell5;
		private Resco.Controls.AdvancedList.ImageCell imageCell2;
		private Resco.Controls.AdvancedList.RowTemplate Selected;
		private Resco.Controls.AdvancedList.ImageCell imageCell3;
		private Resco.Controls.AdvancedList.TextCell textCell8;
		private Resco.Controls.AdvancedList.TextCell textCell9;
		private Resco.Controls.AdvancedList.TextCell textCell10;
		private Resco.Controls.AdvancedList.ImageCell imageCell4;
		private Resco.Controls.AdvancedList.RowTemplate PreviewWInfo;
		private Resco.Controls.AdvancedList.ImageCell imageCell8;
		private Resco.Controls.AdvancedList.TextCell TextCell11;
		private Resco.Controls.AdvancedList.TextCell textCell3;
		private Resco.Controls.AdvancedList.TextCell TextCell12;
		private Resco.Controls.AdvancedList.TextCell TextCell13;
		private Resco.Controls.AdvancedList.ImageCell imageCell9;
		private Resco.Controls.AdvancedList.RowTemplate SelectedWInfo;
		private Resco.Controls.AdvancedList.ImageCell imageCell10;
		private Resco.Controls.AdvancedList.TextCell textCell4;
		private Resco.Controls.AdvancedList.TextCell textCell6;
		private Resco.Controls.AdvancedList.TextCell textCell7;
		private Resco.Controls.AdvancedList.TextCell textCell14;
		private Resco.Controls.AdvancedList.ImageCell imageCell11;
		private System.Windows.Forms.Panel pSearch;
		private sydaNia.MobileLib.Controls.SearchPanel searchPanel;
		private Resco.Controls.AdvancedList.RowTemplate SepRow;
		private Resco.Controls.AdvancedList.RowTemplate DescRow;
		private Resco.Controls.AdvancedList.ImageCell imageCell5;
		private Resco.Controls.AdvancedList.TextCell textCell20;
		private Resco.Controls.AdvancedList.RowTemplate LabelTextRow;
		private Resco.Controls.AdvancedList.Cell cell1;
		private Resco.Controls.AdvancedList.TextCell textCell15;
		private Resco.Controls.AdvancedList.ImageCell imageCell6;
		private Resco.Controls.AdvancedList.TextCell textCell16;
		private Resco.Controls.AdvancedList.ImageCell imageCell7;
		private Resco.Controls.AdvancedList.RowTemplate LabelTextMultiRow;
		private Resco.Controls.AdvancedList.Cell Cell2;
		private Resco.Controls.AdvancedList.TextCell textCell17;
		private Resco.Controls.AdvancedList.ImageCell imageCell12;
		private Resco.Controls.AdvancedList.TextCell textCell18;
		private Resco.Controls.AdvancedList.TextCell textCell19;
		private Resco.Controls.AdvancedList.ImageCell imageCell13;
		private Resco.Controls.AdvancedList.RowTemplate ComboLabelTextRow;
		private Resco.Controls.AdvancedList.Cell Cell3;
		private Resco.Controls.AdvancedList.TextCell textCell21;
		private Resco.Controls.AdvancedList.TextCell textCell22;
		private Resco.Controls.AdvancedList.ImageCell imageCell14;
		private Resco.Controls.AdvancedList.RowTemplate EMailButtonRow;
		private Resco.Controls.AdvancedList.ButtonCell ButtonCell1;
	}
}
