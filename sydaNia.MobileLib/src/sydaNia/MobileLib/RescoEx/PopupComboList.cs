/*
 * A drop-down list that a ComboBoxTextCell opens over its parent control to pick a value. Popup
 * binds the list to the cell's combo data source, sizes it to its rows and places it below or
 * above the given rectangle. It then shows the list and takes mouse capture. Picking a row writes
 * the index back to the cell's ComboBoxItem, closes the list and raises SelectedIndexChanged; a
 * click outside or a loss of focus only closes it. ResetDataSource lets a cell drop the binding so
 * the next Popup rebinds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Resco.Controls.AdvancedList;
using Resco.Controls.DetailView;

namespace sydaNia.MobileLib.RescoEx
{
    [DesignerCategory("Code")]
    public class PopupComboList : AdvancedListEx
    {
        private ItemEventHandler m_SelectedIndexChanged;

        public event ItemEventHandler SelectedIndexChanged
        {
            // Synchronized accessors lock on this instance while combining or removing handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_SelectedIndexChanged =
                    (ItemEventHandler)Delegate.Combine(m_SelectedIndexChanged, value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_SelectedIndexChanged =
                    (ItemEventHandler)Delegate.Remove(this.m_SelectedIndexChanged, value);
            }
        }

        const int DPI_REFERENCE = 96;
        /// <summary>
        /// Integer division gives a whole factor: 96 to 191 dpi gives 1, and 192 gives 2.
        /// </summary>
        protected static int m_ScaleFactor = Static.DpiX / DPI_REFERENCE;

        /// <summary>
        /// Base sizes at 96 dpi. Initialize multiplies them by the scale factor once, so afterwards
        /// they hold device pixels.
        /// </summary>
        int ITEM_HEIGHT = 25;    //25
        int LIST_HEIGHT = 300; //300
        int ITEM_PADDING_LEFT = 5;

        ComboBoxTextCell m_item;

        public PopupComboList(Control parent)
        {
            Initialize(parent);
        }

        public void Close()
        {
            this.Capture = false;
            this.Visible = false;
        }

        private void Initialize(Control parent)
        {
            ITEM_HEIGHT *= m_ScaleFactor;
            LIST_HEIGHT *= m_ScaleFactor;

            TextCell titem = new TextCell();
            titem.Alignment = Alignment.MiddleLeft;
            titem.Location = new Point(ITEM_PADDING_LEFT, 1 * m_ScaleFactor);
            titem.Size = new Size(-1, ITEM_HEIGHT - 2 * m_ScaleFactor);
            titem.TextFont = new Font("Tahoma", 9, FontStyle.Bold);
            var bottomSep = new SeparatorCell();
            bottomSep.SeparatorType = SeparatorType.Bottom;
            bottomSep.ForeColor = Color.White;
            bottomSep.Location = new Point(0, 0);
            bottomSep.Size = new Size(-1, 1 * m_ScaleFactor);
            var topSep = (SeparatorCell)bottomSep.Clone();
            topSep.Location = new Point(0, ITEM_HEIGHT - 1 * m_ScaleFactor);
            topSep.ForeColor = Color.FromArgb(150, 150, 150);
            // Template 0 draws normal rows. Its clone, template 1, uses the system highlight
            // colors and serves as the selected-row template through SelectedTemplateIndex.
            RowTemplate rt = new RowTemplate();
            rt.BackColor = Color.FromArgb(230, 230, 230);
            rt.Height = ITEM_HEIGHT;
            rt.CellTemplates.Add(titem);
            rt.CellTemplates.Add(bottomSep);
            rt.CellTemplates.Add(topSep);
            RowTemplate hrt = (RowTemplate)rt.Clone();
            hrt.BackColor = SystemColors.Highlight;
            hrt.ForeColor = SystemColors.HighlightText;
            this.BackColor = Color.FromArgb(204, 204, 204);
            this.BorderStyle = BorderStyle.FixedSingle;
            this.DoubleBuffered = false;
            this.GridLines = false;
            this.KeyNavigation = true;
            this.SelectedTemplateIndex = 1;
            this.ShowScrollbar = false;
            this.TabStop = false;
            this.TouchScrolling = true;
            this.Visible = false;
            this.Templates.Add(rt);
            this.Templates.Add(hrt);
            // The list stays hidden inside the parent until Popup shows it, so Popup places it in
            // that parent's client coordinates.
            parent.Controls.Add(this);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            this.Close();
            base.OnLostFocus(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Point pos = new Point(e.X, e.Y);
            // While capture is on, clicks outside the list also reach this handler, so the point
            // is tested in screen coordinates against the list's client area.
            Rectangle rc = this.RectangleToScreen(this.ClientRectangle);
            Point pos2 = this.PointToScreen(pos);
            if (rc.Contains(pos2))
            {
                base.OnMouseDown(e);
                return;
            }
            //click outside
            this.Close();
            // Clearing the parent's selected cell and refocusing the parent uses m_item, which
            // Popup sets before it takes capture.
            m_item.Parent.SelectedCell = null;
            m_item.Parent.Invalidate();
            m_item.Parent.Focus();
        }

        protected override void OnRowEntered(RowEnteredEventArgs e)
        {
            // Negative indexes are ignored. Otherwise the row becomes the combo's SelectedIndex
            // before the list closes and the event fires, so handlers see the new value.
            int selection = e.RowIndex;
            if (selection >= 0)
            {
                Update();
                m_item.ComboBoxItem.SelectedIndex = selection;
                this.Close();
                this.OnSelectedIndexChanged(selection);
                m_item.Parent.SelectedCell = null;
                m_item.Parent.Invalidate();
                m_item.Parent.Focus();
            }
            base.OnRowEntered(e);
        }

        protected virtual void OnSelectedIndexChanged(int aRowIndex)
        {
            if (m_SelectedIndexChanged != null)
            {
                var para = new ItemEventArgs(this.m_item.ComboBoxItem, aRowIndex, m_item.Name);
                this.m_SelectedIndexChanged(this, para);
            }
        }

        public void Popup(ComboBoxTextCell aItem, Rectangle rc, Boolean resetDS)
        {
            // Bindings are set only the first time or when resetDS is true; otherwise the earlier
            // data source is reused even for a different cell.
            if (m_item == null || resetDS)
            {
                this.BeginUpdate();
                base.Templates[0][0].CellSource.ColumnName = aItem.ComboBoxItem.DisplayMember;
                base.Templates[1][0].CellSource.ColumnName = aItem.ComboBoxItem.DisplayMember;

                ((TextCell)base.Templates[0][0]).FormatString = aItem.FormatString;
                ((TextCell)base.Templates[1][0]).FormatString = aItem.FormatString;

                base.DataSource = aItem.ComboBoxItem.DataSource;
                this.EndUpdate();
            }
            m_item = aItem;
            int dh = LIST_HEIGHT;
            // At scale 1, at most 300 / 25 = 12 rows fit. Five rows give a height of 125, while 20
            // rows keep 300 and scroll by touch.
            int max_rows_in_list = LIST_HEIGHT / ITEM_HEIGHT;
            int current_count_rows = this.DataRows.Count;
            if (current_count_rows > 0 && current_count_rows <= max_rows_in_list)
            {
                dh = (current_count_rows) * ITEM_HEIGHT;
            }

            int parentHeight = Screen.PrimaryScreen.Bounds.Height;

            // rc arrives in screen coordinates and is turned into parent client coordinates;
            // without a parent, the screen height bounds the placement.
            if (base.Parent != null)
            {
                rc = base.Parent.RectangleToClient(rc);
                parentHeight = base.Parent.Height;
            }

            // The list goes below if it fits, else above, else it is pinned to the parent's
            // bottom. Example: parent height 320, rc spanning 230 to 250, dh 125. Since 375 > 320
            // and 230 - 125 = 105 is not negative, the list starts at 105.
            if (rc.Bottom + dh > parentHeight)
            {
                if (rc.Top - dh < 0)
                {
                    rc.Y = parentHeight - dh;
                }
                else
                {
                    rc.Y -= dh;
                }
            }
            else
            {
                rc.Y = rc.Bottom;
            }
            rc.Height = dh + 2 * m_ScaleFactor;
            this.Bounds = rc;
            this.ActiveRowIndex = aItem.ComboBoxItem.SelectedIndex;
            this.EnsureVisible(this.ActiveRowIndex);
            this.BringToFront();
            this.Show();
            this.Focus();
            // Capture is taken last so that later mouse-downs, including outside clicks, come to
            // OnMouseDown.
            this.Capture = true;
        }

        public void ResetDataSource(ComboBoxTextCell item)
        {
            // Only the currently bound cell clears the binding; clearing m_item makes the next
            // Popup rebind.
            if (m_item == item)
            {
                m_item = null;
                this.DataSource = null;
            }
        }
    }
}
