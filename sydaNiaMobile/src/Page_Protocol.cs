/*
 * Shows the current project's protocols in one list and the selected protocol's editable fields in
 * a second list, switching between two stacked panels. When the list shows existing protocols,
 * picking a row loads that protocol through the parent page. When it shows protocol types instead,
 * picking one creates a new protocol, copies qualifying project processes and earlier fault and
 * briefing reports into it, and saves it. Edits made through combo, text, date and time cells are
 * written into the shared current protocol or its user-field record, and then the affected detail
 * row is rebuilt. Cell handling relies on the fixed template order set in InitializeComponent and
 * on InitProtocolLists having swapped in the combo cells.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;
using Resco.Controls;

using sydaNia.MobileLib;
using sydaNia.MobileLib.BusinessObjects;
using BusinessObjects = sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.Controls;
using sydaNia.MobileLib.RescoEx;


namespace sydaNia.Mobile
{
  /// <summary>
  /// Nearly all shared state lives in App.Instance.DataMan: the current protocol, the editable flag
  /// and the lookups. The page itself keeps only the list mode, the loaded project ID and the row
  /// of an open time picker.
  /// </summary>
  public class Page_Protocol : UserControl
  {
    #region Private Enums
    //Aufbau RowTemplates in "Page_Protocols"
    private enum ProtocolDataCells
    {
      /// <summary>
      /// These are the column positions of a row in the protocol list. Selection and row lookups
      /// compare against the ID in column 0, and the designer's text cells read columns 1 to 3.
      /// </summary>
      ID = 0,
      ProtocolName = 1,
      ProtocolDate = 2,
      ProtocolID = 3,
    }
    //Aufbau "Detail_RowTemplate" in "Page_Protocol"
    private enum ProtocolEditDataCells
    {
      /// <summary>
      /// Each editable detail row stores one of these values in column 0, so handlers tell the rows
      /// apart by casting DataRow[0]. Header and spacer rows carry no such value.
      /// </summary>
      Description = 0,
      Phase,
      Weather,
      Wind,
      TempHumidy,
      Text,
      UDF_Text,
      UDF_Number,
      UDF_Date,
      UDF_Time
    }

    #endregion

    #region Private Fields
    /// <summary>
    /// This is the parent page that hosts this control. It stays null when the parameterless
    /// constructor is used, which is why every call through it is guarded.
    /// </summary>
    private readonly IPageControl m_parent;
    /// <summary>
    /// True while the protocol list shows the project's existing protocols, and false while it
    /// shows protocol types to create a new protocol from. It is set only at the end of
    /// Build_ProtocolList and is read by the selection and toolbar code.
    /// </summary>
    private bool m_inProtSelectionMode;
    /// <summary>
    /// Holds the project ID whose protocols were last loaded. Load_Protocols reloads only when this
    /// differs from the current project, and ResetProjectLoadID clears it to force a reload.
    /// </summary>
    private string m_curProjectLoadID;
    #endregion

    #region Constructor and FormLoad
    /// <summary>
    /// The parameterless constructor builds the controls but leaves the parent unset and skips the
    /// button images and the combo-cell setup.
    /// </summary>
    public Page_Protocol()
    {
      InitializeComponent();
    }
    public Page_Protocol(IPageControl aParent) : this()
    {
      m_parent = aParent;
      try
      {
        #region Init Controls
        // InitProtocolLists must run before SetCurrentProtocolEditState or any detail cell click,
        // because both cast the detail templates' cells to ComboBoxTextCell.
        InitImageButtons();  //Page-ToolBarButtons zuweisen
        InitProtocolLists(); //Change the CollectionChangedEventHandler and Cells of ComboBoxEditCells
        #endregion

        new EmptyListHandler(advListEx_Protocols, "Keine Protokolle angelegt.", 0);
      }
      catch (Exception ex)
      {
        Global.HandleError(this, ex, "Page_Protocol_Init", "Fehler beim Laden der Protocol-Page!");
      }
      finally
      {
        // The wait cursor is hidden whether or not initialisation failed.
        WaitCursor.Show(false);
      }
    }
    #endregion

    #region Page-Events: Click, ValueChange, Closed

    #region Auswahl Protokolle MoreInfo
    /// <summary>
    /// Row selection forces a reload of the picked protocol and lets the parent report progress,
    /// even when that protocol is already the current one.
    /// </summary>
    private void advListEx_Protocols_RowSelect(object sender, Resco.Controls.AdvancedList.RowEventArgs e)
    {
      if (!App.ApplicationCloseRequest)
      {
        ChangeCurProtocol(true, true);
      }
    }
    /// <summary>
    /// A plain cell click passes false for both flags. In selection mode, an already current
    /// protocol is therefore only shown again instead of being reloaded.
    /// </summary>
    private void advListEx_Protocols_CellClick(object sender, Resco.Controls.AdvancedList.CellEventArgs e)
    {
      if (!App.ApplicationCloseRequest)
      {
        ChangeCurProtocol(false, false);
      }
    }
    #endregion

    /// <summary>
    /// Dispatches on the detail row's template index, following the order in InitializeComponent: 6
    /// is the title, 4 and 5 are combos, 3 is the info text and 7 is the user fields. Each branch
    /// first checks that the current protocol is editable; if not, it hands over to the parent's
    /// edit-state check and stops. Combo branches only fill the cell's items and preselection, and
    /// the value is written later in cboCell_SelectedValueChanged.
    /// </summary>
    private void advListEx_ProtocolDetail_CellClick(object sender, Resco.Controls.AdvancedList.CellEventArgs e)
    {
      try
      {
        //Header = Button
        if (e.DataRow.TemplateIndex == 6)
        {
          if (!App.Instance.DataMan.CurrentProtocolIsEditable)
          {
            if (m_parent != null)
            {
              m_parent.I_CheckEditState();
            }
            return;
          }
          if (e.Cell is ComboBoxTextCell)
          {
            // The protocol-type lookup supplies the choices for the title.
            List<KeyValueItem> kvIList = App.Instance.DataMan.GetLookupCBOItems(BusinessItemTypes.MDataProtType);
            if (kvIList != null)
            {
              // A copy: the lookup is the master data's own list, which the insert below must not change.
              kvIList = new List<KeyValueItem>(kvIList);
              string curDesc = App.Instance.DataMan.CurrentProtocol.Description;
              // Matching uses the display text, because the protocol stores its title as a string
              // rather than as a key.
              int index = kvIList.FindIndex(subjItem => subjItem.ToString() == curDesc);
              KeyValueItem kvItem;
              // Example: with lookup items A and B and a current title C, the list becomes C, A, B
              // and C is preselected with key 0. With title B, the list stays A, B and B is
              // preselected.
              if (index == -1)
              {
                //Add the current Description from ProtocolItem if it is not in list (Edited Items are allowed)
                kvIList.Insert(0, new KeyValueItem(0, curDesc));
                kvItem = kvIList[0];
              }
              else
              {
                kvItem = kvIList[index];
              }
              (e.Cell as ComboBoxTextCell).SetupDataSource(kvIList, "Key", "Value", kvItem, null);
            }
          }
        }
        //ComboboxCells
        else if ((e.DataRow.TemplateIndex == 4) || (e.DataRow.TemplateIndex == 5))
        {
          if (!App.Instance.DataMan.CurrentProtocolIsEditable)
          {
            if (m_parent != null)
            {
              m_parent.I_CheckEditState();
            }
            return;
          }
          if (e.Cell is ComboBoxTextCell)
          {
            List<KeyValueItem> kvIList = null;
            object obj = null;
            string format = null;
            // Column 0 of InfoRow and TrippleInfoRow rows holds the edit-cell value. It selects
            // which lookup list to offer and which stored master-data item to preselect.
            switch ((ProtocolEditDataCells)e.DataRow[0])
            {
              case ProtocolEditDataCells.Phase:
                kvIList = App.Instance.DataMan.GetLookupCBOItems(BusinessItemTypes.MDataPhase);
                obj = BusinessObjects.MasterDataItemCollection.GetItem(App.Instance.DataMan.MasterData.Phase, App.Instance.DataMan.CurrentProtocol.Phase_ID);
                break;
              case ProtocolEditDataCells.Weather:
                kvIList = App.Instance.DataMan.GetLookupCBOItems(BusinessItemTypes.MDataWeather);
                obj = BusinessObjects.MasterDataItemCollection.GetItem(App.Instance.DataMan.MasterData.Weather, App.Instance.DataMan.CurrentProtocol.Weather_ID);
                break;
              case ProtocolEditDataCells.Wind:
                kvIList = App.Instance.DataMan.GetLookupCBOItems(BusinessItemTypes.MDataWind);
                obj = BusinessObjects.MasterDataItemCollection.GetItem(App.Instance.DataMan.MasterData.Wind, App.Instance.DataMan.CurrentProtocol.Wind_ID);
                break;
              case ProtocolEditDataCells.TempHumidy:
                // The three cells of the temperature/humidity row map 1 to minimum temperature, 2
                // to maximum temperature and 3 to humidity, matching the columns written by
                // Get_EditCellRow.
                switch (e.CellIndex)
                {
                  case 1:
                    // If none of the three values is set yet, PresetData_TempHumidy fills all of
                    // them with defaults first, so the preselection below already sees those
                    // values on the same protocol object.
                    PresetData_TempHumidy(App.Instance.DataMan.CurrentProtocol, e.DataRow);
                    // The format string adds the unit shown with each item: degrees Celsius for
                    // both temperatures and a percent sign for humidity.
                    format = "{0} °C";
                    kvIList = App.Instance.DataMan.GetLookupCBOItems(BusinessItemTypes.MDataTemperature);
                    obj = BusinessObjects.MasterDataItemCollection.GetItem(App.Instance.DataMan.MasterData.Temperature, App.Instance.DataMan.CurrentProtocol.TempMin_ID);
                    break;
                  case 2:
                    PresetData_TempHumidy(App.Instance.DataMan.CurrentProtocol, e.DataRow);
                    format = "{0} °C";
                    kvIList = App.Instance.DataMan.GetLookupCBOItems(BusinessItemTypes.MDataTemperature);
                    obj = BusinessObjects.MasterDataItemCollection.GetItem(App.Instance.DataMan.MasterData.Temperature, App.Instance.DataMan.CurrentProtocol.TempMax_ID);
                    break;
                  case 3:
                    PresetData_TempHumidy(App.Instance.DataMan.CurrentProtocol, e.DataRow);
                    format = "{0} %";
                    kvIList = App.Instance.DataMan.GetLookupCBOItems(BusinessItemTypes.MDataHumindy);
                    obj = BusinessObjects.MasterDataItemCollection.GetItem(App.Instance.DataMan.MasterData.Humidy, App.Instance.DataMan.CurrentProtocol.Humidy_ID);
                    break;
                }
                break;
            }
            // If no lookup list is returned, the cell is left as it is.
            if (kvIList != null)
            {
              (e.Cell as ComboBoxTextCell).SetupDataSource(kvIList, "Key", "Value", obj, format);
            }
          }
        }
        //Textfeld Editor
        else if (e.DataRow.TemplateIndex == 3)
        {
          if (!App.Instance.DataMan.CurrentProtocolIsEditable)
          {
            if (m_parent != null)
            {
              m_parent.I_CheckEditState();
            }
            return;
          }
          // The multi-line info text is edited in a separate dialog rather than in place.
          this.ShowTextEditForm();
        }
        //Userfields
        else if (e.DataRow.TemplateIndex == 7)
        {
          if (!App.Instance.DataMan.CurrentProtocolIsEditable)
          {
            if (m_parent != null)
            {
              m_parent.I_CheckEditState();
            }
            return;
          }
          // User-field rows keep their kind in column 0, the label in column 1, the display text
          // in column 2 and the definition's type index in column 3.
          switch ((ProtocolEditDataCells)e.DataRow[0])
          {
            case ProtocolEditDataCells.UDF_Text:
            case ProtocolEditDataCells.UDF_Number:
              // Text and number fields share one in-place text box, and the flag is true only for
              // number fields. Its CellTextChanged handler writes the result back.
              var tbCell = new TextBoxCell((ProtocolEditDataCells)e.DataRow[0] == ProtocolEditDataCells.UDF_Number);
              // The box is placed over cell 2 of the row and starts with that cell's current text.
              tbCell.Show(advListEx_ProtocolDetail, e.DataRow.StringData[2], e.DataRow.Template.CellTemplates[2], 2);
              tbCell.CellTextChanged += new TextBoxCell.TextChangedEventHandler(tbCell_CellTextChanged);
              break;
            case ProtocolEditDataCells.UDF_Date:
              // MinValue stands for an empty date, both when no user-field record exists yet and
              // when the picker is cleared.
              DateTime udfDate = DateTime.MinValue;
              UserFieldsItem udfDItem = App.Instance.DataMan.UserFieldData.GetUserFieldData(App.Instance.DataMan.CurrentProtocolID, "Protocol");
              if (udfDItem != null)
              {
                udfDate = udfDItem.GetDateField((int)e.DataRow[3]);
              }
              var dPickerInfo = new DateTimePickerInfo()
              {
                Source = DateTimePickerSource.UDF_Date,
                DateTime = udfDate,
                DateTimeDescription = "Datum"
              };
              // The dialog title is the row label without its trailing colon. The date is stored
              // only when the dialog is confirmed and the write succeeds.
              if (Global.ShowCalendarForm(dPickerInfo, e.DataRow.StringData[1].TrimEnd(':')))
              {
                if (this.PerformDateTimePickerChanging(dPickerInfo, (int)e.DataRow[3]))
                {
                  // A cleared date shows as an empty cell; otherwise the cell shows the
                  // abbreviated weekday followed by the short date.
                  Global.SetRowData(e.DataRow, new RowDataAction(2, dPickerInfo.DateTime == DateTime.MinValue ? "" : string.Format("{0:ddd}. {0:d}", dPickerInfo.DateTime)));
                }
              }
              break;
            case ProtocolEditDataCells.UDF_Time:
              DateTime udfTime = DateTime.MinValue;
              UserFieldsItem udfTItem = App.Instance.DataMan.UserFieldData.GetUserFieldData(App.Instance.DataMan.CurrentProtocolID, "Protocol");
              if (udfTItem != null)
              {
                udfTime = udfTItem.GetTimeField((int)e.DataRow[3]);
              }

              // The picker is not modal. Its result arrives later in TimePicker_CloseUp, which
              // finds the row through the list's active row.
              TimePicker timeRoll = new TimePicker(this.TopLevelControl);
              timeRoll.CloseUp += new EventHandler(TimePicker_CloseUp);
              this.ShowTimeRollers(timeRoll, e.RowIndex, e.CellIndex, udfTime);
              break;
          }
        }
      }
      catch (Exception ex)
      {
        Global.HandleError(this, ex, "advListEx_ProtocolDetail_CellClick()", "Fehler beim Editieren!");
      }
    }
    /// <summary>
    /// Opens the text editor on the current protocol's info text, with editing switched off when
    /// the protocol is not editable. A confirmed and changed text goes through Set_ProtocolData.
    /// Blank or whitespace-only text is stored as null, and any other text has its Windows line
    /// breaks reduced to single newlines.
    /// </summary>
    private void ShowTextEditForm()
    {
      var pti = App.Instance.DataMan.CurrentProtocol;
      if (pti == null)
      {
        return;
      }
      sydaNia.MobileLib.WaitCursor.Show(true);
      try
      {
        var frm = FormFactory.Create<frmTextEdit>();
        frm.Editable = App.Instance.DataMan.CurrentProtocolIsEditable;
        frm.HeaderText = Utility.CheckNullString(pti.Description, "[Unbekannt]");
        frm.EditText = pti.InfoText;

        frm.ShowDialog();
        if ((frm.DialogResult == DialogResult.OK) && frm.IsDirty)
        {
          if (string.IsNullOrEmpty(frm.EditText) || (frm.EditText.Trim().Length == 0))
          {
            this.Set_ProtocolData("InfoText", null);
          }
          else
          {
            this.Set_ProtocolData("InfoText", frm.EditText.Replace("\r\n", "\n"));
          }
        }
      }
      catch (Exception ex)
      {
        Global.HandleError(this, ex, "ShowTextEditForm()", "Fehler in der TextEdit-Form!");
      }
      finally
      {
        WaitCursor.Show(false);
      }
    }

    /// <summary>
    /// Receives the selection from each combo cell created in InitProtocolLists. It routes the
    /// value to the matching protocol field using the row's column-0 value and, for the temperature
    /// row, the cell index.
    /// </summary>
    private void cboCell_SelectedValueChanged(ComboBoxTextCell sender, ComboBoxTextCell.ValueChangeEventArgs e)
    {
      switch ((ProtocolEditDataCells)e.DataRow[0])
      {
        case ProtocolEditDataCells.Description:
          this.Set_ProtocolData("Description", e.SelectedItem as KeyValueItem);
          break;
        case ProtocolEditDataCells.Phase:
          this.Set_ProtocolData("Phase", e.SelectedItem as KeyValueItem);
          break;
        case ProtocolEditDataCells.Weather:
          this.Set_ProtocolData("Weather", e.SelectedItem as KeyValueItem);
          break;
        case ProtocolEditDataCells.Wind:
          this.Set_ProtocolData("Wind", e.SelectedItem as KeyValueItem);
          break;
        case ProtocolEditDataCells.TempHumidy:
          switch (e.CellIndex)
          {
            case 1:
              this.Set_ProtocolData("TempMin", e.SelectedItem as KeyValueItem);
              break;
            case 2:
              this.Set_ProtocolData("TempMax", e.SelectedItem as KeyValueItem);
              break;
            case 3:
              this.Set_ProtocolData("Humidy", e.SelectedItem as KeyValueItem);
              break;
          }
          break;
      }
    }
    
    /// <summary>
    /// Handles text committed from the in-place box for user-field text and number rows. The row is
    /// taken from the list's active row, so the box must belong to that row. The cell is updated
    /// only when Set_ProtocolUserFieldData reports a write, and exceptions become a warning instead
    /// of reaching the caller.
    /// </summary>
    private void tbCell_CellTextChanged(object sender, string text)
    {
      if (advListEx_ProtocolDetail.ActiveRowIndex < 0)
      {
        return;
      }
      try
      {
        var actRow = advListEx_ProtocolDetail.DataRows[advListEx_ProtocolDetail.ActiveRowIndex];
        switch ((ProtocolEditDataCells)actRow[0])
        {
          case ProtocolEditDataCells.UDF_Text:
            text = text.Trim();
            if (!this.Set_ProtocolUserFieldData(ProtocolEditDataCells.UDF_Text, (int)actRow[3], text))
            {
              return;
            }
            break;
          case ProtocolEditDataCells.UDF_Number:
            text = text.Trim();
            // The parsed decimal is stored in its ToString() form, so the stored text and the
            // shown text match. The fallback -1 is taken as "no number" and clears the field to
            // null.
            decimal d = Utility.GetDECPartFromString(text, -1);
            if (d == -1)
            {
              text = null;
            }
            else
            {
              text = d.ToString();
            }
            if (!this.Set_ProtocolUserFieldData(ProtocolEditDataCells.UDF_Number, (int)actRow[3], text))
            {
              return;
            }
            break;
          default:
            return;//not UDF-fields
        }
        // Column 2 shows the stored text; for number fields this is the normalised value or
        // nothing.
        Global.SetRowData(actRow, new RowDataAction(2, text));
      }
      catch (Exception ex)
      {
        MsgBox.ShowWarning("Fehler beim Setzen der Zusatzinfo:\r\n" + ex.Message);
      }
    }

    /// <summary>
    /// This public entry point handles date-picker results, but only for the user-field date
    /// source, writing the picked date at the given type index. Any other source, a null info
    /// object or a failed write returns false, so the caller leaves the row unchanged.
    /// </summary>
    public bool PerformDateTimePickerChanging(DateTimePickerInfo aDTPickerInfo, int aTypeIndex)
    {
      if (aDTPickerInfo != null)
      {
        try
        {
          DateTimePickerSource source = aDTPickerInfo.Source;
          if (source == DateTimePickerSource.UDF_Date)
          {
            return this.Set_ProtocolUserFieldData(ProtocolEditDataCells.UDF_Date, aTypeIndex, aDTPickerInfo.DateTime);
          }
        }
        catch (Exception ex)
        {
          MsgBox.ShowWarning("Fehler beim Setzen der Zusatzinfo:\r\n" + ex.Message);
        }
      }
      return false;
    }
    /// <summary>
    /// Runs when the time picker closes. m_rowIndex is non-negative only while a picker opened by
    /// ShowTimeRollers is pending, and it is reset to -1 on every close, including after errors. A
    /// null picker value clears the field, which is stored as MinValue and shown empty; otherwise
    /// the cell shows the short time followed by "Uhr".
    /// </summary>
    private void TimePicker_CloseUp(object sender, EventArgs e)
    {
      try
      {
        if (m_rowIndex >= 0)
        {
          var actRow = advListEx_ProtocolDetail.DataRows[advListEx_ProtocolDetail.ActiveRowIndex];
          var udfObj = (sender as TimePicker).GetValue();
          // A null value is passed as MinValue, because SetTimeField takes a DateTime.
          if (this.Set_ProtocolUserFieldData(ProtocolEditDataCells.UDF_Time, (int)actRow[3], udfObj ?? DateTime.MinValue))
          {
            Global.SetRowData(actRow, new RowDataAction(2, udfObj == null ? "" : string.Format("{0:t} Uhr", (Convert.ToDateTime(udfObj)))));
          }
        }
      }
      catch (Exception ex)
      {
        MsgBox.ShowWarning("Fehler beim Setzen der Zusatzinfo:\r\n" + ex.Message);
      }
      m_rowIndex = -1;
    }
    /// <summary>
    /// Row index of the pending time picker, or -1 when none is open.
    /// </summary>
    int m_rowIndex = -1;
    /// <summary>
    /// Places the time picker horizontally centred under the clicked cell. Example: a cell starting
    /// at x=50 with width 100 and a picker 160 wide gives x = 50 - (80 - 50) = 20, so both centres
    /// lie at 100. An empty time opens the picker at the current time.
    /// </summary>
    private void ShowTimeRollers(TimePicker aTPicker, int rowIndex, int cellIndex, DateTime aTime)
    {
      Rectangle rect;
      //Position des Controls ermitteln (1. Koordinaten der Collection, 2. Koordinaten der Anwendung normieren)
      rect = advListEx_ProtocolDetail.GetCellBounds(rowIndex, cellIndex);
      rect = advListEx_ProtocolDetail.RectangleToScreen(rect);
      Point pos = new Point(rect.Left - ((aTPicker.Size.Width / 2 - rect.Width / 2)), rect.Bottom);
      if (aTime == DateTime.MinValue)
      {
        aTime = DateTime.Now;
      }
      m_rowIndex = rowIndex;
      aTPicker.Show(pos, aTime);
    }
    #endregion

    #region Init Controls

    /// <summary>
    /// Assigns the normal and pressed images of the three toolbar buttons, wrapping each button's
    /// two changes in BeginUpdate and EndUpdate. Failures are reported but do not stop the
    /// constructor.
    /// </summary>
    private void InitImageButtons()
    {
      try
      {
        //Protocol-Page
        exibtnAddAbort.BeginUpdate();
        exibtnAddAbort.ImageButtonUp = ImageFactory.GetImage("tb_btnborder.png", true);
        exibtnAddAbort.ImageButtonDown = ImageFactory.GetImage("tb_btnborder_pressed.png", true);
        exibtnAddAbort.EndUpdate();

        exibtnAddProtocol.BeginUpdate();
        exibtnAddProtocol.ImageButtonUp = ImageFactory.GetImage("tb_plus.png", true);
        exibtnAddProtocol.ImageButtonDown = ImageFactory.GetImage("tb_plus_pressed.png", true);
        exibtnAddProtocol.EndUpdate();

        exibtnProtocolsList.BeginUpdate();
        exibtnProtocolsList.ImageButtonUp = ImageFactory.GetImage("tb_navback.png", true);
        exibtnProtocolsList.ImageButtonDown = ImageFactory.GetImage("tb_navback_pressed.png", true);
        exibtnProtocolsList.EndUpdate();
      }
      catch (Exception ex)
      {
        Global.HandleError(this, ex, "InitImageButtons()", "Fehler beim Initialisieren von Control-Elementen!");
      }
    }

    /// <summary>
    /// Wires the arrow image list into every arrow image cell. It then replaces designer text cells
    /// with ComboBoxTextCell wrappers at fixed slots: the title at [6][2], the single lookup at
    /// [4][1], and temperature/humidity at [5][1] to [5][3]. These slots must stay in step with the
    /// template order in InitializeComponent, the indices tested in
    /// advListEx_ProtocolDetail_CellClick, and SetCurrentProtocolEditState.
    /// </summary>
    private void InitProtocolLists()
    {
      //ArrowImg in ProtocolList
      var imgList = Global.GetArrowImageList();
      (advListEx_Protocols.Templates[0][3] as ImageCell).ImageList = imgList as Component;
      (advListEx_Protocols.Templates[1][3] as ImageCell).ImageList = imgList as Component;
      //ArrowImg in ProtocolDetails
      (advListEx_ProtocolDetail.Templates[3][1] as ImageCell).ImageList = imgList as Component;
      (advListEx_ProtocolDetail.Templates[4][2] as ImageCell).ImageList = imgList as Component;
      (advListEx_ProtocolDetail.Templates[6][3] as ImageCell).ImageList = imgList as Component;
      (advListEx_ProtocolDetail.Templates[7][3] as ImageCell).ImageList = imgList as Component;
      //ComboBoxCell Events registrieren fuer ProtocolDetail
      ComboBoxTextCell cbtCell;

      // Each wrapper is built from the designer cell it replaces and stored back into the same
      // slot. Its selection handler is attached before the wrapper goes into the slot.
      cbtCell = new ComboBoxTextCell(advListEx_ProtocolDetail.Templates[6][2] as TextCell);
      cbtCell.SelectedValueChanged += new ComboBoxTextCell.ValueChangedEventHandler(cboCell_SelectedValueChanged);
      advListEx_ProtocolDetail.Templates[6][2] = cbtCell;

      cbtCell = new ComboBoxTextCell(advListEx_ProtocolDetail.Templates[4][1] as TextCell);
      cbtCell.SelectedValueChanged += new ComboBoxTextCell.ValueChangedEventHandler(cboCell_SelectedValueChanged);
      advListEx_ProtocolDetail.Templates[4][1] = cbtCell;

      cbtCell = new ComboBoxTextCell(advListEx_ProtocolDetail.Templates[5][1] as TextCell);
      cbtCell.SelectedValueChanged += new ComboBoxTextCell.ValueChangedEventHandler(cboCell_SelectedValueChanged);
      advListEx_ProtocolDetail.Templates[5][1] = cbtCell;

      cbtCell = new ComboBoxTextCell(advListEx_ProtocolDetail.Templates[5][2] as TextCell);
      cbtCell.SelectedValueChanged += new ComboBoxTextCell.ValueChangedEventHandler(cboCell_SelectedValueChanged);
      advListEx_ProtocolDetail.Templates[5][2] = cbtCell;

      cbtCell = new ComboBoxTextCell(advListEx_ProtocolDetail.Templates[5][3] as TextCell);
      cbtCell.SelectedValueChanged += new ComboBoxTextCell.ValueChangedEventHandler(cboCell_SelectedValueChanged);
      advListEx_ProtocolDetail.Templates[5][3] = cbtCell;
    }

    #endregion

    #region Methods: PageState-Management

    /// <summary>
    /// Forces the next Load_Protocols call to reload the protocol list from the data layer.
    /// </summary>
    public void ResetProjectLoadID()
    {
      m_curProjectLoadID = null;
    }

    /// <summary>
    /// On a project change, clears the media owner, loads the project's protocol data, returns to
    /// the list panel and rebuilds the list. The project ID is remembered only after a successful
    /// load, so a failed load is retried next time. For the same project, the list is rebuilt only
    /// in selection mode, and then either the current protocol's details or the list is shown.
    /// </summary>
    public void Load_Protocols()
    {
      try
      {
        bool forceUpdate = m_curProjectLoadID != App.Instance.DataMan.CurrentProjectID;
        if (forceUpdate)
        {
          App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;
          if (!App.Instance.DataMan.LoadProtocolSimpleDataOfCurProject(false))
          {
            MsgBox.ShowWarning(App.Instance.LastError);
            return;
          }
          this.SetCurrentProtocolState(false);
          if (this.Build_ProtocolList(true) == 0)
          {
            // An empty list marks the project's protocols as not loaded and resets the
            // current-protocol state.
            App.Instance.DataMan.Projects.ProtocolsOfCurProjectLoaded = false;
            Reset_ProtocolState(false, false);
          }

          m_curProjectLoadID = App.Instance.DataMan.CurrentProjectID;
        }
        else
        {
          // In selection mode the list is rebuilt to pick up changes, and an empty result resets
          // the page and stops before a panel is chosen. The protocol-type list shown in the other
          // mode is left untouched.
          if (m_inProtSelectionMode)
          {
            if (this.Build_ProtocolList(true) == 0)
            {
              Reset_ProtocolState(false, false);
              return;
            }
          }
          var pti = App.Instance.DataMan.CurrentProtocol;
          if (pti == null)
          {
            App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;
            this.SetCurrentProtocolState(false);
          }
          else
          {
            // The open protocol's ID becomes the current media owner ID, and its details panel is
            // brought forward.
            App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = pti.ID;
            this.SetCurrentProtocolState(true);
          }
        }
      }
      catch (Exception ex)
      {
        App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;
        Global.HandleError(this, ex, "Load_Protocols()", "Fehler beim Laden von Protokoll-Daten.");
      }
    }
    /// <summary>
    /// Build the List of ProtocolItems (Date - Title - Name) for all Protocols to select or the other list of Protocol-Editables
    /// </summary>
    /// <param name="inFillCurProtocols"></param>
    /// <returns></returns>
    private int Build_ProtocolList(bool inFillCurProtocols)
    {
      // Returns the number of rows built. With true, it adds one row per loaded protocol, using
      // templates 0 and 1 with four columns. With false, it adds one row per protocol-type lookup
      // item, using templates 2 and 3 with only an ID and a name. In both cases the list mode and
      // toolbar are updated after the rows are in place, even when building threw.
      advListEx_Protocols.BeginUpdate();
      try
      {
        advListEx_Protocols.DataRows.Clear();
        if(inFillCurProtocols)
        {
          foreach (var pti in App.Instance.DataMan.Protocols.Items)
          {
            var newRow = new Row(inFillCurProtocols ? 0 : 2, 1, 4);
            Global.SetRowData(newRow, new RowDataAction((int)ProtocolDataCells.ID, pti.ID));
            Global.SetRowData(newRow, new RowDataAction((int)ProtocolDataCells.ProtocolName, pti.Description));
            Global.SetRowData(newRow, new RowDataAction((int)ProtocolDataCells.ProtocolDate, string.Format("{0:ddd}., {0:dd}. {0:MMM}. {0:yyyy}  {0:t}", pti.ProtocolDate)));
            Global.SetRowData(newRow, new RowDataAction((int)ProtocolDataCells.ProtocolID, pti.Protocol_ID));
            advListEx_Protocols.DataRows.Add(newRow);
          }
        }
        else
        {
          //Build SpecialList
          var allDescrItems = App.Instance.DataMan.GetLookupCBOItems(BusinessItemTypes.MDataProtType);
          if (allDescrItems != null)
          {
            foreach(var kvItem in allDescrItems)
            {
              var newRow = new Row(2, 3, 2);
              // The type's key goes into column 0 and its text into column 1. AddNewProtocol later
              // reads column 1 as the new protocol's title.
              Global.SetRowData(newRow, new RowDataAction((int)ProtocolDataCells.ID, kvItem.Key));
              Global.SetRowData(newRow, new RowDataAction((int)ProtocolDataCells.ProtocolName, kvItem.ToString()));
              advListEx_Protocols.DataRows.Add(newRow);
            }
          }
        }
      }
      catch (Exception err)
      {
        Global.HandleError(this, err, "Build_ProtocolList()", "Fehler beim Laden der Protokoll-Liste.");
      }
      finally
      {
        advListEx_Protocols.EndUpdate();
      }
      m_inProtSelectionMode = inFillCurProtocols;
      UpdateToolbarState();
      return advListEx_Protocols.DataRows.Count;
    }
    /// <summary>
    /// Fuellen der ProtocolDetails-Page (Editables...)
    /// </summary>
    /// <param name="pti"></param>
    /// <returns></returns>
    public bool Get_ProtocolData(ProtocolItem pti)
    {
      // A null protocol resets to the list panel, refreshes the edit state and returns false.
      if (pti == null)
      {
        Reset_ProtocolState(false, false);
        this.SetCurrentProtocolState(false);
        this.SetCurrentProtocolEditState();
        return false;
      }

      // Rebuilds the detail list in a fixed order: spacer, title, date, phase header and row, then
      // the weather block only when App.Instance.ShowWeather is set. After that come the info text
      // header and row, the user-field block only when labels exist, and a closing spacer. Success
      // switches to the details panel and returns true; an exception returns false and shows the
      // list panel.
      advListEx_ProtocolDetail.BeginUpdate();
      advListEx_ProtocolDetail.DataRows.Clear();
      Row aRow;
      try
      {
        App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = pti.ID;
        // The title bar shows the protocol number, not its description.
        exlGDIProtocolTitle.Text = pti.Protocol_ID;

        //Spacer-Row
        aRow = new Row(0, 0, 0);
        advListEx_ProtocolDetail.DataRows.Add(aRow);

        aRow = this.Get_EditCellRow(ProtocolEditDataCells.Description, pti);
        advListEx_ProtocolDetail.DataRows.Add(aRow);

        //Datum / Zeit
        aRow = new Row(1, 1, 2);
        // The date uses LabelTextRow (template 1), which has no combo cell and no click branch, so
        // the date cannot be edited here.
        Global.SetRowData(aRow, new RowDataAction(0, "Datum:"));
        Global.SetRowData(aRow, new RowDataAction(1, string.Format("{0:ddd}. {0:dd}. {0:MMM}. {0:yyyy}  {0:t} Uhr", pti.ProtocolDate)));
        advListEx_ProtocolDetail.DataRows.Add(aRow);

        //Phasen-Row
        aRow = new Row(2, 2, 1);
        // Header rows use LabelRow (template 2) and hold only text in column 0. Because they carry
        // no edit-cell value, Update_DetailRowData never matches them.
        Global.SetRowData(aRow, new RowDataAction(0, "Phase"));
        advListEx_ProtocolDetail.DataRows.Add(aRow);

        aRow = this.Get_EditCellRow(ProtocolEditDataCells.Phase, pti);
        advListEx_ProtocolDetail.DataRows.Add(aRow);

        //Weathers
        bool weatherInfoUsed = App.Instance.ShowWeather;
        if (weatherInfoUsed)
        {
          aRow = new Row(2, 2, 1);
          Global.SetRowData(aRow, new RowDataAction(0, "Wetter"));
          advListEx_ProtocolDetail.DataRows.Add(aRow);

          aRow = this.Get_EditCellRow(ProtocolEditDataCells.Weather, pti);
          advListEx_ProtocolDetail.DataRows.Add(aRow);

          aRow = this.Get_EditCellRow(ProtocolEditDataCells.Wind, pti);
          advListEx_ProtocolDetail.DataRows.Add(aRow);

          aRow = this.Get_EditCellRow(ProtocolEditDataCells.TempHumidy, pti);
          advListEx_ProtocolDetail.DataRows.Add(aRow);
        }

        //InfoText
        aRow = new Row(2, 2, 1);
        Global.SetRowData(aRow, new RowDataAction(0, "Text"));
        advListEx_ProtocolDetail.DataRows.Add(aRow);

        aRow = this.Get_EditCellRow(ProtocolEditDataCells.Text, pti);
        advListEx_ProtocolDetail.DataRows.Add(aRow);

        //Userfield-Data
        if (App.Instance.DataMan.MasterData.UserFieldsLabels.Count > 0)
        {
          aRow = new Row(2, 2, 1);
          Global.SetRowData(aRow, new RowDataAction(0, "Zusatzinformationen"));
          advListEx_ProtocolDetail.DataRows.Add(aRow);

          //Create Userfield-Rows
          var udfItem = App.Instance.DataMan.UserFieldData.GetUserFieldData(pti.ID, "Protocol");
          // Adds one row per user-field definition, filled from the protocol's user-field record
          // when one exists. An empty date or time (MinValue) leaves the text cell blank.
          foreach (var udfDef in App.Instance.DataMan.MasterData.GetUserFieldDefinitions())
          {
            aRow = new Row(7, 7, 4);
            switch (udfDef.Type)
            {
              case UserFieldTypes.Text:
                Global.SetRowData(aRow, new RowDataAction(0, ProtocolEditDataCells.UDF_Text));
                if (udfItem != null)
                {
                  Global.SetRowData(aRow, new RowDataAction(2, udfItem.GetTextField(udfDef.TypeIndex)));
                }
                break;
              case UserFieldTypes.Number:
                Global.SetRowData(aRow, new RowDataAction(0, ProtocolEditDataCells.UDF_Number));
                if (udfItem != null)
                {
                  Global.SetRowData(aRow, new RowDataAction(2, udfItem.GetNumberField(udfDef.TypeIndex)));
                }
                break;

              case UserFieldTypes.Date:
                Global.SetRowData(aRow, new RowDataAction(0, ProtocolEditDataCells.UDF_Date));
                if (udfItem != null)
                {
                  var updDate = udfItem.GetDateField(udfDef.TypeIndex);
                  if (updDate != DateTime.MinValue)
                  {
                    Global.SetRowData(aRow, new RowDataAction(2, string.Format("{0:ddd}. {0:d}", updDate)));
                  }
                }
                break;
              case UserFieldTypes.Time:
                Global.SetRowData(aRow, new RowDataAction(0, ProtocolEditDataCells.UDF_Time));
                if (udfItem != null)
                {
                  var updTime = udfItem.GetTimeField(udfDef.TypeIndex);
                  if (updTime != DateTime.MinValue)
                  {
                    Global.SetRowData(aRow, new RowDataAction(2, string.Format("{0:t} Uhr", updTime)));
                  }
                }
                break;
              default:
                // Definitions of any other type get no row; continue skips the shared label and
                // type-index writes below.
                continue;//Wrong Type -> next
            }
            Global.SetRowData(aRow, new RowDataAction(1, string.Format("{0}:", udfDef.Description)));
            Global.SetRowData(aRow, new RowDataAction(3, udfDef.TypeIndex));
            advListEx_ProtocolDetail.DataRows.Add(aRow);
          }
        }
        //Spacer-Row
        aRow = new Row(0, 0, 0);
        advListEx_ProtocolDetail.DataRows.Add(aRow);
      }
      catch (Exception err)
      {
        this.SetCurrentProtocolState(false);
        Global.HandleError(this, err, "Get_ProtocolData", "Fehler beim Setzen der Protocol-Daten!");
        return false;
      }
      finally
      {
        advListEx_ProtocolDetail.EndUpdate();
        // Scrolls back to the first row after every rebuild.
        advListEx_ProtocolDetail.EnsureVisible(0);
      }
      this.SetCurrentProtocolState(true);
      this.SetCurrentProtocolEditState();
      return true;
    }
    /// <summary>
    /// Builds the detail row for one edit field, with column 0 holding its value. The title uses
    /// template 6, and phase, weather and wind use template 4 with the master-data item in column
    /// 1. Temperature/humidity uses template 5 with three items in columns 1 to 3, and text uses
    /// template 3. Any other value returns an empty default Row.
    /// </summary>
    private Row Get_EditCellRow(ProtocolEditDataCells aEditCell, ProtocolItem aPTI)
    {
      Row aRow = new Row();
      switch (aEditCell)
      {
        case ProtocolEditDataCells.Description:
          aRow = new Row(6, 6, 3);//Name ist kein Textfeld sondern eine Combobox!!!
          Global.SetRowData(aRow, new RowDataAction(0, ProtocolEditDataCells.Description));
          Global.SetRowData(aRow, new RowDataAction(1, "Titel:"));
          Global.SetRowData(aRow, new RowDataAction(2, sydaNia.MobileLib.Utility.CheckNullString(aPTI.Description, "[Unbekannt]")));
          break;
        case ProtocolEditDataCells.Phase:
          aRow = new Row(4, 4, 2);
          Global.SetRowData(aRow, new RowDataAction(0, ProtocolEditDataCells.Phase));
          Global.SetRowData(aRow, new RowDataAction(1, BusinessObjects.MasterDataItemCollection.GetItem(App.Instance.DataMan.MasterData.Phase, aPTI.Phase_ID)));
          break;
        case ProtocolEditDataCells.Weather:
          aRow = new Row(4, 4, 2);
          Global.SetRowData(aRow, new RowDataAction(0, ProtocolEditDataCells.Weather));
          Global.SetRowData(aRow, new RowDataAction(1, BusinessObjects.MasterDataItemCollection.GetItem(App.Instance.DataMan.MasterData.Weather, aPTI.Weather_ID)));
          break;
        case ProtocolEditDataCells.Wind:
          aRow = new Row(4, 4, 2);
          Global.SetRowData(aRow, new RowDataAction(0, ProtocolEditDataCells.Wind));
          Global.SetRowData(aRow, new RowDataAction(1, BusinessObjects.MasterDataItemCollection.GetItem(App.Instance.DataMan.MasterData.Wind, aPTI.Wind_ID)));
          break;
        case ProtocolEditDataCells.TempHumidy:
          aRow = new Row(5, 5, 4);
          Global.SetRowData(aRow, new RowDataAction(0, ProtocolEditDataCells.TempHumidy));
          Global.SetRowData(aRow, new RowDataAction(1, BusinessObjects.MasterDataItemCollection.GetItem(App.Instance.DataMan.MasterData.Temperature, aPTI.TempMin_ID)));
          Global.SetRowData(aRow, new RowDataAction(2, BusinessObjects.MasterDataItemCollection.GetItem(App.Instance.DataMan.MasterData.Temperature, aPTI.TempMax_ID)));
          Global.SetRowData(aRow, new RowDataAction(3, BusinessObjects.MasterDataItemCollection.GetItem(App.Instance.DataMan.MasterData.Humidy, aPTI.Humidy_ID)));
          break;
        case ProtocolEditDataCells.Text:
          aRow = new Row(3, 3, 2);
          Global.SetRowData(aRow, new RowDataAction(0, ProtocolEditDataCells.Text));
          Global.SetRowData(aRow, new RowDataAction(1, aPTI.InfoText));
          break;
      }
      return aRow;
    }
    /// <summary>
    /// Refreshes a protocol's row in the protocol list after its title changed. The row is found by
    /// comparing column 0 with the protocol ID, checking the selected row first and then scanning
    /// all rows. If nothing matches, nothing changes; otherwise the row is reselected and scrolled
    /// into view.
    /// </summary>
    private void Update_ProtocolListData(ProtocolEditDataCells aEditCell, ProtocolItem aPTI)
    {
      if (aPTI == null)
      {
        return;
      }
      //get rowindex for editrow
      bool foundRow = false;
      int rowIndex = -1;
      if(advListEx_Protocols.SelectedRow != null && advListEx_Protocols.SelectedRow.StringData[0] == aPTI.ID)
      {
        //Single New Protocol Row selected
        rowIndex = advListEx_Protocols.ActiveRowIndex;
        foundRow = true;
      }
      else
      {
        //get rowindex for editrow
        foreach (Row aRow in advListEx_Protocols.DataRows)
        {
          ++rowIndex;
          if (aRow.StringData[0] == aPTI.ID)
          {
            foundRow = true;
            break;
          }
        }
      }

      //Neuaufbau komplette Zeile
      switch (aEditCell)
      {
        case ProtocolEditDataCells.Description:
        {
          if (foundRow)
          {
              Global.SetRowData(advListEx_Protocols.DataRows[rowIndex], new RowDataAction(1, aPTI.Description));
              advListEx_Protocols.DataRows[rowIndex].Selected = true;
              advListEx_Protocols.EnsureVisible(rowIndex);
          }
          break;
        }
      }
    }
    /// <summary>
    /// Combobox-Update nach Change des Editfeldes
    /// </summary>
    /// <param name="aEditCell"></param>
    /// <param name="aUpdatedRow"></param>
    /// <returns></returns>
    private int Update_DetailRowData(ProtocolEditDataCells aEditCell, Row aUpdatedRow)
    {
      // Replaces the detail row whose column 0 holds the given edit-cell value with the freshly
      // built row, and returns its index. Rows without such a value in column 0 are skipped. With
      // no match, nothing is replaced and the result is the last index, or -1 for an empty list.
      bool foundRow = false;
      int rowIndex = -1;
      //get rowindex for editrow
      foreach (Row aRow in advListEx_ProtocolDetail.DataRows)
      {
        ++rowIndex;
        if (aRow[0] is ProtocolEditDataCells)
          if ((ProtocolEditDataCells)aRow[0] == aEditCell)
          {
            foundRow = true;
            break;
          }
      }

      if (foundRow)
      {
        advListEx_ProtocolDetail.DataRows[rowIndex] = aUpdatedRow;
      }
      return rowIndex;
    }

    /// <summary>
    /// Setzen geaenderter Fields in ProtocolDetails / Upgrade der ProtocolList-Description
    /// </summary>
    /// <param name="aProtocolFieldName"></param>
    /// <param name="aData"></param>
    private void Set_ProtocolData(String aProtocolFieldName, object aData)
    {
      // Writes one field of the current protocol and rebuilds its detail row, but only while a
      // protocol is current and editable. Example: "TempMax" with an item keyed K sets TempMax_ID
      // to K and rebuilds the whole temperature/humidity row. Data that is not a KeyValueItem
      // leaves the field unchanged, yet the row is still rebuilt and the protocol stamped as
      // modified. An unknown field name returns before the stamp, and only a title change also
      // refreshes the protocol list.
      var currPTI = App.Instance.DataMan.Protocols.CurrentProtocol;
      if ((currPTI != null) && App.Instance.DataMan.CurrentProtocolIsEditable)
      {
        switch (aProtocolFieldName)
        {
          case "Description":
            if (aData is KeyValueItem)
            {
              currPTI.Description = aData.ToString();
            }
            this.Update_DetailRowData(ProtocolEditDataCells.Description, this.Get_EditCellRow(ProtocolEditDataCells.Description, currPTI));
            this.Update_ProtocolListData(ProtocolEditDataCells.Description, currPTI);
            break;
          case "Phase":
            if (aData is KeyValueItem)
            {
              currPTI.Phase_ID = ((KeyValueItem)aData).Key as string;
            }
            this.Update_DetailRowData(ProtocolEditDataCells.Phase, this.Get_EditCellRow(ProtocolEditDataCells.Phase, currPTI));
            break;
          case "Weather":
            if (aData is KeyValueItem)
            {
              currPTI.Weather_ID = ((KeyValueItem)aData).Key as string;
            }
            this.Update_DetailRowData(ProtocolEditDataCells.Weather, this.Get_EditCellRow(ProtocolEditDataCells.Weather, currPTI));
            break;
          case "Wind":
            if (aData is KeyValueItem)
            {
              currPTI.Wind_ID = ((KeyValueItem)aData).Key as string;
            }
            this.Update_DetailRowData(ProtocolEditDataCells.Wind, this.Get_EditCellRow(ProtocolEditDataCells.Wind, currPTI));
            break;
          case "TempMin":
            if (aData is KeyValueItem)
            {
              currPTI.TempMin_ID = ((KeyValueItem)aData).Key as string;
            }
            this.Update_DetailRowData(ProtocolEditDataCells.TempHumidy, this.Get_EditCellRow(ProtocolEditDataCells.TempHumidy, currPTI));
            break;
          case "TempMax":
            if (aData is KeyValueItem)
            {
              currPTI.TempMax_ID = ((KeyValueItem)aData).Key as string;
            }
            this.Update_DetailRowData(ProtocolEditDataCells.TempHumidy, this.Get_EditCellRow(ProtocolEditDataCells.TempHumidy, currPTI));
            break;
          case "Humidy":
            if (aData is KeyValueItem)
            {
              currPTI.Humidy_ID = ((KeyValueItem)aData).Key as string;
            }
            this.Update_DetailRowData(ProtocolEditDataCells.TempHumidy, this.Get_EditCellRow(ProtocolEditDataCells.TempHumidy, currPTI));
            break;
          case "InfoText":
            currPTI.InfoText = aData as String;
            this.Update_DetailRowData(ProtocolEditDataCells.Text, this.Get_EditCellRow(ProtocolEditDataCells.Text, currPTI));
            break;
          default:
            return;
        }
        currPTI.Modified(DateTime.Now);
      }
    }
    /// <summary>
    /// Writes one user-field value for the current protocol, creating the protocol's user-field
    /// record through AddNewUserFieldData when none exists. Text and number fields take strings,
    /// while date and time take a DateTime, so callers pass MinValue for an empty date or time.
    /// Returns true after a write. It returns false when no protocol is current or editable, no
    /// record is available, or the kind is not a user field. The protocol is stamped as modified
    /// before the write is attempted.
    /// </summary>
    private bool Set_ProtocolUserFieldData(ProtocolEditDataCells aUDFCell, int aTypeIndex, object aData)
    {
      bool isNewlyCreated = false;
      var currPTI = App.Instance.DataMan.Protocols.CurrentProtocol;
      if ((currPTI != null) && App.Instance.DataMan.CurrentProtocolIsEditable)
      {
        currPTI.Modified(DateTime.Now);
        //get the userfield-data
        var userField = App.Instance.DataMan.UserFieldData.GetUserFieldData(currPTI.ID, "Protocol") ??
                        App.Instance.DataMan.UserFieldData.AddNewUserFieldData(App.Instance.DataMan.CurrentProjectID, currPTI.ID, "Protocol", out isNewlyCreated);
        if (userField != null)
        {
          switch (aUDFCell)
          {
            case ProtocolEditDataCells.UDF_Text:
              userField.SetTextField(aTypeIndex, aData as string);
              break;
            case ProtocolEditDataCells.UDF_Number:
              userField.SetNumberField(aTypeIndex, aData as string);
              break;
            case ProtocolEditDataCells.UDF_Date:
              userField.SetDateField(aTypeIndex, (DateTime)aData);
              break;
            case ProtocolEditDataCells.UDF_Time:
              userField.SetTimeField(aTypeIndex, (DateTime)aData);
              break;
            default:
              return false;
          }
          userField.Modified(DateTime.Now);
          isNewlyCreated = true;
        }
      }
      return isNewlyCreated;
    }

    /// <summary>
    /// Acts only when all three values are still empty. It fills minimum temperature, maximum
    /// temperature and humidity with the master-data entries nearest to 15, 20 and 80, and shows
    /// them in the row. Each search starts at entry 0 with a bound equal to its target; an entry
    /// replaces the pick only when it is strictly closer, and a distance of 0 stops further
    /// changes. Each list needs at least one entry.
    /// </summary>
    private void PresetData_TempHumidy(ProtocolItem aPTI, Row aRow)
    {
      if (string.IsNullOrEmpty(aPTI.TempMin_ID) 
          && string.IsNullOrEmpty(aPTI.TempMax_ID) 
          && string.IsNullOrEmpty(aPTI.Humidy_ID))
      {
        //Lookup KeyValues with smallest distance to Default-Values (MinTemp: 15°C; MaxTemp: 20°C; Humidity: 80%)
        int delta = 15;
        int tempMinDelta = 20;
        var tempMin = App.Instance.DataMan.MasterData.Temperature[0];
        var tempMax = App.Instance.DataMan.MasterData.Temperature[0];
        foreach (var temp in App.Instance.DataMan.MasterData.Temperature)
        {
          // Example: for temperatures "10", "15", "20", the minimum search sees distances 5 and
          // then 0, so it keeps 15. The maximum search sees 10, 5 and 0, so it keeps 20. If no
          // entry comes within the bound, entry 0 stays the pick.
          if ((delta != 0) && (delta > Math.Abs(15 - Utility.GetINTFromString(temp.Value as string, 0))))
          {
            delta = Math.Abs(15 - Utility.GetINTFromString(temp.Value as string, 0));
            tempMin = temp;
          }
          if ((tempMinDelta != 0) && (tempMinDelta > Math.Abs(20 - Utility.GetINTFromString(temp.Value as string, 0))))
          {
            tempMinDelta = Math.Abs(20 - Utility.GetINTFromString(temp.Value as string, 0));
            tempMax = temp;
          }
        }
        delta = 80;
        var humidy = App.Instance.DataMan.MasterData.Humidy[0];
        foreach (var hum in App.Instance.DataMan.MasterData.Humidy)
        {
          if ((delta != 0) && (delta > Math.Abs(80 - Utility.GetINTFromString(hum.Value as string, 0))))
          {
            delta = Math.Abs(80 - Utility.GetINTFromString(hum.Value as string, 0));
            humidy = hum;
          }
        }
        aPTI.TempMin_ID = tempMin.Key as string;
        aPTI.TempMax_ID = tempMax.Key as string;
        aPTI.Humidy_ID = humidy.Key as string;
        aPTI.Modified(DateTime.Now);
        //Show Values on Form (Dataset not changed!)
        Global.SetRowData(aRow, new RowDataAction(1, tempMin));
        Global.SetRowData(aRow, new RowDataAction(2, tempMax));
        Global.SetRowData(aRow, new RowDataAction(3, humidy));
      }
    }
    /// <summary>
    /// Switches between the two stacked panels. True brings the details panel forward with caption
    /// "Protokoll" and all tab states active. False brings the list panel forward with caption
    /// "Protokolle" and only the project and protocol states active.
    /// </summary>
    public void SetCurrentProtocolState(bool aIsValid)
    {
      if (aIsValid)
      {
        pProtocolDetails.BringToFront(); //<==Umschalten Protocol-Data festlegen
        if (m_parent != null)
        {
          m_parent.I_SetCaption("Protokoll"); //<== Titel-Text für Form festlegen
          m_parent.I_UpdateToolbarState(TabActivationStates.All);
        }
      }
      else
      {
        pProtocolList.BringToFront(); //<==Umschalten Edit-Form festlegen
        if (m_parent != null)
        {
          m_parent.I_SetCaption("Protokolle"); //<== Titel-Text für Form festlegen

          m_parent.I_UpdateToolbarState(TabActivationStates.ProjectAndProtocol);
        }
      }
    }

    /// <summary>
    /// Makes the five combo cells replaced in InitProtocolLists either editable and selectable or
    /// read-only and unselectable, depending on whether the current protocol may be edited.
    /// Template changes apply to every row built from these templates, and the casts require
    /// InitProtocolLists to have run.
    /// </summary>
    public void SetCurrentProtocolEditState()
    {
      if (App.Instance.DataMan.CurrentProtocolIsEditable)
      {
        (advListEx_ProtocolDetail.Templates[4][1] as ComboBoxTextCell).ReadOnly = false;
        advListEx_ProtocolDetail.Templates[4][1].Selectable = true;
        (advListEx_ProtocolDetail.Templates[5][1] as ComboBoxTextCell).ReadOnly = false;
        advListEx_ProtocolDetail.Templates[5][1].Selectable = true;
        (advListEx_ProtocolDetail.Templates[5][2] as ComboBoxTextCell).ReadOnly = false;
        advListEx_ProtocolDetail.Templates[5][2].Selectable = true;
        (advListEx_ProtocolDetail.Templates[5][3] as ComboBoxTextCell).ReadOnly = false;
        advListEx_ProtocolDetail.Templates[5][3].Selectable = true;
        (advListEx_ProtocolDetail.Templates[6][2] as ComboBoxTextCell).ReadOnly = false;
        advListEx_ProtocolDetail.Templates[6][2].Selectable = true;
      }
      else
      {
        (advListEx_ProtocolDetail.Templates[4][1] as ComboBoxTextCell).ReadOnly = true;
        advListEx_ProtocolDetail.Templates[4][1].Selectable = false;
        (advListEx_ProtocolDetail.Templates[5][1] as ComboBoxTextCell).ReadOnly = true;
        advListEx_ProtocolDetail.Templates[5][1].Selectable = false;
        (advListEx_ProtocolDetail.Templates[5][2] as ComboBoxTextCell).ReadOnly = true;
        advListEx_ProtocolDetail.Templates[5][2].Selectable = false;
        (advListEx_ProtocolDetail.Templates[5][3] as ComboBoxTextCell).ReadOnly = true;
        advListEx_ProtocolDetail.Templates[5][3].Selectable = false;
        (advListEx_ProtocolDetail.Templates[6][2] as ComboBoxTextCell).ReadOnly = true;
        advListEx_ProtocolDetail.Templates[6][2].Selectable = false;
      }
    }

    /// <summary>
    /// Starts creating a protocol: an editable current protocol is saved without asking, and the
    /// list then switches to the protocol types. The protocol itself is created only when a type is
    /// picked, through ChangeCurProtocol and AddNewProtocol.
    /// </summary>
    public void NewProtocol()
    {
      if (m_parent != null)
      {
        m_parent.I_AutoHideInfo();

        //Aktuelles Protokoll speichern (autom. wenn neu einzufügen)
        if (App.Instance.DataMan.CurrentProtocolIsEditable)
        {
          //Save current Data without asking
          m_parent.I_PerformSave(false);
        }
      }

      Reset_ProtocolState(false, true);
    }
    /// <summary>
    /// Creates a protocol for the current project, titled with the type selected in the list. In
    /// order, it numbers the protocol, re-sorts and rebuilds the list, and makes the protocol
    /// current with its details shown. It then copies project processes that have an instruction
    /// state or a real check date, and carries over fault and briefing reports from the previous
    /// protocol. For a project's first protocol, the detail data is instead marked as loaded.
    /// </summary>
    private bool AddNewProtocol()
    {
      bool result = false;
      sydaNia.MobileLib.WaitCursor.Show(true);
      try
      {
        DebugLog.Instance.REPORT("Add new Protocol");
        DateTime dt = DateTime.Now;
        var newProtocol = App.Instance.DataMan.Protocols.AddNewProtocol(out result, dt);
        if (result)
        {
          DebugLog.Instance.REPORT("New Protocol-ID: " + newProtocol.ID);
          // Column 1 of the selected type row supplies the title. This must happen before
          // Build_ProtocolList replaces the rows.
          newProtocol.Description = advListEx_Protocols.SelectedRow.StringData[1];

          //Find parent Project...
          newProtocol.Project_ID = App.Instance.DataMan.CurrentProjectID;

          //LOCAL: Increment protocol-number for project
          int protNr = 1;
          try
          {
            protNr = App.Instance.DataMan.ProjectAutoIncs.IncrementProtocolValueByProjID(newProtocol.Project_ID, dt);
          }
          catch
          {
            //Catch exception but do not stop adding, when autoincrement fails!
          }
          // Example: PDA_ID 7 with counter 12 gives "7-0012"; a failed increment keeps protNr at 1
          // and gives "7-0001".
          newProtocol.Protocol_ID = string.Format("{0}-{1:0000}", App.Instance.PDA_ID, protNr);

          // The list is sorted before it is rebuilt, so the row order follows the comparison; row
          // 0 is then marked as selected.
          App.Instance.DataMan.Protocols.Items.Sort(ProtocolItem.ProtocolDateComparison_DESC);

          if (Build_ProtocolList(true) == 0)
          {
            Reset_ProtocolState(false, false);
            return false;
          }

          // The new protocol becomes current before its details are shown, because the edit-state
          // code and later edits read the current protocol.
          App.Instance.DataMan.Protocols.CurrentProtocol = newProtocol;
          advListEx_Protocols.DataRows[0].Selected = true;
          Get_ProtocolData(newProtocol);
          Reset_ProtocolState(true, false);
          // DoEvents lets pending window messages, such as painting the switched panel, run before
          // the loading below.
          System.Windows.Forms.Application.DoEvents();

          //Load Projects-Project- Items and add the new Items to protocol
          if (!App.Instance.DataMan.LoadProjectProcessesOfCurProject(false))
          {
            MsgBox.ShowWarning(App.Instance.LastError);
            return false;
          }
          // Each qualifying process becomes a protocol process of the new protocol, stamped with
          // the protocol's creation time.
          foreach (var pptItem in App.Instance.DataMan.ProjectProcesses.Items)
          {
            //Only new protocol-data with instruct-state or realcheckdate
            if (!string.IsNullOrEmpty(pptItem.InstructState) || (pptItem.RealCheckDate != DateTime.MinValue))
            {
              var protTItem = App.Instance.DataMan.Protocols.AddNewProtocolProcess(pptItem, out result);
              if (result)
              {
                protTItem.Protocol_ID = newProtocol.ID;
                protTItem.Modified(dt);
              }
            }
          }
          //Load Reports from last Protocol and add to currect Protocol
          if (App.Instance.DataMan.Protocols.Items.Count > 1)
          {
            // GetLastProtocolID returns the previous protocol's ID and date, or null when there is
            // none to copy from.
            DateTime lastProtocolDateTime = DateTime.MinValue;
            string sourceProtocolID = App.Instance.DataMan.Protocols.GetLastProtocolID(newProtocol.ID, out lastProtocolDateTime);
            if (sourceProtocolID != null)
            {
              DebugLog.Instance.REPORT("Protocol Source: " + string.Format("[ID: {0}, Date: {1}]", sourceProtocolID, lastProtocolDateTime));
              // Loads the reports of the previous protocol into the current report collection,
              // which then belongs to the new protocol (their pictures belong to the report IDs).
              if (!App.Instance.DataMan.LoadProtocolDetailDataByID(true, sourceProtocolID, BusinessItemTypes.ProtocolReport, false))
              {
                MsgBox.ShowWarning("Die Reportdaten des letzten Protokolls konnten nicht übernommen werden.");
              }
              else
              {
                // Reports are sorted into two lists first and removed only after the loop, not
                // during the enumeration. Only the four fault and briefing kinds stay with the new
                // protocol.
                var dragableReports = new List<ProtocolReportItem>();
                var deletabledReports = new List<ProtocolReportItem>();
                foreach (var report in App.Instance.DataMan.Protocols.CurrentProtocolReports)
                {
                  //remove all unwanted reports
                  switch (ProtocolReportItem.ReportItemTypeFromObjType(report.ObjType))
                  {
                    case ReportItemTypes.Fault:
                    case ReportItemTypes.Fault_PendingOK:
                    case ReportItemTypes.Briefing:
                    case ReportItemTypes.Briefing_PendingOK:
                      //Add the Report to the new Protocol
                      dragableReports.Add(report);
                      break;
                    default:
                      //Add to list for removing
                      deletabledReports.Add(report);
                      break;
                  }
                }
                // Note the dragged over items because of debugging
                if (dragableReports.Count > 0)
                {
                  StringBuilder sb = new StringBuilder(string.Format("{0} Reports Dragged Along:\r\n", dragableReports.Count), dragableReports.Count + 1);
                  foreach (var report in dragableReports)
                  {
                    sb.Append(string.Format("[ID: {0}, ObjType: {1}]\r\n", report.ID, report.ObjType));
                  }
                  DebugLog.Instance.REPORT(sb.ToString());
                }
                // Remove the other items (not insert into DB)
                foreach (var report in deletabledReports)
                {
                  App.Instance.DataMan.Protocols.CurrentProtocolReports.Remove(report);
                }
              }
            }
          }
          else
          {
            //The new Protocol is the first one (no data to load from before)
            App.Instance.DataMan.Protocols.SetLoadInfo(true, sydaNia.MobileLib.BusinessItemTypes.ProtocolDetails);
          }
        }
        else
        {
          MsgBox.ShowWarning("Das Protokoll kann nicht erstellt werden.");
        }
      }
      catch (Exception ex)
      {
        result = false;
        Global.HandleError(this, ex, "AddNewProtocol", "Fehler beim Erstellen eines neuen Protokolls!");
      }
      finally
      {
        WaitCursor.Show(false);
      }
      return result;
    }

    /// <summary>
    /// Acts on the picked row according to the list mode. In selection mode, it loads the picked
    /// protocol through the parent when it differs from the current one or a change is forced;
    /// otherwise it just shows the details again. In type mode, it clears the current sub-data,
    /// creates and saves a new protocol, and sets the loaded flags so the new sub-data counts as
    /// loaded. Any exception falls back to the list panel through Get_ProtocolData(null).
    /// </summary>
    private void ChangeCurProtocol(bool aForceChange, bool aReportProgress)
    {
      try
      {
        if (m_parent != null && (advListEx_Protocols.SelectedRow != null))
        {
          m_parent.I_AutoHideInfo();
          //5.6.11: Existierendes Protokoll auswählen, oder neues Protokoll einfügen
          if (m_inProtSelectionMode)
          {
            //Change from one Protocol to another
            App.Instance.DataMan.Protocols.CurrentProtocolIsNew = false;
            string protocolID = advListEx_Protocols.SelectedRow.StringData[0];
            // Example: clicking the current protocol's row with aForceChange false only brings the
            // details panel forward, without reloading.
            bool protChanged = aForceChange || (protocolID != App.Instance.DataMan.CurrentProtocolID);
            if (protChanged)
            {
              App.Instance.DataMan.Protocols.CurrentProtocol = App.Instance.DataMan.Protocols.GetProtocolByID(protocolID);
              m_parent.I_LoadOtherProtocolData(aReportProgress);

              //ClearProtocolSubData
              App.Instance.DataMan.ProjectSchedule.DataLoaded = false;
              //undo changes for autoincrements to avoid next protocol_id
              App.Instance.DataMan.ProjectAutoIncs.RejectChanges();
            }
            else
            {
              this.SetCurrentProtocolState(true);
            }
          }
          else
          {
            //ClearProtocolSubData
            App.Instance.DataMan.ProjectSchedule.DataLoaded = false;
            App.Instance.DataMan.Protocols.ClearCurrentProtocolData();

            //Add new protocol
            if (AddNewProtocol())
            {
              App.Instance.DataMan.Projects.ProtocolsOfCurProjectLoaded = true;
              App.Instance.DataMan.Protocols.ProtocolMembersOfCurProtocolLoaded = true;
              App.Instance.DataMan.Protocols.ProtocolProcessesOfCurProtocolLoaded = true;
              App.Instance.DataMan.Protocols.ProtocolReportsOfCurProtocolLoaded = true;

              m_parent.I_PerformSave(false /* mustExisted */);
            }
            else
            {
              //undo changes for autoincrements to avoid next protocol_id
              App.Instance.DataMan.ProjectAutoIncs.RejectChanges();
            }
          }
        }
      }
      catch (Exception ex)
      {
        Get_ProtocolData(null);
        Global.HandleError(this, ex, "ChangeCurProtocol", "Fehler bei der Protokollauswahl!");
      }
    }

    /// <summary>
    /// Records whether the current protocol is new. For a protocol that is not new, it also clears
    /// the media owner ID and, when asked, shows the protocol-type list.
    /// </summary>
    public void Reset_ProtocolState(bool isNewProtocol, bool showNewList)
    {
      try
      {
        App.Instance.DataMan.Protocols.CurrentProtocolIsNew = isNewProtocol;
        if(!isNewProtocol)
        {
          App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;
          if (showNewList)
          {
            Build_ProtocolList(false);
          }
        }
      }
      catch (Exception ex)
      {
        Global.HandleError(this, ex, "Reset_ProtocolState", "Fehler auf der Protocol-Page!");
      }
    }

    /// <summary>
    /// Shows the add button in selection mode and the abort button in type mode. The parent's
    /// middle title item and middle footer button are switched on or off in the same way.
    /// </summary>
    private void UpdateToolbarState()
    {
      //Show Buttons
      exibtnAddProtocol.Visible = m_inProtSelectionMode;
      exibtnAddAbort.Visible = !m_inProtSelectionMode;
      //Tooltips in ToolbarLeft
      if (m_parent != null)
      {
        m_parent.I_ShowHideTitleItem(BaseForm.TitleItem.Middle, m_inProtSelectionMode);
        //Footer-Buttons aktiv, wenn ProtocolSelectionMode aktiv
        m_parent.I_EnableDisableFooterButton(BaseForm.FooterButton.Middle, m_inProtSelectionMode);
      }
    }
    #endregion

    #region Toolbar Events
    /// <summary>
    /// Leaves the protocol-type list and restores the existing protocols, resetting the state when
    /// that list is empty.
    /// </summary>
    private void exibtnAddAbort_Click(object sender, EventArgs e)
    {
      //Restore full-list
      if (this.Build_ProtocolList(true) == 0)
      {
        Reset_ProtocolState(false, false);
      }
    }
    private void exibtnAddProtocol_Click(object sender, EventArgs e)
    {
      NewProtocol();
    }
    /// <summary>
    /// Returns from the details to the protocol list without reloading it.
    /// </summary>
    private void exibtnProtocolsList_Click(object sender, EventArgs e)
    {
      if (m_parent != null)
      {
        m_parent.I_AutoHideInfo();
      }
      SetCurrentProtocolState(false);
    }
    #endregion

    #region Designer

    /// <summary>
    /// Designer container, released in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Panel toolpProtocolList;
    private sydaNia.MobileLib.RescoEx.AdvancedListEx advListEx_Protocols;
    private System.Windows.Forms.Panel pProtocolList;
    private sydaNia.MobileLib.Controls.ExImageButton exibtnAddProtocol;
    private sydaNia.MobileLib.Controls.ExImageButton exibtnAddAbort;
    private System.Windows.Forms.Panel pProtocolDetails;
    private System.Windows.Forms.Panel toolpProtocolTitle;
    private sydaNia.MobileLib.Controls.ExImageButton exibtnProtocolsList;
    private sydaNia.MobileLib.Controls.ExLabelGDI exlGDIProtocolTitle;
    private sydaNia.MobileLib.RescoEx.AdvancedListEx advListEx_ProtocolDetail;
    /// <summary>
    /// Protocol-list templates, added as indices 0 to 3: a normal and a selected row with name,
    /// date and number, then a normal and a selected row with name only for protocol types.
    /// </summary>
    private Resco.Controls.AdvancedList.RowTemplate RowTemplate;
    private Resco.Controls.AdvancedList.TextCell TextCell1;
    private Resco.Controls.AdvancedList.TextCell TextCell2;
    private Resco.Controls.AdvancedList.TextCell TextCell3;
    private Resco.Controls.AdvancedList.ImageCell ImageCell1;
    private Resco.Controls.AdvancedList.RowTemplate SelectedRowTemplate;
    private Resco.Controls.AdvancedList.TextCell TextCell4;
    private Resco.Controls.AdvancedList.TextCell TextCell5;
    private Resco.Controls.AdvancedList.TextCell TextCell6;
    private Resco.Controls.AdvancedList.ImageCell ImageCell2;
    private Resco.Controls.AdvancedList.RowTemplate RowTemplateOnlyName;
    private Resco.Controls.AdvancedList.TextCell textCell19;
    private Resco.Controls.AdvancedList.ImageCell imageCell7;
    private Resco.Controls.AdvancedList.RowTemplate SelectedRowTemplateOnlyName;
    private Resco.Controls.AdvancedList.TextCell textCell20;
    private Resco.Controls.AdvancedList.ImageCell imageCell8;
    /// <summary>
    /// Detail-list templates, added as indices 0 to 7 in the order SepRow, LabelTextRow, LabelRow,
    /// MultiLineTextRow, InfoRow, TrippleInfoRow, ComboLabelTextRow, UserLabelTextRow. Other code
    /// addresses them by these numbers.
    /// </summary>
    private Resco.Controls.AdvancedList.RowTemplate SepRow;
    private Resco.Controls.AdvancedList.RowTemplate LabelTextRow;
    /// <summary>
    /// Cells named BorderFakeCell sit at index 0 of their templates and draw the flat white frame,
    /// so the data cells in those templates start at index 1.
    /// </summary>
    private Resco.Controls.AdvancedList.Cell cell1;
    private Resco.Controls.AdvancedList.TextCell textCell15;
    private Resco.Controls.AdvancedList.TextCell textCell16;
    private Resco.Controls.AdvancedList.RowTemplate LabelRow;
    private Resco.Controls.AdvancedList.TextCell textCell9;
    private Resco.Controls.AdvancedList.RowTemplate MultiLineTextRow;
    private Resco.Controls.AdvancedList.TextCell textCell10;
    private Resco.Controls.AdvancedList.ImageCell imageCell3;
    private Resco.Controls.AdvancedList.RowTemplate InfoRow;
    private Resco.Controls.AdvancedList.Cell cell4;
    private Resco.Controls.AdvancedList.TextCell textCell7;
    private Resco.Controls.AdvancedList.ImageCell imageCell4;
    private Resco.Controls.AdvancedList.RowTemplate TrippleInfoRow;
    private Resco.Controls.AdvancedList.Cell Cell2;
    private Resco.Controls.AdvancedList.TextCell textCell8;
    private Resco.Controls.AdvancedList.TextCell textCell11;
    private Resco.Controls.AdvancedList.TextCell textCell12;
    private Resco.Controls.AdvancedList.RowTemplate ComboLabelTextRow;
    private Resco.Controls.AdvancedList.Cell Cell3;
    private Resco.Controls.AdvancedList.TextCell textCell13;
    private Resco.Controls.AdvancedList.TextCell textCell14;
    private Resco.Controls.AdvancedList.ImageCell imageCell5;
    private Resco.Controls.AdvancedList.RowTemplate UserLabelTextRow;
    private Resco.Controls.AdvancedList.Cell Cell5;
    private Resco.Controls.AdvancedList.TextCell textCell17;
    private Resco.Controls.AdvancedList.TextCell textCell18;
    private Resco.Controls.AdvancedList.ImageCell imageCell6;

    /// <summary>
    /// Disposes the designer components before the base control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and lays out the two stacked panels, their toolbars and both lists. The order of the
    /// Templates.Add calls fixes the template indices used throughout this class, so reordering
    /// them changes which rows and cells the handlers treat as titles, combos or user fields.
    /// </summary>
    private void InitializeComponent()
    {
      this.toolpProtocolList = new System.Windows.Forms.Panel();
      this.exibtnAddAbort = new sydaNia.MobileLib.Controls.ExImageButton();
      this.exibtnAddProtocol = new sydaNia.MobileLib.Controls.ExImageButton();
      this.pProtocolList = new System.Windows.Forms.Panel();
      this.advListEx_Protocols = new sydaNia.MobileLib.RescoEx.AdvancedListEx();
      this.RowTemplate = new Resco.Controls.AdvancedList.RowTemplate();
      this.TextCell1 = new Resco.Controls.AdvancedList.TextCell();
      this.TextCell2 = new Resco.Controls.AdvancedList.TextCell();
      this.TextCell3 = new Resco.Controls.AdvancedList.TextCell();
      this.ImageCell1 = new Resco.Controls.AdvancedList.ImageCell();
      this.SelectedRowTemplate = new Resco.Controls.AdvancedList.RowTemplate();
      this.TextCell4 = new Resco.Controls.AdvancedList.TextCell();
      this.TextCell5 = new Resco.Controls.AdvancedList.TextCell();
      this.TextCell6 = new Resco.Controls.AdvancedList.TextCell();
      this.ImageCell2 = new Resco.Controls.AdvancedList.ImageCell();
      this.RowTemplateOnlyName = new Resco.Controls.AdvancedList.RowTemplate();
      this.textCell19 = new Resco.Controls.AdvancedList.TextCell();
      this.imageCell7 = new Resco.Controls.AdvancedList.ImageCell();
      this.SelectedRowTemplateOnlyName = new Resco.Controls.AdvancedList.RowTemplate();
      this.textCell20 = new Resco.Controls.AdvancedList.TextCell();
      this.imageCell8 = new Resco.Controls.AdvancedList.ImageCell();
      this.pProtocolDetails = new System.Windows.Forms.Panel();
      this.advListEx_ProtocolDetail = new sydaNia.MobileLib.RescoEx.AdvancedListEx();
      this.toolpProtocolTitle = new System.Windows.Forms.Panel();
      this.exibtnProtocolsList = new sydaNia.MobileLib.Controls.ExImageButton();
      this.exlGDIProtocolTitle = new sydaNia.MobileLib.Controls.ExLabelGDI();
      this.SepRow = new Resco.Controls.AdvancedList.RowTemplate();
      this.cell1 = new Resco.Controls.AdvancedList.Cell();
      this.textCell15 = new Resco.Controls.AdvancedList.TextCell();
      this.textCell16 = new Resco.Controls.AdvancedList.TextCell();
      this.LabelTextRow = new Resco.Controls.AdvancedList.RowTemplate();
      this.textCell9 = new Resco.Controls.AdvancedList.TextCell();
      this.LabelRow = new Resco.Controls.AdvancedList.RowTemplate();
      this.textCell10 = new Resco.Controls.AdvancedList.TextCell();
      this.imageCell3 = new Resco.Controls.AdvancedList.ImageCell();
      this.MultiLineTextRow = new Resco.Controls.AdvancedList.RowTemplate();
      this.cell4 = new Resco.Controls.AdvancedList.Cell();
      this.textCell7 = new Resco.Controls.AdvancedList.TextCell();
      this.imageCell4 = new Resco.Controls.AdvancedList.ImageCell();
      this.InfoRow = new Resco.Controls.AdvancedList.RowTemplate();
      this.Cell2 = new Resco.Controls.AdvancedList.Cell();
      this.textCell8 = new Resco.Controls.AdvancedList.TextCell();
      this.textCell11 = new Resco.Controls.AdvancedList.TextCell();
      this.textCell12 = new Resco.Controls.AdvancedList.TextCell();
      this.TrippleInfoRow = new Resco.Controls.AdvancedList.RowTemplate();
      this.Cell3 = new Resco.Controls.AdvancedList.Cell();
      this.textCell13 = new Resco.Controls.AdvancedList.TextCell();
      this.textCell14 = new Resco.Controls.AdvancedList.TextCell();
      this.imageCell5 = new Resco.Controls.AdvancedList.ImageCell();
      this.ComboLabelTextRow = new Resco.Controls.AdvancedList.RowTemplate();
      this.Cell5 = new Resco.Controls.AdvancedList.Cell();
      this.textCell17 = new Resco.Controls.AdvancedList.TextCell();
      this.textCell18 = new Resco.Controls.AdvancedList.TextCell();
      this.imageCell6 = new Resco.Controls.AdvancedList.ImageCell();
      this.UserLabelTextRow = new Resco.Controls.AdvancedList.RowTemplate();
      this.toolpProtocolList.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.exibtnAddAbort)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.exibtnAddProtocol)).BeginInit();
      this.pProtocolList.SuspendLayout();
      this.pProtocolDetails.SuspendLayout();
      this.toolpProtocolTitle.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.exibtnProtocolsList)).BeginInit();
      this.SuspendLayout();
      // 
      // toolpProtocolList
      // 
      this.toolpProtocolList.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
      this.toolpProtocolList.Controls.Add(this.exibtnAddAbort);
      this.toolpProtocolList.Controls.Add(this.exibtnAddProtocol);
      this.toolpProtocolList.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.toolpProtocolList.Location = new System.Drawing.Point(0, 207);
      this.toolpProtocolList.Name = "toolpProtocolList";
      this.toolpProtocolList.Size = new System.Drawing.Size(240, 30);
      // 
      // exibtnAddAbort
      // 
      this.exibtnAddAbort.ForeColor = System.Drawing.Color.White;
      this.exibtnAddAbort.HandleImageDispose = false;
      this.exibtnAddAbort.Location = new System.Drawing.Point(4, 3);
      this.exibtnAddAbort.Name = "exibtnAddAbort";
      this.exibtnAddAbort.Size = new System.Drawing.Size(70, 24);
      this.exibtnAddAbort.TabIndex = 2;
      this.exibtnAddAbort.Text = "Abbrechen";
      this.exibtnAddAbort.Click += new System.EventHandler(this.exibtnAddAbort_Click);
      // 
      // exibtnAddProtocol
      // 
      this.exibtnAddProtocol.HandleImageDispose = false;
      this.exibtnAddProtocol.Location = new System.Drawing.Point(105, 2);
      this.exibtnAddProtocol.Name = "exibtnAddProtocol";
      this.exibtnAddProtocol.Size = new System.Drawing.Size(26, 26);
      this.exibtnAddProtocol.TabIndex = 1;
      this.exibtnAddProtocol.Click += new System.EventHandler(this.exibtnAddProtocol_Click);
      // 
      // pProtocolList
      // 
      this.pProtocolList.Controls.Add(this.advListEx_Protocols);
      this.pProtocolList.Controls.Add(this.toolpProtocolList);
      this.pProtocolList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pProtocolList.Location = new System.Drawing.Point(0, 0);
      this.pProtocolList.Name = "pProtocolList";
      this.pProtocolList.Size = new System.Drawing.Size(240, 237);
      // 
      // advListEx_Protocols
      // 
      this.advListEx_Protocols.DataRows.Clear();
      this.advListEx_Protocols.Dock = System.Windows.Forms.DockStyle.Fill;
      this.advListEx_Protocols.DoubleBuffered = false;
      this.advListEx_Protocols.Location = new System.Drawing.Point(0, 0);
      this.advListEx_Protocols.Name = "advListEx_Protocols";
      this.advListEx_Protocols.ScrollbarWidth = 5;
      this.advListEx_Protocols.ShowScrollbar = false;
      this.advListEx_Protocols.Size = new System.Drawing.Size(240, 207);
      this.advListEx_Protocols.TabIndex = 0;
      this.advListEx_Protocols.Templates.Add(this.RowTemplate);
      this.advListEx_Protocols.Templates.Add(this.SelectedRowTemplate);
      this.advListEx_Protocols.Templates.Add(this.RowTemplateOnlyName);
      this.advListEx_Protocols.Templates.Add(this.SelectedRowTemplateOnlyName);
      this.advListEx_Protocols.ToolTipType = Resco.Controls.AdvancedList.ToolTipType.Fixed;
      this.advListEx_Protocols.TouchScrolling = true;
      this.advListEx_Protocols.RowSelect += new Resco.Controls.AdvancedList.RowEventHandler(this.advListEx_Protocols_RowSelect);
      this.advListEx_Protocols.CellClick += new Resco.Controls.AdvancedList.CellEventHandler(this.advListEx_Protocols_CellClick);
      // 
      // RowTemplate
      // 
      this.RowTemplate.CellTemplates.Add(this.TextCell1);
      this.RowTemplate.CellTemplates.Add(this.TextCell2);
      this.RowTemplate.CellTemplates.Add(this.TextCell3);
      this.RowTemplate.CellTemplates.Add(this.ImageCell1);
      this.RowTemplate.Height = 34;
      this.RowTemplate.Name = "RowTemplate";
      // 
      // TextCell1
      // 
      this.TextCell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.TextCell1.CellSource.ColumnIndex = 1;
      this.TextCell1.DesignName = "TextCell1";
      this.TextCell1.Location = new System.Drawing.Point(4, 2);
      this.TextCell1.Name = "Primary";
      this.TextCell1.Size = new System.Drawing.Size(223, 16);
      this.TextCell1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      // 
      // TextCell2
      // 
      this.TextCell2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.TextCell2.CellSource.ColumnIndex = 2;
      this.TextCell2.DesignName = "TextCell2";
      this.TextCell2.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
      this.TextCell2.Location = new System.Drawing.Point(4, 18);
      this.TextCell2.Name = "Secondary";
      this.TextCell2.Size = new System.Drawing.Size(154, 16);
      // 
      // TextCell3
      // 
      this.TextCell3.Alignment = Resco.Controls.AdvancedList.Alignment.BottomRight;
      this.TextCell3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.TextCell3.CellSource.ColumnIndex = 3;
      this.TextCell3.DesignName = "TextCell3";
      this.TextCell3.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
      this.TextCell3.Location = new System.Drawing.Point(158, 18);
      this.TextCell3.Name = "ProtID";
      this.TextCell3.Size = new System.Drawing.Size(66, 16);
      // 
      // ImageCell1
      // 
      this.ImageCell1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.ImageCell1.CellSource.ConstantData = "0";
      this.ImageCell1.DesignName = "ImageCell1";
      this.ImageCell1.ImageIndex = 0;
      this.ImageCell1.Location = new System.Drawing.Point(228, 12);
      this.ImageCell1.Name = "ArrowImg";
      this.ImageCell1.Size = new System.Drawing.Size(6, 10);
      // 
      // SelectedRowTemplate
      // 
      this.SelectedRowTemplate.BackColor = System.Drawing.Color.Lavender;
      this.SelectedRowTemplate.CellTemplates.Add(this.TextCell4);
      this.SelectedRowTemplate.CellTemplates.Add(this.TextCell5);
      this.SelectedRowTemplate.CellTemplates.Add(this.TextCell6);
      this.SelectedRowTemplate.CellTemplates.Add(this.ImageCell2);
      this.SelectedRowTemplate.Height = 34;
      this.SelectedRowTemplate.Name = "SelectedRowTemplate";
      // 
      // TextCell4
      // 
      this.TextCell4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.TextCell4.CellSource.ColumnIndex = 1;
      this.TextCell4.DesignName = "TextCell4";
      this.TextCell4.Location = new System.Drawing.Point(4, 2);
      this.TextCell4.Name = "Primary";
      this.TextCell4.Size = new System.Drawing.Size(223, 16);
      this.TextCell4.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      // 
      // TextCell5
      // 
      this.TextCell5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.TextCell5.CellSource.ColumnIndex = 2;
      this.TextCell5.DesignName = "TextCell5";
      this.TextCell5.Location = new System.Drawing.Point(4, 18);
      this.TextCell5.Name = "Secondary";
      this.TextCell5.Size = new System.Drawing.Size(154, 16);
      // 
      // TextCell6
      // 
      this.TextCell6.Alignment = Resco.Controls.AdvancedList.Alignment.BottomRight;
      this.TextCell6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.TextCell6.CellSource.ColumnIndex = 3;
      this.TextCell6.DesignName = "TextCell6";
      this.TextCell6.Location = new System.Drawing.Point(158, 18);
      this.TextCell6.Name = "ProtID";
      this.TextCell6.Size = new System.Drawing.Size(66, 16);
      // 
      // ImageCell2
      // 
      this.ImageCell2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.ImageCell2.AutoTransparent = true;
      this.ImageCell2.CellSource.ConstantData = "1";
      this.ImageCell2.DesignName = "ImageCell2";
      this.ImageCell2.ImageIndex = 1;
      this.ImageCell2.Location = new System.Drawing.Point(228, 12);
      this.ImageCell2.Name = "ArrowImg";
      this.ImageCell2.Size = new System.Drawing.Size(6, 10);
      // 
      // RowTemplateOnlyName
      // 
      this.RowTemplateOnlyName.CellTemplates.Add(this.textCell19);
      this.RowTemplateOnlyName.CellTemplates.Add(this.imageCell7);
      this.RowTemplateOnlyName.Height = 34;
      this.RowTemplateOnlyName.Name = "RowTemplateOnlyName";
      // 
      // textCell19
      // 
      this.textCell19.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
      this.textCell19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.textCell19.CellSource.ColumnIndex = 1;
      this.textCell19.DesignName = "textCell19";
      this.textCell19.Location = new System.Drawing.Point(4, 2);
      this.textCell19.Name = "Primary";
      this.textCell19.Size = new System.Drawing.Size(223, 32);
      this.textCell19.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      // 
      // imageCell7
      // 
      this.imageCell7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.imageCell7.CellSource.ConstantData = "0";
      this.imageCell7.DesignName = "imageCell7";
      this.imageCell7.ImageIndex = 0;
      this.imageCell7.Location = new System.Drawing.Point(228, 12);
      this.imageCell7.Name = "ArrowImg";
      this.imageCell7.Size = new System.Drawing.Size(6, 10);
      // 
      // SelectedRowTemplateOnlyName
      // 
      this.SelectedRowTemplateOnlyName.BackColor = System.Drawing.Color.Lavender;
      this.SelectedRowTemplateOnlyName.CellTemplates.Add(this.textCell20);
      this.SelectedRowTemplateOnlyName.CellTemplates.Add(this.imageCell8);
      this.SelectedRowTemplateOnlyName.Height = 34;
      this.SelectedRowTemplateOnlyName.Name = "SelectedRowTemplateOnlyName";
      // 
      // textCell20
      // 
      this.textCell20.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
      this.textCell20.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.textCell20.CellSource.ColumnIndex = 1;
      this.textCell20.DesignName = "textCell20";
      this.textCell20.Location = new System.Drawing.Point(4, 2);
      this.textCell20.Name = "Primary";
      this.textCell20.Size = new System.Drawing.Size(223, 32);
      this.textCell20.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      // 
      // imageCell8
      // 
      this.imageCell8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.imageCell8.AutoTransparent = true;
      this.imageCell8.CellSource.ConstantData = "1";
      this.imageCell8.DesignName = "imageCell8";
      this.imageCell8.ImageIndex = 1;
      this.imageCell8.Location = new System.Drawing.Point(228, 12);
      this.imageCell8.Name = "ArrowImg";
      this.imageCell8.Size = new System.Drawing.Size(6, 10);
      // 
      // pProtocolDetails
      // 
      this.pProtocolDetails.Controls.Add(this.advListEx_ProtocolDetail);
      this.pProtocolDetails.Controls.Add(this.toolpProtocolTitle);
      this.pProtocolDetails.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pProtocolDetails.Location = new System.Drawing.Point(0, 0);
      this.pProtocolDetails.Name = "pProtocolDetails";
      this.pProtocolDetails.Size = new System.Drawing.Size(240, 237);
      // 
      // advListEx_ProtocolDetail
      // 
      this.advListEx_ProtocolDetail.BackColor = System.Drawing.Color.DarkGray;
      this.advListEx_ProtocolDetail.DataRows.Clear();
      this.advListEx_ProtocolDetail.Dock = System.Windows.Forms.DockStyle.Fill;
      this.advListEx_ProtocolDetail.DoubleBuffered = false;
      this.advListEx_ProtocolDetail.GridLines = false;
      this.advListEx_ProtocolDetail.Location = new System.Drawing.Point(0, 30);
      this.advListEx_ProtocolDetail.Name = "advListEx_ProtocolDetail";
      this.advListEx_ProtocolDetail.ScrollbarWidth = 5;
      this.advListEx_ProtocolDetail.ShowScrollbar = false;
      this.advListEx_ProtocolDetail.Size = new System.Drawing.Size(240, 207);
      this.advListEx_ProtocolDetail.TabIndex = 2;
      this.advListEx_ProtocolDetail.Templates.Add(this.SepRow);
      this.advListEx_ProtocolDetail.Templates.Add(this.LabelTextRow);
      this.advListEx_ProtocolDetail.Templates.Add(this.LabelRow);
      this.advListEx_ProtocolDetail.Templates.Add(this.MultiLineTextRow);
      this.advListEx_ProtocolDetail.Templates.Add(this.InfoRow);
      this.advListEx_ProtocolDetail.Templates.Add(this.TrippleInfoRow);
      this.advListEx_ProtocolDetail.Templates.Add(this.ComboLabelTextRow);
      this.advListEx_ProtocolDetail.Templates.Add(this.UserLabelTextRow);
      this.advListEx_ProtocolDetail.ToolTipAllCell = true;
      this.advListEx_ProtocolDetail.ToolTipType = Resco.Controls.AdvancedList.ToolTipType.Fixed;
      this.advListEx_ProtocolDetail.TouchScrolling = true;
      this.advListEx_ProtocolDetail.CellClick += new Resco.Controls.AdvancedList.CellEventHandler(this.advListEx_ProtocolDetail_CellClick);
      // 
      // toolpProtocolTitle
      // 
      this.toolpProtocolTitle.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
      this.toolpProtocolTitle.Controls.Add(this.exibtnProtocolsList);
      this.toolpProtocolTitle.Controls.Add(this.exlGDIProtocolTitle);
      this.toolpProtocolTitle.Dock = System.Windows.Forms.DockStyle.Top;
      this.toolpProtocolTitle.Location = new System.Drawing.Point(0, 0);
      this.toolpProtocolTitle.Name = "toolpProtocolTitle";
      this.toolpProtocolTitle.Size = new System.Drawing.Size(240, 30);
      // 
      // exibtnProtocolsList
      // 
      this.exibtnProtocolsList.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.exibtnProtocolsList.ForeColor = System.Drawing.Color.White;
      this.exibtnProtocolsList.HandleImageDispose = false;
      this.exibtnProtocolsList.Location = new System.Drawing.Point(4, 1);
      this.exibtnProtocolsList.Name = "exibtnProtocolsList";
      this.exibtnProtocolsList.Size = new System.Drawing.Size(65, 26);
      this.exibtnProtocolsList.TabIndex = 2;
      this.exibtnProtocolsList.Text = " Protokolle";
      this.exibtnProtocolsList.Click += new System.EventHandler(this.exibtnProtocolsList_Click);
      // 
      // exlGDIProtocolTitle
      // 
      this.exlGDIProtocolTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.exlGDIProtocolTitle.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
      this.exlGDIProtocolTitle.BorderColor = System.Drawing.Color.Black;
      this.exlGDIProtocolTitle.DrawStyle = sydaNia.MobileLib.Controls.ExLabelGDI.LabelDrawStyle.Normal;
      this.exlGDIProtocolTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.exlGDIProtocolTitle.ForeColor = System.Drawing.Color.White;
      this.exlGDIProtocolTitle.Location = new System.Drawing.Point(72, 1);
      this.exlGDIProtocolTitle.Name = "exlGDIProtocolTitle";
      this.exlGDIProtocolTitle.Size = new System.Drawing.Size(168, 26);
      this.exlGDIProtocolTitle.TabIndex = 43;
      this.exlGDIProtocolTitle.TextAlignment = System.Drawing.ContentAlignment.TopCenter;
      // 
      // SepRow
      // 
      this.SepRow.BackColor = System.Drawing.Color.Transparent;
      this.SepRow.Height = 10;
      this.SepRow.Name = "SepRow";
      // 
      // cell1
      // 
      this.cell1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.cell1.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.cell1.Border = Resco.Controls.AdvancedList.BorderType.Flat;
      this.cell1.DesignName = "cell1";
      this.cell1.Location = new System.Drawing.Point(4, 0);
      this.cell1.Name = "BorderFakeCell";
      this.cell1.Size = new System.Drawing.Size(231, 28);
      // 
      // textCell15
      // 
      this.textCell15.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
      this.textCell15.CellSource.ColumnIndex = 0;
      this.textCell15.DesignName = "textCell15";
      this.textCell15.ForeColor = System.Drawing.Color.Gray;
      this.textCell15.Location = new System.Drawing.Point(8, 1);
      this.textCell15.Name = "Label";
      this.textCell15.Size = new System.Drawing.Size(42, 26);
      this.textCell15.TextFont = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular);
      // 
      // textCell16
      // 
      this.textCell16.Alignment = Resco.Controls.AdvancedList.Alignment.BottomLeft;
      this.textCell16.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.textCell16.CellSource.ColumnIndex = 1;
      this.textCell16.DesignName = "textCell16";
      this.textCell16.Location = new System.Drawing.Point(50, 1);
      this.textCell16.Name = "Text";
      this.textCell16.Size = new System.Drawing.Size(176, 26);
      this.textCell16.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      // 
      // LabelTextRow
      // 
      this.LabelTextRow.BackColor = System.Drawing.Color.Transparent;
      this.LabelTextRow.CellTemplates.Add(this.cell1);
      this.LabelTextRow.CellTemplates.Add(this.textCell15);
      this.LabelTextRow.CellTemplates.Add(this.textCell16);
      this.LabelTextRow.Height = 28;
      this.LabelTextRow.Name = "LabelTextRow";
      // 
      // textCell9
      // 
      this.textCell9.CellSource.ColumnIndex = 0;
      this.textCell9.DesignName = "textCell9";
      this.textCell9.ForeColor = System.Drawing.Color.WhiteSmoke;
      this.textCell9.Location = new System.Drawing.Point(8, 8);
      this.textCell9.Name = "Label";
      this.textCell9.Size = new System.Drawing.Size(-1, 16);
      this.textCell9.TextFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      // 
      // LabelRow
      // 
      this.LabelRow.BackColor = System.Drawing.Color.Transparent;
      this.LabelRow.CellTemplates.Add(this.textCell9);
      this.LabelRow.Height = 24;
      this.LabelRow.Name = "LabelRow";
      // 
      // textCell10
      // 
      this.textCell10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.textCell10.AutoHeight = true;
      this.textCell10.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.textCell10.Border = Resco.Controls.AdvancedList.BorderType.Flat;
      this.textCell10.CellSource.ColumnIndex = 1;
      this.textCell10.DesignName = "textCell10";
      this.textCell10.Location = new System.Drawing.Point(4, 0);
      this.textCell10.Name = "MultiLineText";
      this.textCell10.Size = new System.Drawing.Size(231, 28);
      this.textCell10.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
      // 
      // imageCell3
      // 
      this.imageCell3.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
      this.imageCell3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
      this.imageCell3.CellSource.ConstantData = "0";
      this.imageCell3.DesignName = "imageCell3";
      this.imageCell3.ImageIndex = 0;
      this.imageCell3.Location = new System.Drawing.Point(227, 0);
      this.imageCell3.Name = "ArrowImg";
      this.imageCell3.Size = new System.Drawing.Size(6, 19);
      // 
      // MultiLineTextRow
      // 
      this.MultiLineTextRow.BackColor = System.Drawing.Color.Transparent;
      this.MultiLineTextRow.CellTemplates.Add(this.textCell10);
      this.MultiLineTextRow.CellTemplates.Add(this.imageCell3);
      this.MultiLineTextRow.Height = 28;
      this.MultiLineTextRow.Name = "MultiLineTextRow";
      // 
      // cell4
      // 
      this.cell4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.cell4.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.cell4.Border = Resco.Controls.AdvancedList.BorderType.Flat;
      this.cell4.DesignName = "cell4";
      this.cell4.Location = new System.Drawing.Point(4, 0);
      this.cell4.Name = "BorderFakeCell";
      this.cell4.Size = new System.Drawing.Size(231, 28);
      // 
      // textCell7
      // 
      this.textCell7.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
      this.textCell7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.textCell7.CellSource.ColumnIndex = 1;
      this.textCell7.DesignName = "textCell7";
      this.textCell7.Location = new System.Drawing.Point(8, 1);
      this.textCell7.Name = "Text";
      this.textCell7.Size = new System.Drawing.Size(219, 26);
      this.textCell7.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      // 
      // imageCell4
      // 
      this.imageCell4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.imageCell4.CellSource.ConstantData = "0";
      this.imageCell4.DesignName = "imageCell4";
      this.imageCell4.ImageIndex = 0;
      this.imageCell4.Location = new System.Drawing.Point(227, 9);
      this.imageCell4.Name = "ArrowImg";
      this.imageCell4.Size = new System.Drawing.Size(6, 10);
      // 
      // InfoRow
      // 
      this.InfoRow.BackColor = System.Drawing.Color.Transparent;
      this.InfoRow.CellTemplates.Add(this.cell4);
      this.InfoRow.CellTemplates.Add(this.textCell7);
      this.InfoRow.CellTemplates.Add(this.imageCell4);
      this.InfoRow.Height = 28;
      this.InfoRow.Name = "InfoRow";
      // 
      // Cell2
      // 
      this.Cell2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.Cell2.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.Cell2.Border = Resco.Controls.AdvancedList.BorderType.Flat;
      this.Cell2.DesignName = "Cell2";
      this.Cell2.Location = new System.Drawing.Point(4, 0);
      this.Cell2.Name = "BorderFakeCell";
      this.Cell2.Size = new System.Drawing.Size(231, 28);
      // 
      // textCell8
      // 
      this.textCell8.Alignment = Resco.Controls.AdvancedList.Alignment.TopLeft;
      this.textCell8.CellSource.ColumnIndex = 1;
      this.textCell8.DesignName = "textCell8";
      this.textCell8.FormatString = "{0} °C";
      this.textCell8.Location = new System.Drawing.Point(6, 1);
      this.textCell8.Name = "Text1";
      this.textCell8.Size = new System.Drawing.Size(76, 26);
      this.textCell8.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      // 
      // textCell11
      // 
      this.textCell11.Alignment = Resco.Controls.AdvancedList.Alignment.TopLeft;
      this.textCell11.CellSource.ColumnIndex = 2;
      this.textCell11.DesignName = "textCell11";
      this.textCell11.FormatString = "{0} °C";
      this.textCell11.Location = new System.Drawing.Point(82, 1);
      this.textCell11.Name = "Text2";
      this.textCell11.Size = new System.Drawing.Size(76, 26);
      this.textCell11.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      // 
      // textCell12
      // 
      this.textCell12.Alignment = Resco.Controls.AdvancedList.Alignment.TopLeft;
      this.textCell12.CellSource.ColumnIndex = 3;
      this.textCell12.DesignName = "textCell12";
      this.textCell12.FormatString = "{0} %";
      this.textCell12.Location = new System.Drawing.Point(158, 1);
      this.textCell12.Name = "Text3";
      this.textCell12.Size = new System.Drawing.Size(76, 26);
      this.textCell12.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      // 
      // TrippleInfoRow
      // 
      this.TrippleInfoRow.BackColor = System.Drawing.Color.Transparent;
      this.TrippleInfoRow.CellTemplates.Add(this.Cell2);
      this.TrippleInfoRow.CellTemplates.Add(this.textCell8);
      this.TrippleInfoRow.CellTemplates.Add(this.textCell11);
      this.TrippleInfoRow.CellTemplates.Add(this.textCell12);
      this.TrippleInfoRow.Height = 28;
      this.TrippleInfoRow.Name = "TrippleInfoRow";
      // 
      // Cell3
      // 
      this.Cell3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.Cell3.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.Cell3.Border = Resco.Controls.AdvancedList.BorderType.Flat;
      this.Cell3.DesignName = "Cell3";
      this.Cell3.Location = new System.Drawing.Point(4, 0);
      this.Cell3.Name = "BorderFakeCell";
      this.Cell3.Size = new System.Drawing.Size(231, 28);
      // 
      // textCell13
      // 
      this.textCell13.Alignment = Resco.Controls.AdvancedList.Alignment.MiddleLeft;
      this.textCell13.CellSource.ColumnIndex = 1;
      this.textCell13.DesignName = "textCell13";
      this.textCell13.ForeColor = System.Drawing.Color.Gray;
      this.textCell13.Location = new System.Drawing.Point(8, 1);
      this.textCell13.Name = "Label";
      this.textCell13.Size = new System.Drawing.Size(42, 26);
      this.textCell13.TextFont = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular);
      // 
      // textCell14
      // 
      this.textCell14.Alignment = Resco.Controls.AdvancedList.Alignment.BottomLeft;
      this.textCell14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.textCell14.CellSource.ColumnIndex = 2;
      this.textCell14.DesignName = "textCell14";
      this.textCell14.Location = new System.Drawing.Point(50, 1);
      this.textCell14.Name = "Text";
      this.textCell14.Size = new System.Drawing.Size(172, 26);
      this.textCell14.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      // 
      // imageCell5
      // 
      this.imageCell5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.imageCell5.CellSource.ConstantData = "0";
      this.imageCell5.DesignName = "imageCell5";
      this.imageCell5.ImageIndex = 0;
      this.imageCell5.Location = new System.Drawing.Point(227, 9);
      this.imageCell5.Name = "ArrowImg";
      this.imageCell5.Size = new System.Drawing.Size(6, 10);
      // 
      // ComboLabelTextRow
      // 
      this.ComboLabelTextRow.BackColor = System.Drawing.Color.Transparent;
      this.ComboLabelTextRow.CellTemplates.Add(this.Cell3);
      this.ComboLabelTextRow.CellTemplates.Add(this.textCell13);
      this.ComboLabelTextRow.CellTemplates.Add(this.textCell14);
      this.ComboLabelTextRow.CellTemplates.Add(this.imageCell5);
      this.ComboLabelTextRow.Height = 28;
      this.ComboLabelTextRow.Name = "ComboLabelTextRow";
      // 
      // Cell5
      // 
      this.Cell5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.Cell5.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.Cell5.Border = Resco.Controls.AdvancedList.BorderType.Flat;
      this.Cell5.DesignName = "Cell5";
      this.Cell5.Location = new System.Drawing.Point(4, 0);
      this.Cell5.Name = "BorderFakeCell";
      this.Cell5.Size = new System.Drawing.Size(231, 30);
      // 
      // textCell17
      // 
      this.textCell17.CellSource.ColumnIndex = 1;
      this.textCell17.DesignName = "textCell17";
      this.textCell17.ForeColor = System.Drawing.Color.Gray;
      this.textCell17.Location = new System.Drawing.Point(8, 1);
      this.textCell17.Name = "Label";
      this.textCell17.Size = new System.Drawing.Size(214, 13);
      this.textCell17.TextFont = new System.Drawing.Font("Tahoma", 7.25F, System.Drawing.FontStyle.Regular);
      // 
      // textCell18
      // 
      this.textCell18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.textCell18.CellSource.ColumnIndex = 2;
      this.textCell18.DesignName = "textCell18";
      this.textCell18.Location = new System.Drawing.Point(8, 14);
      this.textCell18.Name = "Text";
      this.textCell18.Size = new System.Drawing.Size(214, 15);
      this.textCell18.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      // 
      // imageCell6
      // 
      this.imageCell6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.imageCell6.CellSource.ConstantData = "0";
      this.imageCell6.DesignName = "imageCell6";
      this.imageCell6.ImageIndex = 0;
      this.imageCell6.Location = new System.Drawing.Point(227, 9);
      this.imageCell6.Name = "ArrowImg";
      this.imageCell6.Size = new System.Drawing.Size(6, 10);
      // 
      // UserLabelTextRow
      // 
      this.UserLabelTextRow.BackColor = System.Drawing.Color.Transparent;
      this.UserLabelTextRow.CellTemplates.Add(this.Cell5);
      this.UserLabelTextRow.CellTemplates.Add(this.textCell17);
      this.UserLabelTextRow.CellTemplates.Add(this.textCell18);
      this.UserLabelTextRow.CellTemplates.Add(this.imageCell6);
      this.UserLabelTextRow.Height = 30;
      this.UserLabelTextRow.Name = "UserLabelTextRow";
      // 
      // Page_Protocol
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.pProtocolList);
      this.Controls.Add(this.pProtocolDetails);
      this.Name = "Page_Protocol";
      this.Size = new System.Drawing.Size(240, 237);
      this.toolpProtocolList.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.exibtnAddAbort)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.exibtnAddProtocol)).EndInit();
      this.pProtocolList.ResumeLayout(false);
      this.pProtocolDetails.ResumeLayout(false);
      this.toolpProtocolTitle.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.exibtnProtocolsList)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
  }
}
