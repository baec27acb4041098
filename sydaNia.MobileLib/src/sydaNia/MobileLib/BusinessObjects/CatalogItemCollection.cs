/*
 * Holds catalog items in a dictionary keyed by item ID and moves them between that dictionary and
 * a tagged CSV file. LoadFromFile clears the collection, parses the file and passes each record
 * through AddCatalogItemByFields. With aSetFileStructure it also keeps the file's field layout,
 * which SaveToFile needs. SaveToFile turns each item back into fields in that same layout through
 * GetCatalogFields. Merge, AddNewCatalogItem and RemoveItemsByID change the dictionary in place,
 * and HasChanges and AcceptChanges read and reset the items' dirty state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using sydaNia.MobileLib.Data;

namespace sydaNia.MobileLib.BusinessObjects
{
  /// <summary>
  /// Katalogobjekt, in dem eine Dictionary von CatalogItems gehalten wird.
  /// </summary>
  public class CatalogItemCollection : BaseItemCollection
  {
    /// <summary>
    /// Daten-Dictionary
    /// </summary>
    Dictionary<String, CatalogItem> m_Items = new Dictionary<String,CatalogItem>();// nicht mehr sortiert

    /// <summary>
    /// Katalogdaten-Dictionary
    /// </summary>
    public Dictionary<String, CatalogItem> Items
    {
      // Returns the dictionary itself, not a copy, so changes made by callers act on this
      // collection.
      get { return m_Items; }
    }
    /// <summary>
    /// Wieviele Katalogdaten sind im Dictionary vorhanden?
    /// </summary>
    public Int32 ItemCount
    {
      get
      {
        return m_Items.Count;
      }
    }
    /// <summary>
    /// Gibt es Katalogdaten?
    /// </summary>
    public Boolean HasCatalogs
    {
      get
      {
        return m_Items.Count > 0;
      }
    }
    /// <summary>
    /// Katalogdaten vergessen...
    /// </summary>
    public void Reset() 
    {
      // A new dictionary is created instead of clearing the old one, so a reference taken earlier
      // through Items still holds the old items.
      m_Items = new Dictionary<String, CatalogItem>();
      DataLoaded = false;
    }
    /// <summary>
    /// Katalogdaten mit ID suchen
    /// </summary>
    public CatalogItem GetCatalogByID(String aID)
    {
      // TryGetValue throws on a null key, and the catch turns that into null, the same result as
      // for an unknown ID.
      try
      {
        CatalogItem cat = null;
        m_Items.TryGetValue(aID, out cat);
        return cat;
      }
      catch { return null; }
    }
    
    /// <summary>
    /// Katalogdaten aus Datei laden
    /// </summary>
    public Boolean LoadFromFile(String aFilePath, String aDB_ID, Boolean aSetFileStructure, out String errorInfo)
    {
      errorInfo = null;
      Boolean success = false;
      // Reset runs first, so after a failure the collection holds at most the records read before
      // it, and DataLoaded is false.
      Reset();
      try
      {
        if (File.Exists(aFilePath))
        {
          TagCSVParseData parsedData = CSVFile.ParseDataFromTagCSV(aFilePath, FileDataTypes.Catalog, BusinessItemTypes._Unknown, LoadTypes._Unknown, FileLoadStructure.FileTag);
          if (parsedData != null && parsedData.HasLoadedTables)//null: DB neu
          {
            TagCSVParseDataTable dTable = parsedData.GetTableData(BusinessItemTypes.Catalog);
            if (dTable != null)
            {
              if (aSetFileStructure)
              {
                // The layout is kept only on request, and SaveToFile refuses to write without it.
                this.SingleItemFileStruct = new TagFileStructInfo(dTable.TableCheck.TableName, dTable.TableCheck.FieldStructure);
              }
              foreach (String[] itemData in dTable.TableData)
              {
                // A record whose field count differs from the header, or that fails validation,
                // stops the load at once, and the records added before it stay in the dictionary.
                // A duplicate ID makes Dictionary.Add throw, which ends in the catch below.
                AddCatalogItemByFields(dTable.TableCheck.FieldStructure, itemData, out success);
                if (!success)
                {
                  // The rejected record is shown joined with ';', so fields a, b and c appear as
                  // 'a;b;c'.
                  errorInfo = String.Format("Die Daten aus\r\n{0}\r\nkönnen nicht geladen werden!\r\nHinweis: Datensatz [{1}]\r\nungültig?", aFilePath, itemData != null ? String.Join(";", itemData) : null);
                  return false;
                }
              }
              // DB_ID and DataLoaded are set only after every record was accepted.
              DB_ID = aDB_ID;
              DataLoaded = true;
              success = true;
            }
            else
            {
              errorInfo = String.Format("Keine Daten vom Typ {0} gefunden!", BusinessItemTypes.Catalog);
            }
          }
          else
          {
            errorInfo = String.Format("Katalogdaten aus\r\n{0}\r\nkönnen nicht geladen werden!", aFilePath);
          }
        }
        else
        {
          errorInfo = String.Format("Katalogdaten können nicht geladen werden!\r\nHinweis: Datei '{0}'\r\nnicht gefunden!", aFilePath);
        }
      }
      catch (Exception ex) 
      { 
        errorInfo = "Schwerer Fehler beim Laden der Katalogdaten:\r\n" + ex.Message;       
      }
      return success;
    }
    /// <summary>
    /// Katalogdaten in tagCSV-Datei schreiben
    /// </summary>
    public Boolean SaveToFile(String aFilePath, out BaseItem latestModifiedItem, out String errorInfo)
    {
      latestModifiedItem = null;
      errorInfo = null;
      Boolean success = false;
      // The layout comes from LoadFromFile with aSetFileStructure; without it there is no field
      // order to write.
      if (SingleItemFileStruct == null)
      {
        errorInfo = "Fehler beim Speichern der Katalogdaten! Feldstruktur unbekannt";
        return success;
      }
      try
      {
        // The whole file is built in memory first, so the file on disk is only replaced after
        // every item was converted.
        StringBuilder sBuilder = new StringBuilder();
        if (CSVFile.FillTagFile_BeginSection(SingleItemFileStruct, ref sBuilder))
        {
          sBuilder.Append("\r\n");//Datentitelzeile abschließen
          // success is set per item; with no items the file is written with the section only.
          foreach (CatalogItem catI in m_Items.Values)
          {
            // Among dirty items, this keeps the one whose ModifyDateString is greatest by
            // case-insensitive string comparison, not by a parsed date.
            if (catI.IsDirty && (latestModifiedItem == null || String.Compare(latestModifiedItem.ModifyDateString, catI.ModifyDateString, true) < 0))
            {
              latestModifiedItem = catI;
            }            
            String[] fieldData = GetCatalogFields(catI, SingleItemFileStruct, out success);
            if (success)
            {
              // Fields are separated by 'þ', and null fields are written as empty text.
              sBuilder.Append(String.Join('þ'.ToString(), fieldData));
              sBuilder.Append("\r\n");
            }
            else
            {
              errorInfo = String.Format("Fehler beim Schreiben der TagFile_Daten:\r\n[{0}]\r\nID: {1}", SingleItemFileStruct.FileTableName, catI.ID);
              success = false;
              break;
            }
          }
          // With no items, success still holds its start value false, so the Count check lets a
          // file with an empty section be written.
          if ((success || m_Items.Count == 0) && CSVFile.FillTagFile_EndSection(SingleItemFileStruct, ref sBuilder))
          {
            // Append is false, so an existing file is overwritten, written in Encoding.Default.
            using (StreamWriter sw = new StreamWriter(aFilePath, false, Encoding.Default, sBuilder.Length))
            {
              sw.Write(sBuilder.ToString());
              success = true;
            }
          }
        }
      } 
      catch (Exception ex) 
      {
        errorInfo = "Schwerer Fehler beim Speichern der Katalogdaten:\r\n" + ex.Message;
      }
      return success;
    }
    /// <summary>
    /// Katalogdatenset anfügen anhand des Feldarrays, Struktur gemäß aFieldStructure
    /// </summary>
    public CatalogItem AddCatalogItemByFields(String[] aFieldStructure, String[] aFieldData, out Boolean result)
    {
      // Fields are matched by column name, so the values must follow the order of aFieldStructure,
      // and names other than the five below are ignored.
      result = false;
      if (aFieldStructure != null)
      {
        // A length mismatch adds nothing and returns null with result false.
        if (aFieldData.Length == aFieldStructure.Length)
        {
          CatalogItem catItem = new CatalogItem(null);// SOLL > null, ansonsten ungültig
          for (int i = 0; i < aFieldStructure.Length; i++)
          {
            switch (aFieldStructure[i])
            {
              case "GUID_ID": catItem.ID = Utility.CheckNullString(aFieldData[i], null); break;
              case "GUID_Parent": catItem.ID_Parent = Utility.CheckNullString(aFieldData[i], null); break;
              case "Description": catItem.Description = aFieldData[i]; break;
              case "RowPos": catItem.RowPos = aFieldData[i]; break;
              case "ModifyDate": catItem.SetModifyDate(aFieldData[i]); break;
              //sonst nicht benötigt für CatalogItem...
            }
          }
          // Only valid items are added. Add throws if the ID is already present, so a duplicate
          // never overwrites an existing item.
          if (BaseItem.IsValid(catItem))//Kategorie OK?
          {
            m_Items.Add(catItem.ID, catItem);
            result = true;
            return catItem;
          }
        }      
      }
      return null;
    }
    /// <summary>
    /// CatalogItem in  Feldarray umwandeln anhand aFileStruct
    /// </summary>
    public String[] GetCatalogFields(CatalogItem aCatI, TagFileStructInfo aFileStruct, out Boolean result)
    {
      result = false;
      if (aFileStruct == null)
      {
        // A null layout falls back to the one kept from loading, and if that is null too, the
        // method returns null.
        aFileStruct = SingleItemFileStruct;
      }
      if (aFileStruct != null)
      {
        if (aCatI != null)
        {
          String[] fileStruct = aFileStruct.FileStructure;
          Int32 fCount = fileStruct.Length;
          String[] resFields = new String[fCount];
          for (Int32 i = 0; i < fCount; i++)
          {
            // Columns other than the five known names stay null in the result array.
            switch (fileStruct[i])
            {
              case "GUID_ID": resFields[i] = aCatI.ID; break;
              case "GUID_Parent": resFields[i] = aCatI.ID_Parent; break;
              case "Description": resFields[i] = aCatI.Description; break;
              case "RowPos": resFields[i] = aCatI.RowPos; break;
              case "ModifyDate": resFields[i] = aCatI.ModifyDateString; break;
          //sonst nicht benötigt für CatalogItem...
            }
          }
          result = true;
          return resFields;
        }
      }
      return null;
    }
    /// <summary>
    /// neue CatalogItem anfügen
    /// </summary>
    public CatalogItem AddNewCatalogItem(String aParentCatalogID, String aDescription, out Boolean result)
    {
      result = false;
      // The new item gets a fresh compact GUID as its ID plus the given parent and description,
      // and New receives the current local time.
      CatalogItem catI = new CatalogItem(Utility.GetNewCompactGUID());
      catI.ID_Parent = aParentCatalogID;
      catI.Description = aDescription;
      catI.New(DateTime.Now);
      if (BaseItem.IsValid(catI))
      {
        m_Items.Add(catI.ID, catI);
        result = true;
        return catI;
      }
      return null;
    }
    /// <summary>
    /// es wird ein Merge mit allen Einträgen in aMergeItems gemacht, bis auf alle gelöschten 
    /// </summary>
    public Boolean Merge(Dictionary<String, CatalogItem> aMergeItems, List<ObjectDeletedItem> aDeleteItems, out String errorInfo)
    {
      errorInfo = null;
      Boolean success = false;
      try 
      {
        foreach (CatalogItem mergeItem in aMergeItems.Values)
        {
          // Items whose ID is already present are skipped, so local versions win over incoming
          // ones. Incoming items are added as the same objects, not copies.
          if (BaseItem.IsValid(mergeItem) && !m_Items.ContainsKey(mergeItem.ID))//noch nicht vorhanden?
          {
            // Exists scans the whole delete list once for each candidate item.
            if (!aDeleteItems.Exists(delI => delI.Object_GUID == mergeItem.ID))//und nicht gelöscht?
            {
               m_Items.Add(mergeItem.ID, mergeItem);//Datensatz übernehmen...
            }
          }
        }
        // success is true even when nothing was added. Only an exception gives false, and items
        // added before it stay.
        success = true;
      } 
      catch(Exception ex) 
      { 
        errorInfo = "Fehler beim Abgleich der Katalogdaten:\r\n" + ex.Message;
      }
      return success;
    }
    /// <summary>
    /// alle von der Liste aIDList im Dicitonary entfernen
    /// </summary>
    public Boolean RemoveItemsByID(List<String> aIDList)
    {
      Boolean success = false;
      try
      {
        // IDs not in the dictionary are ignored. A null ID makes Remove throw, which returns false
        // and keeps the removals made before it.
        foreach (String aID in aIDList)
        {
          m_Items.Remove(aID);
        }
        success = true;
      }
      catch (Exception) { }
      return success;
    }
    /// <summary>
    /// DirtyFlag zurücksetzen
    /// </summary>
    public override void AcceptChanges()
    {
      foreach (CatalogItem catI in m_Items.Values)
      {
        catI.DirtyState = DirtyStates.Unchanged;
      }
    }
    /// <summary>
    /// haben sich Daten geändert?
    /// </summary>
    public override bool HasChanges()
    {
      // Returns at the first dirty item, and an empty collection reports no changes.
      foreach (CatalogItem catI in m_Items.Values)
      {
        if (catI.IsDirty)
        {
          return true;
        }
      }
      return false;
    }
  }
}
