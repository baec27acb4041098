/*
 * Shows an about screen. On load, the four labels are filled from App's product name and version,
 * the company name, and the device ID with the App.PRP_System date. Only the right footer button
 * closes it, with OK.
 */
using System;
using System.Windows.Forms;

using sydaNia.MobileLib;
using sydaNia.MobileLib.Controls;

namespace sydaNia.Mobile
{
  /// <summary>
  /// "Info über": product, version, maker, device ID and the date the trial period began.
  /// </summary>
  public partial class frmAbout : BaseForm
  {
    private System.Windows.Forms.Label lProduct;
    private System.Windows.Forms.Label lVersion;
    private System.Windows.Forms.Label lCompany;
    private System.Windows.Forms.Label lDevice;

    public frmAbout()
    {
      InitializeComponent();
    }

    private void frmAbout_Load( object sender, EventArgs e )
    {
      lProduct.Text = App.ProductName;
      lVersion.Text = "Version " + App.ProductVersion;
      lCompany.Text = InTheHand.Windows.Forms.ApplicationHelper.CompanyName;
      // {1:d} prints App.PRP_System in the current culture's short date format, and the \r\n puts
      // it on a second line of lDevice.
      lDevice.Text = string.Format( "Geräte-ID: {0}\r\nTestzeitraum seit: {1:d}", App.Instance.PDA_ID, App.PRP_System );
    }

    protected override void OnFooterButton( FooterButton button )
    {
      if ( button == FooterButton.Right )
      {
        // The left footer button is ignored, so OK is the only way this screen returns.
        this.DialogResult = DialogResult.OK;
      }
    }

    #region designer created code

    private void InitializeComponent()
    {
      this.lProduct = new System.Windows.Forms.Label();
      this.lVersion = new System.Windows.Forms.Label();
      this.lCompany = new System.Windows.Forms.Label();
      this.lDevice = new System.Windows.Forms.Label();
      this.m_content.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolbarAppTitle
      // 
      this.toolbarAppTitle.Size = new System.Drawing.Size(240, 29);
      this.toolbItem_TitleMiddle.Text = "Info";
      // 
      // toolbarFooter
      // 
      this.toolbarFooter.Location = new System.Drawing.Point(0, 292);
      this.toolbarFooter.Size = new System.Drawing.Size(240, 28);
      this.toolbItem_FooterRight.Text = "OK";
      // 
      // m_content
      // 
      this.m_content.Controls.Add(this.lDevice);
      this.m_content.Controls.Add(this.lCompany);
      this.m_content.Controls.Add(this.lVersion);
      this.m_content.Controls.Add(this.lProduct);
      this.m_content.Size = new System.Drawing.Size(240, 263);
      // 
      // lProduct
      // 
      this.lProduct.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
      this.lProduct.Location = new System.Drawing.Point(8, 24);
      this.lProduct.Name = "lProduct";
      this.lProduct.Size = new System.Drawing.Size(224, 24);
      this.lProduct.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // lVersion
      // 
      this.lVersion.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
      this.lVersion.Location = new System.Drawing.Point(8, 52);
      this.lVersion.Name = "lVersion";
      this.lVersion.Size = new System.Drawing.Size(224, 18);
      this.lVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // lCompany
      // 
      this.lCompany.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
      this.lCompany.Location = new System.Drawing.Point(8, 76);
      this.lCompany.Name = "lCompany";
      this.lCompany.Size = new System.Drawing.Size(224, 18);
      this.lCompany.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // lDevice
      // 
      this.lDevice.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.lDevice.Location = new System.Drawing.Point(8, 120);
      this.lDevice.Name = "lDevice";
      this.lDevice.Size = new System.Drawing.Size(224, 36);
      this.lDevice.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // frmAbout
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Caption = "Info";
      this.ClientSize = new System.Drawing.Size(240, 320);
      this.Location = new System.Drawing.Point(0, 0);
      this.Name = "frmAbout";
      this.RightButtonLabel = "OK";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Load += new System.EventHandler(this.frmAbout_Load);
      this.m_content.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
