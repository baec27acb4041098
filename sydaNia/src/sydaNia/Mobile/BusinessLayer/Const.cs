/*
 * Collects the field names for each kind of record as string constants, with one nested class per
 * record type. Every group except GlobalField names its members with a two-digit prefix that
 * counts up from 01 in declaration order, followed by a label. The label does not always match the
 * stored string, so callers should go by the value and not the member name. The text "GUID_ID" is
 * declared in GlobalField and again as _01ID in 13 of the groups, and these are separate constants
 * that happen to hold the same text.
 */
namespace sydaNia.Mobile.BusinessLayer
{
    /// <summary>
    /// Because these are const, each string is copied into calling code when that code is compiled,
    /// so a changed value only reaches other assemblies after they are rebuilt.
    /// </summary>
    public class Const
    {
        /// <summary>
        /// Names that belong to no single group. ModifyDate has no counterpart in any group below.
        /// </summary>
        public class GlobalField
        {
            public const string GUID_ID = "GUID_ID";
            public const string ModifyDate = "ModifyDate";
        }

        /// <summary>
        /// The smallest layout, with just an identifier and a description. These are the same two
        /// names that open MasterDataInstructStateField.
        /// </summary>
        public class MasterDataSimpleField
        {
            public const string _01ID = "GUID_ID";
            public const string _02Description = "Description";
        }

        /// <summary>
        /// Adds a string value and a color to the simple layout. The name "InstructState" reappears
        /// as _10InstructState in ProjectProcessField and ProtocolProcessField.
        /// </summary>
        public class MasterDataInstructStateField
        {
            public const string _01ID = "GUID_ID";
            public const string _02Description = "Description";
            public const string _03StringValue = "StringValue";
            public const string _04Color = "Color";
        }

        /// <summary>
        /// This is the only numbered group without a GUID_ID entry, so its rows are named by
        /// Project_GUID together with the two increment counters.
        /// </summary>
        public class ProjectAutoIncrementField
        {
            public const string _01Project_GUID = "Project_GUID";
            public const string _02Protocol_IncValue = "Protocol_IncValue";
            public const string _03Report_IncValue = "Report_IncValue";
        }

        /// <summary>
        /// Extra phone and e-mail numbers are separate numbered fields (Phone2, Phone3, eMail2)
        /// rather than a list, so adding another means adding a constant.
        /// </summary>
        public class ContactField
        {
            public const string _01ID = "GUID_ID";
            public const string _02Company = "Company";
            public const string _03Process = "Process";
            public const string _04Salutation = "Salutation";
            public const string _05Title = "Title";
            public const string _06Position = "Position";
            public const string _07FirstName = "FirstName";
            public const string _08Name1 = "Name1";
            public const string _09Name2 = "Name2";
            public const string _10Street = "Street";
            public const string _11Country = "Country";
            public const string _12ZIP = "ZIP";
            public const string _13City = "City";
            public const string _14Phone = "Phone";
            public const string _15Phone2 = "Phone2";
            public const string _16Phone3 = "Phone3";
            public const string _17Fax = "Fax";
            public const string _18Mobile = "Mobile";
            public const string _19eMail = "eMail";
            public const string _20eMail2 = "eMail2";
        }

        public class CatalogField
        {
            public const string _01ID = "GUID_ID";
            /// <summary>
            /// CatalogField and ProjectPlaceField hold the same three names, and
            /// ProjectProcessField also carries GUID_Parent.
            /// </summary>
            public const string _02IDParent = "GUID_Parent";
            public const string _03Description = "Description";
        }

        public class ProjectField
        {
            public const string _01ID = "GUID_ID";
            public const string _02ProjNo = "ProjectNo";
            public const string _03ProjShort = "ProjectShort";
            public const string _04Description = "Description";
            public const string _05Description2 = "Description2";
            public const string _06DescriptionLong = "DescriptionLong";
            public const string _07ProjLeader = "ProjectLeader";
            /// <summary>
            /// From here the label no longer matches the value: _08OwnerID gives "Owner_GUID" and
            /// _09ProjState gives "Status".
            /// </summary>
            public const string _08OwnerID = "Owner_GUID";
            public const string _09ProjState = "Status";
            public const string _10Street = "Street";
            public const string _11Country = "Country";
            public const string _12ZIP = "ZIP";
            public const string _13City = "City";
            public const string _14Region = "Region";
            public const string _15CountryArea = "CountryArea";
            public const string _16ProjStart = "ProjectStart";
            public const string _17ProjEnd = "ProjectEnd";
            public const string _18ProjYears = "ProjectYears";
            public const string _19ProjMonths = "ProjectMonths";
            public const string _20CurrShort = "CurrencyShort";
            public const string _21Costs = "Costs";
            public const string _22CostInfo = "CostInfo";
            public const string _23ContractInfo = "ContractInfo";
            public const string _24TechInfo = "TechInfo";
        }

        public class ProjectMemberField
        {
            public const string _01ID = "GUID_ID";
            /// <summary>
            /// The ID members hold names ending in _GUID, while AddressName, AddressPerson and
            /// ContactName are separate text fields stored alongside them.
            /// </summary>
            public const string _02AddressID = "Address_GUID";
            public const string _03AddressName = "AddressName";
            public const string _04AddressPerson = "AddressPerson";
            public const string _05ContactID = "Contact_GUID";
            public const string _06ContactName = "ContactName";
            public const string _07Function = "Function";
        }

