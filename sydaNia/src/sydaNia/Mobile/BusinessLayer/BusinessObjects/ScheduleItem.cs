using System;

using sydaNia.Mobile.API;

namespace sydaNia.Mobile.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Schedule Item.
    /// </summary>
    public class ScheduleItem : BaseItem
    {
        /// <summary>
        /// Last tie-breaker between Process entries that have the same Reason.
        /// </summary>
        private int m_GlobalRowPos;
        /// <summary>
        /// Globale Zeilen-Position.
        /// </summary>
        public int GlobalRowPos
        {
            get { return m_GlobalRowPos; }
            set { m_GlobalRowPos = value; }
        }

        private ScheduleItemTypes m_ScheduleItemType;
        /// <summary>
        /// Typ des Schedule Items.
        /// </summary>
        public ScheduleItemTypes ScheduleItemType
        {
            get { return m_ScheduleItemType; }
            set { m_ScheduleItemType = value; }
        }

        private ScheduleItemDetailTypes m_ScheduleItemDetailType;
        /// <summary>
        /// Detail-Typ des Schedule Items.
        /// </summary>
        public ScheduleItemDetailTypes ScheduleItemDetailType
        {
            get { return m_ScheduleItemDetailType; }
            set { m_ScheduleItemDetailType = value; }
        }


        private DateTime m_Date;
        /// <summary>
        /// Datum des Schedule Items.
        /// </summary>
        public DateTime Date
        {
            get { return m_Date; }
            set { m_Date = value; }
        }


        private string m_Reason;
        /// <summary>
        /// Anlass des Schedule Items (Prozess-ID).
        /// </summary>
        public string Reason
        {
            get { return m_Reason; }
            set { m_Reason = value; }
        }

        private string m_Detail_ID;
        /// <summary>
        /// Detail-ID des Schedule Items (Prozess-ID).
        /// </summary>
        public string Detail_ID
        {
            get { return m_Detail_ID; }
            set { m_Detail_ID = value; }
        }

        private string m_DetailText;
        /// <summary>
        /// Detail-Text des Schedule Items.
        /// </summary>
        public string DetailText
        {
            get { return m_DetailText; }
            set { m_DetailText = value; }
        }

        private string m_Description;
        /// <summary>
        /// Beschreibung des Schedule Items.
        /// </summary>
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }


        /// <summary>
        /// Initialisiert eine neue Intanz der ScheduleItem-Klasse mit definierter ID.
        /// </summary>
        /// <param name="id">ID.</param>
        public ScheduleItem(string id)
            :
            base(id)
        { }

        /// <summary>
        /// Initialisiert eine neue Intanz der ScheduleItem-Klasse mit definierter ID und Benutzerdefiniertem Tag.
        /// </summary>
        /// <param name="id">ID.</param>
        /// <param name="tag">Benutzerdefiniertes Tag-Element.</param>
        public ScheduleItem(string id, object tag)
            :
            base(id, tag)
        { }

        /// <summary>
        /// Comparison-Objekt für die Sortierung nach Datum und Typ.
        /// </summary>
        public static Comparison<ScheduleItem> DateAndTypeComparison = delegate(ScheduleItem x, ScheduleItem y)
        {
            // compareResult=0: gleiches Datum
            int compareResult = DateTime.Compare(x.m_Date, y.m_Date);

            // DateTime.Compare includes the time of day, so the type rules below apply only to
            // entries with identical timestamps.
            if (compareResult == 0)
            {// selbes Datum
                // compareResult=-1: ScheduleItem besitzt kürzere Länge (also das Ende)
                // compareResult=+1: ScheduleItem besitzt längere Länge (also den gesamten Rest)
                if (x.m_ScheduleItemType == y.m_ScheduleItemType)
                {// selber ScheduleTyp
                    compareResult = 0;
                    // Entries of the same type compare equal unless they are Process entries.
                    // List.Sort is not stable, so the order among equal entries may change.
                    if (x.m_ScheduleItemType == ScheduleItemTypes.Process)
                    {
                        if ((compareResult = String.Compare(x.m_Reason, y.m_Reason, true)) == 0)
                        {
                            // Process entries are ordered by Reason ignoring case, then by
                            // GlobalRowPos. Using < and > instead of subtraction avoids int
                            // overflow for far-apart positions.
                            compareResult = (x.m_GlobalRowPos < y.m_GlobalRowPos) ? -1 : ((x.m_GlobalRowPos > y.m_GlobalRowPos) ? +1 : 0);
                        }
                    }
                }
                else if (x.m_ScheduleItemType == ScheduleItemTypes.Today)
                {
                    // Today entries come before every other type that has the same timestamp.
                    compareResult = -1;
                }
                else if (y.m_ScheduleItemType == ScheduleItemTypes.Today)
                {
                    compareResult = +1;
                }
                else if (x.m_ScheduleItemType == ScheduleItemTypes.Process)
                {
                    // Process entries sort after every type except Today. For example, Today, Note
                    // and Process with one timestamp sort in that order.
                    compareResult = +1;
                }
                else
                {
                    compareResult = -1;
                }
            }
            return compareResult;
        };
    }
}
