/*
 * Base class for business items that hold an ID, an optional Tag, a modify date stored as a
 * string, and a dirty state. New, Modified and Delete each stamp the modify date and set the
 * matching state. IsDirty is true for every state except Unchanged. Static helpers convert between
 * DateTime and the stored string forms: dates use the sortable "s" format, times use HH:mm, and
 * anything that fails to parse becomes DateTime.MinValue. Two more helpers do case-insensitive
 * text search.
 */
using System;
using System.Collections.Generic;

namespace sydaNia.MobileLib.BusinessObjects
{
    public abstract class BaseItem
    {
        private string m_ID;
        public object Tag;
        private string m_modifyDate;

        public DirtyStates DirtyState;

        protected BaseItem(string id)
        {
            m_ID = id;
            // A fresh item starts as New, so it counts as dirty until something sets DirtyState to
            // Unchanged.
            DirtyState = DirtyStates.New;
        }

        protected BaseItem(string id, object tag)
            : this(id)
        {
            Tag = tag;
        }

        /// <summary>
        /// Copies only ID and Tag, so the copy has no modify date and is New again.
        /// </summary>
        protected BaseItem(BaseItem item) : this(item.ID, item.Tag) { }


        public string ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public DateTime ModifyDate
        {
            // The stored string is parsed on every read; a null or unparsable value gives
            // DateTime.MinValue.
            get { return GetDateFromString(m_modifyDate); }
        }

        public string ModifyDateString
        {
            get { return m_modifyDate; }
        }

        public bool IsDirty { get { return DirtyState != DirtyStates.Unchanged; } }

        public void Modified(DateTime aModifyDate)
        {
            SetModifyDate(aModifyDate);
            DirtyState = DirtyStates.Modified;
        }

        public void New(DateTime aModifyDate)
        {
            SetModifyDate(aModifyDate);
            DirtyState = DirtyStates.New;
        }

        public void Delete(DateTime aModifyDate)
        {
            SetModifyDate(aModifyDate);
            DirtyState = DirtyStates.Delete;
        }

        /// <summary>
        /// Stores the raw string unchecked; ModifyDate parses it leniently later.
        /// </summary>
        internal void SetModifyDate(string aModifyDate)
        {
            m_modifyDate = aModifyDate;
        }

        public void SetModifyDate(DateTime aModifyDate)
        {
            SetDateFromDateTime(aModifyDate, ref m_modifyDate);
        }

        public static bool IsValid(BaseItem item)
        {
            // An item is valid only when it exists and its ID is not null.
            return item != null && item.m_ID != null;
        }

        public static DateTime GetDateFromString(string aSDate)
        {
            try
            {
                if (string.IsNullOrEmpty(aSDate))
                    return DateTime.MinValue;

                // A 10-character value is read as date only, from the year at positions 0-3, the
                // month at 5-6 and the day at 8-9.
                if (aSDate.Length == 10) // 0000-00-00
                    return new DateTime(int.Parse(aSDate.Substring(0, 4)), int.Parse(aSDate.Substring(5, 2)), int.Parse(aSDate.Substring(8, 2)));

                // Any other length is read at fixed positions up to index 18, which matches the
                // "s" format written by SetDateFromDateTime. Shorter strings throw and end in
                // DateTime.MinValue.
                return new DateTime(int.Parse(aSDate.Substring(0, 4)), int.Parse(aSDate.Substring(5, 2)), int.Parse(aSDate.Substring(8, 2)),
                                    int.Parse(aSDate.Substring(11, 2)), int.Parse(aSDate.Substring(14, 2)), int.Parse(aSDate.Substring(17, 2))); ;
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        public static void SetDateFromDateTime(DateTime aDate, ref string aVar)
        {
            // MinValue is stored as null, and GetDateFromString turns null back into MinValue, so
            // the round trip holds.
            if (aDate == DateTime.MinValue)
            {
                aVar = null;
                return;
            }
            aVar = aDate.ToString("s");//YYYY-MM-DDTHH:MM:SS
        }

        public static DateTime GetTimeFromString(string aSTime)
        {
            try
            {
                if (string.IsNullOrEmpty(aSTime))
                    return DateTime.MinValue;

                if (aSTime.Length == 5) // 00:00
                {
                    // "HH:mm" becomes that time on DateTime.MinValue's day, so "09:30" gives hour
                    // 9 and minute 30.
                    return new DateTime(1,1,1, int.Parse(aSTime.Substring(0, 2)), int.Parse(aSTime.Substring(3, 2)), 0);
                }
                // Other lengths fall back to DateTime.Parse under the current culture.
                return DateTime.Parse(aSTime);
            }
            catch
            {
                return DateTime.MinValue;
            }
        }

        public static void SetTimeFromDateTime(DateTime aDate, ref string aVar)
        {
            // Midnight is treated as "no time" and stored as null, the same as MinValue.
            if (aDate == DateTime.MinValue || (aDate.Hour == 0 && aDate.Minute == 0))
            {
                aVar = null;
                return;
            }
            // A 24-hour value such as 14:05 is written as "14:05", the 5-character form that
            // GetTimeFromString reads back.
            aVar = string.Format("{0:HH}:{0:mm}", aDate);
        }

        public static bool ContainsText(string aText, string aSearchText)
        {
            if(string.IsNullOrEmpty(aText))
                return false;

            return aText.IndexOf(aSearchText, StringComparison.CurrentCultureIgnoreCase) > -1;
        }

        public static bool ContainsText(List<string> aList, string aSearchText)
        {
            if (aList != null)
            {
                try
                {
                    // Any exception during the scan, for example from a null entry, makes the
                    // whole call return false.
                    return aList.Exists(delegate(string aText) { return aText.IndexOf(aSearchText, StringComparison.CurrentCultureIgnoreCase) > -1; });
                }
                catch
                {
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            // The hash depends only on the ID, so the ID must not be null when this is called.
            return m_ID.GetHashCode();
        }
    }
}
