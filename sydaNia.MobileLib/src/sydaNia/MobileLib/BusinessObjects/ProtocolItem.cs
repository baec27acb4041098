/*
 * Holds one protocol record as public string fields, an info text and two dates, each date kept
 * both as a DateTime and as a string. Info text is stored with its line breaks escaped as a
 * literal backslash-n, and is unescaped when read through InfoText. InfoTextFile exposes the
 * stored, escaped form. The static comparisons sort lists by description or by newest protocol
 * date.
 */
using System;


namespace sydaNia.MobileLib.BusinessObjects
{
    public class ProtocolItem : BaseItem
    {
        //---Constructor
        public ProtocolItem(string id): base(id)
        {
        }
        public ProtocolItem(string id, object tag): base(id, tag)
        {
        }


        //---Public members
        public string Protocol_ID;
        public string Project_ID;
        public string Description;
        public string Phase_ID;
        public string Weather_ID;
        public string Wind_ID;
        public string TempMin_ID;
        public string TempMax_ID;
        public string Humidy_ID;

        private string m_InfoText;
        public string InfoText {
            // Null or empty stored text is returned unchanged. Otherwise it is trimmed and each
            // escape becomes CRLF, so "a\nb" (escaped) reads back as "a", CRLF, "b".
            get { return TrimAndReplaceFormatChars(m_InfoText); }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    m_InfoText = null;
                }
                else
                {
                    // CRLF is first reduced to LF so that each break becomes exactly one
                    // two-character escape rather than a stray CR plus an escape.
                    m_InfoText = value.Replace("\r\n", "\n").Replace("\n", @"\n");
                }
            }
        }
        public string InfoTextFile { get { return m_InfoText; } }

        DateTime m_dtProtocolDate;
        public DateTime ProtocolDate { get { return m_dtProtocolDate; } }

        string m_sProtocolDate;
        public string ProtocolDateString { get { return m_sProtocolDate; } }

        DateTime m_dtCreateDate;
        public DateTime CreateDate { get { return m_dtCreateDate; } }

        string m_sCreateDate;
        public string CreateDateString { get { return m_sCreateDate; } }

        /// <summary>
        /// The "g" format gives the current culture's short date and short time.
        /// </summary>
        public string DescriptionDetail { get { return string.Format("{0} {1:g}", Description, ProtocolDate); } }


        //---Public methods
        public override string ToString()
        {
            return this.DescriptionDetail;
        }

        private string TrimAndReplaceFormatChars(string aString)
        {
            if (!string.IsNullOrEmpty(aString)){
                aString = aString.Trim().Replace(@"\n", "\r\n");
            }
            return aString;
        }

        public void SetProtocolDate(string aProtocolDate)
        {
            m_sProtocolDate = aProtocolDate;
            // The raw string is kept exactly as passed, alongside whatever the converted DateTime
            // turns out to be.
            m_dtProtocolDate = GetDateFromString(aProtocolDate);
        }
        public void SetProtocolDate(DateTime aProtocolDate)
        {
            m_dtProtocolDate = aProtocolDate;
            SetDateFromDateTime(aProtocolDate, ref m_sProtocolDate);
        }

        public void SetCreateDate(string aCreateDate)
        {
            m_sCreateDate = aCreateDate;
            m_dtCreateDate = GetDateFromString(aCreateDate);
        }
        public void SetCreateDate(DateTime aCreateDate)
        {
            m_dtCreateDate = aCreateDate;
            SetDateFromDateTime(aCreateDate, ref m_sCreateDate);
        }

        public static Comparison<ProtocolItem> DescriptionComparison = delegate(ProtocolItem x, ProtocolItem y) {
            // Ignores case and uses the current culture's rules.
            return string.Compare(x.Description, y.Description, true);
        };

        public static Comparison<ProtocolItem> ProtocolDateComparison_DESC = delegate(ProtocolItem x, ProtocolItem y) {
            // x and y are swapped, so later protocol dates sort first.
            return DateTime.Compare(y.m_dtProtocolDate, x.m_dtProtocolDate);
        };


    }
}
