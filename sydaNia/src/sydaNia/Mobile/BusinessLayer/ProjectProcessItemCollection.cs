using sydaNia.Mobile.API;
using sydaNia.Mobile.BusinessLayer.BusinessObjects;
using System;
using System.Collections.Generic;
using System.Collections;

namespace sydaNia.Mobile.BusinessLayer
{
	/// <summary>
	/// Holds the project's work steps in load order. Each successfully added step gets a running
	/// GlobalRowPos, so the list order and GlobalRowPos agree as long as items enter only through
	/// AddProjectProcessByFields.
	/// </summary>
	public class ProjectProcessItemCollection : BaseItemCollection
	{
    /// <summary>
    /// Next GlobalRowPos to hand out. It is reset to 0 only by Reset, so after a Reset the
    /// numbering starts over at 0.
    /// </summary>
    protected int m_curGlobalRowPos = 0;

    private List<ProjectProcessItem> m_projectProcesses = new List<ProjectProcessItem>();

    /// <summary>
    /// Die Liste der aktuell in der DB vorhandenen <see cref="ProjectProcessItem"/>s
    /// </summary>
    public List<ProjectProcessItem> AllProjectProcesses
    {
      get { return m_projectProcesses; }
      set { m_projectProcesses = value; }
    }
    /// <summary>
    /// Die Liste der aktuell in der DB vorhandenen Unternehmen
    /// </summary>
    public List<ProjectProcessItem> AllProjectCompanies
    {
      // A step counts as a company entry when its Address_ID is neither null nor empty. This
      // returns every such step, so a company with several steps appears several times.
      // GetAllProjectCompanies gives one entry per company.
      get { return m_projectProcesses.FindAll(pjCI=>!string.IsNullOrEmpty(pjCI.Address_ID)); }
    }

    /// <summary>
    /// Eine Liste mit allen Namen der Vorgänge
    /// </summary>
    public List<string> AllProjectProcessNames
    {
      // One name per step, in list order. Duplicates and null descriptions are kept as they are.
      get { return m_projectProcesses.ConvertAll<string>(pjCI => { return pjCI.Description; }); }
    }

    /// <summary>
    /// Gibt <b>true</b> wenn <see cref="AllProjectProcesses"/> mindestens 1 Vorgang enthält
    /// </summary>
    public bool HasProjectProcesss
    {
      get { return m_projectProcesses.Count > 0; }
    }
    /// <summary>
    /// Gibt <b>true</b> wenn in den Vorgängen mindestens 1 Unternehmen enthalten ist
    /// </summary>
    public bool HasProjectCompanies
    {
      // Stops at the first step with an Address_ID. It does not build a filtered list like
      // AllProjectCompanies does.
      get { return m_projectProcesses.FindIndex(pjCI => !string.IsNullOrEmpty(pjCI.Address_ID))!=-1; }
    }



    /// <summary>
    /// Setzt alle private Felder dieser Klasse zurück
    /// </summary>
    public void Reset()
    {
      m_curGlobalRowPos = 0;
      m_projectProcesses.Clear();
      // Clear keeps the old capacity. TrimExcess releases it, so a large earlier load does not
      // keep its memory after a reset.
      m_projectProcesses.TrimExcess();
      this.DataLoaded = false;
      this.HasChanges = false;
    }

    

    #region Find...

    /// <summary>
    /// Gibt anhand der übergebenen ID das entsprechende <see cref="ProjectProcessItem"/> zurück. Wenn kein entsprechendes <see cref="ProjectProcessItem"/> gefunden werden konnte, wird <b>null</b> zurück gelierfert.
    /// </summary>
    /// <param name="aID"><b>string</b>: Die ID des zu findenden <see cref="ProjectProcessItem"/>s</param>
    /// <returns><see cref="ProjectProcessItem"/></returns>
    public ProjectProcessItem GetProjectProcessByID(string aID)
    {
      // List.Find returns null when nothing matches. The comparison here is an exact,
      // case-sensitive ==, unlike the address lookup below.
      try { return m_projectProcesses.Find(pjCI => pjCI.ID == aID); }
      catch { return null; }
    }

