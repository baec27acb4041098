// Stand-in for Resco.Controls.CommonControls.ToolbarItem, ToolbarItemCollection and the toolbar
// enums (Resco CommonControls library), written from the callers in this repo.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Resco.Controls.CommonControls
{
    /// <summary>How an item's extent along the bar is taken.</summary>
    public enum ToolbarItemSizeType
    {
        /// <summary>Large items share the room the Custom items leave.</summary>
        Large,
        /// <summary>CustomSize.Width along the bar, CustomSize.Height across it.</summary>
        Custom
    }

    /// <summary>How an item reacts to a tap.</summary>
    public enum ToolbarItemBehaviorType
    {
        /// <summary>A tap selects the item and it stays selected (a tab).</summary>
        Button,
        /// <summary>Pressed while held; a tap enters it and the selection goes back to -1.</summary>
        PushButton,
        /// <summary>Like Button; used for a caption that opens something.</summary>
        Clickable,
        /// <summary>Takes no taps (a caption); code can still enter it.</summary>
        Normal
    }

    /// <summary>Whether the items run along the width or the height.</summary>
    public enum ToolbarDockType
    {
        Horizontal,
        Vertical
    }

    /// <summary>Where an item's text sits in the item.</summary>
    public enum Alignment
    {
        MiddleCenter
    }

    /// <summary>One item of a ToolbarControl; every change repaints the owner.</summary>
    public class ToolbarItem
    {
        internal ToolbarControl Owner;

        private string m_text = "";
        private bool m_enabled = true;
        private bool m_visible = true;
        private Color m_foreColor = Color.Empty;
        private Color m_backColor = Color.Transparent;
        private Color m_focusedColor = Color.Empty;
        private Size m_customSize;
        private Image m_imageDefault;
        private Image m_imagePressed;
        private bool m_stretchImage;
        private ToolbarItemSizeType m_sizeType;
        private ToolbarItemBehaviorType m_behavior;
        private Font m_font;
        private Font m_focusedFont;
        private Alignment m_textAlignment;

        public string Name { get; set; }

        public string Text { get { return m_text; } set { Set(ref m_text, value ?? ""); } }
        public bool Enabled { get { return m_enabled; } set { Set(ref m_enabled, value); } }
        public bool Visible { get { return m_visible; } set { Set(ref m_visible, value); } }
        public Color ForeColor { get { return m_foreColor; } set { Set(ref m_foreColor, value); } }
        public Color BackColor { get { return m_backColor; } set { Set(ref m_backColor, value); } }
        /// <summary>Text colour while the item is pressed or selected.</summary>
        public Color FocusedColor { get { return m_focusedColor; } set { Set(ref m_focusedColor, value); } }
        public Size CustomSize { get { return m_customSize; } set { Set(ref m_customSize, value); } }
        public Image ImageDefault { get { return m_imageDefault; } set { Set(ref m_imageDefault, value); } }
        /// <summary>Image while the item is pressed or selected.</summary>
        public Image ImagePressed { get { return m_imagePressed; } set { Set(ref m_imagePressed, value); } }
        public bool StretchImage { get { return m_stretchImage; } set { Set(ref m_stretchImage, value); } }
        public ToolbarItemSizeType ItemSizeType { get { return m_sizeType; } set { Set(ref m_sizeType, value); } }
        public ToolbarItemBehaviorType ToolbarItemBehavior { get { return m_behavior; } set { Set(ref m_behavior, value); } }
        /// <summary>Text font; null takes the toolbar's font.</summary>
        public Font Font { get { return m_font; } set { Set(ref m_font, value); } }
        /// <summary>Text font while pressed or selected; null keeps Font.</summary>
        public Font FocusedFont { get { return m_focusedFont; } set { Set(ref m_focusedFont, value); } }
        public Alignment TextAlignment { get { return m_textAlignment; } set { Set(ref m_textAlignment, value); } }

        private void Set<T>(ref T field, T value)
        {
            field = value;
            if (Owner != null)
                Owner.ItemChanged();
        }
    }

    /// <summary>The items of a toolbar in display order.</summary>
    public class ToolbarItemCollection : IEnumerable
    {
        private readonly List<ToolbarItem> m_items = new List<ToolbarItem>();
        private readonly ToolbarControl m_owner;

        internal ToolbarItemCollection(ToolbarControl owner)
        {
            m_owner = owner;
        }

        public ToolbarItem this[int index]
        {
            get { return m_items[index]; }
        }

        public void Add(ToolbarItem item)
        {
            item.Owner = m_owner;
            m_items.Add(item);
            m_owner.ItemChanged();
        }

        internal int Count
        {
            get { return m_items.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return m_items.GetEnumerator();
        }
    }
}
