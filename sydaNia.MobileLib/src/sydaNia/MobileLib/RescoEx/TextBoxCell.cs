/*
 * Acts as an in-place editor over one text cell of an AdvancedListEx. Show places the box over
 * that cell in the active row, loads the text, opens the on-screen keyboard, and takes focus and
 * capture. The capture handling inherited from TextBoxEx turns a click elsewhere into a focus
 * change. Losing focus, including Enter moving focus to the parent, calls Close. Close hides the
 * keyboard, raises CellTextChanged only if the user edited the text, and disposes the control, so
 * each instance serves one edit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using sydaNia.MobileLib.Controls;
using Resco.Controls.AdvancedList;

namespace sydaNia.MobileLib.RescoEx
{
    public class TextBoxCell : TextBoxEx
    {
        /// <summary>
        /// Delegate to inform the host that a specific cell text has changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="text"></param>
        public delegate void TextChangedEventHandler(object sender, string text);

        /// <summary>
        /// Gets/sets whether the textbox cell is dirty or not.
        /// </summary>
        public bool IsDirty { get; private set; }

        /// <summary>
        /// Event that is raised whenever a Text-Cell has changed
        /// </summary>
        public event TextChangedEventHandler CellTextChanged;

        /// <summary>
        /// When set, OnKeyPress limits input to digits with at most one comma and an optional
        /// leading sign.
        /// </summary>
        private readonly bool m_numbersOnly;

        /// <summary>
        /// Realizes a cell-edit-able textbox for the resco advanced list.
        /// </summary>
        /// <param name="aNumbersOnly"></param>
        public TextBoxCell(
            bool aNumbersOnly)
        {
            m_numbersOnly = aNumbersOnly;
        }

        /// <summary>
        /// Closes the text box cell
        /// </summary>
        public void Close()
        {
            Visible = false;

            // close the Input Panel
            EnableInputPanel(false, false);

            // Only user edits count, because IsDirty is reset after Show loads the initial text.
            if (IsDirty)
                OnCellTextChanged();

            //if the control got focus during the event handler clean-up it
            TextChanged -= m_box_TextChanged;
            Parent = null;
            // Detaching and disposing ends this instance; a new edit needs a new TextBoxCell.
            Dispose();
        }

        private void EnableInputPanel(bool bEnable, bool bDelayed)
        {
            BaseForm parent = TopLevelControl as BaseForm;
            if (parent != null)
            {
                parent.SetKeyboardVisible(bEnable, bDelayed);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            try
            {
                // Enter skips the base handler; moving focus to the parent triggers OnLostFocus
                // and so Close, which commits the edit.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    Parent.Focus();
                    return;
                }
                if (m_numbersOnly && !(Char.IsDigit(e.KeyChar) || Char.IsControl(e.KeyChar)))
                {
                    e.Handled = true;
                    // A comma passes only if none is present yet, and a sign only while the box is
                    // empty: with text "12" a comma is accepted, with "12,5" it is rejected, and
                    // '-' works only on an empty box. Control characters such as backspace always
                    // pass.
                    if (e.KeyChar == ',' && Text.IndexOf(",") ==-1 ||
                        Text == String.Empty && (e.KeyChar == '-' || e.KeyChar == '+'))
                        e.Handled = false;
                }
            }
            catch(Exception)
            {
            }

            base.OnKeyPress(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            Close();
            base.OnLostFocus(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The base handler is not called; TextBoxEx invokes this for clicks inside the box,
            // which reopens the keyboard.
            EnableInputPanel(true, false);
        }

        public void Show(AdvancedListEx aAdvList, string aText, Cell aCell, int aCellIndex)
        {
            if (aAdvList == null)
                return;

            if (aCell is TextCell)
            {
                BorderStyle = BorderStyle.None;
                Visible = false;
                Parent = aAdvList;
                // The handler is detached before Text is set, so loading the initial value does
                // not mark the cell dirty.
                TextChanged -= m_box_TextChanged;

                Int32 RowIndex = aAdvList.ActiveRowIndex;
                if (RowIndex < 0)
                    throw new InvalidOperationException("list has no selection!");

                // Open the Input Panel
                EnableInputPanel(true, false);

                aAdvList.EnsureVisible(RowIndex, true);
                Font = (aCell as TextCell).TextFont;

                Rectangle CellBounds = aAdvList.GetCellBounds(RowIndex, aCellIndex);
                CellBounds.X += 2;
                CellBounds.Width -= 2;

                // Centres the box vertically using its current height: a 30-pixel cell and a
                // 20-pixel box give Y += 5.
                CellBounds.Y += (int)Math.Round((double)(CellBounds.Height - Bounds.Height) / 2f);
                Bounds = CellBounds;
                Text = aText;
                SelectionStart = (string.IsNullOrEmpty(aText)) ? 0 : aText.Length;
                IsDirty = false;
                TextChanged += m_box_TextChanged;

                Show();
                Focus();
                // Capture lets TextBoxEx see clicks outside the box, which move focus away and so
                // close the editor.
                Capture = true;
            }
        }

        private void m_box_TextChanged(object sender, EventArgs e)
        {
            IsDirty = true;
        }

        public virtual void OnCellTextChanged()
        {
            if (CellTextChanged != null)
                CellTextChanged(this, Text);
        }
    }
}
