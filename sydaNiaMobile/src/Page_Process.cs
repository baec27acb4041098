/*
 * Shows the processes of the current project in a searchable list and, for the chosen process, a
 * detail list with planned dates, actual start, progress, prognosis and contractor. Load_Processes
 * loads project and protocol process data through App.Instance.DataMan, and rebuilds the list only
 * when the project ID or the protocol-process load ID has changed. Selecting a row runs
 * ChangeCurProcess, which calls Get_ProcessData to fill the detail list and bring the detail panel
 * to the front. Calendar and progress-combo edits go through Set_ProcessData. It writes the value
 * to both the project process and its protocol entry, creating the entry if needed, then patches
 * the detail rows, the matching list row and the schedule. m_curProcess is the shared state: it
 * holds the shown process and is null while the list panel is in front.
 */
namespace sydaNia.Mobile {
	using sydaNia.MobileLib;
	using sydaNia.MobileLib.BusinessObjects;
	using sydaNia.MobileLib.RescoEx;
	using Resco.Controls.AdvancedList;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Globalization;
	using System.IO;
	using System.Windows.Forms;
	using sydaNia.MobileLib.Controls;
	using Alignment = Resco.Controls.AdvancedList.Alignment;

	/// <summary>
	/// The DynamicTextCell and InstructStateTextCell wrappers installed in InitProcessLists get
	/// this page as their owner, and call back into the methods of the IDynamicCell region for
	/// colours and instruct-state items.
	/// </summary>
	public class Page_Process : UserControl, IDynamicCell, IInstructState {
		/// <summary>
		/// Host page used for captions, tab switching, info hiding and edit-state prompts; it stays
		/// null with the parameterless constructor, which is why every use is guarded.
		/// </summary>
		private readonly IPageControl m_parent;
		#region "local vars"
		/// <summary>
		/// Created on the first call of UpdateProcessListFilterState and only retargeted to new
		/// text afterwards.
		/// </summary>
		private EmptyListHandler curEmptyListHandler;
		/// <summary>
		/// The process shown in the detail panel; SetCurrentProcessState(false) clears it, and
		/// Set_ProcessData and the detail click handler do nothing while it is null.
		/// </summary>
		private ProjectProcessItem m_curProcess;
		/// <summary>
		/// Project ID the list was last built for successfully; setting it to null forces
		/// Load_Processes to rebuild.
		/// </summary>
		private string m_curProjectLoadID;
		/// <summary>
		/// Protocol-process load ID stored at the last successful build, compared against the
		/// current one in Load_Processes.
		/// </summary>
		private string m_curProtDetailLoadID;
		private DateTime m_curCheckDate;
		/// <summary>
		/// Decides where the back button leads; write it through CurrrentRequestPage so the button
		/// label follows.
		/// </summary>
		private RequestPage m_curRequestPage;
		/// <summary>
		/// Caption text that UpdateCaption hands to the parent.
		/// </summary>
		private string m_curStateDesc;
		#endregion

		// -------------------------------------------------------------------------------------
		// Properties
		// -------------------------------------------------------------------------------------

		public RequestPage CurrrentRequestPage {
			get { return m_curRequestPage; }
			// Setting the page also relabels the back button: Process shows " Vorgänge", any other
			// value shows " Infos".
			set {
				m_curRequestPage = value;
				exibtnBack.BeginUpdate();
				exibtnBack.Text = (value == RequestPage.Process) ? " Vorgänge" : " Infos";
				exibtnBack.EndUpdate();
			}
		}

