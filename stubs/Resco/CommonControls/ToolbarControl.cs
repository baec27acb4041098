// Stand-in for Resco.Controls.CommonControls.ToolbarControl, SelectionChangingEventHandler and
// SelectionChaningEventArgs (Resco CommonControls library), written from the callers in this
// repo: a bar that draws its items and selects/enters them by tap or by code.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Resco.Controls.CommonControls
{
    public delegate void SelectionChangingEventHandler(object sender, SelectionChaningEventArgs e);

    /// <summary>Raised before the selection moves; Cancel keeps the old selection.</summary>
    public class SelectionChaningEventArgs : EventArgs
    {
        public SelectionChaningEventArgs(int newIndex)
        {
            NewIndex = newIndex;
        }

        public int NewIndex { get; private set; }
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// A bar of items. A tap (mouse up on the item pressed) or ItemEnter(i) selects the item
    /// (SelectionChanging, cancellable, then SelectionChanged) and raises ItemEntered; a
    /// PushButton item drops the selection back to -1 afterwards. Setting SelectedIndex
    /// raises the selection events too.
    /// </summary>
    public class ToolbarControl : Control
    {
        private readonly ToolbarItemCollection m_items;
        private int m_selectedIndex = -1;
        private int m_pressedIndex = -1;
        private ToolbarDockType m_dockType;
        // CustomSize is given in 96-DPI units; form scaling (ScaleControl) sets this factor.
        private SizeF m_ScaleFactor = new SizeF(1, 1);

        public event SelectionChangingEventHandler SelectionChanging;
        public event EventHandler SelectionChanged;
        public event EventHandler ItemEntered;

        public ToolbarControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            m_items = new ToolbarItemCollection(this);
            BackgroundImageLayout = ImageLayout.Tile;
        }

        public ToolbarItemCollection Items
        {
            get { return m_items; }
        }

        public int SelectedIndex
        {
            get { return m_selectedIndex; }
            set
            {
                if (value < -1 || value >= m_items.Count)
                    value = -1;
                if (value == m_selectedIndex)
                    return;
                var args = new SelectionChaningEventArgs(value);
                if (SelectionChanging != null)
                    SelectionChanging(this, args);
                if (args.Cancel)
                    return;
                m_selectedIndex = value;
                Invalidate();
                if (SelectionChanged != null)
                    SelectionChanged(this, EventArgs.Empty);
            }
        }

        public bool StretchBackgroundImage
        {
            get { return BackgroundImageLayout == ImageLayout.Stretch; }
            set { BackgroundImageLayout = value ? ImageLayout.Stretch : ImageLayout.Tile; }
        }

        public ToolbarDockType DockType
        {
            get { return m_dockType; }
            set { m_dockType = value; Invalidate(); }
        }

        /// <summary>Enters item <paramref name="index"/> as a tap on it would (enabled, visible items only).</summary>
        public void ItemEnter(int index)
        {
            if (index < 0 || index >= m_items.Count)
                return;
            ToolbarItem item = m_items[index];
            if (!item.Enabled || !item.Visible)
                return;
            SelectedIndex = index;
            if (m_selectedIndex != index)
                return; // the change was cancelled
            if (ItemEntered != null)
                ItemEntered(this, EventArgs.Empty);
            // A push button only stays selected while it is being entered; the reset is silent.
            if (item.ToolbarItemBehavior == ToolbarItemBehaviorType.PushButton && m_selectedIndex == index)
            {
                m_selectedIndex = -1;
                Invalidate();
            }
        }

        /// <summary>The visible item under a client point, or null.</summary>
        public ToolbarItem GetItemAtPoint(Point pt)
        {
            int index = IndexAt(pt);
            return index < 0 ? null : m_items[index];
        }

        internal void ItemChanged()
        {
            Invalidate();
        }

        private int IndexAt(Point pt)
        {
            Rectangle[] bounds = LayoutItems();
            for (int i = 0; i < bounds.Length; i++)
                if (bounds[i].Contains(pt))
                    return i;
            return -1;
        }

        /// <summary>Item rectangles in item order (empty for hidden items).</summary>
        private Rectangle[] LayoutItems()
        {
            bool vertical = m_dockType == ToolbarDockType.Vertical;
            Size client = ClientSize;
            int length = vertical ? client.Height : client.Width;
            int thickness = vertical ? client.Width : client.Height;

            int fixedLength = 0, largeCount = 0;
            foreach (ToolbarItem item in m_items)
            {
                if (!item.Visible) continue;
                if (item.ItemSizeType == ToolbarItemSizeType.Custom) fixedLength += Scaled(item.CustomSize).Width;
                else largeCount++;
            }
            int largeLength = largeCount > 0 ? Math.Max(0, (length - fixedLength) / largeCount) : 0;

            var result = new Rectangle[m_items.Count];
            int pos = 0;
            for (int i = 0; i < m_items.Count; i++)
            {
                ToolbarItem item = m_items[i];
                if (!item.Visible) continue;
                bool custom = item.ItemSizeType == ToolbarItemSizeType.Custom;
                Size size = Scaled(item.CustomSize);
                int along = custom ? size.Width : largeLength;
                int across = custom ? Math.Min(size.Height, thickness) : thickness;
                int offset = (thickness - across) / 2;
                result[i] = vertical ? new Rectangle(offset, pos, across, along)
                                     : new Rectangle(pos, offset, along, across);
                pos += along;
            }
            return result;
        }

        private Size Scaled(Size size)
        {
            bool vertical = m_dockType == ToolbarDockType.Vertical;
            float along = vertical ? m_ScaleFactor.Height : m_ScaleFactor.Width;
            float across = vertical ? m_ScaleFactor.Width : m_ScaleFactor.Height;
            return new Size((int)Math.Round(size.Width * along), (int)Math.Round(size.Height * across));
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            m_ScaleFactor = new SizeF(m_ScaleFactor.Width * factor.Width, m_ScaleFactor.Height * factor.Height);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle[] bounds = LayoutItems();
            for (int i = 0; i < bounds.Length; i++)
            {
                if (bounds[i].IsEmpty) continue;
                DrawItem(g, m_items[i], bounds[i], i == m_pressedIndex || i == m_selectedIndex);
            }
        }

        private void DrawItem(Graphics g, ToolbarItem item, Rectangle rc, bool pressed)
        {
            if (item.BackColor.A != 0)
                using (var brush = new SolidBrush(item.BackColor))
                    g.FillRectangle(brush, rc);

            Image image = pressed && item.ImagePressed != null ? item.ImagePressed : item.ImageDefault;
            if (image != null)
            {
                Rectangle imageRect = item.StretchImage ? rc
                    : new Rectangle(rc.X + (rc.Width - image.Width) / 2, rc.Y + (rc.Height - image.Height) / 2, image.Width, image.Height);
                if (item.Enabled)
                    g.DrawImage(image, imageRect);
                else
                    ControlPaint.DrawImageDisabled(g, image, imageRect.X, imageRect.Y, Color.Transparent);
            }

            if (item.Text.Length == 0)
                return;
            Font font = (pressed ? item.FocusedFont : null) ?? item.Font ?? Font;
            Color color = item.ForeColor.IsEmpty ? ForeColor : item.ForeColor;
            if (pressed && !item.FocusedColor.IsEmpty)
                color = item.FocusedColor;
            if (!item.Enabled)
                color = SystemColors.GrayText;
            using (var brush = new SolidBrush(color))
            using (var format = new StringFormat(StringFormatFlags.NoWrap))
            {
                // Alignment.MiddleCenter is the only placement.
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                g.DrawString(item.Text, font, brush, rc, format);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The MouseDown event goes out first, while the selection is still the old one.
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            int index = IndexAt(e.Location);
            if (index < 0)
                return;
            ToolbarItem item = m_items[index];
            if (!item.Enabled || item.ToolbarItemBehavior == ToolbarItemBehaviorType.Normal)
                return;
            m_pressedIndex = index;
            Capture = true;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            int pressed = m_pressedIndex;
            if (pressed < 0)
                return;
            m_pressedIndex = -1;
            Capture = false;
            Invalidate();
            if (IndexAt(e.Location) == pressed)
                ItemEnter(pressed);
        }
    }
}
