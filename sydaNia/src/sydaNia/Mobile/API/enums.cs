using System;
using System.Collections.Generic;

#pragma warning disable 1591

namespace sydaNia.Mobile.API
{
    /// <summary>Gibt die Typen der Datenkomponenten für Projekte an.</summary>
    public enum ProjectInfoTypes
    { /// <summary>Kosten-Informationen zum Projekt.</summary>
        /// <summary>
        /// Only CostInfo is pinned, and the other members follow as 1 and 2. Inserting a member
        /// renumbers every later one.
        /// </summary>
        CostInfo = 0,

        /// <summary>Vertragsliche Informationen zum Projekt.</summary>
        ContractInfo,

        /// <summary>Technische Informationen zum Projekt.</summary>
        TechInfo,
    }

    /// <summary>Gibt den Typ des übergebenen Protokolls an.</summary>
    public enum PRPVersionTypes
    {
        /// <summary>Unbekannter Typ.</summary>
        _Unknown = 0,

        /// <summary>Version ist die Standard.</summary>
        Standard,

        /// <summary>Version ist die Professional.</summary>
        Professional,

        /// <summary>Version ist die Enterprise.</summary>
        Enterprise,
    }

    /// <summary>Gibt den Typ eines BusinessItems an.</summary>
    [Flags]
    public enum BusinessItemTypes
    {
        /// <summary>
        /// _Unknown is 0 and means no flag set, so test it by equality, because (x &amp; _Unknown)
        /// == _Unknown is always true. Every other single member is its own power of two.
        /// MDataComplete is 4 + 8 + 16 + ... + 2048 = 4092, which leaves out ProjectAutoIncrement
        /// (1) and MDataInstructState (2). ProtocolDetailComplete is 1048576 + 2097152 + 4194304 =
        /// 7340032, which leaves out Protocol (524288).
        /// </summary>
        _Unknown = 0,

        /// <summary>AutoIncrement zur Erzeugung von eindeutigen Nummern.</summary>
        ProjectAutoIncrement = 1,

        /// <summary>MainData-Betriebsstand.</summary>
        MDataInstructState = 2,

        /// <summary>MainData-Temperatur.</summary>
        MDataTemperature = 4,

        /// <summary>MainData-Witterung.</summary>
        MDataWeather = 8,

        /// <summary>MainData-Windverhältnis.</summary>
        MDataWind = 16,

        /// <summary>MainData-Phasenlage.</summary>
        MDataPhase = 32,

        /// <summary>MainData-Luftfeuchte.</summary>
        MDataHumindy = 64,

        /// <summary>MainData-Mitarbeiter.</summary>
        MDataEmployee = 128,

        /// <summary>MainData-Prüfart.</summary>
        MDataProtType = 256,

        /// <summary>MainData-Notiz-Typ für Projektdaten.</summary>
        MDataProjectNoteType = 512,

        /// <summary>MainData-Berichtpriorität.</summary>
        MDataReportPriority = 1024,

        /// <summary>MainData-Notiz-Thema.</summary>
        MDataNoteSubject = 2048,

        /// <summary>MainData-Komplett.</summary>
        MDataComplete = (MDataTemperature | MDataWeather | MDataWind | MDataPhase | MDataHumindy | MDataEmployee | MDataProtType | MDataProjectNoteType | MDataReportPriority | MDataNoteSubject),

        /// <summary>Datei für den Adress-Block.</summary>
        Contact = 4096,

        /// <summary>Datei für den Katalog-Block.</summary>
        Catalog = 8192,

        /// <summary>Datei für den Projekt-Block.</summary>
        Project = 16384,

        /// <summary>Datei für den Projekt-Teilnehmer-Block.</summary>
        ProjectMember = 32768,

        /// <summary>Datei für den Projekt-Vorgänge-Block.</summary>
        ProjectProcess = 65536,

        /// <summary>Datei für den Projekt-Medien-Block.</summary>
        ProjectMedia = 131072,

        /// <summary>Datei für den Projekt-Platz-Block.</summary>
        ProjectPlace = 262144,

        /// <summary>Datei für den Protokoll-Block.</summary>
        Protocol = 524288,

        /// <summary>Datei für den Protokoll-Teilnehmer-Block.</summary>
        ProtocolMember = 1048576,

        /// <summary>Datei für den Protokoll-Vorgänge-Block.</summary>
        ProtocolProcess = 2097152,

        /// <summary>Datei für den Protokoll-Rapportpositions-Block.</summary>
        ProtocolReport = 4194304,

