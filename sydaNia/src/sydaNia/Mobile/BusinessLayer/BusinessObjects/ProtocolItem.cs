/*
 * Data object for one protocol entry tied to a project, with ID references for phase and weather
 * values, free text and two dates. Dates are kept as strings and parsed on every read; null or
 * unparsable text reads as DateTime.MinValue. They can be set only through the SetProtocolDate and
 * SetCreateDate overloads. InfoText stores real line breaks but exposes them as a backslash
 * followed by n, so text round-trips through its setter and getter. Two static comparisons support
 * sorting by description or by newest protocol date.
 */
using System;

using sydaNia.Mobile.API;
using sydaNia.Mobile.BusinessLayer;

namespace sydaNia.Mobile.BusinessLayer.BusinessObjects
{
    public class ProtocolItem : BaseItem
    {
        #region Felder
        private String m_Protocol_ID;
        private String m_Project_ID;
        private String m_protocolDate;
        private String m_Description;
        private String m_Phase_ID;
        private String m_Weather_ID;
        private String m_Wind_ID;
        private String m_TempMin_ID;
        private String m_TempMax_ID;
        private String m_Humidy_ID;
        private String m_InfoText;

        private String m_CreateDate;

        /// <summary>
        /// Case-insensitive ordering by description; a null description sorts before any text.
        /// </summary>
        public static Comparison<ProtocolItem> DescriptionComparison = new Comparison<ProtocolItem>(
            delegate(ProtocolItem x, ProtocolItem y)
            {
                return String.Compare(x.m_Description, y.m_Description, true);
            });
        /// <summary>
        /// Newest first: when x is later than y, DateTime.Compare(y, x) is negative, so x comes
        /// first. A null date string gives 1 or -1 so that item goes after all dated items, and two
        /// nulls compare equal. A non-null string that does not parse reads as MinValue and sorts
        /// to the end of the dated items.
        /// </summary>
        public static Comparison<ProtocolItem> ProtocolDateComparison_DESC = new Comparison<ProtocolItem>(
            delegate(ProtocolItem x, ProtocolItem y)
            {
                if (y.m_protocolDate == null)
                {
                    return (x.m_protocolDate == null) ? 0 : -1;
                }
                else
                {
                    return (x.m_protocolDate == null) ? 1 : DateTime.Compare(y.ProtocolDate, x.ProtocolDate);
                }
            });
        #endregion Felder


        #region Eigenschaften
        public ProtocolItem(String id)
            : base(id)
        {
        }

        public ProtocolItem(String id, Object tag)
            : base(id, tag)
        {
        }

        public String Protocol_ID
        {
            get { return m_Protocol_ID; }
            set
            {
                m_Protocol_ID = value;
            }
        }

        public String Project_ID
        {
            get { return m_Project_ID; }
            set
            {
                m_Project_ID = value;
            }
        }

        /// <summary>
        /// Read-only and parsed on each access with DateTime.Parse, which follows current culture
        /// rules.
        /// </summary>
        public DateTime ProtocolDate
        {
            get 
            { 
                try
                {
                    return (m_protocolDate == null) ? DateTime.MinValue : DateTime.Parse(m_protocolDate);
                }
                catch
                {
                    return DateTime.MinValue;
                }
            }
        }

        public String Description
        {
            get { return m_Description; }
            set
            {
                m_Description = value;
            }
        }

        public String Phase_ID
        {
            get { return m_Phase_ID; }
            set
            {
                m_Phase_ID = value;
            }
        }

        public String Weather_ID
        {
            get { return m_Weather_ID; }
            set
            {
                m_Weather_ID = value;
            }
        }

        public String Wind_ID
        {
            get { return m_Wind_ID; }
            set
            {
                m_Wind_ID = value;
            }
        }

        public String TempMin_ID
        {
            get { return m_TempMin_ID; }
            set
            {
                m_TempMin_ID = value;
            }
        }

        public String TempMax_ID
        {
            get { return m_TempMax_ID; }
            set
            {
                m_TempMax_ID = value;
            }
        }

        public String Humidy_ID
        {
            get { return m_Humidy_ID; }
            set
            {
                m_Humidy_ID = value;
            }
        }

        /// <summary>
        /// Null or empty text reads as null. Example: a stored "a", line break, "b" reads back as
        /// "a\nb" with a literal backslash.
        /// </summary>
        public String InfoText
        {
            get 
            { 
                if (String.IsNullOrEmpty(m_InfoText))
                {
                    return null;
                }
                return m_InfoText.Replace("\n", "\\n");
            }
            set
            {
                // Setting "  a\nb  " with a literal backslash trims the spaces, then turns the
                // backslash-n pair into a real line break.
                m_InfoText = TrimAndReplaceFormatChars(value);
            }
        }

        public DateTime CreateDate
        {
            get
            {
                try
                {
                    return (m_CreateDate == null) ? DateTime.MinValue : DateTime.Parse(m_CreateDate);
                }
                catch
                {
                    return DateTime.MinValue;
                }
            }
        }

        public String DescriptionDetail
        {
            // Uses the current culture's general short date/time pattern; without a protocol date,
            // the MinValue date is shown.
            get { return String.Format("{0} {1:g}", m_Description, ProtocolDate); }
        }
        #endregion Eigenschaften


        #region Methoden
        public override String ToString()
        {
            return DescriptionDetail;
        }

        /// <summary>
        /// Null and empty input come back unchanged. A whitespace-only string trims to empty, which
        /// InfoText then reads as null.
        /// </summary>
        private String TrimAndReplaceFormatChars(String aString)
        {
            if (!String.IsNullOrEmpty(aString))
            {
                aString = aString.Trim().Replace("\\n", "\n");
            }
            return aString;
        }

        /// <summary>
        /// Stores the text unchecked; a bad value shows up only as MinValue when ProtocolDate is
        /// read.
        /// </summary>
        public void SetProtocolDate(String aProtocolDate)
        {
            m_protocolDate = aProtocolDate;
        }

        public void SetProtocolDate(DateTime aProtocolDate)
        {
            // The "s" pattern yields a sortable yyyy-MM-ddTHH:mm:ss string that DateTime.Parse
            // reads back; fractions of a second are dropped.
            m_protocolDate = aProtocolDate.ToString("s");
        }

        public void SetCreateDate(String aCreateDate)
        {
            m_CreateDate = aCreateDate;
        }

        public void SetCreateDate(DateTime aCreateDate)
        {
            m_CreateDate = aCreateDate.ToString("s");
        }
        #endregion Methoden
    }
}
