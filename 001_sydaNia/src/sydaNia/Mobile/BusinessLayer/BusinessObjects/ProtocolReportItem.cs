using System;

namespace sydaNia.Mobile.BusinessLayer.BusinessObjects
{
    #region Project variable definitions
	/// <summary>
	/// Dates are stored as strings and parsed on every read, so a value set as text keeps its exact
	/// form until read.
	/// </summary>
	public class ProtocolReportItem : BaseItem
	{
		private string m_Report_ID = null;
		private string m_Project_ID = null;
		private string m_Protocol_ID = null;
		private string m_Place_ID = null;
		private string m_Catalog_ID = null;
		private string m_Catalog_Type = null;
		private string m_Address_ID = null;
		private string m_ContactName = null;
		private string m_Date_ToDoFrom = null;
		private string m_Date_ToDo = null;
		private string m_Date_Done = null;
		private string m_ObjType = null;
		private string m_State = null;
		private string m_ReportPriority = null;
		private string m_CreateDate = null;
	#endregion
		// Standard Constructor with the ID Property which is derived from the BaseItem parent class.
		public ProtocolReportItem(string id) : base(id) { }
		public ProtocolReportItem(string id, object tag) : base(id, tag) { }
	#region Public Properties
		public string Report_ID
		{
			set { m_Report_ID = value; }
			get { return m_Report_ID; }
		}

		public string Project_ID
		{
			set { m_Project_ID = value; }
			get { return m_Project_ID; }
		}

		public string Protocol_ID
		{
			set { m_Protocol_ID = value; }
			get { return m_Protocol_ID; }
		}

		public string Place_ID
		{
			set { m_Place_ID = value; }
			get { return m_Place_ID; }
		}

		public string Catalog_ID
		{
			set { m_Catalog_ID = value; }
			get { return m_Catalog_ID; }
		}

		public string Catalog_Type
		{
			set { m_Catalog_Type = value; }
			get { return m_Catalog_Type; }
		}

		public string Address_ID
		{
			set { m_Address_ID = value; }
			get { return m_Address_ID; }
		}

		public string ContactName
		{
			set { m_ContactName = value; }
			get { return m_ContactName; }
		}

		/// <summary>
		/// Read-only; set through SetDate_ToDoFrom with either a string or a DateTime.
		/// </summary>
		public DateTime Date_ToDoFrom
		{
			get 
			{
                try
                {

			        // A null string or one DateTime.Parse rejects both yield DateTime.MinValue, so
			        // callers cannot tell "unset" from "unreadable".
			        return (m_Date_ToDoFrom == null) ? DateTime.MinValue : DateTime.Parse(m_Date_ToDoFrom); 
		        }
                catch
                {

                    return DateTime.MinValue; 
                } 
            }
		}

		public DateTime Date_ToDo
		{
			get 
			{ 
                try
                {

			        return (m_Date_ToDo == null) ? DateTime.MinValue : DateTime.Parse(m_Date_ToDo); 
		        }
                catch
                {

                    return DateTime.MinValue; 
                } 
            }
		}

		public DateTime Date_Done
		{
			get 
			{ 
                try
                {

			        return (m_Date_Done == null) ? DateTime.MinValue : DateTime.Parse(m_Date_Done); 
		        }
                catch
                {

                    return DateTime.MinValue; 
                } 
            }
		}

		public string ObjType
		{
			set { m_ObjType = value; }
			get { return m_ObjType; }
		}

		public string State
		{
			set { m_State = value; }
			get { return m_State; }
		}

		public string ReportPriority
		{
			set { m_ReportPriority = value; }
			get { return m_ReportPriority; }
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
	#endregion
	#region setters
		/// <summary>
		/// Stored as given without checking; an unparsable string only shows up as MinValue on
		/// read.
		/// </summary>
		public void SetDate_ToDoFrom(string aDate)		         { m_Date_ToDoFrom = aDate; }
		/// <summary>
		/// "s" is the sortable pattern, e.g. 2020-03-05T14:07:00, which DateTime.Parse reads back;
		/// fractional seconds and time zone are dropped.
		/// </summary>
		public void SetDate_ToDoFrom(DateTime aDate)		     { m_Date_ToDoFrom = aDate.ToString("s"); }
		public void SetDate_ToDo(string aDate)		            { m_Date_ToDo = aDate; }
		public void SetDate_ToDo(DateTime aDate)		        { m_Date_ToDo = aDate.ToString("s"); }
		public void SetDate_Done(string aDate)		            { m_Date_Done = aDate; }
		public void SetDate_Done(DateTime aDate)    		    { m_Date_Done = aDate.ToString("s"); }
		public void SetCreateDate(string aCreateDate)		    { m_CreateDate = aCreateDate; }
		public void SetCreateDate(DateTime aCreateDate)		    { m_CreateDate = aCreateDate.ToString("s"); }
	#endregion
	}
}
