/*
 * Shows a full-screen modal message box: a framed title label above a vertical menu of large
 * buttons, both centred over a dimmed copy of what the form surface already shows. One static form
 * is created on the first Show and reused for every later call. The static helpers write captions
 * into three cached buttons and pass them to Show, which sizes the title, assigns the menu items,
 * centres both and calls ShowDialog. Pressing a button selects it, and releasing fires
 * ButtonClicked, which sets DialogResult and so ends the dialog. The icon only chooses a beep,
 * played after the first paint.
 */
using sydaNia.MobileLib.AlphaDrawing;
using Microsoft.WindowsCE.Forms;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace sydaNia.MobileLib.Controls {
	public class MessageBoxEx : StackableForm {
		/// <summary>
		/// Set by UpdatePosition and cleared by the next paint, so the translucent darkening is
		/// applied once per Show and does not stack on later repaints.
		/// </summary>
		protected bool m_bFirstPaint = false;
		private static MessageBoxEx m_form;
		/// <summary>
		/// Shared buttons whose Text each helper overwrites before showing: index 0 returns Yes, 1
		/// returns No, 2 returns Cancel.
		/// </summary>
		private static MessageBoxEx.Button[] m_yesNoCancel;
		private MessageBoxIcon m_icon;
		protected MessageBoxEx.LargeMenu m_menu;
		protected MessageBoxEx.LineLabel m_title;

		protected MessageBoxEx() {
			this.WindowState = FormWindowState.Maximized;
			// Integer DPI factor that every pixel size below is multiplied by. DpiY 96 gives 1 and
			// 192 gives 2, while 131 truncates to 1.
			int scale = 1;
			using (Graphics graphics = this.CreateGraphics())
				scale = (int)((double)graphics.DpiY / 96.0);
			this.m_title = new MessageBoxEx.LineLabel((Control)this, scale);
			this.m_title.ForeColor = Color.White;
			this.m_title.BackColor = Color.FromArgb((int)byte.MaxValue, 51, 51, 51);
			this.m_menu = new MessageBoxEx.LargeMenu((Control)this, scale);
			this.m_menu.ButtonClicked += new Action<int>(this.OnMenuButtonClicked);
		}

		private static void MakeButtonCache() {
			if (MessageBoxEx.m_yesNoCancel != null)
				return;
			MessageBoxEx.m_yesNoCancel = new MessageBoxEx.Button[3] { new MessageBoxEx.Button(string.Empty, DialogResult.Yes), new MessageBoxEx.Button(string.Empty, DialogResult.No), new MessageBoxEx.Button(string.Empty, DialogResult.Cancel) };
		}

		protected virtual void OnMenuButtonClicked(int obj) {
			// obj indexes the current Items. Setting DialogResult on a form shown with ShowDialog
			// closes it, and ShowDialog returns this value.
			this.DialogResult = this.m_menu.Items[obj].DialogResult;
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			// A press on any menu row, even a disabled one, or inside the title is not treated as
			// an outside tap. Otherwise the first Cancel item is chosen. ShowText supplies only a
			// Yes item, so an outside tap there does nothing.
			if (this.m_menu.HandleMouseDown(e.X, e.Y) || this.m_title.Bounds.Contains(e.X, e.Y))
				return;
			int num = 0;
			foreach (MessageBoxEx.Button button in this.m_menu.Items) {
				if (button.DialogResult == DialogResult.Cancel) {
					this.OnMenuButtonClicked(num);
					break;
				}
				++num;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			this.m_menu.HandleMouseMove(e.X, e.Y);
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			this.m_menu.HandleMouseUp(e.X, e.Y);
		}

		protected override void OnPaint(PaintEventArgs e) {
			Graphics g = e.Graphics;
			if (this.m_bFirstPaint) {
				this.m_bFirstPaint = false;
				ExtendDraw.BlendRect(g, this.Bounds, Color.FromArgb(160, 0, 0, 0));
			}
			// The menu shares Left and Width with the title (see UpdateSize) and sits directly
			// below it, so this width and the summed height cover both.
			int width = this.m_title.Width;
			int height = this.m_title.Height + this.m_menu.Height;
			// Title and menu are drawn into a transparent bitmap, which is then drawn over the
			// screen. This keeps the dimmed background behind the rounded corners.
			using (Bitmap bitmap = new Bitmap(width, height)) {
				using (Graphics dst = Graphics.FromImage((Image)bitmap)) {
					int left = this.m_title.Left;
					int top = this.m_title.Top;
					// Moves form coordinates into bitmap coordinates, so the title's top-left
					// corner lands at (0,0).
					Point offset = new Point(-left, -top);
					this.m_title.Render(dst, offset);
					this.m_menu.Render(dst, offset);
					g.DrawImage(bitmap, left, top);
				}
			}
			// The beep comes after drawing, and m_icon is reset so later repaints stay silent
			// until the next Show.
			if (this.m_icon == MessageBoxIcon.None)
				return;
			MessageBoxEx.PlaySound(this.m_icon);
			this.m_icon = MessageBoxIcon.None;
		}

		/// <summary>
		/// Left empty so nothing erases the surface before OnPaint. The first paint therefore dims
		/// whatever is already there.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e) {
		}

		/// <summary>
		/// Icons without a case here produce no sound.
		/// </summary>
		protected static void PlaySound(MessageBoxIcon aMsgIcon) {
			switch (aMsgIcon) {
				case MessageBoxIcon.Hand:
					Speaker.Beep(Speaker.Tones.MB_ICONHAND);
					break;
				case MessageBoxIcon.Question:
					Speaker.Beep(Speaker.Tones.MB_ICONQUESTION);
					break;
				case MessageBoxIcon.Exclamation:
					Speaker.Beep(Speaker.Tones.MB_ICONEXCLAMATION);
					break;
				case MessageBoxIcon.Asterisk:
					Speaker.Beep(Speaker.Tones.MB_ICONASTERISK);
					break;
			}
		}

		/// <summary>
		/// items must not be null, because the Items setter reads its Length. Order matters:
		/// UpdateSize runs first because SetText measures against the title Width, and items are
		/// assigned before UpdatePosition because centring uses the menu Height. On an exception
		/// the shared form is hidden and the exception rethrown.
		/// </summary>
		public static DialogResult Show(MessageBoxIcon icon, bool bMultiLine, string text, params MessageBoxEx.Button[] items) {
			if (MessageBoxEx.m_form == null)
				MessageBoxEx.m_form = new MessageBoxEx();
			try {
				MessageBoxEx.m_form.UpdateSize();
				MessageBoxEx.m_form.m_title.SetText(text, bMultiLine, true);
				MessageBoxEx.m_form.m_menu.Items = items;
				MessageBoxEx.m_form.m_icon = icon;
				MessageBoxEx.m_form.UpdatePosition();
				return MessageBoxEx.m_form.ShowDialog();
			} catch {
				MessageBoxEx.m_form.Hide();
				throw;
			}
		}

		public static void ShowText(string text) {
			MessageBoxEx.MakeButtonCache();
			// Mutates the shared Yes button, and the dialog result is discarded.
			MessageBoxEx.m_yesNoCancel[0].Text = "OK";
			MessageBoxEx.Show(MessageBoxIcon.Asterisk, true, text, MessageBoxEx.m_yesNoCancel[0]);
		}

		public static void ShowWarning(string text) {
			MessageBoxEx.MakeButtonCache();
			MessageBoxEx.m_yesNoCancel[0].Text = "OK";
			MessageBoxEx.Show(MessageBoxIcon.Exclamation, true, text, MessageBoxEx.m_yesNoCancel[0]);
		}

		/// <summary>
		/// items needs at least two entries, and the second caption labels the Cancel button.
		/// Returns true only for Yes, so the second button and an outside tap both give false.
		/// </summary>
		public static bool ShowYesCancel(string title, bool bMultiLine, params string[] items) {
			MessageBoxEx.MakeButtonCache();
			MessageBoxEx.m_yesNoCancel[0].Text = items[0];
			MessageBoxEx.m_yesNoCancel[2].Text = items[1];
			return MessageBoxEx.Show(MessageBoxIcon.Question, bMultiLine, title, MessageBoxEx.m_yesNoCancel[0], MessageBoxEx.m_yesNoCancel[2]) == DialogResult.Yes;
		}

		/// <summary>
		/// items needs at least three entries, applied in Yes, No, Cancel order.
		/// </summary>
		public static DialogResult ShowYesNoCancel(string title, bool bMultiLine, params string[] items) {
			MessageBoxEx.MakeButtonCache();
			MessageBoxEx.m_yesNoCancel[0].Text = items[0];
			MessageBoxEx.m_yesNoCancel[1].Text = items[1];
			MessageBoxEx.m_yesNoCancel[2].Text = items[2];
			return MessageBoxEx.Show(MessageBoxIcon.Question, bMultiLine, title, MessageBoxEx.m_yesNoCancel);
		}

		/// <summary>
		/// Side margins are not DPI-scaled: 20 px in portrait and 40 px in landscape. A portrait
		/// form 480 wide gives a width of 440.
		/// </summary>
		protected void UpdateSize() {
			if (this.Width < this.Height) {
				this.m_menu.Left = this.m_title.Left = 20;
				this.m_title.Width = this.m_menu.Width = this.Width - 40;
			} else {
				this.m_menu.Left = this.m_title.Left = 40;
				this.m_title.Width = this.m_menu.Width = this.Width - 80;
			}
		}

		protected void UpdatePosition() {
			// Centres the title-plus-menu block vertically. With a form height of 640, a title of
			// 60 and a menu of 65, the title top is (640-125)/2 = 257 and the menu starts at 317.
			this.m_title.Top = (this.Height - this.m_title.Height - this.m_menu.Height) / 2;
			this.m_menu.Top = this.m_title.Bottom;
			this.m_bFirstPaint = true;
		}

		/// <summary>
		/// DialogResult is fixed at construction. Disabled buttons are drawn washed out and cannot
		/// become selected.
		/// </summary>
		public class Button {
			public Button(string text, DialogResult result) {
				this.Enabled = true;
				this.Text = text;
				this.DialogResult = result;
			}

			public DialogResult DialogResult { get; private set; }

			public bool Enabled { get; set; }

			public Bitmap Image { get; set; }

			public string Text { get; set; }
		}

		protected class Element {
			/// <summary>
			/// Elements keep this 100x100 placeholder until Show runs UpdateSize and
			/// UpdatePosition.
			/// </summary>
			private System.Drawing.Rectangle m_bounds = new System.Drawing.Rectangle(0, 0, 100, 100);
			protected Control m_parent;
			protected int m_scale;

			public Element(Control parent, int scale) {
				this.m_parent = parent;
				this.m_scale = scale;
				this.ForeColor = Color.Black;
				this.BackColor = Color.White;
				this.Font = new Font("Tahoma", 10f, FontStyle.Bold);
			}

			public void Invalidate() {
				// Repaints only this element's rectangle on the parent form.
				this.m_parent.Invalidate(this.Bounds);
			}

			public virtual Color BackColor { get; set; }

			public int Bottom {
				get {
					return this.m_bounds.Bottom;
				}
			}

			public System.Drawing.Rectangle Bounds {
				get {
					return this.m_bounds;
				}
				set {
					this.m_bounds = value;
				}
			}

			public Font Font { get; set; }

			public virtual Color ForeColor { get; set; }

			public int Height {
				get {
					return this.m_bounds.Height;
				}
				set {
					this.m_bounds.Height = value;
				}
			}

			public int Left {
				get {
					return this.m_bounds.X;
				}
				set {
					this.m_bounds.X = value;
				}
			}

			public Point Location {
				get {
					return this.m_bounds.Location;
				}
			}

			public int Right {
				get {
					return this.m_bounds.Right;
				}
			}

			public int Top {
				get {
					return this.m_bounds.Y;
				}
				set {
					this.m_bounds.Y = value;
				}
			}

			public int Width {
				get {
					return this.m_bounds.Width;
				}
				set {
					this.m_bounds.Width = value;
				}
			}
		}

		protected class LargeMenu : MessageBoxEx.Element {
			private int m_itemHeight;
			private MessageBoxEx.Button[] m_items;
			/// <summary>
			/// -1 means no row is selected, and mouse-up fires nothing in that state.
			/// </summary>
			private int m_selected;

			public event Action<int> ButtonClicked;

			public LargeMenu(Control parent, int scale)
				: base(parent, scale) {
			}

			/// <summary>
			/// Returns true for any hit row so the form does not treat the press as an outside tap,
			/// but only enabled rows become selected.
			/// </summary>
			public bool HandleMouseDown(int x, int y) {
				int num = this.ItemFromPoint(x, y);
				if (num == -1)
					return false;
				if (this.m_items[num].Enabled) {
					this.m_selected = num;
					this.Invalidate();
				}
				return true;
			}

			public void HandleMouseMove(int x, int y) {
				int num = this.ItemFromPoint(x, y);
				// Dragging off every row sets -1, which cancels the pending click. Moving onto a
				// disabled row keeps the previous selection.
				if (this.m_selected == num || num != -1 && !this.m_items[num].Enabled)
					return;
				this.m_selected = num;
				this.Invalidate();
			}

			public void HandleMouseUp(int x, int y) {
				// The release position is ignored: the click goes to whatever row the last press
				// or move left selected.
				if (this.m_selected < 0)
					return;
				if ((Action<int>)this.ButtonClicked != null)
					this.ButtonClicked(this.m_selected);
				this.m_selected = -1;
				this.Invalidate();
			}

			private int ItemFromPoint(int x, int y) {
				if (this.Bounds.Contains(x, y)) {
					// For example, with Top 300, row height 32 and y = 350, the index is 1. The
					// extra pixel of menu height can give index == Length, which the range check
					// rejects.
					int index = (y - this.Top) / this.m_itemHeight;
					if (index >= 0 && index < this.m_items.Length)
						return index;
				}
				return -1;
			}

			public void Render(Graphics g, Point offset) {
				using (System.Drawing.Brush brush1 = (System.Drawing.Brush)new SolidBrush(this.BackColor)) {
					using (System.Drawing.Brush brush2 = (System.Drawing.Brush)new SolidBrush(this.ForeColor)) {
						System.Drawing.Rectangle drawBounds = this.Bounds;
						drawBounds.X += offset.X;
						drawBounds.Y += offset.Y;
						// drawBounds covers one row and advances by the row height on each pass.
						drawBounds.Height = this.m_itemHeight;
						int index1 = 0;
						int index2 = this.m_items.Length - 1;
						foreach (MessageBoxEx.Button button in this.m_items) {
							// The selected row swaps colours: it is filled with ForeColor and its
							// text is drawn in BackColor.
							bool flag = index1 == this.m_selected;
							// Only the last row uses ExtendDraw's rounded fill, and the others are
							// plain rectangles.
							if (index1 == index2)
								ExtendDraw.FillRoundedRectangle(g, flag ? brush2 : brush1, drawBounds, this.m_scale * 5, 12);
							else
								g.FillRectangle(flag ? brush2 : brush1, drawBounds);
							if (button.Image != null) {
								// Centres the image vertically and uses the same inset from the
								// left edge.
								int num = (drawBounds.Height - button.Image.Height) / 2;
								ExtendDraw.DrawImage(g, (Image)button.Image, num + drawBounds.Left, num + drawBounds.Top, button.Image.GetPixel(0, 0));
							}
							g.DrawString(button.Text, this.Font, flag ? brush1 : brush2, (RectangleF)drawBounds, new StringFormat() {
								Alignment = StringAlignment.Center,
								LineAlignment = StringAlignment.Center
							});
							// Disabled rows get a half-transparent white overlay, inset by
							// 2*scale.
							if (!button.Enabled) {
								System.Drawing.Rectangle r = drawBounds;
								r.Inflate(-2 * this.m_scale, -2 * this.m_scale);
								ExtendDraw.BlendRect(g, r, Color.FromArgb(128, 255, 255, 255));
							}
							// A separator line is drawn at the top of every row except the first.
							if (index1 > 0) {
								using (Pen pen = new Pen(Color.Gainsboro)) {
									g.DrawLine(pen, drawBounds.X, drawBounds.Y, drawBounds.Right - 1, drawBounds.Y);
								}
							}
							++index1;
							drawBounds.Y += this.m_itemHeight;
						}
					}
				}
			}

			public MessageBoxEx.Button[] Items {
				get {
					return this.m_items;
				}
				set {
					this.m_items = value;
					// Rows are 32*scale high, and the total height adds one pixel. For example, 3
					// items at scale 2 give 193. Assigning new items also clears any selection.
					this.m_itemHeight = 32 * this.m_scale;
					this.Height = this.m_items.Length * this.m_itemHeight + 1;
					this.m_selected = -1;
				}
			}
		}

		protected class LineLabel : MessageBoxEx.Element {
			private bool m_bMultiLine;

			public LineLabel(Control parent, int scale)
				: base(parent, scale) {
			}

			private System.Drawing.Rectangle GetTextBounds(Graphics g) {
				System.Drawing.Rectangle r = this.Bounds;
				// The text area is inset 20*scale on both left and right.
				r.Inflate(-20 * this.m_scale, 0);
				// Multi-line text shorter than the label is centred vertically. Taller text keeps
				// the full height and is clipped.
				if (this.m_bMultiLine) {
					int height = ExtendDraw.MeasureString(g, this.Text, this.Font, r.Width).Height;
					if (height < r.Height) {
						r.Y += (r.Height - height) / 2;
						r.Height = height;
					}
				}
				return r;
			}

			public void Render(Graphics g, Point offset) {
				System.Drawing.Rectangle bounds = this.Bounds;
				bounds.X += offset.X;
				bounds.Y += offset.Y;
				using (System.Drawing.Brush brush1 = (System.Drawing.Brush)new SolidBrush(this.ForeColor)) {
					using (System.Drawing.Brush brush2 = (System.Drawing.Brush)new SolidBrush(this.BackColor)) {
						System.Drawing.Rectangle r1 = bounds;
						// The ForeColor fill followed by a BackColor fill inset by scale leaves a
						// border scale pixels wide in ForeColor.
						ExtendDraw.FillRoundedRectangle(g, brush1, r1, this.m_scale * 5, 3);
						r1.Inflate(-this.m_scale, -this.m_scale);
						ExtendDraw.FillRoundedRectangle(g, brush2, r1, this.m_scale * 5, 3);
					}
					// The caller's clip is saved here and restored after drawing the text.
					Region clip = g.Clip;
					bounds = this.GetTextBounds(g);
					bounds.X += offset.X;
					bounds.Y += offset.Y;
					g.Clip = new Region(bounds);
					StringFormat format = new StringFormat();
					// If a single line is wider than the area, the rectangle grows to the measured
					// width so the text does not wrap. The clip set just above still cuts it at
					// the text area.
					if (!this.m_bMultiLine) {
						SizeF sizeF = g.MeasureString(this.Text, this.Font);
						if ((double)bounds.Width <= (double)sizeF.Width)
							bounds.Width = (int)sizeF.Width;
						format.LineAlignment = StringAlignment.Center;
					}
					format.Alignment = StringAlignment.Center;
					g.DrawString(this.Text, this.Font, brush1, (RectangleF)bounds, format);
					g.Clip = clip;
				}
			}

			public void SetText(string text, bool bMultiLine, bool bAdjustHeight) {
				this.Text = text;
				this.m_bMultiLine = bMultiLine;
				if (!bAdjustHeight)
					return;
				if (bMultiLine) {
					using (Graphics graphics = this.m_parent.CreateGraphics()) {
						// Height is the text measured at Width minus 30*scale, plus 20*scale,
						// capped at 220*scale. At scale 1, text measuring 80 high gives 100.
						int num = ExtendDraw.MeasureString(graphics, this.Text, this.Font, this.Width - 30 * this.m_scale).Height + 20 * this.m_scale;
						if (num > 220 * this.m_scale)
							num = 220 * this.m_scale;
						this.Height = num;
					}
				} else
					this.Height = 27 * this.m_scale;
			}

			public string Text { get; set; }
		}
	}
}
