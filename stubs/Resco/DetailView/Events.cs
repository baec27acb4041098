// Stand-in for the event types and enums of Resco.Controls.DetailView (ItemEventArgs,
// ValidatingEventArgs, their delegates, ItemBorder, RescoItemStyle, RescoPageStyle,
// VerticalAlignment), written from the callers in this repo.
using System;

namespace Resco.Controls.DetailView
{
    public delegate void ItemEventHandler(object sender, ItemEventArgs e);

    public delegate void ItemValidatingEventHandler(object sender, ValidatingEventArgs e);

    /// <summary>Names the item an event is about.</summary>
    public class ItemEventArgs : EventArgs
    {
        public ItemEventArgs()
        {
        }

        /// <param name="index">Index of the item in its view (callers pass it; nobody reads it back).</param>
        /// <param name="name">Name of the item or cell (likewise).</param>
        public ItemEventArgs(Item item, int index, string name)
        {
            this.item = item;
        }

        public Item item { get; private set; }
    }

    /// <summary>
    /// Raised before an edited value is stored: NewText is what was typed, NewValue what will be
    /// stored as Value (the text unless a handler sets another); Cancel drops the edit.
    /// </summary>
    public class ValidatingEventArgs : EventArgs
    {
        internal ValidatingEventArgs(Item item, string newText, object newValue)
        {
            this.item = item;
            NewText = newText;
            NewValue = newValue;
        }

        public Item item { get; private set; }
        public string NewText { get; private set; }
        public object NewValue { get; set; }
        public bool Cancel { get; set; }
    }

    /// <summary>Frame of an item; the default (0) draws a line under the value.</summary>
    public enum ItemBorder
    {
        None = 1
    }

    /// <summary>Layout of an item; the default (0) puts the label left of the value.</summary>
    public enum RescoItemStyle
    {
        /// <summary>Label on its own line above the value, both indented by 8 px.</summary>
        WinCE = 1
    }

    /// <summary>Paging of the view (set by the designer code; the view always scrolls).</summary>
    public enum RescoPageStyle
    {
    }

    /// <summary>Vertical placement for Item.DrawAlignmentString.</summary>
    public enum VerticalAlignment
    {
        Top
    }
}
