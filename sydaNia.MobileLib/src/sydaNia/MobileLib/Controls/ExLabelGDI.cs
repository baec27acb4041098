using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using OpenNETCF.Drawing;

namespace sydaNia.MobileLib.Controls
{
	public class ExLabelGDI : System.Windows.Forms.Control
	{
		private OpenNETCF.Drawing.GraphicsEx m_MEMDC;
		private OpenNETCF.Drawing.PenEx m_BorderPen;
		private OpenNETCF.Drawing.FontEx m_FontEx;

		public bool m_StopDrawing;
		private bool m_Clickable;
		private bool m_Pressed;
		private bool m_Enabled;
		private BorderStyle m_BorderStyle;
		private Color m_BorderColor;
		private LabelStyle m_LabelStyle;
		private Color m_foreColor;
		/// <summary>
		/// Integer division: below 192 DPI this is 1, at 192 it is 2.
		/// </summary>
		private static int m_ScaleFactor = Static.DpiX / 96;
		private static Color m_linkColor = Color.Blue;
		private Color[] m_PartBackColors;
		private ContentAlignment m_TextAlignment;
		
		/// <summary>Stores the win32 color equivalent of the base.BackColor property.</summary>
		private int m_WinBackColor;
		/// <summary>Stores the win32 color equivalent of the base.ForeColor property.</summary>
		private int m_WinForeColor;
		/// <summary>Stores the width of the drawing rectangle of the single characters if Autofit is set to true.</summary>
		private static int cur_AutofitRCWidth;
		/// <summary>Stores the horizontal offsets of the single characters if Autofit is set to true</summary>
		private static Dictionary<string, int> m_CachedCenterOffsets;
		/// <summary>Contains font specific attributes that are cached if Autoshort or Autofit are set to true.</summary>
		private static Dictionary<Font, FontInfo> m_CachedFontInfos;

		private int m_paddingLeft, m_paddingRight;
		private FontInfo m_FontInfo;

		/// <summary>If only the client area and not the border is wanted this is the needed width change to just show those.</summary>
		private int penWidthOffset;

		private bool m_Autofit;
		private bool m_Autoshort;
		private bool m_PreferLastPart;
		private char m_Partsep;

		private bool m_ToolTipActive;
		private Point m_MousePosition;
		private Timer m_ToolTipTimer;
		private ToolTip m_ToolTip;
		private string m_ToolTipText;
		private bool m_ShowingToolTip;

		public string ToolTipText
		{
			set
			{
				m_ToolTipText = value;
				if (!Static.IsDesignTime)
					SetToolTip();
			}

			get
			{
				return m_ToolTipText;
			}
		}

		public BorderStyle BorderStyle
		{
			set
			{
				if (m_BorderStyle != value)
				{
					m_BorderStyle = value;
					//Invalidate border pen only if handle is already created - that it's only when switching to another value, o/w change will take place in OnHandleCreated
					if (m_MEMDC != null)
						CreateBorderPen();
					Invalidate();
				}
			}

			get
			{
				return m_BorderStyle;
			}
		}

		public Color BorderColor
		{
			set
			{
				if (m_BorderColor != value)
				{
					m_BorderColor = value;
					//Invalidate border pen only if handle is already created - that it's only when switching to another value, o/w change will take place in OnHandleCreated
					if (m_MEMDC != null)
						CreateBorderPen();
					Invalidate();
				}
			}

			get
			{
				return m_BorderColor;
			}
		}

        public Color[] PartBackColors
        {
            set
            {
                // An empty array is stored as null, so autofit treats it as no colours at all.
                if ((value == null) || (value.Length == 0))
				{
					m_PartBackColors = null;
				}
                else
                {
                    m_PartBackColors = value;
                }

                Invalidate();
            }

            get
            {
                return m_PartBackColors;
            }
        }

        public override string Text
        {
            set
            {
                base.Text = value;
                Invalidate();
            }

            get
            {
                return base.Text;
            }
        }

        public bool Enabled
        {
            set
            {
                if (m_Enabled != value)
                {
                    m_Enabled = value;
                    base.Enabled = value;
                    if (m_MEMDC != null)
					{
						// A disabled label draws in the system grey; this only reaches the context
						// once the handle exists.
						m_WinForeColor = OpenNETCF.Drawing.ColorTranslator.ToWin32(value ? ForeColor : SystemColors.GrayText);
						OpenNETCF.Drawing.GDIPlus.SetTextColor(m_MEMDC.GetHdc(), m_WinForeColor);
					}
                    Invalidate();
                }
            }

            get
            {
                return m_Enabled;
            }
        }

        public override Font Font
        {
			set
			{
				base.Font = value;
				if (m_MEMDC != null)
					SetFontInfo(value);
				Invalidate();
			}

			get
			{
				return base.Font;
			}
		}

        public override Color BackColor
        {
            set
            {
                base.BackColor = value;
				if (m_MEMDC != null)
				{
                    m_WinBackColor = OpenNETCF.Drawing.ColorTranslator.ToWin32(value);
					// Mode 1 is TRANSPARENT in the Win32 SetBkMode call.
					OpenNETCF.Drawing.GDIPlus.SetBkMode(m_MEMDC.GetHdc(), 1);
				}
				Invalidate();
            }

            get
            {
                return base.BackColor;
            }
        }

