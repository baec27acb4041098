/*
 * Tests library helpers and controls without starting the program, each on its own Form or
 * Graphics where a handle or device context is needed. The text-wrap test measures the returned
 * line spans against the same Graphics and Font it wrapped with. The worker test pumps the test
 * thread's own messages while it waits. The contact list tests reach inner controls with the
 * depth-first Find.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using sydaNia.MobileLib;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.Contacts;
using sydaNia.MobileLib.Controls;
using Xunit;

namespace sydaNia.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void WrapText_BreaksAtSpacesWithinTheWidth()
        {
            // The newline forces a break, so "Danke" must start its own line whatever the width.
            const string text = "Bitte den Mangel an der Nordwand bis Freitag beheben.\nDanke";
            using (var bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            using (var font = new Font("Tahoma", 9f))
            {
                // One pixel wider than "Bitte den Mangel", so adding " an" no longer fits and the
                // first line has to end after "Mangel".
                int width = (int)g.MeasureString("Bitte den Mangel", font).Width + 1;
                WrapTextData data = Utility.WrapText(g, text, font, width, false);

                var lines = new List<string>();
                foreach (DrawLineData line in data.Lines)
                {
                    // Each DrawLineData is an index and length into the original text, so the line
                    // is cut back out of it here.
                    string s = text.Substring(line.Index, line.Length);
                    Assert.True(g.MeasureString(s, font).Width <= width, s);
                    lines.Add(s);
                }
                Assert.Equal("Bitte den Mangel", lines[0]);
                Assert.Equal("Danke", lines[lines.Count - 1]);
                // Joining with single spaces rebuilds the text with its newline as a space, so no
                // characters beyond the breaking spaces and newline may be lost.
                Assert.Equal(text.Replace("\n", " "), string.Join(" ", lines));
                // Height is the line count times LineHeight; four lines of 14 px would have to
                // give 56.
                Assert.Equal(lines.Count * data.LineHeight, data.Height);
                Assert.InRange(data.Width, 1, width);
            }
        }

        [Fact]
        public void IndexTable_FindsFirstRowOfALetter_AndHashIsTheTop()
        {
            var table = new IndexTable();
            table.Clear();
            Assert.Equal(-1, table.GetIndexOfItem('M'));
            table.Add("Adler", 0);
            table.Add("Becker", 1);
            // "Bauer" is added after "Becker" but 'b' still finds row 1, so a letter keeps the
            // first row added for it.
            table.Add("Bauer", 2);
            // Lowercase entries and lookups ('b', "meier") match their uppercase letters.
            table.Add("meier", 3);
            Assert.Equal(0, table.GetIndexOfItem('#'));
            Assert.Equal(1, table.GetIndexOfItem('b'));
            // Letters between B and M point to the first M row.
            Assert.Equal(3, table.GetIndexOfItem('F'));
            Assert.Equal(3, table.GetIndexOfItem('M'));
            table.Clear();
        }

        [Fact]
        public void BackgroundWorker_RunsOffTheUiThread_AndCompletesOnIt()
        {
            // The worker is built on a shown form; its progress and completion handlers must run
            // on this, the test thread.
            using (var form = new Form())
            {
                form.Show();
                int uiThread = Thread.CurrentThread.ManagedThreadId;
                int workThread = 0, progressThread = 0, doneThread = 0;
                RunWorkerCompletedEventArgs done = null;
                var worker = new BackgroundWorker(form) { WorkerReportsProgress = true };
                worker.DoWork += (s, e) =>
                {
                    workThread = Thread.CurrentThread.ManagedThreadId;
                    ((BackgroundWorker)s).ReportProgress(50);
                    // 21 doubled gives the 42 checked below.
                    e.Result = (int)e.Argument * 2;
                };
                worker.ProgressChanged += (s, e) => progressThread = Thread.CurrentThread.ManagedThreadId;
                worker.RunWorkerCompleted += (s, e) =>
                {
                    doneThread = Thread.CurrentThread.ManagedThreadId;
                    done = e;
                };

                worker.RunWorkerAsync(21);
                Assert.True(worker.WorkerInUse);
                DateTime end = DateTime.Now.AddSeconds(5);
                // Progress and completion arrive through this thread's message queue, so the wait
                // pumps with DoEvents; after five seconds it gives up and the asserts fail.
                while (worker.WorkerInUse && DateTime.Now < end)
                {
                    Thread.Sleep(10);
                    Application.DoEvents();
                }

                Assert.False(worker.WorkerInUse);
                Assert.NotEqual(uiThread, workThread);
                Assert.Equal(uiThread, progressThread);
                Assert.Equal(uiThread, doneThread);
                Assert.Equal(42, done.Result);
                Assert.False(done.ErrorOccured || done.Cancelled);
            }
        }

        [Fact]
        public void ExLabelGDI_AnAutoshortLabelNarrowerThanTheEllipsisPaints()
        {
            using (var form = new Form())
            {
                // A 1 px wide label has less room than even the ellipsis; the test passes if
                // painting does not throw.
                var label = new ExLabelGDI { DrawStyle = ExLabelGDI.LabelDrawStyle.Autoshort, Bounds = new Rectangle(0, 0, 1, 16), Text = "Baustelle Nord" };
                form.Controls.Add(label);
                form.Show();
                using (var bmp = new Bitmap(1, 16))
                    label.DrawToBitmap(bmp, new Rectangle(0, 0, 1, 16));
            }
        }

        [Fact]
        public void ContactList_FiltersBySearchText()
        {
            // "Meier" is Anna's surname and part of Otto's company, so one search matches C1 and
            // C2; C3 matches neither.
            var contacts = new List<ContactItem>
            {
                new ContactItem("C1") { Name1 = "Meier", FirstName = "Anna", Company = "Bau GmbH" },
                new ContactItem("C2") { Name1 = "Huber", FirstName = "Otto", Company = "Elektro Meier" },
                new ContactItem("C3") { Name1 = "Schmidt", FirstName = "Eva", Company = "Dach KG" }
            };
            using (var form = new Form { ClientSize = new Size(240, 300) })
            {
                var list = new ContactList { Dock = DockStyle.Fill, PRPContacts = contacts, CurrentContactSource = ContactSourceTypes.PRP_Project };
                form.Controls.Add(list);
                form.Show();
                list.RefreshList(true);
                // Huber sorts before Meier and Schmidt, so C2 is the first row and gets the
                // selection.
                Assert.Equal("C2", list.GetSelectedRowID()); // sorted by name: Huber first

                list.FilterText = "meier";
                // The filter ignores case and keeps the sort order.
                Assert.Equal(new[] { "C2", "C1" }, Rows(list));
                Assert.Equal("C2", list.GetSelectedRowID());

                // Typing on in the search box filters the stored rows again.
                Find<SearchPanel>(list).searchBox.Text = "Dach";
                Assert.Equal(new[] { "C3" }, Rows(list));
            }
        }

        private static List<string> Rows(Control list)
        {
            // Column 0 of each data row holds the contact ID.
            return Find<Resco.Controls.AdvancedList.AdvancedList>(list).DataRows.Select(r => r.StringData[0]).ToList();
        }

        /// <summary>
        /// Depth-first: a child of type T wins before its own descendants; null when no control
        /// matches.
        /// </summary>
        private static T Find<T>(Control c) where T : Control
        {
            foreach (Control child in c.Controls)
            {
                T found = child as T ?? Find<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
