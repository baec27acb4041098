/*
 * Stores the user-defined fields of an owner record in four groups of ten slots each: text,
 * number, date and time, all kept as strings. Accessors take one-based indexes, ignore
 * out-of-range indexes on set, and return null or DateTime.MinValue for them on get. Numbers are
 * stored with a decimal point and returned with a decimal comma. Dates and times are converted
 * through BaseItem helpers.
 */
using System;

namespace sydaNia.MobileLib.BusinessObjects
{
    public class UserFieldsItem : BaseItem
    {
        public string OwnerTable;
        public string Owner_ID;
        public string Project_ID;
        /// <summary>
        /// Raw creation date string, set either as given or from a DateTime through BaseItem.
        /// </summary>
        private string m_sCreateDate;

        // UFValue-Types
        public string[] udf_Text = new string[10];
        public string[] udf_Number = new string[10];
        public string[] udf_Date = new string[10];
        public string[] udf_Time = new string[10];

        public UserFieldsItem(string id)
            : base(id)
        {
        }

        public UserFieldsItem(string id, object tag)
            : base(id, tag)
        {
        }

        public DateTime CreateDate
        {
            get
            {
                return BaseItem.GetDateFromString(m_sCreateDate);
            }
        }

        public string CreateDateString
        {
            get
            {
                return m_sCreateDate;
            }
        }

        /// <summary>
        /// Stores the string unchanged, unlike the DateTime overload, which converts through
        /// BaseItem; it is internal, so only this assembly can set a raw value.
        /// </summary>
        internal void SetCreateDate(string aCreateDate)
        {
            this.m_sCreateDate = aCreateDate;
        }

        public void SetCreateDate(DateTime aCreateDate)
        {
            BaseItem.SetDateFromDateTime(aCreateDate, ref this.m_sCreateDate);
        }

        /// <summary>
        /// Indexes are one-based: 1 reads udf_Text[0] and 10 reads udf_Text[9]. Zero, negative
        /// values and values above the array length return null.
        /// </summary>
        public string GetTextField(int aTypeIndex)
        {
            if (aTypeIndex > 0 && aTypeIndex <= this.udf_Text.Length)
                return this.udf_Text[aTypeIndex - 1];

            return null;
        }

        public void SetTextField(int aTypeIndex, string aText)
        {
            if (aTypeIndex > 0 && aTypeIndex <= this.udf_Text.Length)
                this.udf_Text[aTypeIndex - 1] = aText;
        }

        /// <summary>
        /// Example: a stored "3.5" is returned as "3,5"; null and empty strings are returned
        /// unchanged.
        /// </summary>
        public string GetNumberField(int aTypeIndex)
        {
            if (aTypeIndex > 0 && aTypeIndex <= this.udf_Number.Length)
                return String.IsNullOrEmpty(this.udf_Number[aTypeIndex - 1]) ?this.udf_Number[aTypeIndex - 1] : this.udf_Number[aTypeIndex - 1].Replace('.', ',');
            
            return null;
        }

        /// <summary>
        /// Commas become points before the value is stored, so "3,5" is kept as "3.5". Only the
        /// separator is changed; the text is not checked to be a number.
        /// </summary>
        public void SetNumberField(int aTypeIndex, string aNumberString)
        {
            if (aTypeIndex > 0 && aTypeIndex <= this.udf_Number.Length)
            {
                if (!String.IsNullOrEmpty(aNumberString))
                {
                    aNumberString = aNumberString.Replace(',', '.');
                }

                this.udf_Number[aTypeIndex - 1] = aNumberString;
            }
        }

        /// <summary>
        /// An in-range slot is parsed by BaseItem.GetDateFromString.
        /// </summary>
        public DateTime GetDateField(int aTypeIndex)
        {
            if (aTypeIndex > 0 && aTypeIndex <= this.udf_Date.Length)
                return BaseItem.GetDateFromString(this.udf_Date[aTypeIndex - 1]);

            return DateTime.MinValue;
        }

        /// <summary>
        /// Writes the converted date by ref straight into the array slot.
        /// </summary>
        public void SetDateField(int aTypeIndex, DateTime aDate)
        {
            if (aTypeIndex > 0 && aTypeIndex <= this.udf_Date.Length)
                BaseItem.SetDateFromDateTime(aDate, ref this.udf_Date[aTypeIndex - 1]);
        }

        public DateTime GetTimeField(int aTypeIndex)
        {
            if (aTypeIndex > 0 && aTypeIndex <= this.udf_Time.Length)
                return BaseItem.GetTimeFromString(this.udf_Time[aTypeIndex - 1]);

            return DateTime.MinValue;
        }

        /// <summary>
        /// Same one-based range check as the date setter; it converts through BaseItem's time
        /// helper instead.
        /// </summary>
        public void SetTimeField(int aTypeIndex, DateTime aDate)
        {
            if (aTypeIndex > 0 && aTypeIndex <= this.udf_Time.Length)
                BaseItem.SetTimeFromDateTime(aDate, ref this.udf_Time[aTypeIndex - 1]);
        }
    }
}
