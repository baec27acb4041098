// Reports (Page_Report) with the catalog (frmCatalog) and the places/systems dialog (frmPlaceSystem),
// from the program's start on the sample data.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Resco.Controls.CommonControls;
using sydaNia.Mobile;
using sydaNia.MobileLib;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.Controls;
using sydaNia.MobileLib.RescoEx;
using Xunit;

namespace sydaNia.Tests
{
    /// <summary>
    /// Each test starts its own ProgramSession and opens a project's newest protocol with
    /// OpenReports; modal dialogs are then driven from helper threads while the program's thread
    /// waits in them, and the in-memory data and the saved files are checked.
    /// </summary>
    public class ReportTests
    {
        /// <summary>
        /// CarriedOver is the report the status buttons accept; Spalling is the one for which they
        /// stay disabled, and the source that is duplicated.
        /// </summary>
        const string CarriedOver = "D081A1A492CC057DAEE8E7EC528EC5BA"; // P01-000001, Fault_PendingOK, before the protocol
        const string Spalling = "2ADDB2394A666CE23D79C2D469B0E87F";    // P01-000004, Fault, after the protocol began

        /// <summary>Opens project 1 (or 2), its newest protocol and the Reports tab, as taps on them do.</summary>
        static Page_Report OpenReports(ProgramSession s, int aProject = 0)
        {
            // Selecting the row loads the project; the wait needs both a fully loaded project and
            // an idle load worker, whose WorkerInUse is read by name through ProgramSession.Get.
            s.Run(m => ((AdvancedListEx)ProgramSession.Get(m, "advListEx_Projects")).ActiveRowIndex = aProject);
            ProgramSession.WaitFor(() => s.Run(m => App.Instance.DataMan.CurrentProject != null && App.Instance.DataMan.CurrentProject.FullyLoaded
                && !(bool)ProgramSession.Get(ProgramSession.Get(m, "m_BW_LoadSelectedPJData"), "WorkerInUse")), "project");
            s.Run(m =>
            {
                ((ToolbarControl)ProgramSession.Get(m, "toolbarMain")).SelectedIndex = (int)TabControlPages.Protocol;
                var protocols = (AdvancedListEx)ProgramSession.Get(ProgramSession.Call(m, "GetPageProtocol", false), "advListEx_Protocols");
                protocols.ActiveRowIndex = 0;
            });
            // ProtocolsLoadedOrNew and an idle worker for the other protocol data together mark
            // the protocol as ready.
            ProgramSession.WaitFor(() => s.Run(m => App.Instance.DataMan.ProtocolsLoadedOrNew
                && !(bool)ProgramSession.Get(ProgramSession.Get(m, "m_BW_LoadOtherPTLData"), "WorkerInUse")), "protocol");
            return s.Run(m =>
            {
                ((ToolbarControl)ProgramSession.Get(m, "toolbarMain")).SelectedIndex = (int)TabControlPages.Report;
                // The Reports page is returned so that tests can call its methods and read its
                // controls.
                return (Page_Report)ProgramSession.Call(m, "GetPageReport", false);
            });
        }

        /// <summary>The shown form of type T, once it is shown.</summary>
        static T Shown<T>() where T : Form
        {
            // Polls the open forms for the last one of type T that is visible, modal and has a
            // window handle, so BeginInvoke on it can work.
            return ProgramSession.WaitFor(() =>
            {
                try { return Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && f.Modal && f.IsHandleCreated); }
                catch (InvalidOperationException) { return null; } // the list changed meanwhile
            }, typeof(T).Name);
        }

        /// <summary>Acts on the next shown form of type T on its thread (a modal dialog blocks the caller).</summary>
        static void OnForm<T>(Action<T> aAction) where T : Form
        {
            // The wait runs on its own background thread because the program's thread stays inside
            // the modal dialog, and the test thread stays inside the s.Run call that showed it;
            // BeginInvoke then queues the action on the form's thread.
            new Thread(delegate ()
            {
                try
                {
                    T form = Shown<T>();
                    form.BeginInvoke(new MethodInvoker(() => aAction(form)));
                }
                catch (TimeoutException) { } // a form that never comes shows in the test's asserts
            }) { IsBackground = true }.Start();
        }

