// Protocols: list and select, new protocol, header edits (Page_Protocol through frmMain).
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Resco.Controls.AdvancedList;
using Resco.Controls.CommonControls;
using sydaNia.Mobile;
using sydaNia.MobileLib;
using sydaNia.MobileLib.Controls;
using sydaNia.MobileLib.RescoEx;
using Xunit;

namespace sydaNia.Tests
{
    /// <summary>
    /// Protocol tests. Their internal helpers (OpenProject, TapTab, OpenProtocol, Tap and When) are
    /// also used by ScheduleTests, so changing them affects both.
    /// </summary>
    public class ProtocolTests
    {
        /// <summary>Opens the project as a tap on its row does and waits for the load worker.</summary>
        internal static void OpenProject(ProgramSession s, string aProjectID)
        {
            s.Run(m =>
            {
                var list = (AdvancedListEx)ProgramSession.Get(m, "advListEx_Projects");
                // Selects the row whose first cell is the project ID; First throws if there is no
                // such row.
                list.ActiveRowIndex = list.DataRows.Cast<Row>().First(r => r.StringData[0] == aProjectID).Index;
            });
            // Waits until all three hold: a current project, fully loaded, and the load worker
            // idle.
            ProgramSession.WaitFor(() => s.Run(m => App.Instance.DataMan.CurrentProject != null && App.Instance.DataMan.CurrentProject.FullyLoaded
                && !Worker(m, "m_BW_LoadSelectedPJData").WorkerInUse), "project load");
        }

        /// <summary>A tap on the tab of the main bar.</summary>
        internal static void TapTab(frmMain m, TabControlPages aTab)
        {
            var bar = (ToolbarControl)ProgramSession.Get(m, "toolbarMain");
            // Scans x from 0 along the bar's middle line for the first pixel on the tab's item,
            // found by using the enum value as the index. First throws if the item is never hit.
            int x = Enumerable.Range(0, bar.Width).First(i => bar.GetItemAtPoint(new System.Drawing.Point(i, bar.Height / 2)) == bar.Items[(int)aTab]);
            // The tap lands five pixels right of the item's left edge: an item starting at x 48 is
            // tapped at 53.
            var e = new MouseEventArgs(MouseButtons.Left, 1, x + 5, bar.Height / 2, 0);
            // Down and up at one point make a tap.
            ProgramSession.Call(bar, "OnMouseDown", e);
            ProgramSession.Call(bar, "OnMouseUp", e);
        }

        /// <summary>Shows the Ptk tab and, for aRow >= 0, selects that protocol as a tap does (loaded by the worker).</summary>
        internal static Page_Protocol OpenProtocol(ProgramSession s, int aRow)
        {
            Page_Protocol page = s.Run(m =>
            {
                TapTab(m, TabControlPages.Protocol);
                var p = (Page_Protocol)ProgramSession.Call(m, "GetPageProtocol", false);
                // A negative row only shows the tab and keeps the current selection.
                if (aRow >= 0)
                    ((AdvancedListEx)ProgramSession.Get(p, "advListEx_Protocols")).ActiveRowIndex = aRow;
                return p;
            });
            // The wait starts after Run returns, once the selection has started the worker.
            ProgramSession.WaitFor(() => s.Run(m => !Worker(m, "m_BW_LoadOtherPTLData").WorkerInUse), "protocol load");
            return page;
        }

        internal static sydaNia.MobileLib.BackgroundWorker Worker(frmMain m, string aName)
        {
            return (sydaNia.MobileLib.BackgroundWorker)ProgramSession.Get(m, aName);
        }

        /// <summary>A tap (press and release) on a cell of the list, as the window would pass it.</summary>
        internal static void Tap(AdvancedList aList, int aRow, int aCell)
        {
            // The row is scrolled into view first, so the cell bounds are where a tap would land
            // on screen.
            aList.EnsureVisible(aRow);
            System.Drawing.Rectangle b = aList.GetCellBounds(aRow, aCell);
            var e = new MouseEventArgs(MouseButtons.Left, 1, b.X + b.Width / 2, b.Y + b.Height / 2, 0);
            ProgramSession.Call(aList, "OnMouseDown", e);
            ProgramSession.Call(aList, "OnMouseUp", e);
        }

        /// <summary>Runs the action on the form's thread once a modal form of that type shows.</summary>
        internal static void When<T>(Action<T> aAction) where T : Form
        {
            // The wait runs on its own background thread because the caller goes on to open the
            // modal form and is blocked until it closes. A background thread does not keep the
            // process alive if the form never shows.
            new Thread(delegate ()
            {
                T form = ProgramSession.WaitFor(delegate
                {
                    // OpenForms can change while this thread enumerates it, which raises
                    // InvalidOperationException. That counts as not found yet, and the wait goes
                    // on.
                    try { return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal); }
                    catch (InvalidOperationException) { return null; }
                }, typeof(T).Name);
                // BeginInvoke hands the action to the form's thread without waiting for it.
                form.BeginInvoke(new MethodInvoker(delegate { aAction(form); }));
            }) { IsBackground = true }.Start();
        }

