/*
 * Runs the whole program in a ProgramSession and checks the address screens end to end. It covers
 * the contact list and its index bar, the view setting carried across two sessions through the
 * registry, and a call from a contact's details that leaves files in an outbox folder. A modal
 * form blocks the thread that opens it, so WithDialog waits for the form on a helper thread and
 * runs the checks on the form's own thread through Invoke. Private members are reached by name
 * through ProgramSession.Get and Call, and ProjectTests and ProtocolTests supply list lookup and
 * taps.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Resco.Controls.AdvancedList;
using sydaNia.Mobile;
using sydaNia.MobileLib.Controls;
using Xunit;

namespace sydaNia.Tests
{
    public class ContactTests
    {
        /// <summary>
        /// Registry key under the local machine hive where the contact list keeps CL_Template and
        /// CL_View.
        /// </summary>
        const string Key = @"Software\rentanor\pro-Report 2.0";

        /// <summary>
        /// Runs aOpen on the program's thread; once it shows the modal form T, aOnForm runs on it and
        /// the form is closed.
        /// </summary>
        private static void WithDialog<T>(ProgramSession s, Action<frmMain> aOpen, Action<T> aOnForm) where T : Form
        {
            Exception error = null;
            // The helper must be started before s.Run, because the modal form holds that call.
            // Setting DialogResult, even when aOnForm throws, closes the form so the program's
            // thread can go on.
            var helper = new Thread(delegate ()
            {
                try
                {
                    // The form's type name is passed with the check as a label for the wait.
                    T f = ProgramSession.WaitFor(() => Visible<T>(), typeof(T).Name);
                    f.Invoke(new MethodInvoker(delegate
                    {
                        try { aOnForm(f); }
                        finally { f.DialogResult = DialogResult.Cancel; }
                    }));
                }
                catch (Exception e) { error = e; }
            });
            helper.Start();
            s.Run(aOpen);
            helper.Join();
            // An error caught on the helper is rethrown here on the test thread, wrapped with the
            // form's type name, so the test still fails.
            if (error != null) throw new Exception("on " + typeof(T).Name, error);
        }

        private static T Visible<T>() where T : Form
        {
            // OpenForms is read while the program's thread may be opening or closing forms, so
            // enumeration can throw. Returning null counts as the form not yet being shown.
            try { return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible); }
            catch (InvalidOperationException) { return null; } // the list changed meanwhile
        }

        private static void OpenAddresses(frmMain m)
        {
            // Calls the main popup menu's handler as if its entry 0, "Adressen", had been chosen.
            ProgramSession.Call(m, "MainPopupMenu_MenuClick", null, new PopupMenu.ClickEventArgs(0, "Adressen"));
        }

        private static AdvancedList Contacts(frmContactList f)
        {
            return ProjectTests.List(ProgramSession.Get(f, "contactList1"), "advList_Contacts");
        }

        [Fact]
        public void AdressenListsThePoolAndTheIndexBarJumpsToALetter()
        {
            using (var s = new ProgramSession())
            {
                // Every non-empty line of the data file that does not start with '<' is expected
                // to appear as one row in the list.
                string ads = Directory.GetFiles(s.DataPath, "address.ads", SearchOption.AllDirectories).Single();
                int pool = File.ReadAllLines(ads, Encoding.Default).Count(l => l.Length > 0 && l[0] != '<');
                ProjectTests.OpenProject(s, 0);
                WithDialog<frmContactList>(s, OpenAddresses, f =>
                {
                    Assert.Equal("PRP-Adressen  >", f.Caption);
                    AdvancedList list = Contacts(f);
                    string[] names = list.DataRows.Select(r => r.StringData[1]).ToArray();
                    Assert.Equal(pool, names.Length);
                    Assert.Contains("Stadt Augsburg, Hochbauamt", names);

                    var bar = (Control)ProgramSession.Get(ProgramSession.Get(f, "contactList1"), "indexBar1");
                    // The bar is treated as 54 equal slots, two for each character from '#'
                    // through Z. 'S' has index 19, so x = 39 × width / 54, the middle of its two
                    // slots.
                    int x = (2 * "#ABCDEFGHIJKLMNOPQRSTUVWXYZ".IndexOf('S') + 1) * bar.ClientSize.Width / 54;
                    ProgramSession.Call(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0));
                    int at = list.ActiveRowIndex;
                    Assert.StartsWith("S", names[at]);
                    // Finding no S name before the active row shows that the jump went to the
                    // first S entry, not just to any S entry.
                    Assert.DoesNotContain(names.Take(at), n => n.StartsWith("S"));
                });
                // The same form shows again; the filter's check mark follows the source.
                WithDialog<frmContactList>(s, OpenAddresses, f =>
                {
                    Assert.Equal(pool, Contacts(f).DataRows.Count);
                    var projUsed = (MenuItem)ProgramSession.Get(f, "mItemProjUsed");
                    // Choosing the project filter checks its menu item, and switching the source
                    // to PIM is expected to clear that mark again.
                    ProgramSession.Call(f, "mItemProjUsed_Click", null, EventArgs.Empty);
                    Assert.True(projUsed.Checked);
                    ProgramSession.Call(f, "mItemContSource_PIM_Click", null, EventArgs.Empty);
                    Assert.False(projUsed.Checked);
                });
            }
        }

        [Fact]
        public void TheChosenViewIsKeptAcrossARestart()
        {
            // Declared outside the first session, so the values read from the registry can be
            // written back before the second session starts.
            object template = null, view = null;
            using (var s = new ProgramSession())
            {
                ProjectTests.OpenProject(s, 0);
                WithDialog<frmContactList>(s, OpenAddresses, f =>
                {
                    ProgramSession.Call(f, "mItemView_Simple_Click", null, EventArgs.Empty);
                    ProgramSession.Call(f, "mItemViewBy_Name_Click", null, EventArgs.Empty);
                });
                // The registry is read only after the dialog has closed, once Simple view and
                // ordering by name have been chosen.
                using (RegistryKey lm = Registry.LocalMachine.OpenSubKey(Key))
                {
                    template = lm.GetValue("CL_Template");
                    view = lm.GetValue("CL_View");
                }
            }
            // The device's registry outlives the program.
            using (var s = new ProgramSession(aPrepare: data =>
            {
                // aPrepare runs before the program starts and puts back the two values read in the
                // first session.
                using (RegistryKey lm = Registry.LocalMachine.CreateSubKey(Key))
                {
                    lm.SetValue("CL_Template", template);
                    lm.SetValue("CL_View", view);
                }
            }))
            {
                ProjectTests.OpenProject(s, 0);
                WithDialog<frmContactList>(s, OpenAddresses, f =>
                {
                    Assert.True(((MenuItem)ProgramSession.Get(f, "mItemView_Simple")).Checked);
                    Assert.True(((MenuItem)ProgramSession.Get(f, "mItemViewBy_Name")).Checked);
                    AdvancedList list = Contacts(f);
                    // In the restored Simple view, every row is expected to use template 0.
                    Assert.All(list.DataRows, r => Assert.Equal(0, r.TemplateIndex));
                    Assert.Contains("Berger, Claudia", list.DataRows.Select(r => r.StringData[1]));
                });
            }
        }

        [Fact]
        public void ACallToTheBauherrReachesTheOutbox()
        {
            // SYDANIA_OUTBOX names the outbox if it is set, and otherwise a folder under the temp
            // path is used. Files already present are noted, so only files this run writes are
            // counted.
            string outbox = Environment.GetEnvironmentVariable("SYDANIA_OUTBOX") ?? Path.Combine(Path.GetTempPath(), "sydania-outbox");
            string[] before = Directory.Exists(outbox) ? Directory.GetFiles(outbox) : new string[0];
            string question = null;
            // If no message box appears in time, question stays null and the final check on it
            // fails. The box's text is awaited through the DialogAnswer, which answers Yes.
            var answering = new Thread(delegate ()
            {
                try { ProgramSession.WaitFor(() => Visible<MessageBoxEx>(), "the question"); }
                catch (TimeoutException) { return; }
                using (var answer = new DialogAnswer(DialogResult.Yes))
                    question = ProgramSession.WaitFor(() => answer.Text, "the answer");
            });
            using (var s = new ProgramSession())
            {
                ProjectTests.OpenProject(s, 0);
                WithDialog<frmContactInfo>(s, m =>
                {
                    AdvancedList details = ProjectTests.List(m, "advListEx_ProjectDetail");
                    // The detail row with template 4 is the one tapped to open frmContactInfo,
                    // which WithDialog waits for.
                    ProjectTests.Tap(details, details.DataRows.First(r => r.TemplateIndex == 4).Index);
                }, f =>
                {
                    AdvancedList lines = ProjectTests.List(ProgramSession.Get(f, "contactInfo1"), "advList_ContactInfo");
                    lines.ActiveRowIndex = lines.DataRows.First(r => r.StringData[1] == "Handy anrufen").Index;
                    Assert.Equal("Anrufen", f.LeftButtonLabel);
                    // The answering thread starts only now, just before the left footer button
                    // asks the question, so it cannot pick up an earlier message box.
                    answering.Start();
                    ProgramSession.Call(f, "OnFooterButton", BaseForm.FooterButton.Left);
                    // One tap on another line runs its action once.
                    ProtocolTests.Tap(lines, lines.DataRows.First(r => r.StringData[1] == "SMS senden").Index, 1);
                });
            }
            answering.Join();
            Assert.Equal("0171 4402201\r\nanrufen?", question);
            // Exactly one new call file and exactly one new SMS file show that each action ran
            // once, and the call file names the dialled number.
            string call = Directory.GetFiles(outbox, "*-call.txt").Except(before).Single();
            Assert.Contains("To: 0171 4402201", File.ReadAllText(call));
            Assert.Single(Directory.GetFiles(outbox, "*-sms.txt").Except(before));
        }
    }
}
