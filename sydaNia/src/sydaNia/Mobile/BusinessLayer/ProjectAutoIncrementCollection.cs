using sydaNia.Mobile.API;
using sydaNia.Mobile.BusinessLayer.BusinessObjects;
using System;
using System.Collections.Generic;

namespace sydaNia.Mobile.BusinessLayer
{
	/// <summary>
	/// Holds per-project running numbers for protocols and reports. There is at most one item per
	/// project only as long as items are created through the Increment methods, because
	/// AddProjectAutoIncrementItem itself does not check for duplicates.
	/// </summary>
	public class ProjectAutoIncrementCollection : BaseItemCollection
	{

    /// <summary>
    /// Die Liste der aktuell in der DB vorhandenen <see cref="ProjectAutoIncrementItem"/>s
    /// </summary>
    public List<ProjectAutoIncrementItem> AllProjectAutoIncrements
    {
      get { return m_ProjectIncrements; }
      set { m_ProjectIncrements = value; }
    }

    private List<ProjectAutoIncrementItem> m_ProjectIncrements = new List<ProjectAutoIncrementItem>();

		public ProjectAutoIncrementCollection()
    {
      // The field order here sets both the expected record layout for reading and the column order
      // for writing.
      this.SingleItemFileStruct = new TagFileStructInfo("ProjectAutoIncrement",
        new[] { "Project_GUID"
          ,"Protocol_IncValue"
          ,"Report_IncValue"
          ,"ModifyDate"
      });
    }
    /// <summary>
    /// Gibt <b>true</b> wenn <see cref="AllProjectAutoIncrements"/> mindestens 1 Projektautoinkrement enthält
    /// </summary>
    public bool HasProjectAutoIncrements
    {
      get { return m_ProjectIncrements.Count > 0; }
    }

    
    /// <summary>
    /// Setzt alle privaten Felder dieser Klasse zurück
    /// </summary>
    public void Reset()
    {
      m_ProjectIncrements.Clear();
      m_ProjectIncrements.TrimExcess();
      this.DataLoaded = false;
      this.HasChanges = false;
    }

    #region Find...

    /// <summary>
    /// Gibt anhand der übergebenen ProjektID das entsprechende <see cref="ProjectAutoIncrementItem"/> zurück. Wenn kein entsprechendes <see cref="ProjectAutoIncrementItem"/> gefunden werden konnte, wird <b>null</b> zurück gelierfert.
    /// </summary>
    /// <param name="aProjectID"><b>string</b>: Die <b>ProjectID</b> der zu findenden <see cref="ProjectAutoIncrementItem"/>s</param>
    /// <returns><see cref="ProjectAutoIncrementItem"/></returns>
    public ProjectAutoIncrementItem GetProjectAutoIncrementItemByProjID(string aProjectID)
    {
      // The project ID is compared ignoring case. If there are duplicates, the first match wins,
      // so later entries for the same project are never incremented.
      try { return m_ProjectIncrements.Find(pjAII => string.Compare(pjAII.Project_ID, aProjectID, true)==0); }
      catch { return null; }
    } 

    #endregion Find...

    #region IncrementValues

    /// <summary>
    /// Aktualisiert den Autoinkrement der übergebenen Projekt-ID. Falls noch kein <see cref="ProjectAutoIncrementItem"/> mit dieser Projekt-ID vorhanden ist, so wird ein neues erstellt.
    /// </summary>
    /// <param name="aProjectID">Die ProjektID des zu inkrementierenden Projektes</param>
    /// <returns>Gibt den inkrementierten Inkrementwert zurück</returns>
    public int IncrementProtocolValueByProjID(string aProjectID)
    {
      ProjectAutoIncrementItem pjAI = GetProjectAutoIncrementItemByProjID(aProjectID);
      if (pjAI == null)
      {
        // Creates the entry on first use. Adding fails only for a null or empty project ID, which
        // then raises this exception instead of returning a number.
        if ((pjAI = this.AddProjectAutoIncrementItem(aProjectID)) == null)
          throw new NullReferenceException("ProjectAutoIncrementItem konnte nicht hinzugefügt werden!");
      }
      // A new entry starts from the item's initial value, so the first number returned is that
      // value plus one. The protocol and report counters advance independently of each other.
      pjAI.Protocol_IncValue++;
      pjAI.SetModifyDate(DateTime.Now);
      // Marks the collection as changed so the new number is saved. Without this, the same number
      // could be handed out again after a reload.
      this.HasChanges = true;
      return pjAI.Protocol_IncValue;
    }

    /// <summary>
    /// Aktualisiert den Autoinkrement der übergebenen Projekt-ID. Falls noch kein <see cref="ProjectAutoIncrementItem"/> mit dieser Projekt-ID vorhanden ist, so wird ein neues erstellt.
    /// </summary>
    /// <param name="aProjectID">Die ProjektID des zu inkrementierenden Projektes</param>
    /// <returns>Gibt den inkrementierten Inkrementwert zurück</returns>
    public int IncrementReportValueByProjID(string aProjectID)
    {
      ProjectAutoIncrementItem pjAI = GetProjectAutoIncrementItemByProjID(aProjectID);
      if (pjAI == null)
      {
        if ((pjAI = this.AddProjectAutoIncrementItem(aProjectID)) == null)
          throw new NullReferenceException("ProjectAutoIncrementItem konnte nicht hinzugefügt werden!");
      }
      pjAI.Report_IncValue++;
      pjAI.SetModifyDate(DateTime.Now);
      this.HasChanges = true;
      return pjAI.Report_IncValue;
    } 

