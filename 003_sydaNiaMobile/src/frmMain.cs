using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Diagnostics;
using InTheHand.Windows.Forms;
using OpenNETCF.Windows.Forms;
using OpenNETCF.IO;
using sydaNia.MobileLib;

namespace sydaNia.Mobile
{
	public partial class frmMain : sydaNia.MobileLib.Controls.BaseForm, IPageControl
	{
		private System.ComponentModel.IContainer components;

		private Panel pProject;

		private Panel pProjectDetails;

		private Panel pProtocol;

		private Panel pSchedule;

		private Panel pMember;

		private Panel pProcess;

		private Panel pCompany;

		private Panel pReport;

		private sydaNia.MobileLib.Controls.MyTooltip toolTipInfo;

		private Resco.Controls.CommonControls.ToolbarControl toolbarMain;

		private Resco.Controls.CommonControls.ToolbarItem toolbItem_Project;

		private Resco.Controls.CommonControls.ToolbarItem toolbItem_Protocol;

		private Resco.Controls.CommonControls.ToolbarItem toolbItem_Schedule;

		private Resco.Controls.CommonControls.ToolbarItem toolbItem_Member;

		private Resco.Controls.CommonControls.ToolbarItem toolbItem_Company;

		private Resco.Controls.CommonControls.ToolbarItem toolbItem_Process;

		private Resco.Controls.CommonControls.ToolbarItem toolbItem_Report;

		private ImageList imgListMenu;

		private ImageList imgListMenu_Sel;

		private sydaNia.MobileLib.RescoEx.AdvancedListEx advListEx_Projects;

		private Panel toolbarProjectTitle;

		private sydaNia.MobileLib.Controls.ExImageButton exibtnProjectsList;

		private sydaNia.MobileLib.Controls.ExLabelGDI exlGDIProjectTitle;

		private sydaNia.MobileLib.RescoEx.AdvancedListEx advListEx_ProjectDetail;

		private Resco.Controls.AdvancedList.RowTemplate SepRow;

		private Resco.Controls.AdvancedList.RowTemplate LabelTextRow;

		private Resco.Controls.AdvancedList.Cell cell1;

		private Resco.Controls.AdvancedList.TextCell textCell15;

		private Resco.Controls.AdvancedList.TextCell textCell16;

		private Resco.Controls.AdvancedList.RowTemplate LabelRow;

		private Resco.Controls.AdvancedList.TextCell textCell9;

		private Resco.Controls.AdvancedList.RowTemplate MultiLineTextRow;

		private Resco.Controls.AdvancedList.TextCell textCell10;

		private Resco.Controls.AdvancedList.RowTemplate ProjectOwnerRow;

		private Resco.Controls.AdvancedList.Cell cell3;

		private Resco.Controls.AdvancedList.TextCell textCell18;

		private Resco.Controls.AdvancedList.TextCell textCell19;

		private Resco.Controls.AdvancedList.ImageCell imageCell5;

		private Resco.Controls.AdvancedList.RowTemplate AddInfoRow;

		private Resco.Controls.AdvancedList.Cell cell4;

		private Resco.Controls.AdvancedList.TextCell textCell7;

		private Resco.Controls.AdvancedList.ImageCell imageCell6;

		private Resco.Controls.AdvancedList.RowTemplate RowTemplate1;

		private Resco.Controls.AdvancedList.TextCell TextCell5;

		private Resco.Controls.AdvancedList.ImageCell ImageCell3;

		private Resco.Controls.AdvancedList.RowTemplate SelectedRowTemplate1;

		private Resco.Controls.AdvancedList.TextCell TextCell6;

		private Resco.Controls.AdvancedList.ImageCell ImageCell4;

		private Resco.Controls.AdvancedList.RowTemplate RowTemplate2;

		private Resco.Controls.AdvancedList.TextCell textCell1;

		private Resco.Controls.AdvancedList.TextCell textCell2;

		private Resco.Controls.AdvancedList.ImageCell ImageCell1;

		private Resco.Controls.AdvancedList.RowTemplate SelectedRowTemplate2;

		private Resco.Controls.AdvancedList.TextCell TextCell3;

		private Resco.Controls.AdvancedList.TextCell TextCell4;

		private Resco.Controls.AdvancedList.ImageCell ImageCell2;

		private Resco.Controls.AdvancedList.RowTemplate RowTemplate3;

		private Resco.Controls.AdvancedList.TextCell textCell8;

		private Resco.Controls.AdvancedList.TextCell textCell11;

		private Resco.Controls.AdvancedList.TextCell textCell12;

		private Resco.Controls.AdvancedList.ImageCell imageCell7;

		private Resco.Controls.AdvancedList.RowTemplate SelectedRowTemplate3;

		private Resco.Controls.AdvancedList.TextCell textCell13;

		private Resco.Controls.AdvancedList.TextCell textCell14;

		private Resco.Controls.AdvancedList.TextCell textCell17;

		private Resco.Controls.AdvancedList.ImageCell imageCell8;

		private bool _mediaCheckInProgress;

		private bool bInitialized;

		private bool bSIPHandlerEnabled;

		private bool pageProtocolInitialized;

		private bool pageMemberInitialized;

		private bool pageScheduleInitialized;

		private bool pageCompanyInitialized;

		private bool pageProcessInitialized;

		private bool pageReportInitialized;

		private System.Threading.Timer m_AutoHideInfoLabelTimer;

		private TabControlPages m_curSelTabType;

		private BackgroundWorker m_BW_CopyDataFolder;

		private BackgroundWorker m_BW_LoadSelectedPJData;

		private BackgroundWorker m_BW_LoadOtherPTLData;

		private OpenNETCF.IO.FileSystemWatcher m_fswMedia;

		private OpenNETCF.IO.FileSystemWatcher m_fswTempCreatedWavMedia;

		private OpenNETCF.IO.FileSystemWatcher m_fswMonitoredMedia;

		private sydaNia.MobileLib.Controls.LoadPanel m_loadPanel;

		private List<MediaTrackedInfo> m_trackedMediaList;

		private WindowWatcher m_WindowWatcher;

		private Stopwatch swLoad;

		private TabActivationStates m_curTabActivationState;

		/// <summary>
		/// Owned by this form and released in Dispose(bool).
		/// </summary>
		private sydaNia.MobileLib.Controls.PopupMenu m_mainMenu;

		private List<object> m_mainMenuData;

		/// <summary>
		/// Owned by this form and released in Dispose(bool).
		/// </summary>
		private sydaNia.MobileLib.Controls.PopupMenu m_viewMenu;

		private List<object> m_viewMenuData;

		/// <summary>
		/// Frees the two popup menus and the components container, then lets the base form release
		/// itself. On the finalizer path (disposing false) only the base call runs, so no other
		/// managed object is touched there.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Each menu is disposed here, apart from the components container. It is then set
				// to null, so a second Dispose call skips it rather than disposing it twice.
				if (this.m_mainMenu != null)
				{
					((System.ComponentModel.Component)(object)this.m_mainMenu).Dispose();
					this.m_mainMenu = null;
				}
				if (this.m_viewMenu != null)
				{
					((System.ComponentModel.Component)(object)this.m_viewMenu).Dispose();
					this.m_viewMenu = null;
				}
				// The container can be null when no designer components were created. It is not
				// cleared afterwards, so its own Dispose may run again on a repeated call.
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			// This runs last so the menus and components are gone before the form's own handle and
			// controls are released.
			base.Dispose(disposing);
		}
	}
}