        private static string Text(string aPath)
        {
            return File.ReadAllText(aPath).Replace('\u00fe', '|');
        }

        [Fact]
        public void NewProtocol_TitleFromProtType_NumberFromDeviceInc_SavedAtOnceWithTheOpenReports()
        {
            using (var s = new ProgramSession())
            {
                OpenProject(s, ProgramSession.Project2);
                Page_Protocol page = OpenProtocol(s, -1);
                string projDir = Path.Combine(s.DataPath, ProgramSession.Project2);
                var list = s.Run(m => (AdvancedListEx)ProgramSession.Get(page, "advListEx_Protocols"));

                // Cancel leaves nothing behind.
                s.Run(m => ProgramSession.Call(page, "exibtnAddProtocol_Click", null, EventArgs.Empty));
                // After Add, column 1 of the list shows protocol type titles instead of protocols.
                Assert.Equal(new[] { "Baubesprechung", "Begehung", "Abnahme" }, s.Run(m => list.DataRows.Cast<Row>().Select(r => r.StringData[1]).ToArray()));
                // Another tab and back keeps the title list.
                s.Run(m => TapTab(m, TabControlPages.Project));
                // Back on the protocol tab without selecting a row, the type list must still be
                // there.
                OpenProtocol(s, -1);
                Assert.Equal(new[] { "Baubesprechung", "Begehung", "Abnahme" }, s.Run(m => list.DataRows.Cast<Row>().Select(r => r.StringData[1]).ToArray()));
                s.Run(m => ProgramSession.Call(page, "exibtnAddAbort_Click", null, EventArgs.Empty));
                // Abort restores the protocol list with numbers in column 3, newest first, and no
                // new .ptl file has been written.
                Assert.Equal(new[] { "P01-0002", "P01-0001" }, s.Run(m => list.DataRows.Cast<Row>().Select(r => r.StringData[3]).ToArray()));
                Assert.Equal(2, Directory.GetFiles(projDir, "pt_*.ptl").Length);

                // Second Add; this time choosing a type creates the protocol.
                s.Run(m => ProgramSession.Call(page, "exibtnAddProtocol_Click", null, EventArgs.Empty));
                using (var error = new DialogAnswer(DialogResult.OK))
                {
                    s.Run(m => list.ActiveRowIndex = 1); // "Begehung"
                    Assert.Null(error.Text);
                }

                var pti = s.Run(m => App.Instance.DataMan.CurrentProtocol);
                // The last part of the number, 3, matches the count kept for project 2 in
                // deviceinc.aiv, which is asserted at the end.
                Assert.Equal("P00-0003", pti.Protocol_ID);
                Assert.True(s.Run(m => App.Instance.DataMan.CurrentProtocolIsEditable));
                Assert.Equal("Protokoll", s.Run(m => m.Caption));
                // Read without any save call: the new protocol is written when it is created.
                string ptl = Text(Path.Combine(projDir, "pt_" + pti.ID + ".ptl"));
                // The header row holds the ID, the number and the project ID as consecutive
                // fields.
                Assert.Contains(pti.ID + "|P00-0003|" + ProgramSession.Project2 + "|", ptl);
                Assert.Contains("|Begehung|", ptl);
                // Of the newest protocol's reports only the open briefing comes along, not the fault set OK.
                Assert.Contains("|P01-000002|", ptl);
                Assert.DoesNotContain("|P01-000001|", ptl);
                // Processes with an instruct state or a check date come along.
                Assert.Equal(new[] { "Abbrucharbeiten", "Elektroinstallation", "Trockenbau" }, s.Run(m => App.Instance.DataMan.Protocols.CurrentProtocolProcesses
                    .Select(p => App.Instance.DataMan.ProjectProcesses.GetProjectProcessByID(p.ProjectProcess_ID).Description).OrderBy(d => d).ToArray()));
                // Single requires exactly one deviceinc.aiv anywhere under DataPath.
                string aiv = Text(Directory.GetFiles(s.DataPath, "deviceinc.aiv", SearchOption.AllDirectories).Single());
                Assert.Contains(ProgramSession.Project2 + "|3|", aiv);
            }
        }

        [Fact]
        public void OldProtocol_RefusesAHeaderEditWithTheProgramsMessage()
        {
            using (var s = new ProgramSession())
            {
                OpenProject(s, ProgramSession.Project1);
                Page_Protocol page = OpenProtocol(s, 1); // Baubesprechung Nr. 1, not the newest
                string shown = s.Run(m =>
                {
                    var detail = (AdvancedListEx)ProgramSession.Get(page, "advListEx_ProtocolDetail");
                    // Taps cell 2 of the template-6 row, the title row, as if to edit it.
                    Tap(detail, detail.DataRows.Cast<Row>().First(r => r.TemplateIndex == 6).Index, 2);
                    var tip = (MyTooltip)ProgramSession.Get(m, "toolTipInfo");
                    // The tooltip text counts only while the tip is visible; a hidden tip yields
                    // null and fails the assertion.
                    return tip.Visible ? tip.Text : null;
                });
                Assert.Equal("Das aktuelle Protokoll ist gesperrt und kann nur betrachtet werden!" +
                             "\nNur das letzte Protokoll im Projekt kann bearbeitet werden.", shown);
                // The selection stays on the old protocol after the refusal.
                Assert.Equal("Baubesprechung Nr. 1", s.Run(m => App.Instance.DataMan.CurrentProtocol.Description));
            }
        }