        public override Color ForeColor
        {
			set
			{
				Color newColor = value;
				// In link style the colour passed in is applied to the device context but not
				// remembered, so a later return to Normal style brings back the earlier colour.
				if (m_LabelStyle == LabelStyle.Normal)
				{
					m_foreColor = value;
					if (!base.Enabled)
						newColor = SystemColors.GrayText;
				}
				//Else we leave m_foreColor on the old value so that on a switch back to normal Labelstyle we don't need to assign the forecolor first
				//We also don't apply the consider that the control might be disabled because the switch off Link style causes the assignment of the ForeColor again, too

				//Change color only if handle is already created - that it's only when switching to another value, o/w change will take place in OnHandleCreated
				if (m_MEMDC != null)
				{
					m_WinForeColor = OpenNETCF.Drawing.ColorTranslator.ToWin32(newColor);
					OpenNETCF.Drawing.GDIPlus.SetTextColor(m_MEMDC.GetHdc(), m_WinForeColor);
				}
				Invalidate();
			}

			get
			{
				// Link style always reports the shared link colour, whatever was assigned.
				if (m_LabelStyle == LabelStyle.Link)
					return m_linkColor;
				else
					return m_foreColor;
			}
        }

        /// <summary>
        /// Only works for one-liners.
        /// </summary>
        public ContentAlignment TextAlignment
        {
            get { return m_TextAlignment; }

            set
            {
                m_TextAlignment = value;
                Invalidate();
            }
        }

        public LabelDrawStyle DrawStyle
        {
            get
            {
                if (m_Autofit)
                    return LabelDrawStyle.Autofit;

                if (m_Autoshort)
                    return LabelDrawStyle.Autoshort;

                return LabelDrawStyle.Normal;
            }

            set
            {
                switch (value)
                {
                    case LabelDrawStyle.Normal:
                        m_Autofit = m_Autoshort = false;
                        break;

                    case LabelDrawStyle.Autoshort:
                        m_Autofit = false;
                        m_Autoshort = true;
                        break;

                    case LabelDrawStyle.Autofit:
                        m_Autoshort = false;
                        m_Autofit = true;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException("value");
                }
                
                Invalidate();
            }
        }

        public bool PreferLastPart
        {
            get { return m_PreferLastPart; }

            set
            {
                m_PreferLastPart = value;
                Invalidate();
            }
        }

		public bool Clickable
		{
			get { return m_Clickable; }
			set { m_Clickable = value; }
		}

        public LabelStyle Style
        {
			set
			{
				if (m_LabelStyle != value)
				{
					m_LabelStyle = value;

					// The underline is carried by the font, so a new Font is built; its setter
					// reselects it into the device context.
					FontStyle newFontStyle = Font.Style;
					if (m_LabelStyle == LabelStyle.Normal)
					{
						newFontStyle &= ~FontStyle.Underline;
						// Set before Font so the ForeColor setter sees the new style already
						// stored in m_LabelStyle.
						ForeColor = m_foreColor;
					}
					else
					{
						newFontStyle |= FontStyle.Underline;
						ForeColor = m_linkColor;
					}

					Font = new Font(Font.Name, Font.Size, newFontStyle);
					Invalidate();
				}
			}

			get
			{
				return m_LabelStyle;
			}
        }

		public bool Pressed
		{
			set
			{
                // Highlight colours are applied only to a clickable label with a created handle,
                // and only on a real state change, so repeated mouse events cost nothing.
                if (m_Clickable & (m_MEMDC != null) & (m_Pressed != value))
				{
					m_Pressed = value;

					if (value)
					{
						if (m_LabelStyle == LabelStyle.Normal)
						{
                            OpenNETCF.Drawing.GDIPlus.SetBkColor(m_MEMDC.GetHdc(), OpenNETCF.Drawing.ColorTranslator.ToWin32(SystemColors.Highlight));
                            OpenNETCF.Drawing.GDIPlus.SetTextColor(m_MEMDC.GetHdc(), OpenNETCF.Drawing.ColorTranslator.ToWin32(SystemColors.HighlightText));
						}
						else
						{
                            // Link style keeps the normal background when pressed and shows the
                            // press only through red text.
                            OpenNETCF.Drawing.GDIPlus.SetBkColor(m_MEMDC.GetHdc(), m_WinBackColor);
                            OpenNETCF.Drawing.GDIPlus.SetTextColor(m_MEMDC.GetHdc(), OpenNETCF.Drawing.ColorTranslator.ToWin32(Color.Red));
						}
					}
					else
					{
                        OpenNETCF.Drawing.GDIPlus.SetBkColor(m_MEMDC.GetHdc(), m_WinBackColor);
                        OpenNETCF.Drawing.GDIPlus.SetTextColor(m_MEMDC.GetHdc(), m_WinForeColor);
					}
					Invalidate();
				}
			}

			get
			{
				return m_Pressed;
			}
		}

        public char PartSeparator
        {
            set
            {
                m_Partsep = value;
                SetSeparatorInfo();
                Invalidate();
            }

            get
            {
                return m_Partsep;
            }
        }