    /// <summary>
    /// Gibt alle <see cref="ProjectProcessItem"/> welche an der angegebenen <b>Address_ID</b> hängen zurück. Wenn kein entsprechendes <see cref="ProjectProcessItem"/> gefunden werden konnte, wird <b>null</b> zurück gelierfert.
    /// </summary>
    /// <param name="aAdressID"><b>string</b>: Die <b>Address_ID</b> für welche zu findenden <see cref="ProjectProcessItem"/>s</param>
    /// <returns>List&lt;<see cref="ProjectProcessItem"/>&gt;</returns>
    public List<ProjectProcessItem> GetAllProjectProcessesByAddressID(string aAdressID)
    {
      // The comparison ignores case, so IDs that differ only in letter case match. A null
      // aAdressID matches steps whose Address_ID is null, since String.Compare treats two nulls as
      // equal.
      try { return m_projectProcesses.FindAll(pjCI => string.Compare(pjCI.Address_ID, aAdressID, true)==0); }
      catch { return null; }
    }

    /// <summary>
    /// Gibt alle unique Unternehmen als List&lt;<see cref="ProjectProcessItem"/>&gt; in einem <see cref="ProjectProcessItem"/> verpackt zurück. </br>Zusatzinformationen:</br><see cref="ProjectProcessItem.ProcessCount"/>: Die Anzahl der Vorgänge als ushort</br><see cref="ProjectProcessItem.Process"/>: <b>Vorgänge: {Anzahl der Vorgänge} </b>als string. Falls das Unternehmen nur 1 Vorgang hat, wird <see cref="ProjectProcessItem.Description"/> als <see cref="ProjectProcessItem.Process"/> zurückgegeben. </br>Wenn kein entsprechendes <see cref="ProjectProcessItem"/> gefunden werden konnte, wird <b>null</b> zurück gelierfert.
    /// </summary>
    /// <returns>List&lt;<see cref="ProjectProcessItem"/>&gt;</returns>
    public List<ProjectProcessItem> GetAllProjectCompanies()
    {
      // Returns the first step of each Address_ID as the company's representative. It writes
      // ProcessCount and Process onto the stored items themselves, so the returned objects are the
      // live list entries, not copies.
      try
      {

        // Maps Address_ID to the ID of the first step seen for that address. The address key is
        // case-sensitive here, unlike GetAllProjectProcessesByAddressID.
        Hashtable htDistinct = new Hashtable();
        List<ProjectProcessItem> pjCIs = m_projectProcesses.FindAll(pjCI =>
        {
          if (!string.IsNullOrEmpty(pjCI.Address_ID))
          {
            if (htDistinct.Contains(pjCI.Address_ID))
            {
              // Looks up the representative by its step ID. If two steps share that ID, the ID
              // lookup returns the first one, which may not be the representative.
              ProjectProcessItem pjCI2 = this.GetProjectProcessByID(htDistinct[pjCI.Address_ID].ToString());
              // Counts up the representative's steps. For example, three steps at one address
              // leave ProcessCount 3 and Process "Vorgänge: 3". A company with one step keeps its
              // Description as Process.
              pjCI2.Process = string.Format("Vorgänge: {0}", ++pjCI2.ProcessCount);
            }
            else
            {
              // Resets the count on each call, so running this again does not add to counts left
              // over from an earlier call.
              pjCI.ProcessCount = 1;
              pjCI.Process = pjCI.Description;
              htDistinct.Add(pjCI.Address_ID, pjCI.ID);
              return true;
            }
          }
          return false;
        }
          );

        return pjCIs;
      }
      catch (Exception) { return null; }
    }

    #endregion Find...

    #region AddProjectProcessItems

