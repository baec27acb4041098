/*
 * Describes a media file attached to a project or protocol, identified by IDs, a file name, a file
 * type, an owner and a subject. Its two dates are kept as strings and parsed only when read. The
 * MediaDate and CreateDate getters return DateTime.MinValue when the string is null or cannot be
 * parsed, so a bad value never throws at read time. Each date has two setters: one stores a raw
 * string unchecked, and one formats a DateTime with the "s" pattern.
 */
using System;
using sydaNia.Mobile.API;

namespace sydaNia.Mobile.BusinessLayer.BusinessObjects
{
    public class ProjectMediaItem  : BaseItem
	{
        private string m_Project_ID;
        private string m_Protocol_ID;
	    private string m_Filename;
        private MediaFileTypes m_Filetype;
        private string m_Owner_ID;
        private string m_OwnerType;
		private string m_Subject;
		/// <summary>
		/// Raw date text. It is set only through the SetMediaDate and SetCreateDate overloads and
		/// parsed on every read.
		/// </summary>
		private string m_MediaDate;
	    private string m_CreateDate;
        

        public ProjectMediaItem(string id) : base(id) { }
        public ProjectMediaItem(string id, object tag) : base(id, tag) { }
		

		public string Project_ID { get { return m_Project_ID; } set { m_Project_ID = value; } }
        public string Protocol_ID { get { return m_Protocol_ID; } set { m_Protocol_ID = value; } }
		public string FileName { get { return m_Filename; } set { m_Filename = value; } }
        public MediaFileTypes FileType { get { return m_Filetype; } set { m_Filetype = value; } }
		public string Owner_ID { get { return m_Owner_ID; } set { m_Owner_ID = value; } }
        public string OwnerType { get { return m_OwnerType; } set { m_OwnerType = value; } }
		public string Subject { get { return m_Subject; } set { m_Subject = value; } }
        public DateTime MediaDate  
		{
			get 
            { 
                try 
                {
                    // DateTime.Parse uses the current culture. Any parse failure is caught below
                    // and mapped to MinValue, just like a null string.
                    return m_MediaDate == null ? DateTime.MinValue : DateTime.Parse(m_MediaDate); 
                } 
                catch  
                {
                    return DateTime.MinValue;
                }
            }
		}
        public DateTime CreateDate  
		{
			get 
            { 
                try 
                {
                    return m_CreateDate == null ? DateTime.MinValue : DateTime.Parse(m_CreateDate); 
                } 
                catch  
                {
                    return DateTime.MinValue;
                }
            }
		}

        /// <summary>
        /// The string is stored without validation, so bad text shows up only later as MinValue
        /// from the getter.
        /// </summary>
        public void SetMediaDate(string aMediaDate)
        {
            m_MediaDate = aMediaDate; 
        }

        public void SetMediaDate(DateTime aMediaDate)
        {
            // The "s" sortable pattern is culture-independent and round-trips through
            // DateTime.Parse. It drops fractional seconds and the DateTimeKind.
            m_MediaDate = aMediaDate.ToString("s"); 
        }

        public void SetCreateDate(string aCreateDate)
        {
            m_CreateDate = aCreateDate;
        }

        public void SetCreateDate(DateTime aCreateDate)
        {
            m_CreateDate = aCreateDate.ToString("s"); 
        }

    }
}