        /// <summary>Answers the next message box (MessageBoxEx) with this result.</summary>
        static void Answer(DialogResult aAnswer)
        {
            // Setting DialogResult on a modal form closes it, so the message box returns this
            // answer to the code that showed it.
            OnForm<MessageBoxEx>(box => box.DialogResult = aAnswer);
        }

        static void Footer(Form aForm, BaseForm.FooterButton aButton)
        {
            // Presses a footer button by calling OnFooterButton by name, as a tap on the button
            // would.
            ProgramSession.Call(aForm, "OnFooterButton", aButton);
        }

        static TreeNode Node(TreeNodeCollection aNodes, params string[] aPath)
        {
            // Follows the path one text at a time from the given nodes, e.g. A then B finds node B
            // among the children of A; First throws if any step is missing.
            TreeNode node = aNodes.Cast<TreeNode>().First(n => n.Text == aPath[0]);
            return aPath.Length == 1 ? node : Node(node.Nodes, aPath.Skip(1).ToArray());
        }

        /// <summary>The report row of a tag file as field name → value.</summary>
        static Dictionary<string, string> ReportRow(string aFile, string aReportID)
        {
            // Tag files are split on þ; the header line starts with <Report and lists the field
            // names after that tag, with its closing > trimmed off.
            string[] lines = File.ReadAllLines(aFile);
            string[] header = lines.First(l => l.StartsWith("<Report\u00fe")).TrimEnd('>').Split('\u00fe').Skip(1).ToArray();
            // The data row is the first line whose second field is the report ID; Zip pairs the
            // first name with the first value and so on, e.g. names GUID_ID and ReportID with the
            // row abcþP00-000005 give GUID_ID = abc, stopping at the shorter of the two.
            string[] row = lines.First(l => l.Split('\u00fe').Length > 1 && l.Split('\u00fe')[1] == aReportID).Split('\u00fe');
            return header.Zip(row, (h, v) => new KeyValuePair<string, string>(h, v)).ToDictionary(p => p.Key, p => p.Value);
        }

        static string ProtocolFile(ProgramSession s)
        {
            // The protocol file of project 1 from which the tests read the saved reports.
            return Path.Combine(s.DataPath, ProgramSession.Project1, "pt_E4ACB3169D98EC416E110A3FDAF87754.ptl");
        }

        [Fact]
        public void NewReport_TakesPlaceCatalogEntryAndType_IsNumberedFromTheDeviceCounterAndSaved()
        {
            using (var s = new ProgramSession())
            {
                Page_Report page = OpenReports(s);
                for (int i = 0; i < 2; i++) // the second one in the session shows the kept forms again
                {
                    // The handlers are queued before the call that shows the dialogs, in the order
                    // they appear: place, then catalog, then the question about the report type;
                    // each one waits on its own thread for its form.
                    OnForm<frmPlaceSystem>(f =>
                    {
                        var tree = (TreeView)ProgramSession.Get(f, "tvPlace");
                        tree.SelectedNode = Node(tree.Nodes, "Bürogebäude Isarpark", "Erdgeschoss");
                        Footer(f, BaseForm.FooterButton.Right);
                    });
                    OnForm<frmCatalog>(f =>
                    {
                        var tree = (TreeView)ProgramSession.Get(f, "tvCatalog");
                        tree.SelectedNode = Node(tree.Nodes, "Mängelkatalog", "Rohbau", "Riss im Beton");
                        Footer(f, BaseForm.FooterButton.Right);
                    });
                    Answer(DialogResult.No); // "Neuer Report ist": OK / Mangel / Anweisung
                    // BeginNewReport stays inside the dialogs until the queued handlers close
                    // them.
                    s.Run(m => page.BeginNewReport());
                }

                // The two new reports are numbered P00-000005 and P00-000006, and both are of type
                // 2.
                Assert.Equal("2", ReportRow(ProtocolFile(s), "P00-000006")["ObjType"]);
                Dictionary<string, string> row = ReportRow(ProtocolFile(s), "P00-000005");
                Assert.Equal("9D5C3F3F8344AFBD88422C4069319036", row["Place_GUID"]);
                Assert.Equal("372DEAA736C6E98A4EB6296AFFBDE0FF", row["Catalog_GUID"]);
                Assert.Equal("CAG", row["Catalog_Type"]);
                Assert.Equal("2", row["ObjType"]); // Fault
                // The device counter in deviceinc.aiv holds 6 for this project after the two new
                // reports.
                Assert.Contains(ProgramSession.Project1 + "\u00fe2\u00fe6\u00fe",
                    File.ReadAllText(Path.Combine(s.DataPath, "db_3709028AF11C0D4A6D5FBE49F5DDB70B", "deviceinc.aiv")));
                // The newest report heads the list, with its number in the fifth string field.
                Assert.Equal("P00-000006", s.Run(m => ((AdvancedListEx)ProgramSession.Get(page, "advListEx_ReportList")).DataRows[0].StringData[4]));
            }
        }

