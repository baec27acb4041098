/*
 * Stores a schedule entry: its date, main type and detail type, reason and description, up to two
 * detail IDs and a detail text, condition IDs for an address, a place and a system, and two flags.
 * The properties only store and return their fields. DateAndTypeComparison orders entries for
 * List.Sort by date first, then by type, then by text, row position or ID.
 */
using System;
using System.Diagnostics;
using sydaNia.MobileLib.Data;


namespace sydaNia.MobileLib.BusinessObjects
{
    /// <summary>
    /// Termin BusinessObject
    /// </summary>
    public class ScheduleItem : BaseItem
    {
        #region private properties

        #region data 

        /// <summary>
        /// Used only as the final tiebreak between Process entries of the same date and Reason.
        /// </summary>
        int m_GlobalRowPos;
        ScheduleItemTypes m_ScheduleItemType;
        ScheduleItemDetailTypes m_ScheduleItemDetailType;
        DateTime m_Date;
        string m_Reason;
        string m_Description;

        string m_Detail_ID;
        string m_Detail_ID_2;
        string m_DetailText;

        /// <summary>
        /// The condition IDs and ConditionsComplied are only stored here. Nothing in this class
        /// evaluates them.
        /// </summary>
        string m_ConditionAddressID;
        string m_ConditionPlaceID;
        string m_ConditionSystemID;

        bool m_ConditionsComplied;
        bool m_Checked;
        #endregion data




        #endregion private properties


        #region public properties

            #region data

            public int GlobalRowPos
            {
                get { return m_GlobalRowPos; }
                set { m_GlobalRowPos = value; }
            }


            public ScheduleItemTypes ScheduleItemType
            {
                get { return m_ScheduleItemType; }
                set { m_ScheduleItemType = value; }
            }



            public ScheduleItemDetailTypes ScheduleItemDetailType                
            {
                get { return m_ScheduleItemDetailType; }
                set { m_ScheduleItemDetailType = value; }
            }



            public DateTime Date
            {
                get { return m_Date; }
                set { m_Date = value; }
            }

            public string Reason
            {
                get { return m_Reason; }
                set { m_Reason = value; }
            }
           


            public string Detail_ID
            {
                get { return m_Detail_ID; }
                set { m_Detail_ID = value; }
            }

            public string Detail_ID_2
            {
                get { return m_Detail_ID_2; }
                set { m_Detail_ID_2 = value; }
            }
            
            public string DetailText
            {
                get { return m_DetailText; }
                set { m_DetailText = value; }
            }


            public string Description
            {
                get { return m_Description; }
                set { m_Description = value; }
            }


            public string ConditionPlaceID
            {
                get { return m_ConditionPlaceID; }
                set { m_ConditionPlaceID = value; }
            }

            public string ConditionSystemID
            {
                get { return m_ConditionSystemID; }
                set { m_ConditionSystemID = value; }
            }



            public string ConditionAddressID
            {
                get { return m_ConditionAddressID; }
                set { m_ConditionAddressID = value; }
            }

            public bool ConditionsComplied
            {
                get { return m_ConditionsComplied; }
                set { m_ConditionsComplied = value; }
            }

            public bool Checked
            {
                get { return m_Checked; }
                set { m_Checked = value; }
            }

           




            #endregion data

        #region helpers


            /// <summary>
            /// Comparator vom Typ ScheduleItem zum Sortieren nach Datum, Typ, RowPos
            /// </summary>
            public static Comparison<ScheduleItem> DateAndTypeComparison = delegate(ScheduleItem x, ScheduleItem y)
            {
                // The full DateTime, including the time, sorts entries in ascending order before
                // any other key is used.
                int ret;

                if ((ret = DateTime.Compare(x.m_Date, y.m_Date)) == 0)
                {
                    // same date
                    if (x.m_ScheduleItemType == y.m_ScheduleItemType)
                    {

                        // wenn Termin dann Reason vergleichen
                        if (x.m_ScheduleItemType == ScheduleItemTypes.Process)
                        {
                            // Reason is compared ignoring case, then GlobalRowPos in ascending
                            // order. For example, with equal dates and Reasons "a" and "A" on rows
                            // 3 and 5, the result is -1.
                            if ((ret = string.Compare(x.m_Reason, y.m_Reason, true)) == 0)
                            {
                                ret = x.m_GlobalRowPos < y.m_GlobalRowPos ? -1 : x.m_GlobalRowPos > y.m_GlobalRowPos ? 1 : 0;
                            }
                        }
                        else
                        {
                            // Other entries of the same type compare by Description, then by ID,
                            // both ignoring case, so only equal IDs give 0.
                            if ((ret = string.Compare(x.m_Description, y.m_Description, true)) == 0)
                            {
                                ret = string.Compare(x.ID, y.ID, true);
                            }
                        }
                    }
                    else
                    {
                        // With equal dates and different types, a Member entry comes first. For
                        // example, x Member and y Process gives -1.
                        if (x.m_ScheduleItemType == ScheduleItemTypes.Member)
                        {
                            ret = -1;
                        }
                        else if (y.m_ScheduleItemType == ScheduleItemTypes.Member)
                        {
                            ret = 1;
                        }
                        else if (x.m_ScheduleItemType == ScheduleItemTypes.Process)
                        {
                            // A Process entry sorts after any other type except Member, which has
                            // already been handled above.
                            ret = 1;
                        }
                        else
                        {
                            ret = -1;
                        }
                    }
                    
                }

                return ret;
            };






            #endregion helpers


        #endregion properties


        #region init /forced overrides

               

            /// <summary>
            /// Both constructors pass straight to BaseItem, so Date stays DateTime.MinValue and
            /// GlobalRowPos stays 0 until they are set.
            /// </summary>
            public ScheduleItem(string id)
                : base(id)
            {
            }

            public ScheduleItem(string id, System.Object tag)
                : base(id, tag)
            {
            }

        #endregion init /forced overrides


    }

}