        public int PaddingLeft
        {
            set
            {
                m_paddingLeft = value;
                Invalidate();
            }

            get
            {
                return m_paddingLeft;
            }
        }

        public int PaddingRight
        {
            set
            {
                m_paddingRight = value;
                Invalidate();
            }

            get
            {
                return m_paddingRight;
            }
        }

		protected virtual bool ShouldSerializeBorderColor()
		{
			return m_BorderColor != Color.Empty;
		}

		protected virtual bool ShouldSerializeBorderStyle()
		{
			return m_BorderStyle != BorderStyle.None;
		}

		protected virtual bool ShouldSerializeClickable()
		{
			return m_Clickable;
		}

		protected virtual bool ShouldSerializePaddingLeft()
		{
			return m_paddingLeft > 0;
		}

		protected virtual bool ShouldSerializePaddingRight()
		{
			return m_paddingRight > 0;
		}

		protected virtual bool ShouldSerializePartSeparator()
		{
			return m_Partsep != '\0';
		}

		protected virtual bool ShouldSerializePreferLastPart()
		{
			return m_PreferLastPart;
		}

		protected virtual bool ShouldSerializePressed()
		{
			return false;
		}

		protected virtual bool ShouldSerializeStyle()
		{
			return m_LabelStyle != LabelStyle.Normal;
		}

		protected virtual bool ShouldSerializeTextAlignment()
		{
			return m_TextAlignment != ContentAlignment.TopLeft;
		}

		protected virtual bool ShouldSerializeToolTipText()
		{
			return !string.IsNullOrEmpty(m_ToolTipText);
		}


		public ExLabelGDI()
			: base()
        {
			m_WinBackColor = OpenNETCF.Drawing.ColorTranslator.ToWin32(BackColor);
			m_WinForeColor = OpenNETCF.Drawing.ColorTranslator.ToWin32(base.ForeColor);
			m_Enabled = true;
			m_Pressed = false;
			m_BorderStyle = BorderStyle.None;
			m_foreColor = base.ForeColor;
			m_LabelStyle = LabelStyle.Normal;
			m_TextAlignment = ContentAlignment.TopLeft;
        }

		#region Handle creation, deletion and related helper methods

		protected override void OnHandleCreated(System.EventArgs e)
		{
			base.OnHandleCreated(e);
			// Every drawing helper and the pens, fonts and colours in the context depend on this;
			// the setters check it to delay their work until the handle exists.
			m_MEMDC = GraphicsEx.FromHwnd(Handle);
			// Colours and border set before the handle existed (as the Designer does) take effect now.
			m_WinBackColor = OpenNETCF.Drawing.ColorTranslator.ToWin32(BackColor);
			m_WinForeColor = OpenNETCF.Drawing.ColorTranslator.ToWin32(m_Enabled ? ForeColor : SystemColors.GrayText);
			OpenNETCF.Drawing.GDIPlus.SetBkMode(m_MEMDC.GetHdc(), 1);
			OpenNETCF.Drawing.GDIPlus.SetTextColor(m_MEMDC.GetHdc(), m_WinForeColor);
			CreateBorderPen();
		}

		/// <summary>
		/// The GDI objects are released with the handle; they are created again when the handle is
		/// recreated.
		/// </summary>
		protected override void OnHandleDestroyed(System.EventArgs e)
		{          
			base.OnHandleDestroyed(e);
			if (m_MEMDC != null)
				m_MEMDC.Dispose();
			m_MEMDC = null;
			if (m_FontEx != null)
				m_FontEx.Dispose();
			m_FontEx = null;
			m_FontInfo = null;
			if (m_BorderPen != null)
				m_BorderPen.Dispose();
			m_BorderPen = null;
		}

		private void CreateBorderPen()
		{
			if (m_BorderPen != null)
				m_BorderPen.Dispose();
			// The pen width grows with the display DPI, so the border keeps its thickness on
			// high-DPI screens.
			m_BorderPen = new PenEx(m_BorderColor, m_ScaleFactor);
			// At 96 DPI the width is 1 and no offset is needed; wider pens are shifted inward so
			// their full width stays inside the client area.
			penWidthOffset = m_ScaleFactor - 1;
		}

		#endregion

		#region ToolTip-Methods

		/// <summary>
		/// Creates or removes the tooltip and its timer depending on the tooltip text.
		/// </summary>
		private void SetToolTip()
		{
			if (string.IsNullOrEmpty(m_ToolTipText))
			{
				m_ToolTipActive = false;

				if (m_ToolTip != null)
				{
					m_ToolTip.Dispose();
					m_ToolTip = null;
				}
				if (m_ToolTipTimer != null)
				{
					m_ToolTipTimer.Tick -= OnToolTipTimerTick;
					m_ToolTipTimer.Dispose();
					m_ToolTipTimer = null;
				}
			}
			else
			{
				if (m_ToolTipTimer == null)
				{
					m_ToolTipTimer = new Timer();
					m_ToolTipTimer.Enabled = false;
					m_ToolTipTimer.Interval = 500;
					m_ToolTipTimer.Tick += new EventHandler(OnToolTipTimerTick);
				}

				if (m_ToolTip == null)
				{
					m_ToolTip = new ToolTip();

                    // Before the control is placed on a form there is no top level; the tick
                    // handler attaches the tooltip later.
                    if (TopLevelControl != null)
                    {
                        TopLevelControl.Controls.Add(m_ToolTip);
                    }
				}

				m_ToolTip.Text = m_ToolTipText;
				m_ToolTipActive = true;
			}
		}

