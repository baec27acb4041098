/*
 * Shows the media items of one owner (photos, voice notes, text notes, videos, other documents) in
 * a list, filters them by a bit-flag filter, opens the selected item, and records new voice notes
 * or hands off to the camera and note editor. ShowMediaListDialog loads the items through
 * RefreshMediaList, which sorts them newest first. Build_MediaList then rebuilds one row per
 * filtered item in the same order, so a row index is also an index into m_mediaItems_filtered.
 * Selecting a row sets m_Action and the left footer label, and DoAction carries the action out.
 * Image rows get their thumbnails from GetCachedThumbnail, which queues IDs for a background
 * worker: DoWork writes the image into ImageCache, and RunWorkerCompleted redraws that row and
 * starts the next ID. m_Mutex guards the queue and the filtered list, which the worker thread and
 * the form share.
 */
using Resco.Controls.AdvancedList;
using Resco.Controls.ImageBox;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using sydaNia.MobileLib;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.Controls;
using sydaNia.MobileLib.RescoEx;
using DrawingImage = System.Drawing.Image;
using ImageFormat = Resco.Controls.ImageBox.ImageFormat;

// ReSharper disable InconsistentNaming
namespace sydaNia.Mobile
{
    /// <summary>
    /// Form zum Anzeigen/Verwalten der Media-Items.
    /// </summary>
    public class frmMediaList : BaseForm, IThumbnail
    {

        #region UI-Handling

        /// <summary>
        /// Design-time instances skip everything after InitializeComponent. InitMediaList must run
        /// before the filter state is set, because the empty-list handler binds to the configured
        /// list.
        /// </summary>
        public frmMediaList()
        {

            InitializeComponent();

            if (Static.IsDesignTime == false)
            {
                InitBWorker_CreateThumbnail();
                InitMediaList();
                InitImageButtons();
                // Starting with All also selects the "filter off" button image and the "no
                // media assigned" empty-list text.
                m_currentFilter = MediaFilter.All;
                this.UpdateMediaFilterState(m_currentFilter);
            }

        }

        #endregion

        /// <summary>
        /// This is the action the left footer button runs on the selected row. SetAction sets it
        /// and DoAction reads it.
        /// </summary>
        private enum Media_Action
        {
            None = 0,
            ImageViewer = 1,
            TextEditor = 2,
            SoundPlay = 3,
            VideoPlay = 4,
            ShellExecute = 5,
        }

        /// <summary>
        /// This is the hosting page. It opens the note editor, refreshes the media toolbar button
        /// and saves after a new recording, and it is only null-checked on the note paths.
        /// </summary>
        IPageControl m_parent;
        /// <summary>
        /// This becomes true only when a voice recording is stored. ShowMediaListDialog returns it
        /// to tell the caller that data changed.
        /// </summary>
        private bool m_bDirty = false;
        /// <summary>
        /// Icons for rows without a photo, at m_ImgCellSize. Row column 1 holds an index into this
        /// list in the order InitMediaImageList adds them, so a resource that fails to load shifts
        /// every later index.
        /// </summary>
        private ImageList imgListMedia;
        private Media_Action m_Action;

        /// <summary>
        /// This is the queue of media IDs waiting for a thumbnail. GetCachedThumbnail adds an ID
        /// only if it is not already queued. DoWork removes the ID it was started with.
        /// </summary>
        private List<string> m_listThumbWorker;
        /// <summary>
        /// One worker makes one thumbnail at a time. The next ID starts only from
        /// RunWorkerCompleted or from GetCachedThumbnail when the worker is idle.
        /// </summary>
        private BackgroundWorker m_BW_CreateThumbnail;

        /// <summary>
        /// Bit flags. ShowFilterOptions sets and clears single bits, and UpdateMediaFilterState
        /// treats only the exact All value as unfiltered.
        /// </summary>
        private MediaFilter m_currentFilter;
        private string m_headerText;
        /// <summary>
        /// Size of the image cell of template 0, read in InitMediaList. Icons and thumbnails are
        /// all made at this size.
        /// </summary>
        private Size m_ImgCellSize;
        private string m_mediaFolder;
        /// <summary>
        /// Every item of the owner, newest first. The filtered list is derived from it on each
        /// rebuild.
        /// </summary>
        private List<ProjectMediaItem> m_mediaItems_all;
        /// <summary>
        /// Items shown in the list, in row order. Both the UI thread and the worker read it, so it
        /// is only replaced under m_Mutex.
        /// </summary>
        private List<ProjectMediaItem> m_mediaItems_filtered;
        private string m_MediaOwnerID;
        private string m_MediaOwnerProtocolID;
        private MediaOwnerTypes m_MediaOwnerType;

        /// <summary>
        /// This is the last audio path built by GetSelectedAudioNotePath. It is kept even when the
        /// file does not exist.
        /// </summary>
        private string curAudioPath;
        /// <summary>
        /// This is created on the first call to UpdateMediaFilterState and only gets new text after
        /// that.
        /// </summary>
        private EmptyListHandler curEmptyListHandler = null;

        #region public

        public IPageControl IParent
        {
            // This must be set before the voice-note path runs, because that path calls the parent
            // without a null check.
            set { m_parent = value; }
            get { return m_parent; }
        }

        /// <summary>
        /// The owner type, ID and protocol ID below select which media RefreshMediaList loads, so
        /// they must be set before ShowMediaListDialog.
        /// </summary>
        public MediaOwnerTypes CurrentMediaOwnerType
        {
            get { return m_MediaOwnerType; }
            set { m_MediaOwnerType = value; }
        }
        public string CurrentMediaOwnerID
        {
            get { return m_MediaOwnerID; }
            set { m_MediaOwnerID = value; }
        }
        public string CurrentMediaOwnerProtID
        {
            get { return m_MediaOwnerProtocolID; }
            set { m_MediaOwnerProtocolID = value; }
        }
        /// <summary>
        /// If this is left empty, UpdateMediaFolderIfNull derives it from the owner type and ID at
        /// the next refresh. ResetMediaListInfo clears it when the dialog closes.
        /// </summary>
        public string MediaFolder
        {
            get { return m_mediaFolder; }
            set { m_mediaFolder = value; }
        }
        /// <summary>
        /// Setting this only stores the flags. The list and the filter button change at the next
        /// rebuild or UpdateMediaFilterState call.
        /// </summary>
        public MediaFilter CurrentMediaFilter
        {
            get { return m_currentFilter; }
            set { m_currentFilter = value; }
        }
        public string HeaderText
        {
            get { return m_headerText; }
            set { m_headerText = value; }
        }
        public bool ToolbarVisible
        {
            get { return toolpMedia.Visible; }
            set { toolpMedia.Visible = value; }
        }

        /// <summary>
        /// Gibt Thumbnail anhand der MediaID zurück.
        /// </summary>
        /// <param name="photoID">MediaID/PhotoID.</param>
        /// <param name="thumbSize">Ummesste Grösse.</param>
        /// <returns>Thumbnail.</returns>
        public DrawingImage I_GetThumbnail(string photoID, Size thumbSize)
        {
            return GetCachedThumbnail(photoID);
        }

        #endregion

        #region UI-Handling  -  Events

