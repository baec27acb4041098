/*
 * Drives the running program on project 1 and checks what lands on disk and in its lists.
 * OpenProject1 selects the project's row and waits until it is the current media owner. The tests
 * then drop files into the folder named by SYDANIA_DEVICE_ROOT, or open the note editor through
 * EditNote, and read the saved me_ .mea file through MediaRows and Photos. UI actions go through
 * BeginInvoke or Invoke onto the form's thread, and each outcome is awaited with
 * ProgramSession.WaitFor rather than read at once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using sydaNia.Mobile;
using sydaNia.MobileLib;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.Controls;
using sydaNia.MobileLib.RescoEx;
using Xunit;

namespace sydaNia.Tests
{
    /// <summary>Automatic media capture and the note editor, on project 1 of the sample data.</summary>
    public class MediaTests
    {
        private static ProgramSession OpenProject1()
        {
            var s = new ProgramSession();
            // Row 0 of the project list is taken to be project 1; the wait below fails if it is
            // not.
            s.Run(m => ((AdvancedListEx)ProgramSession.Get(m, "advListEx_Projects")).ActiveRowIndex = 0);
            ProgramSession.WaitFor(() => s.Run(m => App.Instance.CurrentMediaOwnerInfo.MediaOwnerID == ProgramSession.Project1), "project 1");
            return s;
        }

        private static string DropPicture()
        {
            // Builds IMG_ plus the first 8 of the Guid's 32 hex digits, such as IMG_3f2a9c1e.jpg,
            // so each call gets a fresh name. Path.Combine throws if the variable is unset.
            string file = Path.Combine(Environment.GetEnvironmentVariable("SYDANIA_DEVICE_ROOT"), "IMG_" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".jpg");
            // A blank 64x48 bitmap is written as JPEG; using disposes the bitmap once it is saved.
            using (var bmp = new Bitmap(64, 48))
                bmp.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
            return file;
        }

        private static string[] MediaRows(ProgramSession s)
        {
            // The path is DataPath/<Project1>/me_<Project1>.mea. ReadAllLines throws if the file
            // does not exist yet.
            string file = Path.Combine(s.DataPath, ProgramSession.Project1, "me_" + ProgramSession.Project1 + ".mea");
            return File.ReadAllLines(file, System.Text.Encoding.Default);
        }

        /// <summary>File names of the pictures of project 1 itself in its saved me_ file.</summary>
        private static string[] Photos(ProgramSession s)
        {
            return MediaRows(s).Select(l => l.Split('\u00FE')).Where(f => f.Length > 6 && f[4] == "0" && f[5] == ProgramSession.Project1 && f[6] == "mpj_")
                .Select(f => f[3]).ToArray();
        }

        /// <summary>Opens the note editor (a new note for a null ID), edits and saves as the Save button does.</summary>
        private static void EditNote(ProgramSession s, string aNoteID, Action<frmNoteEditor> aEdit)
        {
            // BeginInvoke queues the call and returns at once, so this thread can look for the
            // editor while ShowNoteEditorForm runs; Invoke would wait for that call to return.
            s.Main.BeginInvoke(new MethodInvoker(() => ProgramSession.Call(s.Main, "ShowNoteEditorForm", new object[] { aNoteID })));
            var editor = ProgramSession.WaitFor(() => Application.OpenForms.OfType<frmNoteEditor>().FirstOrDefault(f => f.Visible), "the editor");
            // Edits and save run in one Invoke on the editor's thread, so the Right footer
            // button's handler sees the edits already made.
            editor.Invoke(new MethodInvoker(() =>
            {
                aEdit(editor);
                ProgramSession.Call(editor, "OnFooterButton", BaseForm.FooterButton.Right);
            }));
            // Both must hold: the editor hidden and the main form enabled again.
            ProgramSession.WaitFor(() => s.Run(m => m.Enabled && !editor.Visible), "the editor to close");
        }

        private static ProjectMediaItem TextNote(ProgramSession s, string aText)
        {
            // "" + i.MediaText turns a null MediaText into an empty string, so Contains does not
            // throw on a note without text.
            return ProgramSession.WaitFor(() => s.Run(m => App.Instance.DataMan.ProjectMedias.GetAllRTFAndINKNotes(false)
                .FirstOrDefault(i => i.Filetype == MediaFileTypes.RTF_Note && ("" + i.MediaText).Contains(aText))), "the note");
        }

        [Fact]
        public void APictureTakenWhileTheMediaListIsOpenIsMovedToTheProjectAndListed()
        {
            using (var s = OpenProject1())
            {
                string[] before = Photos(s);
                // The Middle footer button opens the media list.
                s.Main.BeginInvoke(new MethodInvoker(() => ProgramSession.Call(s.Main, "OnFooterButton", BaseForm.FooterButton.Middle)));
                frmMediaList list = ProgramSession.WaitFor(() => Application.OpenForms.OfType<frmMediaList>().FirstOrDefault(f => f.Visible), "the media list");
                // The picture is dropped only after the list is visible, so the capture happens
                // while the list is open.
                string dropped = DropPicture();

                // Except(before) leaves only names that were not there before. FirstOrDefault
                // yields null until one appears, which keeps the wait going.
                string moved = ProgramSession.WaitFor(() => Photos(s).Except(before).FirstOrDefault(), "the saved media row");
                // The picture is moved, not copied: the dropped original must be gone.
                Assert.False(File.Exists(dropped));
                // Expected shape: P, two digits, dash, four digits, dash, twelve digits, .jpg, for
                // example P00-0001-200101120000.jpg.
                Assert.Matches(@"^P\d\d-\d{4}-\d{12}\.jpg$", moved);
                string path = Path.Combine(s.DataPath, ProgramSession.Project1, "mpj_" + ProgramSession.Project1, moved);
                Assert.True(File.Exists(path));
                ProgramSession.WaitFor(() => Directory.GetFiles(s.DataPath, "syncfiles.sfs", SearchOption.AllDirectories)
                    .Any(f => File.ReadAllText(f, System.Text.Encoding.Default).Contains(moved + "\u00FE")), "the sync list");

                string id = s.Run(m => App.Instance.DataMan.ProjectMedias.GetAllProjectMedia(ProgramSession.Project1, "mpj_", null).Single(i => i.Filename == moved).ID);
                var rows = (AdvancedListEx)ProgramSession.Get(list, "advListEx_MediaList");
                // Row 0, column 0 of the media list must hold the new ID, so the new picture is
                // listed first. The cell is read on the list's thread.
                Assert.Equal(id, (string)list.Invoke(new Func<string>(() => rows.DataRows[0].StringData[0])));
                ProgramSession.WaitFor(() => File.Exists(Path.ChangeExtension(path, ".tnp")), "the thumbnail");
                // Setting DialogResult on the shown dialog ends it.
                list.Invoke(new MethodInvoker(() => list.DialogResult = DialogResult.Cancel));
                ProgramSession.WaitFor(() => s.Run(m => m.Enabled && !list.Visible), "the media list to close");
                // A second opening shows the kept list again.
                s.Main.BeginInvoke(new MethodInvoker(() => ProgramSession.Call(s.Main, "OnFooterButton", BaseForm.FooterButton.Middle)));
                // The list object captured before must become visible again, so the same form is
                // reused.
                ProgramSession.WaitFor(() => list.Visible && s.Run(m => m.Visible), "the media list again");
                list.Invoke(new MethodInvoker(() => list.DialogResult = DialogResult.Cancel));
                ProgramSession.WaitFor(() => s.Run(m => m.Enabled && !list.Visible), "the media list to close again");

                // A voice note is recorded as ~rec2.wav and renamed when done (by rename(2), as mv
                // does; Mono's File.Move links and unlinks).
                string note = Path.Combine(Environment.GetEnvironmentVariable("SYDANIA_DEVICE_ROOT"), "~rec2.wav");
                File.WriteAllBytes(note, new byte[44]);
                // ?. yields null while the watcher does not exist, and null == true is false. So
                // the wait lasts until the watcher exists and raises events, and only then is the
                // file renamed.
                ProgramSession.WaitFor(() => ((OpenNETCF.IO.FileSystemWatcher)ProgramSession.Get(s.Main, "m_fswTempCreatedWavMedia"))?.EnableRaisingEvents == true, "the watchers of the voice note");
                Process.Start("mv", string.Format("\"{0}\" \"{1}\"", note, Path.Combine(Path.GetDirectoryName(note), "Rec2.wav"))).WaitForExit();
                // The note counts as filed once any row has "1" in its fifth field, where the
                // project's picture rows hold "0".
                ProgramSession.WaitFor(() => MediaRows(s).Select(l => l.Split('\u00FE')).Any(f => f.Length > 4 && f[4] == "1"), "the filed voice note");
            }
        }

        [Fact]
        public void ALockedProtocolDiscardsACapturedPicture()
        {
            using (var s = OpenProject1())
            {
                int rows = MediaRows(s).Length;
                // Makes that protocol current and sets the media owner to it as mpt_, so a capture
                // would be filed under it.
                s.Run(m =>
                {
                    // The older of the two protocols, as selecting it in the protocol list makes it current.
                    App.Instance.DataMan.Protocols.CurrentProtocol = App.Instance.DataMan.Protocols.GetProtocolByID("104A4C6166D2BE70230245B24B60CDBD");
                    App.Instance.CurrentMediaOwnerInfo.MediaOwnerType = MediaOwnerTypes.mpt_;
                    App.Instance.CurrentMediaOwnerInfo.MediaOwnerID = "104A4C6166D2BE70230245B24B60CDBD";
                });
                // Precondition: the chosen protocol is locked.
                Assert.False(s.Run(m => App.Instance.DataMan.CurrentProtocolIsEditable));
                using (var answer = new DialogAnswer(DialogResult.Yes))
                {
                    string dropped = DropPicture();
                    Assert.Contains("Protokoll ist gesperrt", ProgramSession.WaitFor(() => answer.Text, "the warning"));
                    // The file stays where it was dropped.
                    Assert.True(File.Exists(dropped));
                }
                // The row count is compared only after the tracked list has emptied, so a late
                // write would still show up.
                ProgramSession.WaitFor(() => s.Run(m => ((List<MediaTrackedInfo>)ProgramSession.Get(m, "m_trackedMediaList")).Count == 0), "the discard");
                Assert.Equal(rows, MediaRows(s).Length);
            }
        }

        [Fact]
        public void ANoteSavedInTheEditorIsInTheMediaAndTheSchedule()
        {
            using (var s = OpenProject1())
            {
                DateTime followUp = DateTime.Today.AddDays(3);
                EditNote(s, null, editor =>
                {
                    editor.richTextBox.Text = "Statiker anrufen";
                    // Marked modified after setting Text, as typing would leave it.
                    editor.richTextBox.Modified = true;
                    // One stroke from (10,10) to (60,40) gives the note a sketch as well as text.
                    editor.inkBox1.Lines.Add(new[] { new Point(10, 10), new Point(60, 40) });
                    editor.PerformDateTimePickerChanging(new DateTimePickerInfo { Source = DateTimePickerSource.Note, DateTime = followUp }, false);
                });

                ProjectMediaItem note = TextNote(s, "Statiker anrufen");
                // Only the Date part is compared here; the schedule check below compares the full
                // MediaDate.
                Assert.Equal(followUp, note.MediaDate.Date);
                Assert.True(File.Exists(Path.Combine(s.DataPath, ProgramSession.Project1, "mpj_" + ProgramSession.Project1, note.Filename)));
                // The .mea row starts with the ID and the separator, so the ID is its first field.
                Assert.Contains(MediaRows(s), l => l.StartsWith(note.ID + "\u00FE") && l.Contains(note.Filename));
                // The sketch takes the note's name with .bmp, so P00-0001-200101120000.rtf would
                // become P00-0001-200101120000.bmp.
                string sketch = Path.ChangeExtension(note.Filename, ".bmp");
                Assert.Contains(s.Run(m => App.Instance.DataMan.ProjectMedias.GetAllRTFAndINKNotes(false)), i => i.Filename == sketch && i.Filetype == MediaFileTypes.INK_Note);
                Assert.True(File.Exists(Path.Combine(s.DataPath, ProgramSession.Project1, "mpj_" + ProgramSession.Project1, sketch)));
                var schedule = (ScheduleItemCollection)ProgramSession.Get(App.Instance.DataMan, "ProjectSchedule");
                Assert.Contains(s.Run(m => schedule.Items.ToList()), i => i.ID == note.ID && i.ScheduleItemType == ScheduleItemTypes.Note && i.Date == note.MediaDate);

                // A sketch drawn later on a text-only note takes the text's name, so the two stay a pair.
                // Each step comes a moment later, as a user's does: names are stamped to the second.
                System.Threading.Thread.Sleep(1100);
                EditNote(s, null, editor =>
                {
                    editor.richTextBox.Text = "Plan pr\u00fcfen";
                    editor.richTextBox.Modified = true;
                });
                ProjectMediaItem textOnly = TextNote(s, "Plan pr\u00fcfen");
                Func<ProjectMediaItem[]> sketches = () => s.Run(m => App.Instance.DataMan.ProjectMedias.GetAllRTFAndINKNotes(false).Where(i => i.Filetype == MediaFileTypes.INK_Note).ToArray());
                // Sketches before the edit; the one the edit adds is found by set difference.
                ProjectMediaItem[] before = sketches();
                System.Threading.Thread.Sleep(1100);
                // Opens the existing text note by its ID, adds only a stroke, and saves.
                EditNote(s, textOnly.ID, editor => editor.inkBox1.Lines.Add(new[] { new Point(5, 5), new Point(30, 20) }));
                // Exactly one new sketch, named like the text file with .bmp.
                Assert.Equal(Path.ChangeExtension(textOnly.Filename, ".bmp"), sketches().Except(before).Single().Filename);
            }
        }
    }
}
