/*
 * A search field made of an icon, a text box and a clear button; typing raises SearchTextChanged,
 * the clear button raises SearchTextCleared, and focus changes on the box raise entered and left
 * events. SetSearchText and Reset write the text while m_bDisabledEvents is raised, so the text
 * box's own TextChanged only refreshes the clear button; they then raise SearchTextChanged once
 * themselves unless told not to. The text box is handed to the top-level BaseForm the first time
 * the panel's parent chain ends in one.
 */
namespace sydaNia.MobileLib.Controls
{
	using Resco.Controls.AdvancedList;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Resources;
	using System.Windows.Forms;

	public class SearchPanel : UserControl
	{
		/// <summary>
		/// True only while SetSearchText writes the text; OnSearchTextChanged and
		/// OnSearchTextCleared raise nothing while it is set.
		/// </summary>
		private bool m_bDisabledEvents;

		/// <summary>
		/// Set after the first successful registration, so the text box is registered with a form
		/// at most once.
		/// </summary>
		private bool m_bSeachboxRegistered;

		/// <summary>
		/// Backing delegates for the four public events; each stays null until a handler is added.
		/// </summary>
		private EventHandler SearchTextChangedEvent;

		private EventHandler SearchTextClearedEvent;

		private EventHandler SearchBoxEnteredEvent;

		private EventHandler SearchBoxLeavedEvent;

		private IContainer components;

		private ExImageButton exImgBtnClear;

		private PictureBox pictureBoxSearch;

		public SearchTextBox searchBox;

