// Stand-in for Resco.Controls.DetailView.ItemTextBox, ItemComboBox, ItemAdvancedComboBox and
// ItemTouchDateTime (Resco DetailView library), written from the callers in this repo: rows
// that the view edits with a TextBox, ComboBox or DateTimePicker laid over the value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Resco.Controls.DetailView
{
    /// <summary>A text row, edited in a TextBox.</summary>
    public class ItemTextBox : Item
    {
        private bool m_multiLine;
        private bool m_wordWrap;
        private char m_passwordChar;

        public bool MultiLine
        {
            get { return m_multiLine; }
            set { m_multiLine = value; OnPropertyChanged(); }
        }

        public bool WordWrap
        {
            get { return m_wordWrap; }
            set { m_wordWrap = value; OnPropertyChanged(); }
        }

        /// <summary>Most characters the editor takes; 0 = no limit.</summary>
        public int MaxLength { get; set; }

        /// <summary>Shown instead of each character ('\0' shows the text).</summary>
        public char PasswordChar
        {
            get { return m_passwordChar; }
            set { m_passwordChar = value; OnPropertyChanged(); }
        }

        protected override void DrawItemTextArea(Graphics gr, ref Rectangle textBounds)
        {
            string text = m_passwordChar != '\0' ? new string(m_passwordChar, Text.Length) : Text;
            DrawValueText(gr, textBounds, text);
        }

        internal override bool WrapsText
        {
            get { return m_multiLine && m_wordWrap; }
        }

        internal override Control CreateEditor()
        {
            var box = new TextBox
            {
                BorderStyle = BorderStyle.None,
                Multiline = m_multiLine,
                WordWrap = m_wordWrap,
                PasswordChar = m_passwordChar,
                Font = TextFont,
                Text = Text,
            };
            if (MaxLength > 0)
                box.MaxLength = MaxLength;
            return box;
        }

        internal override bool ReadEditor(Control editor, out string newText, out object newValue)
        {
            newText = editor.Text;
            newValue = newText;
            return newText != Text;
        }
    }

    /// <summary>A choice row over DataSource entries, edited in a drop-down list.</summary>
    public class ItemComboBox : Item
    {
        private object m_dataSource;
        private int m_selectedIndex = -1;

        public object DataSource
        {
            get { return m_dataSource; }
            set { m_dataSource = value; SelectedIndex = -1; }
        }

        /// <summary>Property of an entry that is shown (empty: the entry itself).</summary>
        public string DisplayMember { get; set; }

        /// <summary>Property of an entry that becomes Value (empty: the entry itself).</summary>
        public string ValueMember { get; set; }

        public int SelectedIndex
        {
            get { return m_selectedIndex; }
            set
            {
                List<object> entries = Entries();
                m_selectedIndex = value >= 0 && value < entries.Count ? value : -1;
                object entry = m_selectedIndex >= 0 ? entries[m_selectedIndex] : null;
                m_Text = entry == null ? "" : Convert.ToString(MemberOf(entry, DisplayMember));
                m_Value = entry == null ? null : MemberOf(entry, ValueMember);
                OnPropertyChanged();
            }
        }

        /// <summary>The selected entry; setting looks it up as an entry, then as a value.</summary>
        public object SelectedItem
        {
            get
            {
                List<object> entries = Entries();
                return m_selectedIndex >= 0 && m_selectedIndex < entries.Count ? entries[m_selectedIndex] : null;
            }
            set
            {
                List<object> entries = Entries();
                int index = entries.FindIndex(x => Equals(x, value));
                if (index < 0)
                    index = entries.FindIndex(x => Equals(MemberOf(x, ValueMember), value));
                SelectedIndex = index;
            }
        }

        /// <summary>Index of the row in its view (-1 without one).</summary>
        public int Index
        {
            get { return IndexInParent; }
        }

        /// <summary>True opens the row's list in the view.</summary>
        public bool DroppedDown
        {
            get { return Parent != null && Parent.IsEditing(this); }
            set { Parent?.SetDroppedDown(this, value); }
        }

        internal List<object> Entries()
        {
            var list = new List<object>();
            var source = m_dataSource is IListSource ? ((IListSource)m_dataSource).GetList() : m_dataSource as IEnumerable;
            if (source != null)
                foreach (object entry in source)
                    list.Add(entry);
            return list;
        }

        private static object MemberOf(object entry, string member)
        {
            if (entry == null || string.IsNullOrEmpty(member))
                return entry;
            PropertyDescriptor prop = TypeDescriptor.GetProperties(entry).Find(member, true);
            return prop != null ? prop.GetValue(entry) : entry;
        }

        internal override Control CreateEditor()
        {
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Font = TextFont };
            foreach (object entry in Entries())
                combo.Items.Add(Convert.ToString(MemberOf(entry, DisplayMember)));
            combo.SelectedIndex = m_selectedIndex;
            combo.SelectionChangeCommitted += (s, e) => Parent?.CommitEditorLater();
            return combo;
        }

        internal override bool ReadEditor(Control editor, out string newText, out object newValue)
        {
            int index = ((ComboBox)editor).SelectedIndex;
            List<object> entries = Entries();
            newText = index >= 0 ? Convert.ToString(MemberOf(entries[index], DisplayMember)) : "";
            newValue = index >= 0 ? MemberOf(entries[index], ValueMember) : null;
            return index != m_selectedIndex;
        }

        internal override void ApplyEdit(string newText, object newValue)
        {
            List<object> entries = Entries();
            SelectedIndex = entries.FindIndex(x => Equals(MemberOf(x, ValueMember), newValue));
        }
    }

    /// <summary>A combo row (no behaviour beyond ItemComboBox is used).</summary>
    public class ItemAdvancedComboBox : ItemComboBox
    {
    }

    /// <summary>A date/time row (Value is a DateTime), edited in a DateTimePicker.</summary>
    public class ItemTouchDateTime : Item
    {
        /// <summary>True opens the row's picker in the view.</summary>
        public bool DroppedDown
        {
            get { return Parent != null && Parent.IsEditing(this); }
            set { Parent?.SetDroppedDown(this, value); }
        }

        internal override Control CreateEditor()
        {
            var picker = new DateTimePicker { Format = DateTimePickerFormat.Custom, Font = TextFont };
            DateTimeFormatInfo info = CultureInfo.CurrentCulture.DateTimeFormat;
            picker.CustomFormat = info.ShortDatePattern + " " + info.ShortTimePattern;
            picker.Value = m_Value is DateTime ? (DateTime)m_Value : DateTime.Now;
            return picker;
        }

        internal override bool ReadEditor(Control editor, out string newText, out object newValue)
        {
            DateTime value = ((DateTimePicker)editor).Value;
            newText = value.ToString("g");
            newValue = value;
            return !(m_Value is DateTime) || (DateTime)m_Value != value;
        }
    }
}
