using System;

namespace sydaNia.MobileLib.BusinessObjects
{
  /// <summary>
  /// Record of a deleted object: its type, project GUID, object GUID and path.
  /// </summary>
  public class ObjectDeletedItem
  {
    public BusinessItemTypes SourceType { get; set; }

    /// <summary>
    /// GUID des Projekts, who Item deleted
    /// </summary>
    public string Project_GUID { get; set; }

    /// <summary>
    /// Object GUID of deleted Item
    /// </summary>
    public string Object_GUID { get; set; }


    public string Object_Path { get; set; }
  }
}
