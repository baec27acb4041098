/*
 * Defines the string constants that name each record kind's fields, the default table names, and a
 * few integer defaults for the business objects. Field names sit in one nested class per record
 * kind, and each member carries a two-digit prefix that numbers the fields in sequence. Fourteen
 * of these classes take their key field from GlobalField.GUID_ID instead of repeating the text.
 * Every member is const, so the compiler copies the values into each place that uses them. That
 * lets them serve as switch case labels, as ProjectAutoIncrementCollection does, but separately
 * compiled callers keep the old values until they are rebuilt.
 */
using System;
using System.Drawing;

namespace sydaNia.MobileLib.BusinessObjects
{
    /// <summary>
    /// Static and never instantiated; the nested classes are reached through it, e.g.
    /// Const.ProjectField._02ProjNo yields "ProjectNo".
    /// </summary>
    public static class Const
    {
        #region Global Fieldnames

        /// <summary>
        /// Holds only constants, which are read through the class name, e.g.
        /// Const.GlobalField.ModifyDate.
        /// </summary>
        public class GlobalField
        {
            /// <summary>
            /// Every _01ID member below aliases this value, so changing this text renames the key
            /// field of all those layouts together.
            /// </summary>
            public const String GUID_ID = "GUID_ID";
            /// <summary>
            /// ProjectAutoIncrementCollection lists this together with the three
            /// ProjectAutoIncrementField names in one switch. It must therefore stay different from
            /// those values, or the duplicate case labels stop compiling.
            /// </summary>
            public const String ModifyDate = "ModifyDate";
        }


        /// <summary>
        /// Simplest layout, a key and a Description; MasterDataInstructStateField repeats both
        /// values and adds StringValue and Color.
        /// </summary>
        public class MasterDataSimpleField
        {
            public const String _01ID = GlobalField.GUID_ID;
            public const String _02Description = "Description";
        }

        public class MasterDataInstructStateField
        {
            public const String _01ID = GlobalField.GUID_ID;
            public const String _02Description = "Description";
            public const String _03StringValue = "StringValue";
            public const String _04Color = "Color";
        }

        public class SyncFileField
        {
            public const String _01FileName = "FileName";
            public const String _02SyncFileType = "SyncFileType";
        }

        /// <summary>
        /// Like SyncFileField, this layout has no _01ID member; its first field is SyncCounter.
        /// </summary>
        public class SyncLogField
        {
            public const String _01SyncCounter = "SyncCounter";
            public const String _02SyncLogState = "SyncLogState";
            public const String _03ChangeState = "ChangeState";
            public const String _04MediaIncluded = "MediaIncluded";
            public const String _05PackageDate = "PackageDate";
            public const String _06SendDate = "SendDate";
            public const String _07ReceiveDate = "ReceiveDate";
        }

        /// <summary>
        /// Row layout of the per-project counters; DefaultFileStruct in
        /// ProjectAutoIncrementCollection lists these three in prefix order and appends
        /// GlobalField.ModifyDate.
        /// </summary>
        public class ProjectAutoIncrementField
        {
            public const String _01Project_GUID = "Project_GUID";
            /// <summary>
            /// Loading a row reads this field into SavedProtocol_IncValue, and building a row
            /// writes CurrentProtocol_IncValue under it; _03Report_IncValue pairs the same way with
            /// the report counter.
            /// </summary>
            public const String _02Protocol_IncValue = "Protocol_IncValue";
            public const String _03Report_IncValue = "Report_IncValue";
        }
        

        /// <summary>
        /// The blank lines group this layout into database identity (01-02), host connection
        /// (03-11), default sync type (12), device (13-16) and device owner (17-19).
        /// </summary>
        public class DBInfoField
        {
            /// <summary>
            /// Same text as ProjectField._24DB_ID, so a project row and this layout name their
            /// database link with one field name.
            /// </summary>
            public const String _01DB_GUID = "DB_GUID";
            public const String _02Description = "Description";

            public const String _03HostAddress = "HostAddress";
            public const String _04HostFTPPort = "HostFTPPort";
            public const String _05HostFTPUser = "HostFTPUser";
            public const String _06HostFTPPW = "HostFTPPW";
            public const String _07HostFTPStartDir = "HostFTPStartDir";
            public const String _08HostFTPInDir = "HostFTPInDir";
            public const String _09HostFTPOutDir = "HostFTPOutDir";
            public const String _10HostFTPMode = "HostFTPMode";
            public const String _11HostMail = "HostMail";

