/*
 * End-to-end tests drive the running program through a ProgramSession: rows of its lists are
 * tapped by calling the controls' protected mouse handlers, background loads are awaited, and then
 * the screens and the data files on disk are checked. Tap and List are the shared helpers, and
 * OpenProject builds on them so that each test starts from a project's detail view. The tests
 * cover the project detail rows and the explorer started for its documents, a protocol edit that
 * is saved when another project is opened and then reads back equal from its files, and a project
 * whose pjt file is damaged before the session starts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;
using sydaNia.Mobile;
using sydaNia.MobileLib;
using sydaNia.MobileLib.BusinessObjects;
using Xunit;

namespace sydaNia.Tests
{
    public class ProjectTests
    {
        /// <summary>A tap on a row of a list, through its protected mouse handlers as the window would.</summary>
        internal static void Tap(AdvancedList aList, int aRow)
        {
            // The row is scrolled into view first, because the click point is taken from the row's
            // cell bounds as currently drawn.
            aList.EnsureVisible(aRow);
            Rectangle b = aList.GetCellBounds(aRow, 0);
            // Down then up, in that order, make one tap; the point is 2 pixels inside the first
            // cell's left edge and at its vertical middle, e.g. a cell at (0, 40) with height 30
            // is hit at (2, 55).
            foreach (string m in new[] { "OnMouseDown", "OnMouseUp" })
                ProgramSession.Call(aList, m, new MouseEventArgs(MouseButtons.Left, 1, b.X + 2, b.Y + b.Height / 2, 0));
        }

        /// <summary>
        /// Fetches a control from a form by its field name through ProgramSession.Get; the cast
        /// fails if that member is not an AdvancedList.
        /// </summary>
        internal static AdvancedList List(object aOwner, string aName)
        {
            return (AdvancedList)ProgramSession.Get(aOwner, aName);
        }

        /// <summary>Taps the project in the list and waits until its details are shown.</summary>
        internal static void OpenProject(ProgramSession s, int aRow)
        {
            // The tap runs on the program's thread through s.Run, and the details then load in the
            // background, so the wait polls two conditions: the caption reads Projekt and the load
            // panel is hidden.
            s.Run(m => Tap(List(m, "advListEx_Projects"), aRow));
            ProgramSession.WaitFor(() => s.Run(m => m.Caption == "Projekt" && !((sydaNia.MobileLib.Controls.LoadPanel)ProgramSession.Get(m, "m_loadPanel")).Visible), "the project");
        }

        [Fact]
        public void TappingAProjectShowsItsDetailsAndItsDocumentsOpenInTheExplorer()
        {
            using (var s = new ProgramSession())
            {
                OpenProject(s, 0);
                // Each row of the detail list is flattened into an array of its field values, so
                // that strings and ProjectInfoTypes markers can be picked out separately below.
                var rows = s.Run(m => List(m, "advListEx_ProjectDetail").DataRows.Select(r => Enumerable.Range(0, r.FieldCount).Select(i => r[i]).ToArray()).ToList());
                string[] texts = rows.SelectMany(r => r.OfType<string>()).ToArray();
                // Labels and values of the first sample project; each must be a whole field
                // somewhere in the list, wherever it stands.
                foreach (string t in new[] { "Zusatz:", "Bauabschnitt 1", "Kürzel:", "ISP", "Projektnr.:", "2026-014", "Bauherr", "Berger, Claudia", "Isarpark Immobilien GmbH", "Adresse", "Termine" })
                    Assert.Contains(t, texts);
                // Assert.Equal compares the whole sequence, so the info rows must come in exactly
                // this order and no other ProjectInfoTypes value may appear in the list.
                Assert.Equal(new[] { ProjectInfoTypes.CostInfo, ProjectInfoTypes.ContractInfo, ProjectInfoTypes.TechInfo, ProjectInfoTypes.Documents },
                    rows.SelectMany(r => r.OfType<ProjectInfoTypes>()).ToArray());
                // After the project opens, the protocol toolbar item is enabled and the schedule
                // item is not.
                Assert.True(s.Run(m => ((Resco.Controls.CommonControls.ToolbarItem)ProgramSession.Get(m, "toolbItem_Protocol")).Enabled));
                Assert.False(s.Run(m => ((Resco.Controls.CommonControls.ToolbarItem)ProgramSession.Get(m, "toolbItem_Schedule")).Enabled));

                // The documents row starts the device's explorer on the project's prpDocuments.
                string log = Path.Combine(Storage.DeviceRoot, "Windows", "fexplore.log");
                // The old log is removed so that a log found below can only come from this tap.
                File.Delete(log);
                // The row is found by its Documents marker rather than a fixed index, so the tap
                // still hits it however many rows come before it.
                s.Run(m => Tap(List(m, "advListEx_ProjectDetail"), rows.FindIndex(r => r.Contains(ProjectInfoTypes.Documents))));
                // Polls until the log exists and returns its trimmed text, the folder the explorer
                // was started on.
                string opened = ProgramSession.WaitFor(() => File.Exists(log) ? File.ReadAllText(log).Trim() : null, "the explorer");
                Assert.Equal(Path.Combine(s.DataPath, ProgramSession.Project1, "prpDocuments"), opened);
            }
        }

        /// <summary>The current protocol and its sections as the save writes them.</summary>
        private static List<string> ProtocolRows(Mobile.Data.DataManager aDM)
        {
            // Builds one line per record, the protocol first, then its members, processes and
            // reports, each field list joined with þ; the ok flags are overwritten each call and
            // not checked, only the field values are compared.
            ProtocolItemCollection p = aDM.Protocols;
            bool ok;
            var rows = new List<string[]> { p.GetProtocolFields(p.CurrentProtocol, out ok) };
            rows.AddRange(p.CurrentProtocolMembers.Select(i => p.GetProtocolMemberFields(i, aDM.CurrentProtocolID, out ok)));
            rows.AddRange(p.CurrentProtocolProcesses.Select(i => p.GetProtocolProcessFields(i, aDM.CurrentProjectID, aDM.CurrentProtocolID, out ok)));
            rows.AddRange(p.CurrentProtocolReports.Select(i => p.GetProtocolReportFields(i, out ok)));
            return rows.Select(r => string.Join("þ", r)).ToList();
        }

        [Fact]
        public void SaveWritesTheChangedProtocolAndTheSyncListAndItLoadsBackEqual()
        {
            using (var s = new ProgramSession())
            {
                OpenProject(s, 0);
                // openNewest runs twice: once now, and again after switching back to this project,
                // whose protocol then has to be opened anew.
                Action openNewest = () =>
                {
                    s.Run(m => m.I_SelectTabPage(TabControlPages.Protocol));
                    // The newest protocol is the top row; it loads in a worker.
                    s.Run(m => Tap(List(ProgramSession.Call(m, "GetPageProtocol", false), "advListEx_Protocols"), 0));
                    // Both must hold: the reports of the protocol are loaded and the worker for
                    // the other protocol data is idle.
                    ProgramSession.WaitFor(() => s.Run(m => App.Instance.DataMan.Protocols.ProtocolReportsOfCurProtocolLoaded
                        && !((BackgroundWorker)ProgramSession.Get(m, "m_BW_LoadOtherPTLData")).WorkerInUse), "the protocol");
                };
                openNewest();

                // The sync list lies in the project's database folder; its line count before the
                // save is the baseline, 0 if the file does not exist yet.
                string sfs = Path.Combine(s.DataPath, "db_" + s.Run(m => App.Instance.DataMan.CurrentProject_DB_ID), "syncfiles.sfs");
                int syncLines = File.Exists(sfs) ? File.ReadAllLines(sfs).Length : 0;
                // One call on the program's thread makes the edit, marks the protocol modified
                // with the current time, presses the Projects list button and captures the rows as
                // the save writes them, for the comparison at the end.
                List<string> saved = s.Run(m =>
                {
                    Mobile.Data.DataManager dm = App.Instance.DataMan;
                    // Only an editable protocol may be changed, so the test stops here if the
                    // newest one is not.
                    Assert.True(dm.CurrentProtocolIsEditable);
                    dm.CurrentProtocol.InfoText = "Gerüst bis Freitag abbauen";
                    dm.CurrentProtocol.Modified(DateTime.Now);
                    m.I_SelectTabPage(TabControlPages.Project);
                    ProgramSession.Call(m, "exibtnProjectsList_Click", null, EventArgs.Empty);
                    return ProtocolRows(dm);
                });
                // Opening the other project saves the edit; back on this one, its protocols open again.
                ProtocolTests.OpenProject(s, ProgramSession.Project2);
                s.Run(m => ProgramSession.Call(m, "exibtnProjectsList_Click", null, EventArgs.Empty));
                ProtocolTests.OpenProject(s, ProgramSession.Project1);
                openNewest();

                // Protocol files are named pt_ plus the protocol ID with the extension ptl in the
                // project folder, and are read with the system's ANSI code page, as the pjt file
                // is below.
                string ptl = Path.Combine(s.DataPath, ProgramSession.Project1, "pt_" + s.Run(m => App.Instance.DataMan.CurrentProtocolID) + ".ptl");
                Assert.Contains("Gerüst bis Freitag abbauen", File.ReadAllText(ptl, Encoding.Default));
                Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(ptl), "*.tmp"));
                string[] sync = File.ReadAllLines(sfs);
                // Exactly one line was appended, e.g. 3 lines before gives 4 after, and the first
                // þ-separated field of that last line ends with the protocol's file name.
                Assert.Equal(syncLines + 1, sync.Length);
                Assert.EndsWith(Path.GetFileName(ptl), sync.Last().Split('þ')[0]);

                // Read back from the files, the protocol is what was saved.
                List<string> loaded = s.Run(m =>
                {
                    Mobile.Data.DataManager dm = App.Instance.DataMan;
                    string id = dm.CurrentProtocolID;
                    // The protocol list is reloaded from the project folder, and the same protocol
                    // is then selected again by its ID, because its index is looked up afresh in
                    // the reloaded list.
                    Assert.True(dm.LoadProtocolSimpleData(dm.CurrentProjectFolder));
                    dm.Protocols.CurrentProtocolIndex = dm.Protocols.Items.FindIndex(p => p.ID == id);
                    // Members, processes and reports are requested in one call by OR-ing their
                    // BusinessItemTypes flags.
                    Assert.True(dm.LoadProtocolDetailDataByID(true, id, BusinessItemTypes.ProtocolMember | BusinessItemTypes.ProtocolProcess | BusinessItemTypes.ProtocolReport, true));
                    return ProtocolRows(dm);
                });
                // Equal lists mean every field the save wrote is read back unchanged and in the
                // same order.
                Assert.Equal(saved, loaded);
            }
        }

        [Fact]
        public void AProjectWithABrokenPjtIsRefusedWithAMessageAndTheOthersAreListed()
        {
            // Set inside the prepare callback and read by the asserts once the session is up.
            string broken = null;
            // The DialogAnswer is created before the session, so it is in place for the message
            // shown while the session starts; its Text holds that message.
            using (var answer = new DialogAnswer(DialogResult.Yes))
            using (var s = new ProgramSession(aPrepare: data =>
            {
                // The folder read first: a good project after it must not hide the failure.
                broken = Path.GetFileName(Directory.GetDirectories(data, "????????????????????????????????")[0]);
                string pjt = Path.Combine(data, broken, "pj_" + broken + ".pjt");
                string[] lines = File.ReadAllLines(pjt, Encoding.Default);
                // The second line loses its last þ and everything after it, e.g. AþBþC becomes
                // AþB, so it has one field fewer.
                lines[1] = lines[1].Substring(0, lines[1].LastIndexOf('þ'));
                // Written back with the same encoding, so the cut is the only change.
                File.WriteAllLines(pjt, lines, Encoding.Default);
            }))
            {
                Assert.Contains("pj_" + broken + ".pjt", answer.Text);
                Assert.Contains("kann nicht geladen werden!", answer.Text);
                // The first string field of each list row is the project ID.
                var ids = s.Run(m => List(m, "advListEx_Projects").DataRows.Select(r => r.StringData[0]).ToList());
                // The sample projects without the broken one, in their order; the good project
                // read after the failing folder still appears in the list.
                Assert.Equal(new[] { ProgramSession.Project1, ProgramSession.Project2 }.Where(id => id != broken), ids);
            }
        }
    }
}
