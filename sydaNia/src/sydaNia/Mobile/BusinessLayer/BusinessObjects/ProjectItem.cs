/*
 * Project record built on BaseItem that keeps its master data as plain strings, including dates,
 * durations and costs, so nothing is parsed or validated here. Four free-text setters
 * (DescriptionLong, CostInfo, ContractInfo, TechInfo) trim the value and turn literal backslash-n
 * sequences into real line breaks on assignment. Two static comparisons let lists be sorted by
 * description or by modify date, and GetFormattedAddress assembles a multi-line address text from
 * six address fields.
 */
using System;
using System.Text;

namespace sydaNia.Mobile.BusinessLayer.BusinessObjects
{
    #region Klassendefinition

    public class ProjectItem : BaseItem
    {
        #region Private Deklarationen

        private string m_projectNo;
        private string m_projectShort;
        private string m_Description;
        private string m_Description2;
        private string m_DescriptionLong;
        private string m_owner_ID;
        private string m_projectLeader_ID;
        private string m_projectState;
        private string m_Street;
        private string m_Country;
        private string m_Zip;
        private string m_City;
        private string m_Region;
        private string m_CountryArea;

        /// <summary>
        /// Dates, durations and costs are stored exactly as assigned; no conversion to DateTime or
        /// numbers happens in this class.
        /// </summary>
        private string m_projectStart;
        private string m_projectEnd;
        private string m_projectYears;
        private string m_projectMonths;
        private string m_CurrencyShort;
        private string m_Costs;
        private string m_CostInfo;
        private string m_ContractInfo;
        private string m_TechInfo;

        #endregion

        #region Sortier-Methoden

        /// <summary>
        /// Case-insensitive order by description; string.Compare ranks a null description before
        /// any non-null one.
        /// </summary>
        public static Comparison<ProjectItem> DescriptionComparison = delegate(ProjectItem x, ProjectItem y)
        {
            return string.Compare(x.m_Description, y.m_Description, true);
        };

        /// <summary>
        /// Wraps the base comparison in a Comparison&lt;ProjectItem&gt; so it can be passed to e.g.
        /// List&lt;ProjectItem&gt;.Sort.
        /// </summary>
        public static Comparison<ProjectItem> ModifyDateComparison = delegate(ProjectItem x, ProjectItem y)
        {
            return BaseItem.ModifyDateComparison(x, y);
        };
        
        #endregion

        #region Konstruktoren

        public ProjectItem(string id) : base(id) { }
        public ProjectItem(string id, object tag) : base(id, tag) { }

        #endregion

        #region Properties

        public string ProjectNo
        {
            get { return m_projectNo; }
            set { m_projectNo = value; }
        }
        public string ProjectShort
        {
            get { return m_projectShort; }
            set { m_projectShort = value; }
        }
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }
        public string Description2
        {
            get { return m_Description2; }
            set { m_Description2 = value; }
        }
        public string DescriptionLong
        {
            get { return m_DescriptionLong; }
            // Cleaned on assignment, so the getter returns the trimmed text with real line breaks.
            set { m_DescriptionLong = TrimAndReplaceFormatChars(value); }
        }
        public string Owner_ID
        {
            get { return m_owner_ID; }
            set { m_owner_ID = value; }
        }
        public string ProjectLeader_ID
        {
            get { return m_projectLeader_ID; }
            set { m_projectLeader_ID = value; }
        }
        public string ProjectState
        {
            get { return m_projectState; }
            set { m_projectState = value; }
        }
        public string Street
        {
            get { return m_Street; }
            set { m_Street = value; }
        }
        public string Country
        {
            get { return m_Country; }
            set { m_Country = value; }
        }
        public string ZIP
        {
            get { return m_Zip; }
            set { m_Zip = value; }
        }
        public string City
        {
            get { return m_City; }
            set { m_City = value; }
        }
        public string Region
        {
            get { return m_Region; }
            set { m_Region = value; }
        }
        public string CountryArea
        {
            get { return m_CountryArea; }
            set { m_CountryArea = value; }
        }
        public string ProjectStart
        {
            get { return m_projectStart; }
            set { m_projectStart = value; }
        }
        public string ProjectEnd
        {
            get { return m_projectEnd; }
            set { m_projectEnd = value; }
        }
        public string ProjectYears
        {
            get { return m_projectYears; }
            set { m_projectYears = value; }
        }
        public string ProjectMonths
        {
            get { return m_projectMonths; }
            set { m_projectMonths = value; }
        }
        public string CurrencyShort
        {
            get { return m_CurrencyShort; }
            set { m_CurrencyShort = value; }
        }
        public string Costs
        {
            get { return m_Costs; }
            set { m_Costs = value; }
        }
        public string CostInfo
        {
            get { return m_CostInfo; }
            set { m_CostInfo = TrimAndReplaceFormatChars(value); }
        }
        public string ContractInfo
        {
            get { return m_ContractInfo; }
            set { m_ContractInfo = TrimAndReplaceFormatChars(value); }
        }
        public string TechInfo
        {
            get { return m_TechInfo; }
            set { m_TechInfo = TrimAndReplaceFormatChars(value); }
        }

