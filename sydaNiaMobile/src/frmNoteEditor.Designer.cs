namespace sydaNia.Mobile {
    
    
    public partial class frmNoteEditor : sydaNia.MobileLib.Controls.BaseForm {
        
        private System.ComponentModel.IContainer components = null;
        
        private sydaNia.MobileLib.Controls.ExLabelGDI exlGDIHeaderSourcePath;
        public Resco.Controls.OutlookControls.InkBox inkBox1;
        private sydaNia.MobileLib.RescoEx.AdvancedListEx advListEx_Note;
        private Resco.Controls.AdvancedList.RowTemplate SepRow;
        private Resco.Controls.AdvancedList.RowTemplate LabelTextRow;
        private Resco.Controls.AdvancedList.Cell cell1;
        private Resco.Controls.AdvancedList.TextCell textCell15;
        private Resco.Controls.AdvancedList.TextCell textCell16;
        private Resco.Controls.AdvancedList.TextCell TextCell1;
        private Resco.Controls.AdvancedList.TextCell textCell2;
        private Resco.Controls.AdvancedList.ImageCell imageCell1;
        private Resco.Controls.AdvancedList.RowTemplate ComboLabelTextRow;
        private Resco.Controls.AdvancedList.Cell Cell3;
        private Resco.Controls.AdvancedList.TextCell textCell21;
        private Resco.Controls.AdvancedList.TextCell textCell22;
        private Resco.Controls.AdvancedList.ImageCell imageCell14;
        private sydaNia.MobileLib.RescoEx.OutlookDateTimePickerEx outldtPickerDate;
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code
        
        private void InitializeComponent() {
            this.inkBox1 = new Resco.Controls.OutlookControls.InkBox();
            this.exlGDIHeaderSourcePath = new sydaNia.MobileLib.Controls.ExLabelGDI();
            this.advListEx_Note = new sydaNia.MobileLib.RescoEx.AdvancedListEx();
            this.SepRow = new Resco.Controls.AdvancedList.RowTemplate();
            this.cell1 = new Resco.Controls.AdvancedList.Cell();
            this.textCell15 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell16 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell1 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
            this.imageCell1 = new Resco.Controls.AdvancedList.ImageCell();
            this.LabelTextRow = new Resco.Controls.AdvancedList.RowTemplate();
            this.Cell3 = new Resco.Controls.AdvancedList.Cell();
            this.textCell21 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell22 = new Resco.Controls.AdvancedList.TextCell();
            this.imageCell14 = new Resco.Controls.AdvancedList.ImageCell();
            this.ComboLabelTextRow = new Resco.Controls.AdvancedList.RowTemplate();
            this.m_content.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolbarAppTitle
            // 
            this.toolbarAppTitle.Size = new System.Drawing.Size(240, 29);
            this.toolbItem_TitleMiddle.Text = "Editor";
            // 
            // toolbarFooter
            // 
            this.toolbarFooter.Location = new System.Drawing.Point(0, 292);
            this.toolbarFooter.Size = new System.Drawing.Size(240, 28);
            this.toolbItem_FooterRight.Text = "Fertig";
            // 
            // m_content
            // 
            this.m_content.Controls.Add(this.inkBox1);
            this.m_content.Controls.Add(this.advListEx_Note);
            this.m_content.Controls.Add(this.exlGDIHeaderSourcePath);
            this.m_content.Size = new System.Drawing.Size(240, 263);
            // 
            // inkBox1
            // 
            this.inkBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.inkBox1.BackColor = System.Drawing.Color.White;
            this.inkBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.inkBox1.ForeColor = System.Drawing.Color.Black;
            this.inkBox1.GradientBackColor = new Resco.Controls.OutlookControls.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, Resco.Controls.OutlookControls.FillDirection.Horizontal);
            this.inkBox1.ImageSize = new System.Drawing.Size(236, 170);
            this.inkBox1.Location = new System.Drawing.Point(2, 90);
            this.inkBox1.Name = "inkBox1";
            this.inkBox1.PenWidth = 2;
            this.inkBox1.ScrollBarHeight = 13;
            this.inkBox1.ScrollBarWidth = 13;
            this.inkBox1.Size = new System.Drawing.Size(236, 170);
            this.inkBox1.TabIndex = 4;
            this.inkBox1.TabStop = false;
            this.inkBox1.Visible = false;
            // 
            // exlGDIHeaderSourcePath
            // 
            this.exlGDIHeaderSourcePath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.exlGDIHeaderSourcePath.Dock = System.Windows.Forms.DockStyle.Top;
            this.exlGDIHeaderSourcePath.DrawStyle = sydaNia.MobileLib.Controls.ExLabelGDI.LabelDrawStyle.Autoshort;
            this.exlGDIHeaderSourcePath.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.exlGDIHeaderSourcePath.ForeColor = System.Drawing.Color.White;
            this.exlGDIHeaderSourcePath.Location = new System.Drawing.Point(0, 0);
            this.exlGDIHeaderSourcePath.Name = "exlGDIHeaderSourcePath";
            this.exlGDIHeaderSourcePath.PartSeparator = '|';
            this.exlGDIHeaderSourcePath.PreferLastPart = true;
            this.exlGDIHeaderSourcePath.Size = new System.Drawing.Size(240, 18);
            this.exlGDIHeaderSourcePath.TabIndex = 5;
            this.exlGDIHeaderSourcePath.TabStop = false;
            // 
            // advListEx_Note
            // 
            this.advListEx_Note.BackColor = System.Drawing.Color.White;
            this.advListEx_Note.DataRows.Clear();
            this.advListEx_Note.Dock = System.Windows.Forms.DockStyle.Top;
            this.advListEx_Note.DoubleBuffered = false;
            this.advListEx_Note.GridLines = false;
            this.advListEx_Note.Location = new System.Drawing.Point(0, 18);
            this.advListEx_Note.Name = "advListEx_Note";
            this.advListEx_Note.ShowScrollbar = false;
            this.advListEx_Note.Size = new System.Drawing.Size(240, 68);
            this.advListEx_Note.TabIndex = 0;
            this.advListEx_Note.Templates.Add(this.SepRow);
            this.advListEx_Note.Templates.Add(this.LabelTextRow);
            this.advListEx_Note.Templates.Add(this.ComboLabelTextRow);
            this.advListEx_Note.ToolTipType = Resco.Controls.AdvancedList.ToolTipType.ContentTip;
            this.advListEx_Note.CellClick += new Resco.Controls.AdvancedList.CellEventHandler(this.advListEx_Note_CellClick);
            // 
            // SepRow
            // 
            this.SepRow.BackColor = System.Drawing.Color.Transparent;
            this.SepRow.Height = 5;
            this.SepRow.Name = "SepRow";
            // 
            // cell1
            // 
            this.cell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cell1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.cell1.Border = Resco.Controls.AdvancedList.BorderType.Single;
            this.cell1.DesignName = "cell1";
            this.cell1.Location = new System.Drawing.Point(2, 0);
            this.cell1.Name = "BorderFakeCell";
            this.cell1.Size = new System.Drawing.Size(236, 28);
            // 
            // textCell15
            // 
            this.textCell15.Alignment = Resco.Controls.AdvancedList.Alignment.BottomRight;
            this.textCell15.CellSource.ConstantData = "DatumZeit:";
            this.textCell15.DesignName = "textCell15";
            this.textCell15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(140)))), ((int)(((byte)(190)))));
            this.textCell15.Location = new System.Drawing.Point(3, 1);
            this.textCell15.Name = "Label";
            this.textCell15.Size = new System.Drawing.Size(32, 26);
            this.textCell15.TextFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            // 
            // textCell16
            // 
            this.textCell16.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.textCell16.CellSource.ColumnIndex = 1;
            this.textCell16.DesignName = "textCell16";
            this.textCell16.Location = new System.Drawing.Point(35, 0);
            this.textCell16.Name = "Date";
            this.textCell16.Size = new System.Drawing.Size(86, 26);
            this.textCell16.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // TextCell1
            // 
            this.TextCell1.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
            this.TextCell1.CellSource.ColumnIndex = 2;
            this.TextCell1.DesignName = "TextCell1";
            this.TextCell1.Location = new System.Drawing.Point(127, 0);
            this.TextCell1.Name = "Time";
            this.TextCell1.Size = new System.Drawing.Size(43, 26);
            this.TextCell1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell2
            // 
            this.textCell2.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleRight;
            this.textCell2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell2.CellSource.ConstantData = "Erledigt:";
            this.textCell2.DesignName = "textCell2";
            this.textCell2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(140)))), ((int)(((byte)(190)))));
            this.textCell2.Location = new System.Drawing.Point(176, 1);
            this.textCell2.Name = "Label";
            this.textCell2.Size = new System.Drawing.Size(37, 26);
            this.textCell2.TextFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            // 
            // imageCell1
            // 
            this.imageCell1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.imageCell1.CellSource.ColumnIndex = 3;
            this.imageCell1.DesignName = "imageCell1";
            this.imageCell1.Location = new System.Drawing.Point(216, 4);
            this.imageCell1.Name = "Check";
            this.imageCell1.Size = new System.Drawing.Size(20, 20);
            // 
            // LabelTextRow
            // 
            this.LabelTextRow.BackColor = System.Drawing.Color.Transparent;
            this.LabelTextRow.CellTemplates.Add(this.cell1);
            this.LabelTextRow.CellTemplates.Add(this.textCell15);
            this.LabelTextRow.CellTemplates.Add(this.textCell16);
            this.LabelTextRow.CellTemplates.Add(this.TextCell1);
            this.LabelTextRow.CellTemplates.Add(this.textCell2);
            this.LabelTextRow.CellTemplates.Add(this.imageCell1);
            this.LabelTextRow.Height = 28;
            this.LabelTextRow.Name = "LabelTextRow";
            // 
            // Cell3
            // 
            this.Cell3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Cell3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Cell3.Border = Resco.Controls.AdvancedList.BorderType.Single;
            this.Cell3.DesignName = "Cell3";
            this.Cell3.Location = new System.Drawing.Point(2, 0);
            this.Cell3.Name = "BorderFakeCell";
            this.Cell3.Size = new System.Drawing.Size(236, 28);
            // 
            // textCell21
            // 
            this.textCell21.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleRight;
            this.textCell21.CellSource.ConstantData = "Betreff:";
            this.textCell21.DesignName = "textCell21";
            this.textCell21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(140)))), ((int)(((byte)(190)))));
            this.textCell21.Location = new System.Drawing.Point(3, 0);
            this.textCell21.Name = "Label";
            this.textCell21.Size = new System.Drawing.Size(38, 26);
            this.textCell21.TextFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            // 
            // textCell22
            // 
            this.textCell22.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell22.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.textCell22.CellSource.ColumnIndex = 1;
            this.textCell22.DesignName = "textCell22";
            this.textCell22.Location = new System.Drawing.Point(43, 0);
            this.textCell22.Name = "Text";
            this.textCell22.Size = new System.Drawing.Size(194, 26);
            this.textCell22.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // imageCell14
            // 
            this.imageCell14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.imageCell14.CellSource.ConstantData = "0";
            this.imageCell14.DesignName = "imageCell14";
            this.imageCell14.ImageIndex = 0;
            this.imageCell14.Location = new System.Drawing.Point(230, 9);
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
            // frmNoteEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Caption = "Editor";
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "frmNoteEditor";
            this.RightButtonLabel = "Fertig";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmNoteEditor_Load);
            this.Closed += new System.EventHandler(this.frmNoteEditor_Closed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmNoteEditor_Closing);
            this.m_content.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
