/*
 * A read-only viewer for a header line and a block of info text. Load clears the list and adds two
 * rows: one built from 0s, then one built from 1s whose data is the info text. Templates were
 * added in the order SepRow, then MultiLineTextRow, so 0 is the 10-pixel separator and 1 the
 * auto-height text row. The left footer button is disabled. The right footer button closes the
 * form with Cancel, because the form has nothing to return.
 */
using System;
using System.Windows.Forms;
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
    private string m_headerText = string.Empty;
    public string HeaderText
    {
      get { return m_headerText; }
      set { m_headerText = value; }
    }

    private string m_infoText = string.Empty;
    public string InfoText
    {
      get { return m_infoText; }
      set { m_infoText = value; }
    }

    public frmTextInfo()
    {
      InitializeComponent();
    }

    private void frmTextInfo_Load( object sender, EventArgs e )
    {
      // The list is cleared and updates are suspended before the try block, and EndUpdate in
      // finally resumes drawing even if a row fails to load.
      advListEx_Text.BeginUpdate();
      advListEx_Text.DataRows.Clear();
      try
      {
        this.exlGDIHeader.Text = m_headerText;

        // 'Info'-Zeile einfügen ....
        Row row = new Row( 0, 0, 0 );
        advListEx_Text.DataRows.Add( row );

        row = new Row( 1, 1, 1 );
        Global.SetRowData( row, new RowDataAction( 0, m_infoText ) );
        advListEx_Text.DataRows.Add( row );

        this.EnableDisableFooterButton( FooterButton.Left, false );
      }
      catch ( Exception ex )
      {
        Global.HandleError( this, ex, "frmTextInfo_Load()", "Fehler beim Laden der ProjektInfo-Form!." );
        // If loading fails, the form's result becomes Cancel.
        this.DialogResult = DialogResult.Cancel;
      }
      finally
      {
        advListEx_Text.EndUpdate();
        WaitCursor.Show( false );
      }
    }

    protected override void OnFooterButton( FooterButton button )
    {
      if ( button == FooterButton.Right )
      {
        this.DialogResult = DialogResult.Cancel;
      }
    }
  }
}