        /// <summary>
        /// Null and empty strings are returned unchanged. Otherwise outer whitespace is trimmed and
        /// each two-character sequence backslash followed by n becomes a newline, e.g. "  a\nb "
        /// typed with a literal backslash becomes a, newline, b.
        /// </summary>
        private string TrimAndReplaceFormatChars(string aString)
        {
            if (!string.IsNullOrEmpty(aString))
                aString = aString.Trim().Replace(@"\n","\n");

            return aString;
        }
        
        #endregion

        #region ToString

        /// <summary>
        /// Shows the description, which is null until set.
        /// </summary>
        public override string ToString()
        {
            return m_Description;
        }
        
        #endregion

        #region Methoden

        /// <summary>
        /// Appends parts in a fixed order: street, country, ZIP, city, country area, region.
        /// PassedAdd records the last part written: 0 nothing, 1 street, 2 the country/ZIP/city
        /// line, 3 country area, 4 region. Country, ZIP and city share one line that breaks only
        /// after a street, while country area and region each begin a new line whenever anything
        /// comes before them.
        /// </summary>
        public string GetFormattedAddress(string aNullText)
        {
            StringBuilder sb = new StringBuilder();

            int PassedAdd = 0;

            if (!string.IsNullOrEmpty(this.m_Street))
            {
                PassedAdd = 1;
                sb.Append(this.m_Street);
            }
            if (!string.IsNullOrEmpty(this.m_Country))
            {
                // A break is added only right after the street, so country, ZIP and city then
                // continue on one line.
                if (PassedAdd == 1)
                    sb.Append("\r\n");

                PassedAdd = 2;
                sb.Append(this.m_Country);
                // The " - " follows the country even without a ZIP or city after it, e.g. street
                // "Main 1", country "D", city "Bonn" gives "Main 1", line break, "D - Bonn".
                sb.Append(" - ");
            }
            if (!string.IsNullOrEmpty(this.m_Zip))
            {
                if (PassedAdd == 1)
                    sb.Append("\r\n");

                PassedAdd = 2;
                sb.Append(this.m_Zip);
                // The ZIP is followed by a space before the city, e.g. "D - 12345 Bonn".
                sb.Append(" ");
            }
            if (!string.IsNullOrEmpty(this.m_City))
            {
                if (PassedAdd == 1)
                    sb.Append("\r\n");
                PassedAdd = 2;
                sb.Append(this.m_City);
            }
            if (!string.IsNullOrEmpty(this.m_CountryArea))
            {
                // Any earlier part (PassedAdd > 0) forces a line break, so country area and region
                // each stand on their own line.
                if (PassedAdd > 0)
                    sb.Append("\r\n");

                PassedAdd = 3;
                sb.Append(this.m_CountryArea);
            }
            if (!string.IsNullOrEmpty(this.m_Region))
            {
                if (PassedAdd > 0)
                    sb.Append("\r\n");

                PassedAdd = 4;
                sb.Append(this.m_Region);
            }

            // When all six fields are null or empty the builder stays empty, and the caller's
            // placeholder text is returned instead.
            if (sb.Length == 0)
                return aNullText;
            else
                return sb.ToString();
        }

        #endregion
    }

    #endregion
}