		#endregion

		#region Public methods

		///<summary>Suspends painting the text until EndUpdate is called.</summary>
		public void BeginUpdate()
		{
			m_StopDrawing = true;
		}

		///<summary>Resumes painting the text by invalidating it after the call of BeginUpdate.</summary>
		public void EndUpdate()
		{
			if (m_StopDrawing)
			{
				m_StopDrawing = false;
				Invalidate();
			}
        }

		#endregion

		#region Event handlers and overrides

		/// <summary>
		/// Left empty to stop flicker: OnPaint fills the background itself, or per character in
		/// autofit mode.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}
        
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
			// Between BeginUpdate and EndUpdate nothing is drawn, so text can be changed several
			// times without repainting.
			if (m_StopDrawing)
				return;

			Rectangle drawingRect = ClientRectangle;

			//Autofit mode draws its background in the loop that processes each letter drawing
			if (m_BorderStyle != BorderStyle.None)
			{
				DrawBorder(m_MEMDC, m_BorderPen, ref drawingRect);
				//Draw body
				if (!m_Autofit)
				{
					DrawBackground(m_MEMDC, drawingRect);

					//Get rid of pen offset etc
					drawingRect.X += m_ScaleFactor << 1;
					drawingRect.Width -= m_ScaleFactor << 2;
				}
			}
			else
			{
				if (!m_Autofit)
				{
					DrawBackground(m_MEMDC, drawingRect);

					//Get rid of pen offset etc
					drawingRect.X += m_ScaleFactor;
					drawingRect.Width -= m_ScaleFactor;
				}
			}

			//Get text
			string layoutText = Text;
			if (string.IsNullOrEmpty(layoutText))
			{
				if (m_Autofit)
				{
					DrawBackground(m_MEMDC, drawingRect);
					OpenNETCF.Drawing.GDIPlus.SetBkColor(m_MEMDC.GetHdc(), m_WinBackColor);
				}
			}
			else
			{
				//Get font and adapt its size if no font is set right now (which can occur if the user hasn't set any font)
				if (m_FontEx == null)
                    SetFontInfo(Font);

				//The y-offset to draw the text at
				int textYOffset = drawingRect.Y + ((drawingRect.Height - m_FontInfo.TextHeight) >> 1);

				//Draw text
				if (m_Autofit)
				{
					//Check if color modus is on -> if it is then we have to take care of the case that the text is not in the color array
					bool drawBack = m_PartBackColors == null;
					if (drawBack)
					{
						DrawBackground(m_MEMDC, drawingRect);
						OpenNETCF.Drawing.GDIPlus.SetBkColor(m_MEMDC.GetHdc(), m_WinBackColor);
					}

					drawingRect.X += m_paddingLeft;
					drawingRect.Width -= (m_paddingLeft + m_paddingRight);

					DrawFittedText(m_MEMDC, layoutText, m_FontEx, drawingRect, !drawBack, textYOffset);
				}
				else
				{
					drawingRect.X += m_paddingLeft;
					drawingRect.Width -= (m_paddingLeft + m_paddingRight);

					if (m_Autoshort)
						layoutText = GetCompactString(m_MEMDC, layoutText, m_FontEx, drawingRect.Width);

					DrawAlignedText(m_MEMDC, layoutText, m_FontEx, SizeF.Empty, drawingRect, textYOffset);
				}
			}

        }

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Pressed = true;
			m_MousePosition = new Point(e.X, e.Y);

