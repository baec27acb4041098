// Stand-in for CellSource, Cell, TextCell, ImageCell, ButtonCell, SeparatorCell and CellCollection
// of Resco.Controls.AdvancedList (Resco AdvancedList library), written from the callers in this repo.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Resco.Controls.AdvancedList
{
    /// <summary>
    /// Where a cell takes its value: fixed text, else a field by name (bound rows), else a field by
    /// index. Nothing set gives null.
    /// </summary>
    public class CellSource
    {
        internal CellSource()
        {
            ColumnIndex = -1;
        }

        public CellSource(CellSourceType type, string columnName) : this()
        {
            ColumnName = columnName;
        }

        public int ColumnIndex { get; set; }
        public string ConstantData { get; set; }
        public string ColumnName { get; set; }

        internal object GetData(Row row)
        {
            if (ConstantData != null)
                return ConstantData;
            if (row == null)
                return null;
            if (ColumnName != null)
                return row[ColumnName];
            return ColumnIndex >= 0 && ColumnIndex < row.FieldCount ? row[ColumnIndex] : null;
        }

        internal CellSource Copy() => (CellSource)MemberwiseClone();
    }

    /// <summary>
    /// A rectangle of a row template. The plain cell draws its background and border only.
    /// Location and Size are relative to the row; a width of -1 reaches the list's right edge.
    /// </summary>
    public class Cell
    {
        internal RowTemplate m_owner;
        private BorderType? m_border;

        public Cell()
        {
            Name = "";
            BackColor = Color.Transparent;
            ForeColor = Color.Transparent;
            Anchor = AnchorStyles.Top | AnchorStyles.Left;
            Size = new Size(-1, 16);
            CellSource = new CellSource();
        }

        protected Cell(Cell cell)
        {
            Name = cell.Name;
            DesignName = cell.DesignName;
            BackColor = cell.BackColor;
            ForeColor = cell.ForeColor;
            Anchor = cell.Anchor;
            m_border = cell.m_border;
            Location = cell.Location;
            Size = cell.Size;
            Selectable = cell.Selectable;
            AutoHeight = cell.AutoHeight;
            CellSource = cell.CellSource.Copy();
        }

        public string Name { get; set; }
        public string DesignName { get; set; }
        /// <summary>Transparent leaves the row's background.</summary>
        public Color BackColor { get; set; }
        /// <summary>Transparent takes the template's ForeColor.</summary>
        public Color ForeColor { get; set; }
        /// <summary>Right (with Left) stretches the cell, Right alone moves it, as the list grows past the template's width.</summary>
        public AnchorStyles Anchor { get; set; }
        public BorderType Border { set { m_border = value; } }
        public Point Location { get; set; }
        public Size Size { get; set; }

        public Rectangle Bounds
        {
            get { return new Rectangle(Location, Size); }
            set
            {
                Location = value.Location;
                Size = value.Size;
            }
        }

        /// <summary>A click on a selectable cell of the active row enters it (SelectedCell, OnCellEntered).</summary>
        public bool Selectable { get; set; }
        /// <summary>The cell, and with it the row, grows to fit its content.</summary>
        public bool AutoHeight { get; set; }
        public CellSource CellSource { get; set; }

        /// <summary>The list whose template holds this cell.</summary>
        public AdvancedList Parent => m_owner?.m_owner;

        public RowTemplate Owner => m_owner;

        public virtual Cell Clone()
        {
            var c = (Cell)MemberwiseClone();
            c.m_owner = null;
            c.CellSource = CellSource.Copy();
            return c;
        }

        /// <summary>Height the content of this cell needs for the row (index is not used).</summary>
        public virtual int GetAutoHeight(Row row, int index, Graphics gr)
        {
            return Size.Height;
        }

        protected internal virtual void OnCellEntered(CellEnteredEventArgs e)
        {
        }

        internal virtual void Draw(Graphics g, Rectangle b, Row row)
        {
            Fill(g, b, BackColor);
            DrawBorder(g, b);
        }

        internal static void Fill(Graphics g, Rectangle b, Color c)
        {
            if (c.A == 0)
                return;
            using (var brush = new SolidBrush(c))
                g.FillRectangle(brush, b);
        }

        internal Color InheritedForeColor => ForeColor.A != 0 || m_owner == null ? ForeColor : m_owner.ForeColor;

        internal void DrawBorder(Graphics g, Rectangle b)
        {
            if (m_border == null)
                return;
            Color c = m_border == BorderType.Flat ? SystemColors.ControlDark : SystemColors.ControlDarkDark;
            using (var pen = new Pen(c))
            {
                if (m_border == BorderType.RightSingle)
                    g.DrawLine(pen, b.Right - 1, b.Top, b.Right - 1, b.Bottom - 1);
                else
                    g.DrawRectangle(pen, b.X, b.Y, b.Width - 1, b.Height - 1);
            }
        }

        /// <summary>Splits the alignment into horizontal and vertical parts: 0 near, 1 centre, 2 far.</summary>
        internal static void Split(Alignment a, out int h, out int v)
        {
            switch (a)
            {
                case Alignment.TopRight: h = 2; v = 0; break;
                case Alignment.MiddleLeft:
                case Alignment.CenterLeft: h = 0; v = 1; break;
                case Alignment.MiddleCenter: h = 1; v = 1; break;
                case Alignment.MiddleRight: h = 2; v = 1; break;
                case Alignment.BottomLeft: h = 0; v = 2; break;
                case Alignment.BottomRight: h = 2; v = 2; break;
                default: h = 0; v = 0; break;
            }
        }

        /// <summary>Offset of a part of the given extent inside the room for alignment part a.</summary>
        internal static int Place(int a, int room, int extent) => a == 0 ? 0 : a == 1 ? (room - extent) / 2 : room - extent;
    }

    /// <summary>A cell that shows its value as text, wrapped at word boundaries to the cell's width.</summary>
    public class TextCell : Cell
    {
        private object m_currentData;
        private Row m_currentRow;

        public TextCell()
        {
            TextFont = Control.DefaultFont;
        }

        public TextCell(TextCell cell) : base(cell)
        {
            TextFont = cell.TextFont;
            Alignment = cell.Alignment;
            FormatString = cell.FormatString;
            SelectedText = cell.SelectedText;
        }

        public Font TextFont { get; set; }
        public Alignment Alignment { get; set; }
        /// <summary>Composite format with {0} for the value; empty shows the value as it is.</summary>
        public string FormatString { get; set; }
        /// <summary>Text that is highlighted wherever it appears in the cell (ignoring case).</summary>
        public string SelectedText { get; set; }
        public Color SelectedForeColor => SystemColors.HighlightText;
        public Color SelectedBackColor => SystemColors.Highlight;

        /// <summary>Value and row of the cell being drawn or measured.</summary>
        protected object CurrentData => m_currentData;
        protected Row CurrentRow => m_currentRow;

        public override Cell Clone() => new TextCell(this);

        protected virtual string GetText(object data)
        {
            if (data == null)
                return "";
            return string.IsNullOrEmpty(FormatString) ? data.ToString() : string.Format(FormatString, data);
        }

        protected virtual Color GetColor(ColorCategory c)
        {
            return c == ColorCategory.Background ? BackColor : InheritedForeColor;
        }

        protected virtual void DrawBackground(Graphics gr, Rectangle drawbounds)
        {
            Fill(gr, drawbounds, GetColor(ColorCategory.Background));
        }

        /// <summary>Draws one wrapped line (textIndex is the line's number) with SelectedText highlighted.</summary>
        protected virtual void DrawTextLine(Graphics gr, string line, Font font, Brush brush, int x, int y, int width, int height, int textIndex)
        {
            gr.DrawString(line, font, brush, x, y);
            int i = string.IsNullOrEmpty(SelectedText) ? -1 : line.IndexOf(SelectedText, StringComparison.OrdinalIgnoreCase);
            if (i < 0)
                return;
            // The match's place as drawn; the line is drawn again inside it in the highlight colours.
            using (var format = new StringFormat())
            using (var back = new SolidBrush(SelectedBackColor))
            using (var fore = new SolidBrush(SelectedForeColor))
            {
                format.SetMeasurableCharacterRanges(new[] { new CharacterRange(i, SelectedText.Length) });
                RectangleF part = gr.MeasureCharacterRanges(line, font, new RectangleF(x, y, 10000, height), format)[0].GetBounds(gr);
                part = new RectangleF(part.X, y, part.Width, height);
                GraphicsState state = gr.Save();
                gr.IntersectClip(part);
                gr.FillRectangle(back, part);
                gr.DrawString(line, font, fore, x, y);
                gr.Restore(state);
            }
        }

        public override int GetAutoHeight(Row row, int index, Graphics gr)
        {
            Graphics g = gr ?? AdvancedList.MeasureGraphics;
            int width = Parent != null ? Parent.CellWidth(Owner, this) : Size.Width;
            return Lines(g, row, width).Count * LineHeight(g);
        }

        internal override void Draw(Graphics g, Rectangle b, Row row)
        {
            m_currentRow = row;
            m_currentData = CellSource.GetData(row);
            DrawBackground(g, b);
            List<string> lines = Wrap(g, GetText(m_currentData) ?? "", b.Width);
            int lh = LineHeight(g);
            int n = Math.Min(lines.Count, Math.Max(1, b.Height / lh));
            Split(Alignment, out int h, out int v);
            int y = b.Y + Place(v, b.Height, n * lh);
            using (var brush = new SolidBrush(GetColor(ColorCategory.Foreground)))
            {
                for (int i = 0; i < n; i++)
                {
                    int w = h == 0 ? 0 : (int)Math.Ceiling(g.MeasureString(lines[i], TextFont).Width);
                    DrawTextLine(g, lines[i], TextFont, brush, b.X + Place(h, b.Width, w), y + i * lh, b.Width, lh, i);
                }
            }
            DrawBorder(g, b);
        }

        /// <summary>The cell's text when it does not fit into b, or when all is set and it is not empty; else null.</summary>
        internal string TipText(Graphics g, Row row, Rectangle b, bool all)
        {
            List<string> lines = Lines(g, row, b.Width);
            string text = GetText(m_currentData) ?? "";
            if (text.Length == 0)
                return null;
            return all || lines.Count > Math.Max(1, b.Height / LineHeight(g)) ? text : null;
        }

        private List<string> Lines(Graphics g, Row row, int width)
        {
            m_currentRow = row;
            m_currentData = CellSource.GetData(row);
            return Wrap(g, GetText(m_currentData) ?? "", width);
        }

        private int LineHeight(Graphics g) => (int)Math.Ceiling(TextFont.GetHeight(g));

        /// <summary>Breaks text into lines at line breaks and, where a line is too wide, between words.</summary>
        private List<string> Wrap(Graphics g, string text, int width)
        {
            var lines = new List<string>();
            foreach (string para in text.Replace("\r\n", "\n").Split('\n'))
            {
                if (width <= 0 || g.MeasureString(para, TextFont).Width <= width)
                {
                    lines.Add(para);
                    continue;
                }
                string line = "";
                foreach (string word in para.Split(' '))
                {
                    string next = line.Length == 0 ? word : line + " " + word;
                    if (line.Length > 0 && g.MeasureString(next, TextFont).Width > width)
                    {
                        lines.Add(line);
                        next = word;
                    }
                    line = next;
                }
                lines.Add(line);
            }
            return lines;
        }
    }

    /// <summary>
    /// A cell that shows an image: the value itself when it is an Image, else the entry of ImageList
    /// whose index is the value (number or numeric text), else the entry ImageIndex.
    /// </summary>
    public class ImageCell : Cell
    {
        public ImageCell()
        {
            ImageIndex = -1;
            TransparentColor = Color.Empty;
        }

        public ImageCell(ImageCell cell) : base(cell)
        {
            ImageList = cell.ImageList;
            ImageIndex = cell.ImageIndex;
            AutoTransparent = cell.AutoTransparent;
            TransparentColor = cell.TransparentColor;
            Alignment = cell.Alignment;
        }

        /// <summary>A System.Windows.Forms.ImageList.</summary>
        public Component ImageList { get; set; }
        public int ImageIndex { get; set; }
        /// <summary>The colour of the image's top-left pixel is drawn transparent.</summary>
        public bool AutoTransparent { get; set; }
        public Color TransparentColor { get; set; }
        public Alignment Alignment { get; set; }

        public override Cell Clone() => new ImageCell(this);

        protected virtual Image GetImage(object data)
        {
            if (data is Image image)
                return image;
            int i = ImageIndex;
            if (data is string s)
            {
                if (int.TryParse(s, out int parsed))
                    i = parsed;
            }
            else if (data is IConvertible && !(data is DBNull))
            {
                i = Convert.ToInt32(data);
            }
            var list = ImageList as ImageList;
            return list != null && i >= 0 && i < list.Images.Count ? list.Images[i] : null;
        }

        public override int GetAutoHeight(Row row, int index, Graphics gr)
        {
            Image img = GetImage(CellSource.GetData(row));
            return img != null ? img.Height : Size.Height;
        }

        internal override void Draw(Graphics g, Rectangle b, Row row)
        {
            Fill(g, b, BackColor);
            Image img = GetImage(CellSource.GetData(row));
            if (img != null)
            {
                Split(Alignment, out int h, out int v);
                var dest = new Rectangle(b.X + Place(h, b.Width, img.Width), b.Y + Place(v, b.Height, img.Height), img.Width, img.Height);
                Color key = TransparentColor;
                if (key.IsEmpty && AutoTransparent && img is Bitmap bmp)
                    key = bmp.GetPixel(0, 0);
                using (var attr = new ImageAttributes())
                {
                    if (!key.IsEmpty)
                        attr.SetColorKey(key, key);
                    g.DrawImage(img, dest, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, attr);
                }
            }
            DrawBorder(g, b);
        }
    }

    /// <summary>A push button inside a row; a click on it raises the list's ButtonClick.</summary>
    public class ButtonCell : Cell
    {
        public ButtonCell()
        {
            Text = "";
            TextFont = Control.DefaultFont;
            BackColor = SystemColors.Control;
            ForeColor = SystemColors.ControlText;
            PressedBackColor = SystemColors.Highlight;
            PressedForeColor = SystemColors.HighlightText;
        }

        public string Text { get; set; }
        public Font TextFont { get; set; }
        public Color PressedBackColor { get; set; }
        public Color PressedForeColor { get; set; }

        internal override void Draw(Graphics g, Rectangle b, Row row)
        {
            bool pressed = Parent != null && Parent.IsPressed(this, row);
            Fill(g, b, pressed ? PressedBackColor : BackColor);
            using (var pen = new Pen(SystemColors.ControlDarkDark))
                g.DrawRectangle(pen, b.X, b.Y, b.Width - 1, b.Height - 1);
            using (var brush = new SolidBrush(pressed ? PressedForeColor : InheritedForeColor))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                g.DrawString(Text, TextFont, brush, b, format);
        }
    }

    /// <summary>A one-pixel line in ForeColor over the cell's BackColor.</summary>
    public class SeparatorCell : Cell
    {
        public SeparatorType SeparatorType { get; set; }

        internal override void Draw(Graphics g, Rectangle b, Row row)
        {
            Fill(g, b, BackColor);
            int y = SeparatorType == SeparatorType.Bottom ? b.Bottom - 1 : b.Y + b.Height / 2;
            using (var pen = new Pen(InheritedForeColor))
                g.DrawLine(pen, b.X, y, b.Right - 1, y);
        }
    }

    public class CellCollection : IEnumerable<Cell>
    {
        private readonly List<Cell> m_cells = new List<Cell>();
        private readonly RowTemplate m_owner;

        internal CellCollection(RowTemplate owner)
        {
            m_owner = owner;
        }

        /// <summary>Setting swaps the cell at that place for another one.</summary>
        public Cell this[int index]
        {
            get { return m_cells[index]; }
            set
            {
                value.m_owner = m_owner;
                m_cells[index] = value;
            }
        }

        internal int Count => m_cells.Count;

        public void Add(Cell cell)
        {
            cell.m_owner = m_owner;
            m_cells.Add(cell);
        }

        public int IndexOf(Cell cell) => m_cells.IndexOf(cell);

        public IEnumerator<Cell> GetEnumerator() => m_cells.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => m_cells.GetEnumerator();
    }
}
