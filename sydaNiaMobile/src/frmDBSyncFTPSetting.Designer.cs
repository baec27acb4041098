namespace sydaNia.Mobile
{
    partial class frmDBSyncFTPSetting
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.dvExDBSet = new MobileLib.Controls.DetailViewEx();
            this.Description = new Resco.Controls.DetailView.Item();
            this.Separator = new Resco.Controls.DetailView.Item();
            this.HostAddress = new Resco.Controls.DetailView.ItemTextBox();
            this.HostPort = new Resco.Controls.DetailView.ItemTextBox();
            this.Mode = new Resco.Controls.DetailView.Item();
            this.User = new Resco.Controls.DetailView.ItemTextBox();
            this.Password = new Resco.Controls.DetailView.ItemTextBox();
            this.StartDir = new Resco.Controls.DetailView.ItemTextBox();
            this.InDir = new Resco.Controls.DetailView.ItemTextBox();
            this.OutDir = new Resco.Controls.DetailView.ItemTextBox();
            this.HostMail = new Resco.Controls.DetailView.ItemTextBox();
            this.Separator2 = new Resco.Controls.DetailView.Item();
            this.m_content.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolbarAppTitle
            // 
            this.toolbarAppTitle.Size = new System.Drawing.Size(240, 29);
            // 
            // toolbItem_TitleMiddle
            // 
            this.toolbItem_TitleMiddle.Text = "FTP-Einstellungen";
            // 
            // toolbarFooter
            // 
            this.toolbarFooter.Location = new System.Drawing.Point(0, 292);
            this.toolbarFooter.Size = new System.Drawing.Size(240, 28);
            // 
            // toolbItem_FooterLeft
            // 
            this.toolbItem_FooterLeft.Text = "Übernehmen";
            // 
            // toolbItem_FooterRight
            // 
            this.toolbItem_FooterRight.Text = "Abbrechen";
            // 
            // m_content
            // 
            this.m_content.Controls.Add(this.dvExDBSet);
            this.m_content.Size = new System.Drawing.Size(240, 263);
            // 
            // dvExDBSet
            // 
            this.dvExDBSet.BackColor = System.Drawing.SystemColors.Window;
            this.dvExDBSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dvExDBSet.IsDirty = false;
            this.dvExDBSet.Items.Add(this.Description);
            this.dvExDBSet.Items.Add(this.Separator);
            this.dvExDBSet.Items.Add(this.HostAddress);
            this.dvExDBSet.Items.Add(this.HostPort);
            this.dvExDBSet.Items.Add(this.Mode);
            this.dvExDBSet.Items.Add(this.User);
            this.dvExDBSet.Items.Add(this.Password);
            this.dvExDBSet.Items.Add(this.StartDir);
            this.dvExDBSet.Items.Add(this.InDir);
            this.dvExDBSet.Items.Add(this.OutDir);
            this.dvExDBSet.Items.Add(this.HostMail);
            this.dvExDBSet.Items.Add(this.Separator2);
            this.dvExDBSet.KeyNavigation = true;
            this.dvExDBSet.LabelWidth = 65;
            this.dvExDBSet.Location = new System.Drawing.Point(0, 0);
            this.dvExDBSet.Name = "dvExDBSet";
            this.dvExDBSet.PagingStyle = (Resco.Controls.DetailView.RescoPageStyle)2;
            this.dvExDBSet.SeparatorWidth = 2;
            this.dvExDBSet.Size = new System.Drawing.Size(240, 263);
            this.dvExDBSet.TabIndex = 0;
            this.dvExDBSet.TabStop = false;
            this.dvExDBSet.TouchScrolling = true;
            // 
            // Description
            // 
            this.Description.AutoHeight = true;
            this.Description.Height = 19;
            this.Description.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.Description.LabelBackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.Description.LabelWidth = 0;
            this.Description.Name = "Description";
            this.Description.Text = "<Neue DB>";
            this.Description.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Description.TextBackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.Description.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.Description.TextForeColor = System.Drawing.Color.White;
            // 
            // Separator
            // 
            this.Separator.Enabled = false;
            this.Separator.Height = 4;
            this.Separator.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.Separator.Name = "Separator";
            // 
            // HostAddress
            // 
            this.HostAddress.Height = 18;
            this.HostAddress.Label = "FTP-Server";
            this.HostAddress.LabelForeColor = System.Drawing.Color.DimGray;
            this.HostAddress.Name = "HostAddress";
            // 
            // HostPort
            // 
            this.HostPort.Height = 18;
            this.HostPort.Label = "FTP-Port";
            this.HostPort.LabelForeColor = System.Drawing.Color.DimGray;
            this.HostPort.MaxLength = 5;
            this.HostPort.Name = "HostPort";
            // 
            // Mode
            // 
            this.Mode.Height = 18;
            this.Mode.Label = "Verbindung";
            this.Mode.LabelForeColor = System.Drawing.Color.DimGray;
            this.Mode.Name = "Mode";
            // 
            // User
            // 
            this.User.Height = 18;
            this.User.Label = "Benutzer-ID";
            this.User.LabelForeColor = System.Drawing.Color.DimGray;
            this.User.Name = "User";
            // 
            // Password
            // 
            this.Password.Height = 18;
            this.Password.Label = "Passwort";
            this.Password.LabelForeColor = System.Drawing.Color.DimGray;
            this.Password.Name = "Password";
            this.Password.PasswordChar = '*';
            // 
            // StartDir
            // 
            this.StartDir.Height = 18;
            this.StartDir.Label = "Verzeichnis";
            this.StartDir.LabelForeColor = System.Drawing.Color.DimGray;
            this.StartDir.Name = "StartDir";
            // 
            // InDir
            // 
            this.InDir.Height = 18;
            this.InDir.Label = "Input Verz.";
            this.InDir.LabelForeColor = System.Drawing.Color.DimGray;
            this.InDir.Name = "InDir";
            // 
            // OutDir
            // 
            this.OutDir.Height = 18;
            this.OutDir.Label = "Output Verz.";
            this.OutDir.LabelForeColor = System.Drawing.Color.DimGray;
            this.OutDir.Name = "OutDir";
            // 
            // HostMail
            // 
            this.HostMail.Height = 18;
            this.HostMail.Label = "Host eMail";
            this.HostMail.LabelForeColor = System.Drawing.Color.DimGray;
            this.HostMail.Name = "HostMail";
            // 
            // Separator2
            // 
            this.Separator2.Enabled = false;
            this.Separator2.Height = 10;
            this.Separator2.ItemBorder = Resco.Controls.DetailView.ItemBorder.None;
            this.Separator2.Name = "Separator2";
            // 
            // frmDBSyncFTPSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.Caption = "FTP-Einstellungen";
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.LeftButtonLabel = "Übernehmen";
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "frmDBSyncFTPSetting";
            this.RightButtonLabel = "Abbrechen";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmDBSyncSetting_Load);
            this.m_content.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MobileLib.Controls.DetailViewEx dvExDBSet;
        private Resco.Controls.DetailView.ItemTextBox HostEMail;
        private Resco.Controls.DetailView.Item Description;
        private Resco.Controls.DetailView.Item Separator;
        private Resco.Controls.DetailView.ItemTextBox HostAddress;
        private Resco.Controls.DetailView.ItemTextBox HostPort;
        private Resco.Controls.DetailView.Item Mode;
        private Resco.Controls.DetailView.ItemTextBox User;
        private Resco.Controls.DetailView.ItemTextBox Password;
        private Resco.Controls.DetailView.ItemTextBox StartDir;
        private Resco.Controls.DetailView.ItemTextBox InDir;
        private Resco.Controls.DetailView.ItemTextBox OutDir;
        private Resco.Controls.DetailView.ItemTextBox HostMail;
        private Resco.Controls.DetailView.Item Separator2;
    }
}