			//If sipmenu activated and we right click then show it instead of a tooltip
            if ((e.Button == System.Windows.Forms.MouseButtons.Right) && (ContextMenu != null))
			{
				ContextMenu.Show(this, m_MousePosition);
			}
			else
			{
				// The timer turns a long press into a tooltip; releasing or clicking before 500 ms
				// cancels it.
				if (m_ToolTipActive)
					m_ToolTipTimer.Enabled = true;
			}
		}

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			Pressed = false;

			try
			{
				if (m_ToolTipActive)
				{
					m_ToolTipTimer.Enabled = false;
					if (m_ShowingToolTip)
					{
						m_ToolTip.Visible = false;
						m_ShowingToolTip = false;
					}
				}
			}
			catch (ObjectDisposedException) { }
		}

		protected override void OnClick(EventArgs e)
		{
			if (m_ToolTipActive)
				m_ToolTipTimer.Enabled = false;

			// A press that ended by showing a tooltip does not also count as a click.
			if (!m_ShowingToolTip)
				base.OnClick(e);
		}

		/// <summary>
		/// Execute the most important painting operation: background coloring.
		/// </summary>
		protected void DrawBackground(GraphicsEx grEx, Rectangle layoutRectangle)
		{
			if ((m_Pressed) && (m_LabelStyle != LabelStyle.Link))
				grEx.FillRectangle(SystemColors.Highlight, layoutRectangle);
			else
                grEx.FillRectangle(m_WinBackColor, layoutRectangle);
		}

		/// <summary>
		/// Changes the layout rectangle by the border size and paints the border.
		/// </summary>
		protected void DrawBorder(GraphicsEx grEx, PenEx penEx, ref Rectangle layoutRectangle)
		{
			// Moves the text area in by the pen width so the text starts inside the border.
			layoutRectangle.X += penEx.Width; //Draw only from borderWidth below 0 otherwise the vertical border won't be shown correctly
			layoutRectangle.Y += penEx.Width; //Draw left/right borders now so start with vertical lines

			if (m_BorderStyle == BorderStyle.FixedSingle)
			{
				if (penWidthOffset == 0)
					grEx.DrawRectangle(penEx, ClientRectangle);
				else
				{
					Rectangle drawingRect = ClientRectangle;
					drawingRect.X = penWidthOffset;
					drawingRect.Y = penWidthOffset;
					drawingRect.Width -= penWidthOffset;
					drawingRect.Height -= penWidthOffset;
					grEx.DrawRectangle(penEx, drawingRect);
				}

				layoutRectangle.Width -= penEx.Width << 1;
				layoutRectangle.Height -= penEx.Width << 1;
			}
			else if (m_BorderStyle == BorderStyle.Fixed3D)
			{
				Rectangle drawingRect = ClientRectangle;
				if (penWidthOffset == 0)
				{
					// The 3D style draws its rectangle one pixel larger than the client area, so
					// the right and bottom edges fall outside the control.
					drawingRect.Width += 1;
					drawingRect.Height += 1;
				}
				else
				{
					drawingRect.X = penWidthOffset;
					drawingRect.Y = penWidthOffset;
					drawingRect.Width += 1 + penWidthOffset;
					drawingRect.Height += 1 + penWidthOffset;
				}

				grEx.DrawRectangle(penEx, drawingRect);

				layoutRectangle.Width -= penEx.Width;
				layoutRectangle.Height -= penEx.Width;
			}
		}

		/// <summary>
		/// Called by OnPaint: used for the autofitmodus to draw each char in the fitted width.
		///  </summary>
		protected void DrawFittedText(GraphicsEx grEx, string text, FontEx fontEx, Rectangle layoutRectangle, bool hasPartColors, int textYOffset)
		{
            int rectRight = layoutRectangle.Right;

            //This seems to be about right regarding the offset because the inaccuracy sum is below the half the width
            int accWidth = layoutRectangle.Width % text.Length == 0 ? 0 : 1;
            // Integer division leaves up to text.Length - 1 pixels unused at the right; the last
            // coloured cell is widened below to cover them. Text is never empty here because
            // OnPaint only calls this for non-empty text.
            layoutRectangle.Width = layoutRectangle.Width / text.Length;
            int charWidth = layoutRectangle.Width;

            if ((m_CachedCenterOffsets == null) || (layoutRectangle.Width != cur_AutofitRCWidth))
            {
                // The offsets cache is static and keyed only by letter, so it is valid for one
                // character-cell width and one font; it is dropped whenever the cell width
                // changes, and shared by every autofit label of that width.
                m_CachedCenterOffsets = new Dictionary<string, int>(5);
                cur_AutofitRCWidth = layoutRectangle.Width;
            }

            for (int index = 0; index < text.Length; index++)
            {
                string singleLetter = text.Substring(index, 1);

                //Get offset of the character to center the character in the drawing rectangle width (and thus get each character starting exactly at the appropriate x-position)
                int centerOffset;

                //Lookup the center offset from the last letter drawing, will be present if the same letter was drawn before
                if (!m_CachedCenterOffsets.TryGetValue(singleLetter, out centerOffset))
                {
                    // Ceiling rounds up half of the spare cell width. Example: a 10 px cell and a
                    // 7.4 px glyph give ceil(1.3) = 2, plus accWidth.
                    centerOffset = (int)Math.Ceiling((layoutRectangle.Width - grEx.MeasureString(singleLetter, fontEx).Width) / 2) + accWidth; //Ceiling: we would have a width overflow if we floor the value
                    m_CachedCenterOffsets.Add(singleLetter, centerOffset);
                }

                //Check if a back-color for each label part was set (the count of colors can differ from letter count because you can make the control bigger if really needed by the letters but only want to color the used amount of parts)
                if (hasPartColors)
                {
                    //Draw indiviual background character
                    if (index < m_PartBackColors.Length)
                    {
                        //This check is needed because the autofit label can contain another width that is 1px more width compared to the pure sum of the letters. 
                        //For this to know we have to check whether the loop reaches its end, and in that case get the overall size (which isn't layoutRectangle.Width * text.Length) and recalculate the width to span up till the right border of
                        //the whole drawing rectangle
                        if (index == (text.Length - 1))
                        {
                            // Stretches the last cell to rectRight so the rounding remainder gets
                            // its colour and is not left unpainted.
                            layoutRectangle.Width += rectRight - (layoutRectangle.X + layoutRectangle.Width);
                        }

                        int currentctolor = OpenNETCF.Drawing.ColorTranslator.ToWin32(m_PartBackColors[index]);
                        grEx.FillRectangle(currentctolor, layoutRectangle);
                        OpenNETCF.Drawing.GDIPlus.SetBkColor(grEx.GetHdc(), currentctolor);
                    }
                    else //Reset background back to normal
                    {
                        //First fill the rest params partbackcolors can't cover (as we can have a greater drawingrect than partbackcolor count)
						layoutRectangle.Width = rectRight - layoutRectangle.Left;

						grEx.FillRectangle(m_WinBackColor, layoutRectangle);
						OpenNETCF.Drawing.GDIPlus.SetBkColor(grEx.GetHdc(), m_WinBackColor);

                        //Set drawing width back to normal
                        layoutRectangle.Width = charWidth;           
                        hasPartColors = false; //If the color index is higher than the available color-parts we don't want to paint the remaining letters in parent foreground color but in normal textcolor
                    }
                }

                //Draw character with given color and center it by the calculated offset
                DrawTextLine(grEx, singleLetter, 1, fontEx, layoutRectangle.X + centerOffset, textYOffset);

                //Adapt x-drawing start
                layoutRectangle.X += layoutRectangle.Width;
            }
        }

		protected void DrawAlignedText(GraphicsEx grEx, string aText, FontEx fontEx, SizeF sizeText, Rectangle layoutRectangle, int textYOffset)
		{
			if (m_TextAlignment == ContentAlignment.TopLeft)
			{
				DrawTextLine(grEx, aText, aText.Length, fontEx, layoutRectangle.X, textYOffset);
			}
			else
			{
				if (sizeText == SizeF.Empty)
                    sizeText = m_MEMDC.MeasureString(aText, fontEx);

                // This goes negative when the text is wider than the area; the text then starts
                // left of the area and is clipped.
                int drawingRest = layoutRectangle.Width - (int)sizeText.Width;
				//Get difference between the drawing rect and the text rect, if positve we can position the text in the desired way
				if (m_TextAlignment == ContentAlignment.TopCenter)
					drawingRest = drawingRest / 2;
				else
				{
					// For right-style alignment, a gap of two scale units is kept from the right
					// edge, but only when the text has room for it.
					if ((int)sizeText.Width + 2 * m_ScaleFactor < layoutRectangle.Width)
						drawingRest -= 2 * m_ScaleFactor;
				}

				DrawTextLine(grEx, aText, aText.Length, fontEx, layoutRectangle.X + drawingRest, textYOffset);
			}
		}

		protected void DrawTextLine(GraphicsEx grEx, string aText, int textLenght, FontEx fontEx, int x, int y)
		{
			OpenNETCF.Drawing.GDIPlus.ExtTextOut(grEx.GetHdc(), x, y, 0, IntPtr.Zero, aText, textLenght, IntPtr.Zero);
		}

		#endregion

		#region Event callbacks

		private void OnToolTipTimerTick(object sender, EventArgs e)
		{
			try
			{
				m_ToolTipTimer.Enabled = false;

				if (m_ToolTip != null)
				{
					if (m_ToolTip.Parent == null)
					{
						// The tooltip is attached to the top-level form here when SetToolTip ran
						// before the control had a parent form.
						TopLevelControl.Controls.Add(m_ToolTip);
					}
									
					Point location = PointToClient(m_MousePosition);
					// Negative coordinates are mirrored to positive ones so the tooltip is never
					// placed off the top or left edge.
					location.X = Math.Abs(location.X);
					location.Y = Math.Abs(location.Y);

					m_ToolTip.Show(location);

					m_ShowingToolTip = true;
				}
				else if (ContextMenu != null)
				{
					ContextMenu.Show(this, m_MousePosition);
				}
			}
			catch (ObjectDisposedException) { }
		}
		
		#endregion

		#region Helper methods

		/// <summary>
		/// Helper method to calculate the position of the first letter that can't be drawn on the layout area anymore (parameters are filtered/modified in next function depending on needed calculations).
		/// </summary>
		private static int CalculateTextEnd(GraphicsEx grEx, FontEx fontEx, string aText, bool aSetTextWidth, ref int textWidth, int useableRectWidth, bool exactMeasure)
		{
			if (aSetTextWidth)
				textWidth = (int)grEx.MeasureString(aText, fontEx).Width;

			//Nothing to measure (e.g. an empty part)
			if (textWidth <= 0)
				return aText.Length;

			// Estimates how many characters fit by assuming every character has the same width.
			// Example: 20 chars measured at 200 px with 120 px free gives 12.
			// A width too small for any character gives 0, not a negative length.
			int length = Math.Max(0, (aText.Length * useableRectWidth) / textWidth);

			//No need to cut if we can take all that's here
			if (length >= aText.Length)
			{
				return aText.Length;
			}
			else if (exactMeasure) //Else if length is below aText.Length we can measure exactly where we exceed with a loop
			{
				// Exact mode steps back one character at a time until the prefix fits, but keeps
				// at least one character. textWidth is overwritten with the width of the last
				// prefix measured.
				while ((textWidth = (int)grEx.MeasureString(aText.Substring(0, length), fontEx).Width) > useableRectWidth)
				{
					if (length <= 1)
						break;

					length--;
				}
			}

			return length;
		}

		/// <summary>Prepares the string for Autoshort mode by checking its size.</summary>
		/// <returns>The modified string. If unmodified nothing was calculated and the reference to the same string is returned next to its width if needed.</returns>
		private string GetCompactString(GraphicsEx grEx, string aText, FontEx fontEx, int availWidth)
		{
			SizeF textSize = m_MEMDC.MeasureString(aText, m_FontEx);
			if (textSize.Width > availWidth)
			{
				string compactString;

				//Keep in mind modification of reference is desired, as we always exit after adapting the string

				if (HasPartSeparator())
				{
					string[] parts = aText.Split(m_Partsep);
					int parcount = parts.Length;
					if (parcount > 1)
					{
						string separator = m_Partsep.ToString();

						// Starting budget per part: the space left after all separators, split
						// evenly. Example: 200 px, 3 parts, 5 px separator gives (200 - 10) / 3 =
						// 63.
						int equalWidth = (availWidth - (parcount - 1) * m_FontInfo.SeparatorWidth) / parcount;
						int usedWidth = 0;

						DrawPartData[] drawData = new DrawPartData[parcount];

                        if (m_PreferLastPart)
                        {
                            //Prefer last part -> minimize others
                            int lastIndex = parcount - 1;
                            DrawPartData lastPartData = new DrawPartData(lastIndex, parts[lastIndex].Length, -1);

                            //Check if last Part fits already in
                            lastPartData.CutLength = CalculateTextEnd(grEx, fontEx, parts[lastIndex], true, ref lastPartData.Width, equalWidth, false);
                            if (lastPartData.CutLength != lastPartData.Length)
                            {
                                //Determine other parts if some space is/will be available
                                int newWidth = availWidth - ((parcount - 1) * m_FontInfo.SeparatorWidth) * 2;
                                if (lastPartData.Width < newWidth)
                                {
                                    //Set calculated text end
                                    lastPartData.CutLength = CalculateTextEnd(grEx, fontEx, parts[lastIndex], false, ref lastPartData.Width, newWidth, false);
                                }
                                else
                                {
                                    //Draw other parts
                                    if (availWidth < 2 * m_FontInfo.EllipseWidth + m_FontInfo.SeparatorWidth)
                                    {
                                        lastPartData.CutLength = CalculateTextEnd(grEx, fontEx, parts[lastIndex], false, ref lastPartData.Width, availWidth, true);
                                        compactString = parts[lastIndex].Substring(0, lastPartData.CutLength);
                                    }
                                    else
                                    {
                                        lastPartData.CutLength = CalculateTextEnd(grEx, fontEx, parts[lastIndex], false, ref lastPartData.Width, availWidth - m_FontInfo.EllipseWidth - m_FontInfo.SeparatorWidth, true);
                                        if (lastPartData.CutLength == lastPartData.Length)
                                        {
                                            //Prepend ellipse as start separator of last part
                                            compactString = "..." + separator + parts[lastIndex].Substring(0, lastPartData.CutLength);
                                        }
                                        else
                                        {
                                            //Add 2 ellipses as start and end separator of last part
                                            lastPartData.CutLength = CalculateTextEnd(grEx, fontEx, parts[lastPartData.Index], false, ref lastPartData.Width, availWidth - 2 * m_FontInfo.EllipseWidth - m_FontInfo.SeparatorWidth, true);
                                            compactString = "..." + separator + parts[lastIndex].Substring(0, lastPartData.CutLength) + "...";
                                        }
                                    }

                                    return compactString;
                                }
                            }

                            // The last part is settled now, so the remaining parts share what it
                            // leaves. parcount from here on counts only unsettled parts.
                            parcount--;

                            usedWidth += lastPartData.Width; //We could also wait for the for loop to finish and instead of setting the flags in the data part results, we could do it outer with the overflow handling
                            //So we adapt the level of minimizing
                            equalWidth = (availWidth - parcount * m_FontInfo.SeparatorWidth - usedWidth) / parcount;

                            lastPartData.IsAdjusted = true;
                            drawData[lastIndex] = lastPartData;
                        }


                        bool restart = true;
                        // Each time a part fits whole, its unused share goes to the others and the
                        // scan restarts, because parts checked earlier may now fit too.
                        while (restart)
                        {
                            restart = false;

                            //Check for every part
                            for (int i = 0; i < parts.Length; i++)
                            {
                                //Check whether shortened string is even needed by getting the text's width (calculating the draw end of the part)
                                if (drawData[i] == null)
                                    drawData[i] = new DrawPartData(i, parts[i].Length, -1);
                                else if (drawData[i].IsAdjusted)
                                    continue;

                                //Thouroughly anaylize part width
                                drawData[i].CutLength = CalculateTextEnd(grEx, fontEx, parts[i], true, ref drawData[i].Width, equalWidth, true);

                                if (drawData[i].CutLength == drawData[i].Length)
                                {
                                    drawData[i].IsAdjusted = true;

                                    //Don't recalc if we're the last
                                    if (parcount > 1)
                                    {
                                        parcount--;

                                        usedWidth += drawData[i].Width; //We could also wait for the for loop to finish and instead of setting the flags in the data part results, we could do it outer with the overflow handling
                                        //So we adapt the level of minimizing
                                        equalWidth = (availWidth - (parts.Length - 1) * m_FontInfo.SeparatorWidth - usedWidth) / parcount;

                                        //Start again to check if other parts can be completely displayed now
                                        restart = true;
                                        break;
                                    }
                                }
                            }
                        }

                        //Now generate string using calculated data
                        System.Text.StringBuilder concatenator = new System.Text.StringBuilder();
                        for (int i = 0; i < drawData.Length; i++)
                        {
                            //Adapt the too big parts cause of a lack of space in the drawingedrect
                            if (!drawData[i].IsAdjusted)
                            {
                                // Parts that still do not fit are cut to their share minus the
                                // ellipsis width. With no room for even the ellipsis they drop to
                                // zero characters, leaving just "...".
                                drawData[i].CutLength = equalWidth > m_FontInfo.EllipseWidth ? CalculateTextEnd(grEx, fontEx, parts[i], true, ref drawData[i].Width, equalWidth - m_FontInfo.EllipseWidth, true) : 0;
                            }

                            concatenator.Append(parts[i].Substring(0, drawData[i].CutLength));
                            // An ellipsis is added only when characters were actually removed.
                            if (drawData[i].CutLength < drawData[i].Length)
                                concatenator.Append("...");

                            if (i < drawData.Length - 1)
                                concatenator.Append(separator);
                        }

                        compactString = concatenator.ToString();
                        return compactString;
                    }
				}

				//If aText still here check and cut shorten it in single string form
				//aText.Length is no a good width so we need to measure it exactly
				int textWidth = (int)textSize.Width;
				// Fallback with no separator, or with only one part: cut the whole text once,
				// leaving room for the trailing ellipsis.
				compactString = aText.Substring(0, CalculateTextEnd(grEx, fontEx, aText, false, ref textWidth, availWidth - m_FontInfo.EllipseWidth, false)) + "...";
				return compactString;
			}
			else
				return aText;
		}

		#endregion

		#region Font related methods

		private void SetFontInfo(Font aFont)
		{
			if (m_FontEx != null)
				m_FontEx.Dispose();

			m_FontEx = new FontEx(aFont.Name, aFont.Size, aFont.Style);
			// The font is selected into the device context once here. ExtTextOut then draws with
			// whatever font and colours the context currently holds.
			OpenNETCF.Drawing.GDIPlus.SelectObject(m_MEMDC.GetHdc(), m_FontEx.ToHfont());

			//Try to load an entry from the cache
			if (m_CachedFontInfos == null)
				m_CachedFontInfos = new Dictionary<Font, FontInfo>(2);

			// The font-metrics cache is static and shared by all instances, keyed by the Font
			// object. A new Font with equal values may still miss the cache, depending on how Font
			// compares.
			if (!m_CachedFontInfos.TryGetValue(aFont, out m_FontInfo))
			{
				m_FontInfo = new FontInfo();
				SizeF strMeasures = m_MEMDC.MeasureString("...", m_FontEx);
				m_FontInfo.TextHeight = (int)strMeasures.Height;
				m_FontInfo.EllipseWidth = (int)strMeasures.Width;

				// Must run after m_FontInfo is assigned, since SetSeparatorInfo writes into it.
				// The separator width is then stored in the shared cache entry.
				SetSeparatorInfo();

				m_CachedFontInfos.Add(aFont, m_FontInfo);
			}
		}

		private void SetSeparatorInfo()
		{
			// Before a font has been set there is nothing to store. SetFontInfo measures the
			// separator later.
			if (m_FontInfo != null)
			{
				if (HasPartSeparator())
					m_FontInfo.SeparatorWidth = (int)m_MEMDC.MeasureString(m_Partsep.ToString(), m_FontEx).Width;
				else
					m_FontInfo.SeparatorWidth = 0;
			}
		}

		#endregion

		#region Internal helper classes

		/// <summary>Stores all data related to drawing a label part, used in autoshortmode.</summary>
		internal class DrawPartData
		{
			public int CutLength, Index, Length, Width;
			public bool IsAdjusted;

			public DrawPartData(int index, int length, int width)
			{
				Index = index;
				Length = length;
				Width = width;
				CutLength = length;
			}
		}

		/// <summary>Stores all important font attribute sizes of the current font used by the label.</summary>
		internal class FontInfo
		{
			//Description: http://download.microsoft.com/download/b/2/f/b2f08bcf-c169-4258-b6ae-3bf602f21a3c/Appendix%20G%20-fonts.pdf
			//http://msdn.microsoft.com/en-us/library/system.drawing.fontfamily.getlinespacing.aspx
			public int EllipseWidth, SeparatorWidth, TextHeight;
		}

		#endregion

		#region Helper methods

		public bool HasPartSeparator()
		{
			// '\0' means no separator, and autoshort then always cuts the text as one string.
			return !(m_Partsep == '\0');
		}

		public void ChangeText(string text)
		{
			Text = text;
		}

		#endregion

		#region Designer enums

		public enum LabelStyle
		{
			Normal,
			Link
		}

		public enum LabelDrawStyle
		{
			Normal,
			Autoshort,
			Autofit
		}

		#endregion
	}
}
