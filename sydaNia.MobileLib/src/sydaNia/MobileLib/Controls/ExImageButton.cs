/*
 * Draws a bitmap button, with optional border, focus rectangle and centred text, into an offscreen
 * bitmap that OnPaint then copies to the screen. Property setters and focus handlers set
 * m_ForceDrawing and call Invalidate, and CreateMemoryBitmap redraws the buffer only when that
 * flag is set or the buffer is missing. Mouse and Enter key input drive Pressed: a Button is
 * pressed on down and released on up, while a ToggleButton flips on down. Changes to Pressed raise
 * PressStateChanged, which is held back until mouse up while the mouse is down. A half-second
 * timer shows a tooltip during a held tap, and BeginUpdate/EndUpdate suspend painting.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace sydaNia.MobileLib.Controls
{
	/// <summary>
	/// A Image Button.
	/// Provides Transparency and Simulates a 3d button using a border.
	/// How to use:
	/// 	Add 2 Images (bitmaps) one for the buttom not pressed, another for the pressed state. 
	/// 	Surround with a extra border the Pressed Image.
	///		Size the button to the size of the images.
	///		Optionally make the Image transparent using a specific color.
	///		Optionally add a ToolTip.
	/// </summary>
	public class ExImageButton : Control, ISupportInitialize
	{
		#region ButtonTypes
		public enum ButtonTypes
		{
			Button = 0,
			ToggleButton = 1,
		}
		#endregion

		#region Private field members
		/// <summary>
		/// Integer division, so 96 to 191 dpi gives 1 and 192 dpi gives 2; used as pen width and as
		/// part of the border inset.
		/// </summary>
		private static readonly int m_ScaleFactor = Static.DpiX / 96;
		/// <summary>
		/// One extra pixel of inset on high-dpi screens, zero otherwise; added to the scale factor
		/// in DrawBorder and DrawFocusRect.
		/// </summary>
		private static readonly int m_offsetVGA = m_ScaleFactor > 1 ? 1 : 0;
		private Alignment m_Alignment = Alignment.MiddleCenter;
		private bool m_Enabled = true;
		/// <summary>
		/// Cached colour-key attributes built in DrawImageButton; set to null whenever the image or
		/// enabled state changes so the key is taken again from the image then drawn.
		/// </summary>
		private ImageAttributes m_ia;
		/// <summary>
		/// Captured only when the parent changes; CreateMemoryBitmap clears the buffer with it
		/// because OnPaintBackground paints nothing.
		/// </summary>
		private Color m_parentBackColor;
		private BorderStyle m_BorderStyle;
		private ButtonTypes m_Btntype;
		/// <summary>
		/// Buffer sized to the control; disposed on resize and image change so the next paint
		/// creates one of the new size.
		/// </summary>
		private Bitmap m_BmpOffscreen;
		private Bitmap m_ImageButtonUp;
		private Bitmap m_ImageButtonDown;
		private Bitmap m_DisabledImage;
		private bool m_AutoResize;
		private bool m_AutoTransparent;
		/// <summary>
		/// Set by BeginUpdate and BeginInit; while true OnPaint returns without drawing.
		/// </summary>
		private bool m_StopDrawing;
		/// <summary>
		/// Tells CreateMemoryBitmap to redraw an existing buffer; cleared after each paint.
		/// </summary>
		private bool m_ForceDrawing;
		private bool m_AutoCreateDisabledImage;
		private bool m_Focused;
		private bool m_Pressed;
		/// <summary>
		/// Set by the Pressed setter and cleared by OnPressedChanged, so a deferred change is
		/// raised once at mouse up.
		/// </summary>
		private bool m_PressStateChanged;
		/// <summary>
		/// True between mouse down and up; while true the Pressed setter does not raise the event
		/// itself.
		/// </summary>
		private bool m_MouseDown;
		private bool m_ShowingToolTip;
		/// <summary>
		/// True only while tooltip text is non-empty, which is also when the timer and tooltip
		/// exist.
		/// </summary>
		private bool m_ToolTipActive;
		/// <summary>
		/// Client coordinates of the last mouse down, reused by the timer tick to place the tooltip
		/// or context menu.
		/// </summary>
		private Point m_MousePosition;
		private Timer m_ToolTipTimer;
		private ToolTip m_ToolTip;
		private string m_ToolTipText;
		#endregion

		#region Events
		public event System.EventHandler PressStateChanged;
		#endregion

		#region Ctor
		/// <summary>
		/// Focus and key handlers are attached here and detached in Dispose.
		/// </summary>
		public ExImageButton()
		{
			EnableDisableEvents(true);
		}
		#endregion

		#region Public properties
		public string ToolTipText
		{
			get { return m_ToolTipText; }
			// Outside design time this creates or tears down the tooltip and its timer through
			// SetToolTip.
			set
			{
				m_ToolTipText = value;
				if (!Static.IsDesignTime)
					SetToolTip();
			}
		}

		[DefaultValue(true)]
		public new bool Enabled
		{
			get { return m_Enabled; }
			// Clears the cached colour key because the drawn image may switch between the normal
			// and disabled bitmaps.
			set
			{
				if (m_Enabled != value)
				{
					m_Enabled = value;
					base.Enabled = value;
					m_ia = null;
					m_ForceDrawing = true;
					HideTooltip();
					Invalidate();
				}
			}
		}

		[DefaultValue(System.Windows.Forms.BorderStyle.FixedSingle)]
		public BorderStyle BorderStyle
		{
			get { return m_BorderStyle; }
			set
			{
				m_BorderStyle = value;
				m_ForceDrawing = true;
				Invalidate();
			}
		}

		[DefaultValue(sydaNia.MobileLib.Controls.Alignment.MiddleCenter)]
		public Alignment Alignment
		{
			get { return m_Alignment; }
			set
			{
				if (m_Alignment != value)
				{
					m_Alignment = value;
					m_ForceDrawing = true;
					Invalidate();
				}
			}
		}

		[DefaultValue(false)]
		public bool AutoResize
		{
			get { return m_AutoResize; }
			set
			{
				if (m_AutoResize != value)
				{
					m_AutoResize = value;
					m_ForceDrawing = true;
					Invalidate();
				}
			}
		}

		[DefaultValue(true)]
		public bool AutoTransparent
		{
			get { return m_AutoTransparent; }
			set
			{
				if (m_AutoTransparent != value)
				{
					m_AutoTransparent = value;
					m_ForceDrawing = true;
					Invalidate();
				}
			}
		}

		[DefaultValue(false)]
		public bool Pressed
		{
			get { return m_Pressed; }
			set
			{
				if (m_Pressed != value)
				{
					m_Pressed = value;
					m_ForceDrawing = true;
					Invalidate();
					m_PressStateChanged = true;
					// While the mouse is held the event waits for OnMouseUp, which checks
					// m_PressStateChanged.
					if (!m_MouseDown)
						OnPressedChanged(new System.EventArgs());
				}
			}
		}

		[DefaultValue((string)null)]
		public Bitmap ImageButtonUp
		{
			get { return m_ImageButtonUp; }
			// Also clears DisabledImage, whether it was set by the caller or generated from the
			// previous up image.
			set
			{
				m_ImageButtonUp = value;
				DisposeDoubleBuffer();
				m_DisabledImage = null;
				m_ia = null;
				m_ForceDrawing = true;
				Invalidate();
			}
		}

		[DefaultValue((string)null)]
		public Bitmap ImageButtonDown
		{
			get { return m_ImageButtonDown; }
			set
			{
				m_ImageButtonDown = value;
				DisposeDoubleBuffer();
				m_ia = null;
				m_ForceDrawing = true;
				Invalidate();
			}
		}

		[DefaultValue((string)null)]
		public Bitmap DisabledImage
		{
			get { return m_DisabledImage; }
			// Only repaints when disabled, since the disabled image is not drawn otherwise.
			set
			{
				m_DisabledImage = value;
				if (!m_Enabled)
				{
					DisposeDoubleBuffer();
					m_ia = null;
					m_ForceDrawing = true;
					Invalidate();
				}
			}
		}

		[DefaultValue(ButtonTypes.Button)]
		public ButtonTypes ButtonType
		{
			get { return m_Btntype; }
			set
			{
				m_Btntype = value;
				m_ForceDrawing = true;
				Invalidate();
			}
		}

		[DefaultValue(Speaker.Tones.MB_OK)]
		public Speaker.Tones ClickTone { get; set; }

		[DefaultValue(false)]
		public bool DoClickTone { get; set; }

		/// <summary>
		/// When true, Dispose disposes the up, down and disabled bitmaps, so callers must not reuse
		/// them afterwards.
		/// </summary>
		[DefaultValue(true)]
		public bool HandleImageDispose { get; set; }
		#endregion

		#region ShouldSerialize
		/// <summary>
		/// The designer writes a property only when its ShouldSerialize method returns true;
		/// Enabled is written only when it is false.
		/// </summary>
		protected virtual bool ShouldSerializeEnabled()
		{
			return !m_Enabled;
		}

		protected virtual bool ShouldSerializePressed()
		{
			return m_Pressed;
		}

		protected virtual bool ShouldSerializeAutoResize()
		{
			return m_AutoResize;
		}

		protected virtual bool ShouldSerializeAutoTransparent()
		{
			return m_AutoTransparent;
		}

		protected virtual bool ShouldSerializeBorderStyle()
		{
			return m_BorderStyle != BorderStyle.None;
		}

		protected virtual bool ShouldSerializeButtonType()
		{
			return m_Btntype != ButtonTypes.Button;
		}

		protected virtual bool ShouldSerializeAlignment()
		{
			return m_Alignment != Alignment.MiddleCenter;
		}

		protected virtual bool ShouldSerializeDoClickTone()
		{
			return DoClickTone;
		}

		protected virtual bool ShouldSerializeHandleImageDispose()
		{
			return HandleImageDispose;
		}

		/// <summary>
		/// Compares with the enum's zero value.
		/// </summary>
		protected virtual bool ShouldSerializeClickTone()
		{
			return ClickTone != default(Speaker.Tones);
		}

		protected virtual bool ShouldSerializeImageButtonUp()
		{
			return m_ImageButtonUp != null;
		}

		protected virtual bool ShouldSerializeImageButtonDown()
		{
			return m_ImageButtonDown != null;
		}

		protected virtual bool ShouldSerializeDisabledImage()
		{
			return m_DisabledImage != null;
		}

		protected virtual bool ShouldSerializeToolTipText()
		{
			return !string.IsNullOrEmpty(m_ToolTipText);
		}
		#endregion

		#region Receive Focus Event
		void ControlImageButton_GotFocus(object sender, System.EventArgs e)
		{
			m_Focused = true;
			m_ForceDrawing = true;
			Invalidate();
		}
		#endregion

		#region Lost Focus Event
		void ControlImageButton_LostFocus(object sender, System.EventArgs e)
		{
			m_Focused = false;
			m_ForceDrawing = true;
			Invalidate();
		}
		#endregion

		#region KeyDown Event
		/// <summary>
		/// Arrow keys move focus among siblings and Enter presses the button; the repeated Enter of
		/// a held key flips a toggle each time.
		/// </summary>
		void ControlImageButton_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Left:
				case Keys.Up:
					// Arguments are forward, tabStopOnly, nested and wrap, so with wrap false
					// focus stops at the first or last control instead of cycling.
					Parent.SelectNextControl(this, false, true, false, false);
					break;
				case Keys.Right:
				case Keys.Down:
					Parent.SelectNextControl(this, true, true, false, false);
					break;
				case Keys.Enter:
					if (m_Btntype == ButtonTypes.Button)
						Pressed = true;
					else if (m_Btntype == ButtonTypes.ToggleButton)
						Pressed = !m_Pressed;
					break;
			}
		}
		#endregion

		#region KeyUp Event
		void ControlImageButton_KeyUp(object sender, KeyEventArgs e)
		{
			// Only a Button is released and clicked from the keyboard; a ToggleButton changes
			// state on KeyDown and raises no Click here.
			if (m_Pressed && e.KeyCode == Keys.Enter && m_Btntype != ButtonTypes.ToggleButton)
			{
				Pressed = false;
				OnClick(System.EventArgs.Empty);
			}
		}
		#endregion

		#region OnToolTipTimerTick Event
		private void OnToolTipTimerTick(object sender, System.EventArgs e)
		{
			// Exceptions from a control or form disposed before the tick are swallowed.
			try
			{
				// Disabling first makes the timer fire once per mouse down.
				m_ToolTipTimer.Enabled = false;

				if (m_ToolTip != null)
				{
					// SetToolTip adds the tooltip to the top-level control only if one existed
					// then, so it is added here on first display.
					if (m_ToolTip.Parent == null) // for VGA forms
						TopLevelControl.Controls.Add(m_ToolTip);

					Point p = PointToClient(m_MousePosition);
					// Negative coordinates are folded to positive ones before showing.
					p.X = System.Math.Abs(p.X);
					p.Y = System.Math.Abs(p.Y);
					m_ToolTip.Show(p);

					m_ShowingToolTip = true;
				}
				else if (ContextMenu != null)
					ContextMenu.Show(this, m_MousePosition);
			}
			catch (System.ObjectDisposedException)
			{
			}
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Unhooks the handlers and frees the buffer; the bitmaps are disposed only when
		/// HandleImageDispose is true.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				EnableDisableEvents(false);
				DisposeDoubleBuffer();

				if (HandleImageDispose)
				{
					if (m_ImageButtonUp != null)
					{
						m_ImageButtonUp.Dispose();
						m_ImageButtonUp = null;
					}
					if (m_ImageButtonDown != null)
					{
						m_ImageButtonDown.Dispose();
						m_ImageButtonDown = null;
					}
					if (m_DisabledImage != null)
					{
						m_DisabledImage.Dispose();
						m_DisabledImage = null;
					}
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region OnParentChanged
		protected override void OnParentChanged(System.EventArgs e)
		{
			base.OnParentChanged(e);
			m_parentBackColor = Parent == null ? Color.Empty : Parent.BackColor;
		}
		#endregion

		#region Appearance overrides
		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				m_ForceDrawing = true;
				Invalidate();
			}
		}

		public override Font Font
		{
			get { return base.Font; }
			set
			{
				base.Font = value;
				m_ForceDrawing = true;
				Invalidate();
			}
		}

		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set
			{
				base.ForeColor = value;
				m_ForceDrawing = true;
				Invalidate();
			}
		}

		/// <summary>
		/// The buffer size must match the control, so it is dropped and recreated at the next
		/// paint.
		/// </summary>
		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize(e);
			DisposeDoubleBuffer();
			m_ForceDrawing = true;
			Invalidate();
		}
		#endregion

		#region OnPaintBackground
		/// <summary>
		/// Left empty because the buffer covers the whole control, and erasing first would cause
		/// flicker.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}
		#endregion

		#region OnPaint
		protected override void OnPaint(PaintEventArgs e)
		{
			if (m_StopDrawing)
				return;

			// Redraws the buffer only if forced or missing, otherwise the last image is reused.
			CreateMemoryBitmap();
			e.Graphics.DrawImage(m_BmpOffscreen, 0, 0);

			m_ForceDrawing = false;
		}
		#endregion

		#region OnMouseDown
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);

			m_MouseDown = true;
			m_MousePosition = new Point(e.X, e.Y);

			// A right button with a context menu shows it at once; otherwise the tooltip timer
			// starts if a tooltip exists.
			if (e.Button == MouseButtons.Right && ContextMenu != null)
				ContextMenu.Show(this, m_MousePosition);
			else if (m_ToolTipActive)
				m_ToolTipTimer.Enabled = true;

			// m_MouseDown is already true, so these changes only mark PressStateChanged as
			// pending.
			if ( m_Btntype == ButtonTypes.Button )
				Pressed = true;
			else if ( m_Btntype == ButtonTypes.ToggleButton )
				Pressed = !m_Pressed;
		}
		#endregion

		#region OnMouseUp
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			m_MouseDown = false;

			try
			{
				if ( m_ToolTipActive )
				{
					m_ToolTipTimer.Enabled = false;
					HideTooltip();
				}

				// For a Button tap: down sets Pressed true (deferred), then this line sets it
				// false with m_MouseDown false, so one event fires with Pressed false and clears
				// the flag, and the check below does nothing. For a ToggleButton the flag from
				// down is still set, so the check below raises one event with the new state.
				if (m_Btntype == ButtonTypes.Button)
					Pressed = false;
				if (m_PressStateChanged)
					OnPressedChanged(new System.EventArgs());
			}
			catch (System.ObjectDisposedException)
			{
			}
		}
		#endregion

		#region OnClick
		protected override void OnClick(System.EventArgs e)
		{
			// Stops a pending tooltip so it does not appear after the click.
			if (m_ToolTipActive)
				m_ToolTipTimer.Enabled = false;

			// While a tooltip is showing the click tone and Click event are skipped.
			if (!m_ShowingToolTip)
			{
				if (DoClickTone)
					Speaker.Beep(ClickTone);

				base.OnClick(e);
			}
		}
		#endregion

		#region OnPressedChanged
		protected void OnPressedChanged(System.EventArgs e)
		{
			if (PressStateChanged != null)
				PressStateChanged.Invoke(this, e);
			// Cleared even with no subscribers, so a deferred change is not raised later.
			m_PressStateChanged = false;
		}
		#endregion

		#region DrawBorder
		/// <summary>
		/// Uses the caller's pen and changes its colour when disabled. Called only when BorderStyle
		/// is not None, so a pressed button without a border style gets no border.
		/// </summary>
		protected void DrawBorder(Graphics gr, Pen pen, ref Rectangle drawbounds)
		{
			if (!m_Enabled)
				pen.Color = SystemColors.ControlDark;

			if (m_BorderStyle == BorderStyle.FixedSingle || m_Pressed)
			{
				// Example: at 192 dpi arc is 2 + 1 = 3, so a 48x48 client rectangle gives a 45x45
				// border drawn at (1,1). The shrunk rectangle is returned through ref and used as
				// the text area.
				int arc = m_ScaleFactor + m_offsetVGA;
				drawbounds.Width -= arc;
				drawbounds.Height -= arc;
				gr.DrawRectangle(pen, m_offsetVGA, m_offsetVGA, drawbounds.Width, drawbounds.Height);
			}
			else if (m_BorderStyle == BorderStyle.Fixed3D)
				gr.DrawRectangle(pen, m_offsetVGA, m_offsetVGA, drawbounds.Width, drawbounds.Height);
		}

		#endregion

		#region DrawFocusRect
		/// <summary>
		/// Works on a copy of the rectangle; at 96 dpi a 48x48 control gets a focus rectangle at
		/// (1,1) sized 46x46.
		/// </summary>
		protected void DrawFocusRect(Graphics gr, Pen pen, Rectangle drawbounds)
		{
			if (m_Focused && m_Enabled)
			{
				int arc = (m_ScaleFactor + m_offsetVGA);
				drawbounds.Inflate(-arc, -arc);
				gr.DrawRectangle(pen, drawbounds);
			}
		}
		#endregion

		#region DrawImageButton
		/// <summary>
		/// Without AutoResize the image is placed by Alignment and clipped to the control; with
		/// AutoResize the whole image is stretched to drawbounds.
		/// </summary>
		protected void DrawImageButton(Graphics gr, Rectangle drawbounds)
		{
			Bitmap image = GetImage();
			if (image != null)
			{
				int xoffset = 0;
				int yoffset = 0;
				int width = drawbounds.Width;
				int height = drawbounds.Height;
				int imageWidth = image.Width;
				int imageHeight = image.Height;
				Rectangle sourceBounds = new Rectangle(0, 0, imageWidth, imageHeight);

				if (m_AutoResize == false)
				{
					switch (m_Alignment)
					{
						case Alignment.TopLeft:
							break;
						case Alignment.TopCenter:
							xoffset = (width / 2) - (imageWidth / 2);
							break;
						case Alignment.TopRight:
							xoffset = width - imageWidth;
							break;
						case Alignment.MiddleLeft:
							yoffset = (height / 2) - (imageHeight / 2);
							break;
						case Alignment.MiddleCenter:
							// Example: control 40 wide, image 20 wide gives xoffset 10.
							xoffset = ((width - imageWidth) / 2);
							yoffset = ((height - imageHeight) / 2);
							break;
						case Alignment.MiddleRight:
							xoffset = width - imageWidth;
							yoffset = (height / 2) - (imageHeight / 2);
							break;
						case Alignment.BottomLeft:
							yoffset = height - imageHeight;
							break;
						case Alignment.BottomCenter:
							xoffset = (width / 2) - (imageWidth / 2);
							yoffset = height - imageHeight;
							break;
						case Alignment.BottomRight:
							xoffset = width - imageWidth;
							yoffset = height - imageHeight;
							break;
					}
					Rectangle destRect = new Rectangle(0, 0, width, height);
					// Continuing the example: destRect spans x -10 to 30, the intersection keeps
					// the full 20-pixel source, and drawbounds becomes x 10 to 30, centred.
					destRect.Offset(-xoffset, -yoffset);
					sourceBounds = Rectangle.Intersect(sourceBounds, destRect);
					drawbounds.Width = sourceBounds.Width;
					drawbounds.Height = sourceBounds.Height;
					drawbounds.Offset(xoffset, yoffset);
				}
				if (m_AutoTransparent)
				{
					if (m_ia == null) //create the color key points
					{
						m_ia = new ImageAttributes();
						// The top-left pixel's colour is drawn as transparent for the whole image.
						Color tcolor = image.GetPixel(0, 0);
						m_ia.SetColorKey(tcolor, tcolor);
					}
					gr.DrawImage(image, drawbounds, sourceBounds.X, sourceBounds.Y, sourceBounds.Width, sourceBounds.Height, GraphicsUnit.Pixel, m_ia);
				}
				else
					gr.DrawImage(image, drawbounds, sourceBounds, GraphicsUnit.Pixel);
			}
		}
		#endregion

		#region DrawAlignedText
		protected void DrawAlignedText(Graphics gr, Brush foreBrush, Rectangle layoutRectangle)
		{
			// Text is centred: with a 48-high area reduced to 47 and text 13 high, Y is 17. Y is
			// taken from the height alone, while X is added to the rectangle's own X.
			System.Drawing.SizeF stringSize = gr.MeasureString(this.Text, this.Font);
			layoutRectangle.Height -= 1;
			layoutRectangle.Y = (int)((layoutRectangle.Height - stringSize.Height) / 2);
			int width = (int)stringSize.Width;
			int x = (layoutRectangle.Width - width) / 2;
			DrawTextLine(gr, this.Text, this.Font, foreBrush, layoutRectangle.X + x, layoutRectangle.Y, width, 0, 0);
		}
		#endregion

		#region DrawTextLine
		protected void DrawTextLine(Graphics gr, string line, Font font, Brush brush, int x, int y, int width, int height, int textIndex)
		{
			gr.DrawString(line, font, brush, x, y);
		}
		#endregion

		#region EnableDisableEvents
		/// <summary>
		/// Removal works because delegates to the same instance method compare equal.
		/// </summary>
		private void EnableDisableEvents(bool enable)
		{
			if (enable)
			{
				this.GotFocus += new System.EventHandler(this.ControlImageButton_GotFocus);
				this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ControlImageButton_KeyUp);
				this.LostFocus += new System.EventHandler(this.ControlImageButton_LostFocus);
				this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ControlImageButton_KeyDown);
			}
			else
			{
				this.GotFocus -= new System.EventHandler(this.ControlImageButton_GotFocus);
				this.KeyUp -= new System.Windows.Forms.KeyEventHandler(this.ControlImageButton_KeyUp);
				this.LostFocus -= new System.EventHandler(this.ControlImageButton_LostFocus);
				this.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.ControlImageButton_KeyDown);
			}
		}
		#endregion

		#region DisposeDoubleBuffer
		private void DisposeDoubleBuffer()
		{
			if (m_BmpOffscreen != null)
			{
				m_BmpOffscreen.Dispose();
				m_BmpOffscreen = null;
			}
		}
		#endregion

		#region CreateMemoryBitmap
		private void CreateMemoryBitmap()
		{
			// Drawing order matters: background, image, border (which shrinks rectImage), focus
			// rectangle on the full client area, then text inside the shrunk area so it is drawn
			// over the image.
			if (m_ForceDrawing || m_BmpOffscreen == null)
			{
				// Create a buffer bitmap the size of the control
				// so that the control contents are first drawn
				// to this buffer, and then buffer is drawn to the screen, 
				// this eliminates flickering.
				if (m_BmpOffscreen == null)
					m_BmpOffscreen = new Bitmap(Width, Height);

				Graphics g = Graphics.FromImage(m_BmpOffscreen);
				// A copy, so the alignment changes inside DrawImageButton do not affect the border
				// and text.
				Rectangle rectImage = ClientRectangle; ;

				#region Draw Control
				g.Clear(m_parentBackColor);

				// Draw Normal or Pressed ImageButton
				DrawImageButton(g, rectImage);

				if (m_BorderStyle != BorderStyle.None)
				{
					// Draw Border
					using (Pen pen = new Pen(Color.Black, m_ScaleFactor))
					{
						DrawBorder(g, pen, ref rectImage);
					}
				}
				// Draw Focus
				using (Pen pen = new Pen(Color.Black, m_ScaleFactor))
				{
					DrawFocusRect(g, pen, ClientRectangle);
				}
				if (!string.IsNullOrEmpty(this.Text))
				{
					// Draw Text
					using (SolidBrush forebrush = m_Enabled ? new SolidBrush(ForeColor) : new SolidBrush(SystemColors.GrayText))
					{
						DrawAlignedText(g, forebrush, rectImage);
					}
				}
				#endregion

				g.Dispose();
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Not counted: one EndUpdate resumes painting after several BeginUpdate calls.
		/// </summary>
		public void BeginUpdate()
		{
			m_StopDrawing = true;
		}

		public void EndUpdate()
		{
			// Does nothing unless drawing had been stopped.
			if (m_StopDrawing)
			{
				m_ForceDrawing = true;
				m_StopDrawing = false;
				Invalidate();
			}
		}

		public void BeginInit()
		{
			BeginUpdate();
		}

		public void EndInit()
		{
			EndUpdate();
		}
		#endregion

		#region SetToolTip
		/// <summary>
		/// Empty text disposes the tooltip and timer; otherwise each is created once and reused,
		/// and only the text is updated.
		/// </summary>
		private void SetToolTip()
		{
			// tooltip text has been removed. hide tooltip and remove associated resources
			if (string.IsNullOrEmpty(m_ToolTipText))
			{
				m_ToolTipActive = false;
				// get rid of tooltip
				if (m_ToolTip != null)
				{
					m_ToolTip.Dispose();
					m_ToolTip = null;
				}
				// get rid of tooltip timer
				if (m_ToolTipTimer != null)
				{
					m_ToolTipTimer.Tick -= new System.EventHandler(OnToolTipTimerTick);
					m_ToolTipTimer.Dispose();
					m_ToolTipTimer = null;
				}

				return;
			}
		
			// Create timer if needed
			if (m_ToolTipTimer == null)
			{
				m_ToolTipTimer = new Timer();
				m_ToolTipTimer.Enabled = false;
				// The tooltip appears after the mouse is held for 500 ms.
				m_ToolTipTimer.Interval = 500; // 1/2 second
				m_ToolTipTimer.Tick += new System.EventHandler(OnToolTipTimerTick);
			}

			// create new tooltip
			if (m_ToolTip == null)
			{
				m_ToolTip = new ToolTip();
				if (TopLevelControl != null)
					TopLevelControl.Controls.Add(m_ToolTip);
			}

			// set tooltip text
			m_ToolTip.Text = m_ToolTipText;
			
			// show tooltip
			m_ToolTipActive = true;
		}
		#endregion
		
		#region HideTooltip
		/// <summary>
		/// Resetting m_ShowingToolTip lets later clicks reach the Click event again.
		/// </summary>
		private void HideTooltip()
		{
			if (m_ToolTip != null)
				m_ToolTip.Visible = false;
			m_ShowingToolTip = false;
		}
		#endregion

		#region GetImage
		/// <summary>
		/// Enabled: the down image when pressed and present, else the up image. Disabled:
		/// DisabledImage if set; else a grayscale copy of the up image generated once and cached
		/// when auto-creation is on; else the up image. May return null, and then nothing is drawn.
		/// </summary>
		private Bitmap GetImage()
		{
			if (m_Enabled)
			{
				// Enabled
				if (m_Pressed && m_ImageButtonDown != null)
					return m_ImageButtonDown;
				return m_ImageButtonUp;
			}

			// Disabled
			if (m_DisabledImage == null)
			{
				if (m_AutoCreateDisabledImage)
				{
					if (m_ImageButtonUp != null)
						m_DisabledImage = (Bitmap)FastBitmap.ConvertToGrayscale(m_ImageButtonUp);
				}
				else
					return m_ImageButtonUp;
			}
			return m_DisabledImage;
		}
		#endregion

		#region ConvertToGrayscale
		/// <summary>
		/// Weights sum to 1.0, so the result stays within 0 to 255; pure red (255,0,0) becomes 76.
		/// The three-argument FromArgb makes every pixel opaque, so source alpha is not kept.
		/// </summary>
		internal static Bitmap ConvertToGrayscale(Bitmap source)
		{
			var bm = new Bitmap(source.Width, source.Height);
			for (int y = 0; y < bm.Height; y++)
			{
				for (int x = 0; x < bm.Width; x++)
				{
					Color c = source.GetPixel(x, y);
					int gray = (int)(c.R * 0.3 + c.G * 0.59 + c.B * 0.11);
					bm.SetPixel(x, y, Color.FromArgb(gray, gray, gray));
				}
			}
			return bm;
		}
		#endregion
		#region ISupportInitialize Members
		/// <summary>
		/// Unlike the public BeginInit/EndInit, this pair only sets and clears m_StopDrawing and
		/// neither forces a redraw nor invalidates.
		/// </summary>
		void ISupportInitialize.BeginInit()
		{
			m_StopDrawing = true;
		}
		void ISupportInitialize.EndInit()
		{
			m_StopDrawing = false;
		}
		#endregion

	}
}
