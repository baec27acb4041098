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
  public partial class frmTextInfo : BaseForm
  {
    private System.ComponentModel.IContainer components;
    private sydaNia.MobileLib.Controls.ExLabelGDI exlGDIHeader;
    private sydaNia.MobileLib.RescoEx.AdvancedListEx advListEx_Text;
    private Resco.Controls.AdvancedList.RowTemplate SepRow;
    private Resco.Controls.AdvancedList.RowTemplate MultiLineTextRow;
    private Resco.Controls.AdvancedList.TextCell textCell10;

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
      this.advListEx_Text = new sydaNia.MobileLib.RescoEx.AdvancedListEx();
      this.SepRow = new Resco.Controls.AdvancedList.RowTemplate();
      this.MultiLineTextRow = new Resco.Controls.AdvancedList.RowTemplate();
      this.textCell10 = new Resco.Controls.AdvancedList.TextCell();
      this.m_content.SuspendLayout();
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
      this.toolbItem_FooterRight.Text = "Schließen";
      // 
      // m_content
      // 
      this.m_content.Controls.Add(this.advListEx_Text);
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
      // advListEx_Text
      // 
      this.advListEx_Text.BackColor = System.Drawing.SystemColors.Window;
      this.advListEx_Text.DataRows.Clear();
      this.advListEx_Text.Dock = System.Windows.Forms.DockStyle.Fill;
      this.advListEx_Text.DoubleBuffered = false;
      this.advListEx_Text.GridLines = false;
      this.advListEx_Text.Location = new System.Drawing.Point(0, 18);
      this.advListEx_Text.Name = "advListEx_Text";
      this.advListEx_Text.ScrollbarWidth = 5;
      this.advListEx_Text.SelectedTemplateIndex = 2;
      this.advListEx_Text.SelectionMode = Resco.Controls.AdvancedList.SelectionMode.FullRowSelect;
      this.advListEx_Text.ShowScrollbar = false;
      this.advListEx_Text.Size = new System.Drawing.Size(240, 245);
      this.advListEx_Text.TabIndex = 2;
      this.advListEx_Text.TemplateIndex = 3;
      this.advListEx_Text.Templates.Add(this.SepRow);
      this.advListEx_Text.Templates.Add(this.MultiLineTextRow);
      this.advListEx_Text.ToolTipAllCell = true;
      this.advListEx_Text.ToolTipType = Resco.Controls.AdvancedList.ToolTipType.FirstRow;
      this.advListEx_Text.TouchScrolling = true;
      // 
      // SepRow
      // 
      this.SepRow.BackColor = System.Drawing.Color.Transparent;
      this.SepRow.Height = 10;
      this.SepRow.Name = "SepRow";
      // 
      // MultiLineTextRow
      // 
      this.MultiLineTextRow.BackColor = System.Drawing.Color.Transparent;
      this.MultiLineTextRow.CellTemplates.Add(this.textCell10);
      this.MultiLineTextRow.Height = 24;
      this.MultiLineTextRow.Name = "MultiLineTextRow";
      // 
      // textCell10
      // 
      this.textCell10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
                  | System.Windows.Forms.AnchorStyles.Top)));
      this.textCell10.AutoHeight = true;
      this.textCell10.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.textCell10.CellSource.ColumnIndex = 0;
      this.textCell10.DesignName = "textCell10";
      this.textCell10.Location = new System.Drawing.Point(4, 0);
      this.textCell10.Name = "MultiLineText";
      this.textCell10.Size = new System.Drawing.Size(232, 20);
      this.textCell10.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
      // 
      // frmTextInfo
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(240, 320);
      this.Location = new System.Drawing.Point(0, 0);
      this.Name = "frmTextInfo";
      this.RightButtonLabel = "Schließen";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Load += new System.EventHandler(this.frmTextInfo_Load);
      this.m_content.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
