/*
 * A full-screen note editor. The caller sets HeaderText, EditText and Editable before showing the
 * form, and Load copies them into the header label and the multiline text box. Every text change
 * marks the form dirty. The right footer button copies the text back to EditText only when it
 * changed, then returns OK. Closing any other way with unsaved changes asks whether to keep the
 * changes, discard them or stay in the form.
 */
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
    public bool IsDirty { get; private set; }
    public bool Editable { get; set; }

    private string m_headerText = string.Empty;
    public string HeaderText
    {
      get { return m_headerText; }
      set { m_headerText = value; }
    }

    private string m_editText = string.Empty;
    public string EditText
    {
      get { return m_editText; }
      set { m_editText = value; }
    }

    public frmTextEdit()
    {
      InitializeComponent();

      this.RegisterInputControl( tbEdit );
    }

    private void frmTextEdit_Load( object sender, EventArgs e )
    {
      try
      {
        exlGDIHeader.Text = m_headerText;

        tbEdit.Text = m_editText;
        tbEdit.ReadOnly = !this.Editable;

        // Assigning tbEdit.Text above raises TextChanged, which sets IsDirty, so the flag is
        // cleared only after the text is loaded.
        this.IsDirty = false;
        this.EnableDisableFooterButton( FooterButton.Left, false );
        if ( Editable && ! string.IsNullOrEmpty( tbEdit.Text ) ) tbEdit.Focus();

      }
      catch ( Exception ex )
      {
        Global.HandleError( this, ex, "frmTextEdit_Load()", "Fehler beim Laden der Notiz-Form!." );
        // If loading fails, the form's result becomes Cancel.
        this.DialogResult = DialogResult.Cancel;
      }
      finally
      {
        WaitCursor.Show( false );
      }
    }

    private void frmTextEdit_Closing( object sender, CancelEventArgs e )
    {
      // No prompt is shown when the right footer button has already set OK, or when nothing was
      // typed.
      if ( this.DialogResult != DialogResult.OK && this.IsDirty )
      {
        switch ( MsgBox.AskYesNoCancel( this.Caption, false, "Änderungen übernehmen", "Änderungen verwerfen", "Abbrechen" ) )
        {
          case DialogResult.Yes :
            this.EditText = tbEdit.Text;
            this.DialogResult = DialogResult.OK;
            return;

          // Discarding leaves EditText at its original value, and the caller sees Cancel.
          case DialogResult.No:
            this.IsDirty = false;
            this.DialogResult = DialogResult.Cancel;
            return;
            
          case DialogResult.Cancel:
            // Cancelling the close keeps the form open with the edited text.
            e.Cancel = true;
            return;
            
          default:
            break;
        }
      }
    }

    protected override void OnFooterButton( FooterButton button )
    {
      if ( button == FooterButton.Right ) 
      {
        // Unchanged text leaves the caller's EditText untouched.
        if ( IsDirty ) this.EditText = tbEdit.Text;
        this.DialogResult = DialogResult.OK;
      }
    }
    
    private void tbEdit_TextChanged( object sender, EventArgs e )
    {
      this.IsDirty = true;
    }
  }
}
