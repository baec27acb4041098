namespace sydaNia.Mobile
{
    partial class Page_Schedule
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
            this.advListEx_Schedule = new sydaNia.MobileLib.RescoEx.AdvancedListEx();
            this.Preview_Normal = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell3 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell4 = new Resco.Controls.AdvancedList.TextCell();
            this.imageCell6 = new Resco.Controls.AdvancedList.ImageCell();
            this.Preview_Detail = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell5 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell7 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell6 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell8 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell9 = new Resco.Controls.AdvancedList.TextCell();
            this.ImageCell1 = new Resco.Controls.AdvancedList.ImageCell();
            this.Selected_Normal = new Resco.Controls.AdvancedList.RowTemplate();
            this.TextCell23 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell12 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell24 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell26 = new Resco.Controls.AdvancedList.TextCell();
            this.ImageCell3 = new Resco.Controls.AdvancedList.ImageCell();
            this.Selected_Detail = new Resco.Controls.AdvancedList.RowTemplate();
            this.TextCell27 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell13 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell28 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell30 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell10 = new Resco.Controls.AdvancedList.TextCell();
            this.ImageCell4 = new Resco.Controls.AdvancedList.ImageCell();
            this.Today = new Resco.Controls.AdvancedList.RowTemplate();
            this.textCell21 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell22 = new Resco.Controls.AdvancedList.TextCell();
            this.exlHeaderSchedule = new sydaNia.MobileLib.Controls.ExLabelGDI();
            this.toolpSchedule = new sydaNia.MobileLib.Controls.ToolbarPanel();
            this.exibtnFilter = new sydaNia.MobileLib.Controls.ExImageButton();
            this.exibtnToday = new sydaNia.MobileLib.Controls.ExImageButton();
            this.toolpSchedule.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnToday)).BeginInit();
            this.SuspendLayout();
            // 
            // advListEx_Schedule
            // 
            this.advListEx_Schedule.DataRows.Clear();
            this.advListEx_Schedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advListEx_Schedule.DoubleBuffered = false;
            this.advListEx_Schedule.Location = new System.Drawing.Point(0, 18);
            this.advListEx_Schedule.Name = "advListEx_Schedule";
            this.advListEx_Schedule.ShowScrollbar = false;
            this.advListEx_Schedule.Size = new System.Drawing.Size(240, 174);
            this.advListEx_Schedule.TabIndex = 0;
            this.advListEx_Schedule.Templates.Add(this.Preview_Normal);
            this.advListEx_Schedule.Templates.Add(this.Preview_Detail);
            this.advListEx_Schedule.Templates.Add(this.Selected_Normal);
            this.advListEx_Schedule.Templates.Add(this.Selected_Detail);
            this.advListEx_Schedule.Templates.Add(this.Today);
            this.advListEx_Schedule.ToolTipType = Resco.Controls.AdvancedList.ToolTipType.Fixed;
            this.advListEx_Schedule.TouchScrolling = true;
            this.advListEx_Schedule.RowSelect += new Resco.Controls.AdvancedList.RowEventHandler(this.advListEx_Schedule_RowSelect);
            this.advListEx_Schedule.CellClick += new Resco.Controls.AdvancedList.CellEventHandler(this.advListEx_Schedule_CellClick);
            // 
            // Preview_Normal
            // 
            this.Preview_Normal.CellTemplates.Add(this.textCell1);
            this.Preview_Normal.CellTemplates.Add(this.textCell2);
            this.Preview_Normal.CellTemplates.Add(this.textCell3);
            this.Preview_Normal.CellTemplates.Add(this.textCell4);
            this.Preview_Normal.CellTemplates.Add(this.imageCell6);
            this.Preview_Normal.Height = 30;
            this.Preview_Normal.Name = "Preview_Normal";
            // 
            // textCell1
            // 
            this.textCell1.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
            this.textCell1.CellSource.ColumnIndex = 1;
            this.textCell1.DesignName = "textCell1";
            this.textCell1.Location = new System.Drawing.Point(0, 0);
            this.textCell1.Name = "Date";
            this.textCell1.Size = new System.Drawing.Size(42, 30);
            // 
            // textCell2
            // 
            this.textCell2.Alignment = Resco.Controls.AdvancedList.Alignment.TopLeft;
            this.textCell2.BackColor = System.Drawing.Color.Lavender;
            this.textCell2.CellSource.ColumnIndex = 3;
            this.textCell2.DesignName = "textCell2";
            this.textCell2.Location = new System.Drawing.Point(42, 0);
            this.textCell2.Name = "Type";
            this.textCell2.Size = new System.Drawing.Size(13, 30);
            // 
            // textCell3
            // 
            this.textCell3.Alignment = Resco.Controls.AdvancedList.Alignment.TopLeft;
            this.textCell3.CellSource.ColumnIndex = 2;
            this.textCell3.DesignName = "textCell3";
            this.textCell3.Location = new System.Drawing.Point(55, 0);
            this.textCell3.Name = "Reason";
            this.textCell3.Size = new System.Drawing.Size(30, 30);
            // 
            // textCell4
            // 
            this.textCell4.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
            this.textCell4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell4.CellSource.ColumnIndex = 4;
            this.textCell4.DesignName = "textCell4";
            this.textCell4.Location = new System.Drawing.Point(85, 0);
            this.textCell4.Name = "Description";
            this.textCell4.Size = new System.Drawing.Size(142, 30);
            this.textCell4.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // imageCell6
            // 
            this.imageCell6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.imageCell6.CellSource.ConstantData = "0";
            this.imageCell6.DesignName = "imageCell6";
            this.imageCell6.ImageIndex = 0;
            this.imageCell6.Location = new System.Drawing.Point(228, 12);
            this.imageCell6.Name = "ArrowImg";
            this.imageCell6.Size = new System.Drawing.Size(6, 10);
            // 
            // Preview_Detail
            // 
            this.Preview_Detail.CellTemplates.Add(this.textCell5);
            this.Preview_Detail.CellTemplates.Add(this.textCell7);
            this.Preview_Detail.CellTemplates.Add(this.textCell6);
            this.Preview_Detail.CellTemplates.Add(this.textCell8);
            this.Preview_Detail.CellTemplates.Add(this.textCell9);
            this.Preview_Detail.CellTemplates.Add(this.ImageCell1);
            this.Preview_Detail.Height = 32;
            this.Preview_Detail.Name = "Preview_Detail";
            // 
            // textCell5
            // 
            this.textCell5.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
            this.textCell5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.textCell5.AutoHeight = true;
            this.textCell5.CellSource.ColumnIndex = 1;
            this.textCell5.DesignName = "textCell5";
            this.textCell5.Location = new System.Drawing.Point(0, 0);
            this.textCell5.Name = "Date";
            this.textCell5.Size = new System.Drawing.Size(42, 32);
            // 
            // textCell7
            // 
            this.textCell7.Alignment = Resco.Controls.AdvancedList.Alignment.TopLeft;
            this.textCell7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.textCell7.BackColor = System.Drawing.Color.Lavender;
            this.textCell7.CellSource.ColumnIndex = 3;
            this.textCell7.DesignName = "textCell7";
            this.textCell7.Location = new System.Drawing.Point(42, 0);
            this.textCell7.Name = "Type";
            this.textCell7.Size = new System.Drawing.Size(13, 32);
            // 
            // textCell6
            // 
            this.textCell6.Alignment = Resco.Controls.AdvancedList.Alignment.TopLeft;
            this.textCell6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.textCell6.CellSource.ColumnIndex = 2;
            this.textCell6.DesignName = "textCell6";
            this.textCell6.Location = new System.Drawing.Point(55, 0);
            this.textCell6.Name = "Reason";
            this.textCell6.Size = new System.Drawing.Size(30, 32);
            // 
            // textCell8
            // 
            this.textCell8.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
            this.textCell8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell8.CellSource.ColumnIndex = 4;
            this.textCell8.DesignName = "textCell8";
            this.textCell8.Location = new System.Drawing.Point(85, 0);
            this.textCell8.Name = "Description";
            this.textCell8.Size = new System.Drawing.Size(142, 27);
            this.textCell8.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell9
            // 
            this.textCell9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell9.AutoHeight = true;
            this.textCell9.CellSource.ColumnIndex = 5;
            this.textCell9.DesignName = "textCell9";
            this.textCell9.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.textCell9.Location = new System.Drawing.Point(85, 24);
            this.textCell9.Name = "Detail";
            this.textCell9.Size = new System.Drawing.Size(142, 8);
            this.textCell9.TextFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            // 
            // ImageCell1
            // 
            this.ImageCell1.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
            this.ImageCell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.ImageCell1.CellSource.ConstantData = "0";
            this.ImageCell1.DesignName = "ImageCell1";
            this.ImageCell1.ImageIndex = 0;
            this.ImageCell1.Location = new System.Drawing.Point(228, 0);
            this.ImageCell1.Name = "ArrowImg";
            this.ImageCell1.Size = new System.Drawing.Size(6, 16);
            // 
            // Selected_Normal
            // 
            this.Selected_Normal.BackColor = System.Drawing.Color.Lavender;
            this.Selected_Normal.CellTemplates.Add(this.TextCell23);
            this.Selected_Normal.CellTemplates.Add(this.textCell12);
            this.Selected_Normal.CellTemplates.Add(this.TextCell24);
            this.Selected_Normal.CellTemplates.Add(this.TextCell26);
            this.Selected_Normal.CellTemplates.Add(this.ImageCell3);
            this.Selected_Normal.Height = 30;
            this.Selected_Normal.Name = "Selected_Normal";
            // 
            // TextCell23
            // 
            this.TextCell23.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
            this.TextCell23.CellSource.ColumnIndex = 1;
            this.TextCell23.DesignName = "TextCell23";
            this.TextCell23.Location = new System.Drawing.Point(0, 0);
            this.TextCell23.Name = "Date";
            this.TextCell23.Size = new System.Drawing.Size(42, 30);
            // 
            // textCell12
            // 
            this.textCell12.Alignment = Resco.Controls.AdvancedList.Alignment.TopLeft;
            this.textCell12.CellSource.ColumnIndex = 3;
            this.textCell12.DesignName = "textCell12";
            this.textCell12.Location = new System.Drawing.Point(42, 0);
            this.textCell12.Name = "Type";
            this.textCell12.Size = new System.Drawing.Size(13, 30);
            // 
            // TextCell24
            // 
            this.TextCell24.Alignment = Resco.Controls.AdvancedList.Alignment.TopLeft;
            this.TextCell24.CellSource.ColumnIndex = 2;
            this.TextCell24.DesignName = "TextCell24";
            this.TextCell24.Location = new System.Drawing.Point(55, 0);
            this.TextCell24.Name = "Reason";
            this.TextCell24.Size = new System.Drawing.Size(30, 30);
            // 
            // TextCell26
            // 
            this.TextCell26.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
            this.TextCell26.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell26.CellSource.ColumnIndex = 4;
            this.TextCell26.DesignName = "TextCell26";
            this.TextCell26.Location = new System.Drawing.Point(85, 0);
            this.TextCell26.Name = "Description";
            this.TextCell26.Size = new System.Drawing.Size(142, 30);
            this.TextCell26.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // ImageCell3
            // 
            this.ImageCell3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImageCell3.AutoTransparent = true;
            this.ImageCell3.CellSource.ConstantData = "1";
            this.ImageCell3.DesignName = "ImageCell3";
            this.ImageCell3.ImageIndex = 1;
            this.ImageCell3.Location = new System.Drawing.Point(228, 12);
            this.ImageCell3.Name = "ArrowImg";
            this.ImageCell3.Size = new System.Drawing.Size(6, 10);
            // 
            // Selected_Detail
            // 
            this.Selected_Detail.BackColor = System.Drawing.Color.Lavender;
            this.Selected_Detail.CellTemplates.Add(this.TextCell27);
            this.Selected_Detail.CellTemplates.Add(this.textCell13);
            this.Selected_Detail.CellTemplates.Add(this.TextCell28);
            this.Selected_Detail.CellTemplates.Add(this.TextCell30);
            this.Selected_Detail.CellTemplates.Add(this.textCell10);
            this.Selected_Detail.CellTemplates.Add(this.ImageCell4);
            this.Selected_Detail.Height = 32;
            this.Selected_Detail.Name = "Selected_Detail";
            // 
            // TextCell27
            // 
            this.TextCell27.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
            this.TextCell27.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.TextCell27.CellSource.ColumnIndex = 1;
            this.TextCell27.DesignName = "TextCell27";
            this.TextCell27.Location = new System.Drawing.Point(0, 0);
            this.TextCell27.Name = "Date";
            this.TextCell27.Size = new System.Drawing.Size(42, 32);
            // 
            // textCell13
            // 
            this.textCell13.Alignment = Resco.Controls.AdvancedList.Alignment.TopLeft;
            this.textCell13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.textCell13.CellSource.ColumnIndex = 3;
            this.textCell13.DesignName = "textCell13";
            this.textCell13.Location = new System.Drawing.Point(42, 0);
            this.textCell13.Name = "Type";
            this.textCell13.Size = new System.Drawing.Size(13, 32);
            // 
            // TextCell28
            // 
            this.TextCell28.Alignment = Resco.Controls.AdvancedList.Alignment.TopLeft;
            this.TextCell28.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.TextCell28.CellSource.ColumnIndex = 2;
            this.TextCell28.DesignName = "TextCell28";
            this.TextCell28.Location = new System.Drawing.Point(55, 0);
            this.TextCell28.Name = "Reason";
            this.TextCell28.Size = new System.Drawing.Size(30, 32);
            // 
            // TextCell30
            // 
            this.TextCell30.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
            this.TextCell30.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell30.CellSource.ColumnIndex = 4;
            this.TextCell30.DesignName = "TextCell30";
            this.TextCell30.Location = new System.Drawing.Point(85, 0);
            this.TextCell30.Name = "Description";
            this.TextCell30.Size = new System.Drawing.Size(142, 27);
            this.TextCell30.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // textCell10
            // 
            this.textCell10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell10.AutoHeight = true;
            this.textCell10.CellSource.ColumnIndex = 5;
            this.textCell10.DesignName = "textCell10";
            this.textCell10.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.textCell10.Location = new System.Drawing.Point(85, 24);
            this.textCell10.Name = "Detail";
            this.textCell10.Size = new System.Drawing.Size(142, 8);
            this.textCell10.TextFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            // 
            // ImageCell4
            // 
            this.ImageCell4.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
            this.ImageCell4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.ImageCell4.AutoTransparent = true;
            this.ImageCell4.CellSource.ConstantData = "1";
            this.ImageCell4.DesignName = "ImageCell4";
            this.ImageCell4.ImageIndex = 1;
            this.ImageCell4.Location = new System.Drawing.Point(228, 0);
            this.ImageCell4.Name = "ArrowImg";
            this.ImageCell4.Size = new System.Drawing.Size(6, 16);
            // 
            // Today
            // 
            this.Today.BackColor = System.Drawing.Color.LightGreen;
            this.Today.CellTemplates.Add(this.textCell21);
            this.Today.CellTemplates.Add(this.textCell22);
            this.Today.Height = 30;
            this.Today.Name = "Today";
            // 
            // textCell21
            // 
            this.textCell21.Alignment = Resco.Controls.AdvancedList.Alignment.TopRight;
            this.textCell21.CellSource.ColumnIndex = 1;
            this.textCell21.DesignName = "textCell21";
            this.textCell21.Location = new System.Drawing.Point(0, 0);
            this.textCell21.Name = "Date";
            this.textCell21.Size = new System.Drawing.Size(42, 30);
            // 
            // textCell22
            // 
            this.textCell22.CellSource.ColumnIndex = 2;
            this.textCell22.DesignName = "textCell22";
            this.textCell22.Location = new System.Drawing.Point(85, 7);
            this.textCell22.Name = "Reason";
            this.textCell22.Size = new System.Drawing.Size(142, 15);
            this.textCell22.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // exlHeaderSchedule
            // 
            this.exlHeaderSchedule.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.exlHeaderSchedule.BorderColor = System.Drawing.Color.Black;
            this.exlHeaderSchedule.Dock = System.Windows.Forms.DockStyle.Top;
            this.exlHeaderSchedule.DrawStyle = sydaNia.MobileLib.Controls.ExLabelGDI.LabelDrawStyle.Autoshort;
            this.exlHeaderSchedule.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.exlHeaderSchedule.ForeColor = System.Drawing.Color.White;
            this.exlHeaderSchedule.Location = new System.Drawing.Point(0, 0);
            this.exlHeaderSchedule.Name = "exlHeaderSchedule";
            this.exlHeaderSchedule.PaddingLeft = 4;
            this.exlHeaderSchedule.PaddingRight = 4;
            this.exlHeaderSchedule.Size = new System.Drawing.Size(240, 18);
            this.exlHeaderSchedule.TabIndex = 4;
            this.exlHeaderSchedule.TabStop = false;
            // 
            // toolpSchedule
            // 
            this.toolpSchedule.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.toolpSchedule.Controls.Add(this.exibtnFilter);
            this.toolpSchedule.Controls.Add(this.exibtnToday);
            this.toolpSchedule.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolpSchedule.Location = new System.Drawing.Point(0, 192);
            this.toolpSchedule.Name = "toolpSchedule";
            this.toolpSchedule.Size = new System.Drawing.Size(240, 30);
            // 
            // exibtnFilter
            // 
            this.exibtnFilter.HandleImageDispose = false;
            this.exibtnFilter.Location = new System.Drawing.Point(5, 2);
            this.exibtnFilter.Name = "exibtnFilter";
            this.exibtnFilter.Size = new System.Drawing.Size(40, 26);
            this.exibtnFilter.TabIndex = 5;
            this.exibtnFilter.Click += new System.EventHandler(this.exibtnFilter_Click);
            // 
            // exibtnToday
            // 
            this.exibtnToday.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.exibtnToday.ForeColor = System.Drawing.Color.White;
            this.exibtnToday.HandleImageDispose = false;
            this.exibtnToday.Location = new System.Drawing.Point(85, 2);
            this.exibtnToday.Name = "exibtnToday";
            this.exibtnToday.Size = new System.Drawing.Size(70, 26);
            this.exibtnToday.TabIndex = 2;
            this.exibtnToday.Text = "Heute";
            this.exibtnToday.Click += new System.EventHandler(this.exibtnToday_Click);
            // 
            // Page_Schedule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.advListEx_Schedule);
            this.Controls.Add(this.exlHeaderSchedule);
            this.Controls.Add(this.toolpSchedule);
            this.Name = "Page_Schedule";
            this.Size = new System.Drawing.Size(240, 222);
            this.toolpSchedule.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exibtnFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnToday)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private sydaNia.MobileLib.RescoEx.AdvancedListEx advListEx_Schedule;
        private sydaNia.MobileLib.Controls.ExLabelGDI exlHeaderSchedule;
        private sydaNia.MobileLib.Controls.ToolbarPanel toolpSchedule;
        private sydaNia.MobileLib.Controls.ExImageButton exibtnFilter;
        private sydaNia.MobileLib.Controls.ExImageButton exibtnToday;
        private Resco.Controls.AdvancedList.RowTemplate Preview_NormalChecked;
        private Resco.Controls.AdvancedList.RowTemplate Selected_NormalChecked;
        private Resco.Controls.AdvancedList.RowTemplate Preview_Normal;
        private Resco.Controls.AdvancedList.TextCell textCell1;
        private Resco.Controls.AdvancedList.TextCell textCell2;
        private Resco.Controls.AdvancedList.TextCell textCell3;
        private Resco.Controls.AdvancedList.TextCell textCell4;
        private Resco.Controls.AdvancedList.ImageCell imageCell6;
        private Resco.Controls.AdvancedList.RowTemplate Preview_Detail;
        private Resco.Controls.AdvancedList.TextCell textCell5;
        private Resco.Controls.AdvancedList.TextCell textCell7;
        private Resco.Controls.AdvancedList.TextCell textCell6;
        private Resco.Controls.AdvancedList.TextCell textCell8;
        private Resco.Controls.AdvancedList.TextCell textCell9;
        private Resco.Controls.AdvancedList.ImageCell ImageCell1;
        private Resco.Controls.AdvancedList.RowTemplate Selected_Normal;
        private Resco.Controls.AdvancedList.TextCell TextCell23;
        private Resco.Controls.AdvancedList.TextCell textCell12;
        private Resco.Controls.AdvancedList.TextCell TextCell24;
        private Resco.Controls.AdvancedList.TextCell TextCell26;
        private Resco.Controls.AdvancedList.ImageCell ImageCell3;
        private Resco.Controls.AdvancedList.RowTemplate Selected_Detail;
        private Resco.Controls.AdvancedList.TextCell TextCell27;
        private Resco.Controls.AdvancedList.TextCell textCell13;
        private Resco.Controls.AdvancedList.TextCell TextCell28;
        private Resco.Controls.AdvancedList.TextCell TextCell30;
        private Resco.Controls.AdvancedList.TextCell textCell10;
        private Resco.Controls.AdvancedList.ImageCell ImageCell4;
        private Resco.Controls.AdvancedList.RowTemplate Today;
        private Resco.Controls.AdvancedList.TextCell textCell21;
        private Resco.Controls.AdvancedList.TextCell textCell22;
    }
}
