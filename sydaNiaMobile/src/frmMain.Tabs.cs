/*
 * Handles the main form's tab toolbar. Before a switch, toolbarMain_SelectionChanging decides
 * whether the target page may open, points the app's current media owner at that page's data,
 * loads the page and brings its panel to the front. After the switch, toolbarMain_SelectionChanged
 * records the page type and caption. A switch is refused while either loader worker is busy or
 * when no project is current. Every tab after Protocol also needs a protocol that is loaded or
 * new. Each completed change raises m_ignoreMouseDownAfterTabChange, and a timer clears it 500 ms
 * later.
 */
#region Usings

using System;
using System.Threading;
using System.Windows.Forms;
using sydaNia.MobileLib;
using sydaNia.MobileLib.Controls;
using sydaNia.MobileLib.RescoEx;

using Resco.Controls;
using Resco.Controls.AdvancedList;
using Resco.Controls.CommonControls;

#endregion // Usings

namespace sydaNia.Mobile
{
	public partial class frmMain : BaseForm, IPageControl
	{

		#region Fields

		/// <summary>
		/// Bundles a source root path, its directory detail and the source and destination drives
		/// into one object.
		/// </summary>
		private class CopyDirInfo
		{
			public string SourceRoot { get; set; }
			public DirInfoDetail SourceDirInfo { get; set; }
			public DriveInfoEx SourceDrive { get; set; }
			public DriveInfoEx DestDrive { get; set; }
		}

		/// <summary>
		/// One-shot timer created on the first tab change and rearmed on later ones; its callback
		/// runs on a thread-pool thread, not the UI thread.
		/// </summary>
		private System.Threading.Timer m_ignoreMouseDownTabTimer;

		#endregion // Fields

		#region Enumerations

		private enum MainMenuItems
		{
			Address = 0,
			Documents = 1,
			DBSync = 2,
			Settings = 3,
			About = 4,
			Quit = 5
		};

		/// <summary>
		/// Members after ID count up from 0, so ProjectName is 1 and Third is 3.
		/// </summary>
		private enum ProjectDataCells
		{
			ID = 0,
			ProjectName,
			Secondary,
			Third
		};

		#endregion // Enumerations

		#region Eventhandler


		#region toolBar_SelectionChanged

		private void toolbarMain_SelectionChanged(object sender, EventArgs e)
		{
			// Indices 1, 5 and 6 change the page type but leave Caption as it was.
			switch (this.toolbarMain.SelectedIndex)
			{
				case 0:
					m_curSelTabType = TabControlPages.Project;
					Caption = "Projekte";
					break;
				case 1:
					m_curSelTabType = TabControlPages.Protocol;
					break;
				case 2:
					m_curSelTabType = TabControlPages.Schedule;
					Caption = "Informationen";
					break;
				case 3:
					m_curSelTabType = TabControlPages.Member;
					Caption = "Teilnehmer";
					break;
				case 4:
					m_curSelTabType = TabControlPages.Company;
					Caption = "Firmen";
					break;
				case 5:
					m_curSelTabType = TabControlPages.Process;
					break;
				case 6:
					m_curSelTabType = TabControlPages.Report;
					break;
			}
			m_ignoreMouseDownAfterTabChange = true;
			// Due time 500 with period Timeout.Infinite fires once. Change on an existing timer
			// restarts the 500 ms window, so quick successive tab changes keep the flag set until
			// 500 ms after the last one.
			if (m_ignoreMouseDownTabTimer == null)
				m_ignoreMouseDownTabTimer = new System.Threading.Timer(new TimerCallback(IgnoreMouseDown_Callback), null, 500, Timeout.Infinite);
			else
				m_ignoreMouseDownTabTimer.Change(500, Timeout.Infinite);
		}

		/// <summary>
		/// Runs on a thread-pool thread and only writes the flag.
		/// </summary>
		private void IgnoreMouseDown_Callback(object stateInfo)
		{
			m_ignoreMouseDownAfterTabChange = false;
		}


		#endregion // toolBar_SelectionChanged

		#region toolbarMain_SelectionChanging

