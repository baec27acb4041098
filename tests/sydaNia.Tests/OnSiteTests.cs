// Participants, companies on site and processes (Page_Member, Page_Company, Page_Process) from the
// program's start: project 1, its newest (editable) protocol P01-0002.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;
using Resco.Controls.CommonControls;
using sydaNia.Mobile;
using sydaNia.MobileLib.Controls;
using Xunit;

namespace sydaNia.Tests
{
    /// <summary>
    /// Drives the running program through ProgramSession: each test opens project 1 and its newest
    /// protocol, switches to a toolbar tab, and taps list cells or dialogs on the UI thread. After
    /// I_PerformSave it reads the saved protocol file with SavedRow, so the assertions check what
    /// reached the disk rather than the screen.
    /// </summary>
    public class OnSiteTests
    {
        const string Protocol = "E4ACB3169D98EC416E110A3FDAF87754";
        const string Berger = "E6C163C1C6AEC265958C4090649A9336";       // project member, absent (False) in P01-0002
        const string Electrics = "4A7AB322BB2F9B43158C4867546701C2";    // process "Elektroinstallation"

        /// <summary>Opens project 1 and its newest protocol as a tap on each would, then the tab.</summary>
        private static void OpenProtocolAndTab(ProgramSession s, int aTab)
        {
            // Selecting the first project row starts a background load, so the wait below needs
            // both a current project and a worker that is no longer in use before the protocol tab
            // is opened.
            s.Run(m => { ((AdvancedList)ProgramSession.Get(m, "advListEx_Projects")).ActiveRowIndex = 0; });
            ProgramSession.WaitFor(() => s.Run(m => App.Instance.DataMan.CurrentProject != null
                && !(bool)ProgramSession.Get(ProgramSession.Get(m, "m_BW_LoadSelectedPJData"), "WorkerInUse")), "project");
            Tab(s, 1);
            s.Run(m => { ((AdvancedList)ProgramSession.Get(ProgramSession.Call(m, "GetPageProtocol", false), "advListEx_Protocols")).ActiveRowIndex = 0; });
            // The protocol counts as open only when the data manager holds its ID and the main
            // caption has switched.
            ProgramSession.WaitFor(() => s.Run(m => App.Instance.DataMan.CurrentProtocolID == Protocol && m.Caption == "Protokoll"), "protocol");
            Tab(s, aTab);
        }

        private static void Tab(ProgramSession s, int aIndex)
        {
            // Setting the toolbar's selected index switches the visible page, as a tap on the tab
            // would.
            s.Run(m => { ((ToolbarControl)ProgramSession.Get(m, "toolbarMain")).SelectedIndex = aIndex; });
        }

        private static object Page(frmMain m, string aGetter)
        {
            return ProgramSession.Call(m, aGetter, false);
        }

        private static int RowOf(AdvancedList aList, Func<Row, bool> aMatch)
        {
            // Linear search over the data rows; when no row matches it throws, so a missing member
            // or process fails the test at once.
            for (int i = 0; i < aList.DataRows.Count; i++)
                if (aMatch(aList.DataRows[i])) return i;
            throw new InvalidOperationException("no such row");
        }

        /// <summary>On a helper thread: waits for the modal form T and runs the action on its thread.</summary>
        private static Thread OnDialog<T>(Action<T> aAction) where T : Form
        {
            // Background thread so a dialog that never opens cannot keep the test process alive;
            // WaitFor polls until a visible modal T appears.
            var t = new Thread(delegate ()
            {
                // Enumerating OpenForms while forms open or close throws
                // InvalidOperationException; null keeps the poll going.
                T f = ProgramSession.WaitFor(() => { try { return Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && x.Modal); } catch (InvalidOperationException) { return null; } }, typeof(T).Name);
                f.Invoke(new MethodInvoker(() => aAction(f)));
            }) { IsBackground = true };
            // The thread is started before the caller triggers the dialog, because the modal call
            // then blocks the UI thread until the action closes the form.
            t.Start();
            return t;
        }

