/*
 * Holds one project record as public fields, mostly strings, and formats its address for display.
 * The three long text properties pass every assigned value through one shared cleanup that trims
 * it and turns literal "\n" sequences into real line breaks. Both address methods read the same
 * fields in the same order and use a small state counter to decide where separators go. A static
 * comparison sorts items by Description, ignoring case.
 */
using System;
using System.Text;

namespace sydaNia.MobileLib.BusinessObjects
{
    public class ProjectItem : BaseItem
    {
        private string m_DescriptionLong;
        public string DescriptionLong 
        {
            get { return m_DescriptionLong; }
            // Null and empty values are stored unchanged; any other value is trimmed and its
            // escaped line breaks are expanded.
            set { m_DescriptionLong = TrimAndReplaceFormatChars(value); }
        }

        public string City;
        public string Costs;
        public string Country;
        public string CountryArea;
        public string CurrencyShort;
        public string DB_ID;
        public string Description;
        public string Description2;
        /// <summary>
        /// Tells callers whether the details of this record have been loaded; IsFullyLoaded reads
        /// it.
        /// </summary>
        public bool FullyLoaded;
        private string m_CostInfo;
        public string CostInfo
        {
            get { return m_CostInfo; }
            set { m_CostInfo = TrimAndReplaceFormatChars(value); }
        }
        private string m_ContractInfo;
        public string ContractInfo
        {
            get { return m_ContractInfo; }
            set { m_ContractInfo = TrimAndReplaceFormatChars(value); }
        }
        private string m_TechInfo;
        public string TechInfo
        {
            get { return m_TechInfo; }
            set { m_TechInfo = TrimAndReplaceFormatChars(value); }
        }
        public string ProjectEnd;
        public string ProjectLeader_ID;
        public string ProjectMonths;
        public string ProjectNo;
        public string ProjectShort;
        public string ProjectStart;
        public string ProjectState;
        public string ProjectYears;
        public string Region;
        public string Street;
        public string ZIP;

        public ProjectItem(string id) : base(id) { }
        public ProjectItem(string id, object tag) : base(id, tag) { }

        public static bool IsFullyLoaded(ProjectItem item)
        {
            // A null item counts as not loaded, so callers need no separate null check.
            return ((item != null) && item.FullyLoaded);
        }

        private static string TrimAndReplaceFormatChars(string aString)
        {
            if (!string.IsNullOrEmpty(aString))
            {
                // The verbatim @"\n" is a backslash followed by n, not a newline. For example "
                // a\nb " becomes "a", a real line break, then "b". Trimming happens before the
                // replace, so an escaped break at either end is kept.
                aString = aString.Trim().Replace(@"\n", "\n");
            }

            return aString;
        }

        public override string ToString()
        {
            // Returns Description, which can be null.
            return Description;
        }

        public string GetFormattedAddress(string aNullText)
        {
            StringBuilder sb = new StringBuilder();
            // state 0 means nothing has been written yet, 1 means only Street, 2 means the
            // Country/ZIP/City line has started, and 3 and 4 mean CountryArea and Region. Only the
            // first of Country, ZIP and City starts a new line after Street. With Street "S",
            // Country "C", ZIP "Z", City "T" and Region "R", the result is "S", a break, "C - Z
            // T", a break, then "R".
            int state = 0;
            if (!string.IsNullOrEmpty(this.Street))
            {
                state = 1;
                sb.Append(this.Street);
            }
            if (!string.IsNullOrEmpty(this.Country))
            {
                if (state == 1)
                {
                    sb.Append("\r\n");
                }
                state = 2;
                sb.Append(this.Country);
                sb.Append(" - ");
            }
            if (!string.IsNullOrEmpty(this.ZIP))
            {
                if (state == 1)
                {
                    sb.Append("\r\n");
                }
                state = 2;
                sb.Append(this.ZIP);
                sb.Append(" ");
            }
            if (!string.IsNullOrEmpty(this.City))
            {
                if (state == 1)
                {
                    sb.Append("\r\n");
                }
                state = 2;
                sb.Append(this.City);
            }
            if (!string.IsNullOrEmpty(this.CountryArea))
            {
                // CountryArea and Region always go on their own line once anything has been
                // written before them.
                if (state > 0)
                {
                    sb.Append("\r\n");
                }
                state = 3;
                sb.Append(this.CountryArea);
            }
            if (!string.IsNullOrEmpty(this.Region))
            {
                if (state > 0)
                {
                    sb.Append("\r\n");
                }
                state = 4;
                sb.Append(this.Region);
            }
            // When every field is empty or null, the caller's placeholder is returned instead of
            // an empty string.
            if (sb.Length != 0)
            {
                return sb.ToString();
            }
            return aNullText;
        }
        /// <summary>
        /// Builds the same sequence as GetFormattedAddress on one line: Street is joined to the
        /// rest with ", ", and CountryArea and Region are left out. The example from the formatted
        /// method gives "S, C - Z T".
        /// </summary>
        public string GetSimpleAddressLine(string aNullText)
        {
            StringBuilder sb = new StringBuilder();
            int state = 0;
            if (!string.IsNullOrEmpty(this.Street))
            {
                state = 1;
                sb.Append(this.Street);
            }
            if (!string.IsNullOrEmpty(this.Country))
            {
                if (state == 1)
                {
                    sb.Append(", ");
                }
                state = 2;
                sb.Append(this.Country);
                sb.Append(" - ");
            }
            if (!string.IsNullOrEmpty(this.ZIP))
            {
                if (state == 1)
                {
                    sb.Append(", ");
                }
                state = 2;
                sb.Append(this.ZIP);
                sb.Append(" ");
            }
            if (!string.IsNullOrEmpty(this.City))
            {
                if (state == 1)
                {
                    sb.Append(", ");
                }
                state = 2;
                sb.Append(this.City);
            }
            if (sb.Length != 0)
            {
                return sb.ToString();
            }
            return aNullText;
        }

        /// <summary>
        /// Compares Description case-insensitively. Null descriptions sort before any text; a null
        /// item throws when its Description is read.
        /// </summary>
        public static Comparison<ProjectItem> DescriptionComparison =
            (x, y) =>
            string.Compare(x.Description, y.Description, true);
    }
}
