namespace sydaNia.MobileLib.Controls
{
	using System;
	using Resco.Controls.DetailView;

	/// <summary>
	/// Zusammenfassung für DetailViewEx.
	/// </summary>
	public class DetailViewEx : DetailView
	{
		/// <summary>
		/// Item-CheckBox.
		/// </summary>
		public const int ITEM_CHECKBOX = 0x0100;
		/// <summary>
		/// Item-ComboBox.
		/// </summary>
		public const int ITEM_COMBO = 0x0010;
		/// <summary>
		/// Item-Date.
		/// </summary>
		public const int ITEM_DATE = 0x0002;
		/// <summary>
		/// Item-DateTime.
		/// </summary>
		public const int ITEM_DATETIME = 0x00000080;
		/// <summary>
		/// Item-Field.
		/// </summary>
		public const int ITEM_FIELD = 0x0020;
		/// <summary>
		/// Item-Link.
		/// </summary>
		public const int ITEM_LINK = 0x0008;
		/// <summary>
		/// Item-Text.
		/// </summary>
		public const int ITEM_TEXT = 0x0001;
		/// <summary>
		/// Item-Time.
		/// </summary>
		public const int ITEM_TIME = 0x0004;

		public DetailViewEx()
		{
		}


		/// <summary>
		/// Set by every item change and never cleared in this class, so callers must reset it
		/// themselves, for example after saving.
		/// </summary>
		public bool IsDirty
		{
			get;
			set;
		}

		private static int m_ScaleFactor = Static.DpiX / 96;

		/// <summary>
		/// Wenn ein Item geändert wird ist isDirty = true.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Argumente</param>
		protected override void OnItemChanged(object sender, ItemEventArgs e)
		{
			// Every change notification marks the view dirty, whether or not the value actually
			// differs.
			this.IsDirty = true;

			base.OnItemChanged (sender, e);
		}

		protected override void OnItemClick(object sender, ItemEventArgs e)
		{
			// Disabled items never drop down. For enabled items, one tap opens combo boxes and
			// date-time pickers directly.
			if (e.item.Enabled)
			{
				ItemComboBox combo = e.item as ItemComboBox;
				if (combo != null)
				{
					combo.DroppedDown = true;
				}
				else
				{
					ItemAdvancedComboBox aCombo = e.item as ItemAdvancedComboBox;
					if (aCombo != null)
					{
						aCombo.DroppedDown = true;
					}
					else
					{
						ItemTouchDateTime dateTimeItem = e.item as ItemTouchDateTime;
						if (dateTimeItem != null)
						{
							dateTimeItem.DroppedDown = true;
						}
					}
				}
			}
			base.OnItemClick (sender, e);
		}

		
		/// <summary>
		/// Item als MultiLine setzen.
		/// </summary>
		/// <param name="item">
		/// Item.
		/// </param>
		/// <param name="nLines">
		/// Anzahl Zeilen.
		/// </param>
		private static void SetItemMultiLine(Item item, int nLines) 
		{
			//assuming item to be of ItemTextBox type
			ItemTextBox txtBox = (ItemTextBox) item;
			// The item must be an ItemTextBox, otherwise the cast throws. Height is multiplied
			// rather than set, so calling twice with 2 gives four times the height.
			txtBox.MultiLine = true;
			txtBox.WordWrap = true;
			txtBox.Height *= nLines;
		}

		/// <summary>
		/// Item als MultiLine setzen.
		/// </summary>
		/// <param name="itemIndex">
		/// Item-Index.
		/// </param>
		/// <param name="nLines">
		/// Anzahl Zeilen.
		/// </param>
		public void SetItemMultiLine(int itemIndex, int nLines) 
		{
			SetItemMultiLine(Items[itemIndex], nLines);
		}
		
		/// <summary>
		/// Item als MultiLine setzen.
		/// </summary>
		/// <param name="itemName">
		/// Item-Name.
		/// </param>
		/// <param name="nLines">
		/// Anzahl Zeilen.
		/// </param>
		public void SetItemMultiLine(string itemName, int nLines) 
		{
			SetItemMultiLine(Items[itemName], nLines);
		}

		public void SetReadOnly(bool bReadOnly) 
		{
			// true disables every item and false enables every item, overriding any per-item
			// setting.
			foreach(Item item in Items)
				item.Enabled = !bReadOnly;
		}

		private void SetRedraw(bool bAllowPaint)
		{
			// Resumes layout before redraw, the reverse of the suspend order. AutoRefresh follows
			// the same flag.
			if (bAllowPaint)
			{
				ResumeLayout();
				ResumeRedraw();
			}
			else
			{
				SuspendRedraw();
				SuspendLayout();
			}
			this.AutoRefresh = bAllowPaint;
		}
	}
}
