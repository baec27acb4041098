/*
 * Base screen with a title bar (home, caption, close), a footer bar (left, media, right) and a
 * content panel, using bar bitmaps loaded once into statics shared by every form. Taps and the
 * F1/F2 keys route to virtual hooks that subclasses override, and a right-title tap the hook does
 * not handle cancels the dialog. The soft input panel is created lazily by SetKeyboardVisible; its
 * EnabledChanged event calls Refresh, which fits the content above the keyboard through
 * UpdateSize. OnResize widens the bar items only after OnLoad has run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.WindowsCE.Forms;

using Resco.Controls.CommonControls;
using Resco.Controls.DetailView;

using sydaNia.MobileLib.Win32;

// ReSharper disable once CheckNamespace
namespace sydaNia.MobileLib.Controls {

	/// <summary>
	/// Derives from StackableForm, so ShowDialog on these screens goes through the shared form
	/// stack.
	/// </summary>
	public class BaseForm:StackableForm	{
	    /// <summary>
	    /// Title items are added in Left, Middle, Right order, so a toolbar index matches
	    /// TitleItem.
	    /// </summary>
	    protected ToolbarControl toolbarAppTitle;
	    protected ToolbarItem toolbItem_TitleLeft;
	    protected ToolbarItem toolbItem_TitleMiddle;
	    protected ToolbarItem toolbItem_TitleRight;

	    /// <summary>
	    /// Footer_ItemEntered casts SelectedIndex straight to FooterButton, so the footer items
	    /// must stay in the enum's order.
	    /// </summary>
	    protected ToolbarControl toolbarFooter;
	    protected ToolbarItem toolbItem_FooterLeft;
	    protected ToolbarItem toolbItem_FooterMiddle;
	    protected ToolbarItem toolbItem_FooterRight;
        protected Panel m_content;

        public enum TitleItem
        {
            Left = 0,
            Middle = 1,
            Right = 2
        }

        public enum FooterButton
        {
            Left = 0,
            Middle = 1,
            Right = 2
        }

        private static DelayedPropertySetter m_delayedSetter;
        /// <summary>
        /// Null until SetKeyboardVisible first runs; Refresh and KeyboardVisible check for that.
        /// </summary>
        protected InputPanel m_inputPanel;

        /// <summary>
        /// Set per instance in OnLoad; until then OnResize leaves the bar items at their Initialize
        /// sizes.
        /// </summary>
        private bool m_staticLoaded;

        /// <summary>
        /// Loaded once per process by Initialize and shared by all form instances.
        /// </summary>
        private static Bitmap bmpHeader_back;
        private static Bitmap bmpHeader_home;
        private static Bitmap bmpHeader_close;
        private static Bitmap bmpHeader_close_on;
        private static Bitmap bmpFooter_back;
        private static Bitmap bmpFooter_left_on;
        private static Bitmap bmpFooter_middle_media;
        private static Bitmap bmpFooter_middle_media_on;
        private static Bitmap bmpFooter_middle_media_exist;
        private static Bitmap bmpFooter_middle_media_exist_on;
        private static Bitmap bmpFooter_right_on;

        public BaseForm() {
            ControlBox = false;
			MinimizeBox = false;
            Menu = null;
			Initialize();
		}

		#region Properties

		/// <summary>
		/// Uses the middle title item, not the form's Text, which StackableForm sets to the product
		/// name.
		/// </summary>
		public string Caption {
		    get { return toolbItem_TitleMiddle.Text; }
		    set { toolbItem_TitleMiddle.Text = value; }
		}

		#region ToolBar  - left/right buttons

		public string LeftButtonLabel {
		    get { return toolbItem_FooterLeft.Text; }
		    set { toolbItem_FooterLeft.Text = value; }
		}

		public string RightButtonLabel {
		    get { return toolbItem_FooterRight.Text; }
		    set { toolbItem_FooterRight.Text = value; }
		}

		#endregion

	    /// <summary>
	    /// Starts true to match the close images Initialize puts on the right title item.
	    /// </summary>
	    private bool m_showTitleClose = true;
	    private bool m_showTitleHome;
        /// <summary>
        /// Unchanged values return early; hiding clears both images and disables the item.
        /// </summary>
        public bool ShowTitleClose {
	        get { return m_showTitleClose; }
            set {
	            if (value == m_showTitleClose) return;
                m_showTitleClose = value;
                if (m_showTitleClose) {
                    toolbItem_TitleRight.Enabled = true;
                    toolbItem_TitleRight.ImageDefault = bmpHeader_close;
                    toolbItem_TitleRight.ImagePressed = bmpHeader_close_on;
                } else {
                    toolbItem_TitleRight.ImageDefault = null;
                    toolbItem_TitleRight.ImagePressed = null;
                    toolbItem_TitleRight.Enabled = false;
                }
            }
        }

	    /// <summary>
	    /// Like ShowTitleClose, but in the designer only the flag is stored; the home item has no
	    /// pressed image.
	    /// </summary>
	    public bool ShowTitleHome
	    {
	        get { return m_showTitleHome; }
	        set
	        {
	            if (value == m_showTitleHome) return;
	            m_showTitleHome = value;
                if (Static.IsDesignTime) return;
	            if (m_showTitleHome) {
	                toolbItem_TitleLeft.Enabled = true;
                    toolbItem_TitleLeft.ImageDefault = bmpHeader_home;
	            } else
                {
	                toolbItem_TitleLeft.ImageDefault = null;
                    toolbItem_TitleLeft.Enabled = false;
	            }
	        }
	    }

	    private bool m_showFooterButtonMedia;
		/// <summary>
		/// No early return on an unchanged value, so assigning again reapplies the images for the
		/// current media-exist flag; UpdateFooterMediaButton relies on that.
		/// </summary>
		public bool ShowFooterMedia {
		    get { return m_showFooterButtonMedia; }
		    set {
                m_showFooterButtonMedia = value;
                if (Static.IsDesignTime) return;
                if (m_showFooterButtonMedia) {
                    toolbItem_FooterMiddle.Enabled = true;
                    if (m_FooterMediaExist) {
                        toolbItem_FooterMiddle.ImageDefault = bmpFooter_middle_media_exist;
                        toolbItem_FooterMiddle.ImagePressed = bmpFooter_middle_media_exist_on;
                    } else {
                        toolbItem_FooterMiddle.ImageDefault = bmpFooter_middle_media;
                        toolbItem_FooterMiddle.ImagePressed = bmpFooter_middle_media_on;
                    }
                } else {
                    toolbItem_FooterMiddle.ImageDefault = null;
                    toolbItem_FooterMiddle.ImagePressed = null;
                    toolbItem_FooterMiddle.Enabled = false;
                }
            }
		}

	    private bool m_FooterMediaExist;
	    /// <summary>
	    /// While the media button is hidden only the flag changes; ShowFooterMedia applies it when
	    /// the button is next shown.
	    /// </summary>
	    public bool FooterMediaExist {
	        get {
                return m_FooterMediaExist;
            }

		    set {
	            if (value == m_FooterMediaExist) return;
                m_FooterMediaExist = value;
                if (m_showFooterButtonMedia) {
                        toolbItem_FooterMiddle.ImageDefault = m_FooterMediaExist
                            ? bmpFooter_middle_media_exist
                            : bmpFooter_middle_media;
                }
		    }
		}

	    /// <summary>
	    /// True only when m_ScaleFactor exceeds 1, that is from 192 dpi up.
	    /// </summary>
	    public static bool IsVga => m_ScaleFactor > 1;

	    #endregion

		#region Event handling
			

		/// <summary>
		/// SelectedIndex tells which item was entered, 0 to 2 in Left, Middle, Right order. The
		/// left hook's result is not used; a false from the right hook sets DialogResult to Cancel,
		/// which ends a modal dialog.
		/// </summary>
		private void AppTitle_ItemEntered(object sender, EventArgs e) {
			if (toolbarAppTitle.SelectedIndex==0) {
				OnLeftTitleButton();
			} else if (toolbarAppTitle.SelectedIndex == 1) {
			    OnMiddleTitleButton();
			} else if (toolbarAppTitle.SelectedIndex == 2) {
			    if (!OnRightTitleButton()) {
			        DialogResult = DialogResult.Cancel;
			    }
			}
		}

        private void Footer_ItemEntered(object sender, EventArgs e) {
			OnFooterButton((FooterButton)toolbarFooter.SelectedIndex);
		}

		/// <summary>
		/// Default hooks do nothing; a subclass returns true from OnRightTitleButton to keep the
		/// form open.
		/// </summary>
		protected virtual bool OnLeftTitleButton() {
		    return false;
		}

		protected virtual void OnMiddleTitleButton() {
		}

		protected virtual bool OnRightTitleButton() {
		    return false;
		}

		protected virtual void OnFooterButton(FooterButton button) {
		}
		#endregion

		/// <summary>
		/// The base load runs first; outside the designer the toolbar scaling fix then runs once
		/// per instance, and the flag lets OnResize start adjusting widths.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			if (!InDesignMode() && !m_staticLoaded) {
				m_staticLoaded = true;
				FixRescoControlsScaling();
			}
		}

		#region /// Class destruction
		/// <summary>
		/// base.OnClosing raises Closing first, so a handler that cancels leaves the keyboard up.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e) {
			base.OnClosing(e);
			// Close inputpanel too when hide control
			if (!e.Cancel) 
				PInvoke.SipShowIM((int) SipShowIM.SIPF_OFF);
        }

		/// <summary>
		/// Detaches the handler so the input panel no longer calls Refresh on this form.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && m_inputPanel != null) {
				m_inputPanel.EnabledChanged -= InputPanel_EnabledChanged;
			}
			base.Dispose(disposing);
		}
		#endregion

		/// <summary>
		/// KeyPreview is set in Initialize, so F1/F2 reach here even when a child has focus; the
		/// footer handles them before the base handlers run.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e) {
			HandleKey(e, toolbarFooter);
			base.OnKeyUp(e);
		}

		/// <summary>
		/// The input panel exists only after SetKeyboardVisible has run once; until then only the
		/// base refresh happens.
		/// </summary>
		public override void Refresh() {
			if (m_content != null && m_inputPanel != null) {
				UpdateSize(this, m_content);
			}

			base.Refresh();
		}

		/// <summary>
		/// Form width is converted to 96-dpi units by dividing by CurrentAutoScaleDimensions.Width
		/// / 96, then the CustomSize values are subtracted in those same units.
		/// </summary>
		protected override void OnResize(EventArgs e) {

			if (m_staticLoaded)
			{
			    if (toolbarAppTitle != null) {

					int middle_width;
					// The middle title item takes what the two 29-wide side items leave: at 240
					// units, 240 - 29 - 29 = 182, the Initialize value.
					middle_width = (int)(this.Width / (this.CurrentAutoScaleDimensions.Width / 96));
					middle_width -= this.toolbItem_TitleLeft.CustomSize.Width;
					middle_width -= this.toolbItem_TitleRight.CustomSize.Width;

                    toolbItem_TitleMiddle.CustomSize = new System.Drawing.Size(middle_width, toolbItem_TitleMiddle.CustomSize.Height);
                }
                if (toolbarFooter != null) {

                    int spaceWidth;
                    spaceWidth = (int)(this.Width / (this.CurrentAutoScaleDimensions.Width / 96));
                    // At 480 px and 192 dpi, 480 / 2 = 240 units, and (240 - 40) / 2 = 100 for
                    // each side button.
                    spaceWidth = (spaceWidth - this.toolbItem_FooterMiddle.CustomSize.Width) / 2;

                    int spaceHeight = this.toolbItem_FooterMiddle.CustomSize.Height;

                    // Steps 0 then 2: the left and right footer buttons, leaving the middle item's
                    // size alone.
                    for (int i = 0; i < 4; i += 2) {
                        this.toolbarFooter.Items[i].CustomSize = new Size(spaceWidth, spaceHeight);
                    }
                }
			}

			base.OnResize(e);
		}

		private void InputPanel_EnabledChanged(object sender, EventArgs e) {
			Refresh();
		}

	    #region Initialization

	    /// <summary>
	    /// Integer division: 96 and 128 dpi give 1, 192 gives 2.
	    /// </summary>
	    protected static int m_ScaleFactor = Static.DpiX / 96;

        private bool InDesignMode() {
			return Site != null && Site.DesignMode;
		}
		private static bool firstLoad = true;
		/// <summary>
		/// firstLoad is static, so resource bitmaps are read only for the first form; each form
		/// still builds its own toolbars and items.
		/// </summary>
		private void Initialize() {
            // One bold font shared by the left and right footer items for both normal and focused
            // text.
            Font Myfont2 = new Font("Tahoma", 8, FontStyle.Bold);
			if (firstLoad)
            {
				System.Resources.ResourceManager rm = Utils.GetResources(typeof(BaseForm), false);
				bmpHeader_back = (Bitmap)rm.GetObject("header_back");
				bmpHeader_home = (Bitmap)rm.GetObject("header_home");
				bmpHeader_close = (Bitmap)rm.GetObject("header_close");
				bmpHeader_close_on = (Bitmap)rm.GetObject("header_close_on");
				
				bmpFooter_back = (Bitmap)rm.GetObject("footer_back");
				bmpFooter_left_on = (Bitmap)rm.GetObject("footer_left_on");
				bmpFooter_middle_media = (Bitmap)rm.GetObject("footer_middle_media");
				bmpFooter_middle_media_on = (Bitmap)rm.GetObject("footer_middle_media_on");
				bmpFooter_middle_media_exist = (Bitmap)rm.GetObject("footer_middle_media_exist");
				bmpFooter_middle_media_exist_on = (Bitmap)rm.GetObject("footer_middle_media_exist_on");
				bmpFooter_right_on = (Bitmap)rm.GetObject("footer_right_on");
				firstLoad = false;
			}

            toolbarAppTitle = new ToolbarControl();
            toolbItem_TitleLeft = new ToolbarItem();
            toolbItem_TitleMiddle = new ToolbarItem();
            toolbItem_TitleRight = new ToolbarItem();

            toolbarFooter = new ToolbarControl();
            toolbItem_FooterLeft = new ToolbarItem();
            toolbItem_FooterMiddle = new ToolbarItem();
            toolbItem_FooterRight = new ToolbarItem();
            // Layout is suspended while the bars are configured and resumed at the end without
            // forcing an immediate layout pass.
            this.SuspendLayout();


            this.m_content = new Panel {
                Dock = System.Windows.Forms.DockStyle.Fill,
                Location = new Point(0, 29)
            };



            // Sizes here are design values for a 240 x 320 screen at 96 dpi; the Dpi scaling mode
            // set below scales them to the device.
            this.toolbarAppTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolbarAppTitle.Items.Add(this.toolbItem_TitleLeft);
            this.toolbarAppTitle.Items.Add(this.toolbItem_TitleMiddle);
            this.toolbarAppTitle.Items.Add(this.toolbItem_TitleRight);
            this.toolbarAppTitle.Location = new System.Drawing.Point(0, 0);
            this.toolbarAppTitle.SelectedIndex = -1;
            this.toolbarAppTitle.Size = new System.Drawing.Size(240, 29);
            this.toolbarAppTitle.StretchBackgroundImage = true;
            this.toolbarAppTitle.BackgroundImage = BaseForm.bmpHeader_back;
            this.toolbarAppTitle.ItemEntered += new System.EventHandler(this.AppTitle_ItemEntered);

            toolbItem_TitleLeft.BackColor = Color.Transparent;
            toolbItem_TitleLeft.CustomSize = new Size(29, 26);
            toolbItem_TitleLeft.ForeColor = Color.White;
            toolbItem_TitleLeft.ItemSizeType = ToolbarItemSizeType.Custom;
            toolbItem_TitleLeft.Name = "toolbItem_TitleLeft";
            // Starts disabled and imageless; ShowTitleHome enables it.
            toolbItem_TitleLeft.Enabled = false;
            toolbItem_TitleLeft.ToolbarItemBehavior = ToolbarItemBehaviorType.PushButton;

            toolbItem_TitleMiddle.BackColor = Color.Transparent;
            toolbItem_TitleMiddle.CustomSize = new Size(182, 26);
            toolbItem_TitleMiddle.Font = new Font("Tahoma", 10, FontStyle.Bold);
            toolbItem_TitleMiddle.ForeColor = Color.White;
            toolbItem_TitleMiddle.ItemSizeType = ToolbarItemSizeType.Custom;
            toolbItem_TitleMiddle.Name = "toolbItem_TitleMiddle";
            toolbItem_TitleMiddle.TextAlignment = Resco.Controls.CommonControls.Alignment.MiddleCenter;
            toolbItem_TitleMiddle.ToolbarItemBehavior = ToolbarItemBehaviorType.Normal;

            toolbItem_TitleRight.BackColor = Color.Transparent;
            toolbItem_TitleRight.CustomSize = new Size(29, 26);
            toolbItem_TitleRight.ForeColor = Color.White;
            toolbItem_TitleRight.ItemSizeType = ToolbarItemSizeType.Custom;
            toolbItem_TitleRight.Name = "toolbItem_TitleRight";
            // Set here because m_showTitleClose starts true and its setter returns early on an
            // unchanged value.
            toolbItem_TitleRight.ImageDefault = BaseForm.bmpHeader_close;
            toolbItem_TitleRight.ImagePressed = BaseForm.bmpHeader_close_on;
            toolbItem_TitleRight.ToolbarItemBehavior = ToolbarItemBehaviorType.PushButton;

            this.toolbarFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolbarFooter.Items.Add(this.toolbItem_FooterLeft);
            this.toolbarFooter.Items.Add(this.toolbItem_FooterMiddle);
            this.toolbarFooter.Items.Add(this.toolbItem_FooterRight);
            this.toolbarFooter.Location = new System.Drawing.Point(0, 292);
            this.toolbarFooter.Name = "toolbarFooter";
            this.toolbarFooter.SelectedIndex = -1;
            this.toolbarFooter.Size = new System.Drawing.Size(240, 28);
            this.toolbarFooter.StretchBackgroundImage = true;
            this.toolbarFooter.BackgroundImage = BaseForm.bmpFooter_back;
            this.toolbarFooter.ItemEntered += new System.EventHandler(this.Footer_ItemEntered);

            toolbItem_FooterLeft.BackColor = Color.Transparent;
            toolbItem_FooterLeft.CustomSize = new Size(100, 28);
            toolbItem_FooterLeft.Font = Myfont2;
            toolbItem_FooterLeft.FocusedFont = Myfont2;
            toolbItem_FooterLeft.ForeColor = Color.White;
            toolbItem_FooterLeft.ItemSizeType = ToolbarItemSizeType.Custom;
            toolbItem_FooterLeft.Name = "toolbItem_FooterLeft";
            toolbItem_FooterLeft.ImagePressed = BaseForm.bmpFooter_left_on;
            toolbItem_FooterLeft.StretchImage = true;
            toolbItem_FooterLeft.ToolbarItemBehavior = ToolbarItemBehaviorType.PushButton;

            toolbItem_FooterMiddle.BackColor = Color.Transparent;
            toolbItem_FooterMiddle.CustomSize = new Size(40, 28);
            toolbItem_FooterMiddle.ItemSizeType = ToolbarItemSizeType.Custom;
            toolbItem_FooterMiddle.Name = "toolbItem_FooterMiddle";
            toolbItem_FooterMiddle.StretchImage = true;
            // Stays disabled and imageless until ShowFooterMedia or UpdateFooterMediaButton shows
            // it.
            toolbItem_FooterMiddle.Enabled = false;
            toolbItem_FooterMiddle.ToolbarItemBehavior = ToolbarItemBehaviorType.PushButton;

            toolbItem_FooterRight.BackColor = Color.Transparent;
            toolbItem_FooterRight.CustomSize = new Size(100, 28);
            toolbItem_FooterRight.Font = Myfont2;
            toolbItem_FooterRight.FocusedFont = Myfont2;
            toolbItem_FooterRight.ForeColor = Color.White;
            toolbItem_FooterRight.ItemSizeType = ToolbarItemSizeType.Custom;
            toolbItem_FooterRight.Name = "toolbItem_FooterRight";
            toolbItem_FooterRight.ImagePressed = BaseForm.bmpFooter_right_on;
            toolbItem_FooterRight.StretchImage = true;
            toolbItem_FooterRight.ToolbarItemBehavior = ToolbarItemBehaviorType.PushButton;

            // With Dpi mode CurrentAutoScaleDimensions reports the device dpi, which OnResize and
            // UpdateSize divide by 96.
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;

            this.AutoScroll = false;
            this.KeyPreview = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.m_content);
            this.Controls.Add(this.toolbarAppTitle);
            this.Controls.Add(this.toolbarFooter);
	        this.ResumeLayout(false);

		}

	    /// <summary>
	    /// Only at exactly 128 dpi, writes a 1 x 1 SizeF into the non-public instance field
	    /// m_ScaleFactor of both toolbars through reflection. If the field is absent GetField
	    /// returns null, SetValue throws, and the empty catch leaves the toolbars' own scaling in
	    /// place.
	    /// </summary>
	    private void FixRescoControlsScaling()
	    {
            try
            {
                if (Static.DpiX == 128)
                {
                    var scaleFactor = new System.Drawing.SizeF(1,1); 
                    typeof(ToolbarControl).GetField("m_ScaleFactor",
                        System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).
                        SetValue(toolbarAppTitle, scaleFactor);
                    typeof(ToolbarControl).GetField("m_ScaleFactor",
                        System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).
                        SetValue(toolbarFooter, scaleFactor);
                }
            }
            catch (Exception)
            {

            }
		}

	    /// <summary>
	    /// From here on each keyboard show or hide triggers Refresh.
	    /// </summary>
	    private void InitInputPanel()
	    {
	        m_inputPanel = new InputPanel();
	        m_inputPanel.EnabledChanged += InputPanel_EnabledChanged;
	    }

	    #endregion

	    #region Media Bar


	    /// <summary>
	    /// Requires m_inputPanel to exist. Height starts from the visible desktop, the area not
	    /// covered by the keyboard; with the keyboard closed 28 logical pixels are reserved, the
	    /// footer's design height, and with it open 1 is added. The content's top is subtracted,
	    /// and a maximized form adds back the desktop's top.
	    /// </summary>
	    public void UpdateSize(Form form, Control content) {
			int contentSpace;

			if (m_inputPanel.Enabled) {
				// At 192 dpi the factor is 2, so 1 becomes 2 and 28 becomes 56: a 536-high desktop
				// with content at top 58 and the keyboard closed gives 536 - 56 - 58 = 422.
				contentSpace = m_inputPanel.VisibleDesktop.Height + (int)Math.Round(1 * (CurrentAutoScaleDimensions.Height / 96));
			} else {
				contentSpace = m_inputPanel.VisibleDesktop.Height - (int)Math.Round(28 * (CurrentAutoScaleDimensions.Height / 96));
			}

			contentSpace -= content.Top;
			if (form.WindowState == FormWindowState.Maximized) contentSpace += m_inputPanel.VisibleDesktop.Top;
			
			Size newContentSize = new Size(m_inputPanel.VisibleDesktop.Width, contentSpace);

			// Only a real size change is applied; the content is hidden while its anchors and size
			// change.
			if (content.Size != newContentSize) {
				content.Visible = false;
				content.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
				content.Size = newContentSize;
				content.Visible = true;
			}
		}

        #endregion

        /// <summary>
        /// Writes the field directly rather than through FooterMediaExist, then lets
        /// ShowFooterMedia apply both images for the new state.
        /// </summary>
        public void UpdateFooterMediaButton(bool aShow, bool aMediaExist)
        {
            m_FooterMediaExist = aMediaExist;
            ShowFooterMedia = aShow;
        }

        /// <summary>
        /// Returns null for a value outside the enum, as GetFooterItem does.
        /// </summary>
        public ToolbarItem GetTitleItem(TitleItem aItem) {
            switch (aItem) {
                case TitleItem.Left:
                    return toolbItem_TitleLeft;

                case TitleItem.Middle:
                    return toolbItem_TitleMiddle;

                case TitleItem.Right:
                    return toolbItem_TitleRight;
            }
	        return null;
        }

        public ToolbarItem GetFooterItem(FooterButton aButton) {
            switch (aButton) {
                case FooterButton.Left:
                    return toolbItem_FooterLeft;
                    
                case FooterButton.Middle:
                    return toolbItem_FooterMiddle;
                    
                case FooterButton.Right:
                    return toolbItem_FooterRight;
            }
	        return null;
        }

        /// <summary>
        /// Side buttons also turn grey when disabled and white when enabled; the middle button has
        /// no text, so only its Enabled state changes.
        /// </summary>
        public void EnableDisableFooterButton(FooterButton aButton, bool aEnable)
        {
            switch (aButton)
            {
                case FooterButton.Left:
                    toolbItem_FooterLeft.Enabled = aEnable;
                    toolbItem_FooterLeft.ForeColor = aEnable ? Color.White : Color.Gray;
                    break;

                case FooterButton.Middle:
                    toolbItem_FooterMiddle.Enabled = aEnable;
                    break;

                case FooterButton.Right:
                    toolbItem_FooterRight.Enabled = aEnable;
                    toolbItem_FooterRight.ForeColor = aEnable ? Color.White : Color.Gray;
                    break;
            }
        }

        /// <summary>
        /// Focus shows the keyboard through the delayed setter, and losing focus hides it at once.
        /// </summary>
        public void RegisterInputControl(Control ctl) {
            ctl.GotFocus += (s, e) => SetKeyboardVisible(true, true);
            ctl.LostFocus += (s, e) => SetKeyboardVisible(false, false);
            ctl.MouseDown += (s, e) => {
                if (m_inputPanel != null && !m_inputPanel.Enabled) {
                    SetKeyboardVisible(true, true); // Not wait for GotFocus
                }
            };
        }

        /// <summary>
        /// Same wiring for a detail-view Item, with Clicked in place of MouseDown.
        /// </summary>
        public void RegisterInputControl(Item item) {
            item.GotFocus += (s, e) => SetKeyboardVisible(true, true);
            item.LostFocus += (s, e) => SetKeyboardVisible(false, false);
            item.Clicked += (s, e) => {
                if (m_inputPanel != null && !m_inputPanel.Enabled) {
                    SetKeyboardVisible(true, true); // Not wait for GotFocus
                }
            };
        }

        /// <summary>
        /// Reads false until the input panel exists; writing applies the change immediately rather
        /// than delayed.
        /// </summary>
        [DefaultValue(false)]
        public bool KeyboardVisible {
            get { return m_inputPanel != null && m_inputPanel.Enabled; }
            set { SetKeyboardVisible(value, false); }
        }

        /// <summary>
        /// Does nothing in the designer. Creates and hooks the input panel on first use, then
        /// either sets Enabled now or passes the property name and value to the static
        /// DelayedPropertySetter shared by all forms.
        /// </summary>
        public void SetKeyboardVisible(bool bEnable, bool bDelayed)
        {
            if (Static.IsDesignTime) return;

            if (m_inputPanel == null) InitInputPanel();
            if (bDelayed) {
                if (m_delayedSetter == null) m_delayedSetter = new DelayedPropertySetter();
                m_delayedSetter.SetValue(m_inputPanel, "Enabled", bEnable);

            } else {
                m_inputPanel.Enabled = bEnable;
            }
	    }

		/// <summary>
		/// F1 enters the first visible footer item, F2 the third; code counts down only on visible
		/// items while i counts all items, so ItemEnter gets the real index. With the left item
		/// hidden F1 enters index 1, and with fewer than three visible items F2 does nothing.
		/// </summary>
		private static void HandleKey(KeyEventArgs e, ToolbarControl toolbar) {
			int code;
			if (e.KeyCode == Keys.F1) {
				code = 0;
			} else if (e.KeyCode == Keys.F2) {
				code = 2;
			} else {
				return;
			}

			int i = 0;
			foreach (ToolbarItem item in toolbar.Items) {
				if (item.Visible) {
					if (code == 0) {
						toolbar.ItemEnter(i);
						break;
					} else 
						code--;
				}
				i ++;
			}
		}
	}
}
