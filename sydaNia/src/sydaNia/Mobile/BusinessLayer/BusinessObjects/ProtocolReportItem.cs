using System;

namespace sydaNia.MobileLib.BusinessObjects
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
		private string m_System_ID = null;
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

		public string System_ID
		{
			set { m_System_ID = value; }
			get { return m_System_ID; }
		}

		public string ReportInfo { get; set; }

		/// <summary>
		/// Device-only: catalog text and parent of Catalog_ID, filled on first use; not stored.
		/// </summary>
		public ExtraCatalogInfo CatalogInfo { get; set; }

		/// <summary>
		/// Device-only: the place path shown for Place_ID, filled on first use; not stored.
		/// </summary>
		public string PlacePath { get; set; }

		/// <summary>
		/// Device-only flag, like ProtocolProcessItem.AlreadyChecked; not stored.
		/// </summary>
		public bool AlreadyChecked { get; set; }

		/// <summary>
		/// Set for a report added on the device in the current protocol.
		/// </summary>
		public bool IsNew { get; set; }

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

		public string Date_ToDoFromString { get { return m_Date_ToDoFrom; } }
		public string Date_ToDoString { get { return m_Date_ToDo; } }
		public string Date_DoneString { get { return m_Date_Done; } }
		public string CreateDateString { get { return m_CreateDate; } }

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
		public void SetDate_ToDoFrom(DateTime aDate)		{ SetDateFromDateTime(aDate, ref m_Date_ToDoFrom); }
		public void SetDate_ToDo(string aDate)		            { m_Date_ToDo = aDate; }
		public void SetDate_ToDo(DateTime aDate)		{ SetDateFromDateTime(aDate, ref m_Date_ToDo); }
		public void SetDate_Done(string aDate)		            { m_Date_Done = aDate; }
		public void SetDate_Done(DateTime aDate)		{ SetDateFromDateTime(aDate, ref m_Date_Done); }
		public void SetCreateDate(string aCreateDate)		    { m_CreateDate = aCreateDate; }
		public void SetCreateDate(DateTime aCreateDate)		{ SetDateFromDateTime(aCreateDate, ref m_CreateDate); }
	#endregion

		/// <summary>
		/// Search in the report number, its info text and the catalog text; aSearchText must not be
		/// null.
		/// </summary>
		public bool ContainsTextWithoutNullCheck(string aSearchText)
		{
			return ContainsText(Report_ID, aSearchText) ||
				ContainsText(ReportInfo, aSearchText) ||
				(CatalogInfo != null && ContainsText(CatalogInfo.Description, aSearchText));
		}

		/// <summary>
		/// Newest creation date first; reports of the same date by descending report number.
		/// </summary>
		public static Comparison<ProtocolReportItem> DateAndReportIDComparison_DESC = delegate(ProtocolReportItem x, ProtocolReportItem y)
		{
			int result = DateTime.Compare(y.CreateDate, x.CreateDate);
			return (result != 0) ? result : string.Compare(y.Report_ID, x.Report_ID);
		};

		/// <summary>
		/// The report's ObjType holds the ReportItemTypes number as text ("1" OK entry, "2" fault,
		/// "3" fault pending OK, "4" fault OK, "5" briefing, "6" briefing pending OK, "7" briefing
		/// OK, "8" checklist); any other value, including null, gives _Unknown.
		/// </summary>
		public static ReportItemTypes ReportItemTypeFromObjType(string aReportObjType)
		{
			int value;
			if (int.TryParse(aReportObjType, out value) && value > 0 && Enum.IsDefined(typeof(ReportItemTypes), value))
				return (ReportItemTypes)value;
			return ReportItemTypes._Unknown;
		}

		/// <summary>
		/// Inverse of ReportItemTypeFromObjType; _Unknown gives null.
		/// </summary>
		public static string ReportObjTypeFromReportItemType(ReportItemTypes aReportItemType)
		{
			return (aReportItemType == ReportItemTypes._Unknown) ? null : ((int)aReportItemType).ToString();
		}

		/// <summary>
		/// Text and parent of the catalog entry (or project process) a report refers to.
		/// </summary>
		public class ExtraCatalogInfo
		{
			public readonly string Description;
			public readonly string Catalog_ID_Parent;

			public ExtraCatalogInfo(string aDescription, string aCatalog_ID_Parent)
			{
				Description = aDescription;
				Catalog_ID_Parent = aCatalog_ID_Parent;
			}
		}
	}
}