        /// <summary>The fields of the row of a section of a saved tag file whose field aField is aValue.</summary>
        private static Dictionary<string, string> SavedRow(string aFile, string aSection, string aField, string aValue)
        {
            // Stays null outside the wanted section, so rows of other sections are skipped.
            string[] header = null;
            foreach (string line in File.ReadAllLines(aFile, Encoding.Default))
            {
                // Saved files split fields on þ; trimming the angle brackets and skipping the
                // section name leaves the column names in field order. Any other line starting
                // with < ends the section.
                if (line.StartsWith("<" + aSection + "þ", StringComparison.Ordinal)) header = line.Trim('<', '>').Split('þ').Skip(1).ToArray();
                else if (line.StartsWith("<", StringComparison.Ordinal)) header = null;
                else if (header != null)
                {
                    string[] f = line.Split('þ');
                    // The row's field sits at the same index as aField in the header; a field name
                    // absent from the header gives index -1 and throws.
                    if (f[Array.IndexOf(header, aField)] == aValue)
                        return header.Select((h, i) => new { h, v = f[i] }).ToDictionary(x => x.h, x => x.v);
                }
            }
            // Null when no row has that value, so a following indexer call fails the test.
            return null;
        }

        private static string Ptl(ProgramSession s)
        {
            return Path.Combine(s.DataPath, ProgramSession.Project1, "pt_" + Protocol + ".ptl");
        }

        [Fact]
        public void TappingTheCheckCellTogglesAttendanceIntoTheSavedProtocol()
        {
            using (var s = new ProgramSession())
            {
                OpenProtocolAndTab(s, 3);
                // The saved file shows the member as absent before the tap, so the later True can
                // only come from the toggle.
                Assert.Equal("False", SavedRow(Ptl(s), "ProjectMember", "ProjectMember_GUID", Berger)["OnSite"]);
                s.Run(m =>
                {
                    var list = (AdvancedList)ProgramSession.Get(Page(m, "GetPageMember"), "advListEx_Member");
                    // Column 0 of the member's row is the check cell that toggles attendance.
                    ProtocolTests.Tap(list, RowOf(list, r => r.StringData[0] == Berger), 0);
                    // Saving writes the protocol file that SavedRow reads back.
                    m.I_PerformSave(false);
                });
                Assert.Equal("True", SavedRow(Ptl(s), "ProjectMember", "ProjectMember_GUID", Berger)["OnSite"]);
            }
        }

        [Fact]
        public void EmployeeCountsFromTheDialogAreSavedAndReadBack()
        {
            using (var s = new ProgramSession())
            {
                OpenProtocolAndTab(s, 4);
                // Collects the values the dialog shows when it opens, to check what it reads back
                // from the protocol.
                var counts = new List<decimal>();
                // Opens the employee dialog for the electrics company and sets the first
                // aSet.Length counters. It can also type into the third counter's box, then
                // confirms with the right footer button.
                Action<decimal[], string> open = (aSet, aTyped) => s.Run(m =>
                {
                    var list = (AdvancedList)ProgramSession.Get(Page(m, "GetPageCompany"), "advListEx_Company");
                    // Registered before the tap, since the tap opens frmEmployee modally and
                    // blocks this UI call until the dialog closes.
                    OnDialog<frmEmployee>(f =>
                    {
                        var ups = (List<NumericUpDown>)ProgramSession.Get(f, "m_counts");
                        counts.AddRange(ups.Select(u => u.Value));
                        for (int i = 0; i < aSet.Length; i++) ups[i].Value = aSet[i];
                        // Typed into Helfer's box: its text changes, not yet its Value.
                        if (aTyped != null) ups[2].Controls.OfType<TextBox>().Single().Text = aTyped;
                        ProgramSession.Call(f, "OnFooterButton", BaseForm.FooterButton.Right);
                    });
                    ProtocolTests.Tap(list, RowOf(list, r => r.StringData[0] == Electrics), 0);
                });
                open(new decimal[] { 1, 3 }, null);     // Polier, Facharbeiter (master table Employee order)
                Dictionary<string, string> row = SavedRow(Ptl(s), "ProjectCraft", "ProjectCompany_GUID", Electrics);
                // The total is the sum of the counters: 1 + 3 = 4.
                Assert.Equal("4", row["EmployeeTotal"]);
                // Each pair is a name, ý, then its count, and the pairs are joined with a literal
                // backslash-n rather than a line break.
                Assert.Equal("Polierý1\\nFacharbeiterý3", row["EmployeeDetail"]);
                // Entering employees marks the company as on site.
                Assert.Equal("True", row["OnSite"]);
                // The list's second column shows the same total.
                Assert.Equal("4", s.Run(m => ((AdvancedList)ProgramSession.Get(Page(m, "GetPageCompany"), "advListEx_Company"))
                    .DataRows.Cast<Row>().First(r => r.StringData[0] == Electrics).StringData[1]));

                counts.Clear();
                // No counter is set this time; only "2" is typed into the third box, so confirming
                // must commit the typed text.
                open(new decimal[0], "2");
                // Reopening shows the saved 1 and 3 and a 0 for the third counter.
                Assert.Equal(new decimal[] { 1, 3, 0 }, counts);
                row = SavedRow(Ptl(s), "ProjectCraft", "ProjectCompany_GUID", Electrics);
                // 1 + 3 + the typed 2 = 6.
                Assert.Equal("6", row["EmployeeTotal"]);
                Assert.Equal("Polierý1\\nFacharbeiterý3\\nHelferý2", row["EmployeeDetail"]);
            }
        }