        /// <summary>Datei für den vollständigen Protokoll-Block.</summary>
        ProtocolDetailComplete = (ProtocolMember | ProtocolProcess | ProtocolReport),
    }

    /// <summary>Gibt den Typen der Medien-Datei an.</summary>
    public enum MediaTypes
    {
        /// <summary>Unbekannter Typ.</summary>
        Unknown = 0,

        /// <summary>Typ ist ein Foto.</summary>
        Image,

        /// <summary>Typ ist eine Notiz.</summary>
        Note,

        /// <summary>Typ ist ein Ton.</summary>
        Sound,

        /// <summary>Typ ist ein Video.</summary>
        Video,
    }

    /// <summary>Gibt den Typ der Datendatei an.</summary>
    public enum FileDataTypes
    {
        /// <summary>unbekannter Typ</summary>
        _Unknown = 0,

        /// <summary>Datei für AutoIncrements.</summary>
        DeviceAutoIncrement = 1,

        /// <summary>Datei für MetaDaten-Block.</summary>
        Master,

        /// <summary>Datei für den Adress-Block.</summary>
        Address,

        /// <summary>Datei für den Katalog-Block.</summary>
        Catalog,

        /// <summary>Datei für den Projekt-Block.</summary>
        Project,

        /// <summary>Datei für den Projekt-Teilnehmer-Block.</summary>
        ProjectMember,

        /// <summary>Datei für den Projekt-Vorgänge-Block.</summary>
        ProjectProcess,

        /// <summary>Datei für den Projekt-Medien-Block.</summary>
        ProjectMedia,

        /// <summary>Datei für den Projekt-Platz-Block.</summary>
        ProjectPlace,

        /// <summary>Datei für den Protokoll-Block.</summary>
        ProtocolData,
    }

    /// <summary>Gibt den Typen des zu ladenden Protkolls an.</summary>
    public enum LoadTypes
    {
        /// <summary>Unbekannter Typ.</summary>
        _Unknown = 0,

        /// <summary>Ladeumfang des Protokolls ist in allen Stufen.</summary>
        ProtocolAll = 1,

        /// <summary>Ladeumfang des Protokolls ist die Adress-Ebene.</summary>
        ProtocolAddresses,
    }

    /// <summary>Gibt den Typ des Zugriffsmodus an.</summary>
    public enum RegPathTypes
    {
        /// <summary>Benutzerverzeichnis.</summary>
        CurrentUser = 0,

        /// <summary>Maschinenverzeichnis.</summary>
        LocalMachine,
    }

    /// <summary>Gibt den Besitzertyp für die Notiz an.</summary>
    public enum MediaOwnerTypes
    {
        /// <summary>Unbekannter Besitzertyp.</summary>
        Unknown_ = 0,

        /// <summary>Master-Daten des zum Protokoll.</summary>
        mad_ = 1,

        /// <summary>Projekt des zum Protokoll.</summary>
        mpj_ = 2,

        /// <summary>Projekt-Teilnehmer des zum Protokoll.</summary>
        mpt_ = 3,

        /// <summary>Projekt-Vorgang des zum Protokoll.</summary>
        mpm_ = 4,

        /// <summary>Projekt-Medium des zum Protokoll.</summary>
        mpc_ = 5,

        /// <summary>Projekt-Platz des zum Protokoll.</summary>
        mpp_ = 6,

        /// <summary>Protokoll-Rapport des zum Protokoll.</summary>
        mrp_ = 7,
    }

    /// <summary>Gibt den Typ des übergebenen Dokuments an.</summary>
    public enum MediaFileTypes
    {
        /// <summary>Dokument ist ein Bild.</summary>
        Image = 0,

        /// <summary>Dokument ist ein Ton.</summary>
        Sound,

        /// <summary>Dokument ist ein PWI-Notiz.</summary>
        PWI_Note,

        /// <summary>Dokument ist ein RTF-Notiz.</summary>
        RTF_Note,

        /// <summary>Dokument ist ein INK-Notiz.</summary>
        INK_Note,
    }

    /// <summary>Gibt die Prüfkriterien für eine Zeit-Filterung an.</summary>
    [Flags]
    public enum ScheduleFilter
    {
        /// <summary>Keine Filterung.</summary>
        None = 0,

        /// <summary>Filterung nach Notizen.</summary>
        Note = 0x01,

        /// <summary>Filterung nach Prozessen.</summary>
        Process = 0x02,

        /// <summary>Filterung nach Rapportpositionen.</summary>
        Report = 0x04,

        /// <summary>Filterung nach Terminen.</summary>
        Appointment = 0x08,

