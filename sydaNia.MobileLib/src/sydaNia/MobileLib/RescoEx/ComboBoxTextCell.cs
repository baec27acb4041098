/*
 * Extends a Resco AdvancedList text cell so that entering it opens a drop-down list over the cell,
 * backed by an ItemComboBox. SetupDataSource loads the data and the selection and marks it as new.
 * The next time the cell is entered, the popup is created if needed, BeforeDropDown fires, and the
 * popup opens with that flag. A selection change in the popup raises SelectedValueChanged with the
 * active row, this cell's template index and the selected index and item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;
using Resco.Controls.DetailView;

namespace sydaNia.MobileLib.RescoEx
{
    public class ComboBoxTextCell : TextCell
    {
        #region Events
        public class ValueChangeEventArgs
        {
            public ValueChangeEventArgs(Row aRow, int aCellIdx, int aIdx, object aValue)
            {
                CellIndex = aCellIdx;
                DataRow = aRow;
                SelectedIndex = aIdx;
                SelectedItem = aValue;
            }
            public int CellIndex { get; set; }
            public Row DataRow { get; set; }
            public int SelectedIndex { get; set; }
            public object SelectedItem { get; set; }
        }
        public delegate void ValueChangedEventHandler(ComboBoxTextCell sender, ValueChangeEventArgs e);
        public event ValueChangedEventHandler SelectedValueChanged;
        public event Resco.Controls.DetailView.ItemEventHandler BeforeDropDown;
        #endregion

        /// <summary>
        /// Created on first entry and only once the cell has a Parent list; it is not copied into
        /// clones.
        /// </summary>
        PopupComboList m_popupList;

        public string FormatString { get; private set; }
        public ItemComboBox ComboBoxItem
        {
            get { return m_itemComboBox; }
        }

        public bool ReadOnly { get; set; }

        public ComboBoxTextCell(TextCell txtCell) : base(txtCell)
        {
        }

        /// <summary>
        /// The clone shares the source's ItemComboBox reference, replacing the instance created by
        /// the field initializer. The popup and the reset flag are not copied, so the clone builds
        /// its own popup and starts with the flag false.
        /// </summary>
        public ComboBoxTextCell(ComboBoxTextCell cboTxtCell) :
            base(cboTxtCell)
        {
            m_itemComboBox = cboTxtCell.m_itemComboBox;
            ReadOnly = cboTxtCell.ReadOnly;
            FormatString = cboTxtCell.FormatString;
        }

        public override Cell Clone()
        {
            return new ComboBoxTextCell(this);
        }

        private ItemComboBox m_itemComboBox = new ItemComboBox();
        public void Reset()
        {
            // Does nothing until the cell has been entered at least once and its popup exists.
            if (m_popupList != null)
            {
                m_popupList.ResetDataSource(this);
            }
        }

        /// <summary>
        /// Set by SetupDataSource and cleared after the next popup, so that only the first opening
        /// after a data change passes true to Popup.
        /// </summary>
        bool m_DatasourceResetted = false;
        public void SetupDataSource(object dataSrc, string aValueMember, string aDisplayMember, object aSelectedValue, string aFormatString)
        {
            m_DatasourceResetted = true;
            m_itemComboBox.DataSource = dataSrc;
            m_itemComboBox.ValueMember = aValueMember;
            m_itemComboBox.DisplayMember = aDisplayMember;
            FormatString = aFormatString;
            // ValueMember and DisplayMember are set before SelectedItem so the selection is
            // resolved against the new data. If the value is not found and the index stays below
            // zero, the first entry is selected.
            m_itemComboBox.SelectedItem = aSelectedValue;
            if (m_itemComboBox.SelectedIndex < 0)
            {
                m_itemComboBox.SelectedIndex = 0;
            }
        }

        protected override void OnCellEntered(CellEnteredEventArgs e)
        {
            // A read-only cell never opens the popup.
            if (ReadOnly == true)
                return;

            try
            {
                PopupComboList popupList = GetListControl();
                if (popupList != null)
                {
                    Rectangle cellBounds = e.Cell.Parent.GetCellBounds(e.Row.Index, e.Row.Template.CellTemplates.IndexOf(e.Cell));

                    // The cell bounds are in list-client coordinates and are converted to screen
                    // coordinates so the popup, which belongs to the top-level control, lines up
                    // with the cell.
                    cellBounds = Parent.RectangleToScreen(cellBounds);
                    cellBounds.Height -= 1;
                    // BeforeDropDown fires before the popup opens, so handlers can change the
                    // combo data first.
                    OnDropDown();
                    popupList.Popup(this, cellBounds, m_DatasourceResetted);
                    m_DatasourceResetted = false;
                }
            }
            catch (Exception)
            {
            }
        }

        protected virtual PopupComboList GetListControl()
        {
            if (m_popupList == null)
            {
                // Returns null while the cell is not attached to a list, and the caller then skips
                // the popup.
                AdvancedList topList = Parent;
                if (topList != null)
                {
                    if (m_popupList == null)
                    {
                        m_popupList = new PopupComboList(topList.TopLevelControl); // dynamic popup when control doesn't exist yet
                        m_popupList.SelectedIndexChanged += new ItemEventHandler(m_popupList_SelectedIndexChanged);
                    }
                }
            }
            return m_popupList;
        }

        void m_popupList_SelectedIndexChanged(object sender, ItemEventArgs e)
        {
            OnValueChanged();
        }

        protected virtual void OnDropDown()
        {
            if (BeforeDropDown != null)
            {
                ItemEventArgs itemArgs = new ItemEventArgs(m_itemComboBox, m_itemComboBox.Index, Name);
                BeforeDropDown(this, itemArgs);
            }
        }

        protected virtual void OnValueChanged()
        {
            if (SelectedValueChanged != null)
            {
                // The row is taken from the list's active row index at the moment the event is
                // raised.
                ValueChangeEventArgs args =
                    new ValueChangeEventArgs(Parent.DataRows[Parent.ActiveRowIndex],
                                             Owner.CellTemplates.IndexOf(this),
                                             m_itemComboBox.SelectedIndex,
                                             m_itemComboBox.SelectedItem
                                             );

                SelectedValueChanged(this, args);
            }
        }
    }
}
