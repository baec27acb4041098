/*
 * Tracks new photo, sound and video files that appear on the device and attaches them to the
 * current media owner. It also drives the title and footer buttons, the main and view popup menus,
 * and re-taps on the selected main tab. A created-file event either queues the file at once or
 * sets up follow-up watchers for that file. Queued files are checked after a short one-shot timer,
 * then either confirmed through an auto-closing popup or added directly. Adding moves each file
 * into the owner's media folder, registers it with sync data and saves. The global watcher is
 * switched off while a file is followed or moved and switched back on afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using OpenNETCF.IO;
using Resco.Controls.CommonControls;
using sydaNia.MobileLib;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.Contacts;
using sydaNia.MobileLib.Controls;
using sydaNia.MobileLib.Win32;
using sydaNia.MobileLib.RescoEx;

namespace sydaNia.Mobile
{
	public partial class frmMain : BaseForm, IPageControl
	{
		#region Members
		/// <summary>
		/// Handles creation events from the global media watcher; images are queued at once, while
		/// "~"-prefixed .wav files and video files are only followed further by dedicated watchers.
		/// </summary>
		private void fswMedia_Created(object sender, OpenNETCF.IO.FileSystemEventArgs e)
		{
			try
			{
				// The extension is lower-cased, so "PIC.JPG" passes the filter below; a name
				// without an extension yields an empty string and is ignored.
				string fileExt = Path.GetExtension(e.Name).ToLower();
				if (fileExt != ".jpg" &&
					fileExt != ".bmp" &&
					fileExt != ".wav" &&
					fileExt != ".3gp" &&
					fileExt != ".mp4" &&
					fileExt != ".wmv")
					return;

				FileInfo newFileInfo = new FileInfo(e.FullPath);
				if (App.DebugModeOn)
					DebugLog.Instance.DEBUG3(string.Format("Mediafile created: {0}", newFileInfo.FullName));

				try
				{
					// Files under the application data folder are skipped; if this check throws,
					// the exception is swallowed and the file is handled as if it lay outside that
					// folder.
					if (newFileInfo.FullName.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)))
					{
						if (App.DebugModeOn)
							DebugLog.Instance.DEBUG3("File ignored!");

						return;
					}
				}
				catch (Exception)
				{
				}

				// Without a current project there is nothing to attach media to, so every event is
				// dropped.
				if (!App.Instance.DataMan.Projects.CurrentProjectDefined)
					return;

				switch (fileExt)
				{
					case ".jpg":
					case ".bmp":
						// The global watcher is disabled before queuing; NewMediaFileTracked
						// switches it back on in its finally block on every path.
						EnableDisable_FSWGlobalMedia(false);
						NewMediaFileTracked(newFileInfo, MediaTypes.Image);
						break;

					case ".wav":
						// Only .wav names starting with "~" start follow-up tracking; any other
						// created .wav is ignored here.
						if (newFileInfo.Name.StartsWith("~"))
						{
							EnableDisable_FSWGlobalMedia(false);
							// Earlier follow-up watchers are released before the same fields
							// receive new instances.
							Disable_FSWMonitoredChangedRenamed();
							Disable_FSWWavCreated();

							// Watches the whole device from the root, subdirectories included, for
							// changes or renames of a file with exactly this name.
							m_fswMonitoredMedia = new OpenNETCF.IO.FileSystemWatcher("\\", newFileInfo.Name);
							m_fswMonitoredMedia.IncludeSubdirectories = true;
							m_fswMonitoredMedia.NotifyFilter = OpenNETCF.IO.NotifyFilters.LastWrite | OpenNETCF.IO.NotifyFilters.FileName;
							m_fswMonitoredMedia.Changed += new OpenNETCF.IO.FileSystemEventHandler(fswMonitoredMedia_Changed);
							m_fswMonitoredMedia.Renamed += new OpenNETCF.IO.RenamedEventHandler(fswMonitoredMedia_Renamed);
							m_fswMonitoredMedia.EnableRaisingEvents = true;

							// A second watcher reports any .wav created anywhere on the device
							// while this recording is being followed.
							m_fswTempCreatedWavMedia = new OpenNETCF.IO.FileSystemWatcher("\\", "*.wav");
							m_fswTempCreatedWavMedia.IncludeSubdirectories = true;
							m_fswTempCreatedWavMedia.NotifyFilter = OpenNETCF.IO.NotifyFilters.LastWrite | OpenNETCF.IO.NotifyFilters.FileName;
							m_fswTempCreatedWavMedia.Created += new OpenNETCF.IO.FileSystemEventHandler(fswTempCreatedWavMedia_Created);
							m_fswTempCreatedWavMedia.EnableRaisingEvents = true;
						}
						break;

					case ".3gp":
					case ".mp4":
					case ".wmv":
						EnableDisable_FSWGlobalMedia(false);
						Disable_FSWMonitoredChangedRenamed();
						
						// Videos get only a Changed watcher on their own name, with no Renamed
						// handler and no .wav watcher.
						m_fswMonitoredMedia = new OpenNETCF.IO.FileSystemWatcher("\\", newFileInfo.Name);
						m_fswMonitoredMedia.IncludeSubdirectories = true;
						m_fswMonitoredMedia.NotifyFilter = OpenNETCF.IO.NotifyFilters.LastWrite | OpenNETCF.IO.NotifyFilters.FileName;
						m_fswMonitoredMedia.Changed += new OpenNETCF.IO.FileSystemEventHandler(fswMonitoredMedia_Changed);
						m_fswMonitoredMedia.EnableRaisingEvents = true;
						break;

					default:
						break;
				}
			}
			catch (Exception exc)
			{
				Global.HandleError(this, exc, "fsw_Created()", "Fehler im FSW!");
			}
		}

		/// <summary>
		/// Returns true only when the file exists and was added to the tracked list. It waits 200
		/// ms, then up to 2 more seconds, for the file to appear, so the calling thread can block
		/// about 2.2 s. Early returns inside the try still run the finally block, which tears down
		/// the follow-up watchers and re-enables the global watcher.
		/// </summary>
		private bool NewMediaFileTracked(FileInfo aFileInfo, MediaTypes aMediaType)
		{
			bool retVal = false;
			try
			{
				Thread.Sleep(200);
				if (!File.Exists(aFileInfo.FullName))
				{
					if (App.DebugModeOn)
						DebugLog.Instance.REPORT(string.Format("File {0} does not exist. Wait 2 seconds...", aFileInfo.FullName));

					Thread.Sleep(2000);
					if (!File.Exists(aFileInfo.FullName))
					{
						if (App.DebugModeOn)
							DebugLog.Instance.DEBUG3(string.Format("File {0} still does not exist.", aFileInfo.FullName));

						return false;
					}
				}

				// Once the file exists, the follow-up watchers for it are no longer needed.
				Disable_FSWMonitoredChangedRenamed();
				Disable_FSWWavCreated();

				// With an empty owner ID the file is not queued and the method returns false.
				if (!string.IsNullOrEmpty(App.Instance.CurrentMediaOwnerInfo.MediaOwnerID))
				{
					if (aMediaType == MediaTypes.Image)
						AddTrackedMediaToList(aFileInfo, MediaFileTypes.Image);
					else if (aMediaType == MediaTypes.Sound)
						AddTrackedMediaToList(aFileInfo, MediaFileTypes.Sound);
					else if (aMediaType == MediaTypes.Video)
						AddTrackedMediaToList(aFileInfo, MediaFileTypes.Video);
					else
						return false;

					// In multi-capture mode files just accumulate in the list; otherwise a delayed
					// check is scheduled so the user is asked about them.
					if (App.Instance.MultiMediaCapture)
						retVal = true;
					else
					{
						CheckTrackedMedia();
						retVal = true;
					}
				}
				else if (App.DebugModeOn)
					DebugLog.Instance.DEBUG3("No valid OwnerID");
			}
			catch (Exception exc)
			{
				Global.HandleError(this, exc, "NewMediaFileTracked()", "Fehler beim Hinzufügen einer Media-Datei!");
			}
			finally
			{
				Disable_FSWMonitoredChangedRenamed();
				Disable_FSWWavCreated();
				EnableDisable_FSWGlobalMedia(true);
			}

			if (App.DebugModeOn)
				DebugLog.Instance.DEBUG3("NewMediaFileTracked = " + retVal);

			return retVal;
		}

		// Holds the pending one-shot check timer so it stays referenced until it fires.
		private System.Threading.Timer _mediaCheckTimer;

		/// <summary>
		/// Schedules one delayed check. The first call sets _mediaCheckInProgress and starts a 500
		/// ms timer; the -1 period means it fires only once. Calls made before the check finishes
		/// return at once, but their files are already in the list. For example, files queued at 0
		/// ms and 300 ms are both handled by the check at 500 ms.
		/// </summary>
		private void CheckTrackedMedia()
		{
			if (App.DebugModeOn)
				DebugLog.Instance.DEBUG3("MediaCheckInProgress=" + _mediaCheckInProgress);

			if (_mediaCheckInProgress)
				return;

			_mediaCheckInProgress = true;
			// Any earlier timer is disposed before the field is overwritten.
			if (_mediaCheckTimer != null)
				_mediaCheckTimer.Dispose();
			_mediaCheckTimer = new System.Threading.Timer(CheckTrackedMedia_Callback, null, 500, -1); //500 ms
		}

		private void CheckTrackedMedia_Callback(Object stateInfo)
		{
			// The timer fires on a thread-pool thread, so the check is marshalled to the UI thread
			// with a blocking Invoke.
			this.Invoke(new EventHandler(DoCheckTrackedMedia));
		}

		/// <summary>
		/// Runs the delayed check on the UI thread. If the edition check fails, the form closes.
		/// Queued media is accepted only when the owner type is mpj_ or the current protocol is
		/// editable; otherwise the user is warned and the queue is discarded. The in-progress flag
		/// is reset in finally, so a later CheckTrackedMedia can schedule again even after an
		/// exception.
		/// </summary>
		private void DoCheckTrackedMedia(object sender, EventArgs e)
		{
			try
			{
				if (!Global.CheckPRPEdition())
				{
					base.Close();
					return;
				}

				if (App.DebugModeOn)
					DebugLog.Instance.DEBUG3("Check for new media");

				if (m_trackedMediaList != null && m_trackedMediaList.Count > 0)
				{
					if (App.DebugModeOn)
						DebugLog.Instance.DEBUG3("New media recognized");

					MediaOwnerInfo mInfo = App.Instance.CurrentMediaOwnerInfo;
					if (mInfo.MediaOwnerType == MediaOwnerTypes.mpj_ ||
						App.Instance.DataMan.CurrentProtocolIsEditable)
					{
						if (App.Instance.ShowMediaTrackDialog)
						{
							// With the dialog option on, the user confirms through a popup that
							// closes itself after 5 seconds.
							string message = GetMediaTrackedMessage(m_trackedMediaList);
							ShowMediaTrackedInfo(message, 5);
						}
						else
						{
							// Without the dialog, the form is brought to the front and the files
							// are attached directly.
							Activate();
							AddTrackedMediaFiles();
						}
					}
					else
					{
						MsgBox.ShowWarning("Neue Medien werden nicht zugeordnet!\nDas aktuelle Protokoll ist gesperrt und kann nur betrachtet werden!\nNur das letzte Protokoll im Projekt kann bearbeitet werden.");

						m_trackedMediaList.Clear();
						m_trackedMediaList.TrimExcess();
					}
				}
				else
				{
					if (App.DebugModeOn)
						DebugLog.Instance.DEBUG3("No tracked media");
				}
			}
			finally
			{
				_mediaCheckInProgress = false;
			}
		}

		/// <summary>
		/// Builds the German summary for the popup, listing images, voice messages and videos in
		/// that order, separated by ", ". Counts come from m_trackedMediaList; the argument is only
		/// checked for null, and a null argument returns null. The verb is plural once any single
		/// count exceeds 1. For example, 2 images and 1 sound give "2 Bilder, 1 Sprachnachricht
		/// werden …", while 1 image and 1 sound give "1 Bild, 1 Sprachnachricht wird …".
		/// </summary>
		private string GetMediaTrackedMessage(List<MediaTrackedInfo> aTrackedMediaList)
		{
			string msg = null;
			if (aTrackedMediaList != null)
			{
				bool isPlural = false;
				int cnt = m_trackedMediaList.FindAll(delegate(MediaTrackedInfo media) { return media.FileType == MediaFileTypes.Image; }).Count;
				if (cnt == 1)
				{
					msg = "1 Bild";
				}
				else if (cnt > 1)
				{
					msg = string.Format("{0} Bilder", cnt);
					isPlural = true;
				}

				cnt = m_trackedMediaList.FindAll(delegate(MediaTrackedInfo media) { return media.FileType == MediaFileTypes.Sound; }).Count;
				if (cnt == 1)
				{
					if (!string.IsNullOrEmpty(msg))
						msg += ", ";
					
					msg += "1 Sprachnachricht";
				}
				else if (cnt > 1)
				{
					if (!string.IsNullOrEmpty(msg))
						msg += ", ";
					
					msg += string.Format("{0} Sprachnachrichten", cnt);
					isPlural = true;
				}

				//Video
				cnt = m_trackedMediaList.FindAll(delegate(MediaTrackedInfo media) { return media.FileType == MediaFileTypes.Video; }).Count;
				if (cnt == 1)
				{
					if (!string.IsNullOrEmpty(msg))
						msg += ", ";
					
					msg += "1 Video";
				}
				else if (cnt > 1)
				{
					if (!string.IsNullOrEmpty(msg))
						msg += ", ";
					
					msg += string.Format("{0} Videos", cnt);
					isPlural = true;
				}
				
				//Video-End

				msg += isPlural ? " werden" : " wird";
				msg += " dem aktuellen Eintrag zugeordnet.";
			}

			return msg;
		}

		/// <summary>
		/// Brings the form forward and pumps pending messages before the popup appears. On
		/// DialogResult.OK the queued files are attached; any other result discards them. If
		/// showing the popup throws, the exception is only logged and the queue is left as it is.
		/// </summary>
		private void ShowMediaTrackedInfo(string aMediaInfo, int aAutoCloseDelay_Seconds)
		{
			Activate();
			Application.DoEvents();
			try
			{
				TrackedMediaPopup popup = FormFactory.Create<TrackedMediaPopup>();
				popup.ShowAutoClosePopup(aMediaInfo, aAutoCloseDelay_Seconds);
				if (popup.DialogResult == DialogResult.OK)
					AddTrackedMediaFiles();
				else
				{
					//clear tracked media
					m_trackedMediaList.Clear();
					m_trackedMediaList.TrimExcess();

					if (App.DebugModeOn)
						DebugLog.Instance.REPORT("New Media not accepted!");

					return;
				}
			}
			catch (Exception exc)
			{
				DebugLog.Instance.REPORT(exc);
			}
		}

		/// <summary>
		/// Creates the list on first use. Duplicates are judged by List.Contains, which means by
		/// MediaTrackedInfo's Equals.
		/// </summary>
		private void AddTrackedMediaToList(FileInfo aTrackedMediaFileInfo, MediaFileTypes aMediaFileType)
		{
			if (App.DebugModeOn)
				DebugLog.Instance.DEBUG3(string.Format("Add [{0}] {1} to trackList if not exist", aMediaFileType, aTrackedMediaFileInfo.FullName));

			if (m_trackedMediaList == null)
				m_trackedMediaList = new List<MediaTrackedInfo>();

			MediaTrackedInfo info = new MediaTrackedInfo(aTrackedMediaFileInfo, aMediaFileType);
			if (!m_trackedMediaList.Contains(info))
			{
				m_trackedMediaList.Add(info);

				if (App.DebugModeOn)
					DebugLog.Instance.DEBUG3("Media added to tracklist");
			}
		}

		/// <summary>
		/// Attaches every queued file to the current media owner. The global watcher is off while
		/// files are moved, so the moves are not picked up as new media. The finally block always
		/// empties the queue and re-enables the watcher, including when the owner ID is empty, the
		/// list is empty or no target folder is returned.
		/// </summary>
		private void AddTrackedMediaFiles()
		{
			try
			{
				string currentMediaOwnerID = App.Instance.CurrentMediaOwnerInfo.MediaOwnerID;
				if (m_trackedMediaList != null && m_trackedMediaList.Count > 0 && !string.IsNullOrEmpty(currentMediaOwnerID))
				{
					EnableDisable_FSWGlobalMedia(false);
					
					string currentProjectID = App.Instance.DataMan.CurrentProjectID;
					MediaOwnerTypes mediaOwnerType = App.Instance.CurrentMediaOwnerInfo.MediaOwnerType;
                    string currentProtocolID = Global.Get_ProtocolIDByMediaOwnerType(mediaOwnerType);
                    string mediaTargetDir = Global.CreateMediaDir(mediaOwnerType, currentMediaOwnerID);

                    int cntAdded = 0;
                    // If no target folder can be created, no file is moved, yet the queue is still
                    // cleared in finally.
                    if (mediaTargetDir != null)
                    {
                        foreach (MediaTrackedInfo media in m_trackedMediaList)
                        {
                            // Files that vanished since they were queued are skipped and only
                            // logged.
                            if (!File.Exists(media.File.FullName))
                            {
                                if (App.DebugModeOn)
                                    DebugLog.Instance.REPORT(string.Format("File not found: {0}", media.File.FullName));

                                continue;
                            }

                            string targetmediaFileName = Global.CreateMediaFileName(media.File);
                            string targetFileNameWithPath = Path.Combine(mediaTargetDir, targetmediaFileName);
                            
                            // The creation time is read before the move and stored as the media
                            // date.
                            DateTime fileChangeDate = media.File.CreationTime; 
                            try
                            {
                                // The Hidden flag is cleared; a failure here is logged, and the
                                // move is still attempted.
                                media.File.Attributes = media.File.Attributes & ~FileAttributes.Hidden;
                            }
                            catch
                            {
                                DebugLog.Instance.REPORT("Could not set file attributes");
                            }

                            try
                            {                               
                                if (App.DebugModeOn)
                                    DebugLog.Instance.DEBUG3(string.Format("Move Media: {0} >>> {1}",
                                        media.File.Name, targetFileNameWithPath));

                                // The move comes before registration, so a failed move leaves no
                                // database record for that file.
                                File.Move(media.File.FullName, targetFileNameWithPath);
                                bool newMediaAdded;
                                ProjectMediaItem medInfo = App.Instance.DataMan.ProjectMedias.AddNewProjectMedia(
                                    currentProjectID, currentProtocolID, targetmediaFileName, media.FileType, currentMediaOwnerID, mediaOwnerType.ToString(),
                                    fileChangeDate, out newMediaAdded);

                                // A sync entry is added, and the file counted, only when
                                // AddNewProjectMedia reports a newly created record.
                                if (newMediaAdded)
                                {
                                    cntAdded++;
                                    App.Instance.DataMan.AddSyncFileInfo(medInfo.ID, targetFileNameWithPath,
                                        SyncFileTypes.MediaFile, medInfo.ModifyDate);
                                }
                            }
                            catch (IOException ioExc)
                            {
                                // I/O errors show a 2-second hint and the loop continues with the
                                // next file; other errors are only logged.
                                ShowAutoHideInfo(ioExc.Message, 2000);
                                DebugLog.Instance.REPORT(ioExc);
                                continue;
                            }
                            catch (Exception exc)
                            {
                                DebugLog.Instance.REPORT(exc);
                                continue;
                            }
                        }

					    if (App.DebugModeOn)
						    DebugLog.Instance.DEBUG3(string.Format("{0} MediaItems added (sum: {1})", cntAdded, App.Instance.DataMan.ProjectMedias.Items.Count));
					
					    // Follow-up work runs only if at least one new record was created; saving
					    // sits in finally, so it happens even if refreshing the list or toolbar
					    // throws.
					    if (cntAdded > 0)
					    {
						    try
						    {
							    frmMediaList frmMedias = FormFactory.Get<frmMediaList>();
							    if (frmMedias != null && frmMedias.Visible)
								    frmMedias.RefreshMediaList(SelectTypes.First);
							
							    // The returned flag tells UpdateAfterNewMedia whether the protocol
							    // tab is involved.
							    bool isProtocolTab = I_UpdateMediaToolbarButton(mediaOwnerType, currentMediaOwnerID, currentProtocolID);
							    App.Instance.DataMan.UpdateAfterNewMedia(mediaOwnerType, currentMediaOwnerID, isProtocolTab);
						    }
						    finally
						    {
							    PerformSave(false, false);
						    }
					    }
                    }
				}
			}
			catch (Exception exc)
			{
				Global.HandleError(this, exc, "AddTrackedMediaFiles()", "Fehler beim Zuweisen einer Media-Datei.");
			}
			finally
			{
				m_trackedMediaList.Clear();
				m_trackedMediaList.TrimExcess();
				
				EnableDisable_FSWGlobalMedia(true);
			}
        }

        /// <summary>
        /// Calls Get_ProcessPrognoseState 10,000 times with fixed inputs and a single reused bit
        /// field, then shows the elapsed milliseconds in a message box.
        /// </summary>
        private void menuItem1_Click_1(object sender, EventArgs e)
        {
            DateTime p = new DateTime(2008, 04, 02);
            DateTime b = new DateTime(2008, 04, 02);
            DateTime pd = new DateTime(2008, 06, 23);
            DateTime now = DateTime.Now;
            int eff = 90;

            ProcessBitField newProcessBitField = new ProcessBitField();
            Stopwatch sw = Stopwatch.StartNew();
            for (int i = 0; i < 10000; i++)
            {
                ProjectProcessItemCollection.Get_ProcessPrognoseState(p, b, pd, now, eff, ref newProcessBitField);
            }
            sw.Stop();
            System.Windows.Forms.MessageBox.Show("10000 x Prognose:\r\n" + sw.ElapsedMilliseconds);
        }

		/// <summary>
		/// Saves before opening the main menu; returning true reports the button as handled to the
		/// base form.
		/// </summary>
		protected override bool OnLeftTitleButton()
		{
			PerformSave(false, true);
			ShowMainMenu();
			
			return true;
		}

		protected override bool OnRightTitleButton()
		{
            // Minimizes the form through the native ShowWindow call on its handle.
            Display.ShowWindow(this.Handle, 6); // SW_MINIMIZE
			return true;
		}

		/// <summary>
		/// The left footer button opens the view menu. The middle button saves an editable
		/// protocol, re-initializes and enables the watchers, then opens the media list for the
		/// current owner. Other buttons do nothing.
		/// </summary>
		protected override void OnFooterButton(FooterButton button)
		{	
			switch(button)
			{
				case FooterButton.Left:
					ShowViewMenu();
					break;

				case FooterButton.Middle:
					if (App.Instance.DataMan.CurrentProtocolIsEditable)
						PerformSave(false, false);

                    InitFilesytemwatcher(true);
                    EnableDisable_FSWGlobalMedia(true);
					Global.ShowMediaList(this, App.Instance.CurrentMediaOwnerInfo.MediaOwnerType, App.Instance.CurrentMediaOwnerInfo.MediaOwnerID, null);
					break;
			}
		}

		/// <summary>
		/// Builds the main menu once and returns true when it exists. Icons are 40×40 in hi-res
		/// mode and 20×20 otherwise. Normal and selected images are added pairwise in the same
		/// order, so index i means the same entry in both lists. The scale factor is the form's
		/// auto-scale height over 96; for example, 192 gives 2.0. Failure is reported and returns
		/// false.
		/// </summary>
		private bool InitMainMenu()
		{
			if (m_mainMenu == null)
			{
				try
				{
                    if (App.HiResMode)
                    {
                        this.imgListMenu.ImageSize = new Size(40, 40);
                        this.imgListMenu_Sel.ImageSize = new Size(40, 40);
                    }
                    else
                    {
                        this.imgListMenu.ImageSize = new Size(20, 20);
                        this.imgListMenu_Sel.ImageSize = new Size(20, 20);
                    }

                    imgListMenu.Images.Add(ImageFactory.LoadImage(App.HiResMode, false, "menu_address.png"));
                    imgListMenu_Sel.Images.Add(ImageFactory.LoadImage(App.HiResMode, false, "menu_address_sel.png"));
                    imgListMenu.Images.Add(ImageFactory.LoadImage(App.HiResMode, false, "menu_doc.png"));
                    imgListMenu_Sel.Images.Add(ImageFactory.LoadImage(App.HiResMode, false, "menu_doc_sel.png"));
                    imgListMenu.Images.Add(ImageFactory.LoadImage(App.HiResMode, false, "menu_sync.png"));
                    imgListMenu_Sel.Images.Add(ImageFactory.LoadImage(App.HiResMode, false, "menu_sync_sel.png"));
                    imgListMenu.Images.Add(ImageFactory.LoadImage(App.HiResMode, false, "menu_settings.png")); 
                    imgListMenu_Sel.Images.Add(ImageFactory.LoadImage(App.HiResMode, false, "menu_settings_sel.png"));
                    imgListMenu.Images.Add(ImageFactory.LoadImage(App.HiResMode, false, "menu_about.png"));
                    imgListMenu_Sel.Images.Add(ImageFactory.LoadImage(App.HiResMode, false, "menu_about_sel.png"));
                    imgListMenu.Images.Add(ImageFactory.LoadImage(App.HiResMode, false, "menu_close.png"));
                    imgListMenu_Sel.Images.Add(ImageFactory.LoadImage(App.HiResMode, false, "menu_close_sel.png"));

					m_mainMenu = new PopupMenu(this, PopupMenu.PopupStyle.TopDown, imgListMenu, imgListMenu_Sel, 160, CurrentAutoScaleDimensions.Height / 96f);
					m_mainMenu.MenuClick += new Action<object, PopupMenu.ClickEventArgs>(MainPopupMenu_MenuClick);
					m_mainMenu.VisibleChanged +=new Action<bool>(MainPopupMenu_VisibleChanged);

					m_mainMenuData = new List<object>();
					// Each Image value is the position of that entry's icon pair in the image
					// lists above.
					m_mainMenuData.Add(new PopupMenu.MenuItem { ID = (int)MainMenuItems.Address, Description = "Adressen", Image = 0 });
					m_mainMenuData.Add(new PopupMenu.MenuItem { ID = (int)MainMenuItems.Documents, Description = "PC-Dokumente", Image = 1 });
					m_mainMenuData.Add(new PopupMenu.MenuItem { ID = (int)MainMenuItems.DBSync, Description = "Synchronisation", Image = 2 });
					m_mainMenuData.Add(new PopupMenu.MenuItem { ID = (int)MainMenuItems.Settings, Description = "Einstellungen", Image = 3 });
					m_mainMenuData.Add(new PopupMenu.MenuItem { ID = (int)MainMenuItems.About, Description = "Info über", Image = 4 });
					m_mainMenuData.Add(new PopupMenu.MenuItem { ID = (int)MainMenuItems.Quit, Description = "Beenden", Image = 5 });

					m_mainMenu.SetDataSource(m_mainMenuData);
					return true;
				}
				catch (Exception exc)
				{
					Global.HandleError(this, exc, "toolbarMain_SelectionChanging()", "Fehler beim Seitenwechsel!");
					return false;
				}
			}
			else
				return true;
		}

		private void ShowMainMenu()
		{
			// The menu is shown only if building it succeeded, anchored to the title toolbar.
			if (InitMainMenu())
				m_mainMenu.Popup(this.toolbarAppTitle.Bounds);
		}

		/// <summary>
		/// Address and document entries require a current project. Settings fills cdi only when the
		/// data location changed; after the user confirms, the data folder is copied. Any failure
		/// of the About dialog is swallowed. Quit closes the form.
		/// </summary>
		private void MainPopupMenu_MenuClick(object sender, PopupMenu.ClickEventArgs e)
		{
			switch ((MainMenuItems)e.ID)
			{
				case MainMenuItems.Address:
					if (App.Instance.DataMan.Projects.CurrentProjectDefined)
						ShowContactListForm( ContactSourceTypes.PRP_All, ContactChoiceTypes.OnlyShow, null);
					else
						MsgBox.ShowMessage("Bitte wählen Sie erst ein Projekt aus.");
					break;
				
				case MainMenuItems.Documents:
					if (App.Instance.DataMan.Projects.CurrentProjectDefined)
						Global.OpenPCDocumentsDir();
					else
						MsgBox.ShowMessage("Bitte wählen Sie erst ein Projekt aus.");
					break;
				
				case MainMenuItems.DBSync:
					ShowDBSyncForm(DBSyncOptions.Normal);
					break;
				
				case MainMenuItems.Settings:
					CopyDirInfo cdi; //if the folder of the db|files should be changed, this info is filled
					ShowOptionsForm(false, out cdi);
					Application.DoEvents();
                    if (cdi != null)
                    {
                        if (MsgBox.AskYesNo(string.Format("Sie haben den Speicherort für die Daten auf '{0}' geändert.\n\nDer Kopiervorgang wird jetzt gestartet und kann einige Zeit in Anspruch nehmen.", cdi.DestDrive),
                            true, "OK", "Abbrechen"))
                        {
                            Application.DoEvents();
                            CopyDataFolder(cdi);
                        }
                    }
					break;
				
				case MainMenuItems.About:
					try
					{
						frmAbout about = new frmAbout();
						about.ShowDialog();
						about.Dispose();
					}
					catch
					{
					}
					break;
				
				case MainMenuItems.Quit:
					base.Close();
					break;
			}
		}

		private void MainPopupMenu_VisibleChanged(bool isVisible)
		{
			// Clears the title toolbar selection when the menu closes so the button does not stay
			// highlighted.
			if (!isVisible)
				this.toolbarAppTitle.SelectedIndex = -1;
		}

		/// <summary>
		/// On first use, turns the left footer item into a plain button, creates a bottom-up menu
		/// 120 units wide and fills it. Each call then shows the menu above the footer toolbar.
		/// </summary>
		private void ShowViewMenu()
		{
			if (this.m_viewMenu == null)
			{
				ToolbarItem item = base.GetFooterItem(FooterButton.Left);
				item.ToolbarItemBehavior = ToolbarItemBehaviorType.Button;
				
				this.m_viewMenu = new PopupMenu(this, PopupMenu.PopupStyle.BottomUp, null, null, 120, CurrentAutoScaleDimensions.Height / 96f);
				this.m_viewMenu.MenuClick += new Action<object, PopupMenu.ClickEventArgs>(ViewPopupMenu_MenuClick);
				this.m_viewMenu.VisibleChanged += new Action<bool>(ViewPopupMenu_VisibleChanged);
				
				UpdateViewMenuItems(true);
			}

			this.m_viewMenu.Popup(this.toolbarFooter.Bounds);
		}

		/// <summary>
		/// Rebuilds the entries only when forced or when they were built before, so calls made
		/// before the menu exists do nothing. Projects always come first; the optional tabs are
		/// added only in the All state, each controlled by its App flag.
		/// </summary>
		private void UpdateViewMenuItems(bool aForceUpdate)
		{
			if (aForceUpdate || m_viewMenuData != null)
			{
				m_viewMenuData = new List<object>();
				m_viewMenuData.Add(new PopupMenu.MenuItem { ID = (int)TabControlPages.Project, Description = "Projekte", Image = -1 });

				// Any state other than ProjectAndProtocol or All offers only the project list.
				if (m_curTabActivationState == TabActivationStates.ProjectAndProtocol)
				{
					m_viewMenuData.Add(new PopupMenu.MenuItem { ID = (int)TabControlPages.Protocol, Description = "Protokolle", Image = -1 });
				}
				else if (m_curTabActivationState == TabActivationStates.All)
				{
					m_viewMenuData.Add(new PopupMenu.MenuItem { ID = (int)TabControlPages.Protocol, Description = "Protokolle", Image = -1 });
					m_viewMenuData.Add(new PopupMenu.MenuItem { ID = (int)TabControlPages.Schedule, Description = "Infos", Image = -1 });
					
					if (App.Instance.ShowMembers)
						m_viewMenuData.Add(new PopupMenu.MenuItem { ID = (int)TabControlPages.Member, Description = "Teilnehmer", Image = -1 });
					
					if (App.Instance.ShowCompanies)
						m_viewMenuData.Add(new PopupMenu.MenuItem { ID = (int)TabControlPages.Company, Description = "Firmen", Image = -1 });
					
					if (App.Instance.ShowProcesses)
						m_viewMenuData.Add(new PopupMenu.MenuItem { ID = (int)TabControlPages.Process, Description = "Vorgänge", Image = -1 }); 
					
					if (App.Instance.ShowReports)
						m_viewMenuData.Add(new PopupMenu.MenuItem { ID = (int)TabControlPages.Report, Description = "Reports", Image = -1 });
				}

				if (this.m_viewMenu != null)
					this.m_viewMenu.SetDataSource(m_viewMenuData);
			}
		}

		private void ViewPopupMenu_MenuClick(object sender, PopupMenu.ClickEventArgs e)
		{
			// The entry ID is used directly as the toolbar index, so each TabControlPages value
			// must equal its item's position in toolbarMain.
			this.toolbarMain.SelectedIndex = (int)e.ID;
		}

		private void ViewPopupMenu_VisibleChanged(bool isVisible)
		{
			if (!isVisible)
				this.toolbarFooter.SelectedIndex = -1;
		}

		/// <summary>
		/// True only when the point hits the tab that is currently selected.
		/// </summary>
		private bool IsSelectedTabAtPoint(Point aPoint)
		{
			ToolbarItem item = this.toolbarMain.GetItemAtPoint(aPoint);
			if (item != null && item == this.toolbarMain.Items[this.toolbarMain.SelectedIndex])
				return true;

			return false;
		}
		/// <summary>
		/// A tap on the already selected tab resets that page to its top level. Taps are ignored
		/// while m_ignoreMouseDownAfterTabChange is set. For the project tab, the project list is
		/// brought forward and the toolbar switches to ProjectOnly. Protocol, process and report
		/// pages are reset only if their getter returns a page. Other tabs ignore the tap.
		/// </summary>
		private void toolbarMain_MouseDown(object sender, MouseEventArgs e)
		{	
			if (m_ignoreMouseDownAfterTabChange)
				return;

			switch (m_curSelTabType)
			{
				case TabControlPages.Project:
					if (IsSelectedTabAtPoint(new Point(e.X, e.Y)))
					{
						((Control)this.advListEx_Projects).BringToFront();
						I_SetCaption("Projekte");
						UpdateToolbarState(TabActivationStates.ProjectOnly);
					}
					break;
				
				case TabControlPages.Protocol:
					if (IsSelectedTabAtPoint(new Point(e.X, e.Y)))
					{
						Page_Protocol pageProtocol = GetPageProtocol(false);
						if (pageProtocol != null)
							pageProtocol.SetCurrentProtocolState(false);
					}
					break;
				
				case TabControlPages.Process:
					if (IsSelectedTabAtPoint(new Point(e.X, e.Y)))
					{
						Page_Process pageProcess = GetPageProcess(false);
						if (pageProcess != null)
						{
							// The request page is set before the state update.
							pageProcess.CurrrentRequestPage = Page_Process.RequestPage.Process;
							pageProcess.SetCurrentProcessState(false);
						}
					}
					break;
				
				case TabControlPages.Report:
					if (IsSelectedTabAtPoint(new Point(e.X, e.Y)))
					{
						Page_Report pageReport = GetPageReport(false);
						if (pageReport != null)
						{
							// The request page is set before the state update.
							pageReport.CurrrentRequestPage = Page_Report.RequestPage.Report;
							pageReport.SetCurrentReportState(false);
						}
					}
					break; 
			}
		}
		#endregion
	}
}
