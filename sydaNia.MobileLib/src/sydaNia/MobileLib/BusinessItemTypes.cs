using System;

namespace sydaNia.MobileLib
{
  /// <summary>
  /// Flags: each base member owns one bit, so values combine with | and are tested with &amp;.
  /// _Unknown is 0, so (x &amp; _Unknown) == _Unknown holds for every x; compare with == instead.
  /// </summary>
  [Flags]
  public enum BusinessItemTypes
  {
    _Unknown = 0,
    //##############################################################
    // Auto Increments and Meta Data

    ProjectAutoIncrement = 0x00000001,
    MDataInstructState = 0x00000002,
    MDataTemperature = 0x00000004,
    MDataWeather = 0x00000008,
    MDataWind = 0x00000010,
    MDataPhase = 0x00000020,
    MDataHumindy = 0x00000040,
    MDataEmployee = 0x00000080,
    MDataProtType = 0x00000100,
    MDataProjectNoteType = 0x00000200,
    MDataReportPriority = 0x00000400,
    MDataNoteSubject = 0x00000800,
    MDataUserFieldsLabels = 0x00001000,
    /// <summary>
    /// MDataComplete is 0x1FFC: every bit from MDataTemperature to MDataUserFieldsLabels, leaving
    /// out ProjectAutoIncrement and MDataInstructState.
    /// </summary>
    MDataComplete = MDataTemperature | MDataWeather | MDataWind | MDataPhase | MDataHumindy | MDataEmployee | MDataProtType | MDataProjectNoteType | MDataReportPriority | MDataNoteSubject | MDataUserFieldsLabels,
    //##############################################################

    //##############################################################
    // Modifieable Business Items

    Contact = 0x00002000,
    Catalog = 0x00004000,

    Project = 0x00008000,
    ProjectMember = 0x00010000,
    ProjectProcess = 0x00020000,
    ProjectMedia = 0x00040000,
    /// <summary>
    /// For Compatibility with older versions....
    /// </summary>
    ProjectPlace = 0x00080000,
    
    /// <summary>
    /// This is Main BusinessItem in ProtocolTabPage
    /// </summary>
    Protocol = 0x00100000,
    /// <summary>
    /// For Compatibility with older versions....
    /// </summary>
    ProtocolMember = 0x00200000,
    /// <summary>
    /// For Compatibility with older versions....
    /// </summary>
    ProtocolProcess = 0x00400000,
    ProtocolReport = 0x00800000,
    ProtocolDetails = ProtocolMember | ProtocolProcess | ProtocolReport,
    /// <summary>
    /// ProtocolDetails is 0x00E00000; ProtocolComplete adds Protocol for 0x00F00000.
    /// </summary>
    ProtocolComplete = Protocol | ProtocolDetails,
    //##############################################################

    //##############################################################
    // Meta Data Helpers and other Items

    DBInfo = 0x01000000,
    SyncLog = 0x02000000,
    DeletedObject = 0x04000000,
    ChangedObject = 0x08000000,
    /// <summary>
    /// ObjectChanges is 0x0C000000, both change-tracking bits.
    /// </summary>
    ObjectChanges = DeletedObject | ChangedObject,

    UserFields = 0x10000000,
    ProtocolPicture = 0x20000000
    //##############################################################
  }
}