        /// <summary>
        /// Cancelling the running worker sets CancellationPending, which stops GetCachedThumbnail
        /// and StartNextThumbnail from queuing or starting further thumbnails.
        /// </summary>
        private void frmMediaList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_BW_CreateThumbnail != null && m_BW_CreateThumbnail.WorkerInUse)
            {
                m_BW_CreateThumbnail.CancelAsync();
            }
        }

        protected override void OnFooterButton(BaseForm.FooterButton button)
        {
            // Schließen
            if (button == FooterButton.Right)
            {
                // Setting DialogResult on the modal form closes it, and ShowMediaListDialog then
                // runs ClearDialog.
                DialogResult = DialogResult.Cancel;
            }
            // Auswahl =>  Dialog ÖffnenX.
            else if (button == FooterButton.Left)
            {
                this.DoAction();
            }
        }

        /// <summary>
        /// Guards m_listThumbWorker and m_mediaItems_filtered between the UI thread and DoWork.
        /// Starting the worker also happens under it, so two starts cannot race.
        /// </summary>
        private object m_Mutex = new object();

        private delegate void UpdateListDelegate(Int32 rowIdx);
        
        /// <summary>
        /// Redraws one row so that its PhotoCell picks up the image that DoWork has just put into
        /// ImageCache.
        /// </summary>
        private void UpdateList(int aRowIndex)
        {
            advListEx_MediaList.DataRows[aRowIndex].Update();
        }

        /// <summary>
        /// This handles the result of one DoWork run. An int Result is a row index, a string Result
        /// is an error text, and null means nothing was produced. The handler then tries to start
        /// the next queued ID.
        /// </summary>
        private void m_BW_CreateThumbnail_RunWorkerCompleted(object sender,
                                                             RunWorkerCompletedEventArgs e)
        {
            try
            {
                // A cancelled run does not start the next thumbnail, so the queue stays as it is.
                if (e.Cancelled == true)
                {
                    return;
                }

                if (e.ErrorOccured == true)
                {
                    if (e.Result != null)
                    {
                        if (e.Result is string)
                        {
                            // A string error does not call StartNextThumbnail, so the remaining
                            // queue waits until GetCachedThumbnail starts the worker again.
                            MsgBox.ShowWarning(e.Result.ToString());
                        }
                        else if (e.Result is int)
                        {
                            // Thumbnail creation failed for this row. The row is switched to the
                            // icon templates 0 and 2, gets imgListMedia index 4 in column 1, and
                            // the queue moves on.
                            Int32 i = (Int32)e.Result;
                            Row row = advListEx_MediaList.DataRows[i];
                            row.TemplateIndex = 0;
                            row.SelectedTemplateIndex = 2;
                            Global.SetRowData(row, new RowDataAction(1, 4));
                            StartNextThumbnail();
                        }
                    }
                    return;
                }

                if (e.Result != null && e.Result is Int32)
                {
                    // The row redraw is passed through Invoke to the form's thread.
                    this.Invoke(new UpdateListDelegate(UpdateList), (Int32)e.Result);
                    // A collection is forced once the queue has drained, which is after a batch of
                    // bitmap work rather than after each image.
                    if (m_listThumbWorker.Count <= 0)
                    {
                        GC.Collect();
                    }
                }
                StartNextThumbnail();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This starts the worker on the head of the queue. It does nothing if the queue is missing
        /// or empty, if a cancel is pending, or if the worker is busy.
        /// </summary>
        private void StartNextThumbnail()
        {
            lock (m_Mutex)
            {
                if (m_listThumbWorker != null && m_listThumbWorker.Count > 0
                    && m_BW_CreateThumbnail.CancellationPending == false
                    && m_BW_CreateThumbnail.WorkerInUse == false)
                {
                    m_BW_CreateThumbnail.RunWorkerAsync(m_listThumbWorker[0]);
                }
            }
        }

        /// <summary>
        /// This runs on the worker thread. It takes the ID off the queue, makes the thumbnail and
        /// reports the filtered-list index of that item in e.Result.
        /// </summary>
        private void m_BW_CreateThumbnail_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bgWorker = (BackgroundWorker)sender;
            try
            {
                if (bgWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                if (e.Argument is string)
                {
                    string photoID;
                    // The whole step, including decoding the image, runs under the lock.
                    // Build_MediaList therefore cannot swap m_mediaItems_filtered between the
                    // index lookup and its use, and any UI call that takes m_Mutex waits until the
                    // image is done.
                    lock (m_Mutex)
                    {
                        photoID = (string)e.Argument;
                        if (m_listThumbWorker != null)
                        {
                            // The queue is null after ResetMediaListInfo. The ID is removed
                            // whether or not it succeeds, so a failed ID is not retried unless it
                            // is requested again.
                            m_listThumbWorker.Remove(photoID);
                        }
                        // A thumbnail that is already cached, or a cleared list, leaves Result
                        // null. The completion handler then only moves on to the next ID.
                        if (ImageCache.Contains(photoID) == false && m_mediaItems_filtered != null)
                        {
                            Int32 i = ProjectMediaItemCollection.GetProjectMediaIdxByID(m_mediaItems_filtered,
                                                                                        photoID);
                            // The item is not in the current filtered list, for example because
                            // the filter changed after it was queued, so nothing is produced.
                            if (i < 0)
                            {
                                return;
                            }
                            ProjectMediaItem m = m_mediaItems_filtered[i];
                            
                            DrawingImage img = CreateThumbnailImage(m_mediaFolder, m.Filename, m_ImgCellSize);
                            if (img != null)
                            {
                                ImageCache.Add(photoID, img);
                                // The index of the item in the filtered list equals its row index,
                                // because Build_MediaList adds one row per item in the same order.
                                e.Result = i;
                            }
                            else
                            {
                                // The failed ID has already been removed from the queue above.
                                e.ErrorOccured = true;
                                e.Result = i;
                                return;
                            }
                        }
                        else
                        {
                            e.Result = null;
                        }
                    }

                }
                else
                {
                    e.ErrorOccured = true;
                    e.Result = "Argument ist nicht vom Typ String!";
                }
            }
            catch (Exception ex)
            {
                // An exception during shutdown is reported as a cancel rather than an error, so no
                // warning box appears while the form closes.
                if (bgWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                
                e.ErrorOccured = true;
                App.Instance.LastError = "Fehler beim Erstellen des Thumbnails!\n" + ex.Message;
                // The message also goes to App.Instance.LastError. The completion handler shows it
                // as a warning.
                e.Result = App.Instance.LastError;
            }
        }

        /// <summary>
        /// Every row selection recomputes the footer action for that row.
        /// </summary>
        private void advListEx_MediaList_RowSelect(object sender, RowEventArgs e)
        {
            SetAction(e.RowIndex, false);
        }

        /// <summary>
        /// Up and Down move the active row one step and stop at the first and last rows. Enter runs
        /// the action of the selected row.
        /// </summary>
        private void advListEx_MediaList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                if (advListEx_MediaList.ActiveRowIndex < advListEx_MediaList.DataRows.Count - 1)
                {
                    advListEx_MediaList.ActiveRowIndex = advListEx_MediaList.ActiveRowIndex + 1;
                }
            }
            else if (e.KeyCode == Keys.Up)
            {
                if (advListEx_MediaList.ActiveRowIndex > 0)
                {
                    advListEx_MediaList.ActiveRowIndex = advListEx_MediaList.ActiveRowIndex - 1;
                }
            }
            else if (e.KeyCode == Keys.Enter)
            {
                DoAction();
            }
        }

        /// <summary>
        /// A tap on the image cell, which is cell 0, opens the item.
        /// </summary>
        private void advListEx_MediaList_CellClick(object sender, CellEventArgs e)
        {
            if (e.CellIndex == 0)
            {
                DoAction();
            }
        }

        private void advListEx_MediaList_MouseDown(object sender, MouseEventArgs e)
        {
            // The event coordinates are used as they are for the cell lookup.
            var ptScreen = new Point(e.X, e.Y);

            var args = this.advListEx_MediaList.GetCellAtPoint(ptScreen);
            if (args != null)
            {
                // A tap on the image of the row that is already active returns early, so the row
                // is not re-activated before CellClick opens the item.
                if (args.RowIndex == this.advListEx_MediaList.ActiveRowIndex
                    && args.CellIndex == 0)
                {
                    return;
                }

                this.advListEx_MediaList.ActiveRowIndex = args.RowIndex;
                this.advListEx_MediaList.EnsureVisible(args.RowIndex);
            }

        }

        /// <summary>
        /// Zum Ändern der Strings-Cell von autoHeight=false auf autoHeight=true per Doubleclick.
        /// </summary>
        private void advListEx_MediaList_DoubleClick(object sender, System.EventArgs e)
        {
            Point pt = MousePosition;
            Point ptScreen = new System.Drawing.Point(pt.X, MousePosition.Y);
            Point ptClient = advListEx_MediaList.PointToClient(ptScreen);

            CellEventArgs args = advListEx_MediaList.GetCellAtPoint(ptClient);
            if (args != null)
            {
                // Only a double-click on the description cell (cell 2) of the active row toggles
                // it. Both detail templates are switched together, so photo rows and icon rows
                // keep the same layout.
                if (args.RowIndex == advListEx_MediaList.ActiveRowIndex && args.CellIndex == 2)
                {
                    Boolean value = args.Cell.AutoHeight;
                    advListEx_MediaList.Templates[2].CellTemplates[2].AutoHeight = (value == true ? false : true);
                    advListEx_MediaList.Templates[3].CellTemplates[2].AutoHeight = (value == true ? false : true);
                }
            }
        }
        #endregion

        #region Form-Level public

        /// <summary>
        /// Zeigt den ToolbarDialog an.
        /// </summary>
        /// <returns>true =&gt; Änderungen wurden gemacht.</returns>
        public bool ShowMediaListDialog()
        {
            // The list is loaded before the dialog becomes visible, and the first row is selected.
            try
            {
                // Protokollmedien laden (auch schon von anderen Protokollen)
                RefreshMediaList(SelectTypes.First);

                WaitCursor.Show(false);
                m_bDirty = false;

                ShowDialog();
            }
            finally
            {
                // This runs even if ShowDialog throws. It empties the rows and resets the lists,
                // the folder and the header, so the next call starts from the owner properties
                // again.
                ClearDialog();
            }
            // m_bDirty is set to true only after a successful voice recording in this form.
            return m_bDirty;
        }

        #endregion

        #region Form-Level Members

        private void ClearDialog()
        {
            ResetMediaListInfo();
        }

        /// <summary>
        /// Initiale Liste vorbereiten und mit Media-Ordner verknüpfen.
        /// </summary>
        private void InitMediaList()
        {
            // The size of the image cell in template 0 (80 by 60 in the designer) sets the size of
            // both the icon images and the thumbnails.
            var c = advListEx_MediaList.Templates[0].CellTemplates[0].Bounds;
            m_ImgCellSize = new Size(c.Width, c.Height);
            // The image list must exist before it is assigned to the icon templates 0 and 2.
            InitMediaImageList();

            // Zeilentemplate "Bild" konfigurieren
            ((ImageCell)advListEx_MediaList.Templates[0].CellTemplates[0]).ImageList = imgListMedia;
            ((ImageCell)advListEx_MediaList.Templates[2].CellTemplates[0]).ImageList = imgListMedia;
            // Templates 1 and 3 are the photo templates. Their image cell is wrapped in a
            // PhotoCell that gets this form as its IThumbnail.
            advListEx_MediaList.Templates[1].CellTemplates[0] =
                new PhotoCell(this, (ImageCell)advListEx_MediaList.Templates[1].CellTemplates[0]);
            advListEx_MediaList.Templates[3].CellTemplates[0] =
                new PhotoCell(this, (ImageCell)advListEx_MediaList.Templates[3].CellTemplates[0]);

        }

        /// <summary>
        /// The seven resource icons are added in this order: speaker 0, note 1, dated note 2, done
        /// dated note 3, video 4, external document 5, unknown 6. The drawn "Lade Bild..." image
        /// comes last. Build_MediaList relies on these indexes.
        /// </summary>
        private void InitMediaImageList()
        {
            imgListMedia = new ImageList();
            imgListMedia.ImageSize = m_ImgCellSize;
            Stream stream = ImageFactory.GetImageResourceStream("media_speaker_all.jpg");
            Bitmap bitmap = Utility.GetThumbnail_Native(stream, m_ImgCellSize);
            if (bitmap != null)
            {
                imgListMedia.Images.Add(bitmap);
            }
            
            stream = ImageFactory.GetImageResourceStream("media_note_all.jpg");
            bitmap = Utility.GetThumbnail_Native(stream, m_ImgCellSize);
            if (bitmap != null)
            {
                imgListMedia.Images.Add(bitmap);
            }

            stream = ImageFactory.GetImageResourceStream("media_notewithdate_all.jpg");
            bitmap = Utility.GetThumbnail_Native(stream, m_ImgCellSize);
            if (bitmap != null)
            {
                imgListMedia.Images.Add(bitmap);
            }

            stream = ImageFactory.GetImageResourceStream("media_notewithdate_done_all.jpg");
            bitmap = Utility.GetThumbnail_Native(stream, m_ImgCellSize);
            if (bitmap != null)
            {
                imgListMedia.Images.Add(bitmap);
            }

            stream = ImageFactory.GetImageResourceStream("media_video_all.jpg");
            bitmap = Utility.GetThumbnail_Native(stream, m_ImgCellSize);
            if (bitmap != null)
            {
                imgListMedia.Images.Add(bitmap);
            }

            stream = ImageFactory.GetImageResourceStream("media_extDoc_all.jpg");
            bitmap = Utility.GetThumbnail_Native(stream, m_ImgCellSize);
            if (bitmap != null)
            {
                imgListMedia.Images.Add(bitmap);
            }
            
            stream = ImageFactory.GetImageResourceStream("media_unknown_all.jpg");
            bitmap = Utility.GetThumbnail_Native(stream, m_ImgCellSize);
            if (bitmap != null)
            {
                imgListMedia.Images.Add(bitmap);
            }

            stream.Close();

            // This draws the "Lade Bild..." text centred on the background of the image cell. For
            // example, with a cell 80 wide and text 40 wide, x is (80 − 40) / 2 = 20.
            bitmap = new Bitmap(m_ImgCellSize.Width, m_ImgCellSize.Height);
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                graphics.Clear(advListEx_MediaList.Templates[0].CellTemplates[0].BackColor);
                Brush brush = new SolidBrush(Color.Black);
                Font font = new Font("Arial", 7, FontStyle.Bold);
                System.Drawing.SizeF stringSize = graphics.MeasureString("Lade Bild...", font);

                graphics.DrawString("Lade Bild...", font, brush, (m_ImgCellSize.Width - stringSize.Width) / 2f,
                                    (m_ImgCellSize.Height - stringSize.Height) / 2f);
                brush.Dispose();
                font.Dispose();
            }
            imgListMedia.Images.Add(bitmap);

        }

        /// <summary>
        /// Cancellation support is needed by frmMediaList_Closing. Progress reports are not used.
        /// </summary>
        private void InitBWorker_CreateThumbnail()
        {
            // BW initialisieren
            m_BW_CreateThumbnail = new BackgroundWorker(this);
            m_BW_CreateThumbnail.RunWorkerCompleted += m_BW_CreateThumbnail_RunWorkerCompleted;
            m_BW_CreateThumbnail.DoWork += m_BW_CreateThumbnail_DoWork;
            m_BW_CreateThumbnail.WorkerReportsProgress = false;
            m_BW_CreateThumbnail.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// The up image of the filter button is not set here. UpdateMediaFilterState chooses it
        /// from the current filter. A missing image is reported through Global.HandleError and the
        /// form still opens.
        /// </summary>
        private void InitImageButtons()
        {
            try
            {
                exibtnNewPhoto.ImageButtonUp = ImageFactory.GetImage("tb_media_photo.png", true);
                exibtnNewPhoto.ImageButtonDown = ImageFactory.GetImage("tb_media_photo_pressed.png", true);
                exibtnNewVoiceRecord.ImageButtonUp = ImageFactory.GetImage("tb_media_voice.png", true);
                exibtnNewVoiceRecord.ImageButtonDown = ImageFactory.GetImage("tb_media_voice_pressed.png", true);
                exibtnNewNote.ImageButtonUp = ImageFactory.GetImage("tb_media_note.png", true);
                exibtnNewNote.ImageButtonDown = ImageFactory.GetImage("tb_media_note_pressed.png", true);

                exibtnFilter.ImageButtonDown = ImageFactory.GetImage("tb_filter_pressed.png", true);
            }
            catch (Exception ex)
            {
                Global.HandleError(this, ex, "InitImageButtons()", "Fehler beim Initialisieren von Control-Elementen!");
            }
        }
        /// <summary>
        /// Lädt alle Medien des aktuellen Besitzers, sortiert sie absteigend nach Erstelldatum und baut die Liste neu auf.
        /// </summary>
        public void RefreshMediaList(SelectTypes aSelectType)
        {

            // The header text must be set through HeaderText before the refresh. The same value is
            // also used as the tooltip.
            exlHeaderSourcePath.Text = exlHeaderSourcePath.ToolTipText = this.m_headerText;

            // Alle Medien laden
            m_mediaItems_all = App.Instance.DataMan.ProjectMedias.GetAllProjectMedia(this.m_MediaOwnerID,
                                                                                    m_MediaOwnerType.ToString(),
                                                                                    m_MediaOwnerProtocolID);
            // Newest first. After SelectTypes.First, row 0 is the item with the latest creation
            // date.
            m_mediaItems_all.Sort(ProjectMediaItem.CreateDateComparison_DESC);

            // The folder is resolved only when no folder has been set yet, so a folder passed in
            // through MediaFolder takes precedence.
            UpdateMediaFolderIfNull();
            Build_MediaList_And_Select(aSelectType);

        }

        private void ResetMediaListInfo()
        {

            advListEx_MediaList.BeginUpdate();
            // The rows are cleared before the lists, so no row is left pointing into a list that
            // is gone.
            advListEx_MediaList.DataRows.Clear();
            advListEx_MediaList.EndUpdate();

            lock (m_Mutex)
            {
                // The worker may still be running. DoWork checks the queue and the filtered list
                // for null, and GetCachedThumbnail creates a new queue when one is needed.
                m_listThumbWorker = null; // BGW wartet ggf noch auf Stack
                m_mediaItems_all = null;
                m_mediaItems_filtered = null;
            }
            m_mediaFolder = null;
            m_headerText = null;
            exlHeaderSourcePath.Text = exlHeaderSourcePath.ToolTipText = null;
        }

        private void Build_MediaList_And_Select(SelectTypes aSelectType)
        {
            // The selected ID is read before the rebuild, because Build_MediaList clears the rows.
            string selectedRowID = GetSelectedRowID();

            WaitCursor.Show(true);
            try
            {
                if (Build_MediaList())
                {
                    // Versuchen die selektierte Zeile wieder zu selektieren.
                    if (aSelectType == SelectTypes.First || SelectRowByID(selectedRowID) == false)
                    {
                        // Default ist erste Zeile markieren 
                        SelectRow(0);
                    }
                }
                else
                {
                    // Zeile deselektieren 
                    SelectRow(-1);
                }
            }
            finally
            {
                WaitCursor.Show(false);
            }

        }

        /// <summary>
        /// Baut die Zeilen der Liste anhand der gefilterten Medien neu auf.
        /// </summary>
        /// <returns>true =&gt; Liste wurde aufgebaut.</returns>
        private bool Build_MediaList()
        {
            // This returns false only if an exception stopped the rebuild. Rows added before the
            // exception stay in the list.
            bool RetVal = false;

            advListEx_MediaList.BeginUpdate();
            try
            {
                // Vorhandene Daten entfernen
                advListEx_MediaList.DataRows.Clear();

                lock (m_Mutex)
                {
                    // The filtered list is replaced under the lock because DoWork looks up indexes
                    // in it.
                    m_mediaItems_filtered = ProjectMediaItemCollection.GetFilteredMedia(m_mediaItems_all, m_currentFilter);
                }
                foreach (ProjectMediaItem item in m_mediaItems_filtered)
                {
                    Row row = null;

                    switch (item.Filetype)
                    {
                        case MediaFileTypes.Image:
                        case MediaFileTypes.ThumbImage:
                            // Photos use template 1 and, when selected, template 3, with four data
                            // columns: 0 ID, 1 image source, 2 date text, 3 description. Column 1
                            // holds the ID, and the PhotoCell turns it into the cached thumbnail.
                            row = new Row(1, 3, 4);

                            Global.SetRowData(row, new RowDataAction(0, item.ID));
                            Global.SetRowData(row, new RowDataAction(1, item.ID)); // 'Lade Bild' soll angezeigt werden

                            break;
                        case MediaFileTypes.Sound:
                            // Icon rows use templates 0 and 2. Column 1 holds the imgListMedia
                            // index, which is 0, the speaker, for sound.
                            row = new Row(0, 2, 4);
                            Global.SetRowData(row, new RowDataAction(0, item.ID));
                            Global.SetRowData(row, new RowDataAction(1, 0));

                            break;
                        case MediaFileTypes.RTF_Note:
                            row = new Row(0, 2, 4);
                            Global.SetRowData(row, new RowDataAction(0, item.ID));
                            // Notes without a media date get the plain note icon (1). Dated notes
                            // get 3 when done and 2 when open.
                            if (item.MediaDate == DateTime.MinValue)
                            {
                                Global.SetRowData(row, new RowDataAction(1, 1));
                            }
                            else
                            {
                                if (item.MediaDone == true)
                                {
                                    Global.SetRowData(row, new RowDataAction(1, 3));
                                }
                                else
                                {
                                    Global.SetRowData(row, new RowDataAction(1, 2));
                                }
                            }
                            break;
                        case MediaFileTypes.Video:
                            row = new Row(0, 2, 4);
                            Global.SetRowData(row, new RowDataAction(0, item.ID));
                            Global.SetRowData(row, new RowDataAction(1, 4));
                            break;

                        case MediaFileTypes.ExtDocs:
                            row = new Row(0, 2, 4);
                            Global.SetRowData(row, new RowDataAction(0, item.ID));
                            Global.SetRowData(row, new RowDataAction(1, 5));

                            break;
                        default:
                            row = new Row(0, 2, 4);
                            Global.SetRowData(row, new RowDataAction(0, item.ID));
                            Global.SetRowData(row, new RowDataAction(1, 6));
                            break;
                    }

                    // Preview
                    Global.SetRowData(row, new RowDataAction(2, 
                                            String.Format( "{0:ddd}. {0:dd}.{0:MM}.{0:yyyy}, {0:T} Uhr", item.CreateDate)));
                    
                    if (String.IsNullOrEmpty(item.MediaText))
                    {
                        // A dash stands in for missing text, so the description cell is never
                        // empty.
                        Global.SetRowData(row, new RowDataAction(3, "-"));
                    }
                    else
                    {
                        Global.SetRowData(row, new RowDataAction(3, item.MediaText));
                    }

                    advListEx_MediaList.DataRows.Add(row);
                }

                RetVal = true;
            }
            catch (Exception ex)
            {
                Global.HandleError(this, ex, "Build_MediaList()", "Fehler beim Laden der Media-Liste.");
            }
            finally
            {
                WaitCursor.Show(false);

                advListEx_MediaList.EndUpdate();
            }
            
            return RetVal;
        }

        /// <summary>
        /// Holt MediaID von aktiver AdvancedList-Row.
        /// </summary>
        /// <returns>MediaID/PhotoID oder null.</returns>
        public string GetSelectedRowID()
        {
            if (advListEx_MediaList.SelectedRow != null)
            {
                // Column 0 of each row holds the media ID that Build_MediaList wrote there.
                return advListEx_MediaList.SelectedRow.StringData[0];
            }
            return null;
        }

        /// <summary>
        /// This selects the first row whose ID matches. It returns false for a null or empty ID and
        /// when no row matches.
        /// </summary>
        public bool SelectRowByID(string aRowID)
        {
            if (String.IsNullOrEmpty(aRowID) == false)
            {
                for (int i = 0; i < advListEx_MediaList.DataRows.Count; i++)
                {
                    if (advListEx_MediaList.DataRows[i].StringData[0] == aRowID)
                    {
                        SelectRow(i);
                        return true;
                    }
                
                }
                
            }
            return false;
        }


        private void SelectRow(int aRowIdx)
        {
            int rowCount = advListEx_MediaList.DataRows.Count;
            if (rowCount > 0)
            {
                // Index 0, negative indexes and indexes past the end all fall through to row 0.
                // For example, SelectRow(-1) on a list with 5 rows activates row 0.
                if ((aRowIdx > 0) && (aRowIdx < rowCount))
                {
                    advListEx_MediaList.ActiveRowIndex = aRowIdx;
                    advListEx_MediaList.EnsureVisible(aRowIdx);
                }
                else
                {
                    // Erste Zeile markieren  !! [bei Delete, beim 1. Aufruf oder wenn Zeile nicht gefunden wird]
                    advListEx_MediaList.ActiveRowIndex = 0;
                    advListEx_MediaList.EnsureVisible(0, true);
                }

                // Focus is moved to the list so that the Up, Down and Enter keys reach
                // advListEx_MediaList_KeyDown.
                if (advListEx_MediaList.Focused == false)
                {
                    advListEx_MediaList.Focus();
                }

            }
            else
            {
                // Zeile deselektieren 
                SetAction(-1, false);
            }
        }
       
        /// <summary>
        /// Erstellt Image und gibt es zurück.
        /// </summary>
        /// <param name="aFolder"></param>
        /// <param name="aFileName"></param>
        /// <param name="aThumbSize"></param>
        /// <returns></returns>
        private DrawingImage CreateThumbnailImage(string aFolder, string aFileName, Size aThumbSize)
        {
            // With no folder or no file name there is nothing to load, and the caller treats null
            // as a failed thumbnail.
            if ((String.IsNullOrEmpty(aFolder) || String.IsNullOrEmpty(aFileName)))
            {
                return null;
            }

            return CreateThumbnailImage(Path.Combine(aFolder, aFileName), aThumbSize);
        }


        /// <summary>
        /// Extensions are compared in lower case. For example, "IMG_1.JPG" in folder F becomes
        /// ".jpg" and looks for "F/IMG_1.tnp" first. Any other extension, or any exception, yields
        /// null.
        /// </summary>
        private DrawingImage CreateThumbnailImage(string aImagePath, Size aThumbSize)
        {
            string ext = null;
            try
            {
                if (!String.IsNullOrEmpty(aImagePath))
                {
                    ext = Path.GetExtension(aImagePath).ToLower();
                    switch (ext)
                    {
                        case ".jpg":
                            // A ready-made ".tnp" file beside a JPEG is loaded directly. Otherwise
                            // a thumbnail is made from the JPEG at quality 90.
                            string tnpPath = Path.Combine(Path.GetDirectoryName(aImagePath),
                                             Path.GetFileNameWithoutExtension(aImagePath) + ".tnp");
                            if (File.Exists(tnpPath) == true)
                            {
                                return new System.Drawing.Bitmap(tnpPath);
                            }
                            return Global.CreateThumbnail(aImagePath, ImageFormat.Jpeg, aThumbSize, 90);
                        case ".png":

                            string tnpPath2 = Path.Combine(Path.GetDirectoryName(aImagePath),
                                              Path.GetFileNameWithoutExtension(aImagePath) + ".tnp");
                            
                            if (File.Exists(tnpPath2) == true)
                            {
                                return new System.Drawing.Bitmap(tnpPath2);
                            }
                            else
                            {
                                return Global.CreateThumbnail(aImagePath, ImageFormat.Png, aThumbSize, 90);
                            }
                        case ".bmp":
                            // Bitmaps are scaled to m_ImgCellSize rather than aThumbSize. Every
                            // caller passes the same size.
                            return Utility.GetThumbnail_Native(aImagePath, m_ImgCellSize);
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Loads the image already scaled to aThumbSize and re-encodes it into a new stream that
        /// the caller owns. It returns null if the file is missing or anything fails.
        /// </summary>
        private MemoryStream GetThumbnailStreamByCompactImage(string aImagePath, ImageFormat aImageFormat,
                                                              Size aThumbSize, Int32 aQuality)
        {
            try
            {
                if (File.Exists(aImagePath))
                {
                    CompactImage ci = new CompactImage();
                    ci.Load(aImagePath, Color.Transparent, LoadOptions.Details, aThumbSize);
                    // The initial capacity is the raw pixel size. For example, 80 × 60 at 24 bits
                    // is 80 * 60 * 24 / 8 = 14400 bytes.
                    var ms = new MemoryStream(ci.Size.Width * ci.Size.Height * ci.Depth / 8);
                    ci.Save(ms, aImageFormat, aQuality);
                    return ms;
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// gibt Thumbnails zurück, generiert Sie ggf.
        /// </summary>
        /// <param name="aPhotoID">MediaID/PhotoID</param>
        /// <returns></returns>
        private DrawingImage GetCachedThumbnail(string aPhotoID)
        {
            // A cached image is returned at once. Otherwise the ID is queued once and the worker
            // is started if it is idle, and list image 6 is shown until the row is redrawn.
            try
            {
                // Schon im Cache vorhanden
                DrawingImage img = ImageCache.Get(aPhotoID);
                if (img != null)
                {
                    return img;
                }

                // The Worker is destroying
                if (m_BW_CreateThumbnail.CancellationPending)
                {
                    return null;
                }

                lock (m_Mutex)
                {
                    // Stack einieren
                    if (m_listThumbWorker == null)
                    {
                        m_listThumbWorker = new List<string>(10);
                    }

                    // Wenn noch nicht vorhanden hinzu fügen
                    if (m_listThumbWorker.Contains(aPhotoID) == false)
                    {
                        m_listThumbWorker.Add(aPhotoID);
                    }

                    // BW starten damit das Bild geladen wird
                    if (m_BW_CreateThumbnail.WorkerInUse == false)
                    {
                        m_BW_CreateThumbnail.RunWorkerAsync(aPhotoID);
                    }
                }
                return imgListMedia.Images[6];
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// This returns false only when the filter dialog throws. Cancelling the dialog or leaving
        /// the filter unchanged still returns true.
        /// </summary>
        private bool ShowFilterOptions()
        {
            try
            {
                frmFilter form = FormFactory.Create<frmFilter>();
                form.FilterCheckItems = GetFilterCheckItems();
                bool filterChanged = form.ShowFilterDialog();
                if (form.DialogResult == DialogResult.OK)
                {
                    // Only items the user changed update the filter flags, and each changed item
                    // sets or clears its own bit. For example, unchecking Sounds from All
                    // leaves every other bit set.
                    if (filterChanged == true)
                    {
                        foreach (var item in form.FilterCheckItems)
                        {
                            if (item.Changed)
                            {
                                if (item.Value.Checked)
                                {
                                    // item.Filter holds the name of a MediaFilter member, so
                                    // parsing it gives back that single flag.
                                    m_currentFilter |= Utility.StringToEnum<MediaFilter>(item.Filter, true);
                                }
                                else
                                {
                                    m_currentFilter &= ~Utility.StringToEnum<MediaFilter>(item.Filter, true);
                                }
                            }
                        }
                        // The rebuild keeps the selected row when it passes the new filter. The
                        // button and the empty text are updated after the rows exist.
                        Build_MediaList_And_Select(SelectTypes.LastSelected);
                        UpdateMediaFilterState(m_currentFilter);
                    }
                }

                form.ClearDialog();
            }
            catch (Exception ex)
            {
                Global.HandleError(this, ex, "ShowFilterOptions()", "Fehler in der Filter-Form!");
                return false;
            }

            return true;

        }

        /// <summary>
        /// Offers exactly three options: images, voice notes and text notes. Each is checked when
        /// its bit is set in m_currentFilter and defaults to checked.
        /// </summary>
        private List<FilterCheckListItem> GetFilterCheckItems()
        {
            List<FilterCheckListItem> d = new List<FilterCheckListItem>(3);

            FilterCheckListItem item = new FilterCheckListItem(MediaFilter.Image.ToString());
            item.FilterType = FilterTypes.Media;
            item.Filter = MediaFilter.Image.ToString();
            item.Description = "Fotos/Grafiken";
            item.DefaultValue = new OptionState() { Checked = true, OptionValue = true };
            item.Value.Checked = (((int)m_currentFilter & (int)MediaFilter.Image) == 0) ? false : true;
            item.Value.OptionValue = item.Value.Checked;

            d.Add(item);

            item = new FilterCheckListItem(MediaFilter.Sound.ToString());
            item.FilterType = FilterTypes.Media;
            item.Filter = MediaFilter.Sound.ToString();
            item.Description = "Sprachnotizen";
            item.DefaultValue = new OptionState() { Checked = true, OptionValue = true };
            item.Value.Checked = (((int)m_currentFilter & (int)MediaFilter.Sound) == 0) ? false : true;
            item.Value.OptionValue = item.Value.Checked;

            d.Add(item);

            item = new FilterCheckListItem(MediaFilter.Text.ToString());
            item.FilterType = FilterTypes.Media;
            item.Filter = MediaFilter.Text.ToString();
            item.Description = "Textnotizen";
            item.DefaultValue = new OptionState() { Checked = true, OptionValue = true };
            item.Value.Checked = (((int)m_currentFilter & (int)MediaFilter.Text) == 0) ? false : true;
            item.Value.OptionValue = item.Value.Checked;

            d.Add(item);

            return d;
        }

        /// <summary>
        /// The button image and the empty-list text both depend only on whether the filter equals
        /// All.
        /// </summary>
        private void UpdateMediaFilterState(MediaFilter aMediaFilter)
        {
            string txt = "";
            // Only an exact All counts as "no filter". Any cleared bit shows the filter-on
            // image and the filter-specific empty text.
            if (aMediaFilter == MediaFilter.All)
            {
                exibtnFilter.ImageButtonUp = ImageFactory.GetImage("tb_filter_off.png", true);
                txt = "Keine Medien zugeordnet.";
            }
            else
            {
                exibtnFilter.ImageButtonUp = ImageFactory.GetImage("tb_filter_on.png", true);
                txt = "Keine Medien entsprechen den gesetzten Filterkriterien.";
            }
            if (curEmptyListHandler == null)
            {
                curEmptyListHandler = new EmptyListHandler(advListEx_MediaList, txt, 0);
            }
            else
            {
                curEmptyListHandler.SetText(advListEx_MediaList, txt, true);
            }

        }

        private void UpdateMediaFolderIfNull()
        {
            if (String.IsNullOrEmpty(m_mediaFolder))
            {
                // The folder is derived from the owner type and ID. RefreshMediaList calls this on
                // every load.
                m_mediaFolder = Global.GetMediaDir(m_MediaOwnerType, m_MediaOwnerID);
            }
        }

        /// <summary>
        /// Liefert kompletten Pfad zu der selektierten Audio-Note.
        /// </summary>
        /// <returns></returns>
        private String GetSelectedAudioNotePath()
        {
            String mediaID = GetSelectedRowID();
            ProjectMediaItem item = ProjectMediaItemCollection.GetProjectMediaByID(m_mediaItems_filtered, mediaID);
            if(item != null)
            {
                curAudioPath = Path.Combine(m_mediaFolder, item.Filename);
                if (File.Exists(curAudioPath) == true)
                {
                    return curAudioPath;
                }
            }
            return null;
        }

        #endregion

        #region Utility / Helper

        /// <summary>
        /// aForceOpenAction ignores the row and makes the left button open the file with the shell.
        /// Otherwise the file type of the filtered item at aRowIdx picks the action, with row and
        /// item indexes aligned by Build_MediaList.
        /// </summary>
        private void SetAction(int aRowIdx, bool aForceOpenAction)
        {
            try
            {
                if (aForceOpenAction)
                {
                    m_Action = Media_Action.ShellExecute;
                    LeftButtonLabel = "Öffnen";
                    EnableDisableFooterButton(FooterButton.Left, true);
                    return;
                }
                
                // A negative index, a cleared list or an index past the end disables the left
                // button and clears its label.
                if (aRowIdx < 0 || m_mediaItems_filtered == null || aRowIdx >= m_mediaItems_filtered.Count)
                {
                    m_Action = Media_Action.None;
                    LeftButtonLabel = null;
                    EnableDisableFooterButton(FooterButton.Left, false);
                    return;
                }
                // Image Viewer starten
                switch (m_mediaItems_filtered[aRowIdx].Filetype)
                {
                    case MediaFileTypes.Image:
                    case MediaFileTypes.ThumbImage:
                        m_Action = Media_Action.ImageViewer;
                        LeftButtonLabel = "Ansehen";
                        break;
                    case MediaFileTypes.RTF_Note:
                        m_Action = Media_Action.TextEditor;
                        LeftButtonLabel = "Editieren";
                        break;
                    case MediaFileTypes.Sound:
                        m_Action = Media_Action.SoundPlay;
                        LeftButtonLabel = "Abspielen";
                        break;
                    case MediaFileTypes.Video:
                        m_Action = Media_Action.VideoPlay;
                        LeftButtonLabel = "Abspielen";
                        break;
                    default:
                        // Other types, such as external documents, use the forced open action,
                        // which also enables the button.
                        SetAction(aRowIdx, true);
                        break;
                }
                EnableDisableFooterButton(FooterButton.Left, true);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Pending messages are handled first so that the row selection and m_Action are current.
        /// The item is then looked up by the selected row ID, and a missing item does nothing.
        /// </summary>
        private void DoAction()
        {
            System.Windows.Forms.Application.DoEvents();

            String selectedMediaID = GetSelectedRowID();
            ProjectMediaItem item = ProjectMediaItemCollection.GetProjectMediaByID(m_mediaItems_filtered, selectedMediaID);
            if (item != null)
            {
                switch (m_Action)
                {
                    case Media_Action.ImageViewer:
                        if (String.IsNullOrEmpty(m_mediaFolder) || String.IsNullOrEmpty(item.Filename))
                        {
                            return;
                        }
                        Global.ShellExecute(Path.Combine(m_mediaFolder, item.Filename), MediaTypes.Image);
                        break;
                    case Media_Action.TextEditor:
                        if (m_parent != null)
                        {
                            // A note marked done still opens in the editor. The message only tells
                            // the user about its state.
                            if (item.MediaDone == true)
                            {
                                MsgBox.ShowMessage( "Diese Notiz wurde bereits als 'Erledigt' markiert.");
                            }
                            m_parent.I_ShowNoteEditorForm(selectedMediaID);
                        }
                        break;
                    case Media_Action.SoundPlay:
                        string selectedAudioNote = GetSelectedAudioNotePath();
                        if (String.IsNullOrEmpty(selectedAudioNote))
                        {
                            return;
                        }
                        FormFactory.Create<SoundPopup>().PlayAudio(selectedAudioNote);
                        break;
                    case Media_Action.VideoPlay:
                    case Media_Action.ShellExecute:
                        if (String.IsNullOrEmpty(m_mediaFolder) || String.IsNullOrEmpty(item.Filename))
                        {
                            return;
                        }
                        // Videos and other files are passed to the shell with MediaTypes.Unknown.
                        // Images use MediaTypes.Image.
                        Global.ShellExecute(Path.Combine(m_mediaFolder, item.Filename), MediaTypes.Unknown);
                        break;
                }
            }
        }

        #endregion

        #region Toolbar Item Events

        private void exibtnFilter_Click(object sender, System.EventArgs e)
        {
            ShowFilterOptions();
        }

        /// <summary>
        /// Capture needs a current project and either an mpj_ owner or an editable protocol. The
        /// list is not refreshed here.
        /// </summary>
        private void exibtnNewPhoto_Click(object sender, System.EventArgs e)
        {
            if (App.Instance.DataMan.Projects.CurrentProjectDefined == false)
            {
                return;
            }

            if (App.Instance.CurrentMediaOwnerInfo.MediaOwnerType == MediaOwnerTypes.mpj_
                || App.Instance.DataMan.CurrentProtocolIsEditable)
            {
                Global.StartCamera();
            }
        }
 

        private void exibtnNewVoiceRecord_Click(object sender, System.EventArgs e)
        {

            if (App.Instance.DataMan.Projects.CurrentProjectDefined == false)
            {
                return;
            }

            try
            {
                MediaOwnerInfo owner = App.Instance.CurrentMediaOwnerInfo;

                if (owner.MediaOwnerType == MediaOwnerTypes.mpj_
                    || App.Instance.DataMan.CurrentProtocolIsEditable)
                {
                    // Creating the directory also stores it as m_mediaFolder, so later paths in
                    // this form use the same folder.
                    string savePath = m_mediaFolder = Global.CreateMediaDir(owner.MediaOwnerType, owner.MediaOwnerID);
                    if (savePath == null)
                    {
                        return;
                    }

                    // The file name comes from Global.CreateMediaFileName with a ".wav" extension,
                    // stored in the owner's media folder.
                    string fileName = Global.CreateMediaFileName(null) + ".wav";
                    string filePath = Path.Combine(savePath, fileName);

                    SoundPopup sform = FormFactory.Create<SoundPopup>();
                    if (sform.RecordAudio(filePath) == true)
                    {
                        m_bDirty = true;
                        String protocolID = Global.Get_ProtocolIDByMediaOwnerType(owner.MediaOwnerType);
                        bool isAdded;
                        // The new voice note gets DateTime.MinValue as its media date, so it has
                        // no due date.
                        ProjectMediaItem newItem = App.Instance.DataMan.ProjectMedias.AddNewProjectMedia(
                            App.Instance.DataMan.CurrentProjectID,
                            protocolID,
                            fileName,
                            MediaFileTypes.Sound,
                            owner.MediaOwnerID,
                            owner.MediaOwnerType.ToString(),
                            DateTime.MinValue,
                            out isAdded);

                        // Sync information is recorded only when the media entry was actually
                        // added.
                        if (isAdded)
                        {
                            App.Instance.DataMan.AddSyncFileInfo(newItem.ID,
                                                                 filePath,
                                                                 SyncFileTypes.MediaFile,
                                                                 newItem.ModifyDate);
                        }

                        try
                        {
                            // The list is reloaded with the first row selected, and the parent
                            // updates its media toolbar button from the owner and protocol.
                            RefreshMediaList(SelectTypes.First);
                            var b = m_parent.I_UpdateMediaToolbarButton(owner.MediaOwnerType, 
                                                                    owner.MediaOwnerID,
                                                                    protocolID);
                            App.Instance.DataMan.UpdateAfterNewMedia(owner.MediaOwnerType, owner.MediaOwnerID, b);
                        }
                        finally
                        {
                            // The parent saves even if the refresh or the toolbar update throws.
                            // The outer catch then reports the error.
                            m_parent.I_PerformSave(false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Global.HandleError(this, ex, "NewVoice()", "Fehler bei neuer Sprachnotiz!");
            }

        }

        private void exibtnNewNote_Click(object sender, System.EventArgs e)
        {
            if (App.Instance.DataMan.Projects.CurrentProjectDefined == false)
            {
                return;
            }
            
            if ( App.Instance.CurrentMediaOwnerInfo.MediaOwnerType == MediaOwnerTypes.mpj_
                || App.Instance.DataMan.CurrentProtocolIsEditable)
            {
                if (m_parent != null)
                {
                    // A null ID makes the parent's note editor start a new note rather than edit
                    // an existing one.
                    m_parent.I_ShowNoteEditorForm(null);
                }
            }

        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private ToolbarPanel toolpMedia;
        private System.Windows.Forms.Panel panel1;
        private AdvancedListEx advListEx_MediaList;
        private ExLabelGDI exlHeaderSourcePath;
        private ExImageButton exibtnNewPhoto;
        private ExImageButton exibtnFilter;
        private ExImageButton exibtnNewNote;
        private ExImageButton exibtnNewVoiceRecord;
        private RowTemplate Preview_ImgList;
        private ImageCell imageCell5;
        private TextCell textCell9;
        private TextCell textCell10;
        private RowTemplate Preview_Photo;
        private ImageCell imageCell6;
        private TextCell textCell11;
        private TextCell textCell12;
        private RowTemplate Detail_ImgList;
        private ImageCell imageCell7;
        private TextCell textCell13;
        private TextCell textCell14;
        private RowTemplate Detail_Photo;
        private ImageCell imageCell8;
        private TextCell textCell15;
        private TextCell textCell16;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The templates are added in the order Preview_ImgList 0, Preview_Photo 1, Detail_ImgList
        /// 2, Detail_Photo 3, and the code above refers to them by these indexes. In every
        /// template, cells 0 to 2 read data columns 1 to 3.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolpMedia = new ToolbarPanel();
            this.exibtnFilter = new ExImageButton();
            this.exibtnNewNote = new ExImageButton();
            this.exibtnNewVoiceRecord = new ExImageButton();
            this.exibtnNewPhoto = new ExImageButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.advListEx_MediaList = new AdvancedListEx();
            this.Preview_ImgList = new RowTemplate();
            this.imageCell5 = new ImageCell();
            this.textCell9 = new TextCell();
            this.textCell10 = new TextCell();
            this.Preview_Photo = new RowTemplate();
            this.imageCell6 = new ImageCell();
            this.textCell11 = new TextCell();
            this.textCell12 = new TextCell();
            this.Detail_ImgList = new RowTemplate();
            this.imageCell7 = new ImageCell();
            this.textCell13 = new TextCell();
            this.textCell14 = new TextCell();
            this.Detail_Photo = new RowTemplate();
            this.imageCell8 = new ImageCell();
            this.textCell15 = new TextCell();
            this.textCell16 = new TextCell();
            this.exlHeaderSourcePath = new ExLabelGDI();
            this.m_content.SuspendLayout();
            this.toolpMedia.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnNewNote)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnNewVoiceRecord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnNewPhoto)).BeginInit();
            this.SuspendLayout();
            // 
            // toolbarAppTitle
            // 
            this.toolbarAppTitle.Size = new System.Drawing.Size(240, 29);
            // 
            // toolbItem_TitleMiddle
            // 
            this.toolbItem_TitleMiddle.Text = "Medien";
            // 
            // toolbarFooter
            // 
            this.toolbarFooter.Location = new System.Drawing.Point(0, 292);
            this.toolbarFooter.Size = new System.Drawing.Size(240, 28);
            // 
            // toolbItem_FooterRight
            // 
            this.toolbItem_FooterRight.Text = "Schließen";
            // 
            // m_content
            // 
            this.m_content.Controls.Add(this.advListEx_MediaList);
            this.m_content.Controls.Add(this.exlHeaderSourcePath);
            this.m_content.Controls.Add(this.toolpMedia);
            this.m_content.Size = new System.Drawing.Size(240, 263);
            // 
            // toolpMedia
            // 
            this.toolpMedia.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.toolpMedia.Controls.Add(this.exibtnFilter);
            this.toolpMedia.Controls.Add(this.exibtnNewNote);
            this.toolpMedia.Controls.Add(this.exibtnNewVoiceRecord);
            this.toolpMedia.Controls.Add(this.exibtnNewPhoto);
            this.toolpMedia.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolpMedia.Location = new System.Drawing.Point(0, 233);
            this.toolpMedia.Name = "toolpMedia";
            this.toolpMedia.Size = new System.Drawing.Size(240, 30);
            // 
            // exibtnFilter
            // 
            this.exibtnFilter.HandleImageDispose = false;
            this.exibtnFilter.Location = new System.Drawing.Point(195, 2);
            this.exibtnFilter.Name = "exibtnFilter";
            this.exibtnFilter.Size = new System.Drawing.Size(40, 26);
            this.exibtnFilter.TabIndex = 5;
            this.exibtnFilter.Click += new System.EventHandler(this.exibtnFilter_Click);
            // 
            // exibtnNewNote
            // 
            this.exibtnNewNote.HandleImageDispose = false;
            this.exibtnNewNote.Location = new System.Drawing.Point(125, 2);
            this.exibtnNewNote.Name = "exibtnNewNote";
            this.exibtnNewNote.Size = new System.Drawing.Size(40, 26);
            this.exibtnNewNote.TabIndex = 4;
            this.exibtnNewNote.Click += new System.EventHandler(this.exibtnNewNote_Click);
            // 
            // exibtnNewVoiceRecord
            // 
            this.exibtnNewVoiceRecord.HandleImageDispose = false;
            this.exibtnNewVoiceRecord.Location = new System.Drawing.Point(65, 2);
            this.exibtnNewVoiceRecord.Name = "exibtnNewVoiceRecord";
            this.exibtnNewVoiceRecord.Size = new System.Drawing.Size(40, 26);
            this.exibtnNewVoiceRecord.TabIndex = 3;
            this.exibtnNewVoiceRecord.Click += new System.EventHandler(this.exibtnNewVoiceRecord_Click);
            // 
            // exibtnNewPhoto
            // 
            this.exibtnNewPhoto.HandleImageDispose = false;
            this.exibtnNewPhoto.Location = new System.Drawing.Point(5, 2);
            this.exibtnNewPhoto.Name = "exibtnNewPhoto";
            this.exibtnNewPhoto.Size = new System.Drawing.Size(40, 26);
            this.exibtnNewPhoto.TabIndex = 2;
            this.exibtnNewPhoto.Click += new System.EventHandler(this.exibtnNewPhoto_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(100, 100);
            // 
            // advListEx_MediaList
            // 
            this.advListEx_MediaList.DataRows.Clear();
            this.advListEx_MediaList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advListEx_MediaList.DoubleBuffered = false;
            this.advListEx_MediaList.Location = new System.Drawing.Point(0, 18);
            this.advListEx_MediaList.Name = "advListEx_MediaList";
            this.advListEx_MediaList.SelectedTemplateIndex = 2;
            this.advListEx_MediaList.ShowScrollbar = false;
            this.advListEx_MediaList.Size = new System.Drawing.Size(240, 215);
            this.advListEx_MediaList.TabIndex = 0;
            this.advListEx_MediaList.Templates.Add(this.Preview_ImgList);
            this.advListEx_MediaList.Templates.Add(this.Preview_Photo);
            this.advListEx_MediaList.Templates.Add(this.Detail_ImgList);
            this.advListEx_MediaList.Templates.Add(this.Detail_Photo);
            this.advListEx_MediaList.TouchScrolling = true;
            this.advListEx_MediaList.RowSelect += new RowEventHandler(this.advListEx_MediaList_RowSelect);
            this.advListEx_MediaList.DoubleClick += new System.EventHandler(this.advListEx_MediaList_DoubleClick);
            this.advListEx_MediaList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.advListEx_MediaList_KeyDown);
            this.advListEx_MediaList.CellClick += new CellEventHandler(this.advListEx_MediaList_CellClick);
            // 
            // Preview_ImgList
            // 
            this.Preview_ImgList.CellTemplates.Add(this.imageCell5);
            this.Preview_ImgList.CellTemplates.Add(this.textCell9);
            this.Preview_ImgList.CellTemplates.Add(this.textCell10);
            this.Preview_ImgList.Height = 64;
            this.Preview_ImgList.Name = "Preview_ImgList";
            // 
            // imageCell5
            // 
            this.imageCell5.CellSource.ColumnIndex = 1;
            this.imageCell5.DesignName = "imageCell5";
            this.imageCell5.Location = new System.Drawing.Point(2, 2);
            this.imageCell5.Name = "Image";
            this.imageCell5.Size = new System.Drawing.Size(80, 60);
            // 
            // textCell9
            // 
            this.textCell9.CellSource.ColumnIndex = 2;
            this.textCell9.DesignName = "textCell9";
            this.textCell9.Location = new System.Drawing.Point(83, 1);
            this.textCell9.Name = "CreateDate";
            this.textCell9.Size = new System.Drawing.Size(-1, 11);
            this.textCell9.TextFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            // 
            // textCell10
            // 
            this.textCell10.CellSource.ColumnIndex = 3;
            this.textCell10.DesignName = "textCell10";
            this.textCell10.Location = new System.Drawing.Point(83, 12);
            this.textCell10.Name = "Description";
            this.textCell10.Size = new System.Drawing.Size(-1, 51);
            // 
            // Preview_Photo
            // 
            this.Preview_Photo.CellTemplates.Add(this.imageCell6);
            this.Preview_Photo.CellTemplates.Add(this.textCell11);
            this.Preview_Photo.CellTemplates.Add(this.textCell12);
            this.Preview_Photo.Height = 64;
            this.Preview_Photo.Name = "Preview_Photo";
            // 
            // imageCell6
            // 
            this.imageCell6.CellSource.ColumnIndex = 1;
            this.imageCell6.DesignName = "imageCell6";
            this.imageCell6.Location = new System.Drawing.Point(2, 2);
            this.imageCell6.Name = "Image";
            this.imageCell6.Size = new System.Drawing.Size(80, 60);
            // 
            // textCell11
            // 
            this.textCell11.CellSource.ColumnIndex = 2;
            this.textCell11.DesignName = "textCell11";
            this.textCell11.Location = new System.Drawing.Point(83, 1);
            this.textCell11.Name = "CreateDate";
            this.textCell11.Size = new System.Drawing.Size(-1, 11);
            this.textCell11.TextFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            // 
            // textCell12
            // 
            this.textCell12.CellSource.ColumnIndex = 3;
            this.textCell12.DesignName = "textCell12";
            this.textCell12.Location = new System.Drawing.Point(83, 12);
            this.textCell12.Name = "Description";
            this.textCell12.Size = new System.Drawing.Size(-1, 51);
            // 
            // Detail_ImgList
            // 
            this.Detail_ImgList.BackColor = System.Drawing.Color.Lavender;
            this.Detail_ImgList.CellTemplates.Add(this.imageCell7);
            this.Detail_ImgList.CellTemplates.Add(this.textCell13);
            this.Detail_ImgList.CellTemplates.Add(this.textCell14);
            this.Detail_ImgList.Height = 64;
            this.Detail_ImgList.Name = "Detail_ImgList";
            // 
            // imageCell7
            // 
            this.imageCell7.CellSource.ColumnIndex = 1;
            this.imageCell7.DesignName = "imageCell7";
            this.imageCell7.Location = new System.Drawing.Point(2, 2);
            this.imageCell7.Name = "Image";
            this.imageCell7.Size = new System.Drawing.Size(80, 60);
            // 
            // textCell13
            // 
            this.textCell13.CellSource.ColumnIndex = 2;
            this.textCell13.DesignName = "textCell13";
            this.textCell13.Location = new System.Drawing.Point(83, 1);
            this.textCell13.Name = "CreateDate";
            this.textCell13.Size = new System.Drawing.Size(-1, 11);
            this.textCell13.TextFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            // 
            // textCell14
            // 
            this.textCell14.CellSource.ColumnIndex = 3;
            this.textCell14.DesignName = "textCell14";
            this.textCell14.Location = new System.Drawing.Point(83, 12);
            this.textCell14.Name = "Description";
            this.textCell14.Size = new System.Drawing.Size(-1, 51);
            // 
            // Detail_Photo
            // 
            this.Detail_Photo.BackColor = System.Drawing.Color.Lavender;
            this.Detail_Photo.CellTemplates.Add(this.imageCell8);
            this.Detail_Photo.CellTemplates.Add(this.textCell15);
            this.Detail_Photo.CellTemplates.Add(this.textCell16);
            this.Detail_Photo.Height = 64;
            this.Detail_Photo.Name = "Detail_Photo";
            // 
            // imageCell8
            // 
            this.imageCell8.CellSource.ColumnIndex = 1;
            this.imageCell8.DesignName = "imageCell8";
            this.imageCell8.Location = new System.Drawing.Point(2, 2);
            this.imageCell8.Name = "Image";
            this.imageCell8.Size = new System.Drawing.Size(80, 60);
            // 
            // textCell15
            // 
            this.textCell15.CellSource.ColumnIndex = 2;
            this.textCell15.DesignName = "textCell15";
            this.textCell15.Location = new System.Drawing.Point(83, 1);
            this.textCell15.Name = "CreateDate";
            this.textCell15.Size = new System.Drawing.Size(-1, 11);
            this.textCell15.TextFont = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            // 
            // textCell16
            // 
            this.textCell16.CellSource.ColumnIndex = 3;
            this.textCell16.DesignName = "textCell16";
            this.textCell16.Location = new System.Drawing.Point(83, 12);
            this.textCell16.Name = "Description";
            this.textCell16.Size = new System.Drawing.Size(-1, 51);
            // 
            // exlHeaderSourcePath
            // 
            this.exlHeaderSourcePath.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.exlHeaderSourcePath.BorderColor = System.Drawing.Color.Black;
            this.exlHeaderSourcePath.Dock = System.Windows.Forms.DockStyle.Top;
            this.exlHeaderSourcePath.DrawStyle = ExLabelGDI.LabelDrawStyle.Autoshort;
            this.exlHeaderSourcePath.ForeColor = System.Drawing.Color.White;
            this.exlHeaderSourcePath.Location = new System.Drawing.Point(0, 0);
            this.exlHeaderSourcePath.Name = "exlHeaderSourcePath";
            this.exlHeaderSourcePath.PaddingLeft = 4;
            this.exlHeaderSourcePath.PaddingRight = 4;
            this.exlHeaderSourcePath.PartSeparator = '|';
            this.exlHeaderSourcePath.Size = new System.Drawing.Size(240, 18);
            this.exlHeaderSourcePath.TabIndex = 6;
            this.exlHeaderSourcePath.TabStop = false;
            // 
            // frmMediaList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Caption = "Medien";
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.panel1);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "frmMediaList";
            this.RightButtonLabel = "Schließen";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMediaList_Closing);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.toolbarFooter, 0);
            this.Controls.SetChildIndex(this.toolbarAppTitle, 0);
            this.Controls.SetChildIndex(this.m_content, 0);
            this.m_content.ResumeLayout(false);
            this.toolpMedia.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exibtnFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnNewNote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnNewVoiceRecord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exibtnNewPhoto)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
