// Schedule: Page_Schedule's entries through ScheduleItemCollection, the today button,
// the forecast rule and the filter through frmFilter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Resco.Controls.AdvancedList;
using Resco.Controls.CommonControls;
using sydaNia.Mobile;
using sydaNia.MobileLib;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.RescoEx;
using Xunit;

namespace sydaNia.Tests
{
    public class ScheduleTests
    {
        /// <summary>Opens the newest protocol of the project and the schedule tab.</summary>
        private static Page_Schedule OpenSchedule(ProgramSession s)
        {
            // Project and protocol are opened through the program's own UI, as a user would.
            ProtocolTests.OpenProject(s, ProgramSession.Project1);
            ProtocolTests.OpenProtocol(s, 0);
            // The tab tap and page lookup run inside Run because the controls belong to the
            // program's UI thread.
            return s.Run(m =>
            {
                ProtocolTests.TapTab(m, TabControlPages.Schedule);
                return (Page_Schedule)ProgramSession.Call(m, "GetPageSchedule", false);
            });
        }

        private static List<string> Rows(ProgramSession s, Page_Schedule aPage)
        {
            // Each row becomes columns 0, 2 and 4 joined by spaces, null cells skipped; a row with
            // only ID and reason gives "0 [Heute]".
            return s.Run(m => ((AdvancedListEx)ProgramSession.Get(aPage, "advListEx_Schedule")).DataRows.Cast<Row>()
                .Select(r => string.Join(" ", new[] { r[0], r[2], r[4] }.Where(x => x != null))).ToList());
        }

        [Fact]
        public void SampleSchedule_HasTheProcessReportAndNoteDatesInDateOrder_TodayButtonSelectsToday()
        {
            using (var s = new ProgramSession())
            {
                Page_Schedule page = OpenSchedule(s);
                List<string> rows = Rows(s, page);
                // The page's item list backs the rows one to one (same count asserted), so row
                // index i is items[i]; the today check below relies on this.
                List<ScheduleItem> items = s.Run(m => (List<ScheduleItem>)ProgramSession.Get(page, "m_workSchedules"));
                Assert.Equal(rows.Count, items.Count);
                // Zip pairs each item with the next; every pair must be in non-decreasing date
                // order.
                Assert.True(items.Zip(items.Skip(1), (a, b) => a.Date <= b.Date).All(x => x));

                // Today-independent entries of the sample data, in this order.
                string[] expected =
                {
                    "1EED362584C3D7ABD3D92775366C02DC Start Erdarbeiten und Baugrube",       // 2026-03-02
                    "4A7AB322BB2F9B43158C4867546701C2 Start Elektroinstallation",            // 2026-11-16
                    "D081A1A492CC057DAEE8E7EC528EC5BA Start Riss im Beton",                  // report 2026-11-26
                    "D081A1A492CC057DAEE8E7EC528EC5BA Ende Riss im Beton",                   // 2026-12-05
                    "1354F4D7065C17F54A42D27C1A075DA4 Termin",                               // note 2026-12-17
                    "EBEB8F643D2F93556865622557938410 1-tägig Richtfest",                    // 2027-01-15
                    "B0D3E3DC6116972EF9BEDC318A13AA4A Ende Trockenbau",                      // 2027-05-28
                };
                // Filtering the rows down to the expected ones keeps the list order, so entries
                // that depend on today's date may fall anywhere between them.
                Assert.Equal(expected, rows.Where(expected.Contains));
                // The today row has ID "0" and reason "[Heute]"; its item must carry today's date.
                int today = rows.IndexOf("0 [Heute]");
                Assert.Equal(DateTime.Today, items[today].Date);

                // A note row has no detail type: its reason cell keeps the cell's own colours.
                Color[] colors = s.Run(m =>
                {
                    var list = (AdvancedListEx)ProgramSession.Get(page, "advListEx_Schedule");
                    // expected[4] is the note row.
                    Row note = list.DataRows[rows.IndexOf(expected[4])];
                    // The reason cell is the DynamicTextCell reading column 2 in the note row's
                    // template.
                    var cell = list.Templates[note.TemplateIndex].CellTemplates.OfType<DynamicTextCell>().First(c => c.CellSource.ColumnIndex == 2);
                    Color back, fore;
                    // The colour the page hands out for that cell must equal the template's own
                    // BackColor.
                    page.I_GetCellColors(cell, note[2], note, out back, out fore);
                    return new[] { cell.BackColor, back };
                });
                Assert.Equal(colors[0], colors[1]);

                int selected = s.Run(m =>
                {
                    var list = (AdvancedListEx)ProgramSession.Get(page, "advListEx_Schedule");
                    // The first row is selected first so the today button has to move the
                    // selection.
                    list.DataRows[0].Selected = true;
                    // The click handler is called by reflection with a null sender.
                    ProgramSession.Call(page, "exibtnToday_Click", null, EventArgs.Empty);
                    return list.ActiveRowIndex;
                });
                Assert.Equal(today, selected);

                // A tap on a row not yet selected only selects it; a tap on the selected row opens it.
                Func<int> tap = () => s.Run(m =>
                {
                    // Taps column 1 of the first expected row; the toolbar's SelectedIndex shows
                    // which tab is in front.
                    ProtocolTests.Tap((AdvancedListEx)ProgramSession.Get(page, "advListEx_Schedule"), rows.IndexOf(expected[0]), 1);
                    return ((ToolbarControl)ProgramSession.Get(m, "toolbarMain")).SelectedIndex;
                });
                // First tap only selects, leaving the schedule tab; the second tap on the same,
                // now selected, row switches to the process tab.
                Assert.Equal((int)TabControlPages.Schedule, tap());
                Assert.Equal((int)TabControlPages.Process, tap());
            }
        }

