/*
 * Edits one note as rich text or as an ink sketch, together with a small list showing a follow-up
 * date, time, done checkbox and subject. Load builds the list, lays the rich text box over the ink
 * box area, loads any existing text and ink files and picks the starting mode. Date, time, done
 * and subject edits go through m_mediaDateTime, MediaDone, m_subject and m_noteDataChanged, and
 * every edit calls CheckValidInput to enable the right footer button. Closing copies the change
 * state into RTFNoteInfo and InkNoteInfo, so callers set both before showing the form and read
 * their Changed flags afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Resco.Controls.AdvancedList;
using Resco.Controls.OutlookControls;

using sydaNia.MobileLib;
using sydaNia.MobileLib.Controls;
using RescoEx = sydaNia.MobileLib.RescoEx;

namespace sydaNia.Mobile {
  /// <summary>
  /// frmNoteEditor zur Erstellung von Notizen verwendet Resco-Controls.
  /// </summary>
  public partial class frmNoteEditor : BaseForm {
    #region defines

    /// <summary>
    /// Stored in data column 0 of the date row and the subject row; FindDetailRow and
    /// cboCell_SelectedValueChanged identify those rows by this value, and separator rows carry
    /// none.
    /// </summary>
    private enum NoteEditDataCells {
      Date,
      Subject
    }

    #endregion

    /// <summary>
    /// Copied into the header label only in Load, so it must be set before the form is shown.
    /// </summary>
    private string m_headerText;

    public string HeaderText {
      get { return m_headerText; }
      set { m_headerText = value; }
    }

    private string m_subject;
    public string Subject {
      get { return m_subject; }
      set { m_subject = value; }
    }

    /// <summary>
    /// DateTime.MinValue means no date; the list then shows "-", the time cell opens no picker and
    /// the done checkbox can only be switched off.
    /// </summary>
    private DateTime m_mediaDateTime;
    public DateTime MediaDateTime {
      get { return m_mediaDateTime; }
      set { m_mediaDateTime = value; }
    }

    /// <summary>
    /// Set by date, time, done and subject edits; together with the text and ink state it enables
    /// the right footer button and triggers the closing prompt.
    /// </summary>
    private bool m_noteDataChanged = false;
    /// <summary>
    /// Written to data column 3 of the date row, which the checkbox cell displays.
    /// </summary>
    public bool MediaDone { get; set; }
    private NoteInfo m_rtfNoteInfo;
    public NoteInfo RTFNoteInfo {
      get { return m_rtfNoteInfo; }
      set { m_rtfNoteInfo = value; }
    }

    private NoteInfo m_inkNoteInfo;
    public NoteInfo InkNoteInfo {
      get { return m_inkNoteInfo; }
      set { m_inkNoteInfo = value; }
    }

    private bool m_drawMode;

    public bool NoteDataChanged {
      get { return m_noteDataChanged; }
      set { m_noteDataChanged = value; }
    }
    private bool RichTextChanged {
      get { return richTextBox.Modified; }
    }

    private bool InkChanged {
      get {
        // True whenever the ink box holds a line drawn since opening; a loaded sketch is a
        // picture under the lines.
        return inkBox1 != null && inkBox1.Lines.Count > 0;
      }
    }



    /// <summary>
    /// Index of the list row whose time picker is open; -1 when none is open, and
    /// TimePicker_CloseUp resets it after each use.
    /// </summary>
    private int m_rowIndex = -1;
    /// <summary>
    /// Not created by the designer; Load adds it to the form's own Controls over the ink box.
    /// </summary>
    public Resco.Controls.RichTextBox.RichTextBox richTextBox = new Resco.Controls.RichTextBox.RichTextBox();


    /// <summary>
    /// InitNoteList replaces cells that InitializeComponent created, so it must run afterwards; the
    /// right button stays disabled until CheckValidInput finds a change.
    /// </summary>
    public frmNoteEditor() {
      InitializeComponent();

      this.InitNoteList();
      this.EnableDisableFooterButton(FooterButton.Right, false);
    }

    #region Form - Methoden und Events

    private void frmNoteEditor_Load(object sender, EventArgs e) {
      try {
        this.exlGDIHeaderSourcePath.Text = m_headerText;
        this.Build_NoteList();
        this.SetCurrentNoteEditState();

        // The designer sets a pen width of 2; in high resolution mode it is doubled to 4.
        if (App.HiResMode) {
          this.inkBox1.PenWidth = 4;
        }

        this.richTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom | AnchorStyles.Top;

        // The rich text box sits in the form's own Controls, not in m_content, so the ink box
        // bounds (relative to m_content) are converted through the screen to the form's
        // coordinates to lay the text box over the same area.
        this.richTextBox.Bounds = this.RectangleToClient(this.m_content.RectangleToScreen(this.inkBox1.Bounds));

        base.Controls.Add(this.richTextBox);
        this.richTextBox.BringToFront();

        // The handler is called once at once so the text box gets its height before any real
        // resize happens.
        this.m_content.Resize += new EventHandler(m_content_Resize);
        m_content_Resize(this.m_content, EventArgs.Empty);

        bool textLoaded = false;
        string fullpath;
        // Both path and file name are needed; a missing file leaves the text box empty without an
        // error.
        if (m_rtfNoteInfo.NoteFilePath != null && m_rtfNoteInfo.NoteFileName != null) {
          fullpath = Path.Combine(m_rtfNoteInfo.NoteFilePath, m_rtfNoteInfo.NoteFileName);
          if (File.Exists(fullpath)) {
            this.richTextBox.LoadFile(fullpath);
            textLoaded = true;
          }
        }
        // Cleared after loading so loaded text does not count as a change for RichTextChanged or
        // CheckValidInput.
        this.richTextBox.Modified = false;

        bool inkLoaded = false;
        if (m_inkNoteInfo.NoteFilePath != null && m_inkNoteInfo.NoteFileName != null) {
          fullpath = Path.Combine(m_inkNoteInfo.NoteFilePath, m_inkNoteInfo.NoteFileName);
          if (File.Exists(fullpath)) {
            this.inkBox1.Load(fullpath, InkBox.BitmapType.None, false);
            inkLoaded = true;
          }
        }
        // The change handlers are attached only after both files are loaded, so loading never
        // reaches CheckValidInput through them.
        this.inkBox1.ContentsChanged += new InkBox.ContentsChangedEventHandler(inkBox1_ContentsChanged);

        this.richTextBox.TextChanged += new EventHandler(richTextBox_TextChanged);
        this.RegisterInputControl(this.richTextBox);

        // Existing text takes priority: text mode if text was loaded, sketch mode if only ink was
        // loaded, otherwise text mode with the keyboard focus in the text box.
        if (textLoaded) {
          this.SetDrawMode(false);
        }
        else if (inkLoaded) {
          this.SetDrawMode(true);
        }
        else {
          this.SetDrawMode(false);
          this.richTextBox.Focus();
        }
      }
      catch (Exception ex) {
        // Any failure during load sets DialogResult to Cancel; the finally block hides the wait
        // cursor in every case.
        Global.HandleError(this, ex, "frmNoteEditor_Load()", "Fehler beim Laden der Editor-Form!.");
        this.DialogResult = DialogResult.Cancel;
      }
      finally {
        WaitCursor.Show(false);
      }
    }

    void m_content_Resize(object sender, EventArgs e) {
      // Height is the content height minus the list, the header and a margin of 8 * m_ScaleFactor;
      // with the designer sizes and m_ScaleFactor 1 that is 263 - 68 - 18 - 8 = 169.
      this.richTextBox.Size = new Size(this.inkBox1.Width, this.m_content.Height - this.advListEx_Note.Height - this.exlGDIHeaderSourcePath.Height - 8 * m_ScaleFactor);
    }

    private void inkBox1_ContentsChanged(object sender, ContentsChangedEventArgs args) {
      CheckValidInput();
    }

    private void richTextBox_TextChanged(object sender, EventArgs e) {
      CheckValidInput();
    }
    
    private void frmNoteEditor_Closing(object sender, System.ComponentModel.CancelEventArgs e) {

      // The Changed flags are refreshed on every closing attempt, before HasChanges reads them.
      m_rtfNoteInfo.Changed = RichTextChanged;
      m_inkNoteInfo.Changed = InkChanged;

      // The prompt appears only when closing without OK and with changes that CheckValidInput
      // accepts; Yes turns the close into OK, No clears every change flag and returns Cancel,
      // Cancel keeps the form open.
      if (DialogResult != DialogResult.OK && HasChanges() && this.CheckValidInput()) {
        DialogResult dlgRes = MsgBox.AskYesNoCancel(Caption, false, "Änderungen übernehmen", "Änderungen verwerfen", "Abbrechen");
        switch (dlgRes) {
          case DialogResult.Yes:
            this.DialogResult = DialogResult.OK; break;
          case DialogResult.No:
            this.m_noteDataChanged = this.m_rtfNoteInfo.Changed = this.m_inkNoteInfo.Changed = false;
            this.DialogResult = DialogResult.Cancel; break;
          case DialogResult.Cancel:
            e.Cancel = true; break;
        }
      }
    }

    private void frmNoteEditor_Closed(object sender, EventArgs e) {
      // Detaches the handler that Load attached to m_content.Resize.
      this.m_content.Resize -= new EventHandler(m_content_Resize);
    }

    /// <summary>
    /// The right button accepts the note with OK; the left button toggles between text and sketch
    /// mode.
    /// </summary>
    protected override void OnFooterButton(BaseForm.FooterButton button) {
      if (button == FooterButton.Right) {
        this.DialogResult = DialogResult.OK;
      }
      else if (button == FooterButton.Left) {
        if (m_drawMode) {
          this.SetDrawMode(false);
        }
        else {
          this.SetDrawMode(true);
        }
      }
    }
    #endregion

    #region private Methoden
      /// <summary>
      /// The template and cell indexes follow the order in which the designer adds cells: template
      /// 2 cell 3 is the arrow image, template 1 cell 5 the done image, template 2 cell 2 the
      /// subject text. Reordering them in the designer breaks these casts.
      /// </summary>
      private void InitNoteList() {
        
        ImageList imageList = Global.GetArrowImageList();
        ((ImageCell)this.advListEx_Note.Templates[2][3]).ImageList = imageList;

        this.advListEx_Note.Templates[1][5] = new RescoEx.CheckBoxCell((ImageCell)this.advListEx_Note.Templates[1][5]);

        RescoEx.ComboBoxTextCell tCell = new RescoEx.ComboBoxTextCell((TextCell)this.advListEx_Note.Templates[2][2]);
        tCell.SelectedValueChanged += new RescoEx.ComboBoxTextCell.ValueChangedEventHandler(cboCell_SelectedValueChanged);
        this.advListEx_Note.Templates[2][2] = tCell;
      }

      /// <summary>
      /// Builds four rows in order: separator, date row (template 1), separator, subject row
      /// (template 2). Date row data: column 0 enum value, 1 date text, 2 time text, 3 done flag. A
      /// date is shown as the abbreviated weekday, a dot and the short date of the current culture.
      /// </summary>
      private void Build_NoteList() {
        this.advListEx_Note.BeginUpdate();
        try {
          this.advListEx_Note.DataRows.Clear();

          Row rowSeperation = new Row(0, 0, 0);
          this.advListEx_Note.DataRows.Add(rowSeperation);

          Row rowAction = new Row(1, 1, 4);
          Global.SetRowData(rowAction, new RowDataAction(0, frmNoteEditor.NoteEditDataCells.Date));

          if (m_mediaDateTime == DateTime.MinValue) {
            
            Global.SetRowData(rowAction, new RowDataAction(1, "-"));
          }
          else {
            Global.SetRowData(rowAction, new RowDataAction(1, string.Format("{0:ddd}. {0:d}", m_mediaDateTime)));
            Global.SetRowData(rowAction, new RowDataAction(2, string.Format("{0:t}", m_mediaDateTime)));
          }
          
          Global.SetRowData(rowAction, new RowDataAction(3, MediaDone));
          
          this.advListEx_Note.DataRows.Add(rowAction);

          rowSeperation = new Row(0, 0, 0);
          this.advListEx_Note.DataRows.Add(rowSeperation);

          Row rowSubject = new Row(2, 2, 2);
          Global.SetRowData(rowSubject, new RowDataAction(0, frmNoteEditor.NoteEditDataCells.Subject));
          Global.SetRowData(rowSubject, new RowDataAction(1, m_subject));
          this.advListEx_Note.DataRows.Add(rowSubject);

        }
        catch (Exception ex) {
          Global.HandleError(this, ex, "Build_NoteList()", "Fehler beim Laden der Protokoll-Liste.");
        }
        finally {
          this.advListEx_Note.EndUpdate();
        }
      }

      /// <summary>
      /// Makes the subject combo cell editable and selectable, so a click on it reaches the combo
      /// handling in advListEx_Note_CellClick.
      /// </summary>
      public void SetCurrentNoteEditState() {
        ((RescoEx.ComboBoxTextCell)this.advListEx_Note.Templates[2][2]).ReadOnly = false;
        this.advListEx_Note.Templates[2][2].Selectable = true;
      }

       private void InitOutlDTPicker() {
        if (this.outldtPickerDate == null) {
          Global.CreateOutlookDTPicker(ref outldtPickerDate);
          base.Controls.Add(this.outldtPickerDate);
        }
      }

      private void UndoCurrent() {
        if (m_drawMode) {
          if (this.inkBox1.Lines.Count > 0) {
            this.inkBox1.Lines.RemoveAt(this.inkBox1.Lines.Count - 1);
            this.inkBox1.Refresh();
          }
        }
        else if (this.richTextBox.CanUndo) {
          this.richTextBox.Undo();
        }
      }

      /// <summary>
      /// The NoteInfo flags are only refreshed in frmNoteEditor_Closing; before that they hold
      /// whatever the caller passed in.
      /// </summary>
      public bool HasChanges() {
        return m_noteDataChanged || m_rtfNoteInfo.Changed || m_inkNoteInfo.Changed;
      }

      /// <summary>
      /// Keeps the stored hour and minute and sets seconds to 0: a new day D with a stored time of
      /// 14:30 becomes day D at 14:30:00. Any date change also clears the done flag.
      /// </summary>
      private void SetMediaDate(DateTime aDateToSet) {
        if (aDateToSet == DateTime.MinValue) {
          this.m_mediaDateTime = DateTime.MinValue;
        }
        else {
          this.m_mediaDateTime = new DateTime(aDateToSet.Year, aDateToSet.Month, aDateToSet.Day, m_mediaDateTime.Hour, m_mediaDateTime.Minute, 0);
        }
        this.SetMediaDone(false);
        this.m_noteDataChanged = true;
      }

      /// <summary>
      /// Returns whether the stored value changed. The same hour and minute returns false; for
      /// 09:15 stored and 10:05 picked, the date stays and the time becomes 10:05:00. A null value
      /// or a failed conversion falls through and resets the time to midnight.
      /// </summary>
      private bool SetMediaTime(object aTimeToSet) {
        try {
          if (aTimeToSet != null) {
            DateTime theNewTime = Convert.ToDateTime(aTimeToSet);

            if (m_mediaDateTime.Hour != theNewTime.Hour || m_mediaDateTime.Minute != theNewTime.Minute) {
              this.m_noteDataChanged = true;
              this.m_mediaDateTime = new DateTime(m_mediaDateTime.Year, m_mediaDateTime.Month, m_mediaDateTime.Day, theNewTime.Hour, theNewTime.Minute, 0);
              return true;
            }
            return false;
          }
        }
        catch { }

        this.m_mediaDateTime = new DateTime(m_mediaDateTime.Year, m_mediaDateTime.Month, m_mediaDateTime.Day);
        this.m_noteDataChanged = true;
        return true;
      }
      
      /// <summary>
      /// Returns true for edited text, any ink in the box (loaded ink included) or changed list
      /// data; frmNoteEditor_Closing uses the result to decide whether to prompt.
      /// </summary>
      private bool CheckValidInput() {
        // Bestätigungs-Button nur bei gültigen Daten zulässig
        if (this.richTextBox.Modified || this.inkBox1.IsEmpty == false || m_noteDataChanged) {
          this.EnableDisableFooterButton(FooterButton.Right, true);
          return true;
        }
        else {
          this.EnableDisableFooterButton(FooterButton.Right, false);
          return false;
        }
      }
      
      /// <summary>
      /// Updates the property, the checkbox cell, the change flag and the right button together.
      /// </summary>
      private void SetMediaDone(bool aDone) {
        this.MediaDone = aDone;
        this.SetMediaDoneItem(aDone);
        m_noteDataChanged = true;
        CheckValidInput();
      }

      /// <summary>
      /// Does nothing if the date row is not in the list.
      /// </summary>
      private void SetMediaDoneItem(bool aDone) {
        int index = FindDetailRow(NoteEditDataCells.Date);
        if (index >= 0) {
          Global.SetRowData(this.advListEx_Note.DataRows[index], new RowDataAction(3, aDone));
        }
      }

      /// <summary>
      /// Sketch mode also hides the soft input panel; the left button label always names the mode
      /// it switches to.
      /// </summary>
      private void SetDrawMode(bool aDraw) {
        m_drawMode = aDraw;
        if (aDraw) {
          sydaNia.MobileLib.Win32.PInvoke.SipShowIM((int)sydaNia.MobileLib.Win32.PInvokeEnums.SipShow.SIPF_OFF);
          this.richTextBox.Hide();
          this.inkBox1.Show();
          this.LeftButtonLabel = "Textmodus";
        }
        else {
          this.inkBox1.Hide();
          this.richTextBox.Show();
          this.LeftButtonLabel = "Skizzenmodus";
        }
      }

      /// <summary>
      /// A null row falls back to the list's selected row, and does nothing if none is selected.
      /// SetMediaDone is called only when Global.SwitchCheck returns true for data column 3.
      /// </summary>
      private void SwitchCheck(Row aRow, CheckStateChangeTypes aCheckStateChangeType) {
        try {
          if (aRow == null) {
            if (this.advListEx_Note.SelectedRow == null) return;
            aRow = this.advListEx_Note.SelectedRow;
          }

          bool isChecked;
          if (Global.SwitchCheck(aRow, 3, aCheckStateChangeType, out isChecked)) {
            // neuer Status:
            SetMediaDone(isChecked);
          }
        }
        catch (Exception ex) {
          Global.HandleError(this, ex, "SwitchCheck()", "Fehler bei Checkbox-Switch!");
        }
    }
    #endregion

    #region private Methoden (Cell Events)

    /// <summary>
    /// Cell indexes are template positions, not data columns: cell 2 shows the date (column 1),
    /// cell 3 the time (column 2), cell 5 the done checkbox (column 3).
    /// </summary>
    private void advListEx_Note_CellClick(object sender, CellEventArgs e) {
      Application.DoEvents();
      if (e.DataRow.TemplateIndex == 1) {
        if (e.CellIndex == 2) {

          // Recorded before the picker runs, so PerformDateTimePickerChanging knows whether a time
          // must be set first.
          bool aValueSet = m_mediaDateTime != DateTime.MinValue;
          DateTimePickerInfo dtpInfo = new DateTimePickerInfo();
          dtpInfo.Source = DateTimePickerSource.Note;
          dtpInfo.DateTime = m_mediaDateTime;
          dtpInfo.DateTimeDescription = "Wiedervorlage";
          if (Global.ShowCalendarForm(dtpInfo, "Notiz")) {
            this.PerformDateTimePickerChanging(dtpInfo, aValueSet);
          }
        }
        else if (e.CellIndex == 3) {
          if (this.m_mediaDateTime != DateTime.MinValue) {

            RescoEx.TimePicker tPicker = new RescoEx.TimePicker(base.TopLevelControl);
            tPicker.CloseUp += new EventHandler(TimePicker_CloseUp);
            this.ShowTimeRollers(tPicker, e.RowIndex, e.CellIndex, m_mediaDateTime);
          }
        }
        else if (e.CellIndex == 5) {
          // With no date the checkbox is forced off instead of toggled.
          if (this.m_mediaDateTime == DateTime.MinValue) {
            this.SwitchCheck(e.DataRow, CheckStateChangeTypes.Off);
          }
          else {
            this.SwitchCheck(e.DataRow, CheckStateChangeTypes.Toggle);
          }
        }
      }

      else if (e.DataRow.TemplateIndex == 2) {
        if (e.Cell is RescoEx.ComboBoxTextCell) {
          List<KeyValueItem> subjects = App.Instance.DataMan.GetLookupCBOItems(BusinessItemTypes.MDataNoteSubject);
          
          if (subjects != null) {
            // Matches by display text; if the current subject is not in the lookup list it is
            // inserted at the top with key 0 so the combo can preselect it.
            int index = subjects.FindIndex(delegate(KeyValueItem subjItem) { return subjItem.ToString() == m_subject; });
            KeyValueItem kw;
            if (index == -1) {
              subjects.Insert(0, new KeyValueItem(0, m_subject));
              kw = subjects[0];
            }
            else {
              kw = subjects[index];
            }
            ((RescoEx.ComboBoxTextCell)e.Cell).SetupDataSource(subjects, "Key", "Value", kw, null);
          }
        }
      }
    }

    /// <summary>
    /// On a first date, SetMediaTime stores the current hour and minute on the MinValue date, and
    /// SetMediaDate then replaces the date: at 08:40 with day D picked, the result is day D at
    /// 08:40. Picking MinValue clears both cells to "-" and empty.
    /// </summary>
    public void PerformDateTimePickerChanging(DateTimePickerInfo aDTPickerInfo, bool aValueSetBefore) {

      if (aDTPickerInfo == null) return;
      
      if (aDTPickerInfo.Source == DateTimePickerSource.Note) {

        if (!aValueSetBefore) {
          // Initialer Wert beim 1. Datum-Setzen
          SetMediaTime(new DateTime(1, 1, 1, DateTime.Now.Hour, DateTime.Now.Minute, 0));
        }
        SetMediaDate(aDTPickerInfo.DateTime);

        // Aktion setzen
        int index = FindDetailRow(NoteEditDataCells.Date);
        if (index >= 0) {
          if (m_mediaDateTime == DateTime.MinValue) {
            Global.SetRowData(this.advListEx_Note.DataRows[index], new RowDataAction(1, "-"));
            Global.SetRowData(this.advListEx_Note.DataRows[index], new RowDataAction(2, ""));
          }
          else {
            Global.SetRowData(this.advListEx_Note.DataRows[index], new RowDataAction(1, string.Format("{0:ddd}. {0:d}", m_mediaDateTime)));
            Global.SetRowData(this.advListEx_Note.DataRows[index], new RowDataAction(2, string.Format("{0:t}", m_mediaDateTime)));
          }
        }
        this.CheckValidInput();
      }
    }
    /// <summary>
    /// Returns the position of the first row whose column 0 holds the given enum value, or -1; rows
    /// without that value in column 0 are skipped by the type check.
    /// </summary>
    private int FindDetailRow(NoteEditDataCells aEditCell) {
      int n = -1;
      foreach (Row r in this.advListEx_Note.DataRows) {
        n++;
        if (r[0] is NoteEditDataCells && (NoteEditDataCells)r[0] == aEditCell) {
          return n;
        }
      }
      return -1;

    }

    private void cboCell_SelectedValueChanged(RescoEx.ComboBoxTextCell sender, RescoEx.ComboBoxTextCell.ValueChangeEventArgs e) {


      Row currentRow = e.DataRow;
      // The cast assumes the row carries an enum value in column 0, which holds for the subject
      // row built in Build_NoteList.
      NoteEditDataCells editCell = (NoteEditDataCells)currentRow[0];


      if (editCell == NoteEditDataCells.Subject) {
        if (e.SelectedItem is KeyValueItem) {
          // The subject is stored as the item's display text, and the row's column 1 is rewritten
          // to match.
          m_subject = e.SelectedItem.ToString();
          m_noteDataChanged = true;
          
          int index = FindDetailRow(NoteEditDataCells.Subject);
          if (index >= 0) {
            Global.SetRowData(this.advListEx_Note.DataRows[index], new RowDataAction(1, m_subject));
          }
        }
      }
    }
    #endregion

    #region Helper Methoden / Events
    private void TimePicker_CloseUp(object sender, EventArgs e) {
      // Data column 2 holds the time text shown by template cell 3.
      const int uhrzeitZelle = 2;

      if (m_rowIndex >= 0) {
        RescoEx.TimePicker tPicker = (RescoEx.TimePicker)sender;

        object time = tPicker.GetValue();
        // The row is updated only when the time actually changed; a null value from the picker
        // shows "-".
        if (SetMediaTime(time)) {
          Global.SetRowData(this.advListEx_Note.DataRows[m_rowIndex],
            new RowDataAction(uhrzeitZelle, time == null ? "-" : string.Format("{0:t}", m_mediaDateTime)));
          CheckValidInput();
        }
      }
      m_rowIndex = -1;
    }

    void ShowTimeRollers(RescoEx.TimePicker aTPicker, int rowIndex, int cellIndex, DateTime aTime) {
      Rectangle rect = this.advListEx_Note.GetCellBounds(rowIndex, cellIndex);
      rect = this.advListEx_Note.RectangleToScreen(rect);

      // Centers the picker under the cell: with the cell at screen x 127, width 43, and a picker
      // 120 wide, x = 127 - (60 - 21) = 88 (integer division), y is the cell's bottom edge.
      Point point = new Point(rect.Left - ((aTPicker.Size.Width / 2 - rect.Width / 2)), rect.Bottom);

      if (aTime == DateTime.MinValue) {
        aTime = DateTime.Now;
      }
      // Stores the row so TimePicker_CloseUp knows which list row to update.
      this.m_rowIndex = rowIndex;
      aTPicker.Show(point, aTime);
      
    }
    #endregion
  }
}
