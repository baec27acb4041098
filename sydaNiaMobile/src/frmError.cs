/*
 * Shows an error text in a multiline text box under a fixed heading. Set ErrorMessage before
 * showing the form: the text is copied into the box only on Load.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using sydaNia.MobileLib;

namespace sydaNia.Mobile
{
	public class frmError : Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textError;

		#region Public Instance Members

		public string ErrorMessage
		{
			get { return m_error; }
			set { m_error = value; }
		}
		/// <summary>
		/// Empty by default, so the box stays blank if ErrorMessage is never set.
		/// </summary>
		private string m_error = string.Empty;

		#endregion

		#region Constructor / Destructor

		public frmError()
		{
			// Required for Win32 Forms Support
			InitializeComponent();
		}
		
		protected override void Dispose( bool disposing )
		{
			base.Dispose(disposing);
		}
		#endregion

        private void InitializeComponent()
        {
            this.textError = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textError
            // 
            this.textError.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textError.Location = new System.Drawing.Point(8, 32);
            this.textError.Multiline = true;
            this.textError.Name = "textError";
            this.textError.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textError.Size = new System.Drawing.Size(224, 248);
            this.textError.TabIndex = 1;
            this.textError.WordWrap = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(208, 16);
            this.label1.Text = "Folgender Fehler ist aufgetreten";
            // 
            // frmError
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textError);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular);
            this.MinimizeBox = false;
            this.Name = "frmError";
            this.Text = "pro-Report Fehler";
            this.Load += new System.EventHandler(this.ErrorForm_Load);
            this.ResumeLayout(false);
        }

		#region Event Handlers

        private void ErrorForm_Load(object sender, System.EventArgs e)
        {
            this.textError.Text = m_error;
        }
		#endregion
	}
}