        [Fact]
        public void StatusButtons_AskThenSetOkPendingOrNotOk_OnlyForReportsCarriedOver()
        {
            using (var s = new ProgramSession(aOptions: 0xFC)) // with hints: each change is asked
            {
                Page_Report page = OpenReports(s);
                // Reads the report's ObjType afresh from the data, so each call sees the state
                // after the last button.
                Func<string> type = () => s.Run(m => App.Instance.DataMan.Protocols.GetProtocolReportByID(CarriedOver).ObjType);
                Action<string, DialogResult> press = (button, answer) =>
                {
                    // The answer is queued before the button, because the button's handler shows
                    // the message box and waits in it.
                    Answer(answer);
                    s.Run(m => ProgramSession.Call(page, button, null, EventArgs.Empty));
                };

                // The status buttons are enabled only for the carried-over report, not for the one
                // begun in this protocol.
                Assert.False(s.Run(m => { page.SelectItemByReportID(Spalling, Page_Report.RequestPage.Report); return ((Control)ProgramSession.Get(page, "exibtnReportIsOK")).Enabled; }));
                Assert.True(s.Run(m => { page.SelectItemByReportID(CarriedOver, Page_Report.RequestPage.Report); return ((Control)ProgramSession.Get(page, "exibtnReportIsOK")).Enabled; }));
                press("exibtnReportIsOK_Click", DialogResult.Cancel);
                Assert.Equal("3", type()); // declined: still Fault_PendingOK
                press("exibtnReportIsOK_Click", DialogResult.Yes);
                Assert.Equal("4", type()); // Fault_OK
                // Setting OK also sets the report's done date to today.
                Assert.Equal(DateTime.Today, s.Run(m => App.Instance.DataMan.Protocols.GetProtocolReportByID(CarriedOver).Date_Done.Date));
                press("exibtnReportIsNotOK_Click", DialogResult.Yes);
                Assert.Equal("2", type()); // Fault
                press("exibtnReportIsPendingOK_Click", DialogResult.Yes);
                Assert.Equal("3", type());
            }
        }

        [Fact]
        public void Duplicate_CopiesTheReportUnderTheNextNumberWithoutItsCheckDate()
        {
            using (var s = new ProgramSession())
            {
                Page_Report page = OpenReports(s);
                List<string> texts = s.Run(m =>
                {
                    // The detail list afterwards shows the copy, and the third field of each of
                    // its rows holds the text shown.
                    page.SelectItemByReportID(Spalling, Page_Report.RequestPage.Report);
                    ProgramSession.Call(page, "exibtnReport_Duplicate_Click", null, EventArgs.Empty);
                    var detail = (AdvancedListEx)ProgramSession.Get(page, "advListEx_ReportDetail");
                    return detail.DataRows.Cast<Resco.Controls.AdvancedList.Row>().Select(r => r[2] as string).ToList();
                });
                Assert.Contains("1. Obergeschoss", texts); // the copy's place, from the project's places

                // Source and copy are read back from the saved protocol file: the GUIDs differ,
                // every listed field is equal, and the copy's done date is empty.
                Dictionary<string, string> source = ReportRow(ProtocolFile(s), "P01-000004");
                Dictionary<string, string> copy = ReportRow(ProtocolFile(s), "P00-000005");
                Assert.NotEqual(source["GUID_ID"], copy["GUID_ID"]);
                foreach (string field in new[] { "Place_GUID", "System_GUID", "Catalog_GUID", "Catalog_Type", "Address_GUID", "ObjType", "ReportPriority", "ReportInfo" })
                    Assert.Equal(source[field], copy[field]);
                Assert.Equal("", copy["Date_Done"]);
            }
        }

