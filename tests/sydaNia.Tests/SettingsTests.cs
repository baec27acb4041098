/*
 * Opens the settings form through the main window's menu handler and acts on it as a person would,
 * then checks the main window, the registry and the data folder. OpenSettings queues the menu call
 * on the program's thread, runs each form handler on the test thread in the order given, and only
 * then waits for the menu call to return. The second test points the device root at the session
 * folder for its duration and restores the old value afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Resco.Controls.AdvancedList;
using Resco.Controls.CommonControls;
using sydaNia.Mobile;
using sydaNia.MobileLib.Controls;
using Xunit;

namespace sydaNia.Tests
{
    /// <summary>
    /// "Einstellungen" (frmOptions) opened from the main menu as a person does.
    /// </summary>
    public class SettingsTests
    {
        const string Key = @"Software\rentanor\pro-Report 2.0";

        /// <summary>
        /// The menu item runs on the program's thread while the forms it opens are acted on; a form
        /// left open fails the test in Done instead of blocking it.
        /// </summary>
        private static void OpenSettings(ProgramSession aSession, params Action[] aDone)
        {
            // BeginInvoke returns at once, so the modal forms the menu opens can be handled from
            // this thread.
            IAsyncResult menu = aSession.Main.BeginInvoke(new Action(() =>
                ProgramSession.Call(aSession.Main, "MainPopupMenu_MenuClick", null, new PopupMenu.ClickEventArgs(3, "Einstellungen"))));
            foreach (Action done in aDone) done();
            // Waits until the menu handler has returned, after every form has been dealt with.
            aSession.Main.EndInvoke(menu);
        }

        [Fact]
        public void SwitchingCompaniesOff_HidesTheirTabAndSavesTheOptionMask()
        {
            using (var s = new ProgramSession())
            {
                var options = new ModalForm<frmOptions>(f =>
                {
                    ((TabControl)ProgramSession.Get(f, "extabctrlOptions")).SelectedIndex = 1; // Anpassen
                    var list = (AdvancedList)ProgramSession.Get(f, "advList_OptCustomize");
                    // Row values hold the option names; First throws if ShowCompany is not in the
                    // list.
                    list.DataRows.Cast<Row>().First(r => r.StringData[0] == "ShowCompany").Selected = true;
                    // Left, then Right: switch the selected option off, then apply.
                    ProgramSession.Call(f, "OnFooterButton", BaseForm.FooterButton.Left);  // Deaktivieren
                    ProgramSession.Call(f, "OnFooterButton", BaseForm.FooterButton.Right); // Übernehmen
                });
                OpenSettings(s, options.Done);

                Assert.False(s.Run(m => ((ToolbarItem)ProgramSession.Get(m, "toolbItem_Company")).Visible));
                Assert.True(s.Run(m => ((ToolbarItem)ProgramSession.Get(m, "toolbItem_Member")).Visible));
                // The expected mask is 0xF8 with the 0x20 bit cleared: 0xF8 & ~0x20 = 0xD8.
                using (RegistryKey cu = Registry.CurrentUser.OpenSubKey(Key))
                    Assert.Equal(0xF8 & ~0x20, (int)cu.GetValue("Options"));
            }
        }

        [Fact]
        public void AnotherStoragePlace_GetsACopyOfTheDataFolderAndDataPathFollows()
        {
            string deviceRoot = Environment.GetEnvironmentVariable("SYDANIA_DEVICE_ROOT");
            using (var s = new ProgramSession())
            {
                // The session's storage card lies in its root: that is the device here, with a second card.
                Environment.SetEnvironmentVariable("SYDANIA_DEVICE_ROOT", s.Root);
                // The variable is process-wide, so finally puts back the earlier value, null
                // included.
                try
                {
                    // A folder named SD Card in the root shows up as a second storage place in the
                    // combo.
                    Directory.CreateDirectory(Path.Combine(s.Root, "SD Card"));
                    object[] places = null;
                    var options = new ModalForm<frmOptions>(f =>
                    {
                        ((TabControl)ProgramSession.Get(f, "extabctrlOptions")).SelectedIndex = 2; // Daten
                        var combo = (ComboBox)ProgramSession.Get(f, "excboStorage");
                        places = combo.Items.Cast<object>().ToArray();
                        combo.SelectedIndex = combo.Items.IndexOf("SD Card");
                        // Setting SelectedIndex in code does not raise SelectionChangeCommitted,
                        // so the handler is called directly.
                        ProgramSession.Call(f, "excboStorage_SelectionChangeCommitted", combo, EventArgs.Empty);
                        ProgramSession.Call(f, "OnFooterButton", BaseForm.FooterButton.Right); // Übernehmen
                    });
                    // Listed after the options handler, so it runs once the options form has been
                    // handled.
                    var start = new ModalForm<MessageBoxEx>(b => b.DialogResult = DialogResult.Yes); // the copy starts now: OK
                    OpenSettings(s, options.Done, start.Done);
                    // The items read inside the form: main memory, the new card, and the session's
                    // active card.
                    Assert.Equal(new object[] { "Hauptspeicher", "SD Card", "Storage Card (Aktiv)" }, places);

                    // The poll returns null until the registry's DataPath differs from the
                    // session's path.
                    string newPath = ProgramSession.WaitFor(delegate
                    {
                        using (RegistryKey lm = Registry.LocalMachine.OpenSubKey(Key))
                        {
                            string path = (string)lm.GetValue("DataPath");
                            // Backslashes become slashes so the value compares with the
                            // slash-separated path built below.
                            return path != s.DataPath ? path.Replace('\\', '/') : null;
                        }
                    }, "the copy");
                    Assert.Equal(Path.Combine(s.Root, "SD Card", "rentanor", "sydaNia2"), newPath);
                    // Lists every file under a folder as a sorted path relative to it, so two
                    // trees compare entry by entry.
                    Func<string, string[]> files = dir => Directory.GetFiles(dir, "*", SearchOption.AllDirectories)
                        .Select(f => f.Substring(dir.Length)).OrderBy(f => f).ToArray();
                    Assert.Equal(files(s.DataPath), files(newPath));
                    // Guards against both trees being empty, which would let the equality above
                    // pass trivially.
                    Assert.NotEmpty(files(newPath));
                }
                finally
                {
                    Environment.SetEnvironmentVariable("SYDANIA_DEVICE_ROOT", deviceRoot);
                }
            }
        }
    }
}
