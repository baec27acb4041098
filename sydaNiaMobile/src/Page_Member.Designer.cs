namespace sydaNia.Mobile
{
    partial class Page_Member
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
            
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.advListEx_Member = new sydaNia.MobileLib.RescoEx.AdvancedListEx();
            this.toolpMember = new System.Windows.Forms.Panel();
            this.exibtnAddMember = new sydaNia.MobileLib.Controls.ExImageButton();
            this.ImageCell1 = new Resco.Controls.AdvancedList.ImageCell();
            this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell3 = new Resco.Controls.AdvancedList.TextCell();
            this.ImageCell5 = new Resco.Controls.AdvancedList.ImageCell();
            this.Preview = new Resco.Controls.AdvancedList.RowTemplate();
            this.ImageCell2 = new Resco.Controls.AdvancedList.ImageCell();
            this.textCell4 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell5 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell6 = new Resco.Controls.AdvancedList.TextCell();
            this.ImageCell6 = new Resco.Controls.AdvancedList.ImageCell();
            this.Selected = new Resco.Controls.AdvancedList.RowTemplate();
            this.ImageCell3 = new Resco.Controls.AdvancedList.ImageCell();
            this.TextCell7 = new Resco.Controls.AdvancedList.TextCell();
            this.TextCell8 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell9 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell10 = new Resco.Controls.AdvancedList.TextCell();
            this.ImageCell7 = new Resco.Controls.AdvancedList.ImageCell();
            this.PreviewWContact = new Resco.Controls.AdvancedList.RowTemplate();
            this.ImageCell4 = new Resco.Controls.AdvancedList.ImageCell();
            this.textCell11 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell12 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell13 = new Resco.Controls.AdvancedList.TextCell();
            this.textCell14 = new Resco.Controls.AdvancedList.TextCell();
            this.ImageCell8 = new Resco.Controls.AdvancedList.ImageCell();
            this.SelectedWContact = new Resco.Controls.AdvancedList.RowTemplate();
            this.toolpMember.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnAddMember)).BeginInit();
            this.SuspendLayout();
            // 
            // advListEx_Member
            // 
            this.advListEx_Member.DataRows.Clear();
            this.advListEx_Member.DelayLoad = true;
            this.advListEx_Member.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advListEx_Member.DoubleBuffered = false;
            this.advListEx_Member.KeyNavigation = true;
            this.advListEx_Member.Location = new System.Drawing.Point(0, 0);
            this.advListEx_Member.Name = "advListEx_Member";
            this.advListEx_Member.ScrollbarWidth = 5;
            this.advListEx_Member.SelectedTemplateIndex = 1;
            this.advListEx_Member.ShowScrollbar = false;
            this.advListEx_Member.Size = new System.Drawing.Size(240, 207);
            this.advListEx_Member.TabIndex = 0;
            this.advListEx_Member.TemplateIndex = 3;
            this.advListEx_Member.Templates.Add(this.Preview);
            this.advListEx_Member.Templates.Add(this.Selected);
            this.advListEx_Member.Templates.Add(this.PreviewWContact);
            this.advListEx_Member.Templates.Add(this.SelectedWContact);
            this.advListEx_Member.ToolTipType = Resco.Controls.AdvancedList.ToolTipType.MemoText;
            this.advListEx_Member.TouchScrolling = true;
            this.advListEx_Member.MouseUp += new System.Windows.Forms.MouseEventHandler(this.advListEx_Member_MouseUp);
            this.advListEx_Member.RowSelect += new Resco.Controls.AdvancedList.RowEventHandler(this.advListEx_Member_RowSelect);
            this.advListEx_Member.MouseDown += new System.Windows.Forms.MouseEventHandler(this.advListEx_Member_MouseDown);
            this.advListEx_Member.CellClick += new Resco.Controls.AdvancedList.CellEventHandler(this.advListEx_Member_CellClick);
            // 
            // toolpMember
            // 
            this.toolpMember.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.toolpMember.Controls.Add(this.exibtnAddMember);
            this.toolpMember.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolpMember.Location = new System.Drawing.Point(0, 207);
            this.toolpMember.Name = "toolpMember";
            this.toolpMember.Size = new System.Drawing.Size(240, 30);
            // 
            // exibtnAddMember
            // 
            this.exibtnAddMember.HandleImageDispose = false;
            this.exibtnAddMember.Location = new System.Drawing.Point(105, 1);
            this.exibtnAddMember.Name = "exibtnAddMember";
            this.exibtnAddMember.Size = new System.Drawing.Size(26, 26);
            this.exibtnAddMember.TabIndex = 1;
            this.exibtnAddMember.Click += new System.EventHandler(this.exibtnAddMember_Click);
            // 
            // ImageCell1
            // 
            this.ImageCell1.Alignment = Resco.Controls.AdvancedList.Alignment.TopLeft;
            this.ImageCell1.CellSource.ColumnIndex = 1;
            this.ImageCell1.DesignName = "ImageCell1";
            this.ImageCell1.Location = new System.Drawing.Point(0, 0);
            this.ImageCell1.Name = "Check";
            this.ImageCell1.Size = new System.Drawing.Size(36, 44);
            // 
            // textCell1
            // 
            this.textCell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell1.CellSource.ColumnIndex = 2;
            this.textCell1.DesignName = "textCell1";
            this.textCell1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.textCell1.Location = new System.Drawing.Point(36, 0);
            this.textCell1.Name = "Company";
            this.textCell1.Size = new System.Drawing.Size(190, 14);
            // 
            // textCell2
            // 
            this.textCell2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell2.CellSource.ColumnIndex = 3;
            this.textCell2.DesignName = "textCell2";
            this.textCell2.Location = new System.Drawing.Point(36, 14);
            this.textCell2.Name = "Name";
            this.textCell2.Size = new System.Drawing.Size(190, 16);
            this.textCell2.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell3
            // 
            this.textCell3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell3.CellSource.ColumnIndex = 4;
            this.textCell3.DesignName = "textCell3";
            this.textCell3.ForeColor = System.Drawing.Color.Green;
            this.textCell3.Location = new System.Drawing.Point(36, 30);
            this.textCell3.Name = "Function";
            this.textCell3.Size = new System.Drawing.Size(190, 14);
            // 
            // ImageCell5
            // 
            this.ImageCell5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImageCell5.CellSource.ConstantData = "0";
            this.ImageCell5.DesignName = "ImageCell5";
            this.ImageCell5.ImageIndex = 0;
            this.ImageCell5.Location = new System.Drawing.Point(228, 17);
            this.ImageCell5.Name = "ArrowImg";
            this.ImageCell5.Size = new System.Drawing.Size(6, 10);
            // 
            // Preview
            // 
            this.Preview.CellTemplates.Add(this.ImageCell1);
            this.Preview.CellTemplates.Add(this.textCell1);
            this.Preview.CellTemplates.Add(this.textCell2);
            this.Preview.CellTemplates.Add(this.textCell3);
            this.Preview.CellTemplates.Add(this.ImageCell5);
            this.Preview.Height = 44;
            this.Preview.Name = "Preview";
            // 
            // ImageCell2
            // 
            this.ImageCell2.Alignment = Resco.Controls.AdvancedList.Alignment.TopLeft;
            this.ImageCell2.AutoTransparent = true;
            this.ImageCell2.CellSource.ColumnIndex = 1;
            this.ImageCell2.DesignName = "ImageCell2";
            this.ImageCell2.Location = new System.Drawing.Point(0, 0);
            this.ImageCell2.Name = "Check";
            this.ImageCell2.Size = new System.Drawing.Size(36, 44);
            // 
            // textCell4
            // 
            this.textCell4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell4.CellSource.ColumnIndex = 2;
            this.textCell4.DesignName = "textCell4";
            this.textCell4.Location = new System.Drawing.Point(36, 0);
            this.textCell4.Name = "Company";
            this.textCell4.Size = new System.Drawing.Size(190, 14);
            this.textCell4.TextFont = new System.Drawing.Font("Tahoma", 8.25F);
            // 
            // textCell5
            // 
            this.textCell5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell5.CellSource.ColumnIndex = 3;
            this.textCell5.DesignName = "textCell5";
            this.textCell5.Location = new System.Drawing.Point(36, 14);
            this.textCell5.Name = "Name";
            this.textCell5.Size = new System.Drawing.Size(190, 16);
            this.textCell5.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell6
            // 
            this.textCell6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell6.CellSource.ColumnIndex = 4;
            this.textCell6.DesignName = "textCell6";
            this.textCell6.ForeColor = System.Drawing.Color.Green;
            this.textCell6.Location = new System.Drawing.Point(36, 30);
            this.textCell6.Name = "Function";
            this.textCell6.Size = new System.Drawing.Size(190, 14);
            // 
            // ImageCell6
            // 
            this.ImageCell6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImageCell6.AutoTransparent = true;
            this.ImageCell6.CellSource.ConstantData = "1";
            this.ImageCell6.DesignName = "ImageCell6";
            this.ImageCell6.ImageIndex = 1;
            this.ImageCell6.Location = new System.Drawing.Point(228, 17);
            this.ImageCell6.Name = "ArrowImg";
            this.ImageCell6.Size = new System.Drawing.Size(6, 10);
            // 
            // Selected
            // 
            this.Selected.BackColor = System.Drawing.Color.Lavender;
            this.Selected.CellTemplates.Add(this.ImageCell2);
            this.Selected.CellTemplates.Add(this.textCell4);
            this.Selected.CellTemplates.Add(this.textCell5);
            this.Selected.CellTemplates.Add(this.textCell6);
            this.Selected.CellTemplates.Add(this.ImageCell6);
            this.Selected.Height = 44;
            this.Selected.Name = "Selected";
            // 
            // ImageCell3
            // 
            this.ImageCell3.Alignment = Resco.Controls.AdvancedList.Alignment.TopLeft;
            this.ImageCell3.CellSource.ColumnIndex = 1;
            this.ImageCell3.DesignName = "ImageCell3";
            this.ImageCell3.Location = new System.Drawing.Point(0, 0);
            this.ImageCell3.Name = "Check";
            this.ImageCell3.Size = new System.Drawing.Size(36, 58);
            // 
            // TextCell7
            // 
            this.TextCell7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell7.CellSource.ColumnIndex = 2;
            this.TextCell7.DesignName = "TextCell7";
            this.TextCell7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.TextCell7.Location = new System.Drawing.Point(36, 0);
            this.TextCell7.Name = "Company";
            this.TextCell7.Size = new System.Drawing.Size(190, 14);
            // 
            // TextCell8
            // 
            this.TextCell8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TextCell8.CellSource.ColumnIndex = 3;
            this.TextCell8.DesignName = "TextCell8";
            this.TextCell8.Location = new System.Drawing.Point(36, 14);
            this.TextCell8.Name = "Name";
            this.TextCell8.Size = new System.Drawing.Size(190, 16);
            this.TextCell8.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell9
            // 
            this.textCell9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell9.CellSource.ColumnIndex = 5;
            this.textCell9.DesignName = "textCell9";
            this.textCell9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.textCell9.Location = new System.Drawing.Point(36, 30);
            this.textCell9.Name = "Contact";
            this.textCell9.Size = new System.Drawing.Size(190, 14);
            // 
            // textCell10
            // 
            this.textCell10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell10.CellSource.ColumnIndex = 4;
            this.textCell10.DesignName = "textCell10";
            this.textCell10.ForeColor = System.Drawing.Color.Green;
            this.textCell10.Location = new System.Drawing.Point(36, 44);
            this.textCell10.Name = "Function";
            this.textCell10.Size = new System.Drawing.Size(190, 14);
            // 
            // ImageCell7
            // 
            this.ImageCell7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImageCell7.CellSource.ConstantData = "0";
            this.ImageCell7.DesignName = "ImageCell7";
            this.ImageCell7.ImageIndex = 0;
            this.ImageCell7.Location = new System.Drawing.Point(228, 24);
            this.ImageCell7.Name = "ArrowImg";
            this.ImageCell7.Size = new System.Drawing.Size(6, 10);
            // 
            // PreviewWContact
            // 
            this.PreviewWContact.CellTemplates.Add(this.ImageCell3);
            this.PreviewWContact.CellTemplates.Add(this.TextCell7);
            this.PreviewWContact.CellTemplates.Add(this.TextCell8);
            this.PreviewWContact.CellTemplates.Add(this.textCell9);
            this.PreviewWContact.CellTemplates.Add(this.textCell10);
            this.PreviewWContact.CellTemplates.Add(this.ImageCell7);
            this.PreviewWContact.Height = 58;
            this.PreviewWContact.Name = "PreviewWContact";
            // 
            // ImageCell4
            // 
            this.ImageCell4.Alignment = Resco.Controls.AdvancedList.Alignment.TopLeft;
            this.ImageCell4.CellSource.ColumnIndex = 1;
            this.ImageCell4.DesignName = "ImageCell4";
            this.ImageCell4.Location = new System.Drawing.Point(0, 0);
            this.ImageCell4.Name = "Check";
            this.ImageCell4.Size = new System.Drawing.Size(36, 58);
            // 
            // textCell11
            // 
            this.textCell11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell11.CellSource.ColumnIndex = 2;
            this.textCell11.DesignName = "textCell11";
            this.textCell11.Location = new System.Drawing.Point(36, 0);
            this.textCell11.Name = "Company";
            this.textCell11.Size = new System.Drawing.Size(190, 14);
            // 
            // textCell12
            // 
            this.textCell12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell12.CellSource.ColumnIndex = 3;
            this.textCell12.DesignName = "textCell12";
            this.textCell12.Location = new System.Drawing.Point(36, 14);
            this.textCell12.Name = "Name";
            this.textCell12.Size = new System.Drawing.Size(190, 16);
            this.textCell12.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // textCell13
            // 
            this.textCell13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell13.CellSource.ColumnIndex = 5;
            this.textCell13.DesignName = "textCell13";
            this.textCell13.Location = new System.Drawing.Point(36, 30);
            this.textCell13.Name = "Contact";
            this.textCell13.Size = new System.Drawing.Size(190, 14);
            // 
            // textCell14
            // 
            this.textCell14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell14.CellSource.ColumnIndex = 4;
            this.textCell14.DesignName = "textCell14";
            this.textCell14.ForeColor = System.Drawing.Color.Green;
            this.textCell14.Location = new System.Drawing.Point(36, 44);
            this.textCell14.Name = "Function";
            this.textCell14.Size = new System.Drawing.Size(190, 14);
            // 
            // ImageCell8
            // 
            this.ImageCell8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ImageCell8.AutoTransparent = true;
            this.ImageCell8.CellSource.ConstantData = "1";
            this.ImageCell8.DesignName = "ImageCell8";
            this.ImageCell8.ImageIndex = 1;
            this.ImageCell8.Location = new System.Drawing.Point(228, 24);
            this.ImageCell8.Name = "ArrowImg";
            this.ImageCell8.Size = new System.Drawing.Size(6, 10);
            // 
            // SelectedWContact
            // 
            this.SelectedWContact.BackColor = System.Drawing.Color.Lavender;
            this.SelectedWContact.CellTemplates.Add(this.ImageCell4);
            this.SelectedWContact.CellTemplates.Add(this.textCell11);
            this.SelectedWContact.CellTemplates.Add(this.textCell12);
            this.SelectedWContact.CellTemplates.Add(this.textCell13);
            this.SelectedWContact.CellTemplates.Add(this.textCell14);
            this.SelectedWContact.CellTemplates.Add(this.ImageCell8);
            this.SelectedWContact.Height = 58;
            this.SelectedWContact.Name = "SelectedWContact";
            // 
            // Page_Member
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.advListEx_Member);
            this.Controls.Add(this.toolpMember);
            this.Name = "Page_Member";
            this.Size = new System.Drawing.Size(240, 237);
            this.toolpMember.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exibtnAddMember)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MobileLib.RescoEx.AdvancedListEx advListEx_Member;
        private MobileLib.Controls.ExImageButton exibtnAddMember;
        private System.Windows.Forms.Panel toolpMember;
        private Resco.Controls.AdvancedList.RowTemplate Preview;
        private Resco.Controls.AdvancedList.ImageCell ImageCell1;
        private Resco.Controls.AdvancedList.TextCell textCell1;
        private Resco.Controls.AdvancedList.TextCell textCell2;
        private Resco.Controls.AdvancedList.TextCell textCell3;
        private Resco.Controls.AdvancedList.ImageCell ImageCell5;
        private Resco.Controls.AdvancedList.RowTemplate Selected;
        private Resco.Controls.AdvancedList.ImageCell ImageCell2;
        private Resco.Controls.AdvancedList.TextCell textCell4;
        private Resco.Controls.AdvancedList.TextCell textCell5;
        private Resco.Controls.AdvancedList.TextCell textCell6;
        private Resco.Controls.AdvancedList.ImageCell ImageCell6;
        private Resco.Controls.AdvancedList.RowTemplate PreviewWContact;
        private Resco.Controls.AdvancedList.ImageCell ImageCell3;
        private Resco.Controls.AdvancedList.TextCell TextCell7;
        private Resco.Controls.AdvancedList.TextCell TextCell8;
        private Resco.Controls.AdvancedList.TextCell textCell9;
        private Resco.Controls.AdvancedList.TextCell textCell10;
        private Resco.Controls.AdvancedList.ImageCell ImageCell7;
        private Resco.Controls.AdvancedList.RowTemplate SelectedWContact;
        private Resco.Controls.AdvancedList.ImageCell ImageCell4;
        private Resco.Controls.AdvancedList.TextCell textCell11;
        private Resco.Controls.AdvancedList.TextCell textCell12;
        private Resco.Controls.AdvancedList.TextCell textCell13;
        private Resco.Controls.AdvancedList.TextCell textCell14;
        private Resco.Controls.AdvancedList.ImageCell ImageCell8;
    }
}