		// -------------------------------------------------------------------------------------
		// Construction & Init
		// -------------------------------------------------------------------------------------
		public Page_Process() {
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Builds images, list templates and search wiring; a failure is reported through
		/// Global.HandleError instead of thrown, so the page can exist half-initialised.
		/// </summary>
		public Page_Process(IPageControl aParent)
			: this() {
			m_parent = aParent;
			try {
				InitImageButtons();
				InitProcessLists();
				// Needs m_parent, so it works only through this constructor.
				searchPanel.RegisterSearchBoxInputControl(m_parent.I_GetForm());
			} catch (Exception e) {
				Global.HandleError(this, e, "Page_Process_Init", "Fehler beim Laden der Vorgang-Page!");
			} finally {
				// Runs on success and failure, so a wait cursor shown by the caller never stays
				// up.
				WaitCursor.Show(false);
			}
		}
		#region "Image Buttons"
		/// <summary>
		/// Loads the normal and pressed back-button images; errors are reported, not rethrown.
		/// </summary>
		private void InitImageButtons() {
			try {
				exibtnBack.BeginUpdate();
				exibtnBack.ImageButtonUp = ImageFactory.GetImage("tb_navback.png", true);
				exibtnBack.ImageButtonDown = ImageFactory.GetImage("tb_navback_pressed.png", true);
				exibtnBack.EndUpdate();
			} catch (Exception e) {
				Global.HandleError(this, e, "InitImageButtons()", "Fehler beim Initialisieren von Control-Elementen!");
			}
		}
		#endregion

		/// <summary>
		/// Data column layout of a process-list row; the designer binds StartState to 1, EndState
		/// to 2, Description to 3, Contractor to 4 and ProcessPath to 7. ID stays hidden but is the
		/// row's key, and StartIsBad and FinishIsBad are bool flags read only for colouring. Rows
		/// are created with 8 columns to match these eight members.
		/// </summary>
		private enum ProcessListDataCells {
			ID,
			StartState,
			EndState,
			Description,
			Contractor,
			StartIsBad,
			FinishIsBad,
			ProcessPath,
		}

		/// <summary>
		/// Tag stored in column 0 of each editable detail row; FindDetailRow, I_GetCellColors and
		/// the click handlers recognise rows by this value.
		/// </summary>
		private enum ProcessEditDataCells {
			RealStart,
			RealProgress,
			Prognose,
			Contractor,
		}

		/// <summary>
		/// Which screen opened the detail view, so the back button returns to the process list or
		/// to the Schedule tab.
		/// </summary>
		public enum RequestPage {
			Process,
			Schedule,
		}

		#region "ProcessList"
		/// <summary>
		/// Template indices follow the order of the designer's Templates.Add calls. Process list: 0
		/// Preview, 1 Selected, 2 Preview2, 3 Selected2. Detail list: 0 SepRow, 1 LabelRow, 2
		/// DescRow, 3 SimpleRow, 4 LabelTextRow, 5 ComboLabelTextRow, 6 CompanyRow, 7
		/// CompanyRowWContact. The second index is the cell's position in the template, so for
		/// example [2][5] is the sixth cell of Preview2, its arrow ImageCell.
		/// </summary>
		private void InitProcessLists() {
			// The same image list is shared by every arrow cell of both lists.
			ImageList pImageList = Global.GetArrowImageList();

			((ImageCell)advListEx_ProcessList.Templates[0][4]).ImageList = pImageList;
			((ImageCell)advListEx_ProcessList.Templates[1][4]).ImageList = pImageList;
			((ImageCell)advListEx_ProcessList.Templates[2][5]).ImageList = pImageList;
			((ImageCell)advListEx_ProcessList.Templates[3][5]).ImageList = pImageList;

			((ImageCell)advListEx_ProcessDetail.Templates[4][3]).ImageList = pImageList;
			((ImageCell)advListEx_ProcessDetail.Templates[5][3]).ImageList = pImageList;
			((ImageCell)advListEx_ProcessDetail.Templates[6][4]).ImageList = pImageList;
			((ImageCell)advListEx_ProcessDetail.Templates[7][5]).ImageList = pImageList;

			// Here the enum value serves as a cell position, not a data column: position 0 holds
			// the "S" cell bound to column 1, and position 1 holds the "E" cell bound to column 2.
			// Both get wrapped so I_GetCellColors can colour them.
			advListEx_ProcessList.Templates[0][(int)ProcessListDataCells.ID] = new DynamicTextCell(this, (TextCell)advListEx_ProcessList.Templates[0][(int)ProcessListDataCells.ID]);
			advListEx_ProcessList.Templates[1][(int)ProcessListDataCells.ID] = new DynamicTextCell(this, (TextCell)advListEx_ProcessList.Templates[1][(int)ProcessListDataCells.ID]);
			advListEx_ProcessList.Templates[2][(int)ProcessListDataCells.ID] = new DynamicTextCell(this, (TextCell)advListEx_ProcessList.Templates[2][(int)ProcessListDataCells.ID]);
			advListEx_ProcessList.Templates[3][(int)ProcessListDataCells.ID] = new DynamicTextCell(this, (TextCell)advListEx_ProcessList.Templates[3][(int)ProcessListDataCells.ID]);

			// Wraps position 1, the "E" cell bound to data column 2, in all four list templates.
			advListEx_ProcessList.Templates[0][(int)ProcessListDataCells.StartState] = new DynamicTextCell(this, (TextCell)advListEx_ProcessList.Templates[0][(int)ProcessListDataCells.StartState]);
			advListEx_ProcessList.Templates[1][(int)ProcessListDataCells.StartState] = new DynamicTextCell(this, (TextCell)advListEx_ProcessList.Templates[1][(int)ProcessListDataCells.StartState]);
			advListEx_ProcessList.Templates[2][(int)ProcessListDataCells.StartState] = new DynamicTextCell(this, (TextCell)advListEx_ProcessList.Templates[2][(int)ProcessListDataCells.StartState]);
			advListEx_ProcessList.Templates[3][(int)ProcessListDataCells.StartState] = new DynamicTextCell(this, (TextCell)advListEx_ProcessList.Templates[3][(int)ProcessListDataCells.StartState]);

			// Position 2 of LabelTextRow is the bold value cell (column 2), wrapped so the
			// RealStart and Prognose values can be coloured.
			advListEx_ProcessDetail.Templates[4][2] = new DynamicTextCell(this, (TextCell)advListEx_ProcessDetail.Templates[4][2]);

			// Position 2 of ComboLabelTextRow becomes a combo cell for progress; its value changes
			// arrive in cboCell_SelectedValueChanged.
			ComboBoxTextCell pCBoxTxtCell1 = new ComboBoxTextCell((TextCell)advListEx_ProcessDetail.Templates[5][2]);
			pCBoxTxtCell1.SelectedValueChanged += cboCell_SelectedValueChanged;
			advListEx_ProcessDetail.Templates[5][2] = pCBoxTxtCell1;
			// Position 3 of CompanyRow and, below, position 4 of CompanyRowWContact are the
			// instruct-state cells (column 2), which resolve their ID through
			// I_GetInstructStateItem.
			advListEx_ProcessDetail.Templates[6][3] = new InstructStateTextCell(this, (TextCell)advListEx_ProcessDetail.Templates[6][3]) { DrawShortDescription = false };
			advListEx_ProcessDetail.Templates[7][4] = new InstructStateTextCell(this, (TextCell)advListEx_ProcessDetail.Templates[7][4]) { DrawShortDescription = false };

			// Sets the non-search empty text before any data is loaded.
			UpdateProcessListFilterState(false);
		}
		#region "Methods"
		/// <summary>
		/// Makes the next Load_Processes rebuild the list, because the stored ID then differs from
		/// the current project ID.
		/// </summary>
		public void ResetProjectLoadID() {
			m_curProjectLoadID = null;
		}

		/// <summary>
		/// Clears both load IDs so the next Load_Processes rebuilds. Get_ProcessData(null) empties
		/// the detail list and brings the list panel back.
		/// </summary>
		public void ResetIfError() {
			m_curProjectLoadID = null;
			m_curProtDetailLoadID = null;
			App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;
			Get_ProcessData(null);
		}

		/// <summary>
		/// On a load failure it shows App.Instance.LastError and resets. When neither the project
		/// nor the protocol-process load ID changed, the existing list and its selection are kept.
		/// </summary>
		public void Load_Processes() {
			// Read before the loads, comparing the project the list was built for with the current
			// one.
			bool pIsDiffProject = m_curProjectLoadID != App.Instance.DataMan.CurrentProjectID;

			// Load current Project-Processes
			if (!App.Instance.DataMan.LoadProjectProcessesOfCurProject(false)) {
				this.ResetIfError();
				MsgBox.ShowWarning(App.Instance.LastError);
				return;
			}

			// Load current ProtocolProcess
			if (!App.Instance.DataMan.LoadProtocolDetailDataByID(false, App.Instance.DataMan.CurrentProtocolID, BusinessItemTypes.ProtocolProcess, true)) {
				this.ResetIfError();
				MsgBox.ShowWarning(App.Instance.LastError);
				return;
			}

			// used to check if the listrows can be directly selected or must be selected after building the list
			string pCurrentProcessLoadID = App.Instance.DataMan.Protocols.CurProtocolProcessLoadID;

			// Example: same project, but the load ID moved from one value to another, so the list
			// is rebuilt and the current selection is lost.
			if (pIsDiffProject || m_curProtDetailLoadID != pCurrentProcessLoadID) {
				WaitCursor.Show(true);
				try {
					// A rebuild drops the selection, so the media owner is cleared until a process
					// is chosen again.
					App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;

					// Shows the list panel and clears m_curProcess before the rows it may belong
					// to are replaced.
					SetCurrentProcessState(false);

					// Both IDs are stored only after a successful build; otherwise ResetIfError
					// leaves them null so the next call tries again.
					if (Build_ProcessList()) {		// rebuild List
						m_curProjectLoadID = App.Instance.DataMan.CurrentProjectID;
						m_curProtDetailLoadID = pCurrentProcessLoadID;
					} else {
						// Hidden before the message box so the cursor does not sit over the
						// dialog.
						WaitCursor.Show(false);

						// The previous error is appended after the German prefix.
						App.Instance.LastError = "Die Vorgangs-Daten konnten nicht geladen werden!\n\n" +
												 "Hinweis: " + App.Instance.LastError;
						DebugLog.Instance.REPORT(App.Instance.LastError);
						MsgBox.ShowWarning(App.Instance.LastError);

						this.ResetIfError();
					}
				} catch (Exception e) {
					this.ResetIfError();
					Global.HandleError(this, e, "Load_Processes()", "Fehler beim Laden von Daten.\r\n" + App.Instance.LastError);
				} finally {
					WaitCursor.Show(false);
				}
			} else {
				// No rebuild: only the caption is restored.
				UpdateCaption();

				// Update the antecedent protocol-process click path
				if (advListEx_ProcessList.SelectedRow != null) {
					// The media owner is set from the still-selected row's ID.
					App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = advListEx_ProcessList.SelectedRow.StringData[(int)ProcessListDataCells.ID];
				} else {
					App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;
				}
			}
		}

		/// <summary>
		/// Returns false only when an exception occurred; an empty or null process collection still
		/// gives true with no rows. The finally block always sets the search text as highlight on
		/// the description, company and path cells of every template, then ends the update, even
		/// after a failure.
		/// </summary>
		private bool Build_ProcessList() {
			bool pResult = false;

			// add Data			
			advListEx_ProcessList.BeginUpdate();
			try {
				advListEx_ProcessList.DataRows.Clear();

				List<ProjectProcessItem> pfilteredProcesses;
				// Search text shorter than two characters is ignored. "a" lists all normal
				// processes; "ab" switches to FilterProcessItems and to the search-mode empty
				// text.
				if (string.IsNullOrEmpty(searchPanel.SearchText) || searchPanel.SearchText.Length < 2) {
					pfilteredProcesses = App.Instance.DataMan.ProjectProcesses.OnlyNormalProjectProcesses;
					UpdateProcessListFilterState(false);
				} else {
					pfilteredProcesses = App.Instance.DataMan.ProjectProcesses.FilterProcessItems(searchPanel.SearchText, true);
					UpdateProcessListFilterState(true);
				}

				if (pfilteredProcesses != null) {
					// Read once so every row is built with the same editability.
					bool pProtIsEdit = App.Instance.DataMan.CurrentProtocolIsEditable;

					foreach (var pPJPI in pfilteredProcesses) {
						Row pTmpRow = Get_ListCellRow(pPJPI, pProtIsEdit, null);
						advListEx_ProcessList.DataRows.Add(pTmpRow);
					}
				}
				pResult = true;
			} catch (Exception e) {
				Global.HandleError(this, e, "Build_ProcessList()", "Fehler beim Laden der Vorgangs-Liste.");
			} finally {
				//List search colouring
				((TextCell)advListEx_ProcessList.Templates[0][2]).SelectedText = searchPanel.SearchText;
				((TextCell)advListEx_ProcessList.Templates[0][3]).SelectedText = searchPanel.SearchText;

				((TextCell)advListEx_ProcessList.Templates[1][2]).SelectedText = searchPanel.SearchText;
				((TextCell)advListEx_ProcessList.Templates[1][3]).SelectedText = searchPanel.SearchText;

				((TextCell)advListEx_ProcessList.Templates[2][2]).SelectedText = searchPanel.SearchText;
				((TextCell)advListEx_ProcessList.Templates[2][3]).SelectedText = searchPanel.SearchText;
				((TextCell)advListEx_ProcessList.Templates[2][4]).SelectedText = searchPanel.SearchText;

				((TextCell)advListEx_ProcessList.Templates[3][2]).SelectedText = searchPanel.SearchText;
				((TextCell)advListEx_ProcessList.Templates[3][3]).SelectedText = searchPanel.SearchText;
				((TextCell)advListEx_ProcessList.Templates[3][4]).SelectedText = searchPanel.SearchText;

				// Update AdvancedListEx
				advListEx_ProcessList.EndUpdate();
			}
			return pResult;
		}

		/// <summary>
		/// Builds one list row. Contractor rows use templates 2/3, which carry a Company cell; rows
		/// without a contractor use 0/1. A null aPJPIState makes the method compute the state
		/// itself.
		/// </summary>
		private Row Get_ListCellRow(ProjectProcessItem aPJPI, bool aProtIsEditable, ProcessBitField aPJPIState) {
			Row pTmpRow;

			// 1. Subcomponent
			if (!string.IsNullOrEmpty(aPJPI.Address_ID)) {
				// The process's own address takes precedence.
				pTmpRow = new Row(2, 3, 8);
				Global.SetRowData(pTmpRow, new RowDataAction((int)ProcessListDataCells.Contractor, aPJPI.AddressName));
			}
			else if (App.Instance.DataMan.GetAndSetProcessItemWithCompany(aPJPI, false) != null) {		//2. Subcomponent
				pTmpRow = new Row(2, 3, 8);
				Global.SetRowData(pTmpRow, new RowDataAction((int)ProcessListDataCells.Contractor, aPJPI.ParentItemWithCompany.AddressName));
			}
			else {																		// no Contractor (address and contact)
				pTmpRow = new Row(0, 1, 8);
			}
			Global.SetRowData(pTmpRow, new RowDataAction((int)ProcessListDataCells.ID, aPJPI.ID));
			Global.SetRowData(pTmpRow, new RowDataAction((int)ProcessListDataCells.Description, aPJPI.Description));
			// The cells always show the fixed letters "S" and "E"; only their colour, chosen in
			// I_GetCellColors, carries the state.
			Global.SetRowData(pTmpRow, new RowDataAction((int)ProcessListDataCells.StartState, "S"));
			Global.SetRowData(pTmpRow, new RowDataAction((int)ProcessListDataCells.EndState, "E"));

			// Get_ListCellRow passes the protocol's editability, so a read-only protocol ignores
			// project values for processes without a protocol entry.
			if (aPJPIState == null) {
				aPJPIState = GetProcessStateFromPJPI(aPJPI.ID, aPJPI, aProtIsEditable);
			}

			// A completed process never shows red: both bad flags are forced to false even if the
			// state bits say otherwise.
			if (aPJPIState.AnyOn(ProcessBitField.ProcessState.Completed)) {
				Global.SetRowData(pTmpRow, new RowDataAction((int)ProcessListDataCells.StartIsBad, false));
				Global.SetRowData(pTmpRow, new RowDataAction((int)ProcessListDataCells.FinishIsBad, false));
			} else {
				Global.SetRowData(pTmpRow, new RowDataAction((int)ProcessListDataCells.StartIsBad, aPJPIState.AnyOn(ProcessBitField.ProcessState.StartIsBad)));
				Global.SetRowData(pTmpRow, new RowDataAction((int)ProcessListDataCells.FinishIsBad, aPJPIState.AnyOn(ProcessBitField.ProcessState.FinishIsBad)));
			}
			Global.SetRowData(pTmpRow, new RowDataAction((int)ProcessListDataCells.ProcessPath, App.Instance.DataMan.GetProcessPath(aPJPI)));

			return pTmpRow;
		}

		/// <summary>
		/// Opening a process from the list always sets the back button to return to the list.
		/// </summary>
		private void ChangeCurProcess() {
			CurrrentRequestPage = RequestPage.Process;
			try {
				// Without a parent or a selection there is nothing to open.
				if (m_parent != null && advListEx_ProcessList.SelectedRow != null) {
					m_parent.I_AutoHideInfo();
					// The hidden ID column is the key back into ProjectProcesses.
					string pProcessID = advListEx_ProcessList.SelectedRow.StringData[(int)ProcessListDataCells.ID];
					ProjectProcessItem pPJPI = App.Instance.DataMan.ProjectProcesses.GetProjectProcessByID(pProcessID);
					Get_ProcessData(pPJPI);
				}
			} catch (Exception e) {
				Global.HandleError(this, e, "ChangeCurProcess", "Fehler bei der Vorgangsauswahl!");
			}
		}

		/* 
		 * * * BEGIN: requestet Params * * * 
		 */
		public bool SelectItemByProcessID(string aProcessID, RequestPage aRequestPage) {
			// A null ID returns false before the request page is touched.
			if (aProcessID == null) {
				return false;
			}

			// Set before the search, so the back-button label changes even when no process is
			// found.
			CurrrentRequestPage = aRequestPage;

			// Only normal project processes are searched; on a match the detail view is filled
			// first, then the list row is selected to match.
			foreach (ProjectProcessItem pPJPI in App.Instance.DataMan.ProjectProcesses.OnlyNormalProjectProcesses) {
				if (pPJPI.ID == aProcessID) {												// select row with aProcessID
					Get_ProcessData(pPJPI);
					SelectListItemByProcessID(aProcessID);
					return true;
				}
			}

			// No process with this ID: the detail view and the list stay as they were.
			return false;
		}

		/// <summary>
		/// Selects and scrolls to the first row with this ID; if no row matches, nothing happens.
		/// </summary>
		public void SelectListItemByProcessID(string aProcessID) {
			foreach (Row pRow in advListEx_ProcessList.DataRows) {
				if (pRow.StringData[(int)ProcessListDataCells.ID] == aProcessID) {
					pRow.Selected = true;
					advListEx_ProcessList.EnsureVisible(pRow);
					break;
				}
			}
		}
		/* 
		 * * * END: requestet Params * * * 
		 */

		private static ProcessBitField GetProcessStateFromPJPI(string aProcessID, ProjectProcessItem aPJPI, bool aIncludeActualPJProcessData) {
			// A protocol entry for the process takes precedence. Project values are used only when
			// aIncludeActualPJProcessData is true. Otherwise an empty ProcessBitField comes back,
			// with no bad or completed bits.
			var pResult = new ProcessBitField();

			// The item is looked up only when the caller gave just an ID; an unknown ID yields the
			// empty state.
			if (aPJPI == null && !string.IsNullOrEmpty(aProcessID)) {
				aPJPI = App.Instance.DataMan.ProjectProcesses.GetProjectProcessByID(aProcessID);
				if (aPJPI == null) {
					return pResult;
				}
			}

			DateTime pPJPIStart,
				pPTPIRealStart,
				pPJPIEnd;
			DateTime pPTPIRealCheckDate;
			int pPTPIRealProgress;

			// Looked up by aProcessID, so callers passing an item must pass its ID as well, as
			// Get_ListCellRow does.
			var pPTPI = App.Instance.DataMan.Protocols.GetProtocolProcessByPJPID(aProcessID);
			if (pPTPI != null) {                                    // ProcessData was changed in current Protocol
				pPJPIStart = pPTPI.StartDate.Date;
				pPTPIRealStart = pPTPI.RealStartDate.Date;
				pPJPIEnd = pPTPI.EndDate.Date;
				pPTPIRealCheckDate = pPTPI.RealCheckDate;
				pPTPIRealProgress = pPTPI.RealProgress;

				// AlreadyChecked is set only from a protocol entry, never from project data.
				if (pPTPI.AlreadyChecked) {
					pResult.SetOn(ProcessBitField.ProcessState.AlreadyChecked);
				}
			} else if (aIncludeActualPJProcessData) {               // Get Default Values from Project "Database"
				pPJPIStart = aPJPI.StartDate.Date;
				pPTPIRealStart = aPJPI.RealStartDate.Date;
				pPJPIEnd = aPJPI.EndDate.Date;
				pPTPIRealCheckDate = aPJPI.RealCheckDate;
				pPTPIRealProgress = aPJPI.RealProgress;
			} else {
				return pResult;
			}

			// Process Status from Prognose
			ProjectProcessItemCollection.Get_ProcessPrognoseState(pPJPIStart, pPTPIRealStart, pPJPIEnd, pPTPIRealCheckDate, pPTPIRealProgress, ref pResult);

			return pResult;
		}

		/// <summary>
		/// Rows in order: path, description, planned dates, "Ist-Daten" label, RealStart,
		/// RealProgress, optional Prognose, optional contractor header and contractor row, and a
		/// closing separator row. Returns false only for a null process.
		/// </summary>
		private bool Get_ProcessData(ProjectProcessItem aPJPI) {
			m_curProcess = aPJPI;

			advListEx_ProcessDetail.BeginUpdate();
			advListEx_ProcessDetail.DataRows.Clear();

			try {
				// A null process empties the details and shows the list panel. The return still
				// passes through the finally block, which ends the update.
				if (aPJPI == null) {
					App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;
					exlGDIProcessTitle.Text = null;
					SetCurrentProcessState(false);
					SetCurrentProcessEditState();
					return false;
				}

				// The shown process becomes the media owner for attachments.
				App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = aPJPI.ID;

				// Path
				Row pRow = new Row(3, 3, 1);
				Global.SetRowData(pRow, new RowDataAction(0, App.Instance.DataMan.GetProcessPath(aPJPI)));
				advListEx_ProcessDetail.DataRows.Add(pRow);

				// Process - Description
				pRow = new Row(2, 2, 1);
				Global.SetRowData(pRow, new RowDataAction(0, aPJPI.Description));
				advListEx_ProcessDetail.DataRows.Add(pRow);

				bool pProtIsEdit = App.Instance.DataMan.CurrentProtocolIsEditable;

				// Get_ProtocolData ( if outdated PJPI-Data )
				ProtocolProcessItem pPTPI = App.Instance.DataMan.Protocols.GetProtocolProcessByPJPID(aPJPI.ID);
				// Prognosis, actual start and progress come from the protocol entry when one
				// exists.
				if (pPTPI != null) {
					ProcessPrognoseResult pPrognose = ProjectProcessItemCollection.Get_ProcessPrognoseState(pPTPI.StartDate.Date, pPTPI.RealStartDate.Date, pPTPI.EndDate.Date, pPTPI.RealCheckDate, pPTPI.RealProgress);

					// An editable protocol shows the project's planned dates; a read-only one
					// shows the dates stored in its protocol entry.
					if (pProtIsEdit) {
						pRow = new Row(3, 3, 1);
						Global.SetRowData(pRow, new RowDataAction(0, "Start " + aPJPI.StartDate.ToString("ddd. dd.MM.yyyy") + "  Ende " + aPJPI.EndDate.ToString("ddd. dd.MM.yyyy")));
						advListEx_ProcessDetail.DataRows.Add(pRow);
					} else {
						pRow = new Row(3, 3, 1);
						Global.SetRowData(pRow, new RowDataAction(0, "Start " + pPTPI.StartDate.ToString("ddd. dd.MM.yyyy") + "  Ende " + pPTPI.EndDate.ToString("ddd. dd.MM.yyyy")));
						advListEx_ProcessDetail.DataRows.Add(pRow);
					}

					//Link Ist-Daten
					pRow = new Row(1, 1, 1);
					Global.SetRowData(pRow, new RowDataAction(0, "Ist-Daten"));
					advListEx_ProcessDetail.DataRows.Add(pRow);

					pRow = Get_EditCellRow(ProcessEditDataCells.RealStart, null, pPTPI, pPrognose);
					advListEx_ProcessDetail.DataRows.Add(pRow);

					pRow = Get_EditCellRow(ProcessEditDataCells.RealProgress, null, pPTPI, pPrognose);
					advListEx_ProcessDetail.DataRows.Add(pRow);

					// Null when the prognosis says completed, so completed processes have no
					// prognosis row.
					pRow = Get_EditCellRow(ProcessEditDataCells.Prognose, null, null, pPrognose);
					if (pRow != null) {
						advListEx_ProcessDetail.DataRows.Add(pRow);
					}

					// The header is added only when a contractor row exists, so a process without
					// contractor shows neither.
					pRow = Get_EditCellRow(ProcessEditDataCells.Contractor, aPJPI, pPTPI, null);
					if (pRow != null) {
						var tmpRow = new Row(1, 1, 1);
						Global.SetRowData(tmpRow, new RowDataAction(0, "Auftragnehmer"));

						advListEx_ProcessDetail.DataRows.Add(tmpRow);
						advListEx_ProcessDetail.DataRows.Add(pRow);
					}
				} else {          // no ProtocolData [IsEditable == false]
					pRow = new Row(3, 3, 1);
					Global.SetRowData(pRow, new RowDataAction(0, "Start " + aPJPI.StartDate.ToString("ddd. dd.MM.yyyy") + "  Ende " + aPJPI.EndDate.ToString("ddd. dd.MM.yyyy")));
					advListEx_ProcessDetail.DataRows.Add(pRow);

					//Link Ist-Daten
					pRow = new Row(1, 1, 1);
					Global.SetRowData(pRow, new RowDataAction(0, "Ist-Daten"));
					advListEx_ProcessDetail.DataRows.Add(pRow);

					// Editable protocol without an entry yet: actual data and prognosis come from
					// the project item, the same source Set_ProcessData will copy into the new
					// entry.
					if (pProtIsEdit) {
						ProcessPrognoseResult tmpPrognose = ProjectProcessItemCollection.Get_ProcessPrognoseState(aPJPI.StartDate.Date, aPJPI.RealStartDate.Date, aPJPI.EndDate.Date, aPJPI.RealCheckDate, aPJPI.RealProgress);

						pRow = Get_EditCellRow(ProcessEditDataCells.RealStart, aPJPI, null, tmpPrognose);
						advListEx_ProcessDetail.DataRows.Add(pRow);

						pRow = Get_EditCellRow(ProcessEditDataCells.RealProgress, aPJPI, null, tmpPrognose);
						advListEx_ProcessDetail.DataRows.Add(pRow);

						pRow = Get_EditCellRow(ProcessEditDataCells.Prognose, null, null, tmpPrognose);
						if (pRow != null) {
							advListEx_ProcessDetail.DataRows.Add(pRow);
						}
					} else {
						// Read-only without protocol data: the RealStart and RealProgress rows
						// carry only their labels, and the RealStart flag is false, so nothing is
						// coloured.
						pRow = Get_EditCellRow(ProcessEditDataCells.RealStart, null, null, null);
						advListEx_ProcessDetail.DataRows.Add(pRow);

						pRow = Get_EditCellRow(ProcessEditDataCells.RealProgress, null, null, null);
						advListEx_ProcessDetail.DataRows.Add(pRow);

						pRow = Get_EditCellRow(ProcessEditDataCells.Prognose, null, null, null);
						if (pRow != null) {
							advListEx_ProcessDetail.DataRows.Add(pRow);
						}
					}

					pRow = Get_EditCellRow(ProcessEditDataCells.Contractor, aPJPI, null, null);
					if (pRow != null) {
						var tmpRow = new Row(1, 1, 1);
						Global.SetRowData(tmpRow, new RowDataAction(0, "Auftragnehmer"));

						advListEx_ProcessDetail.DataRows.Add(tmpRow);
						advListEx_ProcessDetail.DataRows.Add(pRow);
					}
				}

				// Closing separator (SepRow) so the last row does not touch the list's bottom
				// edge.
				pRow = new Row(0, 0, 0);
				advListEx_ProcessDetail.DataRows.Add(pRow);
			} catch (Exception e) {
				Global.HandleError(this, e, "Get_ProtocolData", "Fehler beim Setzen der Protocol-Daten!");
			} finally {
				advListEx_ProcessDetail.EndUpdate();

				// Every newly shown process starts scrolled to the top.
				advListEx_ProcessDetail.EnsureVisible(0);
			}

			// Also reached after a caught exception, so the detail panel comes to the front even
			// if it is only partly filled.
			SetCurrentProcessState(true);
			SetCurrentProcessEditState();

			return true;
		}

		/// <summary>
		/// Column 0 always holds aEditCell so the row can be found again. Columns 1 to 4 hold
		/// label, value, arrow image index and the bool flag that I_GetCellColors reads, except for
		/// contractor rows, which use their own layout. A protocol entry wins over the project
		/// item. DateTime.MinValue and negative progress mean "not set" and leave the value empty.
		/// </summary>
		private Row Get_EditCellRow(ProcessEditDataCells aEditCell, ProjectProcessItem aPJPI, ProtocolProcessItem aPTPI, ProcessPrognoseResult aPrognose) {
			Row pTmpRow = new Row();

			switch (aEditCell) {
				case ProcessEditDataCells.RealStart:
					// LabelTextRow; its wrapped value cell can be coloured.
					pTmpRow = new Row(4, 4, 5);
					Global.SetRowData(pTmpRow, new RowDataAction(0, aEditCell));
					Global.SetRowData(pTmpRow, new RowDataAction(1, "Start:"));

					// Arrow image index 0 from the shared arrow image list.
					Global.SetRowData(pTmpRow, new RowDataAction(3, 0));

					if (aPTPI == null) {
						if (aPJPI != null && aPJPI.RealStartDate != DateTime.MinValue) {
							// Formatted with the current culture, day abbreviation then short
							// date.
							Global.SetRowData(pTmpRow, new RowDataAction(2, string.Format(@" {0:ddd}. {0:d}", aPJPI.RealStartDate)));
							// Requires aPrognose whenever a date is present, because the flag
							// comes from it.
							Global.SetRowData(pTmpRow, new RowDataAction(4, aPrognose.StartIsBad));
						} else {
							Global.SetRowData(pTmpRow, new RowDataAction(4, false));
						}
					} else if (aPTPI.RealStartDate != DateTime.MinValue) {
						Global.SetRowData(pTmpRow, new RowDataAction(2, string.Format(@" {0:ddd}. {0:d}", aPTPI.RealStartDate)));
						Global.SetRowData(pTmpRow, new RowDataAction(4, aPrognose.StartIsBad));
					} else {
						Global.SetRowData(pTmpRow, new RowDataAction(4, false));
					}
					break;
				case ProcessEditDataCells.RealProgress:
					// ComboLabelTextRow with four columns; this row has no colour flag.
					pTmpRow = new Row(5, 5, 4);
					Global.SetRowData(pTmpRow, new RowDataAction(0, aEditCell));
					Global.SetRowData(pTmpRow, new RowDataAction(1, "Fortschritt:"));

					Global.SetRowData(pTmpRow, new RowDataAction(3, 0));

					if (aPTPI == null) {
						// Example: progress 30 shows " 30 %", while -1 leaves the value empty.
						if (aPJPI != null && aPJPI.RealProgress >= 0) {
							Global.SetRowData(pTmpRow, new RowDataAction(2, string.Format(@" {0} %", aPJPI.RealProgress)));
						}
					} else if (aPTPI.RealProgress >= 0) {
						Global.SetRowData(pTmpRow, new RowDataAction(2, string.Format(@" {0} %", aPTPI.RealProgress)));
					}
					break;
				case ProcessEditDataCells.Prognose:
					if (aPrognose != null) {
						// Returning null tells callers to omit or remove the prognosis row.
						if (aPrognose.Completed) {
							return null;
						}
						pTmpRow = new Row(4, 4, 5);
						Global.SetRowData(pTmpRow, new RowDataAction(0, aEditCell));
						Global.SetRowData(pTmpRow, new RowDataAction(1, "Prognose:"));

						// -1 instead of 0 in the image column, unlike the RealStart row.
						Global.SetRowData(pTmpRow, new RowDataAction(3, -1));
						if (aPrognose.PrognoseDate != DateTime.MinValue) {
							Global.SetRowData(pTmpRow, new RowDataAction(2, string.Format(@" {0:ddd}. {0:d}", aPrognose.PrognoseDate)));
							Global.SetRowData(pTmpRow, new RowDataAction(4, aPrognose.FinishIsBad));
						} else {
							Global.SetRowData(pTmpRow, new RowDataAction(4, false));
						}
					}
					break;
				case ProcessEditDataCells.Contractor:
					string pContractorID;
					string pContractorName;
					string pContractorContactName;
					string pContractorState;

					// Contractor lookup order: a protocol address, then the project process's own
					// address, then the parent item with company. Example: protocol address empty
					// and project address "A" gives the project's name and contact, while the
					// instruct state still comes from the protocol entry.
					if (aPTPI != null) {
						if (string.IsNullOrEmpty(aPTPI.Address_ID) && aPJPI != null) {
							if (string.IsNullOrEmpty(aPJPI.Address_ID) && aPJPI.ParentItemWithCompany != null) {
								pContractorID = aPJPI.ParentItemWithCompany.Address_ID;
								pContractorName = aPJPI.ParentItemWithCompany.AddressName;
								pContractorContactName = aPJPI.ParentItemWithCompany.ContactName;
							} else {
								pContractorID = aPJPI.Address_ID;
								pContractorName = aPJPI.AddressName;
								pContractorContactName = aPJPI.ContactName;
							}
						} else {
							pContractorID = aPTPI.Address_ID;
							pContractorName = aPTPI.AddressName;
							pContractorContactName = aPTPI.ContactName;
						}
						// With a protocol entry, the instruct state always comes from it,
						// whichever address was chosen.
						pContractorState = aPTPI.InstructState;
					} else if (aPJPI != null) {
						if (string.IsNullOrEmpty(aPJPI.Address_ID) && aPJPI.ParentItemWithCompany != null) {
							pContractorID = aPJPI.ParentItemWithCompany.Address_ID;
							pContractorName = aPJPI.ParentItemWithCompany.AddressName;
							pContractorContactName = aPJPI.ParentItemWithCompany.ContactName;
						} else {
							pContractorID = aPJPI.Address_ID;
							pContractorName = aPJPI.AddressName;
							pContractorContactName = aPJPI.ContactName;
						}
						pContractorState = aPJPI.InstructState;
					} else {
						// Without any item there is no contractor row.
						return null;
					}

					// With an ID, template 7 is chosen when a contact name exists and 6 otherwise.
					// A contact name alone still gives template 7, but without company or ID, so
					// clicking it shows no contact. Neither gives null.
					bool pHasID = !string.IsNullOrEmpty(pContractorID), pHasName = !string.IsNullOrEmpty(pContractorContactName);
					if (pHasID) {
						if (pHasName) {
							pTmpRow =
								new Row(7, 7, 5);
							Global.SetRowData(pTmpRow,
								new RowDataAction(3, pContractorContactName));
						} else {
							pTmpRow = new Row(6, 6, 5);
						}

						// A missing company name is filled from the contact item: its combined
						// company first, then its combined name.
						string pComp = pContractorName;
						if (string.IsNullOrEmpty( pComp )) {
							var pContact = App.Instance.DataMan.GetContactItem( pContractorID );
							if (pContact != null) {
								pComp = pContact.GetCombinedCompany( null );
								if (pComp == null) pComp = pContact.GetCombinedName( null );
							}
						}

						Global.SetRowData(pTmpRow, new RowDataAction(1, pComp));
						Global.SetRowData(pTmpRow, new RowDataAction(2, pContractorState));
						// Column 4 carries the ID that the detail click handler passes to
						// Global.ShowContactInfo.
						Global.SetRowData(pTmpRow, new RowDataAction(4, pContractorID));
					} else if (pHasName) {
						pTmpRow = new Row(7, 7, 5);
						Global.SetRowData(pTmpRow, new RowDataAction(2, pContractorState));
						Global.SetRowData(pTmpRow, new RowDataAction(3, pContractorContactName));
					} else {
						return null;
					}
					Global.SetRowData(pTmpRow, new RowDataAction(0, aEditCell));
					break;
			}

			return pTmpRow;
		}

		/// <summary>
		/// Replaces the list row of aPJPI with one built from the given state, then reselects and
		/// scrolls to it. Contractor edits leave the list untouched.
		/// </summary>
		private void Update_ProcessListData(ProcessEditDataCells aEditCell, ProjectProcessItem aPJPI, ProcessBitField aPJPIState) {
			if (aPJPI == null) {
				return;
			}

			// find Processrow
			bool pRowChecked = false;
			int pRowCounter = -1;
			// Fast path: the selected row is usually the edited process, so its index is taken
			// from ActiveRowIndex.
			if (advListEx_ProcessList.SelectedRow != null && advListEx_ProcessList.SelectedRow.StringData[(int)ProcessListDataCells.ID] == aPJPI.ID) {
				pRowCounter = advListEx_ProcessList.ActiveRowIndex;
				pRowChecked = true;
			} else {
				// Otherwise a linear scan; after the loop the counter is the index of the match,
				// and pRowChecked tells whether one was found.
				foreach (Row pCurRow in advListEx_ProcessList.DataRows) {
					pRowCounter++;
					if (pCurRow.StringData[(int)ProcessListDataCells.ID] == aPJPI.ID) {
						pRowChecked = true;
						break;
					}
				}
			}

			switch (aEditCell) {     // Update Processrows
				case ProcessEditDataCells.RealStart:
				case ProcessEditDataCells.RealProgress:
				case ProcessEditDataCells.Prognose:
					if (pRowChecked) {       // Update Start- and End-State
						// Passes true and a ready state, so the state is not recomputed from
						// stored data.
						advListEx_ProcessList.DataRows[pRowCounter] = Get_ListCellRow(aPJPI, true, aPJPIState);
						advListEx_ProcessList.DataRows[pRowCounter].Selected = true;
						advListEx_ProcessList.EnsureVisible(pRowCounter);
					}
					break;
			}
		}

		/// <summary>
		/// Returns the index of the first detail row tagged with aEditCell, or -1. The type test
		/// skips label and header rows whose column 0 holds a string.
		/// </summary>
		private int FindDetailRow(ProcessEditDataCells aEditCell) {
			int pRowCounter = -1;
			foreach (Row pCurRow in advListEx_ProcessDetail.DataRows) {
				pRowCounter++;
				if (pCurRow[0] is ProcessEditDataCells && (ProcessEditDataCells) pCurRow[0] == aEditCell) {
					return pRowCounter;
				}
			}
			return -1;
		}

		/// <summary>
		/// A known index replaces the row without scrolling; -1 searches, replaces and scrolls to
		/// it; a row that is not found is left alone.
		/// </summary>
		private void Update_DetailRowData(ProcessEditDataCells aEditCell, Row aUpdatedRow, int aKnownIndex) {
			if (aKnownIndex != -1) {
				advListEx_ProcessDetail.DataRows[aKnownIndex] = aUpdatedRow;
			} else {
				int pKnownIndex = FindDetailRow(aEditCell);
				if (pKnownIndex >= 0) {
					advListEx_ProcessDetail.DataRows[pKnownIndex] = aUpdatedRow;
					advListEx_ProcessDetail.EnsureVisible(pKnownIndex);
				}
			}
		}

		/// <summary>
		/// Only RealStart (a DateTime) and RealProgress (a KeyValueItem whose Key is the percent)
		/// change data. Any other cell returns before anything is stamped. aCommitChanges also
		/// pushes the result into the project schedule.
		/// </summary>
		private void Set_ProcessData(ProcessEditDataCells aEditCell, object aData, bool aCommitChanges) {
			// A read-only protocol or no open process makes every edit a no-op.
			if (!App.Instance.DataMan.CurrentProtocolIsEditable || m_curProcess == null) {
				return;
			}

			bool pAddedItem = false;
			// The first edit of a process in this protocol creates its protocol entry.
			ProtocolProcessItem pPTPI = App.Instance.DataMan.Protocols.GetProtocolProcessByPJPID(m_curProcess.ID) ??
										App.Instance.DataMan.Protocols.AddNewProtocolProcess(m_curProcess, out pAddedItem);           // insert new pProtocolProcess if not exist

			if (pPTPI != null) {
				// One timestamp is used for the check date and the modification of both items, so
				// they stay equal.
				var pCurrentModDate = DateTime.Now;

				switch (aEditCell) {
					case ProcessEditDataCells.RealStart:
						if (aData is DateTime) {
							m_curProcess.SetRealStartDate((DateTime)aData);
							pPTPI.SetRealStartDate((DateTime)aData);
						}
						break;
					case ProcessEditDataCells.RealProgress:
						if (aData is KeyValueItem) {
							// The same percent goes to both items; a Key of -1 from the "-" entry
							// stores -1, meaning not set.
							m_curProcess.RealProgress = pPTPI.RealProgress = (int)((KeyValueItem)aData).Key;
						}
						break;
					default:
						return;
				}
				// Every edit stamps the check date with now on both items and marks the entry as
				// checked, which GetProcessStateFromPJPI then reports as AlreadyChecked.
				pPTPI.ChangeState.SetOn(ProcessChangeBitField.ChangeState.Changed);
				pPTPI.SetRealCheckDate(pCurrentModDate);
				m_curProcess.SetRealCheckDate(pCurrentModDate);
				pPTPI.Modified(pCurrentModDate);
				m_curProcess.Modified(pCurrentModDate);

				pPTPI.AlreadyChecked = true;

				// Recomputed from the protocol entry, which now holds the edited value.
				var pPrognose = ProjectProcessItemCollection.Get_ProcessPrognoseState(pPTPI.StartDate.Date, pPTPI.RealStartDate.Date, pPTPI.EndDate.Date, pPTPI.RealCheckDate, pPTPI.RealProgress);

				Update_DetailRowData(aEditCell, Get_EditCellRow(aEditCell, m_curProcess, pPTPI, pPrognose), -1);

				// Keeps the prognosis row in step: removed once completed, replaced if present,
				// otherwise inserted directly after the progress row.
				var pTmpRow = Get_EditCellRow(ProcessEditDataCells.Prognose, m_curProcess, pPTPI, pPrognose);
				if (pTmpRow == null) {
					int pKnownIndex = FindDetailRow(ProcessEditDataCells.Prognose);
					if (pKnownIndex >= 0) {
						advListEx_ProcessDetail.DataRows.RemoveAt(pKnownIndex);
					}
				} else {
					int pKnownIndex = FindDetailRow(ProcessEditDataCells.Prognose);
					if (pKnownIndex >= 0) {
						Update_DetailRowData(ProcessEditDataCells.Prognose, pTmpRow, pKnownIndex);
					} else {
						pKnownIndex = FindDetailRow(ProcessEditDataCells.RealProgress);
						if (pKnownIndex >= 0) {
							var pTmpRow2 = Get_EditCellRow(ProcessEditDataCells.Prognose, null, null, pPrognose);
							if (pTmpRow2 != null) {
								advListEx_ProcessDetail.DataRows.Insert(pKnownIndex + 1, pTmpRow2);
							}
						}
					}
				}

				// Update process-status in processlist
				var pPJPIState = new ProcessBitField();
				// Every edited process is marked AlreadyChecked in the list, matching the
				// AlreadyChecked flag just set on the protocol entry.
				pPJPIState.SetOn(ProcessBitField.ProcessState.AlreadyChecked);
				if (pPrognose.Completed) {
					pPJPIState.SetOn(ProcessBitField.ProcessState.Completed);
				}
				if (pPrognose.StartIsBad) {
					pPJPIState.SetOn(ProcessBitField.ProcessState.StartIsBad);
				}
				if (pPrognose.FinishIsBad) {
					pPJPIState.SetOn(ProcessBitField.ProcessState.FinishIsBad);
				}

				// Uses the fresh bits so the "S"/"E" colours change at once.
				Update_ProcessListData(aEditCell, m_curProcess, pPJPIState);

				if (aCommitChanges) {
					// pAddedItem then tells whether the schedule entries were rebuilt.
					App.Instance.DataMan.ProjectProcesses.ForceUpdate = true;
					App.Instance.DataMan.ProjectSchedule.UpdateScheduleItemsByPJPI(m_curProcess, pPJPIState, out pAddedItem);
				}
			}
		}
		#endregion
		#region "EventHandler"
		/// <summary>
		/// The empty-list text is chosen by mode: search mode says no entry matches the criteria,
		/// otherwise that no processes exist.
		/// </summary>
		private void UpdateProcessListFilterState(bool aInSearchMode) {
			string emptyText = "";
			if (aInSearchMode) {
				emptyText = "Keine Einträge entsprechen den Suchkriterien.";
			} else {
				emptyText = "Keine Vorgänge vorhanden.";
			}

			if (curEmptyListHandler == null) {
				curEmptyListHandler = new EmptyListHandler(advListEx_ProcessList, emptyText, ScreenInformation.Proc_ProcessList);
			} else {
				curEmptyListHandler.SetText(advListEx_ProcessList, emptyText, true);
			}
		}

		/// <summary>
		/// Only the ProcessRealStart source is handled, and it always commits, so the schedule is
		/// updated too.
		/// </summary>
		public void PerformDateTimePickerChanging(DateTimePickerInfo aDTPickerInfo) {
			if (aDTPickerInfo == null) {
				return;
			}

			switch (aDTPickerInfo.Source) {
				case DateTimePickerSource.ProcessRealStart:
					Set_ProcessData(ProcessEditDataCells.RealStart, aDTPickerInfo.DateTime, true);
					break;
			}
		}
		#endregion
		#region "IDynamicCell"
		/// <summary>
		/// List cells are coloured by the data column their source is bound to: 1 start and 2 end.
		/// Start bad gives a light red background, end bad gives red, both with white text. Detail
		/// cells rely on column 0 holding a ProcessEditDataCells value and column 4 a bool, which
		/// holds for the RealStart and Prognose rows.
		/// </summary>
		public void I_GetCellColors(DynamicTextCell aCell, object aCurrentData, Row aCurrentRow, out Color backColor, out Color foreColor) {
			// !!! STANDARD LIST ROW
			if (aCell.Parent == advListEx_ProcessList) {
				switch (aCell.CellSource.ColumnIndex) {
					case (int) ProcessListDataCells.StartState:
						if ((bool)aCurrentRow[(int)ProcessListDataCells.StartIsBad]) {
							backColor = Color.FromArgb(255, 192, 192);
							foreColor = Color.White;
							return;
						}
						break;
					case (int) ProcessListDataCells.EndState:
						if ((bool)aCurrentRow[(int)ProcessListDataCells.FinishIsBad])
						{
							backColor = Color.Red;
							foreColor = Color.White;
							return;
						}
						break;
				}
				backColor = Color.Transparent;
				// Unflagged list cells take the row template's back colour as text colour.
				foreColor = advListEx_ProcessList.Templates[aCurrentRow.CurrentTemplateIndex].BackColor;
				return;
			}

			// !!! EDIT ROW
			switch ((ProcessEditDataCells) aCurrentRow[0]) {
				case ProcessEditDataCells.RealStart:
					if ((bool) aCurrentRow[4]) {
						backColor = Color.FromArgb(255, 192, 192);
						// A late actual start gets only a light red background; its text colour is
						// left transparent.
						foreColor = Color.Transparent;
						return;
					}
					break;
				case ProcessEditDataCells.Prognose:
					if ((bool) aCurrentRow[4]) {
						backColor = Color.Red;
						foreColor = Color.White;
						return;
					}
					break;
			}
			// Any other edit row, such as RealProgress, stays uncoloured.
			backColor = Color.Transparent;
			foreColor = Color.Transparent;
		}

		public InstructStateItem I_GetInstructStateItem(object data) {
			// A non-string value becomes null through the as cast before the lookup.
			return App.Instance.DataMan.MasterData.GetInstructStateItemByID(data as string);
		}
		#endregion

		/// <summary>
		/// Both panels fill the control, so bringing one to the front shows it. false also clears
		/// m_curProcess, which turns the edit paths into no-ops.
		/// </summary>
		public void SetCurrentProcessState(bool aIsValid) {
			if (aIsValid) {
				pProcessDetails.BringToFront();
				m_curStateDesc = "Vorgang";
				UpdateCaption();
			} else {
				m_curProcess = null;
				pProcessList.BringToFront();
				m_curStateDesc = "Vorgänge";
				UpdateCaption();
			}
		}

		/// <summary>
		/// The progress combo template is editable only while the protocol is editable; otherwise
		/// it is neither writable nor selectable.
		/// </summary>
		public void SetCurrentProcessEditState() {
			if (App.Instance.DataMan.CurrentProtocolIsEditable) {
				((ComboBoxTextCell) advListEx_ProcessDetail.Templates[5][2]).ReadOnly = false;
				advListEx_ProcessDetail.Templates[5][2].Selectable = true;
			} else {
				((ComboBoxTextCell) advListEx_ProcessDetail.Templates[5][2]).ReadOnly = true;
				advListEx_ProcessDetail.Templates[5][2].Selectable = false;
			}
		}

		public void UpdateCaption() {
			if (m_parent != null) {
				m_parent.I_SetCaption(m_curStateDesc);
			}
		}
		#endregion

		#region "ClickEvents"
		/// <summary>
		/// From a process opened via the list it goes back to the list; from the schedule it
		/// switches tabs and leaves the detail panel in front.
		/// </summary>
		private void exibtnBack_Click(object sender, EventArgs e) {
			if (m_parent != null) {
				m_parent.I_AutoHideInfo();
				if (m_curRequestPage == RequestPage.Process) {
					SetCurrentProcessState(false);
				} else if (m_curRequestPage == RequestPage.Schedule) {
					m_parent.I_SelectTabPage(TabControlPages.Schedule);
				}
			}
		}

		private void advListEx_ProcessList_CellClick(object sender, CellEventArgs e) {
			ChangeCurProcess();
		}

		/// <summary>
		/// Lets pending paint messages run first, so the tooltip shows before the detail view is
		/// built.
		/// </summary>
		private void advListEx_ProcessList_RowSelect(object sender, RowEventArgs e) {
			// bring the tooltip to front
			Application.DoEvents();
			ChangeCurProcess();
		}

		/// <summary>
		/// Template 4 rows are RealStart or Prognose, and only RealStart opens the calendar.
		/// Template 5 is the progress combo, and templates 6/7 are contractor rows.
		/// </summary>
		private void advListEx_ProcessDetail_CellClick(object sender, CellEventArgs e) {
			if (m_curProcess == null) {
				return;
			}

			if (e.DataRow.TemplateIndex == 4) { // Date with Calendar-Click       
				if ((ProcessEditDataCells) e.DataRow[0] == ProcessEditDataCells.RealStart) {
					var pTabContainer = m_parent;
					if (pTabContainer == null) {
						return;
					}

					// A read-only protocol gives the parent's edit-state check instead of a
					// calendar.
					if (!App.Instance.DataMan.CurrentProtocolIsEditable) {
						pTabContainer.I_CheckEditState();
						return;
					}

					DateTimePickerInfo pDateTimePickerInfo;

					// The protocol's actual start is preferred over the project value; MaxDate
					// keeps the date from lying in the future.
					var p = App.Instance.DataMan.Protocols.GetProtocolProcessByPJPID(m_curProcess.ID);
					if (p != null)
						pDateTimePickerInfo = new DateTimePickerInfo
						{
							Source = DateTimePickerSource.ProcessRealStart,
							DateTime = p.RealStartDate,
							MaxDate = DateTime.Today,
							DateTimeDescription = "IST-Datum"
						};
					else pDateTimePickerInfo = new DateTimePickerInfo
					{
						Source = DateTimePickerSource.ProcessRealStart,
						DateTime = m_curProcess.RealStartDate,
						MaxDate = DateTime.Today,
						DateTimeDescription = "IST-Datum"
					};

					// An unset actual start opens the calendar on the planned start.
					if (pDateTimePickerInfo.DateTime == DateTime.MinValue) {
						pDateTimePickerInfo.DateTime = m_curProcess.StartDate;
					}
					// The change is applied only when the calendar dialog confirms.
					if (Global.ShowCalendarForm(pDateTimePickerInfo, m_curProcess.Description)) {
						PerformDateTimePickerChanging(pDateTimePickerInfo);

					}
				}
			} else if (e.DataRow.TemplateIndex == 5) {
				if (!App.Instance.DataMan.CurrentProtocolIsEditable) {
					if (m_parent != null) {
						m_parent.I_CheckEditState();
					}
					return;
				}

				ComboBoxTextCell pCbText = e.Cell as ComboBoxTextCell;

				if (pCbText != null && ((ProcessEditDataCells) e.DataRow[0] == ProcessEditDataCells.RealProgress)) {
					// initialize static list-data-values
					var pProgressList = new List<KeyValueItem>(12) {
						new KeyValueItem(-1, @"-")
					};
					// Adds 0, 10, …, 100 after the "-" entry, 12 items in all, matching the
					// capacity.
					for (int i = 0; i < 101;) {
						pProgressList.Add(new KeyValueItem(i, i));

						i += 10;
					}

					// initialize selecteditem
					object pSelItem = new KeyValueItem(-1, @"-");

					var p = App.Instance.DataMan.Protocols.GetProtocolProcessByPJPID(m_curProcess.ID);
					if (p != null) {
						if (p.RealProgress != -1) {
							pSelItem = new KeyValueItem(p.RealProgress, p.RealProgress);
						}
					} else if (m_curProcess.RealProgress != -1) {
						pSelItem = new KeyValueItem(m_curProcess.RealProgress, m_curProcess.RealProgress);
					}

					// The combo keeps the current row and writes back through
					// cboCell_SelectedValueChanged.
					pCbText.SetupDataSource(pProgressList, "Key", "Value", pSelItem, "{0} %");
				}
			} else if (e.DataRow.TemplateIndex == 6 || e.DataRow.TemplateIndex == 7) {
				if ((ProcessEditDataCells) e.DataRow[0] == ProcessEditDataCells.Contractor) {
					// Column 4 holds the contractor ID; rows without an ID open nothing.
					if (!string.IsNullOrEmpty(e.DataRow.StringData[4])) {
						Global.ShowContactInfo(e.DataRow.StringData[4], m_parent, false);
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// Column 0 of the changed row identifies it; only progress rows are saved, with a commit.
		/// </summary>
		private void cboCell_SelectedValueChanged(ComboBoxTextCell sender, ComboBoxTextCell.ValueChangeEventArgs e) {
			ProcessEditDataCells pCurCell = (ProcessEditDataCells) e.DataRow[0];

			if (pCurCell == ProcessEditDataCells.RealProgress) {
				Set_ProcessData(ProcessEditDataCells.RealProgress, e.SelectedItem as KeyValueItem, true);
			}
		}

		/// <summary>
		/// Clearing the search always rebuilds the full list.
		/// </summary>
		private void searchPanel_SearchTextCleared(object sender, EventArgs e) {
			Build_ProcessList();
		}

		/// <summary>
		/// Rebuilds when the text is empty or has at least two characters; a single character such
		/// as "a" keeps the current list.
		/// </summary>
		private void searchPanel_SearchTextChanged(object sender, EventArgs e) {
			if ((string.IsNullOrEmpty(searchPanel.SearchText)) || (searchPanel.SearchText.Length > 1))
				Build_ProcessList();
		}

		#region "Designer"
		private System.ComponentModel.IContainer components;
		private Panel pProcessDetails;
		private AdvancedListEx advListEx_ProcessDetail;
		private Panel toolpProtocolTitle;
		private ExImageButton exibtnBack;
		private ExLabelGDI exlGDIProcessTitle;
		private Panel pProcessList;
		private AdvancedListEx advListEx_ProcessList;
		private RowTemplate SepRow;
		private RowTemplate LabelRow;
		private TextCell textCell9;
		private RowTemplate DescRow;
		private TextCell textCell20;
		private RowTemplate SimpleRow;
		private TextCell textCell10;
		private RowTemplate LabelTextRow;
		private Cell cell1;
		private TextCell textCell15;
		private TextCell textCell16;
		private ImageCell imageCell5;
		private RowTemplate ComboLabelTextRow;
		private Cell Cell2;
		private TextCell textCell11;
		private TextCell textCell12;
		private ImageCell imageCell6;
		private RowTemplate CompanyRow;
		private Cell cell4;
		private TextCell textCell13;
		private TextCell textCell14;
		private TextCell textCell17;
		private ImageCell imageCell7;
		private RowTemplate CompanyRowWContact;
		private Cell cell3;
		private TextCell textCell18;
		private TextCell textCell19;
		private TextCell textCell27;
		private TextCell textCell28;
		private ImageCell imageCell8;
		private RowTemplate Preview;
		private TextCell textCell1;
		private TextCell textCell2;
		private TextCell textCell3;
		private TextCell textCell4;
		private ImageCell ImageCell1;
		private RowTemplate Selected;
		private TextCell TextCell5;
		private TextCell TextCell6;
		private TextCell TextCell7;
		private TextCell textCell8;
		private ImageCell ImageCell2;
		private RowTemplate Preview2;
		private TextCell textCell21;
		private TextCell textCell22;
		private TextCell textCell23;
		private TextCell textCell24;
		private TextCell textCell25;
		private ImageCell ImageCell3;
		private RowTemplate Selected2;
		private TextCell textCell26;
		private TextCell textCell29;
		private TextCell textCell30;
		private TextCell textCell31;
		private TextCell textCell32;
		private ImageCell ImageCell4;
		private Panel pSearch;
		private SearchPanel searchPanel;

		/// <summary>
		/// Disposes the designer container, then the base control.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The order of the Templates.Add and CellTemplates.Add calls fixes the template and cell
		/// indices used in InitProcessLists, Build_ProcessList and Get_EditCellRow, so reordering
		/// them breaks those lookups.
		/// </summary>
		private void InitializeComponent() {
			this.pProcessDetails = new Panel();
			this.advListEx_ProcessDetail = new AdvancedListEx();
			this.SepRow = new RowTemplate();
			this.LabelRow = new RowTemplate();
			this.textCell9 = new TextCell();
			this.DescRow = new RowTemplate();
			this.textCell20 = new TextCell();
			this.SimpleRow = new RowTemplate();
			this.textCell10 = new TextCell();
			this.LabelTextRow = new RowTemplate();
			this.cell1 = new Cell();
			this.textCell15 = new TextCell();
			this.textCell16 = new TextCell();
			this.imageCell5 = new ImageCell();
			this.ComboLabelTextRow = new RowTemplate();
			this.Cell2 = new Cell();
			this.textCell11 = new TextCell();
			this.textCell12 = new TextCell();
			this.imageCell6 = new ImageCell();
			this.CompanyRow = new RowTemplate();
			this.cell4 = new Cell();
			this.textCell13 = new TextCell();
			this.textCell14 = new TextCell();
			this.textCell17 = new TextCell();
			this.imageCell7 = new ImageCell();
			this.CompanyRowWContact = new RowTemplate();
			this.cell3 = new Cell();
			this.textCell18 = new TextCell();
			this.textCell19 = new TextCell();
			this.textCell27 = new TextCell();
			this.textCell28 = new TextCell();
			this.imageCell8 = new ImageCell();
			this.toolpProtocolTitle = new Panel();
			this.exibtnBack = new ExImageButton();
			this.exlGDIProcessTitle = new ExLabelGDI();
			this.pProcessList = new Panel();
			this.advListEx_ProcessList = new AdvancedListEx();
			this.Preview = new RowTemplate();
			this.textCell1 = new TextCell();
			this.textCell2 = new TextCell();
			this.textCell3 = new TextCell();
			this.textCell4 = new TextCell();
			this.ImageCell1 = new ImageCell();
			this.Selected = new RowTemplate();
			this.TextCell5 = new TextCell();
			this.TextCell6 = new TextCell();
			this.TextCell7 = new TextCell();
			this.textCell8 = new TextCell();
			this.ImageCell2 = new ImageCell();
			this.Preview2 = new RowTemplate();
			this.textCell21 = new TextCell();
			this.textCell22 = new TextCell();
			this.textCell23 = new TextCell();
			this.textCell24 = new TextCell();
			this.textCell25 = new TextCell();
			this.ImageCell3 = new ImageCell();
			this.Selected2 = new RowTemplate();
			this.textCell26 = new TextCell();
			this.textCell29 = new TextCell();
			this.textCell30 = new TextCell();
			this.textCell31 = new TextCell();
			this.textCell32 = new TextCell();
			this.ImageCell4 = new ImageCell();
			this.pSearch = new Panel();
			this.searchPanel = new SearchPanel();
			this.pProcessDetails.SuspendLayout();
			this.toolpProtocolTitle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.exibtnBack)).BeginInit();
			this.pProcessList.SuspendLayout();
			this.pSearch.SuspendLayout();
			this.SuspendLayout();
			// 
			// pProcessDetails
			// 
			this.pProcessDetails.Controls.Add(this.advListEx_ProcessDetail);
			this.pProcessDetails.Controls.Add(this.toolpProtocolTitle);
			this.pProcessDetails.Dock = DockStyle.Fill;
			this.pProcessDetails.Location = new Point(0, 0);
			this.pProcessDetails.Name = "pProcessDetails";
			this.pProcessDetails.Size = new Size(240, 237);
			// 
			// advListEx_ProcessDetail
			// 
			this.advListEx_ProcessDetail.BackColor = Color.DarkGray;
			this.advListEx_ProcessDetail.DataRows.Clear();
			this.advListEx_ProcessDetail.Dock = DockStyle.Fill;
			this.advListEx_ProcessDetail.DoubleBuffered = false;
			this.advListEx_ProcessDetail.GridLines = false;
			this.advListEx_ProcessDetail.KeyNavigation = true;
			this.advListEx_ProcessDetail.Location = new Point(0, 30);
			this.advListEx_ProcessDetail.Name = "advListEx_ProcessDetail";
			this.advListEx_ProcessDetail.ScrollbarWidth = 5;
			this.advListEx_ProcessDetail.SelectedTemplateIndex = 2;
			this.advListEx_ProcessDetail.ShowScrollbar = false;
			this.advListEx_ProcessDetail.Size = new Size(240, 207);
			this.advListEx_ProcessDetail.TabIndex = 65;
			this.advListEx_ProcessDetail.TemplateIndex = 3;
			this.advListEx_ProcessDetail.Templates.Add(this.SepRow);
			this.advListEx_ProcessDetail.Templates.Add(this.LabelRow);
			this.advListEx_ProcessDetail.Templates.Add(this.DescRow);
			this.advListEx_ProcessDetail.Templates.Add(this.SimpleRow);
			this.advListEx_ProcessDetail.Templates.Add(this.LabelTextRow);
			this.advListEx_ProcessDetail.Templates.Add(this.ComboLabelTextRow);
			this.advListEx_ProcessDetail.Templates.Add(this.CompanyRow);
			this.advListEx_ProcessDetail.Templates.Add(this.CompanyRowWContact);
			this.advListEx_ProcessDetail.ToolTipAllCell = true;
			this.advListEx_ProcessDetail.ToolTipType = (ToolTipType)1;
			this.advListEx_ProcessDetail.TouchScrolling = true;
			this.advListEx_ProcessDetail.CellClick += new CellEventHandler(this.advListEx_ProcessDetail_CellClick);
			// 
			// SepRow
			// 
			this.SepRow.BackColor = Color.Transparent;
			this.SepRow.Height = 10;
			this.SepRow.Name = "SepRow";
			// 
			// LabelRow
			// 
			this.LabelRow.BackColor = Color.Transparent;
			this.LabelRow.CellTemplates.Add(this.textCell9);
			this.LabelRow.Height = 24;
			this.LabelRow.Name = "LabelRow";
			// 
			// textCell9
			// 
			this.textCell9.CellSource.ColumnIndex = 0;
			this.textCell9.DesignName = "textCell9";
			this.textCell9.ForeColor = Color.WhiteSmoke;
			this.textCell9.Location = new Point(8, 8);
			this.textCell9.Name = "Label";
			this.textCell9.Size = new Size(-1, 16);
			this.textCell9.TextFont = new Font("Tahoma", 8.25F, FontStyle.Bold);
			// 
			// DescRow
			// 
			this.DescRow.BackColor = Color.Transparent;
			this.DescRow.CellTemplates.Add(this.textCell20);
			this.DescRow.Height = 20;
			this.DescRow.Name = "DescRow";
			// 
			// textCell20
			// 
			this.textCell20.Alignment = (Alignment)2;
			this.textCell20.AutoHeight = true;
			this.textCell20.CellSource.ColumnIndex = 0;
			this.textCell20.DesignName = "textCell20";
			this.textCell20.Location = new Point(4, 0);
			this.textCell20.Name = "Description";
			this.textCell20.Size = new Size(231, 20);
			this.textCell20.TextFont = new Font("Tahoma", 9.75F, FontStyle.Bold);
			// 
			// SimpleRow
			// 
			this.SimpleRow.BackColor = Color.Transparent;
			this.SimpleRow.CellTemplates.Add(this.textCell10);
			this.SimpleRow.Height = 20;
			this.SimpleRow.Name = "SimpleRow";
			// 
			// textCell10
			// 
			this.textCell10.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textCell10.AutoHeight = true;
			this.textCell10.CellSource.ColumnIndex = 0;
			this.textCell10.DesignName = "textCell10";
			this.textCell10.Location = new Point(4, 4);
			this.textCell10.Name = "Label";
			this.textCell10.Size = new Size(231, 14);
			// 
			// LabelTextRow
			// 
			this.LabelTextRow.BackColor = Color.Transparent;
			this.LabelTextRow.CellTemplates.Add(this.cell1);
			this.LabelTextRow.CellTemplates.Add(this.textCell15);
			this.LabelTextRow.CellTemplates.Add(this.textCell16);
			this.LabelTextRow.CellTemplates.Add(this.imageCell5);
			this.LabelTextRow.Height = 28;
			this.LabelTextRow.Name = "LabelTextRow";
			// 
			// cell1
			// 
			this.cell1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cell1.BackColor = SystemColors.ControlLightLight;
			this.cell1.Border = (BorderType)1;
			this.cell1.DesignName = "cell1";
			this.cell1.Location = new Point(4, 0);
			this.cell1.Name = "BorderFakeCell";
			this.cell1.Size = new Size(231, 28);
			// 
			// textCell15
			// 
			this.textCell15.Alignment = (Alignment)1;
			this.textCell15.CellSource.ColumnIndex = 1;
			this.textCell15.DesignName = "textCell15";
			this.textCell15.ForeColor = Color.Gray;
			this.textCell15.Location = new Point(5, 1);
			this.textCell15.Name = "Label";
			this.textCell15.Size = new Size(55, 26);
			this.textCell15.TextFont = new Font("Tahoma", 7F, FontStyle.Regular);
			// 
			// textCell16
			// 
			this.textCell16.Alignment = (Alignment)2;
			this.textCell16.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textCell16.CellSource.ColumnIndex = 2;
			this.textCell16.DesignName = "textCell16";
			this.textCell16.Location = new Point(65, 1);
			this.textCell16.Name = "Text";
			this.textCell16.Size = new Size(169, 26);
			this.textCell16.TextFont = new Font("Tahoma", 9F, FontStyle.Bold);
			// 
			// imageCell5
			// 
			this.imageCell5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.imageCell5.AutoTransparent = true;
			this.imageCell5.CellSource.ColumnIndex = 3;
			this.imageCell5.DesignName = "imageCell5";
			this.imageCell5.Location = new Point(227, 9);
			this.imageCell5.Name = "ArrowImg";
			this.imageCell5.Size = new Size(6, 10);
			// 
			// ComboLabelTextRow
			// 
			this.ComboLabelTextRow.BackColor = Color.Transparent;
			this.ComboLabelTextRow.CellTemplates.Add(this.Cell2);
			this.ComboLabelTextRow.CellTemplates.Add(this.textCell11);
			this.ComboLabelTextRow.CellTemplates.Add(this.textCell12);
			this.ComboLabelTextRow.CellTemplates.Add(this.imageCell6);
			this.ComboLabelTextRow.Height = 28;
			this.ComboLabelTextRow.Name = "ComboLabelTextRow";
			// 
			// Cell2
			// 
			this.Cell2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.Cell2.BackColor = SystemColors.ControlLightLight;
			this.Cell2.Border = (BorderType)1;
			this.Cell2.DesignName = "Cell2";
			this.Cell2.Location = new Point(4, 0);
			this.Cell2.Name = "BorderFakeCell";
			this.Cell2.Size = new Size(231, 28);
			// 
			// textCell11
			// 
			this.textCell11.Alignment = (Alignment)1;
			this.textCell11.CellSource.ColumnIndex = 1;
			this.textCell11.DesignName = "textCell11";
			this.textCell11.ForeColor = Color.Gray;
			this.textCell11.Location = new Point(5, 1);
			this.textCell11.Name = "Label";
			this.textCell11.Size = new Size(55, 26);
			this.textCell11.TextFont = new Font("Tahoma", 7F, FontStyle.Regular);
			// 
			// textCell12
			// 
			this.textCell12.Alignment = (Alignment)2;
			this.textCell12.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textCell12.CellSource.ColumnIndex = 2;
			this.textCell12.DesignName = "textCell12";
			this.textCell12.Location = new Point(65, 1);
			this.textCell12.Name = "Text";
			this.textCell12.Size = new Size(169, 26);
			this.textCell12.TextFont = new Font("Tahoma", 9F, FontStyle.Bold);
			// 
			// imageCell6
			// 
			this.imageCell6.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.imageCell6.AutoTransparent = true;
			this.imageCell6.CellSource.ColumnIndex = 3;
			this.imageCell6.DesignName = "imageCell6";
			this.imageCell6.Location = new Point(227, 9);
			this.imageCell6.Name = "ArrowImg";
			this.imageCell6.Size = new Size(6, 10);
			// 
			// CompanyRow
			// 
			this.CompanyRow.BackColor = Color.Transparent;
			this.CompanyRow.CellTemplates.Add(this.cell4);
			this.CompanyRow.CellTemplates.Add(this.textCell13);
			this.CompanyRow.CellTemplates.Add(this.textCell14);
			this.CompanyRow.CellTemplates.Add(this.textCell17);
			this.CompanyRow.CellTemplates.Add(this.imageCell7);
			this.CompanyRow.Height = 44;
			this.CompanyRow.Name = "CompanyRow";
			// 
			// cell4
			// 
			this.cell4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cell4.BackColor = SystemColors.ControlLightLight;
			this.cell4.Border = (BorderType)1;
			this.cell4.DesignName = "cell4";
			this.cell4.Location = new Point(4, 0);
			this.cell4.Name = "BorderFakeCell";
			this.cell4.Size = new Size(231, 44);
			// 
			// textCell13
			// 
			this.textCell13.Alignment = (Alignment)2;
			this.textCell13.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textCell13.CellSource.ColumnIndex = 1;
			this.textCell13.DesignName = "textCell13";
			this.textCell13.Location = new Point(8, 1);
			this.textCell13.Name = "Text";
			this.textCell13.Size = new Size(216, 28);
			this.textCell13.TextFont = new Font("Tahoma", 9F, FontStyle.Bold);
			// 
			// textCell14
			// 
			this.textCell14.CellSource.ConstantData = "Einweisung:";
			this.textCell14.DesignName = "textCell14";
			this.textCell14.ForeColor = Color.Gray;
			this.textCell14.Location = new Point(8, 29);
			this.textCell14.Name = "InstructStateLabel";
			this.textCell14.Size = new Size(60, 14);
			this.textCell14.TextFont = new Font("Tahoma", 7F, FontStyle.Regular);
			// 
			// textCell17
			// 
			this.textCell17.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textCell17.CellSource.ColumnIndex = 2;
			this.textCell17.DesignName = "textCell17";
			this.textCell17.Location = new Point(68, 29);
			this.textCell17.Name = "InstructState";
			this.textCell17.Size = new Size(166, 14);
			// 
			// imageCell7
			// 
			this.imageCell7.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.imageCell7.CellSource.ConstantData = "0";
			this.imageCell7.DesignName = "imageCell7";
			this.imageCell7.ImageIndex = 0;
			this.imageCell7.Location = new Point(227, 12);
			this.imageCell7.Name = "ArrowImg";
			this.imageCell7.Size = new Size(6, 10);
			// 
			// CompanyRowWContact
			// 
			this.CompanyRowWContact.BackColor = Color.Transparent;
			this.CompanyRowWContact.CellTemplates.Add(this.cell3);
			this.CompanyRowWContact.CellTemplates.Add(this.textCell18);
			this.CompanyRowWContact.CellTemplates.Add(this.textCell19);
			this.CompanyRowWContact.CellTemplates.Add(this.textCell27);
			this.CompanyRowWContact.CellTemplates.Add(this.textCell28);
			this.CompanyRowWContact.CellTemplates.Add(this.imageCell8);
			this.CompanyRowWContact.Height = 46;
			this.CompanyRowWContact.Name = "CompanyRowWContact";
			// 
			// cell3
			// 
			this.cell3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.cell3.BackColor = SystemColors.ControlLightLight;
			this.cell3.Border = (BorderType)1;
			this.cell3.DesignName = "cell3";
			this.cell3.Location = new Point(4, 0);
			this.cell3.Name = "BorderFakeCell";
			this.cell3.Size = new Size(231, 46);
			// 
			// textCell18
			// 
			this.textCell18.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textCell18.CellSource.ColumnIndex = 1;
			this.textCell18.DesignName = "textCell18";
			this.textCell18.Location = new Point(8, 2);
			this.textCell18.Name = "Text";
			this.textCell18.Size = new Size(216, 15);
			this.textCell18.TextFont = new Font("Tahoma", 9F, FontStyle.Bold);
			// 
			// textCell19
			// 
			this.textCell19.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textCell19.CellSource.ColumnIndex = 3;
			this.textCell19.DesignName = "textCell19";
			this.textCell19.ForeColor = Color.FromArgb(102, 102, 102);
			this.textCell19.Location = new Point(8, 17);
			this.textCell19.Name = "SecText";
			this.textCell19.Size = new Size(216, 13);
			// 
			// textCell27
			// 
			this.textCell27.CellSource.ConstantData = "Einweisung:";
			this.textCell27.DesignName = "textCell27";
			this.textCell27.ForeColor = Color.Gray;
			this.textCell27.Location = new Point(8, 30);
			this.textCell27.Name = "InstructStateLabel";
			this.textCell27.Size = new Size(60, 14);
			this.textCell27.TextFont = new Font("Tahoma", 7F, FontStyle.Regular);
			// 
			// textCell28
			// 
			this.textCell28.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textCell28.CellSource.ColumnIndex = 2;
			this.textCell28.DesignName = "textCell28";
			this.textCell28.Location = new Point(68, 30);
			this.textCell28.Name = "InstructState";
			this.textCell28.Size = new Size(166, 14);
			// 
			// imageCell8
			// 
			this.imageCell8.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.imageCell8.CellSource.ConstantData = "0";
			this.imageCell8.DesignName = "imageCell8";
			this.imageCell8.ImageIndex = 0;
			this.imageCell8.Location = new Point(227, 12);
			this.imageCell8.Name = "ArrowImg";
			this.imageCell8.Size = new Size(6, 10);
			// 
			// toolpProtocolTitle
			// 
			this.toolpProtocolTitle.BackColor = Color.FromArgb(51, 51, 51);
			this.toolpProtocolTitle.Controls.Add(this.exibtnBack);
			this.toolpProtocolTitle.Controls.Add(this.exlGDIProcessTitle);
			this.toolpProtocolTitle.Dock = DockStyle.Top;
			this.toolpProtocolTitle.Location = new Point(0, 0);
			this.toolpProtocolTitle.Name = "toolpProtocolTitle";
			this.toolpProtocolTitle.Size = new Size(240, 30);
			// 
			// exibtnBack
			// 
			this.exibtnBack.Font = new Font("Tahoma", 8F, FontStyle.Bold);
			this.exibtnBack.ForeColor = Color.White;
			this.exibtnBack.HandleImageDispose = false;
			this.exibtnBack.Location = new Point(4, 1);
			this.exibtnBack.Name = "exibtnBack";
			this.exibtnBack.Size = new Size(65, 26);
			this.exibtnBack.TabIndex = 2;
			this.exibtnBack.Click += new EventHandler(this.exibtnBack_Click);
			// 
			// exlGDIProcessTitle
			// 
			this.exlGDIProcessTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.exlGDIProcessTitle.BackColor = Color.FromArgb(51, 51, 51);
			this.exlGDIProcessTitle.BorderColor = Color.Black;
			this.exlGDIProcessTitle.DrawStyle = (ExLabelGDI.LabelDrawStyle)1;
			this.exlGDIProcessTitle.Font = new Font("Tahoma", 10F, FontStyle.Bold);
			this.exlGDIProcessTitle.ForeColor = Color.White;
			this.exlGDIProcessTitle.Location = new Point(72, 1);
			this.exlGDIProcessTitle.Name = "exlGDIProcessTitle";
			this.exlGDIProcessTitle.Size = new Size(168, 26);
			this.exlGDIProcessTitle.TabIndex = 43;
			this.exlGDIProcessTitle.TextAlignment = ContentAlignment.TopCenter;
			// 
			// pProcessList
			// 
			this.pProcessList.Controls.Add(this.advListEx_ProcessList);
			this.pProcessList.Controls.Add(this.pSearch);
			this.pProcessList.Dock = DockStyle.Fill;
			this.pProcessList.Location = new Point(0, 0);
			this.pProcessList.Name = "pProcessList";
			this.pProcessList.Size = new Size(240, 237);
			// 
			// advListEx_ProcessList
			// 
			this.advListEx_ProcessList.DataRows.Clear();
			this.advListEx_ProcessList.Dock = DockStyle.Fill;
			this.advListEx_ProcessList.DoubleBuffered = false;
			this.advListEx_ProcessList.FocusOnClick = true;
			this.advListEx_ProcessList.Location = new Point(0, 0);
			this.advListEx_ProcessList.Name = "advListEx_ProcessList";
			this.advListEx_ProcessList.ScrollbarWidth = 5;
			this.advListEx_ProcessList.ShowScrollbar = false;
			this.advListEx_ProcessList.Size = new Size(240, 237);
			this.advListEx_ProcessList.TabIndex = 0;
			this.advListEx_ProcessList.Templates.Add(this.Preview);
			this.advListEx_ProcessList.Templates.Add(this.Selected);
			this.advListEx_ProcessList.Templates.Add(this.Preview2);
			this.advListEx_ProcessList.Templates.Add(this.Selected2);
			this.advListEx_ProcessList.ToolTipType = (ToolTipType)1;
			this.advListEx_ProcessList.TouchScrolling = true;
			this.advListEx_ProcessList.RowSelect += new RowEventHandler(this.advListEx_ProcessList_RowSelect);
			this.advListEx_ProcessList.CellClick += new CellEventHandler(this.advListEx_ProcessList_CellClick);
			// 
			// Preview
			// 
			this.Preview.CellTemplates.Add(this.textCell1);
			this.Preview.CellTemplates.Add(this.textCell2);
			this.Preview.CellTemplates.Add(this.textCell3);
			this.Preview.CellTemplates.Add(this.textCell4);
			this.Preview.CellTemplates.Add(this.ImageCell1);
			this.Preview.Height = 34;
			this.Preview.Name = "Preview";
			// 
			// textCell1
			// 
			this.textCell1.Alignment = (Alignment)0;
			this.textCell1.CellSource.ColumnIndex = 1;
			this.textCell1.DesignName = "textCell1";
			this.textCell1.Location = new Point(0, 0);
			this.textCell1.Name = "StartState";
			this.textCell1.Size = new Size(14, 17);
			this.textCell1.TextFont = new Font("Tahoma", 9F, FontStyle.Bold);
			// 
			// textCell2
			// 
			this.textCell2.Alignment = (Alignment)0;
			this.textCell2.CellSource.ColumnIndex = 2;
			this.textCell2.DesignName = "textCell2";
			this.textCell2.Location = new Point(0, 17);
			this.textCell2.Name = "EndState";
			this.textCell2.Size = new Size(14, 17);
			this.textCell2.TextFont = new Font("Tahoma", 9F, FontStyle.Bold);
			// 
			// textCell3
			// 
			this.textCell3.Alignment = (Alignment)2;
			this.textCell3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textCell3.CellSource.ColumnIndex = 3;
			this.textCell3.DesignName = "textCell3";
			this.textCell3.Location = new Point(18, 1);
			this.textCell3.Name = "Description";
			this.textCell3.Size = new Size(209, 16);
			this.textCell3.TextFont = new Font("Tahoma", 9F, FontStyle.Bold);
			// 
			// textCell4
			// 
			this.textCell4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textCell4.AutoHeight = true;
			this.textCell4.CellSource.ColumnIndex = 7;
			this.textCell4.DesignName = "textCell4";
			this.textCell4.ForeColor = Color.FromArgb(80, 80, 80);
			this.textCell4.Location = new Point(18, 18);
			this.textCell4.Name = "ProcessPath";
			this.textCell4.Size = new Size(209, 16);
			this.textCell4.TextFont = new Font("Tahoma", 7F, FontStyle.Regular);
			// 
			// ImageCell1
			// 
			this.ImageCell1.Alignment = (Alignment)2;
			this.ImageCell1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.ImageCell1.CellSource.ConstantData = "0";
			this.ImageCell1.DesignName = "ImageCell1";
			this.ImageCell1.ImageIndex = 0;
			this.ImageCell1.Location = new Point(228, 0);
			this.ImageCell1.Name = "ArrowImg";
			this.ImageCell1.Size = new Size(6, 17);
			// 
			// Selected
			// 
			this.Selected.BackColor = Color.Lavender;
			this.Selected.CellTemplates.Add(this.TextCell5);
			this.Selected.CellTemplates.Add(this.TextCell6);
			this.Selected.CellTemplates.Add(this.TextCell7);
			this.Selected.CellTemplates.Add(this.textCell8);
			this.Selected.CellTemplates.Add(this.ImageCell2);
			this.Selected.Height = 34;
			this.Selected.Name = "Selected";
			// 
			// TextCell5
			// 
			this.TextCell5.Alignment = (Alignment)0;
			this.TextCell5.CellSource.ColumnIndex = 1;
			this.TextCell5.DesignName = "TextCell5";
			this.TextCell5.Location = new Point(0, 0);
			this.TextCell5.Name = "StartState";
			this.TextCell5.Size = new Size(14, 17);
			this.TextCell5.TextFont = new Font("Tahoma", 9F, FontStyle.Bold);
			// 
			// TextCell6
			// 
			this.TextCell6.Alignment = (Alignment)0;
			this.TextCell6.CellSource.ColumnIndex = 2;
			this.TextCell6.DesignName = "TextCell6";
			this.TextCell6.Location = new Point(0, 17);
			this.TextCell6.Name = "EndState";
			this.TextCell6.Size = new Size(14, 17);
			this.TextCell6.TextFont = new Font("Tahoma", 9F, FontStyle.Bold);
			// 
			// TextCell7
			// 
			this.TextCell7.Alignment = (Alignment)2;
			this.TextCell7.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.TextCell7.CellSource.ColumnIndex = 3;
			this.TextCell7.DesignName = "TextCell7";
			this.TextCell7.Location = new Point(18, 1);
			this.TextCell7.Name = "Description";
			this.TextCell7.Size = new Size(209, 16);
			this.TextCell7.TextFont = new Font("Tahoma", 9F, FontStyle.Bold);
			// 
			// textCell8
			// 
			this.textCell8.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textCell8.AutoHeight = true;
			this.textCell8.CellSource.ColumnIndex = 7;
			this.textCell8.DesignName = "textCell8";
			this.textCell8.ForeColor = Color.FromArgb(80, 80, 80);
			this.textCell8.Location = new Point(18, 18);
			this.textCell8.Name = "ProcessPath";
			this.textCell8.Size = new Size(209, 16);
			this.textCell8.TextFont = new Font("Tahoma", 7F, FontStyle.Regular);
			// 
			// ImageCell2
			// 
			this.ImageCell2.Alignment = (Alignment)2;
			this.ImageCell2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.ImageCell2.AutoTransparent = true;
			this.ImageCell2.CellSource.ConstantData = "1";
			this.ImageCell2.DesignName = "ImageCell2";
			this.ImageCell2.ImageIndex = 1;
			this.ImageCell2.Location = new Point(228, 0);
			this.ImageCell2.Name = "ArrowImg";
			this.ImageCell2.Size = new Size(6, 17);
			// 
			// Preview2
			// 
			this.Preview2.CellTemplates.Add(this.textCell21);
			this.Preview2.CellTemplates.Add(this.textCell22);
			this.Preview2.CellTemplates.Add(this.textCell23);
			this.Preview2.CellTemplates.Add(this.textCell24);
			this.Preview2.CellTemplates.Add(this.textCell25);
			this.Preview2.CellTemplates.Add(this.ImageCell3);
			this.Preview2.Height = 42;
			this.Preview2.Name = "Preview2";
			// 
			// textCell21
			// 
			this.textCell21.Alignment = (Alignment)0;
			this.textCell21.CellSource.ColumnIndex = 1;
			this.textCell21.DesignName = "textCell21";
			this.textCell21.Location = new Point(0, 0);
			this.textCell21.Name = "StartState";
			this.textCell21.Size = new Size(14, 21);
			this.textCell21.TextFont = new Font("Tahoma", 9F, FontStyle.Bold);
			// 
			// textCell22
			// 
			this.textCell22.Alignment = (Alignment)0;
			this.textCell22.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.textCell22.CellSource.ColumnIndex = 2;
			this.textCell22.DesignName = "textCell22";
			this.textCell22.Location = new Point(0, 21);
			this.textCell22.Name = "EndState";
			this.textCell22.Size = new Size(14, 21);
			this.textCell22.TextFont = new Font("Tahoma", 9F, FontStyle.Bold);
			// 
			// textCell23
			// 
			this.textCell23.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textCell23.CellSource.ColumnIndex = 3;
			this.textCell23.DesignName = "textCell23";
			this.textCell23.Location = new Point(18, 1);
			this.textCell23.Name = "Description";
			this.textCell23.Size = new Size(209, 16);
			this.textCell23.TextFont = new Font("Tahoma", 9F, FontStyle.Bold);
			// 
			// textCell24
			// 
			this.textCell24.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textCell24.CellSource.ColumnIndex = 4;
			this.textCell24.DesignName = "textCell24";
			this.textCell24.ForeColor = Color.FromArgb(80, 80, 80);
			this.textCell24.Location = new Point(18, 17);
			this.textCell24.Name = "Company";
			this.textCell24.Size = new Size(209, 14);
			// 
			// textCell25
			// 
			this.textCell25.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textCell25.AutoHeight = true;
			this.textCell25.CellSource.ColumnIndex = 7;
			this.textCell25.DesignName = "textCell25";
			this.textCell25.ForeColor = Color.FromArgb(80, 80, 80);
			this.textCell25.Location = new Point(18, 31);
			this.textCell25.Name = "ProcessPath";
			this.textCell25.Size = new Size(209, 11);
			this.textCell25.TextFont = new Font("Tahoma", 7F, FontStyle.Regular);
			// 
			// ImageCell3
			// 
			this.ImageCell3.Alignment = (Alignment)2;
			this.ImageCell3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.ImageCell3.CellSource.ConstantData = "0";
			this.ImageCell3.DesignName = "ImageCell3";
			this.ImageCell3.ImageIndex = 0;
			this.ImageCell3.Location = new Point(228, 0);
			this.ImageCell3.Name = "ArrowImg";
			this.ImageCell3.Size = new Size(6, 21);
			// 
			// Selected2
			// 
			this.Selected2.BackColor = Color.Lavender;
			this.Selected2.CellTemplates.Add(this.textCell26);
			this.Selected2.CellTemplates.Add(this.textCell29);
			this.Selected2.CellTemplates.Add(this.textCell30);
			this.Selected2.CellTemplates.Add(this.textCell31);
			this.Selected2.CellTemplates.Add(this.textCell32);
			this.Selected2.CellTemplates.Add(this.ImageCell4);
			this.Selected2.Height = 42;
			this.Selected2.Name = "Selected2";
			// 
			// textCell26
			// 
			this.textCell26.Alignment = (Alignment)0;
			this.textCell26.CellSource.ColumnIndex = 1;
			this.textCell26.DesignName = "textCell26";
			this.textCell26.Location = new Point(0, 0);
			this.textCell26.Name = "StartState";
			this.textCell26.Size = new Size(14, 21);
			this.textCell26.TextFont = new Font("Tahoma", 9F, FontStyle.Bold);
			// 
			// textCell29
			// 
			this.textCell29.Alignment = (Alignment)0;
			this.textCell29.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.textCell29.CellSource.ColumnIndex = 2;
			this.textCell29.DesignName = "textCell29";
			this.textCell29.Location = new Point(0, 21);
			this.textCell29.Name = "EndState";
			this.textCell29.Size = new Size(14, 21);
			this.textCell29.TextFont = new Font("Tahoma", 9F, FontStyle.Bold);
			// 
			// textCell30
			// 
			this.textCell30.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textCell30.CellSource.ColumnIndex = 3;
			this.textCell30.DesignName = "textCell30";
			this.textCell30.Location = new Point(18, 1);
			this.textCell30.Name = "Description";
			this.textCell30.Size = new Size(209, 16);
			this.textCell30.TextFont = new Font("Tahoma", 9F, FontStyle.Bold);
			// 
			// textCell31
			// 
			this.textCell31.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textCell31.CellSource.ColumnIndex = 4;
			this.textCell31.DesignName = "textCell31";
			this.textCell31.Location = new Point(18, 17);
			this.textCell31.Name = "Company";
			this.textCell31.Size = new Size(209, 14);
			// 
			// textCell32
			// 
			this.textCell32.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.textCell32.AutoHeight = true;
			this.textCell32.CellSource.ColumnIndex = 7;
			this.textCell32.DesignName = "textCell32";
			this.textCell32.ForeColor = Color.FromArgb(80, 80, 80);
			this.textCell32.Location = new Point(18, 31);
			this.textCell32.Name = "ProcessPath";
			this.textCell32.Size = new Size(209, 11);
			this.textCell32.TextFont = new Font("Tahoma", 7F, FontStyle.Regular);
			// 
			// ImageCell4
			// 
			this.ImageCell4.Alignment = (Alignment)2;
			this.ImageCell4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			this.ImageCell4.AutoTransparent = true;
			this.ImageCell4.CellSource.ConstantData = "1";
			this.ImageCell4.DesignName = "ImageCell4";
			this.ImageCell4.ImageIndex = 1;
			this.ImageCell4.Location = new Point(228, 0);
			this.ImageCell4.Name = "ArrowImg";
			this.ImageCell4.Size = new Size(6, 21);
			// 
			// pSearch
			// 
			this.pSearch.BackColor = Color.FromArgb(51, 51, 51);
			this.pSearch.Controls.Add(this.searchPanel);
			this.pSearch.Dock = DockStyle.Top;
			this.pSearch.Location = new Point(0, 0);
			this.pSearch.Name = "pSearch";
			this.pSearch.Size = new Size(240, 22);
			// 
			// searchPanel
			// 
			this.searchPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.searchPanel.EmptyText = "Vorgang suchen...";
			this.searchPanel.Location = new Point(2, 2);
			this.searchPanel.Name = "searchPanel";
			this.searchPanel.Size = new Size(236, 18);
			this.searchPanel.TabIndex = 10;
			this.searchPanel.SearchTextChanged += new EventHandler(this.searchPanel_SearchTextChanged);
			this.searchPanel.SearchTextCleared += new EventHandler(this.searchPanel_SearchTextCleared);
			// 
			// Page_Process
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = SystemColors.Window;
			this.Controls.Add(this.pProcessList);
			this.Controls.Add(this.pProcessDetails);
			this.Name = "Page_Process";
			this.Size = new Size(240, 237);
			this.pProcessDetails.ResumeLayout(false);
			this.toolpProtocolTitle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.exibtnBack)).EndInit();
			this.pProcessList.ResumeLayout(false);
			this.pSearch.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
