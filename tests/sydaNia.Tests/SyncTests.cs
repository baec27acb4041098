/*
 * Runs the synchronisation form against a local pyftpdlib server and inspects what lands in its
 * in/ folder, the sync log and the saved FTP settings. FtpHost owns the server process and its
 * folder for one test. StartWithChange starts the program and records two changed files to send.
 * Sync opens the sync form on the program's thread while the given handler acts on it, and returns
 * the result of ShowDBSyncForm. LastSent loads the sync log again before asking for the last sent
 * item.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using sydaNia.Mobile;
using sydaNia.MobileLib;
using sydaNia.MobileLib.BusinessObjects;
using sydaNia.MobileLib.Controls;
using Xunit;

namespace sydaNia.Tests
{
    /// <summary>
    /// "Synchronisation" (frmMain.ShowDBSyncForm, frmDBSync) against a real FTP server.
    /// </summary>
    public class SyncTests
    {
        /// <summary>
        /// Id of the sample database; SaveSyncFileInfo, LoadSyncLogInfosFromFile_Temp and the db_
        /// folder name all take it.
        /// </summary>
        const string DB = "3709028AF11C0D4A6D5FBE49F5DDB70B";
        /// <summary>
        /// Name of the binary file placed in the second project's folder.
        /// </summary>
        const string Binary = "crlf.bin";

        /// <summary>
        /// pyftpdlib on a free loopback port with the user sydania, a folder with in/ and out/.
        /// </summary>
        private sealed class FtpHost : IDisposable
        {
            /// <summary>
            /// Unique per host, so each server gets its own folder.
            /// </summary>
            public readonly string Dir = Path.Combine(Path.GetTempPath(), "sydania-ftp-" + Guid.NewGuid().ToString("N"));
            public readonly int Port;
            private readonly Process m_server;

            public FtpHost(string aPassword)
            {
                Directory.CreateDirectory(Path.Combine(Dir, "in"));
                Directory.CreateDirectory(Path.Combine(Dir, "out"));
                // Binding to port 0 lets the system pick a free port; the listener is stopped so
                // the server can take that port.
                var free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                Port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                // pyftpdlib serves Dir on loopback for the user sydania with the given password;
                // -w grants write access so uploads are accepted.
                m_server = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                    string.Format("-m pyftpdlib -i 127.0.0.1 -p {0} -u sydania -P {1} -d \"{2}\" -w", Port, aPassword, Dir))
                    { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
                // Both streams are drained with empty handlers so a full pipe cannot stall the
                // server.
                m_server.ErrorDataReceived += delegate { };
                m_server.OutputDataReceived += delegate { };
                m_server.BeginErrorReadLine();
                m_server.BeginOutputReadLine();
                // Blocks until a TCP connection succeeds, that is, until the server is listening.
                ProgramSession.WaitFor(delegate
                {
                    try { using (new TcpClient("127.0.0.1", Port)) return true; }
                    catch (SocketException) { return false; }
                }, "the FTP server");
            }

            public string[] InFolder
            {
                get { return Directory.GetFiles(Path.Combine(Dir, "in")); }
            }

            public void Dispose()
            {
                // The process is killed and awaited before Dir is deleted, since the server serves
                // that folder.
                m_server.Kill();
                m_server.WaitForExit();
                Directory.Delete(Dir, true);
            }
        }

        /// <summary>
        /// The program starts on the sample data with the host's port and saved changes in its sync
        /// list: the second project's file and Binary, random bytes with 40 CRLF pairs, which the
        /// zip stores as they are.
        /// </summary>
        private static ProgramSession StartWithChange(FtpHost aHost)
        {
            var s = new ProgramSession();
            byte[] binary = new byte[4096];
            // Seed 26 makes the bytes the same on every run.
            new Random(26).NextBytes(binary);
            // CRLF pairs at offsets 0, 100, ..., 3900: i = 39 writes 13 at 3900 and 10 at 3901.
            for (int i = 0; i < 40; i++) { binary[i * 100] = 13; binary[i * 100 + 1] = 10; }
            File.WriteAllBytes(Path.Combine(s.DataPath, ProgramSession.Project2, Binary), binary);
            s.Run(m =>
            {
                Mobile.Data.DataManager dm = App.Instance.DataMan;
                // Points the first DB entry at this host's port.
                dm.DBInfos.Items[0].HostFTPPort = aHost.Port;
                string project = ProgramSession.Project2;
                dm.AddSyncFileInfo(project, Path.Combine(s.DataPath, project, "pj_" + project + ".pjt"), SyncFileTypes.DataFile, DateTime.Now);
                dm.AddSyncFileInfo(project, Path.Combine(s.DataPath, project, Binary), SyncFileTypes.DataFile, DateTime.Now);
                // Persists the sync list for DB through ProgramSession.Call.
                ProgramSession.Call(dm, "SaveSyncFileInfo", DB);
            });
            return s;
        }

        private static SyncLogItem LastSent(ProgramSession aSession)
        {
            return aSession.Run(m =>
            {
                Mobile.Data.DataManager dm = App.Instance.DataMan;
                ProgramSession.Call(dm, "LoadSyncLogInfosFromFile_Temp", DB, true);
                // The result is null when nothing was sent, as the refused-login test expects.
                return dm.tempLoadedDBSyncLog.GetLastSentDeviceInitiatedItem(false);
            });
        }

        /// <summary>
        /// ShowDBSyncForm runs on the program's thread while the sync form is acted on; a form left
        /// open fails the test in Done instead of blocking it.
        /// </summary>
        private static bool Sync(ProgramSession aSession, ModalForm<frmDBSync> aSyncForm)
        {
            IAsyncResult sync = aSession.Main.BeginInvoke(new Func<bool>(() =>
                (bool)ProgramSession.Call(aSession.Main, "ShowDBSyncForm", DBSyncOptions.Normal)));
            // Done runs between BeginInvoke and EndInvoke, so the modal form is handled while
            // ShowDBSyncForm waits on it.
            aSyncForm.Done();
            return (bool)aSession.Main.EndInvoke(sync);
        }

        /// <summary>The sync form as a person sends with it: Senden, then Schließen.</summary>
        private static ModalForm<frmDBSync> SendAndClose()
        {
            return new ModalForm<frmDBSync>(f =>
            {
                ProgramSession.Call(f, "OnFooterButton", BaseForm.FooterButton.Left);  // Senden
                ProgramSession.Call(f, "OnFooterButton", BaseForm.FooterButton.Right); // Schließen
            });
        }

        /// <summary>The package's entry holds Binary byte for byte as the device has it.</summary>
        private static void AssertBinary(ProgramSession aSession, ZipArchiveEntry aEntry)
        {
            using (var bytes = new MemoryStream())
            {
                // The entry is copied out whole, so the comparison is byte for byte, CR and LF
                // included.
                aEntry.Open().CopyTo(bytes);
                Assert.Equal(File.ReadAllBytes(Path.Combine(aSession.DataPath, ProgramSession.Project2, Binary)), bytes.ToArray());
            }
        }

        private static string Text(MessageBoxEx aBox)
        {
            // The message text is read from the box's m_title control.
            return (string)ProgramSession.Get(ProgramSession.Get(aBox, "m_title"), "Text");
        }

        [Fact]
        public void Send_UploadsThePackageOfTheChangedFilesToTheInFolder()
        {
            using (var ftp = new FtpHost("sydania"))
            using (var s = StartWithChange(ftp))
            {
                Assert.True(Sync(s, SendAndClose()));
                // Exactly one file: a single package holds both changed files.
                string package = Assert.Single(ftp.InFolder);
                Assert.Equal(MobileLib.Const.FileExt_SYNCDATA, Path.GetExtension(package));
                using (ZipArchive zip = ZipFile.OpenRead(package))
                {
                    Assert.Equal(2, zip.Entries.Count);
                    ZipArchiveEntry entry = zip.Entries[0];
                    // Entry names are the project folder, a forward slash and the file name.
                    Assert.Equal(ProgramSession.Project2 + "/pj_" + ProgramSession.Project2 + ".pjt", entry.FullName);
                    using (var reader = new StreamReader(entry.Open()))
                        Assert.Equal(File.ReadAllText(Path.Combine(s.DataPath, ProgramSession.Project2, "pj_" + ProgramSession.Project2 + ".pjt")), reader.ReadToEnd());
                    AssertBinary(s, zip.GetEntry(ProgramSession.Project2 + "/" + Binary));
                }
                // The send is logged too: the last device-initiated item is Sent.
                Assert.Equal(SyncLogStates.Sent, LastSent(s).SyncLogState);

                // In active mode the server connects to the port the program announces (the DB
                // infos were read again after the sync).
                s.Run(m =>
                {
                    Mobile.Data.DataManager dm = App.Instance.DataMan;
                    dm.DBInfos.Items[0].HostFTPPort = ftp.Port;
                    dm.DBInfos.Items[0].HostFTPMode = FTPModes.Active;
                    // Binary is added again with a time one minute later; the second package holds
                    // only that entry, as checked below.
                    dm.AddSyncFileInfo(ProgramSession.Project2, Path.Combine(s.DataPath, ProgramSession.Project2, Binary), SyncFileTypes.DataFile, DateTime.Now.AddMinutes(1));
                    ProgramSession.Call(dm, "SaveSyncFileInfo", DB);
                });
                Assert.True(Sync(s, SendAndClose()));
                // The second package is the one file that was not there before.
                using (ZipArchive zip = ZipFile.OpenRead(Assert.Single(ftp.InFolder.Except(new[] { package }))))
                    AssertBinary(s, Assert.Single(zip.Entries));
            }
        }

        [Fact]
        public void RefusedLogin_ShowsTheMessageAndMarksNothingSent()
        {
            // This server expects a different password from the send test's server, so the login
            // is refused.
            using (var ftp = new FtpHost("anderes"))
            using (var s = StartWithChange(ftp))
            {
                string message = null;
                var sync = new ModalForm<frmDBSync>(f =>
                {
                    // The warning handler is set up before Senden and finished with Done before
                    // Schließen, the order in which the boxes appear.
                    var warning = new ModalForm<MessageBoxEx>(b => { message = Text(b); b.DialogResult = DialogResult.Yes; });
                    ProgramSession.Call(f, "OnFooterButton", BaseForm.FooterButton.Left);
                    warning.Done();
                    ProgramSession.Call(f, "OnFooterButton", BaseForm.FooterButton.Right);
                });
                bool changed = Sync(s, sync);

                Assert.Contains("Anmeldung am FTP-Server 127.0.0.1 wurde abgelehnt", message);
                // No change reported, nothing uploaded, and no sent entry in the log.
                Assert.False(changed);
                Assert.Empty(ftp.InFolder);
                Assert.Null(LastSent(s));
            }
        }

        [Fact]
        public void FtpSettings_RefuseAnEmptyHost()
        {
            // No FTP server runs here; only the settings dialog is exercised.
            using (var s = new ProgramSession())
            {
                string message = null;
                var sync = new ModalForm<frmDBSync>(f =>
                {
                    var settings = new ModalForm<frmDBSyncFTPSetting>(d =>
                    {
                        var warning = new ModalForm<MessageBoxEx>(b => { message = Text(b); b.DialogResult = DialogResult.Yes; });
                        ((DetailViewEx)ProgramSession.Get(d, "dvExDBSet")).Items["HostAddress"].Text = "";
                        ProgramSession.Call(d, "OnFooterButton", BaseForm.FooterButton.Left);  // Übernehmen
                        warning.Done();
                        ProgramSession.Call(d, "OnFooterButton", BaseForm.FooterButton.Right); // Abbrechen
                    });
                    // The settings button handler is called directly with no sender; settings.Done
                    // then handles the dialog it opens.
                    ProgramSession.Call(f, "btnFTPSetting_Click", null, EventArgs.Empty);
                    settings.Done();
                    ProgramSession.Call(f, "OnFooterButton", BaseForm.FooterButton.Right);
                });
                Sync(s, sync);

                Assert.Contains("[FTP-Server] - Darf nicht leer sein!", message);
                // The rejected empty host leaves the address in memory at 127.0.0.1.
                Assert.Equal("127.0.0.1", s.Run(m => App.Instance.DataMan.DBInfos.Items[0].HostAddress));
                // The address also stays in dbinfo.inf, where fields are separated by þ.
                Assert.Contains("þ127.0.0.1þ", File.ReadAllText(Path.Combine(s.DataPath, "db_" + DB, "dbinfo.inf")));
            }
        }
    }
}
