using System;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.WindowsCE.Forms;

using Resco.Controls.AdvancedList;
using Resco.Controls.OutlookControls;

using sydaNia.MobileLib;
using sydaNia.MobileLib.Controls;
using sydaNia.MobileLib.RescoEx;

namespace sydaNia.Mobile
{
  public partial class frmTextEdit : BaseForm
  {
    private System.ComponentModel.IContainer components;
    private sydaNia.MobileLib.Controls.ExLabelGDI exlGDIHeader;
    private sydaNia.MobileLib.Controls.ExTextBox tbEdit;

    #region designer created code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.exlGDIHeader = new sydaNia.MobileLib.Controls.ExLabelGDI();
      this.tbEdit = new sydaNia.MobileLib.Controls.ExTextBox();
      this.m_content.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolbarAppTitle
      // 
      this.toolbarAppTitle.Size = new System.Drawing.Size(240, 29);
      this.toolbItem_TitleMiddle.Text = "Notiz";
      // 
      // toolbarFooter
      // 
      this.toolbarFooter.Location = new System.Drawing.Point(0, 292);
      this.toolbarFooter.Size = new System.Drawing.Size(240, 28);
      this.toolbItem_FooterRight.Text = "Fertig";
      // 
      // m_content
      // 
      this.m_content.Controls.Add(this.tbEdit);
      this.m_content.Controls.Add(this.exlGDIHeader);
      this.m_content.Size = new System.Drawing.Size(240, 263);
      // 
      // exlGDIHeader
      // 
      this.exlGDIHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
      this.exlGDIHeader.Dock = System.Windows.Forms.DockStyle.Top;
      this.exlGDIHeader.DrawStyle = ExLabelGDI.LabelDrawStyle.Normal;
      this.exlGDIHeader.ForeColor = System.Drawing.Color.White;
      this.exlGDIHeader.Location = new System.Drawing.Point(0, 0);
      this.exlGDIHeader.Name = "exlGDIHeader";
      this.exlGDIHeader.PaddingLeft = 6;
      this.exlGDIHeader.PaddingRight = 4;
      this.exlGDIHeader.Size = new System.Drawing.Size(240, 18);
      this.exlGDIHeader.TabIndex = 1;
      // 
      // tbEdit
      // 
      this.tbEdit.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tbEdit.Location = new System.Drawing.Point(0, 18);
      this.tbEdit.Multiline = true;
      this.tbEdit.Name = "tbEdit";
      this.tbEdit.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.tbEdit.Size = new System.Drawing.Size(240, 245);
      this.tbEdit.TabIndex = 2;
      this.tbEdit.TextChanged += new System.EventHandler( this.tbEdit_TextChanged );
      // 
      // frmTextEdit
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Caption = "Notiz";
      this.ClientSize = new System.Drawing.Size(240, 320);
      this.Location = new System.Drawing.Point(0, 0);
      this.Name = "frmTextEdit";
      this.RightButtonLabel = "Fertig";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Load += new System.EventHandler(this.frmTextEdit_Load);
      this.Closing += new System.ComponentModel.CancelEventHandler(this.frmTextEdit_Closing);
      this.m_content.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
