/*
 * Holds parsed tag-CSV tables, each pairing its check result with its raw rows, and looks up a
 * table by business item type.
 */
using System.Collections.Generic;

namespace sydaNia.MobileLib.Data
{
    public class TagCSVParseData
    {
      public List<TagCSVParseDataTable> Tables;
      public bool HasLoadedTables
      {
        get { return Tables != null && Tables.Count > 0; }
      }
      
      public TagCSVParseDataTable GetTableData( BusinessItemTypes aBusinessItemType )
      {
        // Find returns the first matching table, or null when none matches. Tables must be
        // non-null here, unlike in HasLoadedTables.
        return Tables.Find( delegate( TagCSVParseDataTable pdt )
        {
          return pdt.TableCheck.BusinessItemType == aBusinessItemType;
        } );
      }
    }
    
    public class TagCSVParseDataTable
    {
      public TagFileCheckResult TableCheck;
      public List<string[]> TableData;
    }
}
