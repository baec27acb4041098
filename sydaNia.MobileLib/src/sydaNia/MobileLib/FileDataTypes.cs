/*
 * Kinds of data file, grouped by area. The values are implicit and sequential, so inserting a
 * member shifts every later number.
 */
namespace sydaNia.MobileLib
{
  public enum FileDataTypes
  {
    /// <summary>
    /// _Unknown is 0, the value an unassigned field holds by default.
    /// </summary>
    _Unknown,

    //##############################################################
    // Auto Increment & Meta Data
    DBInfo,
    /// <summary>
    /// DBInfo is 1 and DeviceAutoIncrement is 2, SyncFiles 3 and SyncLog 4.
    /// </summary>
    DeviceAutoIncrement,
    //##############################################################

    //##############################################################
    // Server/Device Sync
    SyncFiles,
    SyncLog,

    //##############################################################
    // Adressbook
    Master,
    /// <summary>
    /// Master is 5 and Address is 6, in declaration order.
    /// </summary>
    Address,

    //##############################################################
    // Product Catalog
    Catalog,

    //##############################################################
    // Changed/Deleted Objects File
    ObjectChanges,

    //##############################################################
    // Project Files
    ProjectDataSimple,
    /// <summary>
    /// while .prj - File
    /// </summary>
    ProjectData,
    /// <summary>
    /// ProjectMember through ProjectPlace take 11 to 14, counting from _Unknown at 0.
    /// </summary>
    ProjectMember,
    ProjectProcess,
    ProjectMedia,
    ProjectPlace,

    //##############################################################
    // Protocol Files
    ProtocolData,

    //##############################################################
    // User Fields
    UserFields,
    //##############################################################
  }
}
