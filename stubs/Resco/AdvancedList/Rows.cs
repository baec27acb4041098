// Stand-in for Row, BoundRow, RowCollection, RowTemplate and TemplateSet of
// Resco.Controls.AdvancedList (Resco AdvancedList library), written from the callers in this repo.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Resco.Controls.AdvancedList
{
    /// <summary>One data row: field values plus the templates it is drawn with.</summary>
    public class Row
    {
        private object[] m_data;
        /// <summary>Field names of a bound row, null for a plain row.</summary>
        internal string[] m_names;
        internal AdvancedList m_owner;
        private int m_templateIndex;
        private int m_selectedTemplateIndex;

        public Row() : this(0, -1, 0)
        {
        }

        /// <summary>A selected template index below zero draws the active row with its normal template.</summary>
        public Row(int templateIndex, int selectedTemplateIndex, int fieldCount)
        {
            m_templateIndex = templateIndex;
            m_selectedTemplateIndex = selectedTemplateIndex;
            m_data = new object[fieldCount];
        }

        /// <summary>Copies the data and template indices; the copy belongs to no list.</summary>
        public Row(Row row)
        {
            m_templateIndex = row.m_templateIndex;
            m_selectedTemplateIndex = row.m_selectedTemplateIndex;
            m_data = (object[])row.m_data.Clone();
            m_names = row.m_names;
        }

        /// <summary>A field beyond the row's field count reads as null (callers probe field 0 of empty rows).</summary>
        public object this[int index]
        {
            get { return index < m_data.Length ? m_data[index] : null; }
            set
            {
                m_data[index] = value;
                Update();
            }
        }

        /// <summary>The field of that name (bound rows), or null.</summary>
        public object this[string name]
        {
            get
            {
                int i = m_names == null ? -1 : Array.IndexOf(m_names, name);
                return i < 0 ? null : m_data[i];
            }
        }

        /// <summary>The fields as strings (null fields stay null).</summary>
        public string[] StringData
        {
            get { return Array.ConvertAll(m_data, d => d?.ToString()); }
        }

        public int FieldCount => m_data.Length;

        public int TemplateIndex
        {
            get { return m_templateIndex; }
            set
            {
                m_templateIndex = value;
                Update();
            }
        }

        public int SelectedTemplateIndex
        {
            get { return m_selectedTemplateIndex; }
            set
            {
                m_selectedTemplateIndex = value;
                Update();
            }
        }

        /// <summary>The template the row is drawn with now: the selected one while it is active (not yet during its RowSelect).</summary>
        public int CurrentTemplateIndex => m_owner != null && m_owner.ShowsSelected(this) && m_selectedTemplateIndex >= 0 ? m_selectedTemplateIndex : m_templateIndex;

        public RowTemplate Template => m_owner?.Templates[CurrentTemplateIndex];

        /// <summary>Index in the owning list's DataRows, or -1.</summary>
        public int Index => m_owner == null ? -1 : m_owner.DataRows.IndexOf(this);

        /// <summary>True while the row is the active row of its list; setting it makes it so (without RowSelect).</summary>
        public bool Selected
        {
            get { return m_owner != null && m_owner.IsActive(this); }
            set
            {
                if (m_owner == null)
                    return;
                if (value)
                    m_owner.Activate(Index, false);
                else if (Selected)
                    m_owner.Activate(-1, false);
            }
        }

        /// <summary>Redraws the row in its list.</summary>
        public void Update()
        {
            m_owner?.RowsChanged();
        }
    }

    /// <summary>A row made from one item of the list's DataSource; its fields are the item's properties.</summary>
    public class BoundRow : Row
    {
        internal BoundRow(object data, int templateIndex, int selectedTemplateIndex)
            : base(templateIndex, selectedTemplateIndex, TypeDescriptor.GetProperties(data).Count)
        {
            Data = data;
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(data);
            m_names = new string[props.Count];
            for (int i = 0; i < props.Count; i++)
            {
                m_names[i] = props[i].Name;
                this[i] = props[i].GetValue(data);
            }
        }

        public object Data { get; }
    }

    public class RowCollection : IEnumerable<Row>
    {
        private readonly List<Row> m_rows = new List<Row>();
        private readonly AdvancedList m_owner;

        internal RowCollection(AdvancedList owner)
        {
            m_owner = owner;
        }

        public int Count => m_rows.Count;

        /// <summary>Replacing a row keeps the active index, so the new row is active in its place.</summary>
        public Row this[int index]
        {
            get { return m_rows[index]; }
            set
            {
                m_rows[index].m_owner = null;
                value.m_owner = m_owner;
                m_rows[index] = value;
                m_owner.RowsChanged();
            }
        }

        public void Add(Row row)
        {
            Insert(m_rows.Count, row);
        }

        public void Insert(int index, Row row)
        {
            row.m_owner = m_owner;
            m_rows.Insert(index, row);
            m_owner.RowInserted(index);
        }

        public void Remove(Row row)
        {
            int i = m_rows.IndexOf(row);
            if (i >= 0)
                RemoveAt(i);
        }

        public void RemoveAt(int index)
        {
            m_rows[index].m_owner = null;
            m_rows.RemoveAt(index);
            m_owner.RowRemoved(index);
        }

        public void Clear()
        {
            foreach (Row r in m_rows)
                r.m_owner = null;
            m_rows.Clear();
            m_owner.RowRemoved(-1);
        }

        internal int IndexOf(Row row) => m_rows.IndexOf(row);

        public IEnumerator<Row> GetEnumerator() => m_rows.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => m_rows.GetEnumerator();
    }

    /// <summary>Layout of a row: its height, colours and cells.</summary>
    public class RowTemplate
    {
        internal AdvancedList m_owner;
        /// <summary>Width of the list when the template was added; right-anchored cells follow the difference.</summary>
        internal int m_refWidth;

        public RowTemplate()
        {
            CellTemplates = new CellCollection(this);
            Height = 16;
            BackColor = Color.Transparent;
            ForeColor = SystemColors.ControlText;
        }

        public CellCollection CellTemplates { get; }

        public Cell this[int index]
        {
            get { return CellTemplates[index]; }
            set { CellTemplates[index] = value; }
        }

        /// <summary>The first cell with that name, or null.</summary>
        public Cell this[string name]
        {
            get
            {
                foreach (Cell c in CellTemplates)
                    if (c.Name == name)
                        return c;
                return null;
            }
        }

        public string Name { get; set; }
        public int Height { get; set; }
        /// <summary>Transparent shows the list's background.</summary>
        public Color BackColor { get; set; }
        /// <summary>Text colour of cells that have none of their own.</summary>
        public Color ForeColor { get; set; }
        public GradientColor GradientBackColor { get; set; }

        /// <summary>A copy with cloned cells, belonging to no list.</summary>
        public RowTemplate Clone()
        {
            var t = new RowTemplate
            {
                Name = Name,
                Height = Height,
                BackColor = BackColor,
                ForeColor = ForeColor,
                GradientBackColor = GradientBackColor,
                m_refWidth = m_refWidth
            };
            foreach (Cell c in CellTemplates)
                t.CellTemplates.Add(c.Clone());
            return t;
        }
    }

    public class TemplateSet
    {
        private readonly List<RowTemplate> m_templates = new List<RowTemplate>();
        private readonly AdvancedList m_owner;

        internal TemplateSet(AdvancedList owner)
        {
            m_owner = owner;
        }

        public RowTemplate this[int index] => m_templates[index];

        public int Count => m_templates.Count;

        public void Add(RowTemplate template)
        {
            template.m_owner = m_owner;
            if (template.m_refWidth == 0)
                template.m_refWidth = m_owner.Width;
            m_templates.Add(template);
            m_owner.RowsChanged();
        }
    }
}