        [Fact]
        public void APimContactJoinsTheAddressPoolOnYesOnly()
        {
            using (var s = new ProgramSession())
            {
                string pim = Path.Combine(s.Root, "contacts.txt");
                File.WriteAllText(pim, "FileAs=Schulz, Karin\nFirstName=Karin\nLastName=Schulz\nCompanyName=Gerüstbau Schulz\nEmail1Address=k.schulz@geruest.example\n");
                // Points the program at the contacts file written above; the finally block clears
                // it so later sessions start without it.
                Environment.SetEnvironmentVariable("SYDANIA_PIM_CONTACTS", pim);
                try
                {
                    OpenProtocolAndTab(s, 3);
                    // Single throws unless exactly one address file exists anywhere under the data
                    // folder.
                    string ads = Directory.GetFiles(s.DataPath, "address.ads", SearchOption.AllDirectories).Single();
                    // Cancel runs first; in the other order the address written by Yes would
                    // already be in the file when the Cancel round checks.
                    foreach (DialogResult answer in new[] { DialogResult.Cancel, DialogResult.Yes })
                    {
                        DialogAnswer asked = null;
                        // Switches the contact list to its PIM source and confirms. The question
                        // about taking the contact over comes after the list closes, so the answer
                        // is set up only once the list is no longer visible; otherwise
                        // DialogAnswer could press a button on the list itself.
                        OnDialog<frmContactList>(f =>
                        {
                            ProgramSession.Call(f, "mItemContSource_PIM_Click", null, EventArgs.Empty);
                            ProgramSession.Call(f, "OnFooterButton", BaseForm.FooterButton.Right);
                            new Thread(() =>
                            {
                                ProgramSession.WaitFor(() => !f.Visible, "list closed");
                                asked = new DialogAnswer(answer);
                            }).Start();
                        });
                        s.Run(m =>
                        {
                            // The add button opens the contact list handled above; saving then
                            // writes the address file checked below.
                            ProgramSession.Call(Page(m, "GetPageMember"), "exibtnAddMember_Click", null, EventArgs.Empty);
                            m.I_PerformSave(false);
                        });
                        // The answered dialog's text must be the question about the PIM contact.
                        Assert.Contains("PIM-Kontakt", asked.Text);
                        bool added = File.ReadAllText(ads, Encoding.Default).Contains("k.schulz@geruest.example");
                        // Only the Yes answer writes the contact's e-mail into the address file.
                        Assert.Equal(answer == DialogResult.Yes, added);
                    }
                }
                finally
                {
                    Environment.SetEnvironmentVariable("SYDANIA_PIM_CONTACTS", null);
                }
            }
        }

        private static AdvancedList ProcessDetail(frmMain m, string aProcess)
        {
            object page = Page(m, "GetPageProcess");
            var list = (AdvancedList)ProgramSession.Get(page, "advListEx_ProcessList");
            // Column 2 of a process row opens its details in the detail list.
            ProtocolTests.Tap(list, RowOf(list, r => r.StringData[0] == aProcess), 2);
            return (AdvancedList)ProgramSession.Get(page, "advListEx_ProcessDetail");
        }

        private static int EditRow(AdvancedList aDetail, string aEditCell)
        {
            // Rows with a template index below 4 are skipped, and the first cell holds the name of
            // the field that the row edits.
            return RowOf(aDetail, r => r.TemplateIndex >= 4 && r[0] != null && r[0].ToString() == aEditCell);
        }

