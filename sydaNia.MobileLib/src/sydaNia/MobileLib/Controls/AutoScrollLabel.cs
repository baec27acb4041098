/*
 * User control that shows text in a child label and, when RecalcHeight is on, breaks the text into
 * lines itself and grows the label so the control's AutoScroll can scroll it. Setting LabelText
 * runs RefreshWrappedLabel, which measures with the label's font, so the Font setter passes the
 * font on to the label as well.
 */
namespace sydaNia.MobileLib.Controls
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using sydaNia.MobileLib;
	using Resco.Controls.AdvancedList;
	using System.Text;

	/// <summary>
	/// Zusammenfassung für AutoScrollLabel.
	/// </summary>
	public class AutoScrollLabel : System.Windows.Forms.UserControl
	{
		public AutoScrollLabel()
		{
			InitializeComponent();
		}

		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
				this.lWrap.Font = value;
			}
		}

		public string LabelText
		{
			get { return m_text; }
			set 
			{
				// Only a changed text triggers a rewrap; assigning the same string does nothing.
				if (m_text != value)
				{
					m_text = value;
					RefreshWrappedLabel();
				}
			}
		}


		public bool RecalcHeight
		{
			get
			{
				return this.m_recalcHeight;
			}
			set
			{
				this.m_recalcHeight = value;
			}
		}

		public Label Label
		{
			get { return this.lWrap; }
		}

		public string WrappedText
		{
			get { return this.lWrap.Text; }
		}

		public void RefreshWrappedLabel()
		{
			if (Static.IsDesignTime)
			{
				this.lWrap.Text = m_text;
				return;
			}
			// With recalculation off or no text, the label just fills the control's height and
			// shows the text unwrapped.
			if (!this.m_recalcHeight || (string.IsNullOrEmpty(m_text)))
			{
				this.lWrap.Height = this.Height;
				this.lWrap.Text = m_text;
				return;
			}

			Graphics gr = this.CreateGraphics();
			// Integer division: 96 and 120 DPI give 1, 192 DPI gives 2.
			m_scaleFactor = (int)(gr.DpiX / 96);

			try
			{
				this.lWrap.Visible = false;

				int width = this.Width-2 * m_scaleFactor;
				WrapTextData wrapData = Utility.WrapText(gr, this.m_text, this.lWrap.Font, width, false);

				// Text taller than the control will get a vertical scrollbar, so it is wrapped
				// again into the width left beside that bar.
				if (wrapData.Height > this.Height)
				{
					width -= SystemInformation2.VerticalScrollBarWidth;
					wrapData = Utility.WrapText(gr, this.m_text, this.lWrap.Font, width, false);
				}

				this.lWrap.Height = wrapData.Height;
				StringBuilder sb = new StringBuilder(wrapData.Lines.Length);
	
				foreach (DrawLineData lData in wrapData.Lines)
				{
					// Every line except the one starting at text index 0 is preceded by a newline.
					if (lData.Index != 0)
						sb.Append("\n");
					sb.Append(m_text.Substring(lData.Index, lData.Length));
				}
				this.lWrap.Text = sb.ToString();
			}
			catch (Exception)
			{
			}
			finally
			{
				gr.Dispose();
				this.lWrap.Visible = true;
			}
		}

		private System.ComponentModel.IContainer components;
		private Label lWrap;
		private bool m_recalcHeight;
		private int m_scaleFactor;
		private string m_text;

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();			
			}	
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.lWrap = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lWrap
			// 
			this.lWrap.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lWrap.BackColor = System.Drawing.Color.Transparent;
			this.lWrap.Location = new System.Drawing.Point(0, 0);
			this.lWrap.Name = "lWrap";
			this.lWrap.Size = new System.Drawing.Size(150, 18);
			// 
			// AutoScrollLabel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.lWrap);
			this.Name = "AutoScrollLabel";
			this.Size = new System.Drawing.Size(150, 35);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