        [Fact]
        public void HeaderEdits_AreInThePtlAndUdfAfterSave()
        {
            using (var s = new ProgramSession())
            {
                OpenProject(s, ProgramSession.Project1);
                // Row 0 is the newest protocol.
                Page_Protocol page = OpenProtocol(s, 0);
                DateTime day = new DateTime(2027, 1, 20);
                s.Run(m =>
                {
                    var detail = (AdvancedListEx)ProgramSession.Get(page, "advListEx_ProtocolDetail");
                    Row title = detail.DataRows.Cast<Row>().First(r => r.TemplateIndex == 6);
                    Tap(detail, title.Index, 2); // fills the title combo from ProtType
                    var combo = (ComboBoxTextCell)detail.Templates[6][2];
                    // Calls the change handler directly with the ProtType lookup item at index 2;
                    // the .ptl check below expects the title Abnahme.
                    ProgramSession.Call(page, "cboCell_SelectedValueChanged", combo,
                        new ComboBoxTextCell.ValueChangeEventArgs(title, 2, 2, App.Instance.DataMan.GetLookupCBOItems(BusinessItemTypes.MDataProtType)[2]));
                    // Finds the row whose first cell is an enum value printed as UDF_Date; its
                    // cell 3 is passed as an int.
                    Row date = detail.DataRows.Cast<Row>().First(r => r[0] is Enum && r[0].ToString() == "UDF_Date");
                    page.PerformDateTimePickerChanging(new DateTimePickerInfo { Source = DateTimePickerSource.UDF_Date, DateTime = day }, (int)date[3]);
                    m.PerformSave(false, true);
                });
                string dir = Path.Combine(s.DataPath, ProgramSession.Project1);
                // Number, project and date stay the same, and the title is now Abnahme.
                Assert.Contains("|P01-0002|" + ProgramSession.Project1 + "|2026-12-10T09:00:00|Abnahme|", Text(Path.Combine(dir, "pt_E4ACB3169D98EC416E110A3FDAF87754.ptl")));
                string udf = Text(Path.Combine(dir, "uf_" + ProgramSession.Project1 + ".udf"));
                // Only the .udf line of this protocol is checked; it must hold the new date at
                // 00:00:00.
                Assert.Contains("|2027-01-20T00:00:00|", udf.Split('\n').Single(l => l.Contains("|Protocol|E4ACB3169D98EC416E110A3FDAF87754|")));
            }
        }

        [Fact]
        public void Calendar_RefusesADateAfterItsMaxDate()
        {
            using (var s = new ProgramSession())
            {
                // MaxDate is yesterday, so choosing today must be refused.
                var info = new DateTimePickerInfo { Source = DateTimePickerSource.ProcessRealStart, DateTime = DateTime.Today, MaxDate = DateTime.Today.AddDays(-1) };
                string message = null;
                // Registered before the calendar opens, because ShowCalendarForm below does not
                // return until the calendar closes.
                When<frmCalendar>(cal =>
                {
                    // The message box wait starts before the tap, so it is already running when
                    // the box appears.
                    When<MessageBoxEx>(box =>
                    {
                        // Reads the Text of the box's m_title member, then closes the box with OK.
                        message = (string)ProgramSession.Get(ProgramSession.Get(box, "m_title"), "Text");
                        box.DialogResult = DialogResult.OK;
                    });
                    var calendar = (Control)ProgramSession.Get(cal, "Calendar");
                    // Scans the 42 cell indexes for today's cell. The cast lets a null cell date
                    // compare as unequal.
                    int cell = Enumerable.Range(0, 42).First(i => (DateTime?)ProgramSession.Call(calendar, "CellDate", i) == DateTime.Today);
                    var b = (System.Drawing.Rectangle)ProgramSession.Call(calendar, "CellRect", cell);
                    ProgramSession.Call(calendar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, b.X + b.Width / 2, b.Y + b.Height / 2, 0));
                    // Refused: the calendar is still open after the message.
                    if (cal.Visible && cal.DialogResult == DialogResult.None)
                        cal.DialogResult = DialogResult.Cancel;
                });
                // False means no date was taken.
                Assert.False(s.Run(m => Global.ShowCalendarForm(info, "IST-Start")));
                Assert.Equal(string.Format("Das Datum darf nicht nach dem {0} liegen!", info.MaxDate.ToShortDateString()), message);
                // The info keeps its original date, today.
                Assert.Equal(DateTime.Today, info.DateTime);
            }
        }
    }
}