        [Fact]
        public void ProgressChosenInTheDetailsIsSavedInTheProtocol()
        {
            using (var s = new ProgramSession())
            {
                OpenProtocolAndTab(s, 5);
                s.Run(m =>
                {
                    AdvancedList detail = ProcessDetail(m, Electrics);
                    // Tapping column 2 of the progress row opens a popup list on frmMain, found
                    // below as the one visible popup.
                    ProtocolTests.Tap(detail, EditRow(detail, "RealProgress"), 2);
                    var popup = m.Controls.OfType<sydaNia.MobileLib.RescoEx.PopupComboList>().Single(p => p.Visible);
                    ProtocolTests.Tap(popup, 6, 0);     // "-", 0, 10, ... : 50 %
                    m.I_PerformSave(false);
                });
                // Index 6 in the popup is the seventh entry, which is saved as 50.
                Assert.Equal("50", SavedRow(Ptl(s), "ProjectCraft", "ProjectCompany_GUID", Electrics)["RealProgress"]);
            }
        }

        [Fact]
        public void AStartAfterTodayIsRefusedAndOneCharacterDoesNotFilterAndNoHitIsSaid()
        {
            using (var s = new ProgramSession())
            {
                OpenProtocolAndTab(s, 5);
                // Sets the search box text and returns the row count of the process list straight
                // afterwards, so the filter takes effect in the same UI call.
                Func<string, int> search = aText => s.Run(m =>
                {
                    object page = Page(m, "GetPageProcess");
                    ((TextBox)ProgramSession.Get(ProgramSession.Get(page, "searchPanel"), "searchBox")).Text = aText;
                    return ((AdvancedList)ProgramSession.Get(page, "advListEx_ProcessList")).DataRows.Count;
                });
                int all = search("");
                // A single character leaves the list unfiltered.
                Assert.Equal(all, search("T"));
                // Two characters filter it down to the two processes containing them.
                Assert.Equal(2, search("Tr"));     // Elektroinstallation, Trockenbau

                DialogAnswer refused = null;
                bool stillOpen = false;
                OnDialog<frmCalendar>(f =>
                {
                    // DateClickedEventArgs has a non-public constructor, so it is built by
                    // reflection with tomorrow's date.
                    var day = (EventArgs)Activator.CreateInstance(typeof(Resco.Controls.OutlookControls.DateClickedEventArgs),
                        BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { DateTime.Today.AddDays(1) }, null);
                    // Waits for the message box, answers OK, and waits until the answer has
                    // recorded its text. Then, on the calendar's thread, it records whether the
                    // calendar is still open and cancels it.
                    new Thread(() =>
                    {
                        ProgramSession.WaitFor(() => Application.OpenForms.OfType<MessageBoxEx>().Any(x => x.Visible), "message");
                        refused = new DialogAnswer(DialogResult.OK);
                        ProgramSession.WaitFor(() => refused.Text, "answer");
                        f.Invoke(new MethodInvoker(() => { stillOpen = f.Visible; f.DialogResult = DialogResult.Cancel; }));
                    }).Start();
                    // BeginInvoke queues the click for the calendar's thread and lets the current
                    // call return, since the handler's message box blocks until answered.
                    f.BeginInvoke(new MethodInvoker(() => ProgramSession.Call(f, "Calendar_DateClicked", null, day)));
                });
                DateTime start = s.Run(m =>
                {
                    AdvancedList detail = ProcessDetail(m, Electrics);
                    // This tap opens the calendar watched above; after its Cancel the process
                    // keeps its start date.
                    ProtocolTests.Tap(detail, EditRow(detail, "RealStart"), 2);
                    return App.Instance.DataMan.Protocols.GetProtocolProcessByPJPID(Electrics).RealStartDate;
                });
                Assert.Contains("darf nicht nach dem", refused.Text);
                Assert.True(stillOpen);
                // The start from the sample data is unchanged, so the refused day was not taken.
                Assert.Equal(new DateTime(2026, 11, 23), start);
                Assert.Equal(0, search("zzq"));
                // With no rows, the empty-list handler holds the message shown in place of the
                // list.
                Assert.Equal("Keine Einträge entsprechen den Suchkriterien.", s.Run(m =>
                    ProgramSession.Get(ProgramSession.Get(Page(m, "GetPageProcess"), "curEmptyListHandler"), "m_emptyMessage")));
            }
        }
    }
}
