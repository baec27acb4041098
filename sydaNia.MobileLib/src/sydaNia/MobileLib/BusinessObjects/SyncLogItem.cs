/*
 * Represents one entry of the sync log: a sync counter, an optional desktop counter, a state, a
 * change bit field and three dates for package, send and receive. Each date is kept twice, as a
 * DateTime and as a string. The internal string setters parse through BaseItem.GetDateFromString;
 * the public DateTime setters format through BaseItem.SetDateFromDateTime. The static
 * SyncCounterComparison sorts entries by both counters.
 */
using System;

namespace sydaNia.MobileLib.BusinessObjects
{
    public class SyncLogItem : BaseItem
    {
        #region members
        private DateTime m_dtPackageDate;
        private string m_sPackageDate;
        private DateTime m_dtSendDate;
        private string m_sSendDate;
        private DateTime m_dtReceiveDate;
        private string m_sReceiveDate;
        #endregion

        #region construction
        public SyncLogItem(string id)
            :
            this(id, null)
        {
        }

        public SyncLogItem(string id, object tag)
            :
            base(id, tag)
        {
            // Every constructor path ends here, so each item starts with its own
            // SyncLogChangeBitField.
            ChangeState = new SyncLogChangeBitField();
        }

        /// <summary>
        /// Chains to the id/tag constructor with null for both and sets IsDummy to true. The
        /// argument's value is not read.
        /// </summary>
        public SyncLogItem(bool isdummy)
            :
            this(null, null)
        {
            IsDummy = true;
        }
        #endregion

        #region "properties"
        public bool IsDummy { get; set; }

        public int SyncCounter{get;set;}

        public int DesktopCounter{get;set;}

        public bool DesktopInitiated{get;set;}

        /// <summary>
        /// For example, SyncCounter 12 and DesktopCounter 3 give "12 D3" when DesktopInitiated is
        /// set. Otherwise the result is just "12".
        /// </summary>
        public string SyncCounterCombined
        {
            get
            {
                if (DesktopInitiated)
                {
                    return SyncCounter+" D" + DesktopCounter;
                }
                return SyncCounter.ToString();
            }
        }

        public SyncLogStates SyncLogState { get; set; }

        public SyncLogChangeBitField ChangeState { get; set; }


        public bool MediaIncluded { get; set; }


        public DateTime PackageDate
        {
            get
            {
                return m_dtPackageDate;
            }
        }

        public string PackageDateString
        {
            get
            {
                return m_sPackageDate;
            }
        }

        public DateTime SendDate
        {
            get
            {
                return m_dtSendDate;
            }
        }

        public string SendDateString
        {
            get
            {
                return m_sSendDate;
            }
        }

        public DateTime ReceiveDate
        {
            get
            {
                return m_dtReceiveDate;
            }
        }

        public string ReceiveDateString
        {
            get
            {
                return m_sReceiveDate;
            }
        }
        #endregion
        #region "methods"
        /// <summary>
        /// Besides setting the state, this stamps the item as modified at the current time.
        /// </summary>
        public void UpdateSyncLogState(SyncLogStates aSyncLogState)
        {
            SyncLogState = aSyncLogState;
            Modified(DateTime.Now);
        }

        /// <summary>
        /// Keeps the raw string as given and stores its parsed DateTime alongside.
        /// </summary>
        internal void SetPackageDate(string aDate)
        {
            m_sPackageDate = aDate;
            m_dtPackageDate = BaseItem.GetDateFromString(aDate);
        }

        /// <summary>
        /// Stores the DateTime and rebuilds the string form from it, so both fields stay in step.
        /// </summary>
        public void SetPackageDate(DateTime aDate)
        {
            m_dtPackageDate = aDate;
            BaseItem.SetDateFromDateTime(aDate, ref m_sPackageDate);
        }

        internal void SetSendDate(string aDate)
        {
            m_sSendDate = aDate;
            m_dtSendDate = BaseItem.GetDateFromString(aDate);
        }

        public void SetSendDate(DateTime aDate)
        {
            m_dtSendDate = aDate;
            BaseItem.SetDateFromDateTime(aDate, ref m_sSendDate);
        }

        internal void SetReceiveDate(string aDate)
        {
            m_sReceiveDate = aDate;
            m_dtReceiveDate = BaseItem.GetDateFromString(aDate);
        }

        public void SetReceiveDate(DateTime aDate)
        {
            m_dtReceiveDate = aDate;
            BaseItem.SetDateFromDateTime(aDate, ref m_sReceiveDate);
        }
        #endregion
        /// <summary>
        /// Orders entries by SyncCounter, then by DesktopCounter. For example, (5, D2) sorts before
        /// (5, D7), which sorts before (6, D0). The result is a difference, so only its sign
        /// counts.
        /// </summary>
        public static Comparison<SyncLogItem> SyncCounterComparison = 
        delegate(SyncLogItem x, SyncLogItem y)
            {
                int result = x.SyncCounter - y.SyncCounter;
                if (result!=0)
                {
                    return result;
                }
                return x.DesktopCounter - y.DesktopCounter;
            }
            ;
    }
}
