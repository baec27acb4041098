using System;

namespace sydaNia.MobileLib.BusinessObjects
{
  /// <summary>
  /// Struct-Klasse für Adressinformationen, die an Projekt hängen
  /// </summary>
  public class ProjectUsedAddressInfoItem
  {
    /// <summary>
    /// Plain field holder; nothing here is checked or given a default.
    /// </summary>
    public String AddressID;
    public ProjectAddressInfoTypes InfoType;
    public String InfoID_Or_Text;//ID von _Contacts, _Regions, _Catalogs 
    public bool InfoIsOnlyID;
  }
}
