/*
 * Shows the reports of the current protocol on one control that stacks a searchable report list
 * over a report detail editor, and SetCurrentReportState brings one or the other to the front.
 * Load_Reports has App.Instance.DataMan load the reports and rebuilds the list through
 * Build_ReportList when the load ID changes; picking a row runs ChangeCurReport, which fills the
 * detail list through Get_ReportData and Get_EditCellRow. Taps on detail cells open text, combo,
 * place, system, contact or calendar editors, and accepted edits go to Set_ReportData, which
 * changes m_curReport, swaps the matching detail row, refreshes the list row where needed and
 * updates the project schedule. m_curReport is the shared state: null means the list is in front,
 * and Set_ReportData and the detail-cell handler then return early. As IDynamicCell the control
 * colours due dates, and the detail list's button row builds a report e-mail with the report's
 * media files attached.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using sydaNia.MobileLib;
using sydaNia.MobileLib.Controls;
using sydaNia.MobileLib.RescoEx;
using sydaNia.MobileLib.Win32;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.Contacts;

using ImageCell = Resco.Controls.AdvancedList.ImageCell;
using TextCell = Resco.Controls.AdvancedList.TextCell;

namespace sydaNia.Mobile
{
	public partial class Page_Report : UserControl, IDynamicCell
	{
		#region [====== Members ======]

		// MAPI property tag of the message service (account) name
		private const int MessagePropertyServiceName = 0x3D09001F;

		/// <summary>
		/// Host page that supplies the form, caption, saving, edit-state checks and other pages. It
		/// is set only by the constructor that takes a parent, so with the parameterless
		/// constructor it stays null and every method that tests it does nothing.
		/// </summary>
		private readonly IPageControl m_parent;
		/// <summary>
		/// Created on the first call to UpdateReportListFilterState and reused afterwards, so the
		/// empty-list text is changed in place instead of a second handler being attached to the
		/// list.
		/// </summary>
		private EmptyListHandler curEmptyListHandler;
		
		/// <summary>
		/// Report shown in the detail panel. Get_ReportData sets it and
		/// SetCurrentReportState(false) clears it, so null means the list panel is in front and no
		/// edit can be applied.
		/// </summary>
		private ProtocolReportItem m_curReport;
		/// <summary>
		/// Load ID of the report collection the list was last built from. Load_Reports compares it
		/// with the data manager's current load ID and rebuilds only when they differ; ResetIfError
		/// clears it so the next load rebuilds whenever the current ID is not null.
		/// </summary>
		private string m_curLoadID;
		/// <summary>
		/// Decides where the back button leads, and CurrrentRequestPage keeps the button's label in
		/// step with it.
		/// </summary>
		private RequestPage m_curRequestPage = RequestPage.Report;
		/// <summary>
		/// Set when the list is rebuilt for a new load ID, so the next BeginNewReport asks for a
		/// place before the catalog; after a catalog choice is accepted it falls back to
		/// App.Instance.AlwaysPlaceSelect.
		/// </summary>
		private bool m_forcePlaceForm;

		/// <summary>
		/// Report type icons in the order InitReportImageList loads them, which is the order of the
		/// indices returned by Get_ReportItemTypeImageIdx (0 OK entry up to 6 briefing OK). A
		/// thumbnail that comes back null is skipped, so the icons after it move down one index.
		/// </summary>
		private ImageList imgListReports; 
		/// <summary>
		/// Caption text handed to the parent: "Report" while the detail panel is in front,
		/// "Reports" while the list is.
		/// </summary>
		private string m_curStateDesc;
		#endregion

		#region [====== Event handling ======]

		/// <summary>
		/// Builds the designer controls only; the parent-aware constructor chains to this one so
		/// the controls exist before it configures them.
		/// </summary>
		public Page_Report()
		{
			InitializeComponent();
		}
	
		/// <summary>
		/// Runs this() first, then stores the parent and prepares buttons, list templates and
		/// search input. Any exception is reported through Global.HandleError instead of escaping
		/// the constructor, and the wait cursor is hidden in every case.
		/// </summary>
		public Page_Report(IPageControl aParent):this()
		{
			m_parent = aParent;

			try
			{
				// The header shows catalog and process paths that Get_ReportData builds with "|"
				// as separator, so this character lets the label split the text into its parts.
				this.exlGDIHeaderReport.PartSeparator = '|';
				InitImageButtons();
				InitReportLists();
				// Needs m_parent; with a null parent the call throws and the catch below reports
				// the error, leaving the page without search input binding.
				this.searchPanel.RegisterSearchBoxInputControl(m_parent.I_GetForm());
			}
			catch (Exception ex)
			{
				Global.HandleError(this, ex, "Page_Report_Init", "Fehler beim Laden der Report-Page!");
			}
			finally
			{
				WaitCursor.Show(false);
			}
		}

		private void cboReportPriority_SelectedIndexChanged(object sender, EventArgs e)
		{

		}
		#endregion

		#region [====== User Methods ======]

		#region [--- Init Report ---]

		/// <summary>
		/// Loads pressed and released images for the toolbar buttons, each set inside
		/// BeginUpdate/EndUpdate so a button repaints once. The two state buttons also get disabled
		/// images because UpdateReportToolbarButtons switches them off for reports new to this
		/// protocol; the not-OK button gets its images later from SetReportCheckBitmap because they
		/// depend on the report type.
		/// </summary>
		private void InitImageButtons()
		{
			try
			{
				this.exibtnAddReport.BeginUpdate();
				this.exibtnAddReport.ImageButtonUp = ImageFactory.GetImage("tb_plus.png", true);
				this.exibtnAddReport.ImageButtonDown = ImageFactory.GetImage("tb_plus_pressed.png", true);
				this.exibtnAddReport.EndUpdate();

				this.exibtnBack.BeginUpdate();
				this.exibtnBack.ImageButtonUp = ImageFactory.GetImage("tb_navback.png", true);
				this.exibtnBack.ImageButtonDown = ImageFactory.GetImage("tb_navback_pressed.png", true);
				this.exibtnBack.EndUpdate();

				this.exibtnReport_AddDetail.BeginUpdate();
				this.exibtnReport_AddDetail.ImageButtonUp = ImageFactory.GetImage("tb_plus2.png", true);
				this.exibtnReport_AddDetail.ImageButtonDown = ImageFactory.GetImage("tb_plus2_pressed.png", true);
				this.exibtnReport_AddDetail.EndUpdate();

				this.exibtnReport_Duplicate.BeginUpdate();
				this.exibtnReport_Duplicate.ImageButtonUp = ImageFactory.GetImage("tb_plusplus.png", true);
				this.exibtnReport_Duplicate.ImageButtonDown = ImageFactory.GetImage("tb_plusplus_pressed.png", true);
				this.exibtnReport_Duplicate.EndUpdate();

				this.exibtnReportIsOK.BeginUpdate();
				this.exibtnReportIsOK.ImageButtonUp = ImageFactory.GetImage("tb_OK.png", true);
				this.exibtnReportIsOK.ImageButtonDown = ImageFactory.GetImage("tb_OK_pressed.png", true);
				this.exibtnReportIsOK.DisabledImage = ImageFactory.GetImage("tb_OK_disabled.png", true);
				this.exibtnReportIsOK.EndUpdate();

				this.exibtnReportIsPendingOK.BeginUpdate();
				this.exibtnReportIsPendingOK.ImageButtonUp = ImageFactory.GetImage("tb_OKpending.png", true);
				this.exibtnReportIsPendingOK.ImageButtonDown = ImageFactory.GetImage("tb_OKpending_pressed.png", true);
				this.exibtnReportIsPendingOK.DisabledImage = ImageFactory.GetImage("tb_OKpending_disabled.png", true);
				this.exibtnReportIsPendingOK.EndUpdate();
			}
			catch (Exception ex)
			{
				Global.HandleError(this, ex, "InitImageButtons()", "Fehler beim Initialisieren von Control-Elementen!");
			}
		}

		/// <summary>
		/// Finishes the list templates in code. The template and cell indices follow the designer's
		/// order, for example detail template 2 (LabelTextRow) holds frame 0, label 1, picture 2,
		/// text 3, arrow 4. The wrapped cells installed here replace the designer cells, and later
		/// code casts to these wrappers, so this must run before any detail row is built.
		/// </summary>
		private void InitReportLists()
		{	
			// create cached icon
			InitReportImageList();
			((ImageCell)advListEx_ReportList.Templates[0][0]).ImageList = imgListReports;
			((ImageCell)advListEx_ReportList.Templates[1][0]).ImageList = imgListReports;
			((ImageCell)advListEx_ReportList.Templates[2][0]).ImageList = imgListReports;
			((ImageCell)advListEx_ReportList.Templates[3][0]).ImageList = imgListReports;
			((ImageCell)advListEx_ReportDetail.Templates[1][0]).ImageList = imgListReports;

			// create arrow icon
			ImageList arrowImgList = Global.GetArrowImageList();
			((ImageCell)advListEx_ReportList.Templates[0][4]).ImageList = arrowImgList; //Preview
			((ImageCell)advListEx_ReportList.Templates[1][4]).ImageList = arrowImgList; //Selected
			((ImageCell)advListEx_ReportList.Templates[2][5]).ImageList = arrowImgList; //PreviewWInfo
			((ImageCell)advListEx_ReportList.Templates[3][5]).ImageList = arrowImgList; //SelectedWInfo
			((ImageCell)advListEx_ReportDetail.Templates[2][4]).ImageList = arrowImgList; //LabelTextRow
			((ImageCell)advListEx_ReportDetail.Templates[3][5]).ImageList = arrowImgList; //LabelTextMultirow
			((ImageCell)advListEx_ReportDetail.Templates[4][3]).ImageList = arrowImgList; //ComboLabelTextRow

			// add event handler to Priority combobox cell
			ComboBoxTextCell cell = new ComboBoxTextCell((TextCell)advListEx_ReportDetail.Templates[4][2]);
			// Priority picks made in the combo come back through cboCell_SelectedValueChanged,
			// which passes them to Set_ReportData.
			cell.SelectedValueChanged += new ComboBoxTextCell.ValueChangedEventHandler(cboCell_SelectedValueChanged);
			advListEx_ReportDetail.Templates[4][2] = cell;

			// set picture button delegate 
			advListEx_ReportDetail.Templates[2][2] = new AddRemovePicCell((ImageCell)advListEx_ReportDetail.Templates[2][2]); //LabelTextRow
			// The picture cell (index 2) shows add or remove according to row field 4;
			// advListEx_ReportDetail_CellClick uses the same flag to decide between removing and
			// editing.
			advListEx_ReportDetail.Templates[3][2] = new AddRemovePicCell((ImageCell)advListEx_ReportDetail.Templates[3][2]); //LabelTextMultirow

			// set date dynamic coloring
			advListEx_ReportDetail.Templates[2][3] = new DynamicTextCell(this, (TextCell)advListEx_ReportDetail.Templates[2][3]); //Text

			// Sets the empty-list text for the unfiltered state so an empty list shows a message
			// before the first build.
			UpdateReportListFilterState(false);
		}

		/// <summary>
		/// Builds the report type icon list at the size of the image cell in list template 0 (16 by
		/// 16 in the designer), scaling each resource image with Utility.GetThumbnail_Native. The
		/// load order here fixes the index meaning used by Get_ReportItemTypeImageIdx.
		/// </summary>
		private void InitReportImageList()
		{
			Size imgSize = advListEx_ReportList.Templates[0][0].Bounds.Size;
			imgSize = new Size(imgSize.Width, advListEx_ReportList.Templates[0][0].Bounds.Height);

			imgListReports = new ImageList();
			imgListReports.ImageSize = imgSize;

			Stream stream = ImageFactory.GetImageResourceStream("repOK.png");
			Bitmap bmp = Utility.GetThumbnail_Native(stream, imgSize);
			if(bmp != null) imgListReports.Images.Add(bmp);

			stream = ImageFactory.GetImageResourceStream("repFault.png");
			bmp = Utility.GetThumbnail_Native(stream, imgSize);
			if(bmp != null) imgListReports.Images.Add(bmp);

			stream = ImageFactory.GetImageResourceStream("repFault_OKpending.png");
			bmp = Utility.GetThumbnail_Native(stream, imgSize);
			if(bmp != null) imgListReports.Images.Add(bmp);

			stream = ImageFactory.GetImageResourceStream("repFault_OK.png");
			bmp = Utility.GetThumbnail_Native(stream, imgSize);
			if(bmp != null) imgListReports.Images.Add(bmp);

			stream = ImageFactory.GetImageResourceStream("repBriefing.png");
			bmp = Utility.GetThumbnail_Native(stream, imgSize);
			if(bmp != null) imgListReports.Images.Add(bmp);

			stream = ImageFactory.GetImageResourceStream("repBriefing_OKpending.png");
			bmp = Utility.GetThumbnail_Native(stream, imgSize);
			if(bmp != null) imgListReports.Images.Add(bmp);

			stream = ImageFactory.GetImageResourceStream("repBriefing_OK.png");
			bmp = Utility.GetThumbnail_Native(stream, imgSize);
			if(bmp != null) imgListReports.Images.Add(bmp);

			stream.Close();
		}

		#endregion

		/// <summary>
		/// Returns the page to an empty list state after a load failure. Get_ReportData(null)
		/// clears the header, so "Fehler!" is set after it; swapping the two steps would leave the
		/// header empty.
		/// </summary>
		public void ResetIfError()
		{
			m_curLoadID = null;
			App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;

			Get_ReportData(null);
			this.exlGDIHeaderReport.Text = "Fehler!";
		}

		#region [--- Manage Reports ---]

		/// <summary>
		/// Refreshes the page for the current protocol. With forceRebuild the data reload is
		/// skipped and the list is rebuilt under the existing load ID; otherwise the reports are
		/// reloaded and the list is rebuilt only when the load ID has changed. Without a rebuild
		/// only the caption and the media owner are refreshed from the selected row.
		/// </summary>
		public void Load_Reports(bool forceRebuild)
		{
			bool rebuildList = forceRebuild;

			string loadID = m_curLoadID;
			if(!forceRebuild)
			{
				if (!App.Instance.DataMan.LoadProtocolDetailDataByID(false, App.Instance.DataMan.CurrentProtocolID, BusinessItemTypes.ProtocolReport, true))
				{
					ResetIfError();
					MsgBox.ShowWarning(App.Instance.LastError);
					return;
				}

				// The assignment inside the comparison always stores the new load ID in loadID, so
				// a successful rebuild below records it in m_curLoadID.
				if(m_curLoadID != (loadID = App.Instance.DataMan.Protocols.CurProtocolReportLoadID))
				{
					rebuildList = true;
					// A changed load ID means another data set, so the next new report asks for a
					// place again.
					m_forcePlaceForm = true;
				}
			}

			if(rebuildList)
			{
				WaitCursor.Show(true);
				// Sorting newest first makes index 0 the right slot for the rows that
				// BeginNewReport and DuplicateCurrentReport insert later.
				App.Instance.DataMan.Protocols.CurrentProtocolReports.Sort(ProtocolReportItem.DateAndReportIDComparison_DESC);

				try
				{
					App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;
					// Switches to the list panel and clears m_curReport before the rows change, so
					// no detail view points at a report that may no longer be listed.
					SetCurrentReportState(false);
					if(Build_ReportList())
					{
						// Recorded only after a successful build, so a failed build leaves the old
						// ID and the next load tries again.
						m_curLoadID = loadID;
					}
					else
					{
						WaitCursor.Show(false);
						// Prefixes the user message to the previous LastError so the cause
						// reported by the data layer is still shown as a hint.
						App.Instance.LastError = "Die Report-Daten konnten nicht geladen werden!" + 
							"\n\nHinweis: " + App.Instance.LastError;
						DebugLog.Instance.REPORT(App.Instance.LastError);
						MsgBox.ShowWarning(App.Instance.LastError);
						ResetIfError();
					}
				}
				catch (Exception ex)
				{
					ResetIfError();
					Global.HandleError(this, ex, "Load_Reports()",
						"Fehler beim Laden von Daten.\r\n" + App.Instance.LastError);
				}
				finally
				{
					WaitCursor.Show(false);
				}
			}
			else
			{
				UpdateCaption();

				if(advListEx_ReportList.SelectedRow != null)
				{
					// The selected row's ID field names the report whose media are managed while
					// this page is shown.
					App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = advListEx_ReportList.SelectedRow.StringData[(int)ReportListDataCells.ID];
				}
				else
				{
					App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;
				}
			}
		}

		/// <summary>
		/// Refills the report list from the full collection or from a filtered one and returns
		/// false only when an exception was reported. Search texts shorter than two characters
		/// count as no search, matching searchPanel_SearchTextChanged, which rebuilds only for an
		/// empty text or at least two characters. The finally block sets the highlight text on the
		/// searchable cells even after a failure, then ends the update.
		/// </summary>
		private bool Build_ReportList()
		{
			bool isLoaded = false;

			this.advListEx_ReportList.BeginUpdate();
			try
			{
				this.advListEx_ReportList.DataRows.Clear();
				List<ProtocolReportItem> aList;
				if(string.IsNullOrEmpty(this.searchPanel.SearchText) || this.searchPanel.SearchText.Length < 2)
				{
					aList = App.Instance.DataMan.Protocols.CurrentProtocolReports;
					// Switches the empty-list message between "no reports" and "no matches" to
					// match the rows shown.
					UpdateReportListFilterState(false);
				}
				else
				{
					aList = App.Instance.DataMan.Protocols.FilterReportItems(this.searchPanel.SearchText);
					UpdateReportListFilterState(true);
				}

				if(aList != null)
				{
					Resco.Controls.AdvancedList.Row aRow;
					foreach(ProtocolReportItem item in aList)
					{
						// Each item picks its own template pair through Get_ListCellRow, so rows
						// of height 33 and 48 can be mixed.
						aRow = Get_ListCellRow(item);
						this.advListEx_ReportList.DataRows.Add(aRow);
					}
				}

				isLoaded = true;	
			}
			catch(Exception ex)
			{
				Global.HandleError(this, ex, "Build_ReportList()", "Fehler beim Laden der Report-Liste.");
			}
			finally
			{
				// templates: 0 Preview, 1 Selected, 2 PreviewWInfo, 3 SelectedWInfo
				((TextCell)advListEx_ReportList.Templates[0][1]).SelectedText = searchPanel.SearchText;
				((TextCell)advListEx_ReportList.Templates[0][3]).SelectedText = searchPanel.SearchText;
				((TextCell)advListEx_ReportList.Templates[1][1]).SelectedText = searchPanel.SearchText;
				((TextCell)advListEx_ReportList.Templates[1][3]).SelectedText = searchPanel.SearchText;
				((TextCell)advListEx_ReportList.Templates[2][1]).SelectedText = searchPanel.SearchText;
				((TextCell)advListEx_ReportList.Templates[2][2]).SelectedText = searchPanel.SearchText;
				((TextCell)advListEx_ReportList.Templates[2][4]).SelectedText = searchPanel.SearchText;
				((TextCell)advListEx_ReportList.Templates[3][1]).SelectedText = searchPanel.SearchText;
				((TextCell)advListEx_ReportList.Templates[3][2]).SelectedText = searchPanel.SearchText;
				((TextCell)advListEx_ReportList.Templates[3][4]).SelectedText = searchPanel.SearchText;
				// Highlighting covers Description and ReportID in all four templates and Info in
				// the two info templates; CreateDate (cell 2 in the short templates, cell 3 in the
				// info ones) is not highlighted.
				this.advListEx_ReportList.EndUpdate();
			}
			
			return isLoaded;
		}

		/// <summary>
		/// Builds one list row whose field order is ReportListDataCells. Reports without ReportInfo
		/// use Preview/Selected with five fields; with ReportInfo, for example "Tür klemmt", they
		/// use PreviewWInfo/SelectedWInfo with six fields, field 5 holding the text shown on the
		/// middle line. A catalog entry that cannot be resolved shows a placeholder description.
		/// </summary>
		private Resco.Controls.AdvancedList.Row Get_ListCellRow(ProtocolReportItem aPTRI)
		{
			Resco.Controls.AdvancedList.Row aRow;
			if(string.IsNullOrEmpty(aPTRI.ReportInfo))
			{
				aRow = new Resco.Controls.AdvancedList.Row(0, 1, 5);
			}
			else
			{
				aRow = new Resco.Controls.AdvancedList.Row(2, 3, 6);
				Global.SetRowData(aRow, new RowDataAction((int)ReportListDataCells.Info, aPTRI.ReportInfo));
			}

			Global.SetRowData(aRow, new RowDataAction((int)ReportListDataCells.ID, aPTRI.ID));
			Global.SetRowData(aRow, new RowDataAction((int)ReportListDataCells.ImageIdx,  
				Get_ReportItemTypeImageIdx(ProtocolReportItem.ReportItemTypeFromObjType(aPTRI.ObjType))));

			ProtocolReportItem.ExtraCatalogInfo info;
			if(App.Instance.DataMan.GetCatalogInfo(aPTRI, out info) && info != null)
			{
				Global.SetRowData(aRow, new RowDataAction((int)ReportListDataCells.Description, info.Description));
			}
			else
			{
				Global.SetRowData(aRow, new RowDataAction((int)ReportListDataCells.Description, "<unbekannter Katalogeintrag>"));
			}

			Global.SetRowData(aRow, new RowDataAction((int)ReportListDataCells.CreateDate, aPTRI.CreateDate));
			Global.SetRowData(aRow, new RowDataAction((int)ReportListDataCells.ReportID, aPTRI.Report_ID));
			return aRow;
		}

		/// <summary>
		/// Inserts one report row at the given index inside an update block and returns false when
		/// an exception was reported. Callers pass 0 because the list is sorted newest first.
		/// </summary>
		private bool InsertReportRow(ProtocolReportItem aPTRI, int aAtIdx)
		{
			bool isInserted = false;

			this.advListEx_ReportList.BeginUpdate();
			try
			{
				Resco.Controls.AdvancedList.Row aRow = Get_ListCellRow(aPTRI);
				this.advListEx_ReportList.DataRows.Insert(aAtIdx, aRow);
				isInserted = true;	
			}
			catch (Exception ex)
			{
				Global.HandleError(this, ex, "InsertReportRow()", "Fehler beim Einfügen eines Listeneintrages.");
			}
			finally
			{
				this.advListEx_ReportList.EndUpdate();
			}			
			
			return isInserted;
		}

		#endregion

		#region [--- Manage Report Details ---]

		/// <summary>
		/// Makes aPTRI the current report and rebuilds the detail list in a fixed row order:
		/// catalog row, info, priority, place, system, executer, the three dates, the e-mail button
		/// and a trailing empty row, with separator rows between groups. Null clears the header and
		/// title, returns to the list panel and returns false. Otherwise the detail panel is
		/// brought to the front and true is returned, also after an exception inside the build has
		/// been reported.
		/// </summary>
		public bool Get_ReportData(ProtocolReportItem aPTRI)
		{
			// Stored first, so the edit handlers that run while the list is filled already see the
			// new report.
			m_curReport = aPTRI;

			this.advListEx_ReportDetail.BeginUpdate();
			this.advListEx_ReportDetail.DataRows.Clear();

			try
			{
				if(aPTRI == null)
				{
					App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;
					this.exlGDIHeaderReport.Text = this.exlGDIReportTitle.Text =  null;
					SetCurrentReportState(false);
					SetCurrentReportEditState();
					// Returning inside the try still runs the finally block, so the update started
					// above is always ended.
					return false;
				}

				App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = aPTRI.ID;
				this.exlGDIReportTitle.Text = Utility.CheckNullString(aPTRI.Report_ID, "[Unbekannt]");

				// The header path comes from the catalog tree for "CAG" and from the process tree
				// for "PCY"; "|" separators are split by the label's PartSeparator set in the
				// constructor.
				if (aPTRI.Catalog_Type == "CAG")
				{						
					this.exlGDIHeaderReport.Text = App.Instance.DataMan.GetCatalogPathFromID(
						aPTRI.Catalog_ID, false, true, "|", "-");
				}
				else if (aPTRI.Catalog_Type == "PCY")
				{					
					this.exlGDIHeaderReport.Text = App.Instance.DataMan.GetProcessPathFromID(
						aPTRI.Catalog_ID, false, true, "|", "-");
				}
				exlGDIHeaderReport.ToolTipText = exlGDIHeaderReport.Text;

				Resco.Controls.AdvancedList.Row aRow;

				// Catalog Infos
				aRow = new Resco.Controls.AdvancedList.Row(1, 1, 3);			
				// Field 0 of each editable detail row holds its ReportEditDataCells value;
				// Update_DetailCellData, Update_DetailRowData and the cell click handler find and
				// dispatch rows by it.
				Global.SetRowData(aRow, new RowDataAction((int)ReportEditDataCells.ReportItemType, ReportEditDataCells.ReportItemType));
				Global.SetRowData(aRow, new RowDataAction(1, 
					Get_ReportItemTypeImageIdx(ProtocolReportItem.ReportItemTypeFromObjType(aPTRI.ObjType))));
				ProtocolReportItem.ExtraCatalogInfo info;
				if(App.Instance.DataMan.GetCatalogInfo(aPTRI, out info) && info != null)
				{
					Global.SetRowData(aRow, new RowDataAction(2, info.Description));
				}
				else
				{
					Global.SetRowData(aRow, new RowDataAction(2, "<unbekannter Katalogeintrag>"));
				}
				this.advListEx_ReportDetail.DataRows.Add(aRow);

				// Des
				aRow = Get_EditCellRow(ReportEditDataCells.InfoText, aPTRI);
				this.advListEx_ReportDetail.DataRows.Add(aRow);

				// separation line
				aRow = new Resco.Controls.AdvancedList.Row(0, 0, 0);
				// Template 0 is SepRow, a 10 pixel transparent gap; a row with no fields carries
				// no edit cell tag.
				this.advListEx_ReportDetail.DataRows.Add(aRow);

				// priority
				aRow = Get_EditCellRow(ReportEditDataCells.Priority, aPTRI);
				this.advListEx_ReportDetail.DataRows.Add(aRow);

				// separation line
				aRow = new Resco.Controls.AdvancedList.Row(0, 0, 0);
				this.advListEx_ReportDetail.DataRows.Add(aRow);

				// Place
				aRow = Get_EditCellRow(ReportEditDataCells.Place, aPTRI);
				this.advListEx_ReportDetail.DataRows.Add(aRow);

				// System
				aRow = Get_EditCellRow(ReportEditDataCells.System, aPTRI);
				this.advListEx_ReportDetail.DataRows.Add(aRow);

				// Executer
				aRow = Get_EditCellRow(ReportEditDataCells.Executer, aPTRI);
				this.advListEx_ReportDetail.DataRows.Add(aRow);

				// separation line
				aRow = new Resco.Controls.AdvancedList.Row(0, 0, 0);
				this.advListEx_ReportDetail.DataRows.Add(aRow);

				// Date ToDo From
				aRow = Get_EditCellRow(ReportEditDataCells.DateToDoFrom, aPTRI);
				this.advListEx_ReportDetail.DataRows.Add(aRow);

				// Date ToDo
				aRow = Get_EditCellRow(ReportEditDataCells.DateToDo, aPTRI);
				this.advListEx_ReportDetail.DataRows.Add(aRow);

				// Date Done
				aRow = Get_EditCellRow(ReportEditDataCells.DateDone, aPTRI);
				this.advListEx_ReportDetail.DataRows.Add(aRow);

				// separation line
				aRow = new Resco.Controls.AdvancedList.Row(0, 0, 0);
				this.advListEx_ReportDetail.DataRows.Add(aRow);

				// eMail button row
				aRow = new Resco.Controls.AdvancedList.Row(5, 5, 0);
				// Template 5 is EMailButtonRow, whose button raises ButtonClick and leads to
				// CreateReportEMail.
				this.advListEx_ReportDetail.DataRows.Add(aRow);

				// empty Row
				aRow = new Resco.Controls.AdvancedList.Row(0, 0, 0);
				this.advListEx_ReportDetail.DataRows.Add(aRow);
			}
			catch (Exception ex)
			{
				Global.HandleError(this, ex, "Get_ProtocolData", "Fehler beim Setzen der Protocol-Daten!");
			}
			finally
			{
				this.advListEx_ReportDetail.EndUpdate();
				// Scrolls back to the first row so a newly shown report starts at its catalog row.
				this.advListEx_ReportDetail.EnsureVisible(0);
			}

			SetCurrentReportState(true);
			SetCurrentReportEditState();

			return true;
		}

		/// <summary>
		/// Maps a report type to its icon index in imgListReports; the order matches the load order
		/// in InitReportImageList. Any other type gives -1.
		/// </summary>
		private int Get_ReportItemTypeImageIdx(ReportItemTypes aType)
		{
			switch (aType) 
			{
				case ReportItemTypes.OK_Entry:
					return 0;
				case ReportItemTypes.Fault:
					return 1;
				case ReportItemTypes.Fault_PendingOK:
					return 2;
				case ReportItemTypes.Fault_OK:
					return 3;
				case ReportItemTypes.Briefing:
					return 4;
				case ReportItemTypes.Briefing_PendingOK:
					return 5;
				case ReportItemTypes.Briefing_OK:
					return 6;
			}
			return -1;
		}
		
		/// <summary>
		/// Builds the detail row for one edit cell. Single-line data uses LabelTextRow (template 2)
		/// with field 5 = 0 for its arrow; two-line data uses LabelTextMultiRow (template 3) with
		/// five fields, the second line in field 3. Field 4 tells the picture cell whether removing
		/// is possible, and date rows carry a seventh field with their DateColorState.
		/// </summary>
		private Resco.Controls.AdvancedList.Row Get_EditCellRow(ReportEditDataCells aEditCell, ProtocolReportItem aPTRI)
		{
			// templates: 2 LabelTextRow, 3 LabelTextMultiRow, 4 ComboLabelTextRow
			// row data: 0 edit cell, 1 label, 2 text, 3 second line, 4 deletion enabled, 5 arrow image, 6 date color state
			Resco.Controls.AdvancedList.Row aRow = new Resco.Controls.AdvancedList.Row();

			switch (aEditCell)
			{
				case ReportEditDataCells.InfoText:
					// The info text uses the single-line template; clicking its text cell (index
					// 3) opens the inline text box.
					aRow = new Resco.Controls.AdvancedList.Row(2, 2, 6);			
					Global.SetRowData(aRow, new RowDataAction(0, ReportEditDataCells.InfoText));
					Global.SetRowData(aRow, new RowDataAction(1, "Info:"));
					Global.SetRowData(aRow, new RowDataAction(2, aPTRI.ReportInfo));
					Global.SetRowData(aRow, new RowDataAction(5, 0));
					break;

				case ReportEditDataCells.Priority:
					// Template 4 holds the ComboBoxTextCell installed in InitReportLists; the text
					// shows the master data entry that matches the stored priority key.
					aRow = new Resco.Controls.AdvancedList.Row(4, 4, 6);			
					Global.SetRowData(aRow, new RowDataAction(0, ReportEditDataCells.Priority));
					Global.SetRowData(aRow, new RowDataAction(1, "Priorität:"));
					Global.SetRowData(aRow, new RowDataAction(2, 
						MasterDataItemCollection.GetItem(App.Instance.DataMan.MasterData.ReportPriority, aPTRI.ReportPriority)));
					Global.SetRowData(aRow, new RowDataAction(5, 0));
					break;

				case ReportEditDataCells.Place:
					// Three outcomes: no place ID gives an empty row without remove option; an ID
					// that cannot be resolved shows "?"; a resolved place shows its description,
					// with the parent path on a second line when there is one. For a place whose
					// parent path is "Haus|EG" the row becomes two lines; with an empty path it
					// stays on one.
					if(string.IsNullOrEmpty(aPTRI.Place_ID))
					{
						aRow = new Resco.Controls.AdvancedList.Row(2, 2, 6);			
						Global.SetRowData(aRow, new RowDataAction(4, false));
						Global.SetRowData(aRow, new RowDataAction(5, 0));
					}
					else
					{
						ProjectPlaceItem aPlace = App.Instance.DataMan.ProjectPlaces.GetProjectPlaceByID(aPTRI.Place_ID);
						if(aPlace == null)
						{
							aRow = new Resco.Controls.AdvancedList.Row(2, 2, 6);			
							Global.SetRowData(aRow, new RowDataAction(2, "?"));
							Global.SetRowData(aRow, new RowDataAction(4, false));
							Global.SetRowData(aRow, new RowDataAction(5, 0));
						}
						else
						{
							string pathText = App.Instance.DataMan.GetPlacePathFromID(aPlace.ID_Parent, "|", null);
							if(string.IsNullOrEmpty(pathText))
							{
								aRow = new Resco.Controls.AdvancedList.Row(2, 2, 6);			
								Global.SetRowData(aRow, new RowDataAction(2, aPlace.Description));
								Global.SetRowData(aRow, new RowDataAction(4, true));
								Global.SetRowData(aRow, new RowDataAction(5, 0));
							}
							else
							{
								aRow = new Resco.Controls.AdvancedList.Row(3, 3, 5);			
								Global.SetRowData(aRow, new RowDataAction(2, aPlace.Description));
								Global.SetRowData(aRow, new RowDataAction(3, pathText));
								Global.SetRowData(aRow, new RowDataAction(4, true));
							}
						}
					}
					// Tag and label are set after the branch because every branch creates a new
					// Row; the label is the project's root place name followed by a colon.
					Global.SetRowData(aRow, new RowDataAction(0, ReportEditDataCells.Place));
					Global.SetRowData(aRow, new RowDataAction(1, 
						string.Format("{0}:", App.Instance.DataMan.ProjectPlaces.RootPlaceName)));
					break;

				case ReportEditDataCells.System:
					if(string.IsNullOrEmpty(aPTRI.System_ID))
					{
						aRow = new Resco.Controls.AdvancedList.Row(2, 2, 6);			
						Global.SetRowData(aRow, new RowDataAction(4, false));
						Global.SetRowData(aRow, new RowDataAction(5, 0));
					}
					else
					{
						ProjectPlaceItem aPlace = App.Instance.DataMan.ProjectPlaces.GetProjectPlaceByID(aPTRI.System_ID);
						if(aPlace == null)
						{
							aRow = new Resco.Controls.AdvancedList.Row(2, 2, 6);			
							Global.SetRowData(aRow, new RowDataAction(2, "?"));
							Global.SetRowData(aRow, new RowDataAction(4, false));
							Global.SetRowData(aRow, new RowDataAction(5, 0));
						}
						else
						{
							string pathText = App.Instance.DataMan.GetPlacePathFromID(aPlace.ID_Parent, "|", null);
							if(string.IsNullOrEmpty(pathText))
							{
								aRow = new Resco.Controls.AdvancedList.Row(2, 2, 6);			
								Global.SetRowData(aRow, new RowDataAction(2, aPlace.Description));
								Global.SetRowData(aRow, new RowDataAction(4, true));
								Global.SetRowData(aRow, new RowDataAction(5, 0));
							}
							else
							{
								aRow = new Resco.Controls.AdvancedList.Row(3, 3, 5);			
								Global.SetRowData(aRow, new RowDataAction(2, aPlace.Description));
								Global.SetRowData(aRow, new RowDataAction(3, pathText));
								Global.SetRowData(aRow, new RowDataAction(4, true));
							}
						}
					}
					// Same layout as the place row, labelled with the project's root system name.
					Global.SetRowData(aRow, new RowDataAction(0, ReportEditDataCells.System));
					Global.SetRowData(aRow, new RowDataAction(1, 
						string.Format("{0}:", App.Instance.DataMan.ProjectPlaces.RootSystemName)));
					break;

				case ReportEditDataCells.Executer:
					// Address and contact name give two lines (company, then contact); address
					// only gives one line; a contact name without address gives two lines with an
					// empty first line. The company text falls back to the combined person name
					// when the contact has no company.
					bool hasAddr = !string.IsNullOrEmpty(aPTRI.Address_ID);
					bool hasCont = !string.IsNullOrEmpty(aPTRI.ContactName);
					if(hasAddr)
					{
						if(hasCont)
						{
							aRow = new Resco.Controls.AdvancedList.Row(3, 3, 5);			
							Global.SetRowData(aRow, new RowDataAction(3, aPTRI.ContactName));
						}
						else
						{
							aRow = new Resco.Controls.AdvancedList.Row(2, 2, 6);			
							Global.SetRowData(aRow, new RowDataAction(5, 0));
						}
						string ctlTxt = null;
						ContactItem aItem = App.Instance.DataMan.GetContactItem(aPTRI.Address_ID);
						if(aItem != null)
						{
							ctlTxt = aItem.GetCombinedCompany(null);
							if(ctlTxt == null)
							{
								ctlTxt = aItem.GetCombinedName(null);
							}
						}
						Global.SetRowData(aRow, new RowDataAction(2, ctlTxt));
						Global.SetRowData(aRow, new RowDataAction(4, true));
					}
					else if(hasCont)
					{
							aRow = new Resco.Controls.AdvancedList.Row(3, 3, 5);			
							Global.SetRowData(aRow, new RowDataAction(3, aPTRI.ContactName));	
							Global.SetRowData(aRow, new RowDataAction(4, true));
					}
					else
					{
						aRow = new Resco.Controls.AdvancedList.Row(2, 2, 6);			
						Global.SetRowData(aRow, new RowDataAction(4, false));
						Global.SetRowData(aRow, new RowDataAction(5, 0));
					}
					
					Global.SetRowData(aRow, new RowDataAction(0, ReportEditDataCells.Executer));
					Global.SetRowData(aRow, new RowDataAction(1, "Firma:"));
					break;

				case ReportEditDataCells.DateToDoFrom:
					// Seven fields so that I_GetCellColors, which reads field 6, colours this
					// date; an unset date (DateTime.MinValue) gets state 0 and no colour.
					aRow = new Resco.Controls.AdvancedList.Row(2, 2, 7);			
					Global.SetRowData(aRow, new RowDataAction(0, ReportEditDataCells.DateToDoFrom));
					Global.SetRowData(aRow, new RowDataAction(1, "Termin:"));
					Global.SetRowData(aRow, new RowDataAction(5, 0));
					if(aPTRI.Date_ToDoFrom == DateTime.MinValue)
					{
						Global.SetRowData(aRow, new RowDataAction(2, null));
						Global.SetRowData(aRow, new RowDataAction(6, 0));
					}
					else
					{
						// The leading space and the short weekday give text such as " Mo.
						// 03.02.2025" in a German culture setting.
						Global.SetRowData(aRow, new RowDataAction(2, 
							string.Format(" {0:ddd}. {0:d}", aPTRI.Date_ToDoFrom)));
						Global.SetRowData(aRow, new RowDataAction(6, 
							(int)Get_DateColorState(aPTRI.Date_ToDoFrom)));
					}
					break;

				case ReportEditDataCells.DateToDo:
					aRow = new Resco.Controls.AdvancedList.Row(2, 2, 7);			
					Global.SetRowData(aRow, new RowDataAction(0, ReportEditDataCells.DateToDo));
					Global.SetRowData(aRow, new RowDataAction(1, "bis zum:"));
					Global.SetRowData(aRow, new RowDataAction(5, 0));
					if(aPTRI.Date_ToDo == DateTime.MinValue)
					{
						Global.SetRowData(aRow, new RowDataAction(2, null));
						Global.SetRowData(aRow, new RowDataAction(6, 0));
					}
					else
					{
						Global.SetRowData(aRow, new RowDataAction(2, string.Format(" {0:ddd}. {0:d}", aPTRI.Date_ToDo)));
						Global.SetRowData(aRow, new RowDataAction(6, (int)Get_DateColorState(aPTRI.Date_ToDo)));
					}
					break;

				case ReportEditDataCells.DateDone:
					// Six fields, so the checked date is never coloured by I_GetCellColors.
					aRow = new Resco.Controls.AdvancedList.Row(2, 2, 6);			
					Global.SetRowData(aRow, new RowDataAction(0, ReportEditDataCells.DateDone));
					Global.SetRowData(aRow, new RowDataAction(1, "Geprüft am:"));
					Global.SetRowData(aRow, new RowDataAction(2,
						aPTRI.Date_Done == DateTime.MinValue ? null : string.Format(" {0:ddd}. {0:d}", aPTRI.Date_Done)));
					Global.SetRowData(aRow, new RowDataAction(5, 0));
					break;
			}
			return aRow;
		}
				
		/// <summary>
		/// Brings the list row of an edited report up to date. The selected row is tried first by
		/// ID; otherwise the rows are scanned, idxItemFound counting up before each compare so it
		/// ends on the match. A type change only swaps the icon index, an info change rebuilds the
		/// row because its template can switch between the five- and six-field layouts, and other
		/// edits leave the list unchanged and skip the reselect.
		/// </summary>
		private void Update_ReportListData(ReportEditDataCells aEditCell, ProtocolReportItem aPTRI)
		{
			if(aPTRI == null)
				return;

			bool found = false;
			int idxItemFound = -1;

			if (this.advListEx_ReportList.SelectedRow != null &&
				advListEx_ReportList.SelectedRow.StringData[(int)ReportListDataCells.ID] == aPTRI.ID)
			{
				idxItemFound = this.advListEx_ReportList.ActiveRowIndex;
				found = true;
			}
			else
			{
				foreach (Resco.Controls.AdvancedList.Row aRow in this.advListEx_ReportList.DataRows)
				{
					idxItemFound++;
					if (aRow.StringData[(int)ReportListDataCells.ID] == aPTRI.ID)
					{
						found = true;
						break;
					}						
				}
			}
		
			if (found)
			{
				switch (aEditCell)
				{
					case ReportEditDataCells.ReportItemType:
						Global.SetRowData(advListEx_ReportList.DataRows[idxItemFound], 
							new RowDataAction((int)ReportListDataCells.ImageIdx, 
							Get_ReportItemTypeImageIdx(ProtocolReportItem.ReportItemTypeFromObjType(aPTRI.ObjType))));
						break;
					case ReportEditDataCells.InfoText:
						advListEx_ReportList.DataRows[idxItemFound] = Get_ListCellRow(aPTRI);
						break;
					default:
						return;
				}

				// Reselecting and scrolling keep the edited report visible in the list when the
				// user goes back.
				advListEx_ReportList.DataRows[idxItemFound].Selected = true;
				advListEx_ReportList.EnsureVisible(idxItemFound);
			}
		}

		/// <summary>
		/// Sets one field of the first detail row tagged with aEditCell and scrolls to it; rows
		/// whose field 0 is not a ReportEditDataCells are passed over. Used for the report type
		/// icon in the catalog row.
		/// </summary>
		private void Update_DetailCellData(ReportEditDataCells aEditCell, RowDataAction aData)
		{
			bool found = false;
			int idxItemFound = -1;

			foreach (Resco.Controls.AdvancedList.Row aRow in this.advListEx_ReportDetail.DataRows)
			{
				idxItemFound++;
				if (aRow[0] is ReportEditDataCells && 
					(ReportEditDataCells)aRow[0] == aEditCell)
				{
					found = true;
					break;
				}						
			}
			
			if (found)
			{
				Global.SetRowData(advListEx_ReportDetail.DataRows[idxItemFound], aData);
				advListEx_ReportDetail.EnsureVisible(idxItemFound);
			}
		}

		/// <summary>
		/// Replaces the whole detail row tagged with aEditCell, because a change can move the row
		/// to another template, for example a place gaining a parent path switches from one line to
		/// two. Nothing happens when no row carries the tag.
		/// </summary>
		private void Update_DetailRowData(ReportEditDataCells aEditCell, Resco.Controls.AdvancedList.Row aUpdatedRow, 
			bool aShowUpdatedRow)
		{
			bool found = false;
			int idxItemFound = -1;

			foreach (Resco.Controls.AdvancedList.Row aRow in this.advListEx_ReportDetail.DataRows)
			{
				idxItemFound++;
				if (aRow[0] is ReportEditDataCells && 
					(ReportEditDataCells)aRow[0] == aEditCell)
				{
					found = true;
					break;
				}						
			}
			
			if (found)
			{
				advListEx_ReportDetail.DataRows[idxItemFound] = aUpdatedRow;

				if(aShowUpdatedRow)
				{
					advListEx_ReportDetail.EnsureVisible(idxItemFound);
				}
			}
		}

		/// <summary>
		/// Gives the executer address of the shown report, or null when no report is shown.
		/// </summary>
		private string Get_CurrentExecuterAddressID()
		{
			if(m_curReport != null)
			{
				return m_curReport.Address_ID;
			}

			return null;
		}

		/// <summary>
		/// Derives the type from ObjType of the shown report; without a report it returns the enum
		/// value 0.
		/// </summary>
		public ReportItemTypes Get_CurrentReportItemType()
		{
			if(m_curReport != null)
			{
				return ProtocolReportItem.ReportItemTypeFromObjType(m_curReport.ObjType);
			}

			return 0;
		}

		/// <summary>
		/// Applies one edited value to m_curReport and refreshes the matching detail row, and for
		/// type and info changes the list row too. It does nothing when the protocol is not
		/// editable or no report is shown. aUpdateDateDone also sets the checked date to the same
		/// timestamp as the modification and marks the report as checked; aCommitChanges pushes the
		/// report into the project schedule.
		/// </summary>
		private void Set_ReportData(ReportEditDataCells aEditCell, object aCtlData, bool aUpdateDateDone, bool aCommitChanges)
		{
			if(App.Instance.DataMan.CurrentProtocolIsEditable == false || m_curReport == null)
				return;

			// Each edit attaches the report to the protocol being edited and stamps it with one
			// timestamp, reused below for the checked date.
			m_curReport.Protocol_ID	= App.Instance.DataMan.CurrentProtocolID;

			DateTime modified = DateTime.Now;
			m_curReport.Modified(modified);
			ReportItemTypes aType;
			
			switch (aEditCell)
			{
				case ReportEditDataCells.ReportItemType:
					if(aCtlData is ReportItemTypes)
					{
						aType = (ReportItemTypes)aCtlData;
						m_curReport.ObjType = ProtocolReportItem.ReportObjTypeFromReportItemType((ReportItemTypes)aType);
						Update_DetailCellData(aEditCell, new RowDataAction(
							1, Get_ReportItemTypeImageIdx(aType)));
						// The list row shows the type icon, so it is refreshed together with the
						// detail row.
						Update_ReportListData(aEditCell, m_curReport);
					}
					break;

				case ReportEditDataCells.InfoText:
					if(aCtlData == null || aCtlData is string)
					{
						m_curReport.ReportInfo = aCtlData as string;
						Update_DetailRowData(aEditCell, Get_EditCellRow(ReportEditDataCells.InfoText, m_curReport), false);
						Update_ReportListData(aEditCell, m_curReport);
					}
					break;

				case ReportEditDataCells.Priority:
					if(aCtlData is KeyValueItem)
					{
						// Any other value, including null, leaves the stored key as it is, but the
						// row is still rebuilt.
						m_curReport.ReportPriority = (aCtlData as KeyValueItem).Key as string;
					}
					Update_DetailRowData(aEditCell, Get_EditCellRow(ReportEditDataCells.Priority, m_curReport), false);
					break;

				case ReportEditDataCells.Place:
					m_curReport.Place_ID = aCtlData as string;
					// An empty place clears the stored path; otherwise GetReportPlacePath is
					// called with the report to rebuild it for the new place.
					if(string.IsNullOrEmpty(m_curReport.Place_ID))
					{
						m_curReport.PlacePath = "";
					}
					else
					{
						App.Instance.DataMan.GetReportPlacePath(m_curReport, true);
					}
					Update_DetailRowData(aEditCell, Get_EditCellRow(ReportEditDataCells.Place, m_curReport), true);
					break;

				case ReportEditDataCells.System:
					m_curReport.System_ID = aCtlData as string;
					Update_DetailRowData(aEditCell, Get_EditCellRow(ReportEditDataCells.System, m_curReport), true);
					break;
					
				case ReportEditDataCells.Executer:
					if(aCtlData == null || aCtlData is string)
					{
						// A string or null sets the address directly and drops any contact name,
						// so removing the executer clears both.
						m_curReport.Address_ID = (string)aCtlData;
						m_curReport.ContactName = null;
					}
					else if(aCtlData is ContactItem)
					{
						m_curReport.Address_ID = ((ContactItem)aCtlData).ID;
						m_curReport.ContactName = ((ContactItem)aCtlData).GetCombinedName(null);
					}

					// Remembered so the next executer choice opens with this contact preselected
					// through Edit_Executer.
					App.Instance.LastUsedExecuterID = m_curReport.Address_ID;
					Update_DetailRowData(aEditCell, Get_EditCellRow(ReportEditDataCells.Executer, m_curReport), true);
					break;
					
				case ReportEditDataCells.DateToDoFrom:
					// The value must be a boxed DateTime; PerformDateTimePickerChanging passes the
					// picker's DateTime here.
					m_curReport.SetDate_ToDoFrom((DateTime) aCtlData);
					Update_DetailRowData(aEditCell, Get_EditCellRow(ReportEditDataCells.DateToDoFrom, m_curReport), false);
					break;

				case ReportEditDataCells.DateToDo:
					m_curReport.SetDate_ToDo((DateTime) aCtlData);
					Update_DetailRowData(aEditCell, Get_EditCellRow(ReportEditDataCells.DateToDo, m_curReport), false);
					break;

				case ReportEditDataCells.DateDone:
					m_curReport.SetDate_Done((DateTime) aCtlData);
					Update_DetailRowData(aEditCell, Get_EditCellRow(ReportEditDataCells.DateDone, m_curReport), false);
					// Entering a checked date also marks the report as checked, as aUpdateDateDone
					// does below.
					m_curReport.AlreadyChecked = true;
					break;
			}

			if(aUpdateDateDone)
			{
				m_curReport.SetDate_Done(modified);
				Update_DetailRowData(ReportEditDataCells.DateDone, Get_EditCellRow(ReportEditDataCells.DateDone, m_curReport), false);
				m_curReport.AlreadyChecked = true;
			}

			if(aCommitChanges)
			{
				bool isAborted;
				// The schedule entries use the catalog description of the report as text, or the
				// placeholder when no catalog info is loaded.
				App.Instance.DataMan.ProjectSchedule.UpdateScheduleItemsByPTRI(m_curReport, 
					(m_curReport.CatalogInfo == null) ? "<unbekannter Katalogeintrag>" : m_curReport.CatalogInfo.Description, 
					out isAborted);
			}
		}

		#endregion

		#region [--- Control Reports State ---]

		/// <summary>
		/// Chooses the empty-list message for search or normal mode. The handler is created once
		/// with the first text and afterwards only has its text changed.
		/// </summary>
		private void UpdateReportListFilterState(bool aInSearchMode)
		{
			string cText = "";
			if(aInSearchMode)
			{
				cText = "Keine Einträge entsprechen den Suchkriterien.";
			}
			else
			{
				cText = "Keine Reports vorhanden.";
			}

			if (curEmptyListHandler == null)
			{
				curEmptyListHandler = new EmptyListHandler(this.advListEx_ReportList, cText, 0);
			}
			else
			{
				curEmptyListHandler.SetText(this.advListEx_ReportList, cText, true);
			}
		}

		/// <summary>
		/// Enables the toolbar for the given state. The three state buttons are enabled unless the
		/// report is new to this protocol; duplicating is enabled only when a report type is known.
		/// The update block is on the not-OK button because SetReportCheckBitmap swaps its images.
		/// </summary>
		private void UpdateReportToolbarButtons(ReportStateInfo aReportStateInfo)
		{
			this.exibtnReportIsNotOK.BeginUpdate();

			if(aReportStateInfo.ReportItemType == ReportItemTypes._Unknown)
			{
				this.exibtnReport_Duplicate.Enabled = false;
				this.exibtnReportIsOK.Enabled = this.exibtnReportIsPendingOK.Enabled =  this.exibtnReportIsNotOK.Enabled =
					!aReportStateInfo.IsNewReport;
			}
			else
			{
				this.exibtnReport_Duplicate.Enabled = true;
				this.exibtnReportIsOK.Enabled = this.exibtnReportIsPendingOK.Enabled =  this.exibtnReportIsNotOK.Enabled =
					!aReportStateInfo.IsNewReport;
			}

			SetReportCheckBitmap(aReportStateInfo.ReportItemType);

			this.exibtnReportIsNotOK.EndUpdate();
		}

		/// <summary>
		/// Gives the not-OK button fault images for OK entries and fault types and briefing images
		/// for briefing types, so the same button resets a report to open within its own family.
		/// </summary>
		public void SetReportCheckBitmap(ReportItemTypes aReportItemType)
		{
			switch (aReportItemType)
			{
				case ReportItemTypes._Unknown:
				case ReportItemTypes.OK_Entry:
				case ReportItemTypes.Fault:
				case ReportItemTypes.Fault_PendingOK:
				case ReportItemTypes.Fault_OK:
					this.exibtnReportIsNotOK.ImageButtonUp = ImageFactory.GetImage("tb_fault.png", true);
					this.exibtnReportIsNotOK.ImageButtonDown = ImageFactory.GetImage("tb_fault_pressed.png", true);
					this.exibtnReportIsNotOK.DisabledImage = ImageFactory.GetImage("tb_fault_disabled.png", true);
					return;

				case ReportItemTypes.Briefing:
				case ReportItemTypes.Briefing_PendingOK:
				case ReportItemTypes.Briefing_OK:
					this.exibtnReportIsNotOK.ImageButtonUp = ImageFactory.GetImage("tb_briefing.png", true);
					this.exibtnReportIsNotOK.ImageButtonDown = ImageFactory.GetImage("tb_briefing_pressed.png", true);
					this.exibtnReportIsNotOK.DisabledImage = ImageFactory.GetImage("tb_briefing_disabled.png", true);
					return;
			}
		}

		/// <summary>
		/// Opens the detail view for the report with the given ID and selects its list row. The
		/// request page is set first so the back button label fits the calling page. Returns false
		/// for a null ID or when the current protocol has no such report.
		/// </summary>
		public bool SelectItemByReportID(string aReportID, RequestPage aRequestPage)
		{
			if(aReportID == null)
				return false;

			CurrrentRequestPage = aRequestPage;

			foreach(ProtocolReportItem aPTRI in App.Instance.DataMan.Protocols.CurrentProtocolReports)
			{
				if(aPTRI.ID == aReportID)
				{
					Get_ReportData(aPTRI);
					SelectListItemByReportID(aReportID);			
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Selects and scrolls to the list row whose ID field equals aReportID; nothing changes
		/// when no row matches.
		/// </summary>
		public void SelectListItemByReportID(string aReportID)
		{
			foreach(Resco.Controls.AdvancedList.Row aRow in this.advListEx_ReportList.DataRows)
			{
				if(aRow.StringData[(int)ReportListDataCells.ID] == aReportID)
				{
					aRow.Selected = true;
					this.advListEx_ReportList.EnsureVisible(aRow);
					return;
				}
			}
		}

		/// <summary>
		/// Routes a confirmed calendar choice to the matching date field and commits it to the
		/// schedule; other sources are ignored.
		/// </summary>
		public void PerformDateTimePickerChanging(DateTimePickerInfo aDTPickerInfo)
		{
			if(aDTPickerInfo == null)
				return;

			switch (aDTPickerInfo.Source)
			{
				case DateTimePickerSource.Report_ToDoFrom:
					Set_ReportData(ReportEditDataCells.DateToDoFrom, aDTPickerInfo.DateTime, false, true);
					return;

				case DateTimePickerSource.Report_ToDo:
					Set_ReportData(ReportEditDataCells.DateToDo, aDTPickerInfo.DateTime, false, true);
					return;

				case DateTimePickerSource.Report_Done:
					Set_ReportData(ReportEditDataCells.DateDone, aDTPickerInfo.DateTime, false, true);
					return;
			}
		}

		/// <summary>
		/// Classifies a due date against today at midnight. With today the 10th and dates at
		/// midnight: the 10th or earlier is Red, the 11th to the 17th is Yellow, the 18th or later
		/// is Green. An unset date is _Normal.
		/// </summary>
		private DateColorState Get_DateColorState(DateTime aDate)
		{
			if(aDate == DateTime.MinValue)
				return DateColorState._Normal;

			DateTime now = DateTime.Today;

			if(aDate <= now)
			{
				// red - ToDo
				return DateColorState.Red;
			}
			else if(aDate > now.AddDays(7))
			{
				// green
				return DateColorState.Green;
			}
			
			// yellow
			return DateColorState.Yellow;
		}

		/// <summary>
		/// Sets the shown report to a new type after an optional yes/no question, shown when
		/// App.Instance.ShowHints is on. The change also sets the checked date and commits to the
		/// schedule. Returns true when applied, false without a report, for _Unknown or when the
		/// user says no.
		/// </summary>
		private bool ChangeReportItemState(ReportItemTypes aState)
		{
			if(m_curReport != null && aState != ReportItemTypes._Unknown)
			{
				if(App.Instance.ShowHints)
				{
					string cText = "?";
					switch (aState)
					{
						case ReportItemTypes.OK_Entry:
						case ReportItemTypes.Fault_OK:
						case ReportItemTypes.Briefing_OK:
							cText = "OK";
							break;
						case ReportItemTypes.Fault:
						case ReportItemTypes.Briefing:
							cText = "UNERLEDIGT";
							break;
						case ReportItemTypes.Fault_PendingOK:
						case ReportItemTypes.Briefing_PendingOK:
							cText = "UNGEPRÜFT OK";
							break;
					}

					if(!MsgBox.AskYesNo(string.Format("Möchten Sie diesen Eintrag auf\n'{0}'\nsetzen?", cText), true, "Ja", "Nein"))
						return false;
			
				}
				Set_ReportData(ReportEditDataCells.ReportItemType, aState, true, true);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Switches between detail view (true) and list view (false) and sets the caption. True
		/// needs m_curReport to be set. A report counts as new when it is unsaved or was created
		/// after the current protocol, which leaves its state buttons disabled. False clears
		/// m_curReport, so the detail handlers stop acting.
		/// </summary>
		public void SetCurrentReportState(bool aIsValid)
		{
			if(aIsValid)
			{
				UpdateReportToolbarButtons(
					new ReportStateInfo(ProtocolReportItem.ReportItemTypeFromObjType(m_curReport.ObjType), 
					(m_curReport.IsNew || m_curReport.CreateDate > App.Instance.DataMan.CurrentProtocol.CreateDate)));
				this.pReportDetails.BringToFront();
				m_curStateDesc = "Report";

				UpdateCaption();
			}
			else
			{
				m_curReport = null;
				this.pReportList.BringToFront();
				UpdateReportToolbarButtons(new ReportStateInfo(ReportItemTypes._Unknown, false));
				m_curStateDesc = "Reports";

				UpdateCaption();
			}
		}

		/// <summary>
		/// Lets the priority combo open only while the protocol is editable. The cast needs the
		/// ComboBoxTextCell wrapper that InitReportLists put into template 4.
		/// </summary>
		public void SetCurrentReportEditState()
		{
			if (App.Instance.DataMan.CurrentProtocolIsEditable)
			{
				((ComboBoxTextCell)this.advListEx_ReportDetail.Templates[4][2]).ReadOnly = false;
				this.advListEx_ReportDetail.Templates[4][2].Selectable = true;
			}
			else
			{
				((ComboBoxTextCell)this.advListEx_ReportDetail.Templates[4][2]).ReadOnly = true;
				this.advListEx_ReportDetail.Templates[4][2].Selectable = false;
			}
		}

		#endregion

		#region [--- Handle Events ---]

		/// <summary>
		/// Setting this also relabels the back button: " Reports" for the list, " Infos" for the
		/// schedule.
		/// </summary>
		public RequestPage CurrrentRequestPage
		{
			get	{ return m_curRequestPage; }
			set
			{ 
				m_curRequestPage = value; 
				this.exibtnBack.BeginUpdate();
				this.exibtnBack.Text = (value == RequestPage.Report) ? " Reports" : " Infos";
				this.exibtnBack.EndUpdate();
			}
		}

		/// <summary>
		/// Shows m_curStateDesc as the host caption; without a parent nothing happens.
		/// </summary>
		public void UpdateCaption()
		{
			if(m_parent != null)
			{
				m_parent.I_SetCaption(m_curStateDesc);
			}
		}

		/// <summary>
		/// Creates a report from user choices: an optional place form, then the catalog form;
		/// cancelling either ends without a report. A report is created only when a catalog entry
		/// was chosen. It gets a number built from App.Instance.PDA_ID and a six-digit counter, is
		/// inserted at the top of the list and selected, shown in the detail view, added to the
		/// schedule, and the host is asked to save.
		/// </summary>
		public void BeginNewReport()
		{
			if(m_parent == null)
				return;
			
			WaitCursor.Show(true);
			PInvoke.SipShowIM(0);
			try
			{
				DebugLog.Instance.DEBUG3("Begin New Report");

				ProtocolReportItem aPTRI = new ProtocolReportItem(null);
				aPTRI.Project_ID = App.Instance.DataMan.CurrentProjectID;
				aPTRI.Protocol_ID = App.Instance.DataMan.CurrentProtocolID;
				// New reports start at the last visited place, which the place form can change.
				aPTRI.Place_ID = App.Instance.LastVisitedPlaceID;
				
				if (m_forcePlaceForm || App.Instance.AlwaysPlaceSelect)
				{
					if (DialogResult.OK != this.PrepareAndShowPlaceForm(true, aPTRI))
					{
						DebugLog.Instance.DEBUG3("Abort New Report");
						return;
					}
				}
				// Neues Mangel-Notiz Item anlegen über CatalogForm 
				if (DialogResult.OK != Global.ShowCatalogForm(aPTRI, m_parent))
				{
					DebugLog.Instance.DEBUG3("Abort New Report");
					return;
				}
				m_forcePlaceForm = App.Instance.AlwaysPlaceSelect;

				// Dialogs have just closed, so the cursor is shown again and pending paint
				// messages are processed before the slower work.
				WaitCursor.Show(true);
				Application.DoEvents();

				// Create ID only when a Report Item selected from Catalog
				if (!string.IsNullOrEmpty(aPTRI.Catalog_ID))
				{
					bool isAborted;
					aPTRI = App.Instance.DataMan.Protocols.AddNewProtocolReport(aPTRI, out isAborted);
					// The numbering and list steps below run only when AddNewProtocolReport sets
					// isAborted to true.
					if (isAborted)
					{
						// Zweite Nummer aus der Datenbank holen
						int AutoNextVal=1;
						try
						{
							AutoNextVal = App.Instance.DataMan.ProjectAutoIncs.IncrementReportValueByProjID(aPTRI.Project_ID);
						}
						catch
						{
							//better use "1" as default than break operation
						}
						// For example PDA_ID "P01" and counter 42 give "P01-000042".
						aPTRI.Report_ID = App.Instance.PDA_ID + "-" + AutoNextVal.ToString("000000");
						if(App.DebugModeOn)
						{
							DebugLog.Instance.DEBUG3(string.Format("Report created: [{0}, {1}]", aPTRI.Report_ID, aPTRI.ID));
						}

						aPTRI.AlreadyChecked = true;

						// load additional catalog Info
						ProtocolReportItem.ExtraCatalogInfo info;
						App.Instance.DataMan.GetCatalogInfo(aPTRI, out info);

						// Liste updaten
						if(InsertReportRow(aPTRI, 0))
						{
							// und danach selectieren!
							advListEx_ReportList.DataRows[0].Selected = true;
							CurrrentRequestPage = RequestPage.Report;

							Get_ReportData(aPTRI);
							
							App.Instance.DataMan.ProjectSchedule.UpdateScheduleItemsByPTRI(aPTRI, 
								(info == null) ? "<unbekannter Katalogeintrag>" : info.Description, out isAborted);
						}

						m_parent.I_PerformSave(false);
					}
				}
			}
			catch (Exception ex)
			{
				Global.HandleError(this, ex, "BeginNewReport()", "Fehler beim Erfassen eines neuen Reports!");
			}
			finally
			{
				WaitCursor.Show(false);
			}
		}

		/// <summary>
		/// Shows the place picker. For a new report the picker edits aPtRI directly; for the shown
		/// report it edits a scratch item that holds only the current place ID, so the report
		/// changes only when the user confirms a different place. An empty choice removes the
		/// place. The host saves when the place data changed. Returns the dialog result, or Cancel
		/// without a parent or report.
		/// </summary>
		private DialogResult PrepareAndShowPlaceForm(bool aNewReport, ProtocolReportItem aPtRI)
		{
			DialogResult result = DialogResult.Cancel;

			if(m_parent != null)
			{
				WaitCursor.Show(true);
				PInvoke.SipShowIM(0);

				try
				{
					if(!aNewReport)
					{
						if(m_curReport == null)
							return DialogResult.Cancel;

						aPtRI = new ProtocolReportItem(null);
						aPtRI.Place_ID = m_curReport.Place_ID;
					}
				
					result = Global.ShowPlaceForm(aPtRI, m_parent, true);

					if(result == DialogResult.OK && !aNewReport && aPtRI.IsDirty)
					{
						// place changed
						if(string.IsNullOrEmpty(aPtRI.Place_ID))
						{
							Remove_Place();
						}
						else
						{
							Set_ReportData(ReportEditDataCells.Place, aPtRI.Place_ID, false, true);
						}

						if(App.Instance.DataMan.ProjectPlaces.HasChanges())
						{
							m_parent.I_PerformSave(true);
						}
					}
				}
				catch (Exception ex)
				{
					Global.HandleError(this, ex, "PrepareAndShowPlaceForm()", "Fehler in der Ortauswahl!");
				}
				finally
				{
					WaitCursor.Show(false);
				}
			}

			return result;
		}

		/// <summary>
		/// Shows the system picker on a scratch item holding the current system ID and applies the
		/// choice as PrepareAndShowPlaceForm does for places, removing the system when the choice
		/// is empty.
		/// </summary>
		private DialogResult PrepareAndShowSystemForm()
		{
			DialogResult result = DialogResult.Cancel;

			if (m_parent != null)
			{
				WaitCursor.Show(true);
				PInvoke.SipShowIM(0);

				try
				{
					if(m_curReport == null)
						return DialogResult.Cancel;

					ProtocolReportItem aPtRI = new ProtocolReportItem(null);
					aPtRI.System_ID = m_curReport.System_ID;

					result = Global.ShowSystemForm(aPtRI, m_parent, true);

					if(result == DialogResult.OK && aPtRI.IsDirty)
					{
						// system changed
						if(string.IsNullOrEmpty(aPtRI.System_ID))
						{
							Remove_System();
						}
						else
						{
							Set_ReportData(ReportEditDataCells.System, aPtRI.System_ID, false, true);
						}

						if(App.Instance.DataMan.ProjectPlaces.HasChanges())
						{
							m_parent.I_PerformSave(true);
						}
					}
				}
				catch (Exception ex)
				{
					Global.HandleError(this, ex, "PrepareAndShowSystemForm()", "Fehler in der Systemauswahl!");
				}
				finally
				{
					WaitCursor.Show(false);
				}
			}

			return result;
		}

		/// <summary>
		/// Copies the shown report after an optional confirmation, with the same numbering, list
		/// insert, detail view, schedule update and save as BeginNewReport. Returns the isAborted
		/// flag set by AddNewProtocolReport; it is false when there is no parent or report, when
		/// the user declines, or after an exception.
		/// </summary>
		public bool DuplicateCurrentReport()
		{
			bool isAborted = false;

			if(m_parent == null || m_curReport == null)
				return false;

			if(App.Instance.ShowHints && !MsgBox.AskYesNo("Möchten Sie den Eintrag duplizieren?", true, "Ja", "Nein"))
				return false;

			try
			{
				WaitCursor.Show(true);
				if(App.DebugModeOn)
				{
					DebugLog.Instance.DEBUG3(string.Format("Duplicate Report: [{0}, {1}]", 
						m_curReport.Report_ID, m_curReport.ID));
				}

				ProtocolReportItem aPTRI = App.Instance.DataMan.Protocols.AddNewProtocolReport(m_curReport, out isAborted);
				if (isAborted)
				{
					// The copy is put into the protocol being edited.
					aPTRI.Protocol_ID = App.Instance.DataMan.CurrentProtocolID;

					// Zweite Nummer aus der Datenbank holen
					int AutoNextVal=1;
					try
					{
						AutoNextVal = App.Instance.DataMan.ProjectAutoIncs.IncrementReportValueByProjID(aPTRI.Project_ID);
					}
					catch
					{
						//better use "1" as default than break operation
					}

					aPTRI.Report_ID = App.Instance.PDA_ID + "-" + AutoNextVal.ToString("000000");
					if(App.DebugModeOn)
					{
						DebugLog.Instance.DEBUG3(string.Format("Report created: [{0}, {1}]", aPTRI.Report_ID, aPTRI.ID));
					}

					aPTRI.AlreadyChecked = true;

					// load additional catalog Info
					ProtocolReportItem.ExtraCatalogInfo info;
					App.Instance.DataMan.GetCatalogInfo(aPTRI, out info);

					// Liste updaten
					if(InsertReportRow(aPTRI, 0))
					{
						// und danach selectieren!
						advListEx_ReportList.DataRows[0].Selected = true;
						CurrrentRequestPage = RequestPage.Report;
 
						Get_ReportData(aPTRI);
						App.Instance.DataMan.ProjectSchedule.UpdateScheduleItemsByPTRI(aPTRI, 
							(info == null) ? "<unbekannter Katalogeintrag>" : info.Description, out isAborted);
					}

					m_parent.I_PerformSave(false);
				}
			}
			catch (Exception ex)
			{
				isAborted = false;
				Global.HandleError(this, ex, "DuplicateCurrentReport()", 
					"Fehler beim Duplizieren des Reports!\r\n" + m_curReport.ID);
			}
			finally
			{
				WaitCursor.Show(false);
			}
			return isAborted;
		}

		/// <summary>
		/// Opens the place picker for the shown report only when the protocol is editable;
		/// otherwise the host's edit-state check runs instead.
		/// </summary>
		private void Edit_Place()
		{
			if(App.Instance.DataMan.CurrentProtocolIsEditable == false)
			{
				if(m_parent != null)
				{
					m_parent.I_CheckEditState();
				}
				return;
			}

			PrepareAndShowPlaceForm(false, null);
		}

		/// <summary>
		/// Clears the place and commits it; Set_ReportData also clears the stored place path.
		/// </summary>
		public void Remove_Place()
		{
			Set_ReportData(ReportEditDataCells.Place, null, false, true);
		}

		/// <summary>
		/// System counterpart of Edit_Place.
		/// </summary>
		private void Edit_System()
		{
			if(App.Instance.DataMan.CurrentProtocolIsEditable == false)
			{
				if(m_parent != null)
				{
					m_parent.I_CheckEditState();
				}
				return;
			}

			PrepareAndShowSystemForm();
		}

		public void Remove_System()
		{
			Set_ReportData(ReportEditDataCells.System, null, false, true);
		}

		/// <summary>
		/// Applies a contact chosen elsewhere as executer, setting both address ID and contact
		/// name; invalid contacts are ignored.
		/// </summary>
		public void Add_Executer(ContactItem aContactItem)
		{
			try
			{
				if(BaseItem.IsValid(aContactItem))
				{
					Set_ReportData(ReportEditDataCells.Executer, aContactItem, false, true);
				}
			}
			catch (Exception ex)
			{
				Global.HandleError(this, ex, "Add_Executer()", "Fehler beim Aktualisieren von Verantwortlichen.");
			}
		}

		/// <summary>
		/// Opens the project contact list for picking an executer, preselecting aCurExecuterID,
		/// after the host confirms the protocol can be edited.
		/// </summary>
		private void Edit_Executer(string aCurExecuterID)
		{
			if(m_parent == null || !m_parent.I_CheckEditState())
				return;

			m_parent.I_ShowContactListForm(ContactSourceTypes.PRP_Project, ContactChoiceTypes.Executer, aCurExecuterID);
		}

		public void Remove_Executer()
		{
			Set_ReportData(ReportEditDataCells.Executer, null, false, true);
		}

		/// <summary>
		/// Duplicates after the edit check; the info message is shown once DuplicateCurrentReport
		/// has returned.
		/// </summary>
		private void exibtnReport_Duplicate_Click(object sender, EventArgs e)
		{
			if(m_parent == null || !m_parent.I_CheckEditState())
				return;

			DuplicateCurrentReport();
			m_parent.I_ShowAutoHideInfo("Report wurde dupliziert.", 2000);
		}

		private void exibtnReport_AddDetail_Click(object sender, EventArgs e)
		{
			if(m_parent == null || !m_parent.I_CheckEditState())
				return;

			BeginNewReport();
		}
		
		/// <summary>
		/// OK maps faults to Fault_OK (OK_Entry keeps OK_Entry) and briefings to Briefing_OK.
		/// With no report shown, the type is None and ChangeReportItemState does nothing.
		/// </summary>
		private void exibtnReportIsOK_Click(object sender, EventArgs e)
		{
			if(m_parent == null || !m_parent.I_CheckEditState())
				return;

			ReportItemTypes aType = this.Get_CurrentReportItemType();

			switch (aType)
			{
				case ReportItemTypes.OK_Entry:
					this.ChangeReportItemState(ReportItemTypes.OK_Entry);
					break;
				case ReportItemTypes.Fault:
				case ReportItemTypes.Fault_PendingOK:
				case ReportItemTypes.Fault_OK:
				case ReportItemTypes._Unknown:
					this.ChangeReportItemState(ReportItemTypes.Fault_OK);
					break;

				case ReportItemTypes.Briefing:
				case ReportItemTypes.Briefing_PendingOK:
				case ReportItemTypes.Briefing_OK:
					this.ChangeReportItemState(ReportItemTypes.Briefing_OK);
					break;
			}			
		}

		/// <summary>
		/// Sets "done, unchecked": OK entries and faults become Fault_PendingOK, briefings
		/// Briefing_PendingOK. _Unknown matches no case, so nothing changes.
		/// </summary>
		private void exibtnReportIsPendingOK_Click(object sender, EventArgs e)
		{
			if(m_parent == null || !m_parent.I_CheckEditState())
				return;

			ReportItemTypes aType = this.Get_CurrentReportItemType();

			switch (aType)
			{
				case ReportItemTypes.Fault:
				case ReportItemTypes.OK_Entry:
				case ReportItemTypes.Fault_PendingOK:
				case ReportItemTypes.Fault_OK:
					this.ChangeReportItemState(ReportItemTypes.Fault_PendingOK);
					break;

				case ReportItemTypes.Briefing:
				case ReportItemTypes.Briefing_PendingOK:
				case ReportItemTypes.Briefing_OK:
					this.ChangeReportItemState(ReportItemTypes.Briefing_PendingOK);
					break;
			}			
		}

		/// <summary>
		/// Sets the report back to open: OK entries, faults and _Unknown become Fault, briefings
		/// become Briefing.
		/// </summary>
		private void exibtnReportIsNotOK_Click(object sender, EventArgs e)
		{
			if(m_parent == null || !m_parent.I_CheckEditState())
				return;

			ReportItemTypes aType = this.Get_CurrentReportItemType();

			switch (aType)
			{
				case ReportItemTypes.OK_Entry:
				case ReportItemTypes.Fault:
				case ReportItemTypes.Fault_PendingOK:
				case ReportItemTypes.Fault_OK:
				case ReportItemTypes._Unknown:
					this.ChangeReportItemState(ReportItemTypes.Fault);
					break;

				case ReportItemTypes.Briefing:
				case ReportItemTypes.Briefing_PendingOK:
				case ReportItemTypes.Briefing_OK:
					this.ChangeReportItemState(ReportItemTypes.Briefing);
					break;
			}
		}

		private void exibtnAddReport_Click(object sender, EventArgs e)
		{
			if(m_parent == null || !m_parent.I_CheckEditState())
				return;

			this.BeginNewReport();
		}

		/// <summary>
		/// From the list's detail view it returns to the list; when the schedule page opened the
		/// report it switches to the schedule tab and leaves the detail view in place.
		/// </summary>
		private void exibtnBack_Click(object sender, EventArgs e)
		{
			if(m_parent != null)
			{
				m_parent.I_AutoHideInfo();
				if(m_curRequestPage == RequestPage.Report)
				{
					this.SetCurrentReportState(false);
				}
				else if(m_curRequestPage == RequestPage.Schedule)
				{
					m_parent.I_SelectTabPage(TabControlPages.Schedule);
				}
			}
		}

		private void advListEx_ReportList_CellClick(object sender, Resco.Controls.AdvancedList.CellEventArgs e)
		{
			ChangeCurReport();
		}

		private void advListEx_ReportList_RowSelect(object sender, Resco.Controls.AdvancedList.RowEventArgs e)
		{
			Application.DoEvents(); // for signal-tone selection...
			ChangeCurReport();
		}

		/// <summary>
		/// Shows the report of the selected list row. Setting the request page first makes the back
		/// button return to the list. An ID that the data manager cannot resolve passes null to
		/// Get_ReportData, which returns to the list view.
		/// </summary>
		private void ChangeCurReport()
		{
			CurrrentRequestPage = RequestPage.Report;

			try
			{
				if (m_parent != null && advListEx_ReportList.SelectedRow != null)
				{
					m_parent.I_AutoHideInfo();
					string reportID = advListEx_ReportList.SelectedRow.StringData[(int)ReportListDataCells.ID];
					ProtocolReportItem aPTRI = App.Instance.DataMan.Protocols.GetProtocolReportByID(reportID);
					Get_ReportData(aPTRI);
				}
			}
			catch (Exception ex)
			{
				Global.HandleError(this, ex, "ChangeCurReport", "Fehler bei der Reportauswahl!");
			}
		}

		/// <summary>
		/// IDynamicCell callback for the date text cell. Only seven-field rows, which are the two
		/// due-date rows, are coloured, using the DateColorState stored in field 6: 1 red
		/// background with white text, 2 light yellow, 3 light green. Any other row or state gives
		/// Transparent for both colours.
		/// </summary>
		public void I_GetCellColors(DynamicTextCell aCell, object aCurrentData, Resco.Controls.AdvancedList.Row aCurrentRow,
			 out Color backColor, out Color foreColor)
		{
			if(aCurrentRow.FieldCount == 7 && aCurrentRow[6] is int)
			{
				switch ((int)aCurrentRow[6])
				{
					case 1:
						// Red
						backColor = Color.Red;
						foreColor = Color.White;
						return;
					case 2:
						// Yellow
						backColor = Color.FromArgb(255, 255, 192);
						foreColor = Color.Transparent;
						return;
					case 3:
						// Green
						backColor = Color.FromArgb(192, 255, 192);
						foreColor = Color.Transparent;
						return;
				}
			}

			backColor = Color.Transparent;
			foreColor = Color.Transparent;
		}

		#region [--- Edit Report Details ---]

		/// <summary>
		/// Dispatches taps on editable detail rows (templates 2 to 4) by the edit cell tag in field
		/// 0; the catalog row, separators and the button row are ignored. A non-editable protocol
		/// hands over to the host's edit-state check. Cell index 2 is the picture cell and 3 the
		/// text cell, so text and date editors open only from the text cell.
		/// </summary>
		private void advListEx_ReportDetail_CellClick(object sender, Resco.Controls.AdvancedList.CellEventArgs e)
		{
			if (m_curReport == null)
				return;

			// LabelTextRow, LabelTextMultiRow, ComboLabelTextRow
			if (e.DataRow.TemplateIndex == 2 ||
				e.DataRow.TemplateIndex == 3 ||
				e.DataRow.TemplateIndex == 4)
			{
				if (App.Instance.DataMan.CurrentProtocolIsEditable == false)
				{
					if(m_parent != null)
					{
						m_parent.I_CheckEditState();
					}
					return;
				}

				switch ((ReportEditDataCells)e.DataRow[0])
				{
					case ReportEditDataCells.InfoText:
						if (e.CellIndex == 3)
						{
							// The inline text box starts with the current info text from field 2;
							// its result comes back through tbCell_CellTextChanged.
							TextBoxCell aTBCell = new TextBoxCell(false);
							aTBCell.Show(this.advListEx_ReportDetail, 
								e.DataRow.StringData[2], e.Cell, e.CellIndex);
							aTBCell.CellTextChanged += new TextBoxCell.TextChangedEventHandler(tbCell_CellTextChanged);
						}
						return;

					case ReportEditDataCells.Priority:
						if (e.Cell is ComboBoxTextCell)
						{
							// fire SelectedValueChanged event handler
							List<KeyValueItem> aList = App.Instance.DataMan.GetLookupCBOItems(BusinessItemTypes.MDataReportPriority);
							object aCurItem = MasterDataItemCollection.GetItem(App.Instance.DataMan.MasterData.ReportPriority, 
								this.m_curReport.ReportPriority);

							// Without priority lookup items the combo is left untouched.
							if(aList == null)
								return;

							((ComboBoxTextCell)e.Cell).SetupDataSource(aList, "Key", "Value", aCurItem, null);
						}
						return;

					case ReportEditDataCells.Place:
						if(e.CellIndex == 2)
						{
							// Field 4 was set by Get_EditCellRow: true when a place is set, so the
							// picture removes it; false means the picture opens the picker.
							if((bool)e.DataRow[4])
							{
								this.Remove_Place();
							}
							else
							{
								this.Edit_Place();
							}
						}
						else
						{
							this.Edit_Place();
						}
						return;

					case ReportEditDataCells.System:
						if(e.CellIndex == 2)
						{
							if((bool)e.DataRow[4])
							{
								this.Remove_System();
							}
							else
							{
								this.Edit_System();
							}
						}
						else
						{
							this.Edit_System();
						}
						return;

					case ReportEditDataCells.Executer:
						if(e.CellIndex == 2)
						{
							// remove Executer
							if((bool)e.DataRow[4])
							{
								this.Remove_Executer();
							}
							else
							{
								this.Edit_Executer(App.Instance.LastUsedExecuterID);
							}
						}
						else
						{
							// Tapping outside the picture shows the contact card of the executer
							// when one is set, otherwise opens the contact picker.
							string aID = this.Get_CurrentExecuterAddressID();
							if(string.IsNullOrEmpty(aID))
							{
								this.Edit_Executer(App.Instance.LastUsedExecuterID);
							}
							else
							{
								Global.ShowContactInfo(aID, this.m_parent, false);
							}
						}
						return;

					case ReportEditDataCells.DateToDoFrom:
						if(e.CellIndex == 3)
						{
							DateTimePickerInfo aDTPickerInfo = new DateTimePickerInfo();
							aDTPickerInfo.Source = DateTimePickerSource.Report_ToDoFrom;
							aDTPickerInfo.DateTime = m_curReport.Date_ToDoFrom;
							aDTPickerInfo.DateTimeDescription = "Datum";
							// The start date cannot be later than the due date when a due date is
							// set.
							if(m_curReport.Date_ToDo != DateTime.MinValue)
							{
								aDTPickerInfo.MaxDate = m_curReport.Date_ToDo;
							}
							if(Global.ShowCalendarForm(aDTPickerInfo, this.GetCurrentReportDescription()))
							{
								PerformDateTimePickerChanging(aDTPickerInfo);
							}
						}
						return;

					case ReportEditDataCells.DateToDo:
						if(e.CellIndex == 3)
						{
							DateTimePickerInfo aDTPickerInfo = new DateTimePickerInfo();
							aDTPickerInfo.Source = DateTimePickerSource.Report_ToDo;
							aDTPickerInfo.DateTime = m_curReport.Date_ToDo;
							// The due date cannot be earlier than the start date; an unset start
							// date passes DateTime.MinValue.
							aDTPickerInfo.MinDate = m_curReport.Date_ToDoFrom;
							aDTPickerInfo.DateTimeDescription = "Datum";
							if(Global.ShowCalendarForm(aDTPickerInfo, this.GetCurrentReportDescription()))
							{
								PerformDateTimePickerChanging(aDTPickerInfo);
							}
						}
						return;

					case ReportEditDataCells.DateDone:
						if(e.CellIndex == 3)
						{
							DateTimePickerInfo aDTPickerInfo = new DateTimePickerInfo();
							aDTPickerInfo.Source = DateTimePickerSource.Report_Done;
							aDTPickerInfo.DateTime = m_curReport.Date_Done;
							// The checked date cannot lie in the future.
							aDTPickerInfo.MaxDate = DateTime.Today;
							aDTPickerInfo.DateTimeDescription = "Prüfdatum";
							if(Global.ShowCalendarForm(aDTPickerInfo, this.GetCurrentReportDescription()))
							{
								PerformDateTimePickerChanging(aDTPickerInfo);
							}
						}
						return;
				}
			}
		}

		private void advListEx_ReportDetail_ButtonClick(object sender, Resco.Controls.AdvancedList.CellEventArgs e)
		{
			// First Save the report, so all eMail attachments would count the newest data for every recipients!
			if(m_parent != null)
			{
				m_parent.I_PerformSave(false);
			}
			CreateReportEMail();
		}

		/// <summary>
		/// Asks which account to send from: Yes reads the default account, No opens the account
		/// picker, Cancel ends. Nothing is created when no account name results, and exceptions are
		/// reported through Global.HandleError.
		/// </summary>
		private void CreateReportEMail()
		{
			bool isDefaultAccountCalled = true;
			DialogResult dr = MsgBox.AskYesNoCancel("Mit Standard-Konto versenden?", true, "Ja", "Nein", "Abbrechen");
			if(dr == DialogResult.Cancel)
			{
				return;
			}
			else
			{
				if(dr == DialogResult.No)
				{
					isDefaultAccountCalled = false;
				}
			}

			try
			{
				string emailAccount = null;

				if(isDefaultAccountCalled)
				{
					// read the default email account from a temporary message
					InTheHand.WindowsMobile.PocketOutlook.EmailMessage mail = new InTheHand.WindowsMobile.PocketOutlook.EmailMessage();
					emailAccount = mail.Properties[(InTheHand.WindowsMobile.PocketOutlook.MessageProperty)MessagePropertyServiceName].ToString();
					// The message only served to read the account property, so it is removed
					// again.
					mail.Delete();
				}
				else
				{
					EMailAccount eMail = new EMailAccount();
					eMail.ShowDialog();
					if(eMail.DialogResult == DialogResult.OK)
					{
						emailAccount = eMail.SelectedEmailAccount;
					}
				}

				if(emailAccount == null)
					return;

				CreateReportEMail(emailAccount);
			}
			catch (Exception ex)
			{
				Global.HandleError(this, ex, "CreateReportEMail", "Fehler beim Erstellen der Report-Mail!");
			}
		}

		/// <summary>
		/// Builds the report e-mail. The subject joins project short name and number, report number
		/// and catalog description; ProjectShort "ABC" with ProjectNo "12" gives "Projekt: ABC-12",
		/// an empty short name gives "Projekt: 12". The recipient is the executer contact's first
		/// e-mail address, or its second when the first is empty. Media files of the report are
		/// listed newest first and attached when they exist on disk.
		/// </summary>
		private void CreateReportEMail(string aEmailAccount)
		{
			if(m_curReport == null)
				return;

			string aSubject = "pro-Report-Info";
			string mailTo = null;
			StringBuilder mailBody = new StringBuilder();
			string[] mailAttachments = null;

			ProjectItem aProject = App.Instance.DataMan.CurrentProject;

			aSubject += " | Projekt: " + ((string.IsNullOrEmpty(aProject.ProjectShort)) ? 
				((string.IsNullOrEmpty(aProject.ProjectNo)) ? "" : aProject.ProjectNo) : 
				(aProject.ProjectShort + ((string.IsNullOrEmpty(aProject.ProjectNo)) ? "" : "-" + aProject.ProjectNo)));
			aSubject += " | Report: " + m_curReport.Report_ID;
			aSubject += " | " +GetCurrentReportDescription();

			mailBody.Append("Projekt        \t: " + aProject.Description);
			mailBody.Append("\nZusatz       \t: " + aProject.Description2);
			mailBody.Append("\nProjekt-Nr   \t: " + aProject.ProjectNo);
			mailBody.Append("\nProtokoll-Nr\t: " + App.Instance.DataMan.CurrentProtocol.Protocol_ID);

			mailBody.Append("\n\nReport-Nr    \t: " + m_curReport.Report_ID);
			mailBody.Append("\nErfasst am    \t: " + string.Format("{0:ddd}. {0:dd}.{0:MM}.{0:yyyy} - {0:t} Uhr", m_curReport.CreateDate));
			mailBody.Append("\nPriorität     \t: " + 
				MasterDataItemCollection.GetItem(App.Instance.DataMan.MasterData.ReportPriority, m_curReport.ReportPriority));

			mailBody.Append("\nReport-Typ    \t: ");
			// The type decides both the kind line (instruction, fault or process) and the status
			// line below; OK entries and the OK variants read as done.
			ReportItemTypes reportType = ProtocolReportItem.ReportItemTypeFromObjType(m_curReport.ObjType);
			switch (reportType)
			{
				case ReportItemTypes.Briefing_PendingOK:
				case ReportItemTypes.Briefing:
				case ReportItemTypes.Briefing_OK:
					mailBody.Append("Anweisung");
					break;

				case ReportItemTypes.Fault_PendingOK:
				case ReportItemTypes.Fault:
				case ReportItemTypes.Fault_OK:
					mailBody.Append("Mangel");
					break;

				default:
					mailBody.Append("Vorgang");
					break;
			}

			mailBody.Append("\nReport-Status \t: ");
			switch (reportType)
			{
				case ReportItemTypes.Briefing:
				case ReportItemTypes.Fault:
					mailBody.Append("Vorgang zu erledigen");
					break;

				case ReportItemTypes.Briefing_PendingOK:
				case ReportItemTypes.Fault_PendingOK:
					mailBody.Append("Vorgang erledigt (ungeprüft)");
					break;

				default:
					mailBody.Append("Vorgang erledigt");
					break;
			}

			mailBody.Append("\n\nReport-Text\t: " + GetCurrentReportDescription());
			mailBody.Append("\nReport-Info\t: " + m_curReport.ReportInfo);
			
			mailBody.Append("\n\nOrt\t: " + App.Instance.DataMan.GetPlacePathFromID(m_curReport.Place_ID, " | ", null));                    
			mailBody.Append("\nFirma\t: ");
			if(!string.IsNullOrEmpty(m_curReport.Address_ID))
			{
				ContactItem aContact = App.Instance.DataMan.GetContactItem(m_curReport.Address_ID);
				if(aContact != null)
				{
					// With no executer contact mailTo stays null and the message is created
					// without a recipient.
					mailTo = (string.IsNullOrEmpty(aContact.eMail)) ? aContact.eMail2 : aContact.eMail;
					string com = aContact.GetCombinedCompany(null);
					if(com == null)
					{
						com = aContact.GetCombinedName(null);
					}

					if(com != null)
					{
						mailBody.Append(com);
					}

					if(!string.IsNullOrEmpty(m_curReport.ContactName))
					{
						if(com == null)
						{
							mailBody.Append((m_curReport.ContactName));
						}
						else
						{
							mailBody.Append(" | " + m_curReport.ContactName);
						}
					}
				}
			}

			mailBody.Append("\n\nTermin     \t: ");
			if(m_curReport.Date_ToDoFrom != DateTime.MinValue)
			{
				mailBody.Append(string.Format("{0:ddd}. {0:dd}.{0:MM}.{0:yyyy}", m_curReport.Date_ToDoFrom));
			}
			mailBody.Append("\nbis zum   \t: ");
			if(m_curReport.Date_ToDo != DateTime.MinValue)
			{
				mailBody.Append(string.Format("{0:ddd}. {0:dd}.{0:MM}.{0:yyyy}",m_curReport.Date_ToDo));
			}
			mailBody.Append("\nGeprüft am\t: ");
			if(m_curReport.Date_Done != DateTime.MinValue)
			{
				mailBody.Append(string.Format("{0:ddd}. {0:dd}.{0:MM}.{0:yyyy} - {0:t} Uhr", m_curReport.Date_Done));
			}

			// For Media file concerning time stamps
			List<ProjectMediaItem> medItems = App.Instance.DataMan.ProjectMedias.GetAllProjectMedia(
				m_curReport.ID, ((object)MediaOwnerTypes.mrp_).ToString(), null);
			if(medItems != null && medItems.Count > 0)
			{
				mailBody.Append("\n\nMedia-Anhänge:");
				medItems.Sort(ProjectMediaItem.CreateDateComparison_DESC);

				string mediaDir = Global.GetMediaDir(MediaOwnerTypes.mrp_, m_curReport.ID);
				// Sized to the media count; entries stay null for files that are not found or when
				// no media directory is known.
				mailAttachments = new string[medItems.Count];
				for(int i = 0; i < medItems.Count; i++)
				{
					ProjectMediaItem item = medItems[i];
					// Images with a media date also list that date after "WV".
					if(item.Filetype == MediaFileTypes.Image && item.MediaDate != DateTime.MinValue)
					{
						mailBody.Append(string.Format("\n{0:dd}.{0:MM}.{0:yyyy} - {0:t} | {1} | WV {2:dd}.{2:MM}.{2:yyyy} - {2:t}", 
							item.CreateDate, item.Filename, item.MediaDate));
					}
					else
					{
						mailBody.Append(string.Format("\n{0:dd}.{0:MM}.{0:yyyy} - {0:t} | {1}",
							item.CreateDate, item.Filename));
					}

					if(!string.IsNullOrEmpty(mediaDir) && !string.IsNullOrEmpty(item.Filename))
					{
						string aFile = Path.Combine(mediaDir, item.Filename);
						if(File.Exists(aFile))
						{
							mailAttachments[i] = aFile;
						}
					}
				}
			}
			mailBody.Append("\n\n\n[Erstellt mit pro-Report | PPC]");

			MobileLib.Contacts.Utils.CreateEMailMessage(aEmailAccount, mailTo, aSubject, mailBody.ToString(), mailAttachments);
		}

		/// <summary>
		/// Gives the catalog description of the shown report, or the placeholder text when no
		/// catalog info is found.
		/// </summary>
		private string GetCurrentReportDescription()
		{
			ProtocolReportItem.ExtraCatalogInfo info;
			if(App.Instance.DataMan.GetCatalogInfo(m_curReport, out info) && info != null)
			{
				return info.Description;
			}

			return "<unbekannter Katalogeintrag>";
		}

		/// <summary>
		/// Reads the edit cell from the active detail row, which is the row whose text box was
		/// opened; only the info text is applied.
		/// </summary>
		private void tbCell_CellTextChanged(object sender, string text)
		{
			ReportEditDataCells reportEditData =
				(ReportEditDataCells) advListEx_ReportDetail.DataRows
				[advListEx_ReportDetail.ActiveRowIndex][0];

			switch (reportEditData)
			{
				case ReportEditDataCells.InfoText:
					Set_ReportData(ReportEditDataCells.InfoText, text, false, true);
					return;
			}
		}

		/// <summary>
		/// Field 0 of the event row names the edited field; only the priority is applied, with the
		/// picked KeyValueItem.
		/// </summary>
		private void cboCell_SelectedValueChanged(ComboBoxTextCell sender, ComboBoxTextCell.ValueChangeEventArgs e)
		{
			ReportEditDataCells reportEditData =
				(ReportEditDataCells) e.DataRow[0];

			switch (reportEditData)
			{
				case ReportEditDataCells.Priority:
					Set_ReportData(ReportEditDataCells.Priority, e.SelectedItem as KeyValueItem, false, true);
					return;
			}
		}

		#endregion [--- Edit Report Details ---]

		#region [--- SearchPanel ---]

		/// <summary>
		/// Clearing the search shows the full list again.
		/// </summary>
		private void searchPanel_SearchTextCleared(object sender, EventArgs e)
		{
			Build_ReportList();
		}		

		/// <summary>
		/// A single character neither filters nor resets the list; Build_ReportList treats texts
		/// under two characters as no search.
		/// </summary>
		private void searchPanel_SearchTextChanged(object sender, EventArgs e)
		{
			if(string.IsNullOrEmpty(this.searchPanel.SearchText) || this.searchPanel.SearchText.Length > 1)
			{
				Build_ReportList();
			}
		}

		private void searchPanel_SearchBoxEntered(object sender, EventArgs e)
		{
		}

		private void searchPanel_SearchBoxLeaved(object sender, EventArgs e)
		{
		}

		#endregion

		#endregion

		#endregion

		#region [====== Enums ======]

		/// <summary>
		/// Field indices of list rows, equal to the CellSource column indices of the list
		/// templates; five-field rows have no Info.
		/// </summary>
		private enum ReportListDataCells
		{
			ID,
			ImageIdx,
			Description,
			CreateDate,
			ReportID,
			Info
		}

		/// <summary>
		/// Tags stored in field 0 of the editable detail rows to identify them.
		/// </summary>
		private enum ReportEditDataCells 
		{ 
			ReportItemType, 
			InfoText, 
			Priority, 
			Place, 
			System, 
			Executer, 
			DateToDoFrom, 
			DateToDo, 
			DateDone
		}

		/// <summary>
		/// Stored as int in field 6 of the due-date rows; I_GetCellColors maps 1, 2 and 3 to red,
		/// yellow and green.
		/// </summary>
		private enum DateColorState
		{
			_Normal,
			Red,
			Yellow,
			Green
		}

		/// <summary>
		/// Page the back button returns to: the report list or the schedule tab.
		/// </summary>
		public enum RequestPage
		{
			Report,
			Schedule
		}

		#endregion
	}
}
