// Stand-in for Resco.Controls.DetailView.Item (Resco DetailView library), written from the
// callers in this repo (ItemRadioButton overrides its virtual drawing/mouse/key/focus methods).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Resco.Controls.DetailView
{
    /// <summary>
    /// One label/value row of a DetailView. The plain Item shows its Text; subclasses edit it.
    /// The view calls MouseDown/MouseUp/Click/HandleKey with the row's top in client coordinates
    /// and the usable width, and draws the value through DrawItemTextArea.
    /// </summary>
    public class Item
    {
        protected object m_Value;
        protected string m_Text = "";

        private DetailView m_parent;
        private string m_label = "";
        private string m_errorMessage = "";
        private bool m_enabled = true;
        private int m_height = 20;
        private int m_labelWidth = -1;
        private bool m_autoHeight;
        private Color m_labelBackColor = Color.Transparent;
        private Color m_labelForeColor = Color.Empty;
        private Color m_textBackColor = Color.Transparent;
        private Color m_textForeColor = Color.Empty;
        private Font m_textFont;
        private HorizontalAlignment m_textAlign;
        private ItemBorder m_itemBorder;
        private RescoItemStyle m_style;

        public event ItemEventHandler GotFocus;
        public event ItemEventHandler LostFocus;
        public event ItemEventHandler Clicked;

        public Item()
        {
        }

        /// <summary>Copies the look, label, text and value of <paramref name="item"/>.</summary>
        public Item(Item item)
        {
            Name = item.Name;
            Tag = item.Tag;
            m_Value = item.m_Value;
            m_Text = item.m_Text;
            m_label = item.m_label;
            m_errorMessage = item.m_errorMessage;
            m_enabled = item.m_enabled;
            m_height = item.m_height;
            m_labelWidth = item.m_labelWidth;
            m_autoHeight = item.m_autoHeight;
            m_labelBackColor = item.m_labelBackColor;
            m_labelForeColor = item.m_labelForeColor;
            m_textBackColor = item.m_textBackColor;
            m_textForeColor = item.m_textForeColor;
            m_textFont = item.m_textFont;
            m_textAlign = item.m_textAlign;
            m_itemBorder = item.m_itemBorder;
            m_style = item.m_style;
        }

        public virtual Item Clone()
        {
            return new Item(this);
        }

        #region Properties

        public string Name { get; set; }
        public object Tag { get; set; }

        /// <summary>The view holding the item, or null.</summary>
        public DetailView Parent
        {
            get { return m_parent; }
            internal set { m_parent = value; }
        }

        public virtual string Text
        {
            get { return m_Text; }
            set
            {
                m_Text = value ?? "";
                m_Value = value;
                OnPropertyChanged();
            }
        }

        public virtual object Value
        {
            get { return m_Value; }
            set
            {
                m_Value = value;
                m_Text = value == null ? "" : value.ToString();
                OnPropertyChanged();
            }
        }

        /// <summary>A non-empty message marks the value as invalid (red label and mark).</summary>
        public string ErrorMessage
        {
            get { return m_errorMessage; }
            set { m_errorMessage = value ?? ""; OnPropertyChanged(); }
        }

        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; OnPropertyChanged(); }
        }

        public int Height
        {
            get { return m_height; }
            set { m_height = value; OnPropertyChanged(); }
        }

        /// <summary>Grow the row to fit the wrapped Text.</summary>
        public bool AutoHeight
        {
            get { return m_autoHeight; }
            set { m_autoHeight = value; OnPropertyChanged(); }
        }

        public string Label
        {
            get { return m_label; }
            set { m_label = value ?? ""; OnPropertyChanged(); }
        }

        /// <summary>Label width of this row; unset (-1) takes the view's LabelWidth.</summary>
        public int LabelWidth
        {
            get { return m_labelWidth; }
            set { m_labelWidth = value; OnPropertyChanged(); }
        }

        /// <summary>Height of the label line above the value (WinCE style only, else 0).</summary>
        public int LabelHeight
        {
            get { return m_style == RescoItemStyle.WinCE ? TextFont.Height + 2 : 0; }
        }

        public Color LabelBackColor
        {
            get { return m_labelBackColor; }
            set { m_labelBackColor = value; OnPropertyChanged(); }
        }

        public Color LabelForeColor
        {
            get { return m_labelForeColor.IsEmpty ? SystemColors.ControlText : m_labelForeColor; }
            set { m_labelForeColor = value; OnPropertyChanged(); }
        }

        public Color TextBackColor
        {
            get { return m_textBackColor; }
            set { m_textBackColor = value; OnPropertyChanged(); }
        }

        public Color TextForeColor
        {
            get
            {
                if (!m_textForeColor.IsEmpty) return m_textForeColor;
                return m_parent != null ? m_parent.ForeColor : SystemColors.ControlText;
            }
            set { m_textForeColor = value; OnPropertyChanged(); }
        }

        /// <summary>Value font; unset takes the view's font.</summary>
        public Font TextFont
        {
            get { return m_textFont ?? (m_parent != null ? m_parent.Font : Control.DefaultFont); }
            set { m_textFont = value; OnPropertyChanged(); }
        }

        public HorizontalAlignment TextAlign
        {
            get { return m_textAlign; }
            set { m_textAlign = value; OnPropertyChanged(); }
        }

        public ItemBorder ItemBorder
        {
            get { return m_itemBorder; }
            set { m_itemBorder = value; OnPropertyChanged(); }
        }

        public RescoItemStyle Style
        {
            get { return m_style; }
        }

        #endregion

        #region Virtual behaviour (called by the view)

        /// <summary>Draws the value into <paramref name="textBounds"/>.</summary>
        protected virtual void DrawItemTextArea(Graphics gr, ref Rectangle textBounds)
        {
            DrawValueText(gr, textBounds, Text);
        }

        protected virtual void MouseDown(int yOffset, int parentWidth, MouseEventArgs e)
        {
        }

        protected virtual void MouseUp(int yOffset, int parentWidth, MouseEventArgs e)
        {
        }

        /// <summary>A tap on the row: raises Clicked and lets the view react (OnItemClick).</summary>
        protected virtual void Click(int yOffset, int parentWidth)
        {
            var args = new ItemEventArgs(this, IndexInParent, Name);
            OnClicked(this, args);
            if (m_parent != null)
                m_parent.OnItemClick(m_parent, args);
        }

        /// <summary>A key while the row has the focus; true when it was used.</summary>
        protected virtual bool HandleKey(Keys key)
        {
            return false;
        }

        /// <summary>The row goes out of sight: an open editor of it is closed (and kept).</summary>
        protected virtual void Hide()
        {
            if (m_parent != null)
                m_parent.CloseEditorOf(this);
        }

        protected virtual void ScaleItem(float fx, float fy)
        {
            m_height = (int)Math.Round(m_height * fy);
            if (m_labelWidth > 0)
                m_labelWidth = (int)Math.Round(m_labelWidth * fx);
        }

        public virtual void OnGotFocus(object sender, ItemEventArgs e)
        {
            if (GotFocus != null)
                GotFocus(sender, e);
            OnPropertyChanged();
        }

        public virtual void OnLostFocus(object sender, ItemEventArgs e)
        {
            if (LostFocus != null)
                LostFocus(sender, e);
            OnPropertyChanged();
        }

        #endregion

        #region Helpers for subclasses

        /// <summary>Tells the view that the item must be laid out and drawn again.</summary>
        protected void OnPropertyChanged()
        {
            if (m_parent != null)
                m_parent.ItemPropertyChanged();
        }

        protected void OnClicked(object sender, ItemEventArgs e)
        {
            if (Clicked != null)
                Clicked(sender, e);
        }

        /// <summary>Draws one string aligned in <paramref name="rc"/>; <paramref name="wrap"/> breaks it into lines.</summary>
        protected void DrawAlignmentString(Graphics gr, string text, Font font, Brush brush, Rectangle rc,
                                           HorizontalAlignment hAlign, VerticalAlignment vAlign, bool wrap)
        {
            using (var format = new StringFormat())
            {
                if (!wrap)
                {
                    format.FormatFlags = StringFormatFlags.NoWrap;
                    format.Trimming = StringTrimming.EllipsisCharacter;
                }
                format.Alignment = hAlign == HorizontalAlignment.Center ? StringAlignment.Center
                                 : hAlign == HorizontalAlignment.Right ? StringAlignment.Far : StringAlignment.Near;
                format.LineAlignment = StringAlignment.Near; // VerticalAlignment.Top
                gr.DrawString(text ?? "", font, brush, rc, format);
            }
        }

        #endregion

        #region Used by the view and the item types

        internal int IndexInParent
        {
            get { return m_parent == null ? -1 : m_parent.Items.IndexOf(this); }
        }

        /// <summary>Draws <paramref name="text"/> as the value: single lines centred vertically, wrapped when AutoHeight.</summary>
        internal void DrawValueText(Graphics gr, Rectangle rc, string text)
        {
            Font font = TextFont;
            bool wrap = m_autoHeight || WrapsText;
            if (!wrap && rc.Height > font.Height)
                rc = new Rectangle(rc.X, rc.Y + (rc.Height - font.Height) / 2, rc.Width, font.Height);
            using (var brush = new SolidBrush(m_enabled ? TextForeColor : SystemColors.GrayText))
                DrawAlignmentString(gr, text, font, brush, rc, TextAlign, VerticalAlignment.Top, wrap);
        }

        /// <summary>Whether the value text breaks into lines.</summary>
        internal virtual bool WrapsText
        {
            get { return false; }
        }

        /// <summary>The editor control for this row, or null if it is not edited in place.</summary>
        internal virtual Control CreateEditor()
        {
            return null;
        }

        /// <summary>Reads the editor; false when nothing changed.</summary>
        internal virtual bool ReadEditor(Control editor, out string newText, out object newValue)
        {
            newText = null;
            newValue = null;
            return false;
        }

        /// <summary>Stores a validated edit.</summary>
        internal virtual void ApplyEdit(string newText, object newValue)
        {
            m_Text = newText ?? "";
            m_Value = newValue;
            OnPropertyChanged();
        }

        internal void DoDraw(Graphics gr, Rectangle textBounds)
        {
            DrawItemTextArea(gr, ref textBounds);
        }

        internal void DoMouseDown(int yOffset, int parentWidth, MouseEventArgs e)
        {
            MouseDown(yOffset, parentWidth, e);
        }

        internal void DoMouseUp(int yOffset, int parentWidth, MouseEventArgs e)
        {
            MouseUp(yOffset, parentWidth, e);
        }

        internal void DoClick(int yOffset, int parentWidth)
        {
            Click(yOffset, parentWidth);
        }

        internal bool DoHandleKey(Keys key)
        {
            return HandleKey(key);
        }

        internal void DoHide()
        {
            Hide();
        }

        internal void DoScale(float fx, float fy)
        {
            ScaleItem(fx, fy);
        }

        #endregion
    }
}