    /// <summary>
    /// Erstellt ein neues <see cref="ProjectProcessItem"/> und fügt dieses der aktuellen Collection hinzu. Benötigt werden mindestens die folgenden Felder
    /// <see cref="ProjectProcessItem.ID"/></br>
    /// <see cref="ProjectProcessItem.IDParent"/></br>
    /// <see cref="ProjectProcessItem.RowPos"/></br>
    /// </summary>
    /// <param name="aFieldData">
    /// <p>Enthält die Daten in folgendem Aufbau:</p><br/><p><i>Type /{<i>mindestens</i> GUID_ID, GUID_Parent(<i>quasi GUID_ProjectProcess</i>), RowPos, Description, Address_GUID, AddressName, Contact_GUID, InstructState, StartDate, EndDate, RealStartDate, RealCheckDate, RealProgress, ModifyDate }</i><br/>z.b. </p><p><i>ProjectProcess / 7324234-asd2-1232-345432342375, 1234-asd2-4244-fgh6765432342375, 4, Bla, 5465-skl2-4235-sfg54, "Firma XYZ", 545345-ghj2-8765-hzr3, "Kontakt", Verlegung, 11.03.2012, 11.03.2012, 11.03.2012, 11.03.2012, 100, 11.03.2012</i><br/></p>
    /// </param>
    /// <param name="result"><b>bool</b>: Gibt zurück ob die entsprechenden Felder in der ihnen vorausgesetzten Reihenfolge übergeben wurden. Bei <b>false</b> wird den Client ein Fehler angezeigt.</param>
    /// <returns><see cref="ProjectProcessItem"/>: Gibt das erstellte <see cref="ProjectProcessItem"/> zurück, wenn ein Projektvorgang aus den Daten erstellt werden konnte. Wenn die Daten nicht ausgereicht haben, um einen Projektvorgang zu erstellen wird <b>null</b> zurückgegeben.</returns>
    public ProjectProcessItem AddProjectProcessByFields(string[] aFieldData, out bool result)
    {
      result = false;
      // The record must have exactly as many fields as the structure, otherwise nothing is read.
      // Field meaning comes from the position of the name in FileStructure, not from the order of
      // the cases below.
      if (SingleItemFileStruct != null && aFieldData.Length == SingleItemFileStruct.FileStructure.Length)
      {
        // Unknown field names in the structure are ignored by the switch, so those columns are
        // silently dropped.
        ProjectProcessItem pjCI = new ProjectProcessItem(null);
        for (int i = 0; i < SingleItemFileStruct.FileStructure.Length; i++)
        {
          switch (SingleItemFileStruct.FileStructure[i])
          {
              #region switch Fields
            case "GUID_ID":
              pjCI.ID = Utility.CheckNullString(aFieldData[i], null);
              break;

            case "GUID_Parent":
              pjCI.IDParent = Utility.CheckNullString(aFieldData[i], null);
              break;

            case "RowPos":
              // -1 marks a missing or unreadable number. GetProjectProcessFields writes -1 back
              // out as an empty field only for RealProgress. RowPos -1 is written back as "-1".
              pjCI.RowPos = Utility.GetINTPartFromString(aFieldData[i], -1);
              break;

            case "Description":
              pjCI.Description = Utility.CheckNullString(aFieldData[i], null);
              break;

            case "Address_GUID":
              pjCI.Address_ID = Utility.CheckNullString(aFieldData[i], null);
              break;

            case "AddressName":
              pjCI.AddressName = Utility.CheckNullString(aFieldData[i], null);
              break;

            case "AddressPerson":
              pjCI.AddressPerson = Utility.CheckNullString(aFieldData[i], null);
              break;

            case "Contact_GUID":
              pjCI.Contact_ID = Utility.CheckNullString(aFieldData[i], null);
              break;

            case "ContactName":
              pjCI.ContactName = Utility.CheckNullString(aFieldData[i], null);
              break;

            case "InstructState":
              pjCI.InstructState = Utility.CheckNullString(aFieldData[i], null);
              break;

            case "StartDate":
              pjCI.SetStartDate(Utility.CheckNullString(aFieldData[i], null));
              break;

            case "EndDate":
              pjCI.SetEndDate(Utility.CheckNullString(aFieldData[i], null));
              break;

            case "RealStartDate":
              pjCI.SetRealStartDate(Utility.CheckNullString(aFieldData[i], null));
              break;

            case "RealCheckDate":
              pjCI.SetRealCheckDate(Utility.CheckNullString(aFieldData[i], null));
              break;

            case "RealProgress":
              pjCI.RealProgress = Utility.GetINTPartFromString(aFieldData[i], -1);
              break;

            case "ModifyDate":
              pjCI.SetModifyDate(Utility.CheckNullString(aFieldData[i], null));
              break;

              #endregion switch Fields


          }
        }
        // Items that fail IsValid are dropped: they do not use up a GlobalRowPos and result stays
        // false.
        if (ProjectProcessItem.IsValid(pjCI))
        {
          // The post-increment gives the first valid item 0, the next 1, and so on.
          pjCI.GlobalRowPos = m_curGlobalRowPos++;
          m_projectProcesses.Add(pjCI);
          result = true;
          return pjCI;
        }
      }

      return null;
    }
    #endregion AddProjectProcessItems

