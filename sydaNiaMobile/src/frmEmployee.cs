/*
 * Edits the instruct state and the employee counts for a company. ShowEmployeeDialog fills the
 * combo from master data, selecting the current state, and adds one label and one NumericUpDown
 * row per Employees entry before showing the dialog modally. On the right button, OnFooterButton
 * writes the typed values back when the dialog is editable. Rows are only ever appended, so
 * ClearDialog must run before the cached form is shown again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using sydaNia.MobileLib;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.Controls;

namespace sydaNia.Mobile
{
  /// <summary>
  /// Workforce of a company on site: the instruct state and the number of employees per employer
  /// (master table Employee). Filled and read by Page_Company.ShowEmployeeForm.
  /// </summary>
  public partial class frmEmployee : BaseForm
  {
    public bool Editable { get; set; }
    public string HeaderText { get; set; }
    public KeyValuePair<string, InstructStateItem> InstructState { get; set; }
    /// <summary>
    /// Employer (Key) and count (Value, int); the counts are updated when the dialog is confirmed.
    /// </summary>
    public List<KeyValueItem> Employees { get; set; }
    public int EmployeeTotal { get; private set; }
    public bool InstructStateChanged { get; private set; }
    public bool EmployeeChanged { get; private set; }

    /// <summary>
    /// Kept parallel to Employees: entry i edits Employees[i].
    /// </summary>
    private readonly List<NumericUpDown> m_counts = new List<NumericUpDown>();

    public frmEmployee()
    {
      InitializeComponent();
    }

    public bool ShowEmployeeDialog()
    {
      exlGDIHeader.Text = HeaderText;
      cboInstructState.Items.Clear();
      foreach ( KeyValuePair<string, InstructStateItem> state in App.Instance.DataMan.MasterData.InstructState )
      {
        cboInstructState.Items.Add( state.Value );
        // If no master key matches, nothing is selected, and confirming leaves the state
        // unchanged.
        if ( state.Key == InstructState.Key ) cboInstructState.SelectedIndex = cboInstructState.Items.Count - 1;
      }
      cboInstructState.Enabled = Editable;

      // Each row is 26 px below the previous one, so the third starts at 52, and pnlEmployees
      // scrolls once rows pass its height.
      int top = 0;
      foreach ( KeyValueItem kv in Employees )
      {
        Label name = new Label() { Text = kv.Key.ToString(), Location = new System.Drawing.Point( 4, top + 3 ), Size = new System.Drawing.Size( 160, 18 ) };
        // A value that is not an int shows as 0. Stored counts must lie within the control's range
        // of 0 to 999.
        NumericUpDown count = new NumericUpDown() { Maximum = 999, Value = ( kv.Value is int ) ? (int)kv.Value : 0, Location = new System.Drawing.Point( 168, top ), Size = new System.Drawing.Size( 56, 22 ), Enabled = Editable };
        m_counts.Add( count );
        pnlEmployees.Controls.Add( name );
        pnlEmployees.Controls.Add( count );
        top += 26;
      }
      // Both flags are reset before showing, so they report only this dialog session.
      InstructStateChanged = EmployeeChanged = false;
      WaitCursor.Show( false );
      ShowDialog();
      return DialogResult == DialogResult.OK;
    }

    /// <summary>
    /// Empties the cached form for its next use.
    /// </summary>
    public void ClearDialog()
    {
      pnlEmployees.Controls.Clear();
      m_counts.Clear();
    }

    protected override void OnFooterButton( FooterButton button )
    {
      if ( button != FooterButton.Right ) return;
      if ( Editable )
      {
        int index = cboInstructState.SelectedIndex;
        // The combo index is used directly on MasterData.InstructState. This relies on
        // ShowEmployeeDialog having added the states in that same order.
        if ( index >= 0 && App.Instance.DataMan.MasterData.InstructState[index].Key != InstructState.Key )
        {
          InstructState = App.Instance.DataMan.MasterData.InstructState[index];
          InstructStateChanged = true;
        }
        int total = 0;
        for ( int i = 0; i < m_counts.Count; i++ )
        {
          // The typed text counts: the Value keeps its old number until the text is validated.
          decimal typed;
          // Typed text is clamped to the control's range. For example, "1200" becomes 999, and
          // text that does not parse falls back to Value.
          int value = (int)( decimal.TryParse( m_counts[i].Text, out typed ) ? Math.Min( Math.Max( typed, m_counts[i].Minimum ), m_counts[i].Maximum ) : m_counts[i].Value );
          // The int is compared with the stored object, so a stored value that is not an int
          // always counts as a change.
          if ( !value.Equals( Employees[i].Value ) ) EmployeeChanged = true;
          Employees[i].Value = value;
          total += value;
        }
        // Set only in editable mode. Otherwise EmployeeTotal keeps its previous value.
        EmployeeTotal = total;
      }
      // The dialog returns OK even when it was read-only.
      this.DialogResult = DialogResult.OK;
    }

    #region designer created code

    private sydaNia.MobileLib.Controls.ExLabelGDI exlGDIHeader;
    private System.Windows.Forms.Label lInstructState;
    private System.Windows.Forms.ComboBox cboInstructState;
    private System.Windows.Forms.Label lEmployees;
    private System.Windows.Forms.Panel pnlEmployees;

    private void InitializeComponent()
    {
      this.exlGDIHeader = new sydaNia.MobileLib.Controls.ExLabelGDI();
      this.lInstructState = new System.Windows.Forms.Label();
      this.cboInstructState = new System.Windows.Forms.ComboBox();
      this.lEmployees = new System.Windows.Forms.Label();
      this.pnlEmployees = new System.Windows.Forms.Panel();
      this.m_content.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolbarAppTitle
      // 
      this.toolbarAppTitle.Size = new System.Drawing.Size(240, 29);
      this.toolbItem_TitleMiddle.Text = "Mitarbeiter";
      // 
      // toolbarFooter
      // 
      this.toolbarFooter.Location = new System.Drawing.Point(0, 292);
      this.toolbarFooter.Size = new System.Drawing.Size(240, 28);
      this.toolbItem_FooterRight.Text = "Fertig";
      // 
      // m_content
      // 
      this.m_content.Controls.Add(this.pnlEmployees);
      this.m_content.Controls.Add(this.lEmployees);
      this.m_content.Controls.Add(this.cboInstructState);
      this.m_content.Controls.Add(this.lInstructState);
      this.m_content.Controls.Add(this.exlGDIHeader);
      this.m_content.Size = new System.Drawing.Size(240, 263);
      // 
      // exlGDIHeader
      // 
      this.exlGDIHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
      this.exlGDIHeader.Dock = System.Windows.Forms.DockStyle.Top;
      this.exlGDIHeader.DrawStyle = ExLabelGDI.LabelDrawStyle.Autoshort;
      this.exlGDIHeader.ForeColor = System.Drawing.Color.White;
      this.exlGDIHeader.Name = "exlGDIHeader";
      this.exlGDIHeader.PartSeparator = '|';
      this.exlGDIHeader.PaddingLeft = 6;
      this.exlGDIHeader.Size = new System.Drawing.Size(240, 18);
      this.exlGDIHeader.TabIndex = 0;
      // 
      // lInstructState
      // 
      this.lInstructState.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.lInstructState.Location = new System.Drawing.Point(4, 24);
      this.lInstructState.Name = "lInstructState";
      this.lInstructState.Size = new System.Drawing.Size(232, 16);
      this.lInstructState.Text = "Anweisungsstatus:";
      // 
      // cboInstructState
      // 
      this.cboInstructState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboInstructState.Location = new System.Drawing.Point(4, 42);
      this.cboInstructState.Name = "cboInstructState";
      this.cboInstructState.Size = new System.Drawing.Size(232, 22);
      this.cboInstructState.TabIndex = 1;
      // 
      // lEmployees
      // 
      this.lEmployees.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.lEmployees.Location = new System.Drawing.Point(4, 72);
      this.lEmployees.Name = "lEmployees";
      this.lEmployees.Size = new System.Drawing.Size(232, 16);
      this.lEmployees.Text = "Mitarbeiter vor Ort:";
      // 
      // pnlEmployees
      // 
      this.pnlEmployees.AutoScroll = true;
      this.pnlEmployees.Location = new System.Drawing.Point(4, 90);
      this.pnlEmployees.Name = "pnlEmployees";
      this.pnlEmployees.Size = new System.Drawing.Size(232, 170);
      this.pnlEmployees.TabIndex = 2;
      // 
      // frmEmployee
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Caption = "Mitarbeiter";
      this.ClientSize = new System.Drawing.Size(240, 320);
      this.Location = new System.Drawing.Point(0, 0);
      this.Name = "frmEmployee";
      this.RightButtonLabel = "Fertig";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.m_content.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
