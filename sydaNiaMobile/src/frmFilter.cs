/*
 * Shows a modal list of filter options and writes the user's edits back into the option lists the
 * caller supplied. The list has two groups of rows. Check items sit under an "Anzeige" header and
 * toggle on or off. Choice items sit under an "Auswahl" header, and each one picks or clears a
 * place, system or company. ShowFilterDialog builds the rows from FilterCheckItems and
 * FilterChoiceItems, shows the form, and returns whether anything was edited. Cell clicks are
 * routed by row template to SwitchCheck or DoChoiceAction; both update the item's Value and
 * Changed flag and then refresh the row's cells.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using sydaNia.MobileLib;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.Contacts;
using sydaNia.MobileLib.Controls;
using sydaNia.MobileLib.RescoEx;

using Resco.Controls.AdvancedList;

namespace sydaNia.Mobile
{
  /// <summary>
  /// Displays and processes protocol filter dialog.
  /// </summary>
  public class frmFilter : BaseForm
  {
    #region - Members -

    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Template 0 is used for header rows, whose single text cell shows data column 0.
    /// </summary>
    private Resco.Controls.AdvancedList.RowTemplate Group;
    private Resco.Controls.AdvancedList.TextCell textCell1;
    /// <summary>
    /// Template 1 is used for check rows: column 1 feeds the image cell that InitFilterList turns
    /// into a checkbox, and column 2 feeds the description.
    /// </summary>
    private Resco.Controls.AdvancedList.RowTemplate Check;
    /// <summary>
    /// Template 2 is used for choice rows: column 1 feeds the add/remove picture, column 2 the
    /// label and column 3 the detail text.
    /// </summary>
    private Resco.Controls.AdvancedList.RowTemplate Choice;

    private ImageCell imageCell1;
    private TextCell textCell2;

    private ImageCell ImageCell2;
    private TextCell textCell3;
    private TextCell TextCell4;

    /// <summary>
    /// Cleared just before ShowDialog and set by any toggle, choice edit or reset, so it reports
    /// edits made during the current dialog only.
    /// </summary>
    bool m_bDirty;

    private AdvancedListEx advListEx_Filter;

    /// <summary>
    /// The caller owns these lists and the items are changed in place; a null list leaves its group
    /// and header out of the list entirely.
    /// </summary>
    private List<FilterCheckListItem> m_filterCheckItems;
    private List<FilterChoiceListItem> m_filterChoiceItems;

    #endregion

    #region - Private Enums -

    /// <summary>
    /// These values must match the CellSource.ColumnIndex values of the Check template. Header rows
    /// also store their caption at ID (0).
    /// </summary>
    private enum FilterCheckDataCells
    {
      ID = 0,
      Checked = 1,
      Description = 2,
    }

    /// <summary>
    /// DescriptionDetail (3) is the column read by TextCell4, which holds the resolved place,
    /// system or company text.
    /// </summary>
    private enum FilterChoiceDataCells
    {
      ID = 0,
      Checked = 1,
      Description = 2,
      DescriptionDetail = 3,
    }

    #endregion

    #region - PublicProperties -

    public List<FilterCheckListItem> FilterCheckItems
    {
      get { return m_filterCheckItems; }
      set { m_filterCheckItems = value; }
    }

    public List<FilterChoiceListItem> FilterChoiceItems
    {
      get { return m_filterChoiceItems; }
      set { m_filterChoiceItems = value; }
    }

    #endregion

    #region - Construction and Destruction Suppport -

    // Initializes the form.
    public frmFilter()
    {
      // Required to support the Visual Studio.Net designer.
      InitializeComponent();

      // This must follow InitializeComponent because it replaces cells in the templates created
      // there.
      InitFilterList();
    }
    
    // Releases the unmanaged resources used by the form and optionally releases the managed resources.
    protected override void Dispose(bool disposing)
    {      
      if (disposing)
      {
        if (components != null) components.Dispose();
      }
      base.Dispose(disposing);
    }
 
    #endregion

    #region - Windows Form Designer generated code -
  
    // Initializes the components of the form.
    private void InitializeComponent()
    {
      this.advListEx_Filter = new sydaNia.MobileLib.RescoEx.AdvancedListEx();
      this.Group = new Resco.Controls.AdvancedList.RowTemplate();
      this.textCell1 = new Resco.Controls.AdvancedList.TextCell();
      this.Check = new Resco.Controls.AdvancedList.RowTemplate();
      this.imageCell1 = new Resco.Controls.AdvancedList.ImageCell();
      this.textCell2 = new Resco.Controls.AdvancedList.TextCell();
      this.Choice = new Resco.Controls.AdvancedList.RowTemplate();
      this.ImageCell2 = new Resco.Controls.AdvancedList.ImageCell();
      this.textCell3 = new Resco.Controls.AdvancedList.TextCell();
      this.TextCell4 = new Resco.Controls.AdvancedList.TextCell();
      this.m_content.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolbarAppTitle
      // 
      this.toolbarAppTitle.Size = new System.Drawing.Size(240, 29);
      this.toolbItem_TitleMiddle.Text = "Filterkriterien";
      // 
      // toolbarFooter
      // 
      this.toolbarFooter.Location = new System.Drawing.Point(0, 292);
      this.toolbarFooter.Size = new System.Drawing.Size(240, 28);
      this.toolbItem_FooterLeft.Text = "Zurücksetzen";
      this.toolbItem_FooterRight.Text = "Fertig";
      // 
      // m_content
      // 
      this.m_content.Controls.Add(this.advListEx_Filter);
      this.m_content.Size = new System.Drawing.Size(240, 263);
      // 
      // advListEx_Filter
      // 
      this.advListEx_Filter.BackColor = System.Drawing.SystemColors.Window;
      this.advListEx_Filter.DataRows.Clear();
      this.advListEx_Filter.Dock = System.Windows.Forms.DockStyle.Fill;
      this.advListEx_Filter.DoubleBuffered = false;
      this.advListEx_Filter.Location = new System.Drawing.Point(0, 0);
      this.advListEx_Filter.Name = "advListEx_Filter";
      this.advListEx_Filter.SelectedTemplateIndex = 1;
      this.advListEx_Filter.SelectionMode = Resco.Controls.AdvancedList.SelectionMode.One;
      this.advListEx_Filter.ShowScrollbar = false;
      this.advListEx_Filter.Size = new System.Drawing.Size(240, 263);
      this.advListEx_Filter.TabIndex = 0;
      this.advListEx_Filter.Templates.Add(this.Group);
      this.advListEx_Filter.Templates.Add(this.Check);
      this.advListEx_Filter.Templates.Add(this.Choice);
      this.advListEx_Filter.ToolTipType = Resco.Controls.AdvancedList.ToolTipType.Flyby;
      this.advListEx_Filter.TouchScrolling = true;
      this.advListEx_Filter.CellClick += new Resco.Controls.AdvancedList.CellEventHandler(this.advListEx_Filter_CellClick);
      // 
      // Group
      // 
      this.Group.BackColor = System.Drawing.Color.DarkGray;
      this.Group.CellTemplates.Add(this.textCell1);
      this.Group.Name = "Group";
      // 
      // textCell1
      // 
      this.textCell1.Alignment = Resco.Controls.AdvancedList.Alignment.TopLeft;
      this.textCell1.CellSource.ColumnIndex = 0;
      this.textCell1.DesignName = "textCell1";
      this.textCell1.ForeColor = System.Drawing.Color.WhiteSmoke;
      this.textCell1.Location = new System.Drawing.Point(0, 0);
      this.textCell1.Name = "Name";
      this.textCell1.Size = new System.Drawing.Size(-1, 16);
      this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
      // 
      // Check
      // 
      this.Check.CellTemplates.Add(this.imageCell1);
      this.Check.CellTemplates.Add(this.textCell2);
      this.Check.Height = 38;
      this.Check.Name = "Check";
      // 
      // imageCell1
      // 
      this.imageCell1.Alignment = Resco.Controls.AdvancedList.Alignment.TopLeft;
      this.imageCell1.CellSource.ColumnIndex = 1;
      this.imageCell1.DesignName = "imageCell1";
      this.imageCell1.Location = new System.Drawing.Point(0, 0);
      this.imageCell1.Name = "Check";
      this.imageCell1.Size = new System.Drawing.Size(30, 38);
      // 
      // textCell2
      // 
      this.textCell2.Alignment = Resco.Controls.AdvancedList.Alignment.CenterLeft;
      this.textCell2.CellSource.ColumnIndex = 2;
      this.textCell2.DesignName = "textCell2";
      this.textCell2.Location = new System.Drawing.Point(32, 0);
      this.textCell2.Name = "Description";
      this.textCell2.Size = new System.Drawing.Size(-1, 38);
      this.textCell2.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      // 
      // Choice
      // 
      this.Choice.CellTemplates.Add(this.ImageCell2);
      this.Choice.CellTemplates.Add(this.textCell3);
      this.Choice.CellTemplates.Add(this.TextCell4);
      this.Choice.Height = 37;
      this.Choice.Name = "Choice";
      // 
      // ImageCell2
      // 
      this.ImageCell2.Alignment = Resco.Controls.AdvancedList.Alignment.TopLeft;
      this.ImageCell2.AutoHeight = true;
      this.ImageCell2.CellSource.ColumnIndex = 1;
      this.ImageCell2.DesignName = "ImageCell2";
      this.ImageCell2.Location = new System.Drawing.Point(0, 0);
      this.ImageCell2.Name = "Pic";
      this.ImageCell2.Size = new System.Drawing.Size(30, 37);
      // 
      // textCell3
      // 
      this.textCell3.BackColor = System.Drawing.Color.WhiteSmoke;
      this.textCell3.CellSource.ColumnIndex = 2;
      this.textCell3.DesignName = "textCell3";
      this.textCell3.Location = new System.Drawing.Point(32, 0);
      this.textCell3.Name = "Label";
      this.textCell3.Size = new System.Drawing.Size(-1, 14);
      // 
      // TextCell4
      // 
      this.TextCell4.Alignment = Resco.Controls.AdvancedList.Alignment.CenterLeft;
      this.TextCell4.AutoHeight = true;
      this.TextCell4.CellSource.ColumnIndex = 3;
      this.TextCell4.DesignName = "TextCell4";
      this.TextCell4.ForeColor = System.Drawing.Color.Navy;
      this.TextCell4.Location = new System.Drawing.Point(32, 14);
      this.TextCell4.Name = "Name";
      this.TextCell4.Size = new System.Drawing.Size(-1, 23);
      this.TextCell4.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      // 
      // frmFilter
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.Caption = "Filterkriterien";
      this.ClientSize = new System.Drawing.Size(240, 320);
      this.LeftButtonLabel = "Zurücksetzen";
      this.Location = new System.Drawing.Point(0, 0);
      this.Name = "frmFilter";
      this.RightButtonLabel = "Fertig";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.m_content.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    #region - Callbacks -

    // Handles toolbar buttons actions.
    protected override void OnFooterButton(BaseForm.FooterButton button)
    {
      // OK only closes the dialog; the return value of ShowFilterDialog comes from m_bDirty, not
      // from which button was pressed. Reset keeps the dialog open.
      if (button == FooterButton.Right) DialogResult = DialogResult.OK;
      if (button == FooterButton.Left) ResetFilterToDefault();
    }

    private void advListEx_Filter_CellClick(object sender, CellEventArgs e)
    {

      // Header rows (template 0) fall through to default and ignore clicks.
      switch (e.DataRow.TemplateIndex)
      {
        case 1:
          // In template 1, index 0 is the checkbox cell and index 1 is the description, so a click
          // anywhere on a check row toggles it.
          if (e.CellIndex == 0 || e.CellIndex == 1) SwitchCheck(e.DataRow, CheckStateChangeTypes.Toggle);
          break;

        case 2:
          // Only cell 0, the add/remove picture, counts as the explicit button. A click on the
          // label or detail passes false, which for place or system always reopens the picker.
          if (e.CellIndex == 0) DoChoiceAction(e.DataRow, true);
          else DoChoiceAction(e.DataRow, false);
          break;

        default:
          break;
      }

    }

    #endregion    

    #region - Public Methods -

    public bool ShowFilterDialog()
    {
      try
      {
        // Rows are rebuilt from the current lists each time, so changes the caller made to the
        // items since the last call are shown.
        Fill_List_Filter();

        WaitCursor.Show(false);

        // The flag is reset after filling, so only the user's edits in this dialog can set it.
        m_bDirty = false;
        ShowDialog();
      }
      catch (Exception ex)
      {
        Global.HandleError(this, ex, "ShowFilterDialog()", "Fehler beim Anzeigen des Dialogs!");
      }

      return m_bDirty;
    }

    public void ClearDialog()
    {
      // Only the rows and this form's references are dropped; the item objects the caller holds
      // are untouched.
      ResetFilterList();
    }

    #endregion

    #region - private Methods -

    // Clears the filter-list.
    private void ResetFilterList()
    {
      advListEx_Filter.BeginUpdate();
      advListEx_Filter.DataRows.Clear();
      advListEx_Filter.EndUpdate();

      m_filterCheckItems = null;
      m_filterChoiceItems = null;
    }

    // Initializes the filter-list.
    private void InitFilterList()
    {
      // The cell at index 0 of each template is replaced with a custom cell built from the
      // designer's image cell. CellClick relies on these cells staying at index 0.
      advListEx_Filter.Templates[1][0] = new CheckBoxCell(advListEx_Filter.Templates[1][0] as ImageCell);
      advListEx_Filter.Templates[2][0] = new AddRemovePicCell(advListEx_Filter.Templates[2][0] as ImageCell);
    }

    // Fills the filter-list with values.
    private void Fill_List_Filter()
    {
      // EndUpdate sits in the finally block so the list resumes drawing even when filling throws.
      advListEx_Filter.BeginUpdate();

      try
      {
        advListEx_Filter.DataRows.Clear();

        #region - Check - 

        if (m_filterCheckItems != null)
        {
          Row row;

          // Header Anzeige
          row = new Row(0, 0, 1);
          Global.SetRowData(row, new RowDataAction((int)FilterCheckDataCells.ID, "Anzeige"));
          advListEx_Filter.DataRows.Add(row);

          foreach (FilterCheckListItem item in m_filterCheckItems)
          {
            // Check rows use template 1 and three data columns: ID, Checked and Description.
            row = new Row(1, 1, 3);
            Global.SetRowData(row, new RowDataAction((int)FilterCheckDataCells.ID, item.ID));
            Global.SetRowData(row, new RowDataAction((int)FilterCheckDataCells.Checked, item.Value.Checked));
            Global.SetRowData(row, new RowDataAction((int)FilterCheckDataCells.Description, item.Description));

            advListEx_Filter.DataRows.Add(row);
          }
        }

        #endregion

        #region - Choices -

        if (m_filterChoiceItems != null)
        {
          Row row;

          // Header Auswahl
          row = new Row(0, 0, 1);
          // The check enum's ID (0) is the same column index that header rows use for their
          // caption.
          Global.SetRowData(row, new RowDataAction((int)FilterCheckDataCells.ID, "Auswahl"));
          advListEx_Filter.DataRows.Add(row);

          foreach (FilterChoiceListItem item in m_filterChoiceItems)
          {
            // Choice rows use template 2 and carry a fourth column for the detail text.
            row = new Row(2, 2, 4);
            Global.SetRowData(row, new RowDataAction((int)FilterChoiceDataCells.ID, item.ID));
            Global.SetRowData(row, new RowDataAction((int)FilterChoiceDataCells.Checked, item.Value.Checked));
            Global.SetRowData(row, new RowDataAction((int)FilterChoiceDataCells.Description, item.Description));

            // For a condition other than Place, System or Company, the detail column is left
            // unset.
            if (item.Condition == ScheduleCondition.Place)
            {
              Global.SetRowData(row, new RowDataAction((int)FilterChoiceDataCells.DescriptionDetail, GetPlaceText(item.Value.Checked, item.Value.OptionValue as string)));
            }
            else if (item.Condition == ScheduleCondition.System)
            {
              Global.SetRowData(row, new RowDataAction((int)FilterChoiceDataCells.DescriptionDetail, GetSystemText(item.Value.Checked, item.Value.OptionValue as string)));
            }
            else if (item.Condition == ScheduleCondition.Company)
            {
              Global.SetRowData(row, new RowDataAction((int)FilterChoiceDataCells.DescriptionDetail, GetCompanyText(item.Value.OptionValue as ContactItem)));
            }

            advListEx_Filter.DataRows.Add(row);
          }
        }

        #endregion

      }
      catch (Exception ex)
      {
        Global.HandleError(this, ex, "Fill_List_Filter()", "Fehler beim Laden der Filter-Optionen.");
      }
      finally { advListEx_Filter.EndUpdate(); }
    }

    // Resets the check and choice items to their default values.
    private void ResetFilterToDefault()
    {
      if (m_filterCheckItems != null)
      {
        foreach (FilterCheckListItem item in m_filterCheckItems)
        {
          // Each item gets a new state carrying the default's Checked and OptionValue, and it is
          // marked Changed even if it already matched the default.
          item.Value = new OptionState
          {
            Checked = item.DefaultValue.Checked,
            OptionValue = item.DefaultValue.OptionValue
          };

          item.Changed = true;
        }
      }

      if (m_filterChoiceItems != null)
      {
        foreach (FilterChoiceListItem item in m_filterChoiceItems)
        {
          item.Value = new OptionState
          {
            Checked = item.DefaultValue.Checked,
            OptionValue = item.DefaultValue.OptionValue
          };

          item.Changed = true;
        }
      }

      // The rows are rebuilt so they show the reset values, and the dialog counts as dirty even if
      // nothing differed before.
      Fill_List_Filter();

      m_bDirty = true;
    }

    // Builds the place-text for the list.
    private string GetPlaceText(bool aIsSet, string aPlaceID)
    {
      // Not set gives "(Alle)", set with no ID gives "[Ohne <root place name>]", and otherwise the
      // place path is joined with "|".
      if (aIsSet == false)
      {
        return "(Alle)";
      }
      else if (string.IsNullOrEmpty(aPlaceID))
      {
        return string.Format("[Ohne {0}]", App.Instance.DataMan.ProjectPlaces.RootPlaceName);
      }
      else
      {
        return App.Instance.DataMan.GetPlacePathFromID(aPlaceID, "|", null);
      }
    }

    // Builds the system-text for the list.
    private string GetSystemText(bool aIsSet, string aSystemID)
    {
      if (aIsSet == false)
      {
        return "(Alle)";
      }
      else if (string.IsNullOrEmpty(aSystemID))
      {
        return string.Format("[Ohne {0}]", App.Instance.DataMan.ProjectPlaces.RootSystemName);
      }
      else
      {
        // The system path is resolved through the same place-path lookup as places.
        return App.Instance.DataMan.GetPlacePathFromID(aSystemID, "|", null);
      }
    }

    // Builds the company text for list.
    private string GetCompanyText(ContactItem aContactItem)
    {
      // A null contact means no company is chosen.
      if (aContactItem == null)
      {
        return "(Alle)";
      }

      return Utility.GetCombinedAddressText(AddressViewTypes.AddressName_AddressPerson, aContactItem.GetCombinedName(null), aContactItem.GetCombinedCompany(null), "?", '|');
    }

    // What happens when user clicks on a choice list item (place, system, company).
    private void DoChoiceAction(Row aRow, bool aExplicitButton)
    {
      try
      {
        // With no row passed, the selected row is used; if nothing is selected, the method does
        // nothing.
        if (aRow == null)
        {
          if (advListEx_Filter.SelectedRow == null) return;
          aRow = advListEx_Filter.SelectedRow;
        }

        // The item is matched by comparing the row's ID column with each item's ID. Choice rows
        // exist only when this list was non-null at fill time.
        FilterChoiceListItem choice = m_filterChoiceItems.Find(delegate(FilterChoiceListItem optItem)
        {
          return aRow[(int)FilterChoiceDataCells.ID].Equals(optItem.ID);
        });

        if (choice != null)
        {
          switch (choice.Condition)
          {
            case ScheduleCondition.Place:

              // Since && binds tighter than ||, the picker opens when the option is empty and
              // unchecked, or on any click other than the button. So a button click on a set place
              // clears it, while a label click opens the picker again with the current place
              // preselected.
              if (choice.Value.OptionValue == null && choice.Value.Checked == false || aExplicitButton == false)
              {
                // This temporary report item carries the current place ID into the picker and
                // carries the chosen ID back.
                ProtocolReportItem hasPlace = new ProtocolReportItem((string)null);
                hasPlace.Place_ID = choice.Value.OptionValue as string;

                // If the picker is cancelled, the choice is left as it was.
                if (DialogResult.OK == Global.ShowPlaceForm(hasPlace, null, true))
                {
                  choice.Value.OptionValue = hasPlace.Place_ID;
                  choice.Value.Checked = true;
                  choice.Changed = true;

                  Global.SetRowData(aRow, new RowDataAction((int)FilterChoiceDataCells.DescriptionDetail, GetPlaceText(true, hasPlace.Place_ID)));
                }
              }
              else if (aExplicitButton == true)
              {
                choice.Value.OptionValue = null;
                choice.Value.Checked = false;
                choice.Changed = true;

                Global.SetRowData(aRow, new RowDataAction((int)FilterChoiceDataCells.DescriptionDetail, GetPlaceText(false, null)));
              }

              break;

            case ScheduleCondition.System:

              if (choice.Value.OptionValue == null && choice.Value.Checked == false || aExplicitButton == false)
              {
                ProtocolReportItem hasSystem = new ProtocolReportItem((string)null);
                hasSystem.System_ID = choice.Value.OptionValue as string;

                if (DialogResult.OK == Global.ShowSystemForm(hasSystem, null, true))
                {
                  choice.Value.OptionValue = hasSystem.System_ID;
                  choice.Value.Checked = true;
                  choice.Changed = true;

                  Global.SetRowData(aRow, new RowDataAction((int)FilterChoiceDataCells.DescriptionDetail, GetSystemText(true, hasSystem.System_ID)));
                }
              }
              else if (aExplicitButton == true)
              {
                choice.Value.OptionValue = null;
                choice.Value.Checked = false;
                choice.Changed = true;

                Global.SetRowData(aRow, new RowDataAction((int)FilterChoiceDataCells.DescriptionDetail, GetSystemText(false, null)));
              }

              break;

            case ScheduleCondition.Company:

              // Company behaves differently: the picker opens only when no contact is set, the
              // button clears a set contact, and any other click just shows the contact.
              if (choice.Value.OptionValue == null)
              {
                ContactItem contact = Global.ShowContactList(ContactSourceTypes.PRP_Project, ContactChoiceTypes.FilterCondition_Company, null);

                if (contact != null)
                {
                  choice.Value.OptionValue = contact;
                  choice.Value.Checked = true;
                  choice.Changed = true;

                  Global.SetRowData(aRow, new RowDataAction((int)FilterChoiceDataCells.DescriptionDetail, GetCompanyText(contact)));
                }
              }
              else if (aExplicitButton == true)
              {
                choice.Value.OptionValue = null;
                choice.Value.Checked = false;
                choice.Changed = true;

                Global.SetRowData(aRow, new RowDataAction((int)FilterChoiceDataCells.DescriptionDetail, GetCompanyText(null)));
              }
              else
              {
                ContactItem contact = choice.Value.OptionValue as ContactItem;

                // Viewing the contact changes no filter state.
                Global.ShowContactInfo(contact, (IPageControl)null, true);
              }

              break;

            default:
              // For an unknown condition the method returns before the row or the dirty flag is
              // touched.
              return;
          }

          // Changed is never cleared here, so an item changed earlier also enters this branch
          // after a cancelled picker or a contact view. It then rewrites the same Checked value
          // and sets m_bDirty to true.
          if (choice.Changed)
          {
            Global.SetRowData(aRow, new RowDataAction((int)FilterChoiceDataCells.Checked, choice.Value.Checked));
            m_bDirty = choice.Changed;
          }
        }
      }
      catch (Exception ex)
      {
        Global.HandleError(this, ex, "DoChoiceAction()", "Fehler bei Filter-Auswahl!");
      }
    }

    // Toggles the check box of certain row.
    private void SwitchCheck(Row aRow, CheckStateChangeTypes aCheckStateChangeType)
    {
      bool state;

      try
      {
        if (aRow == null)
        {
          if (advListEx_Filter.SelectedRow == null) return;
          aRow = advListEx_Filter.SelectedRow;
        }

        // Global.SwitchCheck works out the new state from column 1 and the change type. The item
        // is updated only when it returns true.
        if (Global.SwitchCheck(aRow, (int)FilterCheckDataCells.Checked, aCheckStateChangeType, out state))
        {
          FilterCheckListItem item = m_filterCheckItems.Find(delegate(FilterCheckListItem optItem)
          {
            return aRow[(int)FilterCheckDataCells.ID].Equals(optItem.ID);
          });

          if (item != null)
          {
            // OptionValue mirrors the check as 1 for checked and 0 for unchecked.
            item.Value.OptionValue = state == true ? 1 : 0;
            item.Value.Checked = state;
            item.Changed = true;

            m_bDirty = true;

            // The row's Checked column is rewritten with the new state.
            Global.SetRowData(aRow, new RowDataAction((int)FilterCheckDataCells.Checked, state));
          }
        }
      }
      catch (Exception ex)
      {
        Global.HandleError(this, ex, "SwitchCheck()", "Fehler bei Checkbox-Switch!");
      }
    }

    #endregion
  }
}