            public const String _12DefaultSyncType = "DefaultSyncType";

            public const String _13Device_GUID = "Device_GUID";
            public const String _14DeviceName = "DeviceName";
            public const String _15DeviceNo = "DeviceNo";
            public const String _16DeviceMail = "DeviceMail";

            public const String _17DeviceOwnerName = "DeviceOwnerName";
            public const String _18DeviceOwnerPhone = "DeviceOwnerPhone";
            public const String _19DeviceOwnerMail = "DeviceOwnerMail";
        }


        /// <summary>
        /// Deleted-object rows name a table, a project, an object GUID and a path; the table itself
        /// is named by DefaultTableNames.DeletedObjects.
        /// </summary>
        public class DeletedObjectField
        {
            public const String _01TableName = "TableName";
            public const String _02Project_GUID = "Project_GUID";
            public const String _03Object_GUID = "Object_GUID";
            public const String _04Object_Path = "Object_Path";
        }

        /// <summary>
        /// The two values equal the property names of ObjectChangedItem, Project_GUID and State.
        /// </summary>
        public class ChangedObjectField
        {
            public const String _01Project_GUID = "Project_GUID";
            public const String _02State = "State";
        }


        /// <summary>
        /// Contact layout with 22 consecutively numbered fields; Street, Country, ZIP and City use
        /// the same texts as the matching ProjectField members.
        /// </summary>
        public class ContactField
        {
            public const String _01ID = GlobalField.GUID_ID;
            public const String _02Company = "Company";
            public const String _03Craft = "Craft";
            public const String _04Salutation = "Salutation";
            public const String _05Title = "Title";
            public const String _06Position = "Position";
            public const String _07FirstName = "FirstName";
            public const String _08Name1 = "Name1";
            public const String _09Name2 = "Name2";
            public const String _10Street = "Street";
            public const String _11Country = "Country";
            public const String _12ZIP = "ZIP";
            public const String _13City = "City";
            public const String _14Phone = "Phone";
            public const String _15Phone2 = "Phone2";
            public const String _16Phone3 = "Phone3";
            public const String _17Fax = "Fax";
            public const String _18Mobile = "Mobile";
            public const String _19eMail = "eMail";
            public const String _20eMail2 = "eMail2";
            public const String _21Source = "Source";
            public const String _22SourceID = "SourceID";
        }

        /// <summary>
        /// _02IDParent's value GUID_Parent is shared with ProjectProcessField and
        /// ProjectPlaceField. RowPos sits at _04 here and in the place layout but at _03 in the
        /// process layout, so the prefixes cannot be compared across classes.
        /// </summary>
        public class CatalogField
        {
            public const String _01ID = GlobalField.GUID_ID;
            public const String _02IDParent = "GUID_Parent";
            public const String _03Description = "Description";
            public const String _04RowPos = "RowPos";
        }

        /// <summary>
        /// Several values differ from their member names: _08ProjState is "Status", _02ProjNo is
        /// "ProjectNo" and _19CurrShort is "CurrencyShort". Stored data carries the values, not the
        /// member names.
        /// </summary>
        public class ProjectField
        {
            public const String _01ID = GlobalField.GUID_ID;
            public const String _02ProjNo = "ProjectNo";
            public const String _03ProjShort = "ProjectShort";
            public const String _04Description = "Description";
            public const String _05Description2 = "Description2";
            public const String _06DescriptionLong = "DescriptionLong";
            public const String _07ProjLeader = "ProjectLeader";
            public const String _08ProjState = "Status";
            public const String _09Street = "Street";
            public const String _10Country = "Country";
            public const String _11ZIP = "ZIP";
            public const String _12City = "City";
            public const String _13Region = "Region";
            public const String _14CountryArea = "CountryArea";
            public const String _15ProjStart = "ProjectStart";
            public const String _16ProjEnd = "ProjectEnd";
            public const String _17ProjYears = "ProjectYears";
            public const String _18ProjMonths = "ProjectMonths";
            public const String _19CurrShort = "CurrencyShort";
            public const String _20Costs = "Costs";
            public const String _21CostInfo = "CostInfo";
            public const String _22ContractInfo = "ContractInfo";
            public const String _23TechInfo = "TechInfo";

