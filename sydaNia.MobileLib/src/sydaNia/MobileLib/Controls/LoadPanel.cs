/*
 * Shows load progress with a bar and two texts, and raises Cancelled when its cancel button is
 * clicked. The Abortable setter shows or hides that button by changing the panel height, and Paint
 * draws a border around the panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.ProgressBar;
using System.Runtime.CompilerServices;

namespace sydaNia.MobileLib.Controls
{
  /// <summary>
  /// Panel to show load (export, import) information
  /// </summary>
  public partial class LoadPanel : UserControl
  {
    /// <summary>
    /// Integer division, so 192 DPI gives 2 and 144 DPI gives 1.
    /// </summary>
    static readonly int m_ScaleFactor = Static.DpiX / 96;
    public LoadPanel()
    {
      InitializeComponent();
      this.lInfo.Text = "";
      this.pbLoad.Value = 0;
      borderPen = new Pen(Color.Black, (float)m_ScaleFactor);
    }

   
    public bool Abortable
    {
      set
      {
        if(!Static.IsDesignTime)
        {
          if (value)
          {
            // When abortable, the height ends just below the cancel button; otherwise it ends just
            // below the wait text, which hides the button.
            this.Height = this.btnCancel.Bottom + 2*m_ScaleFactor;
          }
          else
          {
            this.Height = this.lWait.Bottom + 2*m_ScaleFactor;
          }
        }
      }
    }

    private event EventHandler m_cancelled;
    public event EventHandler Cancelled
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { m_cancelled += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { m_cancelled -= value; }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      if (m_cancelled != null)
      {
        m_cancelled(this, EventArgs.Empty);
      }
    }

    private readonly Pen borderPen;

    private void LoadPanel_Paint(object sender, PaintEventArgs e)
    {
      // Width - 1 and Height - 1 keep the right and bottom edges inside the control.
      e.Graphics.DrawRectangle(borderPen, 0, 0, this.Width - 1, this.Height - 1);
    }
  }
}