    /// <summary>
    /// Erstellt ein neues <see cref="ProjectAutoIncrementItem"/> und fügt dieses der aktuellen Collection hinzu.
    /// <see cref="ProjectAutoIncrementItem.Project_ID"/></br>
    /// </summary>
    /// <param name="aFieldData">
    /// <p>Enthält die Daten in folgendem Aufbau:</p><br/><p><i>Type /{<i>mindestens</i> GUID_Project, Protocol_IncValue, Report_IncValue, ModifyDate }</i><br/>z.b. </p><p><i>ProjectAutoIncrement / 7324234-asd2-1232-345432342375, 1, 999, 11.03.2012</i><br/></p>
    /// </param>
    /// <param name="result"><b>bool</b>: Gibt zurück ob die entsprechenden Felder in der ihnen vorausgesetzten Reihenfolge übergeben wurden. Bei <b>false</b> wird den Client ein Fehler angezeigt.</param>
    /// <returns><see cref="ProjectAutoIncrementItem"/>: Gibt das erstellte <see cref="ProjectAutoIncrementItem"/> zurück, wenn ein <see cref="ProjectAutoIncrementItem"/> aus den Daten erstellt werden konnte. Wenn die Daten nicht ausgereicht haben, um einen <see cref="ProjectAutoIncrementItem"/> zu erstellen wird <b>null</b> zurückgegeben.</returns>
    public ProjectAutoIncrementItem AddProjectAutoIncrementItemByFields(string[] aFieldData, out bool result)
    {
      result = false;
      // Same fixed-length rule as the work steps: a record with the wrong field count is rejected
      // without reading any field.
      if (SingleItemFileStruct != null && aFieldData.Length == SingleItemFileStruct.FileStructure.Length)
      {
        ProjectAutoIncrementItem pjAII = new ProjectAutoIncrementItem(null);
        for (int i = 0; i < SingleItemFileStruct.FileStructure.Length; i++)
        {
          switch (SingleItemFileStruct.FileStructure[i])
          {
              #region switch Fields

            case "Project_GUID":
              pjAII.Project_ID = Utility.CheckNullString(aFieldData[i], null);
              break;

            case "Protocol_IncValue":
              // Missing or unreadable counters start at 0, so the next increment returns 1.
              pjAII.Protocol_IncValue = Utility.GetINTPartFromString(aFieldData[i], 0);
              break;

            case "Report_IncValue":
              pjAII.Report_IncValue = Utility.GetINTPartFromString(aFieldData[i], 0);
              break;

            case "ModifyDate":
              pjAII.SetModifyDate(Utility.CheckNullString(aFieldData[i], null));
              break;

            default:
              break;
              #endregion switch Fields
          }
        }
        // An empty Project_ID is kept here, since only null is rejected. This is looser than
        // AddProjectAutoIncrementItem, which also rejects empty IDs. An existing entry for the
        // same project is not checked, so a duplicate record is added after the first one.
        if (pjAII.Project_ID != null)
        {
          m_ProjectIncrements.Add(pjAII);
          result = true;
          return pjAII;
        }
      }
      return null;
    }
    #endregion IncrementValues

    #region GetFields


    /// <summary>
    /// Gibt ein <b>string</b>[] mit der aktuellen Struktur zurück welches entsprechend mit den Informationen aus dem als Parameterübergebenen 
    /// <see cref="ProjectAutoIncrementItem"/> gefüllt ist.
    /// </summary>
    /// <param name="aPJAII"><see cref="ProjectAutoIncrementItem"/>: Der Projektautoinkrement mit den Informationen</param>
    /// <param name="result"><b>bool</b> gibt an ob die Daten übergeben werden konnten</param>
    /// <returns><b>string</b>[]</returns>
    public string[] GetProjectAutoIncrementFields(ProjectAutoIncrementItem aPJAII, out bool result)
    {
      result = false;
      if (SingleItemFileStruct != null && aPJAII != null)
      {
        string[] sFields = new string[SingleItemFileStruct.FileStructure.Length];
        for (int i = 0; i < SingleItemFileStruct.FileStructure.Length; i++)
        {
          switch (SingleItemFileStruct.FileStructure[i])
          {
              #region switch Fields

            case "Project_GUID":
              sFields[i] = aPJAII.Project_ID;
              break;

            case "Protocol_IncValue":
              sFields[i] = aPJAII.Protocol_IncValue.ToString();
              break;

            case "Report_IncValue":
              sFields[i] = aPJAII.Report_IncValue.ToString();
              break;

            case "ModifyDate":
              sFields[i] = Utility.GetSortableDateTimeString(aPJAII.ModifyDate);
              break;

            default:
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


    #region AddProjectAutoIncrement

    /// <summary>
    /// Erstellt ein neues <see cref="ProjectAutoIncrementItem"/> und fügt es der Collection hinzu
    /// </summary>
    /// <param name="aProjectID">String: Die ProjektID des neuen <see cref="ProjectAutoIncrementItem"/></param>
    /// <returns><see cref="ProjectAutoIncrementItem"/></returns>
    public ProjectAutoIncrementItem AddProjectAutoIncrementItem(string aProjectID)
    {
      // The same project can be added twice. Callers that want a single counter per project look
      // it up first, as the Increment methods do.
      if (!string.IsNullOrEmpty(aProjectID))
      {
        ProjectAutoIncrementItem pjAI = new ProjectAutoIncrementItem(null);
        pjAI.Project_ID = aProjectID;
        m_ProjectIncrements.Add(pjAI);
        return pjAI;
      }
      return null;
    } 

    #endregion AddProjectAutoIncrement

	}
}