            public const String _24DB_ID = "DB_GUID";
        }

        /// <summary>
        /// Display names are kept beside each link: AddressName and AddressPerson next to
        /// Address_GUID, ContactName next to Contact_GUID. ProjectProcessField and
        /// ProtocolProcessField reuse these exact texts.
        /// </summary>
        public class ProjectMemberField
        {
            public const String _01ID = GlobalField.GUID_ID;
            public const String _02AddressID = "Address_GUID";
            public const String _03AddressName = "AddressName";
            public const String _04AddressPerson = "AddressPerson";
            public const String _05ContactID = "Contact_GUID";
            public const String _06ContactName = "ContactName";
            public const String _07Function = "Function";
            public const String _08ObjType = "ObjType";
        }

        public class ProjectProcessField
        {
            public const String _01ID = GlobalField.GUID_ID;
            public const String _02IDParent = "GUID_Parent";
            public const String _03RowPos = "RowPos";
            public const String _04Description = "Description";
            public const String _05AddressID = "Address_GUID";
            public const String _06AddressName = "AddressName";
            public const String _07AddressPerson = "AddressPerson";
            public const String _08ContactID = "Contact_GUID";
            public const String _09ContactName = "ContactName";
            public const String _10InstructState = "InstructState";
            public const String _11StartDate = "StartDate";
            public const String _12EndDate = "EndDate";
            public const String _13RealStartDate = "RealStartDate";
            public const String _14RealCheckDate = "RealCheckDate";
            public const String _15RealProgress = "RealProgress";
            public const String _16ObjType = "ObjType";
        }

        /// <summary>
        /// Media rows link to a project, a protocol and an Owner_GUID with its OwnerType; UserField
        /// uses the same Owner_GUID text together with OwnerTable.
        /// </summary>
        public class ProjectMediaField
        {
            public const String _01ID = GlobalField.GUID_ID;
            public const String _02ProjectID = "Project_GUID";
            public const String _03ProtocolID = "Protocol_GUID";
            public const String _04FileName = "FileName";
            public const String _05FileType = "FileType";
            public const String _06OwnerID = "Owner_GUID";
            public const String _07OwnerType = "OwnerType";
            public const String _08Subject = "Subject";
            public const String _09MediaDate = "MediaDate";
            public const String _10MediaDate_Done = "MediaDate_Done";
            public const String _11MediaText = "MediaText";
            public const String _12CreateDate = "CreateDate";
        }

        public class ProjectPlaceField
        {
            public const String _01ID = GlobalField.GUID_ID;
            public const String _02IDParent = "GUID_Parent";
            public const String _03Description = "Description";
            public const String _04RowPos = "RowPos";
            public const String _05PlaceType = "PlaceType";
        }

        /// <summary>
        /// _02ProtocolID is "Protocol_ID", a separate field from the "Protocol_GUID" link used by
        /// the media, protocol member, protocol process and report layouts; this layout's own key
        /// is _01ID.
        /// </summary>
        public class ProtocolField
        {
            public const String _01ID = GlobalField.GUID_ID;
            public const String _02ProtocolID = "Protocol_ID";
            public const String _03ProjectID = "Project_GUID";
            public const String _04ProtocolDate = "ProtocolDate";
            public const String _05Description = "Description";
            /// <summary>
            /// The values of _06 to _11 drop the ID suffix. Phase, Weather, Wind and Humidy equal
            /// the matching MData table names in DefaultTableNames, while TempMin and TempMax
            /// differ from MDataTemperature.
            /// </summary>
            public const String _06PhaseID = "Phase";
            public const String _07PWeatherID = "Weather";
            public const String _08WindID = "Wind";
            public const String _09TempMinID = "TempMin";
            public const String _10TempMaxID = "TempMax";
            public const String _11HumidyID = "Humidy";
            public const String _12InfoText = "InfoText";
            public const String _13CreateDate = "CreateDate";
        }

