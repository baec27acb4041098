// Stand-in for Resco.Controls.AdvancedList.AdvancedList (Resco AdvancedList library), written
// from the callers in this repo: a list control that draws each data row with a row template of
// cells, scrolls vertically, keeps one active row and reports clicks on rows, cells and buttons.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Resco.Controls.AdvancedList
{
    /// <summary>
    /// Rows are drawn one below the other, each with Templates[row.TemplateIndex], the active row
    /// with its SelectedTemplateIndex. A press on a row makes it active (RowSelect); releasing it
    /// on the same row raises CellClick (ButtonClick for a button cell), enters a selectable cell
    /// and raises RowEntered. One tap acts once: the release of a press that raised RowSelect to a
    /// handler is no click (on the device the RowSelect handlers that act on a touch show a form,
    /// which takes the release; the others do what their CellClick does); a list without
    /// RowSelect handlers gets its CellClick.
    /// </summary>
    public class AdvancedList : Control
    {
        /// <summary>Graphics for measuring text outside painting.</summary>
        internal static readonly Graphics MeasureGraphics = Graphics.FromImage(new Bitmap(1, 1));

        private const int DragThreshold = 8;

        private readonly TemplateSet m_templates;
        private readonly RowCollection m_rows;
        private readonly VScrollBar m_vbar;

        private int m_active = -1;
        private int m_scroll;
        /// <summary>Top of each row in list coordinates; the last entry is the total height.</summary>
        private int[] m_tops = { 0 };
        private bool m_dirty = true;
        private bool m_barShown;
        private bool m_syncingBar;
        private int m_updating;

        private bool m_showScrollbar = true;
        private bool m_gridLines = true;
        private Color m_gridColor = SystemColors.ControlDark;
        private bool m_border;
        private BorderStyle m_borderStyle = BorderStyle.None;
        private GradientColor m_gradient;
        private Cell m_selectedCell;
        private object m_dataSource;

        private bool m_mouseDown;
        private bool m_dragging;
        private int m_downRow = -1;
        private int m_downY;
        private int m_downScroll;
        private Cell m_pressedCell;
        private Row m_pressedRow;
        /// <summary>The press raised RowSelect to a handler: its release is no click.</summary>
        private bool m_pressSelected;
        /// <summary>The press's handlers are running; a release meanwhile waits for them in m_release.</summary>
        private bool m_inPress;
        private MouseEventArgs m_release;
        /// <summary>The row whose RowSelect runs; it shows its template of before until the handlers are done.</summary>
        private Row m_selecting;
        private ToolTip m_tip;

        public AdvancedList()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            base.DoubleBuffered = true;
            BackColor = SystemColors.Window;
            m_templates = new TemplateSet(this);
            m_rows = new RowCollection(this);
            SelectedTemplateIndex = -1;
            m_vbar = new VScrollBar { Dock = DockStyle.Right, Visible = false, TabStop = false, SmallChange = 16 };
            m_vbar.ValueChanged += (s, e) =>
            {
                if (!m_syncingBar)
                    ScrollTo(m_vbar.Value);
            };
            Controls.Add(m_vbar);
        }

        public event CellEventHandler CellClick;
        public event RowEventHandler RowSelect;
        public event RowEnteredEventHandler RowEntered;
        public event ButtonEventHandler ButtonClick;

        public TemplateSet Templates => m_templates;

        public RowCollection DataRows => m_rows;

        /// <summary>Index of the active (selected) row, -1 for none. A change raises RowSelect; values out of range clear it.</summary>
        public int ActiveRowIndex
        {
            get { return m_active; }
            set { Activate(value, true); }
        }

        /// <summary>Makes a row active; Row.Selected does so without RowSelect.</summary>
        internal void Activate(int value, bool raiseRowSelect)
        {
            int v = value >= 0 && value < m_rows.Count ? value : -1;
            if (v == m_active)
                return;
            m_active = v;
            m_selectedCell = null;
            RowsChanged();
            if (v >= 0 && raiseRowSelect)
            {
                m_selecting = m_rows[v];
                RowSelect?.Invoke(this, new RowEventArgs(m_rows[v], v));
                m_selecting = null;
                RowsChanged();
            }
        }

        public Row SelectedRow => m_active >= 0 ? m_rows[m_active] : null;

        /// <summary>Template of the rows made from DataSource.</summary>
        public int TemplateIndex { get; set; }

        /// <summary>Selected template of the rows made from DataSource (-1: the normal one).</summary>
        public int SelectedTemplateIndex { get; set; }

        /// <summary>
        /// Fills DataRows with one BoundRow per item of a list (or IListSource); the fields are the
        /// item's properties, which cells reach through CellSource.ColumnName. Null empties the list.
        /// </summary>
        public object DataSource
        {
            get { return m_dataSource; }
            set
            {
                m_dataSource = value;
                BeginUpdate();
                m_rows.Clear();
                IEnumerable items = value is IListSource source ? source.GetList() : value as IEnumerable;
                if (items != null)
                    foreach (object item in items)
                        m_rows.Add(new BoundRow(item, TemplateIndex, SelectedTemplateIndex));
                EndUpdate();
            }
        }

        /// <summary>Shows the scroll bar whenever the rows are taller than the list.</summary>
        public bool ShowScrollbar
        {
            get { return m_showScrollbar; }
            set
            {
                m_showScrollbar = value;
                RowsChanged();
            }
        }

        public int ScrollbarWidth
        {
            get { return m_vbar.Width; }
            set
            {
                m_vbar.Width = value;
                RowsChanged();
            }
        }

        /// <summary>The scroll bar; Maximum is the rows' total height, LargeChange the visible height, Value the offset.</summary>
        public VScrollBar VScrollBar
        {
            get
            {
                EnsureLayout();
                return m_vbar;
            }
        }

        /// <summary>Dragging the rows with the pressed mouse scrolls them (and cancels the click).</summary>
        public bool TouchScrolling { get; set; }

        /// <summary>Up and Down move the active row, Enter raises RowEntered.</summary>
        public bool KeyNavigation { get; set; }

        /// <summary>A press on the list gives it the focus.</summary>
        public bool FocusOnClick { get; set; }

        public SelectionMode SelectionMode { get; set; }

        /// <summary>Kind of the tip that shows the full text of a pressed text cell whose text is cut off.</summary>
        public ToolTipType ToolTipType { get; set; }

        /// <summary>The tip shows for every pressed text cell, not only for cut-off text.</summary>
        public bool ToolTipAllCell { get; set; }

        /// <summary>Kept for the callers; all rows are in memory, so there is nothing to load later.</summary>
        public bool DelayLoad { get; set; }

        /// <summary>A one-pixel line in GridColor below each row (it adds one pixel to the row).</summary>
        public bool GridLines
        {
            get { return m_gridLines; }
            set
            {
                m_gridLines = value;
                RowsChanged();
            }
        }

        public Color GridColor
        {
            get { return m_gridColor; }
            set
            {
                m_gridColor = value;
                RowsChanged();
            }
        }

        /// <summary>A one-pixel frame around the list, drawn inside the client area.</summary>
        public bool Border
        {
            set
            {
                m_border = value;
                RowsChanged();
            }
        }

        public GradientColor GradientBackColor
        {
            get { return m_gradient; }
            set
            {
                m_gradient = value;
                RowsChanged();
            }
        }

        /// <summary>The entered cell of the active row, drawn with a highlight frame; null for none.</summary>
        public Cell SelectedCell
        {
            get { return m_selectedCell; }
            set
            {
                m_selectedCell = value;
                RowsChanged();
            }
        }

        public new bool DoubleBuffered
        {
            get { return base.DoubleBuffered; }
            set { base.DoubleBuffered = value; }
        }

        /// <summary>FixedSingle or Fixed3D puts a window border around the client area.</summary>
        public BorderStyle BorderStyle
        {
            get { return m_borderStyle; }
            set
            {
                m_borderStyle = value;
                if (IsHandleCreated)
                    RecreateHandle();
            }
        }

        /// <summary>Kept for the designer code; the form's own scaling sizes the list.</summary>
        public SizeF AutoScaleDimensions { get; set; }

        /// <summary>Kept for the designer code; the form's own scaling sizes the list.</summary>
        public AutoScaleMode AutoScaleMode { get; set; }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (m_borderStyle == BorderStyle.FixedSingle)
                    cp.Style |= 0x00800000; // WS_BORDER
                else if (m_borderStyle == BorderStyle.Fixed3D)
                    cp.ExStyle |= 0x00000200; // WS_EX_CLIENTEDGE
                return cp;
            }
        }

        /// <summary>
        /// Mono keeps a handle made before the parent's (a hint painter's CreateGraphics in a
        /// form's constructor) on its hidden foster window when the list is hidden at the time its
        /// form is created; a new handle when it is first shown puts it into its parent.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (value && !Visible && IsHandleCreated && !Created && Parent != null && Parent.Created)
                RecreateHandle();
            base.SetVisibleCore(value);
        }

        public void BeginUpdate()
        {
            m_updating++;
        }

        public void EndUpdate()
        {
            if (m_updating > 0 && --m_updating == 0)
                RowsChanged();
        }

        public void InsertRow(Row row, int index)
        {
            m_rows.Insert(index, row);
        }

        public void EnsureVisible(int index)
        {
            EnsureVisible(index, false);
        }

        /// <summary>Scrolls the row into view; with top set, up to the top of the list.</summary>
        public void EnsureVisible(int index, bool top)
        {
            EnsureLayout();
            if (index < 0 || index >= m_rows.Count)
                return;
            int rowTop = m_tops[index];
            int rowBottom = m_tops[index + 1];
            int height = ClientSize.Height;
            if (top || rowTop < m_scroll)
                ScrollTo(rowTop);
            else if (rowBottom > m_scroll + height)
                ScrollTo(rowBottom - height);
        }

        public void EnsureVisible(Row row)
        {
            EnsureVisible(m_rows.IndexOf(row), false);
        }

        /// <summary>The row and cell at a client point; indexes are -1 where there is none.</summary>
        public CellEventArgs GetCellAtPoint(Point p)
        {
            EnsureLayout();
            int i = p.X >= 0 && p.X < ContentWidth && p.Y >= 0 && p.Y < ClientSize.Height ? RowAtY(p.Y + m_scroll) : -1;
            if (i < 0)
                return new CellEventArgs(null, -1, null, -1);
            Row row = m_rows[i];
            RowTemplate t = TemplateOf(row);
            if (t != null)
            {
                int rowH = RowBodyHeight(i);
                int y = p.Y + m_scroll - m_tops[i];
                // Later cells are drawn over earlier ones, so they are hit first.
                for (int k = t.CellTemplates.Count - 1; k >= 0; k--)
                {
                    if (y < rowH && CellRect(row, t, k, rowH).Contains(p.X, y))
                        return new CellEventArgs(row, i, t.CellTemplates[k], k);
                }
            }
            return new CellEventArgs(row, i, null, -1);
        }

        /// <summary>Client rectangle of a cell of a row as drawn now; empty for a bad index.</summary>
        public Rectangle GetCellBounds(int rowIndex, int cellIndex)
        {
            EnsureLayout();
            if (rowIndex < 0 || rowIndex >= m_rows.Count)
                return Rectangle.Empty;
            Row row = m_rows[rowIndex];
            RowTemplate t = TemplateOf(row);
            if (t == null || cellIndex < 0 || cellIndex >= t.CellTemplates.Count)
                return Rectangle.Empty;
            Rectangle b = CellRect(row, t, cellIndex, RowBodyHeight(rowIndex));
            b.Offset(0, m_tops[rowIndex] - m_scroll);
            return b;
        }

        protected virtual void OnRowEntered(RowEnteredEventArgs e)
        {
            RowEntered?.Invoke(this, e);
        }

        // ---- called by rows, templates and cells ----

        internal bool IsActive(Row row) => m_active >= 0 && m_rows[m_active] == row;

        /// <summary>The row is active and drawn so: not while its RowSelect runs.</summary>
        internal bool ShowsSelected(Row row) => IsActive(row) && row != m_selecting;

        internal bool IsPressed(Cell cell, Row row) => cell == m_pressedCell && row == m_pressedRow;

        /// <summary>Rows, templates or settings changed: lay out again and repaint.</summary>
        internal void RowsChanged()
        {
            m_dirty = true;
            if (m_updating == 0)
                Invalidate();
        }

        internal void RowInserted(int index)
        {
            if (m_active >= index)
                m_active++;
            RowsChanged();
        }

        /// <summary>A row was removed at index, or all rows for -1.</summary>
        internal void RowRemoved(int index)
        {
            if (index < 0 || index == m_active)
                m_active = -1;
            else if (index < m_active)
                m_active--;
            RowsChanged();
        }

        /// <summary>Width of a cell of a template in this list (see Cell.Anchor).</summary>
        internal int CellWidth(RowTemplate t, Cell c)
        {
            if (c.Size.Width < 0)
                return ContentWidth - c.Location.X;
            bool stretch = (c.Anchor & (AnchorStyles.Left | AnchorStyles.Right)) == (AnchorStyles.Left | AnchorStyles.Right);
            return c.Size.Width + (stretch ? WidthGrowth(t) : 0);
        }

        // ---- layout ----

        private int ContentWidth => ClientSize.Width - (m_barShown ? m_vbar.Width : 0);

        /// <summary>How much wider the list is now than when the template was added (less a shown scroll bar).</summary>
        private int WidthGrowth(RowTemplate t) => t.m_refWidth > 0 ? Width - (m_barShown ? m_vbar.Width : 0) - t.m_refWidth : 0;

        private RowTemplate TemplateOf(Row row)
        {
            int i = row.CurrentTemplateIndex;
            return i >= 0 && i < m_templates.Count ? m_templates[i] : null;
        }

        private int RowBodyHeight(int i) => m_tops[i + 1] - m_tops[i] - (m_gridLines ? 1 : 0);

        /// <summary>A cell's rectangle relative to its row; auto-height cells grow to their content.</summary>
        private Rectangle CellRect(Row row, RowTemplate t, int k, int rowH)
        {
            Cell c = t.CellTemplates[k];
            var b = new Rectangle(c.Location, new Size(CellWidth(t, c), c.Size.Height));
            if (c.Size.Width >= 0 && (c.Anchor & (AnchorStyles.Left | AnchorStyles.Right)) == AnchorStyles.Right)
                b.X += WidthGrowth(t);
            if (b.Height < 0)
                b.Height = rowH - b.Y;
            if (c.AutoHeight)
                b.Height = Math.Max(b.Height, c.GetAutoHeight(row, k, MeasureGraphics));
            return b;
        }

        /// <summary>The template's height, or more where an auto-height cell needs it, plus the grid line.</summary>
        private int RowHeight(Row row)
        {
            RowTemplate t = TemplateOf(row);
            if (t == null)
                return 0;
            int h = t.Height;
            for (int k = 0; k < t.CellTemplates.Count; k++)
            {
                Cell c = t.CellTemplates[k];
                if (c.AutoHeight)
                    h = Math.Max(h, c.Location.Y + c.GetAutoHeight(row, k, MeasureGraphics));
            }
            return h + (m_gridLines ? 1 : 0);
        }

        private void EnsureLayout()
        {
            if (!m_dirty)
                return;
            m_dirty = false;
            int height = ClientSize.Height;
            // A shown scroll bar narrows the rows, which may make wrapped text taller: lay out again.
            for (int pass = 0; pass < 2; pass++)
            {
                var tops = new int[m_rows.Count + 1];
                for (int i = 0; i < m_rows.Count; i++)
                    tops[i + 1] = tops[i] + RowHeight(m_rows[i]);
                m_tops = tops;
                bool need = m_showScrollbar && tops[m_rows.Count] > height;
                if (need == m_barShown)
                    break;
                m_barShown = need;
            }
            int total = m_tops[m_rows.Count];
            m_scroll = Math.Max(0, Math.Min(m_scroll, total - height));
            m_syncingBar = true;
            m_vbar.Value = 0;
            m_vbar.Maximum = total;
            m_vbar.LargeChange = Math.Max(1, height);
            m_vbar.Value = Math.Min(m_scroll, total);
            m_syncingBar = false;
            m_vbar.Visible = m_barShown;
        }

        /// <summary>Index of the row at a height in list coordinates, or -1 below the last row.</summary>
        private int RowAtY(int y)
        {
            int n = m_rows.Count;
            if (y < 0 || y >= m_tops[n])
                return -1;
            int lo = 0, hi = n - 1;
            while (lo < hi)
            {
                int mid = (lo + hi + 1) / 2;
                if (m_tops[mid] <= y)
                    lo = mid;
                else
                    hi = mid - 1;
            }
            return lo;
        }

        private void ScrollTo(int y)
        {
            EnsureLayout();
            y = Math.Max(0, Math.Min(y, m_tops[m_rows.Count] - ClientSize.Height));
            if (y == m_scroll)
                return;
            m_scroll = y;
            m_syncingBar = true;
            m_vbar.Value = Math.Min(y, m_vbar.Maximum);
            m_syncingBar = false;
            Invalidate();
        }

        // ---- painting ----

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            m_dirty = true;
            base.OnInvalidated(e);
        }

        protected override void OnResize(EventArgs e)
        {
            m_dirty = true;
            base.OnResize(e);
        }

        /// <summary>OnPaint fills the whole client area itself.</summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            EnsureLayout();
            Graphics g = e.Graphics;
            Rectangle client = ClientRectangle;
            Cell.Fill(g, client, BackColor);
            m_gradient?.Fill(g, client);
            int width = ContentWidth;
            for (int i = Math.Max(0, RowAtY(m_scroll)); i < m_rows.Count && m_tops[i] - m_scroll < client.Height; i++)
                DrawRow(g, i, width);
            if (m_border)
            {
                using (var pen = new Pen(SystemColors.ControlDarkDark))
                    g.DrawRectangle(pen, 0, 0, client.Width - 1, client.Height - 1);
            }
            base.OnPaint(e);
        }

        private void DrawRow(Graphics g, int i, int width)
        {
            Row row = m_rows[i];
            RowTemplate t = TemplateOf(row);
            if (t == null)
                return;
            int top = m_tops[i] - m_scroll;
            int rowH = RowBodyHeight(i);
            var body = new Rectangle(0, top, width, rowH);
            Cell.Fill(g, body, t.BackColor);
            t.GradientBackColor?.Fill(g, body);
            for (int k = 0; k < t.CellTemplates.Count; k++)
            {
                Cell c = t.CellTemplates[k];
                Rectangle b = CellRect(row, t, k, rowH);
                b.Offset(0, top);
                Rectangle clip = Rectangle.Intersect(b, body);
                if (clip.Width <= 0 || clip.Height <= 0)
                    continue;
                GraphicsState state = g.Save();
                g.IntersectClip(clip);
                c.Draw(g, b, row);
                if (c == m_selectedCell && i == m_active)
                {
                    using (var pen = new Pen(SystemColors.Highlight, 2))
                        g.DrawRectangle(pen, b.X + 1, b.Y + 1, b.Width - 2, b.Height - 2);
                }
                g.Restore(state);
            }
            if (m_gridLines)
            {
                using (var pen = new Pen(m_gridColor))
                    g.DrawLine(pen, 0, top + rowH, width - 1, top + rowH);
            }
        }

        // ---- input ----

        /// <summary>
        /// A release that comes while the press's handlers run (in a DoEvents of theirs) is taken
        /// after them, as a person's release comes after the press has been handled.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            m_inPress = true;
            Press(e);
            m_inPress = false;
            MouseEventArgs up = m_release;
            m_release = null;
            if (up != null)
                OnMouseUp(up);
        }

        private void Press(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            if (FocusOnClick)
                Focus();
            m_mouseDown = true;
            m_dragging = false;
            m_downY = e.Y;
            m_downScroll = m_scroll;
            m_pressSelected = false;
            CellEventArgs hit = GetCellAtPoint(e.Location);
            m_downRow = hit.RowIndex;
            if (hit.RowIndex < 0)
                return;
            if (SelectionMode != SelectionMode.None)
            {
                m_pressSelected = hit.RowIndex != m_active && RowSelect != null;
                ActiveRowIndex = hit.RowIndex;
                // The active row may now use another template.
                hit = GetCellAtPoint(e.Location);
            }
            if (hit.Cell is ButtonCell)
            {
                m_pressedCell = hit.Cell;
                m_pressedRow = hit.DataRow;
                Invalidate();
            }
            ShowTip(hit);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Only a move with the button held drags: a dialog opened on the press takes the release.
            if (m_mouseDown && TouchScrolling && e.Button == MouseButtons.Left)
            {
                if (!m_dragging && Math.Abs(e.Y - m_downY) > DragThreshold)
                {
                    m_dragging = true;
                    EndPress();
                }
                if (m_dragging)
                    ScrollTo(m_downScroll - (e.Y - m_downY));
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (m_inPress)
            {
                m_release = e;
                return;
            }
            bool click = m_mouseDown && !m_dragging && !m_pressSelected && e.Button == MouseButtons.Left;
            m_mouseDown = false;
            EndPress();
            if (click)
            {
                CellEventArgs hit = GetCellAtPoint(e.Location);
                // The press must end on the row it made active (or on the pressed row without selection).
                int expected = SelectionMode == SelectionMode.None ? m_downRow : m_active;
                if (hit.RowIndex >= 0 && hit.RowIndex == expected)
                    Click(hit);
            }
            base.OnMouseUp(e);
        }

        private void Click(CellEventArgs hit)
        {
            if (hit.Cell is ButtonCell)
                ButtonClick?.Invoke(this, hit);
            else
                CellClick?.Invoke(this, hit);
            if (hit.Cell != null && hit.Cell.Selectable && (SelectionMode == SelectionMode.None || hit.DataRow.Selected))
            {
                SelectedCell = hit.Cell;
                hit.Cell.OnCellEntered(new CellEnteredEventArgs(hit.Cell, hit.DataRow));
            }
            OnRowEntered(new RowEnteredEventArgs(hit.RowIndex, hit.DataRow));
        }

        private void EndPress()
        {
            m_tip?.Hide(this);
            if (m_pressedCell != null)
            {
                m_pressedCell = null;
                m_pressedRow = null;
                Invalidate();
            }
        }

        private void ShowTip(CellEventArgs hit)
        {
            var cell = hit.Cell as TextCell;
            if (cell == null)
                return;
            Rectangle b = GetCellBounds(hit.RowIndex, hit.CellIndex);
            string text = cell.TipText(MeasureGraphics, hit.DataRow, b, ToolTipAllCell);
            if (text == null)
                return;
            if (m_tip == null)
                m_tip = new ToolTip();
            m_tip.Show(text, this, b.X, b.Bottom);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            return key == Keys.Up || key == Keys.Down || key == Keys.Enter || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || !KeyNavigation || SelectionMode == SelectionMode.None)
                return;
            switch (e.KeyCode)
            {
                case Keys.Up:
                    if (m_active > 0)
                    {
                        ActiveRowIndex = m_active - 1;
                        EnsureVisible(m_active);
                    }
                    e.Handled = true;
                    break;
                case Keys.Down:
                    if (m_active < m_rows.Count - 1)
                    {
                        ActiveRowIndex = m_active + 1;
                        EnsureVisible(m_active);
                    }
                    e.Handled = true;
                    break;
                case Keys.Enter:
                    if (m_active >= 0)
                        OnRowEntered(new RowEnteredEventArgs(m_active, m_rows[m_active]));
                    e.Handled = true;
                    break;
            }
        }
    }
}
