using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

using sydaNia.MobileLib;
using sydaNia.MobileLib.Win32;

namespace sydaNia.MobileLib.Controls
{
	/// <summary>
	/// ComboBox subclass with redefined OnTextUpdate handling and on delete.
	/// </summary>
	public class ExComboBox : ComboBox
	{
		
		#region DllImports

        [DllImport("coredll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

        [DllImport("coredll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        public static extern int SendMessageFaul(IntPtr hwnd, int wMsg, int wParam, System.Text.StringBuilder lParam);
		
		#endregion
		
		#region Local variables

		private bool allowCommit = true;

		#endregion

		#region Event Handling

		/// <summary>
		/// Invoked when the dropdown list is shown
		/// </summary>
		public new event EventHandler DropDownOpen;
		/// <summary>
		/// Invoked when the dropdown list is closed
		/// </summary>
		public new event EventHandler DropDownClosed;
		/// <summary>
		/// Invoked when the selected list item is committed
		/// </summary>
		public new event EventHandler SelectionChangeCommitted;
		/// <summary>
		/// Invoked when the editing text change
		/// </summary>
		public event CancelEventHandler TextUpdate;
		
		/// <summary>
		/// Returns true if a item in the list is committed
		/// </summary>
		public bool SelectionCommitted
		{
			get
			{
				return m_selCommitted;
			}
		}
		#endregion

		#region Properties

		/// <summary>
		/// Static, so all instances share the last accepted text.
		/// </summary>
		static string _curText;
		bool autoDropDownWidth;
		int m_ddwidth;
		bool m_selCommitted;

        /// <summary>
		/// Width in pixels for the drop down box
		/// </summary>
		public new int DropDownWidth
		{
			get
			{
				if (!Static.IsDesignTime)
				{
					//CB_GETDROPPEDWIDTH
					m_ddwidth = (int) PInvoke.SendMessage(this.Handle, 0x015F, 0, 0);

					// CB_GETDROPPEDWIDTH returns -1 on failure, so the control width is reported
					// instead.
					if (m_ddwidth == -1)
					{
						return this.Width;
					}
				}
				return m_ddwidth;
			}
			set
			{
				m_ddwidth = value;
				
				if (!Static.IsDesignTime)
				{
					//CB_SETDROPPEDWIDTH
					PInvoke.SendMessage(this.Handle, 0x0160, m_ddwidth, 0);
				}
			}
		}

		/// <summary>
		/// Set the the maximum number of characters an user can enter to the edit box
		/// </summary>
        public int MaxLenght
        {
            set
            {
                if (!Static.IsDesignTime)
                {
                    //CB_LIMITTEXT
                    PInvoke.SendMessage(this.Handle, 0x0141, value, 0);
                }
            }
        }

		/// <summary>
		/// Open or close the dropdown box
		/// </summary>
        public new bool DropDown
		{
			set
			{
				if (!Static.IsDesignTime)
				{
					this.Focus();

					//CB_SHOWDROPDOWN
					PInvoke.SendMessage(this.Handle, 0x014F, value ? 1 : 0, 0);
				}
			}
		}

		/// <summary>
		/// Returns true if the dropdown box is dropped 
		/// </summary>
		public new bool DroppedDown
		{
			get
			{
				if (Static.IsDesignTime)
				{
					return false;
				}
				//CB_GETDROPPEDSTATE
				return PInvoke.SendMessage(this.Handle, 0x0157, 0, 0) != System.IntPtr.Zero;
			}
		}

		/// <summary>
		/// true if the width of the dropdown list box adjust automaticly for new items
		/// </summary>
		public bool AutoDropDownWidth
		{
			get
			{
				return autoDropDownWidth;
			}
			set
			{
				autoDropDownWidth = value;
			}
		}
        #endregion


        #region Constructors
  
		/// <summary>
		/// -1 marks the drop-down width as not yet set.
		/// </summary>
		public ExComboBox()
		{
		
            m_ddwidth = -1;
			// Windows Forms reports the user's choice through the base event (no CBN_SELENDOK
			// reaches the hook there).
			base.SelectionChangeCommitted += delegate(object sender, EventArgs e) { OnSelectionChangeCommittedInternal(e); };
		}
		#endregion

		int WM_COMMAND_Handler(IntPtr hWnd, uint msg, uint wParam, int lParam, ref bool handled)
		{

            // The hook sees WM_COMMAND for every child of the parent; lParam carries the sending
            // control's handle, so only notifications from this combo box are handled.
            if ((int)lParam == (int)this.Handle)
			{

				// The high word of wParam is the notification code; the low word is the control
				// id.
				switch (Win32Helper.HIWORD((int)wParam))
				{
					// Taking focus clears the committed flag and records the starting text that a
					// cancelled edit falls back to.
					case 3: //CBN_SETFOCUS
        
						m_selCommitted = false;

						_curText = this.Text;
                        
                        if (autoDropDownWidth)
							AdjustDropDownWidth();


						break;
					// Setting handled stops further processing of the edit notification; when a
					// subscriber cancels, the text is put back to the last accepted value and 1 is
					// returned.
					case 6: //CBN_EDITUPDATE
						CancelEventArgs e2 = new CancelEventArgs(false);
        				OnTextUpdate(e2);
						handled = true;
						if (e2.Cancel)
                    	{
							Utility.Beep();
							this.Text = _curText;
							return 1;
						}
						// Remember the accepted text so a later cancelled edit can restore it.
						_curText = this.Text;
						break;
					case 7: //CBN_DROPDOWN
						m_selCommitted = false;
						OnDropDown(EventArgs.Empty);
						break;

					case 8: //CBN_CLOSEUP
						OnDropDownClosed(EventArgs.Empty);
						break;
					case 9: //CBN_SELENDOK
						OnSelectionChangeCommittedInternal(EventArgs.Empty);
						break;		
                    
				}

			}

            return 0;
		}

		static string GetText( IntPtr hwnd)
		{
        
    int required;
            
            
    // first determine current number of characters
    required = SendMessage(hwnd, 14, IntPtr.Zero, IntPtr.Zero) + 1;

    System.Text.StringBuilder sb = new System.Text.StringBuilder();
            
    // assign capacity
    sb.Capacity = required;

    // retrieve text (WM_GETTEXT)
    int ret = SendMessageFaul(hwnd, 13, sb.Capacity, sb);

    // A zero or failed copy returns null rather than an empty string.
    if(ret > 0)
    {
        string s = sb.ToString();

        return s.Substring(0, ret);
    }
    return null;

		}


		/// <summary>
		/// Adjust the width of the dropdown list to fit any changes
		/// </summary>
		public void AdjustDropDownWidth()
		{

			if (!Static.IsDesignTime)
			{

				// An empty list resets the drop-down width to -1.
				if (this.Items.Count == 0)
				{
					this.DropDownWidth = -1;
					return;
				}
				IntPtr hdc = PInvoke.GetDC(this.Handle);
				System.Drawing.Graphics g = System.Drawing.Graphics.FromHdc(hdc);

				try
				{
					int width = this.Width;
					// More than eight items is taken to mean the list shows a vertical scrollbar,
					// whose width is reserved from the text area.
					bool scrollbar = this.Items.Count > 8;

					if (scrollbar)
						width -= SystemInformation2.VerticalScrollBarWidth;

					foreach (object o in this.Items)
					{
						float l = g.MeasureString(o.ToString(), this.Font).Width;
						width = Math.Max(width,(int) l);
					}

					// A width of -1 is sent when no item is wider than the control, leaving the
					// default list width; otherwise the result is capped at the screen width. For
					// example, with a 100 pixel control, no scrollbar and a widest item of 150,
					// the width becomes 152.
					if (scrollbar)
						this.DropDownWidth = Math.Min(width > this.Width - SystemInformation2.VerticalScrollBarWidth ? width +
							SystemInformation2.VerticalScrollBarWidth + 2 : -1, Display.GetSystemMetrics(SM.CXSCREEN));
                    else
						this.DropDownWidth = Math.Min(width > this.Width ? width + 2 : -1, Display.GetSystemMetrics(SM.CXSCREEN));

					  
				}
				catch
				{
				}
				finally 
				{
					g.Dispose();
					PInvoke.ReleaseDC(this.Handle, hdc);
				}
			}
		}

		/// <summary>
		/// Find the given string in the list
		/// </summary>
		/// <param name="s">The string to find</param>
		/// <returns>Return the index of the matching item or -1 if no match found
		/// </returns>
		public int FindString(string s)
		{
			// A start index of -1 searches the whole list from the beginning.
			return this.FindString(s, -1);
		}

		/// <summary>
		/// Find the given string in the list
		/// </summary>
		/// <param name="s">The string to find</param>
		/// <param name="startIndex">The index of the first item to be searched</param>
		/// <returns>Return the index of the matching item or -1 if no match found
		/// </returns>
		public int FindString(string s, int startIndex)
		{
			if (Static.IsDesignTime)
			{
				return -1;
			}
            
			// The string is copied to unmanaged Unicode memory because the message takes a
			// pointer; it is freed right after the synchronous SendMessage returns.
			IntPtr ptr = OpenNETCF.Runtime.InteropServices.MarshalEx.StringToHGlobalUni(s);

            //0x14C - CB_FINDSTRING
            int m = (int)PInvoke.SendMessage(this.Handle, 0x014C, startIndex, ptr);

			OpenNETCF.Runtime.InteropServices.MarshalEx.FreeHGlobal(ptr); 
			
			return m;


		}

		/// <summary>
		/// Find the given string in the list with exact match of the full string
		/// </summary>
		/// <param name="s">The string to find</param>
		/// <returns>Return the index of the matching item or -1 if no match found
		/// </returns>
		public int FindStringExact(string s)
		{
			return this.FindStringExact(s, -1);
		}

		/// <summary>
		/// Find the given string in the list
		/// </summary>
		/// <param name="s">The string to find</param>
		/// <param name="startIndex">The index of the first item to be searched</param>
		/// <returns>Return the index of the matching item or -1 if no match found
		/// </returns>
		public int FindStringExact(string s, int startIndex)
		{
			if (Static.IsDesignTime)
			{
				return -1;
			}
			IntPtr ptr = OpenNETCF.Runtime.InteropServices.MarshalEx.StringToHGlobalUni(s);

            //0x158 - CB_FINDSTRINGEXACT
            int m = (int)PInvoke.SendMessage(this.Handle, 0x0158, startIndex, ptr);

            OpenNETCF.Runtime.InteropServices.MarshalEx.FreeHGlobal(ptr); 

			return m;
		}

		/// <summary>
		/// allowCommit blocks re-entry, so a commit raised while a SelectionChangeCommitted handler
		/// is still running is ignored; finally restores it even if the handler throws.
		/// </summary>
		void OnSelectionChangeCommittedInternal(EventArgs e)
		{
			if (allowCommit)
			{
				m_selCommitted = true;
				try
				{
					allowCommit = false;
					OnSelectionChangeCommitted(e);
				}
				finally
				{
					allowCommit = true;
				}
			}
		}
		
		/// <summary>
		/// Protected class the event for the SelectionChangedCommitted event if set
		/// </summary>
		/// <param name="e"></param>
		/// <remarks>
		/// <para>
		/// We override this routine and send are own event to be triggered.
		/// </para>
		/// <note>
		/// The earlier event will not be triggered if this routine not called.
		/// </note>
		/// </remarks>
		protected void OnSelectionChangeCommitted(EventArgs e)
		{
			if(SelectionChangeCommitted != null)
				SelectionChangeCommitted(this,e);
		}
		/// <summary>
		/// Protected class the event for the TextUpdate event if set
		/// </summary>
		/// <param name="e"></param>
		protected void OnTextUpdate(CancelEventArgs e)
		{
			if(TextUpdate != null)
				TextUpdate(this,e);
		}

		/// <summary>
		/// Protected class the event for the DropDownOpen event if set
		/// </summary>
		/// <param name="e"></param>
		protected void OnDropDown(EventArgs e)
		{
			if(DropDownOpen!=null)
				DropDownOpen(this,e);
		}
		/// <summary>
		/// Protected class the event for the DropDownClosed event if set
		/// </summary>
		/// <param name="e"></param>
		protected void OnDropDownClosed(EventArgs e)
		{
			if(DropDownClosed!=null)
				DropDownClosed(this,e);
		}


		Control prevParent;
		/// <summary>
		/// The WM_COMMAND hook moves with the parent: unhook the old parent before hooking the new
		/// one, so notifications are neither lost nor handled twice.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{

			base.OnParentChanged(e);

			if (Static.IsDesignTime) return;

			if (prevParent != null)
			{
				//WM_COMMAND 
				WndProcHooker.UnhookWndProc(prevParent, 0x0111);
			}

			prevParent = this.Parent;

			if (Parent != null)
			{
                WndProcHooker.HookWndProc(this.Parent, WM_COMMAND_Handler, 0x0111);
				
			}
			
		}

	}

}