        public class ProtocolMemberField
        {
            public const String _01ID = GlobalField.GUID_ID;
            public const String _02ProjectMemberID = "ProjectMember_GUID";
            public const String _03ProtocolID = "Protocol_GUID";
            public const String _04AddressID = "Address_GUID";
            public const String _05AddressName = "AddressName";
            public const String _06AddressPerson = "AddressPerson";
            public const String _07ContactName = "ContactName";
            public const String _08OnSite = "OnSite";
            /// <summary>
            /// Same text as ProtocolProcessField._19ChangeState and SyncLogField._03ChangeState.
            /// </summary>
            public const String _09ChangeState = "ChangeState";
        }

        /// <summary>
        /// Protocol-level process rows; apart from the link fields, _11 to _13 and _19, the values
        /// repeat ProjectProcessField's texts field for field.
        /// </summary>
        public class ProtocolProcessField
        {
            public const String _01ID = GlobalField.GUID_ID;
            public const String _02ProjectCompanyID = "ProjectCompany_GUID";
            public const String _03ProjectID = "Project_GUID";
            public const String _04AddressID = "Address_GUID";
            public const String _05AddressName = "AddressName";
            public const String _06AddressPerson = "AddressPerson";
            public const String _07ContactID = "Contact_GUID";
            public const String _08ContactName = "ContactName";
            public const String _09ProtocolID = "Protocol_GUID";
            public const String _10InstructState = "InstructState";
            public const String _11EmployeeTotal = "EmployeeTotal";
            public const String _12EmployeeDetail = "EmployeeDetail";
            public const String _13OnSite = "OnSite";
            public const String _14StartDate = "StartDate";
            public const String _15EndDate = "EndDate";
            public const String _16RealStartDate = "RealStartDate";
            public const String _17RealCheckDate = "RealCheckDate";
            public const String _18RealProgress = "RealProgress";
            public const String _19ChangeState = "ChangeState";
        }

        

        /// <summary>
        /// _16ReportPriority equals DefaultTableNames.MDataReportPriority, and _02ReportID
        /// ("Report_ID") is a field distinct from the _01ID key, like ProtocolField's Protocol_ID.
        /// </summary>
        public class ProtocolReportField
        {
            public const String _01ID = GlobalField.GUID_ID;
            public const String _02ReportID = "Report_ID";
            public const String _03ProjectID = "Project_GUID";
            public const String _04ProtocolID = "Protocol_GUID";
            public const String _05PlaceID = "Place_GUID";
            public const String _06SystemID = "System_GUID";
            public const String _07CatalogID = "Catalog_GUID";
            public const String _08CatalogType = "Catalog_Type";
            public const String _09AddressID = "Address_GUID";
            public const String _10ContactName = "ContactName";
            public const String _11Date_ToDoFrom = "Date_ToDoFrom";
            public const String _12Date_ToDo = "Date_ToDo";
            public const String _13Date_Done = "Date_Done";
            public const String _14ObjType = "ObjType";
            public const String _15State = "State";
            public const String _16ReportPriority = "ReportPriority";
            public const String _17ReportInfo = "ReportInfo";
            public const String _18CreateDate = "CreateDate";
        }