        /// <summary>Prüfung aus Notizen, Prozessen, Rapportpositionen und Terminen.</summary>
        All = 0x0F,
    }

    /// <summary>Gibt die Datums-Prüfkriterien für eine Zeit-Filterung an.</summary>
    public enum ScheduleDateTypes
    {
        /// <summary>Prüfung des Startdatums.</summary>
        Start = 0,

        /// <summary>Prüfung des Start- und Enddatums.</summary>
        StartAndEnd,

        /// <summary>Prüfung des aktuellen Datums.</summary>
        Current,

        /// <summary>Prüfung des Enddatums.</summary>
        End,
    }

    /// <summary>Gibt den Typ des Scheculedates an.</summary>
    public enum ScheduleItemTypes
    {
        /// <summary>
        /// Today is 0, so a new ScheduleItem starts as Today. ScheduleItem.DateAndTypeComparison
        /// checks the names Today and Process, not their numbers. Still, any integer value cast
        /// from this enum shifts if members are inserted.
        /// </summary>
        Today = 0,
        Process,
        Report,
        Note,
        Appointment,
    }

    /// <summary>Gibt den Detailtyp des Schedules an.</summary>
    public enum ScheduleItemDetailTypes
    {
        /// <summary>
        /// ProcessNormal is 0 and is therefore the detail type of a ScheduleItem that never sets
        /// one.
        /// </summary>
        ProcessNormal = 0,
        ProcessStartIsBad,
        ProcessFinishIsBad,
        ReportFault,
        ReportBriefing,
        ReportChecklist,
    }

    /// <summary>TreeNode Tag types for easier handling.</summary>
    public enum TNodeTagTypes
    {
        /// <summary>TreeNode has [ProcessItem] as Tag member.</summary>
        Process = 0,

        /// <summary>TreeNode has [ProtocolReportItem] as Tag member.</summary>
        Report,

        /// <summary>TreeNode has [ProjectPlaceItem] as Tag member.</summary>
        Place,
    }

    /// <summary>Handler für Ereignisse eines Prozess-Knotens.</summary>
    public delegate void ProcessNodeEventHandler(object sender, ProcessNodeEventArgs e);

    /// <summary>List filter criteria for report items.</summary>
    public enum ReportItemStateFilter
    {
        /// <summary>No filter on.</summary>
        All = 0,

        /// <summary>Filter on faults and briefings.</summary>
        Faults_Briefings,

        /// <summary>Filter on faults.</summary>
        Faults,

        /// <summary>Filter on briefings.</summary>
        Briefings,

        /// <summary>Filter: show the next item in line eg. keep filter active but enforce re-read</summary>
        Next,
    }

    /// <summary>List filter criteria for report items.</summary>
    public enum ReportItemTypes
    {
        /// <summary>Unknown type.</summary>
        _Unknown = 0,

        /// <summary>item is an OK entry.</summary>
        OK_Entry,

        /// <summary>item is an FAULT entry.</summary>
        Fault,

        /// <summary>tiem is a BRIEFING entry.</summary>
        Briefing,
    }

    /// <summary>Gibt die möglichen Arten des Adresswechsels an.</summary>
    public enum DriftMode
    {
        /// <summary>
        /// The values run from 0 to 3 in declaration order.
        /// </summary>
        First = 0,
        Previous,
        Next,
        Last,
    }

    /// <summary>Gibt die Typen der Datenanzeige-Reihenfolge der ProjectAddressInfoTypes an.</summary>
    public enum ProjectAddressInfoTypes
    { /// <summary>Informationen zur Funktion.</summary>
        Function = 0,

        /// <summary>Informationen zum Gewerk.</summary>
        Craft
    }

    /// <summary>Gibt die Typen der Datenanzeige-Reihenfolge der AddressIDTypes an.</summary>
    public enum AddressIDTypes
    { /// <summary>ID des Addresse (y1address).</summary>
        AddressID = 0,

        /// <summary>ID des Addresse (y1address).</summary>
        ContactID,
    }

    /// <summary>Gibt die Typen der Datenanzeige-Reihenfolge der AddressViewTypes an.</summary>
    public enum AddressViewTypes
    { /// <summary>Anzeigename_Addresse_Position.</summary>
        /// <summary>
        /// The member name gives the display order of the two parts. AddressName_AddressPerson, as
        /// 0, is the default.
        /// </summary>
        AddressName_AddressPerson = 0,

        /// <summary>Addresse_Position_Anzeigename.</summary>
        AddressPerson_AddressName
    }