        [Fact]
        public void EMail_IsComposedIntoTheOutboxWithTheReportsMediaAttached()
        {
            // A new folder for each run; the program finds it through SYDANIA_OUTBOX, which is set
            // before the session is created.
            string outbox = Path.Combine(Path.GetTempPath(), "outbox-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("SYDANIA_OUTBOX", outbox);
            try
            {
                using (var s = new ProgramSession())
                {
                    Page_Report page = OpenReports(s);
                    Answer(DialogResult.Yes); // "Mit Standard-Konto versenden?"
                    s.Run(m =>
                    {
                        page.SelectItemByReportID(CarriedOver, Page_Report.RequestPage.Report);
                        ProgramSession.Call(page, "advListEx_ReportDetail_ButtonClick", null, null);
                    });

                    // Single requires exactly one mail file in the outbox.
                    string mail = File.ReadAllText(Directory.GetFiles(outbox).Single());
                    Assert.Contains("To: info@mueller-bau.example\n", mail);
                    Assert.Contains("Subject: pro-Report-Info | Projekt: ISP-2026-014 | Report: P01-000001 | Riss im Beton\n", mail);
                    // The report's media folder is mrp_ plus the report GUID in the project
                    // folder, and the picture in it must be listed as an attachment.
                    string attachment = Path.Combine(s.DataPath, ProgramSession.Project1, "mrp_" + CarriedOver, "P01-0002-261210094500.jpg");
                    Assert.Contains("Attachment: " + attachment + "\n", mail);
                    Assert.Contains("Report-Typ    \t: Mangel", mail);
                }
            }
            finally
            {
                // Cleared and deleted even when an assert fails, so later tests are not pointed at
                // this folder.
                Environment.SetEnvironmentVariable("SYDANIA_OUTBOX", null);
                if (Directory.Exists(outbox)) Directory.Delete(outbox, true);
            }
        }

        [Fact]
        public void Catalog_NewEntryIsSavedToTheCatalogFileAndLoadsBack_CancelAsksToDiscard()
        {
            using (var s = new ProgramSession())
            {
                OpenReports(s);
                // A new report item without a catalog entry; the dialog writes its choice into it.
                var item = new ProtocolReportItem(null);
                DialogResult result = DialogResult.None;
                // ShowCatalogForm is modal, so it is started with BeginInvoke on the main form and
                // its result is stored when it returns, while the test thread goes on.
                s.Main.BeginInvoke(new MethodInvoker(() => result = Global.ShowCatalogForm(item, s.Main)));
                frmCatalog catalog = Shown<frmCatalog>();
                // Invoke runs the steps on the dialog's thread and waits for them: select the
                // Rohbau node, add an item named Kiesnester and confirm it.
                catalog.Invoke(new MethodInvoker(() =>
                {
                    var tree = (TreeView)ProgramSession.Get(catalog, "tvCatalog");
                    tree.SelectedNode = Node(tree.Nodes, "Mängelkatalog", "Rohbau");
                    ProgramSession.Call(catalog, "exibtnAddItem_Click", null, EventArgs.Empty);
                    ((Control)ProgramSession.Get(catalog, "extxtNewItem")).Text = "Kiesnester";
                    ProgramSession.Call(catalog, "exibtnLeftAction_Click", null, EventArgs.Empty);
                }));
                Answer(DialogResult.Cancel); // "Neuer Report": Weiter
                // Cancel on the question keeps the dialog open, as the next assert checks.
                catalog.Invoke(new MethodInvoker(() => Footer(catalog, BaseForm.FooterButton.Left)));
                Assert.True(catalog.Visible);
                Answer(DialogResult.Yes); // Verwerfen
                catalog.Invoke(new MethodInvoker(() => Footer(catalog, BaseForm.FooterButton.Left)));
                // After Yes the dialog closes with Cancel and the item gets no catalog ID, yet the
                // new entry stays in the catalog data, as the save below shows.
                Assert.Equal(DialogResult.Cancel, ProgramSession.WaitFor(() => result, "the closed catalog"));
                Assert.Null(item.Catalog_ID);

                // SaveData writes catalog.cag in the database folder, where the entry's line holds
                // its parent ID and then its name, separated by þ.
                s.Run(m => App.Instance.DataMan.SaveData());
                const string db = "db_3709028AF11C0D4A6D5FBE49F5DDB70B";
                Assert.Contains("\u00feAC964893ED31B386E0A924C64F9528D6\u00feKiesnester\u00fe", File.ReadAllText(Path.Combine(s.DataPath, db, "catalog.cag")));
                // db.Substring(3) drops the db_ prefix to give the database ID for the reload.
                Assert.True(s.Run(m => App.Instance.DataMan.LoadCatalogDataFromDB(db.Substring(3), true)));
                Assert.Equal("AC964893ED31B386E0A924C64F9528D6",
                    s.Run(m => App.Instance.DataMan.Catalogs.Items.Values.Single(c => c.Description == "Kiesnester").ID_Parent));
            }
        }

        [Fact]
        public void Place_AddedUnderAnAutomaticallyCreatedRoot_IsTakenOverAsTheReportsPlaceAndSaved()
        {
            using (var s = new ProgramSession())
            {
                string places = Path.Combine(s.DataPath, ProgramSession.Project2, "pl_" + ProgramSession.Project2 + ".ple");
                // Without its places file, project 2 has no places, so adding one first creates a
                // root.
                File.Delete(places);
                Page_Report page = OpenReports(s, 1);
                OnForm<frmPlaceSystem>(f =>
                {
                    // Queued before Edit_Place opens the dialog: the new place Aula is added and
                    // confirmed, and the Right footer then closes the dialog.
                    ProgramSession.Call(f, "exibtnAddItem_Click", null, EventArgs.Empty);
                    ((Control)ProgramSession.Get(f, "extxtNewItem")).Text = "Aula";
                    ProgramSession.Call(f, "exibtnLeftAction_Click", null, EventArgs.Empty);
                    Footer(f, BaseForm.FooterButton.Right);
                });
                // Edit_Place on the first report shows the dialog; the report's first string field
                // is its ID for the lookup below.
                string report = s.Run(m =>
                {
                    var list = (AdvancedListEx)ProgramSession.Get(page, "advListEx_ReportList");
                    list.ActiveRowIndex = 0;
                    ProgramSession.Call(page, "Edit_Place");
                    return list.DataRows[0].StringData[0];
                });

                List<ProjectPlaceItem> items = s.Run(m => App.Instance.DataMan.ProjectPlaces.Items.ToList());
                // Single requires exactly one root and one Aula: the root has no parent and the
                // name Ort, and Aula is a Place under it.
                ProjectPlaceItem root = items.Single(p => p.PlaceType == PlaceTypes.PlaceRoot);
                ProjectPlaceItem aula = items.Single(p => p.Description == "Aula");
                Assert.Null(root.ID_Parent);
                Assert.Equal("Ort", root.Description);
                Assert.Equal(root.ID, aula.ID_Parent);
                Assert.Equal(PlaceTypes.Place, aula.PlaceType);
                // Taking the place over means the report's Place_ID is Aula's ID.
                Assert.Equal(aula.ID, s.Run(m => App.Instance.DataMan.Protocols.GetProtocolReportByID(report).Place_ID));
                string saved = File.ReadAllText(places);
                // Each saved place line starts with its ID, its parent ID and its name; the root's
                // parent field is empty, hence two separators in a row.
                Assert.Contains(root.ID + "\u00fe\u00feOrt\u00fe", saved);
                Assert.Contains(aula.ID + "\u00fe" + root.ID + "\u00feAula\u00fe", saved);
            }
        }
    }
}
