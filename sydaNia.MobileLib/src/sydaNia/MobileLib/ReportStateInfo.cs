using System;
using System.Collections.Generic;

namespace sydaNia.MobileLib
{
    /// <summary>
    /// This class is not part of the collection but holds information about the ReportItem which is going to be created.
    /// The IsNewReport Property provides information about if the current item will be 
    /// newly created (true) or replaces the current object.    
    /// </summary>
    public class ReportStateInfo
    {
        #region Member-Variablen

        /// <summary>
        /// Holds the enum's zero value when the parameterless constructor is used.
        /// </summary>
        private ReportItemTypes m_reportItemType;

        #endregion

        //============================================================

        #region Properties

        /// <summary>
        /// Provides ReportItemType detail to distinguish between e.g. List, DetailsReport Reports.
        /// </summary>
        public ReportItemTypes ReportItemType
        {
            get { return m_reportItemType; }
            set { m_reportItemType = value; }
        }

        /// <summary>
        /// Tells if the new Report will be newly created(true) or was instantiated from a collection(false).
        /// </summary>
        public bool IsNewReport
        {
            // False after the parameterless constructor, so the item is treated as taken from a
            // collection.
            get;
            set;
        }

        #endregion

        //============================================================

        #region Constructor

        /// <summary>
        /// Creates a new ReportStateInfo Object with default values.
        /// </summary>
        public ReportStateInfo() { }

        /// <summary>
        /// Creates a new ReportStateInfo Object with the specified values.
        /// </summary>
        public ReportStateInfo(ReportItemTypes aReportItemType, bool aIsNewReport)
        {
            m_reportItemType = aReportItemType;
            IsNewReport = aIsNewReport;
        }

        #endregion

        //============================================================

    }
}