        [Fact]
        public void ForecastRule_ALateProcessIsMarkedAndShownToday_AnOnTimeOneOnlyAtStartAndEnd()
        {
            // Both processes share planned start, end and check date and differ in progress: 20
            // against 90 percent.
            var late = new ProjectProcessItem("LATE") { Description = "Spät", RealProgress = 20 };
            var onTime = new ProjectProcessItem("ONTIME") { Description = "Pünktlich", RealProgress = 90 };
            foreach (ProjectProcessItem p in new[] { late, onTime })
            {
                p.SetStartDate(new DateTime(2020, 1, 6));
                p.SetEndDate(new DateTime(2020, 1, 31));
                p.SetRealCheckDate(new DateTime(2020, 1, 17));
            }
            late.SetRealStartDate(new DateTime(2020, 1, 6));
            // Starting two days after the planned start is what marks this one's start as bad
            // below.
            onTime.SetRealStartDate(new DateTime(2020, 1, 8)); // started late

            var schedule = new ScheduleItemCollection();
            foreach (ProjectProcessItem p in new[] { late, onTime })
            {
                ProcessBitField state = new ProcessBitField();
                // The state is worked out from planned and real dates and progress and handed back
                // through the ref parameter.
                ProjectProcessItemCollection.Get_ProcessPrognoseState(p.StartDate, p.RealStartDate, p.EndDate, p.RealCheckDate, p.RealProgress, ref state);
                // Today is passed as the date an extra entry for a late process is placed on.
                Assert.True(schedule.AddNewScheduleItemsByPJPI(p, state, DateTime.Today));
            }

            // Each entry is rendered as date, reason and detail type, in collection order, per
            // process ID.
            Func<string, string[]> entries = id => schedule.Items.Where(i => i.ID == id)
                .Select(i => string.Format("{0:yyyy-MM-dd} {1} {2}", i.Date, i.Reason, i.ScheduleItemDetailType)).ToArray();
            // With only 20 percent at the check date the late one gets a bad end and an extra "vor
            // Ort" entry dated today; the on-time one gets neither.
            Assert.Equal(new[]
            {
                "2020-01-06 Start ProcessNormal",
                "2020-01-31 Ende ProcessFinishIsBad",
                string.Format("{0:yyyy-MM-dd} vor Ort ProcessFinishIsBad", DateTime.Today),
            }, entries("LATE"));
            // With 90 percent its end stays normal; only the late real start is marked.
            Assert.Equal(new[] { "2020-01-06 Start ProcessStartIsBad", "2020-01-31 Ende ProcessNormal" }, entries("ONTIME"));
            // With no progress no end is in sight.
            Assert.Equal(int.MaxValue, Utility.DaysNeeded(new DateTime(2020, 1, 6), new DateTime(2020, 1, 17), 0));
        }

