namespace sydaNia.MobileLib.Controls
{
  partial class LoadPanel
  {
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    public System.Windows.Forms.Label lInfo;
    private System.Windows.Forms.Label lWait;
    private System.Windows.Forms.Button btnCancel;
    public Resco.Controls.ProgressBar.ProgressBar pbLoad;

    /// <summary> 
    /// Verwendete Ressourcen. Alle zu entsorgenden Ressourcen säubern.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    private void InitializeComponent()
    {
      this.lInfo = new System.Windows.Forms.Label();
      this.lWait = new System.Windows.Forms.Label();
      this.btnCancel = new System.Windows.Forms.Button();
      this.pbLoad = new Resco.Controls.ProgressBar.ProgressBar();
      this.SuspendLayout();
      // 
      // lInfo
      // 
      this.lInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lInfo.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.lInfo.Location = new System.Drawing.Point(4, 3);
      this.lInfo.Name = "lInfo";
      this.lInfo.Size = new System.Drawing.Size(207, 16);
      this.lInfo.Text = "label1";
      // 
      // lWait
      // 
      this.lWait.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lWait.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
      this.lWait.Location = new System.Drawing.Point(4, 41);
      this.lWait.Name = "lWait";
      this.lWait.Size = new System.Drawing.Size(207, 10);
      this.lWait.Text = "Bitte warten...";
      this.lWait.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.Location = new System.Drawing.Point(55, 56);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(96, 20);
      this.btnCancel.TabIndex = 3;
      this.btnCancel.Text = "Abbrechen";
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // pbLoad
      // 
      this.pbLoad.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.pbLoad.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.pbLoad.BackgroundGradientColor = new Resco.Controls.ProgressBar.GradientColor(System.Drawing.Color.WhiteSmoke, System.Drawing.Color.Gainsboro, System.Drawing.Color.Silver, System.Drawing.Color.Gray, 40, 50, Resco.Controls.ProgressBar.FillDirection.ToDown);
      this.pbLoad.BarColor = System.Drawing.SystemColors.GrayText;
      this.pbLoad.BarGradientColor = new Resco.Controls.ProgressBar.GradientColor(System.Drawing.Color.Bisque, System.Drawing.Color.PeachPuff, System.Drawing.Color.Orange, System.Drawing.Color.DarkOrange, 40, 50, Resco.Controls.ProgressBar.FillDirection.ToDown);
      this.pbLoad.BarStyle = Resco.Controls.ProgressBar.ProgressBarBarStyle.Shine;
      this.pbLoad.BorderStyle = Resco.Controls.ProgressBar.ProgressBarBorderStyle.Bordered3D;
      this.pbLoad.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.pbLoad.Location = new System.Drawing.Point(4, 22);
      this.pbLoad.Name = "pbLoad";
      this.pbLoad.ShowText = true;
      this.pbLoad.Size = new System.Drawing.Size(207, 18);
      this.pbLoad.TabIndex = 7;
      this.pbLoad.Text = "0%";
      // 
      // LoadPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.pbLoad);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.lWait);
      this.Controls.Add(this.lInfo);
      this.Name = "LoadPanel";
      this.Size = new System.Drawing.Size(215, 78);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.LoadPanel_Paint);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
