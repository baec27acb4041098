namespace sydaNia.MobileLib.RescoEx
{
	using System;
	using System.Drawing;
	using System.Resources;
	using System.Windows.Forms;

	using Resco.Controls.DetailView;
	using sydaNia.MobileLib;

	/// <summary>
	/// Eine DetailView ItemRadioButton-Klasse die ein RadioButtonlike Item zur Auswahl von Optionen enthält.
	/// </summary>
	public class ItemRadioButton : Item
	{
		private static readonly bool HiRes = Static.IsHighDpi;
		/// <summary>
		/// Integer division truncates, so 96 and 144 dpi both give 1 and 192 dpi gives 2.
		/// </summary>
		private static readonly int m_scaleFactor = Static.DpiX / 96;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public ItemRadioButton()
		{
			InitRadioBtnItem();
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		public ItemRadioButton(Item dvItem):base(dvItem)
		{
			InitRadioBtnItem();
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		public ItemRadioButton(ItemRadioButton rbtnItem):base(rbtnItem)
		{
			InitRadioBtnItem();
		}

		/// <summary>
		/// Liefert eine Kopie des Elementes
		/// </summary>
		public override Item Clone()
		{
			return new ItemRadioButton(this);
		}

		/// <summary>
		/// initialisiert ein ItemRadioButton
		/// </summary>
		private void InitRadioBtnItem()
		{
			try
			{
				// Starts with no options and no selection (-1), so the length checks in Value,
				// Text and drawing work before Options is set.
				m_sOptions = new string[0];
				m_iOptionsPerLine = 1;
				m_iSelectingChoice = -1;
				m_focus = false;
				m_Value = -1;
				m_Text = "";

				// The images are static, so they are loaded once and shared by all instances. A
				// failed load is swallowed and leaves them null, and drawing then skips the image.
				if (RBtnOffImage == null)
				{
					ResourceManager resMgr = Utils.GetResources(typeof (ItemRadioButton));
					RBtnOffImage = (Bitmap) resMgr.GetObject("radiobtn_off");
				}
				if (RBtnOnImage == null)
				{
					ResourceManager resMgr = Utils.GetResources(typeof (ItemRadioButton));
					RBtnOnImage = (Bitmap) resMgr.GetObject("radiobtn_on");
				}
			}
			catch{}
		}

		#region Protected interface

		/// <summary>
		/// Holt oder setzt den ausgewählten Radio-Button
		/// </summary>
		public override object Value
		{
			get { return base.Value; }
			set
			{
				if (m_sOptions != null)
				{
					int newVal = Convert.ToInt32(value);

					// Indices at or past the option count become -1, meaning no selection.
					// Negative values are stored unchanged.
					if (newVal >= m_sOptions.Length)
						newVal = -1;
					base.Value = newVal;
				}
			}
		}
		/// <summary>
		/// Holt den Text des ausgewählten Radio-Buttons
		/// </summary>
		public override string Text
		{
			get
			{
				// Returns null when nothing is selected or the stored index is out of range.
				if (m_sOptions != null && (Convert.ToInt32(m_Value) >= 0 && Convert.ToInt32(m_Value) < m_sOptions.Length))
				{
					return m_sOptions[Convert.ToInt32(m_Value)];
				}

				return null;
			}
			set
			{
				//read-only property...
			}
		}
		/// <summary>
		/// Die Auswahlmöglichkeiten
		/// </summary>
		public string[] Options
		{
			get { return m_sOptions; }
			set
			{
				// Options must not be null, because its Length is read right after the assignment.
				m_sOptions = value;

				// check current value if need be and set -1 if out of bounds
				// since we're not setting via value needs to set item to -1
				if (Convert.ToInt32(m_Value) >= m_sOptions.Length) 
				{
					base.Value = -1;
				}

				OnPropertyChanged();
			}
		}
		/// <summary>
		/// Anzahl der Radio-Button pro Zeile
		/// </summary>
		public int OptionsPerLine
		{
			get { return m_iOptionsPerLine; }
			set
			{
				if (m_iOptionsPerLine != value)
				{
					m_iOptionsPerLine = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Zeichnet die einzelnen RadioButtons
		/// </summary>
		protected override void DrawItemTextArea(Graphics gr, ref Rectangle textBounds)
		{
			int numOptions = m_sOptions.Length;
			// MouseDown and MouseUp reuse this size for hit-testing, so taps are mapped using the
			// size from the most recent draw.
			m_radioSize = (RBtnOffImage != null) ? RBtnOffImage.Size : new Size(SizeRadius * m_scaleFactor, SizeRadius * m_scaleFactor);
			
			// Splits the width into equal columns. For example, 240 px with 3 options per line
			// gives 80 px each. OptionsPerLine must be at least 1.
			int xStep = textBounds.Width/m_iOptionsPerLine;
			int yStep = m_radioSize.Height;

			int drawX = textBounds.X;
			int drawY = textBounds.Y + m_scaleFactor;

			for (int i = 0; i < numOptions; i++)
			{
				if (RBtnOnImage != null && i == Convert.ToInt32(m_Value))
				{
					gr.DrawImage(RBtnOnImage, drawX, drawY);
				}
				else if (RBtnOffImage != null)
				{
					gr.DrawImage(RBtnOffImage, drawX, drawY);
				}

				DrawAlignmentString(gr,
                                    m_sOptions[i],
                                    TextFont,
                                    new SolidBrush(TextForeColor),
                                    new Rectangle(drawX + m_radioSize.Width, drawY, xStep - m_radioSize.Height, yStep),
                                    HorizontalAlignment.Left,
                                    VerticalAlignment.Top,
                                    false);

				drawX += xStep;
				// Wraps to a new row once the next column would start at or past the right edge.
				// Rows are spaced by the image height plus the scale factor, which is the same
				// step the hit-test divides by.
				if (drawX >= textBounds.X + textBounds.Width)
				{
					drawX = textBounds.X;
					drawY += yStep + m_scaleFactor;
				}
			}

			if (m_focus)
			{
				gr.DrawRectangle(new Pen(Color.Gray), textBounds);
			}
		}

		/// <summary>
		/// Behandelt das mouse down
		/// </summary>
		protected override void MouseDown(int yOffset, int parentWidth, MouseEventArgs e)
		{
			if (!Enabled) 
				return;
    
			int labelWdt = ((DetailView)Parent).LabelWidth + ((DetailView)Parent).SeparatorWidth;
			if (Style == RescoItemStyle.WinCE)
				labelWdt = 8 * m_scaleFactor;

			// Converts the tap to a y position relative to the first option row, below the label.
			yOffset = e.Y - yOffset - LabelHeight;

			// Subtracts a right margin of 8 px times the scale factor.
			int itemColWidth = parentWidth - labelWdt - 8 * m_scaleFactor;
			if (e.X - labelWdt < 0)
				return;

			// Example: label 60, parent 240, so the item width is 240 - 60 - 8 = 172. With 2 per
			// line, a tap at x=150 gives 90*2/172 = 1.04, which is column 1.
			int xChoiceCoord = (int) Math.Floor(Convert.ToDouble(e.X - labelWdt) * Convert.ToDouble(m_iOptionsPerLine)/Convert.ToDouble(itemColWidth));
			// The integer division happens before Floor. With an image height of 16 and scale 1,
			// y=40 gives row 2.
			int yChoiceRow = (int) Math.Floor(Convert.ToDouble(yOffset / (m_radioSize.Height + m_scaleFactor)));

			// The choice is remembered on press; MouseUp commits it only if the release lands on
			// the same choice.
			m_iSelectingChoice = yChoiceRow * m_iOptionsPerLine + xChoiceCoord;
		}

		/// <summary>
		/// Behandelt mouse up
		/// </summary>
		protected override void MouseUp(int yOffset, int parentWidth, MouseEventArgs e)
		{
			if (!Enabled) 
				return;
			int labelWdt = ((DetailView)Parent).LabelWidth + ((DetailView)Parent).SeparatorWidth;
			if (Style == RescoItemStyle.WinCE)
				labelWdt = 8 * m_scaleFactor;

			yOffset = e.Y - yOffset - LabelHeight;

			// m_iSelectingChoice stays -1 only until the first MouseDown that passes the label
			// check. It is never reset to -1 afterwards.
			if (m_iSelectingChoice != -1)
			{
				int itemColWidth = parentWidth - labelWdt - 8 * m_scaleFactor;
				if (e.X - labelWdt < 0)
					return;
					
				int xChoiceCoord = (int) Math.Floor(Convert.ToDouble(e.X - labelWdt) * Convert.ToDouble(m_iOptionsPerLine) / Convert.ToDouble(itemColWidth));
				int yChoiceRow = (int) Math.Floor(Convert.ToDouble(yOffset / (m_radioSize.Height + m_scaleFactor)));

				if (m_iSelectingChoice == yChoiceRow * m_iOptionsPerLine + xChoiceCoord)
				{
					// Passes through the Value setter, so an index past the last option becomes
					// -1.
					Value = m_iSelectingChoice;
				}
			}
			else
			{
				Value = -1;
			}

			Parent.Refresh();
		}

		/// <summary>
		/// Behandlung von Tastendrücken während des Anzeigens der Seite
		/// </summary>
		/// <param name="key">Die gedrückte Taste</param>
		protected override bool HandleKey(Keys key)
		{
			switch (key)
			{
				// Left from the first option (or from no selection) wraps to the last option.
				// Right from the last option wraps to 0, and from -1 it moves to 0.
				case Keys.Left:
					if (Convert.ToInt32(Value) > 0)
					{
						Value = Convert.ToInt32(Value)-1;
					}
					else
					{
						Value = m_sOptions.Length-1;
					}
					break;
				case Keys.Right:
					if (Convert.ToInt32(Value) == m_sOptions.Length-1)
					{
						Value = 0;
					}
					else
					{
						Value = Convert.ToInt32(Value)+1;
					}
					break;
				default:
					return false;
			}
			
			return true;
		}

		/// <summary>
		/// Anklicken des Controls
		/// </summary>
		/// <param name="yOffset">Vertikaler Offset</param>
		/// <param name="parentWidth">Breite des Parent</param>
		protected override void Click(int yOffset, int parentWidth)
		{
			// Focus is set before the click is raised, so the focus rectangle is drawn on the next
			// paint.
			OnGotFocus(this, new ItemEventArgs());
			OnClicked(this, new ItemEventArgs());
			base.Click(yOffset, parentWidth);
		}

		/// <summary>
		/// Überschriebene Methode
		/// </summary>
		protected override void Hide()
		{
			// Clears focus when hidden, so the stale focus rectangle is not drawn when the item is
			// shown again.
			OnLostFocus(this, new ItemEventArgs());
			base.Hide ();
		}
		
		protected override void ScaleItem(float fx, float fy)
		{
			base.ScaleItem(fx, fy);
		}
	
		#endregion
		#region Public inteface

		/// <summary>
		/// Focus-Event empfangen
		/// </summary>
		/// <param name="sender">Aufrufendes Object</param>
		/// <param name="e">Argumente</param>
		public override void OnGotFocus(object sender, ItemEventArgs e)
		{
			m_focus = true;
			base.OnGotFocus (sender, e);
		}

		/// <summary>
		/// Lost-Focus-Event empfangen
		/// </summary>
		/// <param name="sender">Aufrufendes Objekt</param>
		/// <param name="e">Argumente</param>
		public override void OnLostFocus(object sender, ItemEventArgs e)
		{
			m_focus = false;
			base.OnLostFocus (sender, e);
		}
		/// <summary>
		/// Liefert den Namen des Controls
		/// </summary>
		public override string ToString()
		{
			return (Name != "") ? Name : "ItemRadioButton";
		}

		/// <summary>
		/// Skaliert das ein Control
		/// </summary>
		/// <param name="dpiX">DPI X</param>
		/// <param name="dpiY">DPI Y</param>
		public void Scale(float dpiX, float dpiY)
		{
			// Converts dpi to a factor relative to 96; for example, 192 gives 2.0.
			ScaleItem(dpiX/96f, dpiY/96f);
		}

		#endregion

		#region private members

		// Auswahlmöglichkeiten
		private string[] m_sOptions;
		// Anzahl Auswahlmöglichkeiten pro Zeile
		private int m_iOptionsPerLine;
		// Holt die Außenseite des RadioButtons
		private static Image RBtnOffImage;
		// Holt die Innenseite des RadioButtons
		private static Image RBtnOnImage;
		// Größe einer Antwortmöglichkeit
		private Size m_radioSize;
		// Speichert eine "leicht" zu ändernde Ausgangsauswahl
		private int m_iSelectingChoice;
		// Hat den Focus
		private bool m_focus;

		public static int SizeRadius = 16;
		public static int OuterRadius = 14;
		public static int InnerRadius = 10;
		public static int SelectedRadius = 6;
		#endregion
	}
}
