/*
 * Holds one media entry of a project with its owner, file and text, and keeps its dates as strings
 * and, for the media date, also as a parsed DateTime. Date setters come in pairs: the internal
 * overloads take stored text, and the public DateTime overloads format through the base class
 * helpers. SetMediaText builds header lines from Subject and the media and done dates, then
 * appends the given text. It stores the result with line breaks escaped as a literal backslash-n,
 * so it fits on one line; MediaText undoes that escape on read.
 */
using System;

namespace sydaNia.MobileLib.BusinessObjects
{
    public class ProjectMediaItem : BaseItem
    {

        #region Data members
        
        public string           Project_ID;
        public string           Protocol_ID;
        public string           Filename;
        public MediaFileTypes   Filetype;
        public string           Owner_ID;
        public string           OwnerType;
        public string           Subject;
        public string           MediaTextFile;

        private System.DateTime m_dtMediaDate;
        private string          m_sMediaDate;
        private string          m_sMediaDate_Done;  // mediabearbeitung erledigt
        private string          m_sCreateDate;
        

        #endregion Data members


        #region Public Methods / Properties

        public ProjectMediaItem(string id) : base(id) { }
        public ProjectMediaItem(string id, object tag) : base(id, tag) { }

        public string MediaText
        {
            get 
            {
                // Turns the stored escaped form back into real newlines and trims it; null or
                // empty values come back unchanged.
                return TrimAndReplaceFormatChars(MediaTextFile);
            }
            set
            {
                // Subject and the dates are read at this moment, so they must be set before the
                // text is assigned if the header is to include them.
                SetMediaText(value);
            }
        }

        public System.DateTime MediaDate
        {
            get { return m_dtMediaDate; }
        }
        public string MediaDateString
        {
            get { return m_sMediaDate; }
        }

        public string MediaDate_DoneString
        {
            get { return m_sMediaDate_Done; }
        }
        public Boolean MediaDone
        {
            // True as soon as the done-date string is non-empty, whatever its content.
            get { return !String.IsNullOrEmpty(m_sMediaDate_Done); }
        }
        
        public System.DateTime CreateDate
        {
            // Only the string is kept for the creation date, so every read parses it again.
            get { return GetDateFromString(m_sCreateDate); }

        }
        public string CreateDateString
        {
            get { return m_sCreateDate; }
        }

        internal void SetMediaDate(string aMediaDate)
        {
            // The string is stored as given next to its parsed value, so MediaDateString keeps the
            // original text.
            m_dtMediaDate = GetDateFromString(aMediaDate);
            m_sMediaDate = aMediaDate;
        }
        public void SetMediaDate(System.DateTime aMediaDate)
        {
            m_dtMediaDate = aMediaDate;
            SetDateFromDateTime(aMediaDate, ref m_sMediaDate);
        }
        internal void SetMediaDate_Done(string aMediaDate_Done)
        {
            m_sMediaDate_Done = aMediaDate_Done;
        }
        public void SetMediaDate_Done(System.DateTime aMediaDate_Done)
        {
            // DateTime.MinValue stands for 'not done': it clears the string, which turns MediaDone
            // false.
            if (aMediaDate_Done == System.DateTime.MinValue)
            {
                m_sMediaDate_Done = null;
            }
            else
            {
                SetDateFromDateTime(aMediaDate_Done, ref m_sMediaDate_Done);
            }
        }
        internal void SetCreateDate(string aCreateDate)
        {
            m_sCreateDate = aCreateDate;
        }
        public void SetCreateDate(System.DateTime aCreateDate)
        {
            SetDateFromDateTime(aCreateDate, ref m_sCreateDate);
        }

        public static Comparison<ProjectMediaItem> CreateDateComparison_DESC = new Comparison<ProjectMediaItem>(
            delegate(ProjectMediaItem x, ProjectMediaItem y)
            {

                // The swapped arguments (y before x) give descending order; the comparison is on
                // the stored strings, not on parsed dates.
                return String.Compare(y.m_sCreateDate, x.m_sCreateDate);
            }
        );


        public void SetMediaText(string aString)
        {
            // Starts as null; += on a null string acts as on an empty one, so whichever header
            // line comes first starts the text.
            String sMediaDate = null;
            if (!String.IsNullOrEmpty(Subject))
            {
                sMediaDate = String.Format("Betreff: {0}\n", Subject);
            }
            if (m_dtMediaDate != System.DateTime.MinValue)
            {
                sMediaDate += String.Format("Vorlage: {0}\n", Utility.GetShortDateAndTimeStringWithDay(m_dtMediaDate, " "));
            }
            if (!String.IsNullOrEmpty(m_sMediaDate_Done))
            {
                System.DateTime dt_Done = GetDateFromString(m_sMediaDate_Done);
                sMediaDate += String.Format("Erledigt: {0}\n", Utility.GetShortDateAndTimeStringWithDay(dt_Done, " "));
            }
            if (!String.IsNullOrEmpty(aString))
            {
                sMediaDate += aString;
            }
            if (!String.IsNullOrEmpty(sMediaDate))
            {
                // Example: Subject 'A' and text 'x\r\ny' give 'Betreff: A\nx\r\ny'. Trimming and
                // normalising make that 'Betreff: A\nx\ny', which is stored with literal
                // backslash-n pairs in place of the newlines.
                MediaTextFile = sMediaDate.Trim().Replace("\r\n", "\n").Replace("\n", "\\n");
            }
            else
            {
                // When there is nothing to show at all, null is stored rather than an empty
                // string.
                MediaTextFile = null;
            }
        }


        #endregion Public Methods / Properties


        #region Private Methods / Properties

        #region Helper functions

        private string TrimAndReplaceFormatChars(string aString)
        {
            if (!String.IsNullOrEmpty(aString))
            {
                aString = aString.Trim().Replace("\\n", "\n");
            }
            return aString;
        }

        #endregion Helper functions


        #endregion Private Methods / Properties


    }

}
