/*
 * Shows a borderless 240x320 start screen with the product name, version, a loading caption and a
 * ten-step progress bar. Other threads advance the bar through UIThreadInvoke once splashReady is
 * true, and KillMe, shaped as an event handler, closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace sydaNia.Mobile
{
	/// <summary>
	/// Start screen with product name, version and load progress. It runs on its own thread (see
	/// App.StartSplash); the main thread reaches it only through UIThreadInvoke and KillMe.
	/// </summary>
	public class frmSplash : Form
	{
		private System.Windows.Forms.Label lProduct;
		private System.Windows.Forms.Label lVersion;
		private System.Windows.Forms.Label lLoad;
		private System.Windows.Forms.ProgressBar pbLoad;

		/// <summary>
		/// Set once the form is shown, so App.Main can start to report progress.
		/// </summary>
		public volatile bool splashReady = false;

		public frmSplash()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs the given code on the splash thread.
		/// </summary>
		public void UIThreadInvoke(MethodInvoker code)
		{
			if (this.InvokeRequired)
			{
				// Invoke blocks the caller until code has finished on the form's thread.
				this.Invoke(code);
				return;
			}
			code();
		}

		/// <summary>
		/// One step further on the progress bar.
		/// </summary>
		public void IncrementStatusLoadPoint()
		{
			// Stops at Maximum (10), so extra calls leave the bar full instead of throwing; Update
			// repaints at once.
			if (pbLoad.Value < pbLoad.Maximum)
				pbLoad.Value++;
			this.Update();
		}

		public void KillMe(object sender, EventArgs e)
		{
			this.Close();
		}

		private void frmSplash_Shown(object sender, EventArgs e)
		{
			splashReady = true;
		}

		private void InitializeComponent()
		{
			this.lProduct = new System.Windows.Forms.Label();
			this.lVersion = new System.Windows.Forms.Label();
			this.lLoad = new System.Windows.Forms.Label();
			this.pbLoad = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// lProduct
			// 
			this.lProduct.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
			this.lProduct.ForeColor = System.Drawing.Color.White;
			this.lProduct.Location = new System.Drawing.Point(8, 100);
			this.lProduct.Name = "lProduct";
			this.lProduct.Size = new System.Drawing.Size(224, 28);
			this.lProduct.Text = App.ProductName;
			this.lProduct.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lVersion
			// 
			this.lVersion.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lVersion.ForeColor = System.Drawing.Color.Silver;
			this.lVersion.Location = new System.Drawing.Point(8, 130);
			this.lVersion.Name = "lVersion";
			this.lVersion.Size = new System.Drawing.Size(224, 16);
			this.lVersion.Text = "Version " + App.ProductVersion;
			this.lVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lLoad
			// 
			this.lLoad.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.lLoad.ForeColor = System.Drawing.Color.White;
			this.lLoad.Location = new System.Drawing.Point(20, 240);
			this.lLoad.Name = "lLoad";
			this.lLoad.Size = new System.Drawing.Size(200, 16);
			this.lLoad.Text = "Programm wird geladen...";
			// 
			// pbLoad
			// 
			this.pbLoad.Location = new System.Drawing.Point(20, 258);
			this.pbLoad.Maximum = 10;
			this.pbLoad.Name = "pbLoad";
			this.pbLoad.Size = new System.Drawing.Size(200, 12);
			// 
			// frmSplash
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.Controls.Add(this.lProduct);
			this.Controls.Add(this.lVersion);
			this.Controls.Add(this.lLoad);
			this.Controls.Add(this.pbLoad);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmSplash";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = App.ProductName;
			this.Shown += new System.EventHandler(this.frmSplash_Shown);
			this.ResumeLayout(false);
		}
	}
}
