/*
 * Shows the Pocket Outlook e-mail account names in a Resco advanced list and returns the one the
 * user picks. On load the list is filled from an OutlookSession and the first row is made active.
 * Selecting a row stores its name in m_selAccount, which SelectedEmailAccount exposes. A cell
 * click or the right footer button closes with OK when a name is stored and with Cancel otherwise,
 * while the left footer button clears the name and cancels.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using sydaNia.MobileLib.RescoEx;

using Resco.Controls.AdvancedList;
using Resco.Controls.CommonControls;
using Microsoft.WindowsCE.Forms;

namespace sydaNia.MobileLib.Controls
{
	// #####################################################################
	public class EMailAccount : BaseForm
	{
		private System.ComponentModel.IContainer components;
		private sydaNia.MobileLib.RescoEx.AdvancedListEx advList_Account;
		/// <summary>
		/// Template 0 draws rows that are not selected; the list's SelectedTemplateIndex of 1
		/// switches the selected row to Detail_Account, which has a highlight background.
		/// </summary>
		private Resco.Controls.AdvancedList.RowTemplate Preview_Account;
		private Resco.Controls.AdvancedList.TextCell textCell1;
		private Resco.Controls.AdvancedList.TextCell textCell2;
		private Resco.Controls.AdvancedList.RowTemplate Detail_Account;
		private Resco.Controls.AdvancedList.TextCell textCell3;
		private Resco.Controls.AdvancedList.TextCell textCell4;
		/// <summary>
		/// Stays null until RowSelect runs or a caller uses the setter; the Cancel button resets it
		/// to null.
		/// </summary>
		private string m_selAccount;

		// =================================================================
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Preview_Account = new Resco.Controls.AdvancedList.RowTemplate();
			this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
			this.Detail_Account = new Resco.Controls.AdvancedList.RowTemplate();
			this.textCell3 = new Resco.Controls.AdvancedList.TextCell();
			this.textCell4 = new Resco.Controls.AdvancedList.TextCell();
			this.advList_Account = new sydaNia.MobileLib.RescoEx.AdvancedListEx();
			this.m_content.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolbarAppTitle
			// 
			this.toolbarAppTitle.Size = new System.Drawing.Size(240, 29);
			// 
			// toolbItem_TitleMiddle
			// 
			this.toolbItem_TitleMiddle.Text = "EMail-Konto";
			// 
			// toolbarFooter
			// 
			this.toolbarFooter.Location = new System.Drawing.Point(0, 292);
			this.toolbarFooter.Size = new System.Drawing.Size(240, 28);
			this.toolbItem_FooterLeft.Text = "Abbrechen";
			this.toolbItem_FooterRight.Text = "Übernehmen";
			// 
			// m_content
			// 
			this.m_content.Controls.Add(this.advList_Account);
			this.m_content.Size = new System.Drawing.Size(240, 263);
			// 
			// Preview_Account
			// 
			this.Preview_Account.CellTemplates.Add(this.textCell1);
			this.Preview_Account.CellTemplates.Add(this.textCell2);
			this.Preview_Account.Height = 34;
			this.Preview_Account.Name = "Preview_Account";
			// 
			// textCell1
			// 
			this.textCell1.CellSource.ColumnIndex = 0;
			this.textCell1.DesignName = "textCell1";
			this.textCell1.Location = new System.Drawing.Point(2, 2);
			this.textCell1.Name = "Description";
			this.textCell1.Size = new System.Drawing.Size(-1, 14);
			this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			// 
			// textCell2
			// 
			this.textCell2.CellSource.ColumnIndex = 1;
			this.textCell2.DesignName = "textCell2";
			this.textCell2.ForeColor = System.Drawing.SystemColors.GrayText;
			this.textCell2.Location = new System.Drawing.Point(2, 18);
			this.textCell2.Name = "Description2";
			this.textCell2.Size = new System.Drawing.Size(-1, 14);
			// 
			// Detail_Account
			// 
			this.Detail_Account.BackColor = System.Drawing.SystemColors.Highlight;
			this.Detail_Account.CellTemplates.Add(this.textCell3);
			this.Detail_Account.CellTemplates.Add(this.textCell4);
			this.Detail_Account.Height = 34;
			this.Detail_Account.Name = "Detail_Account";
			// 
			// textCell3
			// 
			this.textCell3.CellSource.ColumnIndex = 0;
			this.textCell3.DesignName = "textCell3";
			this.textCell3.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.textCell3.Location = new System.Drawing.Point(2, 2);
			this.textCell3.Name = "Description";
			this.textCell3.Size = new System.Drawing.Size(-1, 14);
			this.textCell3.TextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			// 
			// textCell4
			// 
			this.textCell4.CellSource.ColumnIndex = 1;
			this.textCell4.DesignName = "textCell4";
			this.textCell4.ForeColor = System.Drawing.SystemColors.GrayText;
			this.textCell4.Location = new System.Drawing.Point(2, 18);
			this.textCell4.Name = "Description2";
			this.textCell4.Size = new System.Drawing.Size(-1, 14);
			// 
			// advList_Account
			// 
			this.advList_Account.BackColor = System.Drawing.SystemColors.Window;
			this.advList_Account.DataRows.Clear();
			this.advList_Account.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advList_Account.DoubleBuffered = false;
			this.advList_Account.Location = new System.Drawing.Point(0, 0);
			this.advList_Account.Name = "advList_Account";
			this.advList_Account.SelectedTemplateIndex = 1;
			this.advList_Account.ShowScrollbar = false;
			this.advList_Account.Size = new System.Drawing.Size(240, 263);
			this.advList_Account.TabIndex = 0;
			this.advList_Account.Templates.Add(this.Preview_Account);
			this.advList_Account.Templates.Add(this.Detail_Account);
			this.advList_Account.RowSelect += new Resco.Controls.AdvancedList.RowEventHandler(this.advList_Account_RowSelect);
			this.advList_Account.CellClick += new Resco.Controls.AdvancedList.CellEventHandler(this.advList_Account_CellClick);
			// 
			// EMailAccount
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.Caption = "EMail-Konto";
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.LeftButtonLabel = "Abbrechen";
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "EMailAccount";
			this.RightButtonLabel = "Übernehmen";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.EMailAccount_Load);
			this.m_content.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		public EMailAccount()
		{
			InitializeComponent();
		}

		/// <summary>
		/// A value set before the form is shown is kept until RowSelect overwrites it, and
		/// ChooseCurrentAccount only checks this field, so a preset name can produce OK without any
		/// row being picked.
		/// </summary>
		public string SelectedEmailAccount
		{
			get
			{
				return m_selAccount;
			}
			set
			{
				m_selAccount = value;
			}
		}

		#region -= event methods =-

		private void EMailAccount_Load(object sender, EventArgs e)
		{
			ShowEmailAccounts();

			// Guarded because an empty list has no row 0 to activate.
			if (advList_Account.DataRows.Count > 0)
				advList_Account.ActiveRowIndex = 0;
		}
		#endregion

		#region -= footer methods =-

		protected override void OnFooterButton(FooterButton button)
		{
			switch (button)
			{
				case FooterButton.Left:
					// Cleared so a caller reading SelectedEmailAccount after Cancel gets null, not
					// a previously selected name.
					m_selAccount = null;
					DialogResult = DialogResult.Cancel;
					break;

				case FooterButton.Right:
					// Result depends on the stored name: OK if one is present, Cancel if it is
					// null or empty.
					ChooseCurrentAccount();
					break;
			}
		}

		#endregion

		/// <summary>
		/// Zeigt die Standard EMail-Kontos an
		/// </summary>
		private void ShowEmailAccounts()
		{
			// Paired with EndUpdate so the list redraws once after all rows are added.
			advList_Account.BeginUpdate();

			// The session is disposed after the loop; only the account names are kept.
			using (InTheHand.WindowsMobile.PocketOutlook.OutlookSession outlook = new InTheHand.WindowsMobile.PocketOutlook.OutlookSession())
			{
				foreach (InTheHand.WindowsMobile.PocketOutlook.EmailAccount account in outlook.EmailAccounts)
				{
					Resco.Controls.AdvancedList.Row row = new Resco.Controls.AdvancedList.Row(0, 1, 2);
					// Only column 0 is filled, so the second text line of each row stays blank.
					row[0] = account.Name;
					advList_Account.DataRows.Add(row);
				}
			}

			advList_Account.EndUpdate();
		}

		/// <summary>
		/// übernimmt das ausgewählte Konto
		/// </summary>
		private void ChooseCurrentAccount()
		{
			// With no row ever selected, confirming behaves like cancelling, so OK always comes
			// with a non-empty account name.
			if (string.IsNullOrEmpty(m_selAccount))
			{ this.DialogResult = DialogResult.Cancel; return; }
			// Setting DialogResult on a modal form closes it, and the caller then reads
			// SelectedEmailAccount.
			this.DialogResult = DialogResult.OK;
		}

		#region -= advanced list methods =-

		private void advList_Account_RowSelect(object sender, Resco.Controls.AdvancedList.RowEventArgs e)
		{
			// Column 0 holds the account name written in ShowEmailAccounts.
			m_selAccount = e.DataRow.StringData[0];
		}


		private void advList_Account_CellClick(object sender, Resco.Controls.AdvancedList.CellEventArgs e)
		{
			// A click confirms at once, with whatever RowSelect last stored.
			ChooseCurrentAccount();
		}

		#endregion

	}
}