    #region GetFields

    /// <summary>
    /// Gibt ein <b>string</b>[] mit der aktuellen Struktur zurück welches entsprechend mit den Informationen aus dem als Parameterübergebenen <see cref="ProjectProcessItem"/> gefüllt ist.
    /// </summary>
    /// <param name="aPJCI"><see cref="ProjectProcessItem"/>: Der Projektvorgang mit den Informationen</param>
    /// <param name="result"><b>bool</b> gibt an ob die Daten übergeben werden konnten</param>
    /// <returns><b>string</b>[]</returns>
    public string[] GetProjectProcessFields(ProjectProcessItem aPJCI, out bool result)
    {
      result = false;
      // The array follows the same FileStructure order as the reader, so a record written here can
      // be read back by AddProjectProcessByFields. Fields with no matching case stay null.
      if (SingleItemFileStruct != null && aPJCI != null)
      {
        string[] sFields = new string[SingleItemFileStruct.FileStructure.Length];
        for (int i = 0; i < SingleItemFileStruct.FileStructure.Length; i++)
        {
          switch (SingleItemFileStruct.FileStructure[i])
          {
              #region switch Fields
            case "GUID_ID":
              sFields[i] = aPJCI.ID;
              break;

            case "GUID_Parent":
              sFields[i] = aPJCI.IDParent;
              break;

            case "RowPos":
              sFields[i] = aPJCI.RowPos.ToString();
              break;

            case "Description":
              sFields[i] = aPJCI.Description;
              break;

            case "Address_GUID":
              sFields[i] = aPJCI.Address_ID;
              break;

            case "AddressName":
              sFields[i] = aPJCI.AddressName;
              break;

            case "AddressPerson":
              sFields[i] = aPJCI.AddressPerson;
              break;

            case "Contact_GUID":
              sFields[i] = aPJCI.Contact_ID;
              break;

            case "ContactName":
              sFields[i] = aPJCI.ContactName;
              break;

            case "InstructState":
              sFields[i] = aPJCI.InstructState;
              break;

            case "StartDate":
              sFields[i] = Utility.GetSortableDateTimeString(aPJCI.StartDate);
              break;

            case "EndDate":
              sFields[i] = Utility.GetSortableDateTimeString(aPJCI.EndDate);
              break;

            case "RealStartDate":
              sFields[i] = Utility.GetSortableDateTimeString(aPJCI.RealStartDate);
              break;

            case "RealCheckDate":
              sFields[i] = Utility.GetSortableDateTimeString(aPJCI.RealCheckDate);
              break;

            case "RealProgress":
              // Turns the -1 "unknown" marker back into an empty field, so reading it again gives
              // -1 once more.
              sFields[i] = aPJCI.RealProgress==-1?"":aPJCI.RealProgress.ToString();
              break;

            case "ModifyDate":
              sFields[i] = Utility.GetSortableDateTimeString(aPJCI.ModifyDate);
              break;
              #endregion switch Fields

          }
        }
        result = true;
        return sFields;
      }
      return null;
    }
    #endregion GetFields

	}
}