        public class ProjectProcessField
        {
            public const string _01ID = "GUID_ID";
            public const string _02IDParent = "GUID_Parent";
            /// <summary>
            /// RowPos is the only position field in any group.
            /// </summary>
            public const string _03RowPos = "RowPos";
            public const string _04Description = "Description";
            public const string _05AddressID = "Address_GUID";
            public const string _06AddressName = "AddressName";
            public const string _07AddressPerson = "AddressPerson";
            public const string _08ContactID = "Contact_GUID";
            public const string _09ContactName = "ContactName";
            public const string _10InstructState = "InstructState";
            public const string _11StartDate = "StartDate";
            public const string _12EndDate = "EndDate";
            public const string _13RealStartDate = "RealStartDate";
            public const string _14RealCheckDate = "RealCheckDate";
            public const string _15RealProgress = "RealProgress";
        }

        public class ProjectMediaField
        {
            public const string _01ID = "GUID_ID";
            /// <summary>
            /// Both of these hold _GUID names, unlike ProtocolField._02ProtocolID below.
            /// </summary>
            public const string _02ProjectID = "Project_GUID";
            public const string _03ProtocolID = "Protocol_GUID";
            public const string _04FileName = "FileName";
            public const string _05FileType = "FileType";
            public const string _06OwnerID = "Owner_GUID";
            public const string _07OwnerType = "OwnerType";
            public const string _08Subject = "Subject";
            public const string _09MediaDate = "MediaDate";
            public const string _10CreateDate = "CreateDate";
        }

        public class ProjectPlaceField
        {
            public const string _01ID = "GUID_ID";
            public const string _02IDParent = "GUID_Parent";
            public const string _03Description = "Description";
        }

        public class ProtocolField
        {
            public const string _01ID = "GUID_ID";
            /// <summary>
            /// Here the value is "Protocol_ID", while ProtocolMemberField._03ProtocolID and the
            /// other ProtocolID members give "Protocol_GUID". These are different fields.
            /// </summary>
            public const string _02ProtocolID = "Protocol_ID";
            public const string _03ProjectID = "Project_GUID";
            public const string _04ProtocolDate = "ProtocolDate";
            public const string _05Description = "Description";
            public const string _06PhaseID = "Phase";
            /// <summary>
            /// This member and the four after it end in ID but map to bare names such as "Weather"
            /// and "Humidy", with no _GUID suffix.
            /// </summary>
            public const string _07PWeatherID = "Weather";
            public const string _08WindID = "Wind";
            public const string _09TempMinID = "TempMin";
            public const string _10TempMaxID = "TempMax";
            public const string _11HumidyID = "Humidy";
            public const string _12InfoText = "InfoText";
            public const string _13CreateDate = "CreateDate";
        }

        public class ProtocolMemberField
        {
            public const string _01ID = "GUID_ID";
            /// <summary>
            /// Each protocol member row names both a ProjectMember_GUID and a Protocol_GUID.
            /// </summary>
            public const string _02ProjectMemberID = "ProjectMember_GUID";
            public const string _03ProtocolID = "Protocol_GUID";
            public const string _04AddressID = "Address_GUID";
            public const string _05AddressName = "AddressName";
            public const string _06AddressPerson = "AddressPerson";
            public const string _07ContactName = "ContactName";
        }

        public class ProtocolProcessField
        {
            public const string _01ID = "GUID_ID";
            /// <summary>
            /// "ProjectCompany_GUID" is used by no other group.
            /// </summary>
            public const string _02ProjectCompanyID = "ProjectCompany_GUID";
            public const string _03ProjectID = "Project_GUID";
            public const string _04AddressID = "Address_GUID";
            public const string _05AddressName = "AddressName";
            public const string _06AddressPerson = "AddressPerson";
            public const string _07ContactID = "Contact_GUID";
            public const string _08ContactName = "ContactName";
            public const string _09ProtocolID = "Protocol_GUID";
            /// <summary>
            /// This field and fields _14 to _18 repeat ProjectProcessField's _10 to _15 names under
            /// different prefixes, so the same text sits behind different member names in the two
            /// groups.
            /// </summary>
            public const string _10InstructState = "InstructState";
            public const string _11EmployeeTotal = "EmployeeTotal";
            public const string _12EmployeeDetail = "EmployeeDetail";
            public const string _13OnSite = "OnSite";
            public const string _14StartDate = "StartDate";
            public const string _15EndDate = "EndDate";
            public const string _16RealStartDate = "RealStartDate";
            public const string _17RealCheckDate = "RealCheckDate";
            public const string _18RealProgress = "RealProgress";
        }

        public class ProtocolReportField
        {
            public const string _01ID = "GUID_ID";
            /// <summary>
            /// Like Protocol_ID in ProtocolField, this is an _ID name and not a _GUID one.
            /// </summary>
            public const string _02ReportID = "Report_ID";
            public const string _03ProjectID = "Project_GUID";
            public const string _04ProtocolID = "Protocol_GUID";
            public const string _05PlaceID = "Place_GUID";
            public const string _06CatalogID = "Catalog_GUID";
            public const string _07CatalogType = "Catalog_Type";
            public const string _08AddressID = "Address_GUID";
            public const string _09ContactName = "ContactName";
            /// <summary>
            /// This group has three date names, Date_ToDoFrom, Date_ToDo and Date_Done, plus
            /// CreateDate at _16.
            /// </summary>
            public const string _10Date_ToDoFrom = "Date_ToDoFrom";
            public const string _11Date_ToDo = "Date_ToDo";
            public const string _12Date_Done = "Date_Done";
            public const string _13ObjType = "ObjType";
            public const string _14State = "State";
            public const string _15ReportPriority = "ReportPriority";
            public const string _16CreateDate = "CreateDate";
        }

    }
}
