using System;
using System.Windows.Forms;

using sydaNia.MobileLib;
using sydaNia.MobileLib.Controls;

namespace sydaNia.Mobile
{
  /// <summary>
  /// Data sync with the PC application (frmMain.ShowDBSyncForm).
  /// </summary>
  public partial class frmDBSync : BaseForm
  {
    public DBSyncOptions DBSyncOption { get; set; }
    /// <summary>
    /// A package of the device's changes went to the host.
    /// </summary>
    public bool DataSent { get; private set; }
    /// <summary>
    /// Data from the host was taken over.
    /// </summary>
    public bool DataUpdated { get; private set; }

    public frmDBSync()
    {
      InitializeComponent();
    }

    protected override void OnFooterButton( FooterButton button )
    {
      if ( button == FooterButton.Right )
      {
        this.DialogResult = DialogResult.Cancel;
      }
    }

    #region designer created code

    private void InitializeComponent()
    {
      this.m_content.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolbarAppTitle
      // 
      this.toolbarAppTitle.Size = new System.Drawing.Size(240, 29);
      this.toolbItem_TitleMiddle.Text = "Synchronisation";
      // 
      // toolbarFooter
      // 
      this.toolbarFooter.Location = new System.Drawing.Point(0, 292);
      this.toolbarFooter.Size = new System.Drawing.Size(240, 28);
      this.toolbItem_FooterRight.Text = "Schließen";
      // 
      // m_content
      // 
      this.m_content.Size = new System.Drawing.Size(240, 263);
      // 
      // frmDBSync
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Caption = "Synchronisation";
      this.ClientSize = new System.Drawing.Size(240, 320);
      this.Location = new System.Drawing.Point(0, 0);
      this.Name = "frmDBSync";
      this.RightButtonLabel = "Schließen";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.m_content.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