        [Fact]
        public void Filter_OnlyOwnUncheckedReportsAndNotes_ChosenInFrmFilter()
        {
            using (var s = new ProgramSession())
            {
                Page_Schedule page = OpenSchedule(s);
                // Entries go back from nine days before today, one day apart, so all of them lie
                // before the today row.
                DateTime d = DateTime.Today.AddDays(-9);
                s.Run(m =>
                {
                    var dm = App.Instance.DataMan;
                    // The project schedule is reached by reflection, emptied and filled directly,
                    // so only these six entries plus today's row are shown.
                    var schedule = (ScheduleItemCollection)ProgramSession.Get(dm, "ProjectSchedule");
                    schedule.Reset();
                    schedule.Items.AddRange(new[]
                    {
                        new ScheduleItem("PROC") { ScheduleItemType = ScheduleItemTypes.Process, Date = d, Reason = "Start", Description = "Vorgang" },
                        new ScheduleItem("OWN") { ScheduleItemType = ScheduleItemTypes.Report, Date = d.AddDays(1), Reason = "Ende", Description = "Eigener", Detail_ID_2 = "P00-000001" },
                        new ScheduleItem("FOREIGN") { ScheduleItemType = ScheduleItemTypes.Report, Date = d.AddDays(2), Reason = "Ende", Description = "Fremder", Detail_ID_2 = "P01-000002" },
                        new ScheduleItem("CHECKED") { ScheduleItemType = ScheduleItemTypes.Report, Date = d.AddDays(3), Reason = "Ende", Description = "Geprüft", Detail_ID_2 = "P00-000003", Checked = true },
                        new ScheduleItem("NOTE") { ScheduleItemType = ScheduleItemTypes.Note, Date = d.AddDays(4), Description = "Firmennotiz", Detail_ID_2 = "P00-0001-200101120000.rtf" },
                        new ScheduleItem("NOTE2") { ScheduleItemType = ScheduleItemTypes.Note, Date = d.AddDays(5), Description = "Fremde Notiz", Detail_ID_2 = "P01-0002-200101120000.rtf" },
                    });
                    bool ok;
                    // Adds the "[Heute]" row the filter must always keep.
                    schedule.AddTodayScheduleItem("[Heute]", out ok);
                    schedule.DataLoaded = true;
                    // The notes belong to a company of the project (mpc_) and to the project.
                    dm.ProjectMedias.Items.Add(new ProjectMediaItem("NOTE") { OwnerType = "mpc_", Owner_ID = "9C0BBF46DEE76E1949197EFE93D03753" });
                    // NOTE2 has a P01 device prefix in Detail_ID_2 just like FOREIGN, so only the
                    // own-device filter can drop it.
                    dm.ProjectMedias.Items.Add(new ProjectMediaItem("NOTE2") { OwnerType = "mpj_", Owner_ID = ProgramSession.Project1 });
                });

                // Untick "Vorgänge" and "Geprüfte Einträge einblenden", tick "Nur Eigene (P00)", then "Fertig".
                ProtocolTests.When<frmFilter>(f =>
                {
                    // The filter dialog lists its choices in an AdvancedListEx too.
                    var list = (AdvancedListEx)ProgramSession.Get(f, "advListEx_Filter");
                    // Each choice is a template-1 row whose first string is its ID; a tap on
                    // column 1 toggles it.
                    foreach (string id in new[] { "Process", "Checked", "ByThisDeviceID" })
                        ProtocolTests.Tap(list, list.DataRows.Cast<Row>().First(r => r.TemplateIndex == 1 && r.StringData[0] == id).Index, 1);
                    // The right footer button ends the dialog with the choices made.
                    ProgramSession.Call(f, "OnFooterButton", sydaNia.MobileLib.Controls.BaseForm.FooterButton.Right);
                });
                // The When handler is set up before this click, which opens frmFilter modally; Run
                // returns only after the dialog has closed.
                s.Run(m => ProgramSession.Call(page, "exibtnFilter_Click", null, EventArgs.Empty));

                // PROC goes with processes, FOREIGN and NOTE2 with the P01 prefix, CHECKED with
                // checked entries; the P00 report, P00 note and today row remain.
                Assert.Equal(new[] { "OWN Ende Eigener", "NOTE Firmennotiz", "0 [Heute]" }, Rows(s, page));
                // The entry nearest a date is found among the rows the filter left.
                Assert.Equal(1, s.Run(m =>
                {
                    // NOTE's date lies four days after d, so among OWN (0), NOTE (1) and today (2)
                    // the nearest is row 1.
                    page.SelectItemNearDate(d.AddDays(4));
                    return ((AdvancedListEx)ProgramSession.Get(page, "advListEx_Schedule")).ActiveRowIndex;
                }));
                // The ticks are read back as flags: Process drops out of the kinds, and Checked
                // and ByThisDeviceID are set as conditions.
                Assert.Equal(ScheduleFilter.Note | ScheduleFilter.Report | ScheduleFilter.Appointment, page.CurrentScheduleFilter);
                Assert.Equal(ScheduleCondition.Checked | ScheduleCondition.ByThisDeviceID, page.CurrentScheduleCondition);
            }
        }
    }
}