		/// <summary>
		/// Adds and removes handlers without a lock. Each pass builds the new delegate from the
		/// value last read and stores it with CompareExchange only if the field still holds that
		/// value; otherwise it retries with the value another thread stored meanwhile. The other
		/// three events use the same loop.
		/// </summary>
		public event EventHandler SearchTextChanged
		{
			add
			{
				EventHandler eventHandler = this.SearchTextChangedEvent;
				while (true)
				{
					EventHandler eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.SearchTextChangedEvent, value2, eventHandler2);
					if ((object)eventHandler == (object)eventHandler2)
					{
						break;
					}
				}
			}
			remove
			{
				EventHandler eventHandler = this.SearchTextChangedEvent;
				while (true)
				{
					EventHandler eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.SearchTextChangedEvent, value2, eventHandler2);
					if ((object)eventHandler == (object)eventHandler2)
					{
						break;
					}
				}
			}
		}

		public event EventHandler SearchTextCleared
		{
			add
			{
				EventHandler eventHandler = this.SearchTextClearedEvent;
				while (true)
				{
					EventHandler eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.SearchTextClearedEvent, value2, eventHandler2);
					if ((object)eventHandler == (object)eventHandler2)
					{
						break;
					}
				}
			}
			remove
			{
				EventHandler eventHandler = this.SearchTextClearedEvent;
				while (true)
				{
					EventHandler eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.SearchTextClearedEvent, value2, eventHandler2);
					if ((object)eventHandler == (object)eventHandler2)
					{
						break;
					}
				}
			}
		}

		public event EventHandler SearchBoxEntered
		{
			add
			{
				EventHandler eventHandler = this.SearchBoxEnteredEvent;
				while (true)
				{
					EventHandler eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.SearchBoxEnteredEvent, value2, eventHandler2);
					if ((object)eventHandler == (object)eventHandler2)
					{
						break;
					}
				}
			}
			remove
			{
				EventHandler eventHandler = this.SearchBoxEnteredEvent;
				while (true)
				{
					EventHandler eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.SearchBoxEnteredEvent, value2, eventHandler2);
					if ((object)eventHandler == (object)eventHandler2)
					{
						break;
					}
				}
			}
		}

		public event EventHandler SearchBoxLeaved
		{
			add
			{
				EventHandler eventHandler = this.SearchBoxLeavedEvent;
				while (true)
				{
					EventHandler eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.SearchBoxLeavedEvent, value2, eventHandler2);
					if ((object)eventHandler == (object)eventHandler2)
					{
						break;
					}
				}
			}
			remove
			{
				EventHandler eventHandler = this.SearchBoxLeavedEvent;
				while (true)
				{
					EventHandler eventHandler2 = eventHandler;
					EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
					eventHandler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.SearchBoxLeavedEvent, value2, eventHandler2);
					if ((object)eventHandler == (object)eventHandler2)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Setting this writes the text box directly, so SearchTextChanged fires through the
		/// TextChanged handler unless events are disabled at that moment.
		/// </summary>
		public string SearchText
		{
			get { return this.searchBox.Text; }
			set { this.searchBox.Text = value; }
		}

		public string EmptyText
		{
			get { return this.searchBox.EmptyText; }
			set { this.searchBox.EmptyText = value; }
		}

		public SearchPanel()
		{
			InitializeComponent();
			InitImages();
			this.exImgBtnClear.Visible = false;
			this.searchBox.TextChanged += new EventHandler(this.searchBox_TextChanged);
			// Focus events are forwarded with the panel, not the text box, as sender, and
			// m_bDisabledEvents does not suppress them.
			this.searchBox.GotFocus += new EventHandler((object s, EventArgs e) =>
			{
				if (this.SearchBoxEnteredEvent != null)
					this.SearchBoxEnteredEvent(this, new EventArgs());
			});
			this.searchBox.LostFocus += new EventHandler((object s, EventArgs e) =>
			{
				if (this.SearchBoxLeavedEvent != null)
					this.SearchBoxLeavedEvent(this, new EventArgs());
			});
		}

		private void InitImages()
		{
			// When Static.DpiX equals 128, both images are shrunk to two thirds of their stored
			// size; a 30 by 30 bitmap becomes 20 by 20, since 30 times 0.667 truncates to 20. The
			// flag also selects which resource set is loaded.
			bool flag = Static.DpiX == 0x80;
			ResourceManager resources = Utils.GetResources(typeof (SearchPanel), flag);
			if (flag)
			{
				Bitmap @object = (Bitmap) resources.GetObject("search");
				@object = Utility.GetThumbnail_Managed(@object, (int) (@object.Size.Width*0.667f),
					(int) (@object.Size.Height*0.667f));
				this.pictureBoxSearch.Image = @object;
				@object = (Bitmap) resources.GetObject("clearfilter");
				@object = Utility.GetThumbnail_Managed(@object, (int) (@object.Size.Width*0.667f),
					(int) (@object.Size.Height*0.667f));
				this.exImgBtnClear.ImageButtonUp = @object;
				this.exImgBtnClear.ImageButtonDown = this.exImgBtnClear.ImageButtonUp;
			}
			else
			{
				this.pictureBoxSearch.Image = (Bitmap) resources.GetObject("search");
				this.exImgBtnClear.ImageButtonUp = (Bitmap) resources.GetObject("clearfilter");
				this.exImgBtnClear.ImageButtonDown = this.exImgBtnClear.ImageButtonUp;
			}
		}

		/// <summary>
		/// TopLevelControl is null or not a BaseForm until the panel sits on one, so registration
		/// is tried on every parent change and takes effect once.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			RegisterSearchBoxInputControl(base.TopLevelControl as BaseForm);
		}

		private void searchBox_TextChanged(object sender, EventArgs e)
		{
			OnSearchTextChanged();
		}

		private void OnSearchTextChanged()
		{
			// The clear button is shown only while there is text, and this runs even when events
			// are suppressed.
			this.exImgBtnClear.Visible = !string.IsNullOrEmpty(this.SearchText);
			if (!this.m_bDisabledEvents && (this.SearchTextChangedEvent != null))
			{
				this.SearchTextChangedEvent(this, new EventArgs());
			}
		}

		/// <summary>
		/// Clears the text without raising SearchTextChanged and raises SearchTextCleared instead,
		/// so listeners see one cleared event rather than a changed event; then it calls Focus on
		/// the search picture box.
		/// </summary>
		private void exImgBtnClear_Click(object sender, EventArgs e)
		{
			Reset(true);
			OnSearchTextCleared();
			this.pictureBoxSearch.Focus();
		}

		private void OnSearchTextCleared()
		{
			if (!this.m_bDisabledEvents && (this.SearchTextClearedEvent != null))
			{
				this.SearchTextClearedEvent(this, new EventArgs());
			}
		}

		public void RegisterSearchBoxInputControl(BaseForm aTopLevelBaseform)
		{
			if (!this.m_bSeachboxRegistered && (aTopLevelBaseform != null))
			{
				aTopLevelBaseform.RegisterInputControl(this.searchBox);
				this.m_bSeachboxRegistered = true;
			}
		}

		/// <summary>
		/// Clears the text and raises SearchTextChanged; Reset(true) clears it without raising the
		/// event.
		/// </summary>
		public void Reset()
		{
			SetSearchText(string.Empty, false);
		}

		public void Reset(bool bDisableEvents)
		{
			SetSearchText(string.Empty, bDisableEvents);
		}

		public void SetSearchText(string aText, bool bDisableEvents)
		{
			// The flag brackets only the assignment, so the text box's TextChanged handler updates
			// the clear button without raising. The explicit call below then raises
			// SearchTextChanged once when bDisableEvents is false, even if the text did not
			// change.
			this.m_bDisabledEvents = true;
			this.searchBox.Text = aText;
			this.m_bDisabledEvents = false;
			if (!bDisableEvents)
			{
				OnSearchTextChanged();
			}
		}

		#region Windows Form Designer

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The fill-docked search box is added first, so it takes the width left between the
		/// left-docked icon and the right-docked clear button.
		/// </summary>
		private void InitializeComponent()
		{
			this.exImgBtnClear = new ExImageButton();
			this.searchBox = new SearchTextBox();
			this.pictureBoxSearch = new PictureBox();
			((ISupportInitialize) (this.exImgBtnClear)).BeginInit();
			base.SuspendLayout();
			this.exImgBtnClear.BorderStyle = BorderStyle.None;
			this.exImgBtnClear.Dock = DockStyle.Right;
			this.exImgBtnClear.DoClickTone = false;
			this.exImgBtnClear.Location = new Point(0xd3, 0);
			this.exImgBtnClear.Name = "exImgBtnClear";
			this.exImgBtnClear.Size = new Size(0x13, 20);
			this.exImgBtnClear.TabIndex = 1;
			this.exImgBtnClear.Click += new EventHandler(this.exImgBtnClear_Click);
			this.searchBox.BorderStyle = BorderStyle.None;
			this.searchBox.Dock = DockStyle.Fill;
			this.searchBox.EmptyText = null;
			this.searchBox.Font = new Font("Tahoma", 10f, FontStyle.Bold);
			this.searchBox.Location = new Point(0x13, 0);
			this.searchBox.Name = "searchBox";
			this.searchBox.Size = new Size(0xc0, 0x17);
			this.searchBox.TabIndex = 0;
			this.pictureBoxSearch.Dock = DockStyle.Left;
			this.pictureBoxSearch.Location = new Point(0, 0);
			this.pictureBoxSearch.Name = "pictureBoxSearch";
			this.pictureBoxSearch.Size = new Size(0x13, 20);
			base.AutoScaleMode = AutoScaleMode.Inherit;
			this.BackColor = SystemColors.Window;
			base.Controls.Add(this.searchBox);
			base.Controls.Add(this.exImgBtnClear);
			base.Controls.Add(this.pictureBoxSearch);
			base.Name = "SearchPanel";
			base.Size = new Size(230, 20);
			((ISupportInitialize) (this.exImgBtnClear)).EndInit();
			base.ResumeLayout(false);
		}

		#endregion
	}
}