    /// <summary>Gibt die Typen der DateTimeLabel-Format-Stile an.</summary>
    public enum DateTimeLabelFormats
    { /// <summary>Date[kurz];Day[lang]; Time[lang]</summary>
        ShortWithDay = 0,

        /// <summary>Time[lang]</summary>
        Time
    }

    /// <summary>Gibt die Typen zum Setzen des CheckStates an.</summary>
    public enum CheckStateChangeTypes
    { /// <summary>Toggle</summary>
        /// <summary>
        /// Toggle is 0, so an unset value of this type means toggling.
        /// </summary>
        Toggle = 0,

        /// <summary>On</summary>
        On,

        /// <summary>Off</summary>
        Off
    }

    /// <summary>Gibt die WindowStyle-Enum der WindowAPI an.</summary>
    [Flags]
    public enum WS
    {
        /// <summary>
        /// Several names share one value: CHILD and CHILDWINDOW, GROUP and MINIMIZEBOX, MAXIMIZEBOX
        /// and TABSTOP, SIZEBOX and THICKFRAME, and CAPTION, OVERLAPPED, OVERLAPPEDWINDOW and
        /// TILED. ToString on such a value may return any of those names, but bit tests such as
        /// (style &amp; X) == X behave the same either way.
        /// </summary>
        BORDER = 0x00800000,
        /// <summary>
        /// CAPTION is BORDER | DLGFRAME: 0x00800000 | 0x00400000 = 0x00C00000.
        /// </summary>
        CAPTION = 0x00C00000,
        CHILD = 0x40000000,
        CHILDWINDOW = 0x40000000,
        CLIPSIBLINGS = 0x04000000,
        DISABLED = 0x08000000,
        DLGFRAME = 0x00400000,
        GROUP = 0x00020000,
        HSCROLL = 0x00100000,
        ICONIC = 0x00100001,
        MAXIMIZE = 0x00100002,
        MAXIMIZEBOX = 0x00010000,
        MINIMIZE = 0x00020001,
        MINIMIZEBOX = 0x00020000,
        OVERLAPPED = 0x00C00000,
        OVERLAPPEDWINDOW = 0x00C00000,
        /// <summary>
        /// 0x80000000 is above int.MaxValue, so it needs unchecked and is negative as an int. Any
        /// combination that includes POPUP is negative too.
        /// </summary>
        POPUP = unchecked((int)0x80000000),
        /// <summary>
        /// POPUPWINDOW is POPUP | BORDER | SYSMENU: 0x80000000 | 0x00800000 | 0x00080000 =
        /// 0x80880000.
        /// </summary>
        POPUPWINDOW = unchecked((int)0x80880000),
        SIZEBOX = 0x00040000,
        SYSMENU = 0x00080000,
        TABSTOP = 0x00010000,
        THICKFRAME = 0x00040000,
        TILED = 0x00C00000,
        /// <summary>
        /// TILEDWINDOW is CAPTION | SYSMENU: 0x00C00000 | 0x00080000 = 0x00C80000.
        /// </summary>
        TILEDWINDOW = 0x00C80000,
        VISIBLE = 0x10000000,
        VSCROLL = 0x00200000
    }

    /// <summary>Gibt die CB-Konstanten an.</summary>
    public enum CB
    {
        /// <summary>
        /// Combo box message numbers, consecutive from 320 (0x0140) to 353. 325 has no member here.
        /// </summary>
        GETEDITSEL = 320,
        LIMITTEXT = 321,
        SETEDITSEL = 322,
        ADDSTRING = 323,
        DELETESTRING = 324,
        GETCOUNT = 326,
        GETCURSEL = 327,
        GETLBTEXT = 328,
        GETLBTEXTLEN = 329,
        INSERTSTRING = 330,
        RESETCONTENT = 331,
        FINDSTRING = 332,
        SELECTSTRING = 333,
        SETCURSEL = 334,
        SHOWDROPDOWN = 335,
        GETITEMDATA = 336,
        SETITEMDATA = 337,
        GETDROPPEDCONTROLRECT = 338,
        SETITEMHEIGHT = 339,
        GETITEMHEIGHT = 340,
        SETEXTENDEDUI = 341,
        GETEXTENDEDUI = 342,
        GETDROPPEDSTATE = 343,
        FINDSTRINGEXACT = 344,
        SETLOCALE = 345,
        GETLOCALE = 346,
        GETTOPINDEX = 347,
        SETTOPINDEX = 348,
        GETHORIZONTALEXTENT = 349,
        SETHORIZONTALEXTENT = 350,
        GETDROPPEDWIDTH = 351,
        SETDROPPEDWIDTH = 352,
        INITSTORAGE = 353
    }
}