		private void toolbarMain_SelectionChanging(object sender, SelectionChaningEventArgs e)
		{
			// Before initialization every change is let through unchecked.
			if (!bInitialized) { return; }

			if (m_BW_LoadSelectedPJData.WorkerInUse || m_BW_LoadOtherPTLData.WorkerInUse)
			{
				e.Cancel = true;
				return;
			}

			if (!App.Instance.DataMan.Projects.CurrentProjectDefined)
			{
				e.Cancel = true;
				return;
			}

			try
			{
				// The toolbar index is cast straight to TabControlPages, so indices and enum
				// values must line up, as in toolbarMain_SelectionChanged and the Protocol
				// redirect below.
				TabControlPages newTab = (TabControlPages)e.NewIndex;

				if (newTab == TabControlPages.Project)
				{
					if (App.DebugModeOn)
						DebugLog.Instance.DEBUG3(string.Format("Change to Page {0}", newTab));

					//aktuelle Medienliste/-kategorie setzen

					App.Instance.CurrentMediaOwnerInfo.MediaOwnerType = MediaOwnerTypes.mpj_;
					// The project tab is the only page whose owner ID is set here, and it returns
					// before the new-protocol hint at the end.
					App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = App.Instance.DataMan.CurrentProjectID;

					this.pProject.BringToFront();
					this.pProject.Focus();
					return;
				}
				else if (newTab == TabControlPages.Protocol)
				{
					if (App.DebugModeOn)
						DebugLog.Instance.DEBUG3(string.Format("Change to Page {0}", newTab));

					//aktuelle Medienliste/-kategorie setzen

					App.Instance.CurrentMediaOwnerInfo.MediaOwnerType = MediaOwnerTypes.mpt_;

					// If a page getter returns null, nothing is loaded or shown, yet the change is
					// not cancelled.
					Page_Protocol pageProt = GetPageProtocol(true);
					if (pageProt != null)
					{
						pageProt.Load_Protocols();
						this.pProtocol.BringToFront();
						this.pProtocol.Focus();
					}
				}
				else
				{
					// Alle folgenden Tabs benötigen ein ausgewähltes Protokoll

					if (!App.Instance.DataMan.ProtocolsLoadedOrNew)
					{
						// Sends the user to Protocol instead; the index is set only when Protocol
						// isn't already selected.
						ShowAutoHideInfo("Bitte wählen Sie erst ein Protokoll aus oder legen Sie ein neues an!", 2500);
						if (toolbarMain.SelectedIndex != (int)TabControlPages.Protocol)
							toolbarMain.SelectedIndex = (int)TabControlPages.Protocol;

						e.Cancel = true;
						return;
					}
					else
						AutoHideInfo(true);

					// Example: a protocol that is neither new nor explicitly selected gives true;
					// if either flag is true the result is false. It gates the count hints and the
					// closing hint.
					bool bSelectNewProtocol = (!App.Instance.DataMan.Protocols.CurrentProtocolIsNew && !App.Instance.DataMan.Protocols.CurrentProtocolExplicitSelected);

					if (newTab == TabControlPages.Schedule)
					{
						#region Info

						if (App.DebugModeOn)
							DebugLog.Instance.DEBUG3(string.Format("Change to Page {0}", newTab));

						//aktuelle Medienliste/-kategorie setzen

						App.Instance.CurrentMediaOwnerInfo.MediaOwnerType = MediaOwnerTypes.Unknown;
						// Schedule and the fallback case are the only branches here that clear the
						// owner ID; the other protocol tabs set only the type and keep the
						// previous ID.
						App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;

						#endregion  // Info

						Page_Schedule pageSched = GetPageSchedule(true);
						if (pageSched != null)
						{
							pageSched.Load_Schedules();
							this.pSchedule.BringToFront();
							this.pSchedule.Focus();
						}
					}
					else if (newTab == TabControlPages.Member)
					{
						#region Member

						if (App.DebugModeOn)
							DebugLog.Instance.DEBUG3(string.Format("Change to Page {0}", newTab));

						//aktuelle Medienliste/-kategorie setzen

						App.Instance.CurrentMediaOwnerInfo.MediaOwnerType = MediaOwnerTypes.mpm_;

						#endregion // Member

						Page_Member pageMember = GetPageMember(true);
						if (pageMember != null)
						{
							pageMember.Load_ProtocolMembers(App.Instance.DataMan.Protocols.CurrentProtocolIsNew);
							this.pMember.BringToFront();
							this.pMember.Focus();
							// Count info appears only when the closing new-protocol hint will not.
							if (!bSelectNewProtocol)
								pageMember.ShowParticipantMembersCountInfo();
						}
					}
					else if (newTab == TabControlPages.Company)
					{
						#region Company

						if (App.DebugModeOn)
							DebugLog.Instance.DEBUG3(string.Format("Change to Page {0}", newTab));

						//aktuelle Medienliste/-kategorie setzen

						App.Instance.CurrentMediaOwnerInfo.MediaOwnerType = MediaOwnerTypes.mpc_;

						#endregion // Company


						Page_Company pageComp = GetPageCompany(true);
						if (pageComp != null)
						{
							pageComp.Load_ProtocolProcesses(App.Instance.DataMan.Protocols.CurrentProtocolIsNew);
							this.pCompany.BringToFront();
							this.pCompany.Focus();
							if (!bSelectNewProtocol)
								pageComp.ShowCompaniesOnSiteCountInfo();
						}
					}
					else if (newTab == TabControlPages.Process)
					{
						#region Process

						if (App.DebugModeOn)
							DebugLog.Instance.DEBUG3(string.Format("Change to Page {0}", newTab));

						//aktuelle Medienliste/-kategorie setzen

						App.Instance.CurrentMediaOwnerInfo.MediaOwnerType = MediaOwnerTypes.mpp_;
						App.Instance.CurrentMediaOwnerInfo.MediaOwnerType = MediaOwnerTypes.mpp_;

						#endregion // Process

						Page_Process page = GetPageProcess(true);
						if (page != null)
						{
							// The request page is set before loading, so Load_Processes runs in
							// process mode.
							page.CurrrentRequestPage = Page_Process.RequestPage.Process;
							page.Load_Processes();
							this.pProcess.BringToFront();
							this.pProcess.Focus();
						}
					}
					else if (newTab == TabControlPages.Report)
					{
						#region Report

						if (App.DebugModeOn)
							DebugLog.Instance.DEBUG3(string.Format("Change to Page {0}", newTab));

						//aktuelle Medienliste/-kategorie setzen

						App.Instance.CurrentMediaOwnerInfo.MediaOwnerType = MediaOwnerTypes.mrp_;

						#endregion

						Page_Report page = GetPageReport(true);
						if (page != null)
						{
							page.CurrrentRequestPage = Page_Report.RequestPage.Report;
							// Report mode is set first, then the list is loaded with false.
							page.Load_Reports(false);
							this.pReport.BringToFront();
							this.pReport.Focus();
						}
					}
					else
					{
						// An index with no page case clears the media owner and lets the change
						// proceed without the hint.
						App.Instance.CurrentMediaOwnerInfo.MediaOwnerType = MediaOwnerTypes.Unknown;
						App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;

						return;
					}

					if (bSelectNewProtocol)
					{
						ShowAutoHideInfo("Um Änderungen vorzunehmen, sollten Sie erst ein neues Protokoll anlegen!", 7000);
						// With this flag set, bSelectNewProtocol is false on later switches, so
						// the 7000 ms hint shows once while the flag stays true.
						App.Instance.DataMan.Protocols.CurrentProtocolExplicitSelected = true;
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception leaves no media owner set and cancels the change, so the previous
				// page stays.
				App.Instance.CurrentMediaOwnerInfo.MediaOwnerType = MediaOwnerTypes.Unknown;
				App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = null;
				Global.HandleError(this, ex, "toolbarMain_SelectionChanging()", "Fehler beim Seitenwechsel!");
				e.Cancel = true;
			}

		}


		#endregion // toolbarMain_SelectionChanging

		#region exibtnProjectsList_Click

		/// <summary>
		/// Shows the project list over the current panel and limits the toolbar to the project tab.
		/// </summary>
		private void exibtnProjectsList_Click(object sender, EventArgs e)
		{
			this.advListEx_Projects.BringToFront();
			this.I_SetCaption("Projekte");
			this.UpdateToolbarState(TabActivationStates.ProjectOnly);
		}

		#endregion // exibtnProjectsList_Click
		#endregion // Eventhandler
	}
}
