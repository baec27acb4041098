// The Win32 layer against the native stand-in (the runner must not shadow-copy, so the .so and
// the dll.config stay beside the library), the FileSystemWatcher and the InTheHand stand-ins.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using InTheHand.WindowsMobile.PocketOutlook;
using sydaNia.MobileLib.Win32;
using Xunit;

namespace sydaNia.Tests
{
    // One class (one xunit collection): the tests set process-wide environment variables.
    public class Win32StandInTests : IDisposable
    {
        /// <summary>
        /// xunit builds a new instance per test, so each test gets its own folder, which Dispose
        /// removes.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "sydania-test-" + Guid.NewGuid().ToString("N"));

        public Win32StandInTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // Clears the variables the contact and outbox tests set, so they do not carry into
            // other tests in this class.
            Environment.SetEnvironmentVariable("SYDANIA_PIM_CONTACTS", null);
            Environment.SetEnvironmentVariable("SYDANIA_OUTBOX", null);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void CreateEvent_SecondWithSameName_GetsAlreadyExists()
        {
            string name = "sydaNiaTest_" + Guid.NewGuid().ToString("N");

            IntPtr first = PInvoke.CreateEvent(IntPtr.Zero, false, false, name);
            // Read straight after each call, before any other call can overwrite the last error.
            int firstError = Marshal.GetLastWin32Error();
            IntPtr second = PInvoke.CreateEvent(IntPtr.Zero, false, false, name);
            int secondError = Marshal.GetLastWin32Error();
            // Both handles are closed before the asserts, so a failing assert does not leave the
            // named event open.
            PInvoke.CloseHandle(second);
            PInvoke.CloseHandle(first);

            Assert.NotEqual(IntPtr.Zero, first);
            Assert.Equal(0, firstError);
            Assert.NotEqual(IntPtr.Zero, second);
            Assert.Equal(183, secondError); // ERROR_ALREADY_EXISTS

            // Once every handle is closed the event is gone: the next start is the first again.
            IntPtr again = PInvoke.CreateEvent(IntPtr.Zero, false, false, name);
            // 0 here shows the name was freed once both earlier handles were closed.
            int againError = Marshal.GetLastWin32Error();
            PInvoke.CloseHandle(again);
            Assert.Equal(0, againError);
        }

        [Fact]
        public void FileSystemWatcher_ReportsCreatedFile()
        {
            OpenNETCF.IO.FileSystemEventArgs reported = null;
            object reportedBy = null;
            using (ManualResetEvent created = new ManualResetEvent(false))
            using (OpenNETCF.IO.FileSystemWatcher watcher = new OpenNETCF.IO.FileSystemWatcher(folder))
            {
                watcher.IncludeSubdirectories = true;
                watcher.NotifyFilter = OpenNETCF.IO.NotifyFilters.LastWrite | OpenNETCF.IO.NotifyFilters.FileName;
                watcher.Created += new OpenNETCF.IO.FileSystemEventHandler((sender, e) =>
                {
                    reportedBy = sender;
                    reported = e;
                    created.Set();
                });
                // Events start only after the filter and subfolder settings are in place.
                watcher.EnableRaisingEvents = true;

                File.WriteAllText(Path.Combine(folder, "IMG_0001.jpg"), "picture");

                // Waits up to 5 seconds for the handler to signal created.
                Assert.True(created.WaitOne(5000), "no Created event within 5 s");
                // The sender must be the watcher itself.
                Assert.Same(watcher, reportedBy);
            }
            // Checked after the watcher is disposed, on the args the handler captured.
            Assert.Equal(OpenNETCF.IO.WatcherChangeTypes.Created, reported.ChangeType);
            Assert.Equal("IMG_0001.jpg", reported.Name);
            // The project's args join folder and name with a backslash.
            Assert.Equal(folder + "\\IMG_0001.jpg", reported.FullPath);
        }

        [Fact]
        public void ContactStore_ReadsContactWrittenToItsFile()
        {
            string store = Path.Combine(folder, "contacts.txt");
            // The contact store reads the file this variable names; Dispose clears it.
            Environment.SetEnvironmentVariable("SYDANIA_PIM_CONTACTS", store);
            // One key=value pair per line, with a blank line between contacts and a leading #
            // line.
            File.WriteAllText(store,
                "# test contacts\n" +
                "ItemId=12\n" +
                "FirstName=Hans\n" +
                "LastName=Muster\n" +
                "CompanyName=Muster Bau GmbH\n" +
                "BusinessAddressStreet=Hauptstr. 1\n" +
                "BusinessAddressPostalCode=80331\n" +
                "BusinessAddressCity=München\n" +
                "BusinessTelephoneNumber=089/1234\n" +
                "Email1Address=hans@muster.de\n" +
                "\n" +
                "CompanyName=Elektro Meier\n");

            using (OutlookSession session = new OutlookSession())
            {
                ContactCollection items = session.Contacts.Items;
                // Two contacts: neither the # line nor the blank line makes an entry.
                Assert.Equal(2, items.Count);

                Contact hans = items[0];
                Assert.Equal(12, hans.ItemId.Value);
                Assert.Equal(0, hans.ListIndex);
                Assert.Equal("Hans", hans.FirstName);
                Assert.Equal("Muster", hans.LastName);
                // FileAs is built as last name, a comma and a space, then first name.
                Assert.Equal("Muster, Hans", hans.FileAs);
                Assert.Equal("Muster Bau GmbH", hans.CompanyName);
                Assert.Equal("München", hans.BusinessAddressCity);
                Assert.Equal("089/1234", hans.BusinessTelephoneNumber);
                Assert.Equal("hans@muster.de", hans.Email1Address);
                // Fields absent from the file read as empty strings, not null.
                Assert.Equal(string.Empty, hans.HomeAddressCity);

                // A contact without an id gets the next free one, kept in the file.
                Assert.Equal(13, items[1].ItemId.Value);
                // With no names, FileAs falls back to the company name.
                Assert.Equal("Elektro Meier", items[1].FileAs);
            }
            // By the time the session is disposed, the assigned id has been written back to the
            // file.
            Assert.Contains("ItemId=13", File.ReadAllText(store));
        }

        [Fact]
        public void ComposeForm_WritesMessageToOutbox()
        {
            string outbox = Path.Combine(folder, "outbox");
            // The compose call writes its message into the folder this variable names.
            Environment.SetEnvironmentVariable("SYDANIA_OUTBOX", outbox);

            // The null attachment is dropped: only one Attachment line is expected.
            MessagingApplication.DisplayComposeForm("Outlook E-Mail", "bauleitung@example.de", "pro-Report-Info",
                "Report R-01\nMangel", new[] { "/tmp/P01-0001.jpg", null });

            // One call, one file, with a name ending in -mail.txt.
            string[] files = Directory.GetFiles(outbox);
            Assert.Single(files);
            Assert.EndsWith("-mail.txt", files[0]);
            string[] lines = File.ReadAllLines(files[0]);
            // Header lines, a blank line, then the body split at its newline.
            Assert.Equal(new[]
            {
                "Kind: mail", "Account: Outlook E-Mail", "To: bauleitung@example.de", "Subject: pro-Report-Info",
                "Attachment: /tmp/P01-0001.jpg", "", "Report R-01", "Mangel"
            }, lines);
        }
    }
}