        /// <summary>
        /// Ten slots each of Text, Number, Date and Time follow the four link fields. Slot n gets
        /// prefix n+4 for Text, n+14 for Number, n+24 for Date and n+34 for Time, e.g.
        /// _27UDF_Date_03 is udf_Date_03 because 3+24 = 27.
        /// </summary>
        public class UserField
        {
            public const String _01ID = GlobalField.GUID_ID;
            public const String _02OwnerTable = "OwnerTable";
            public const String _03OwnerID = "Owner_GUID";
            public const String _04ProjectID = "Project_GUID";
            public const String _05UDF_Text_01 = "udf_Text_01";
            public const String _06UDF_Text_02 = "udf_Text_02";
            public const String _07UDF_Text_03 = "udf_Text_03";
            public const String _08UDF_Text_04 = "udf_Text_04";
            public const String _09UDF_Text_05 = "udf_Text_05";
            public const String _10UDF_Text_06 = "udf_Text_06";
            public const String _11UDF_Text_07 = "udf_Text_07";
            public const String _12UDF_Text_08 = "udf_Text_08";
            public const String _13UDF_Text_09 = "udf_Text_09";
            public const String _14UDF_Text_10 = "udf_Text_10";
            public const String _15UDF_Number_01 = "udf_Number_01";
            public const String _16UDF_Number_02 = "udf_Number_02";
            public const String _17UDF_Number_03 = "udf_Number_03";
            public const String _18UDF_Number_04 = "udf_Number_04";
            public const String _19UDF_Number_05 = "udf_Number_05";
            public const String _20UDF_Number_06 = "udf_Number_06";
            public const String _21UDF_Number_07 = "udf_Number_07";
            public const String _22UDF_Number_08 = "udf_Number_08";
            public const String _23UDF_Number_09 = "udf_Number_09";
            public const String _24UDF_Number_10 = "udf_Number_10";
            public const String _25UDF_Date_01 = "udf_Date_01";
            public const String _26UDF_Date_02 = "udf_Date_02";
            public const String _27UDF_Date_03 = "udf_Date_03";
            public const String _28UDF_Date_04 = "udf_Date_04";
            public const String _29UDF_Date_05 = "udf_Date_05";
            public const String _30UDF_Date_06 = "udf_Date_06";
            public const String _31UDF_Date_07 = "udf_Date_07";
            public const String _32UDF_Date_08 = "udf_Date_08";
            public const String _33UDF_Date_09 = "udf_Date_09";
            public const String _34UDF_Date_10 = "udf_Date_10";
            public const String _35UDF_Time_01 = "udf_Time_01";
            public const String _36UDF_Time_02 = "udf_Time_02";
            public const String _37UDF_Time_03 = "udf_Time_03";
            public const String _38UDF_Time_04 = "udf_Time_04";
            public const String _39UDF_Time_05 = "udf_Time_05";
            public const String _40UDF_Time_06 = "udf_Time_06";
            public const String _41UDF_Time_07 = "udf_Time_07";
            public const String _42UDF_Time_08 = "udf_Time_08";
            public const String _43UDF_Time_09 = "udf_Time_09";
            public const String _44UDF_Time_10 = "udf_Time_10";

            public const String _45CreateDate = "CreateDate";
        }

        #endregion

        #region Default Tablenames

        /// <summary>
        /// Three members carry a value unlike their name: ProtocolMember is "ProjectMember",
        /// ProtocolProcess is "ProjectCraft" and ProtocolReport is "Report". Code comparing table
        /// names sees only the values.
        /// </summary>
        public static class DefaultTableNames
        {
            public const String Catalog = "Catalog";

            public const String Protocol = "Protocol";
            public const String ProtocolMember = "ProjectMember";
            public const String ProtocolProcess = "ProjectCraft";

            public const String ProtocolReport = "Report";

            public const String UserFields = "UserFields";

            
            /// <summary>
            /// Master-data table names carry the MData prefix; several match field texts elsewhere,
            /// e.g. "InstructState" is also the _10InstructState of both process layouts.
            /// </summary>
            public const String MDataInstructState = "InstructState";
            public const String MDataTemperature = "Temperature";
            public const String MDataWeather = "Weather";
            public const String MDataWind = "Wind";
            public const String MDataPhase = "Phase";
            public const String MDataHumidy = "Humidy";
            public const String MDataEmployee = "Employee";
            public const String MDataProtType = "ProtType";
            public const String MDataProjectNoteType = "ProjectNoteType";
            public const String MDataReportPriority = "ReportPriority";

            public const String MDataNoteSubject = "NoteSubject";

            public const String MDataUserFieldsLabels = "UserFieldsLabels";
            
            public const String DeletedObjects = "DeletedObjects";
            public const String ChangedObjects = "ChangedObjects";

        }
        #endregion

        #region ////// Const Adding /////

        #region Default Values
        /// <summary>
        /// Integer defaults: ProcessRealProgress is -1, while the other three are 0.
        /// </summary>
        public static class DefaultValues
        {
            public const int ProcessRealProgress = -1;
            public const int ProtocolProcessEmployeeTotal = 0;
            public const int ProtocolDefaultChangeState = 0;
            public const int DBSyncLogDefaultChangeState = 0;
        }
        #endregion

        /// <summary>
        /// Sits directly in Const rather than in a nested class, so it is read as
        /// Const.ProjectMemberType_OWNER.
        /// </summary>
        public const String ProjectMemberType_OWNER = "OWNER";

        #endregion
    }
}
