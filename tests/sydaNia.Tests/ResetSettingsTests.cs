/*
 * Calls the private static steps of the ResetSettings program by reflection against the real
 * registry, then checks the report file it writes and the keys it leaves. WriteSettings seeds the
 * machine and user keys before each run. A nonzero Handle stands for the program running, and the
 * answer given to the dialog decides whether the user key is removed.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace sydaNia.Tests
{
    /// <summary>
    /// ResetSettings' two jobs, called as its Main calls them on Windows CE.
    /// </summary>
    public class ResetSettingsTests
    {
        const string Key = @"Software\rentanor\pro-Report 2.0";
        /// <summary>
        /// Resolved by assembly-qualified name, so the ResetSettings assembly must load from the
        /// test's folder; otherwise the field is null and every test fails at first use.
        /// </summary>
        static readonly Type Program = Type.GetType("ResetSettings.Program, ResetSettings");

        static void Run(string aMethod)
        {
            // The named method must be static, non-public and take no arguments.
            Program.GetMethod(aMethod, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        static string Report()
        {
            // The report lies beside the ResetSettings assembly, not beside the test assembly.
            return File.ReadAllText(Path.Combine(Path.GetDirectoryName(Program.Assembly.Location), "sydaNia2REG.txt"));
        }

        static void WriteSettings(int aHandle)
        {
            using (RegistryKey lm = Registry.LocalMachine.CreateSubKey(Key))
            {
                lm.SetValue("PPC_Version", "2.5");
                lm.SetValue("PPC_GUID", "0123456789ABCDEF0123456789ABCDEF");
                lm.SetValue("Handle", aHandle.ToString());
            }
            using (RegistryKey cu = Registry.CurrentUser.CreateSubKey(Key))
            {
                // 0x18 is stored as a DWORD; the first test checks the yes and no lines the report
                // derives from it.
                cu.SetValue("Options", 0x18, RegistryValueKind.DWord);
                cu.SetValue("CL_View", "2");
            }
        }

        [Fact]
        public void ReportListsTheValuesAndKeepsTheKeyOnNo()
        {
            WriteSettings(0);
            using (new DialogAnswer(DialogResult.No))
                Run("ResetSettings");
            string report = Report();
            Assert.Contains("PPC_Version:\t2.5", report);
            Assert.Contains("PPC_GUID:\t0123456789ABCDEF0123456789ABCDEF", report);
            Assert.Contains("Key: CL_View\tValue: 2", report);
            Assert.Contains("ShowWeather:\tyes", report);
            Assert.Contains("ShowMember:\tyes", report);
            Assert.Contains("ShowProcess:\tno", report);
            Assert.NotNull(Registry.CurrentUser.OpenSubKey(Key));
        }

        [Fact]
        public void YesDeletesTheSettings_ButNotWhileTheProgramRuns()
        {
            WriteSettings(4711);
            using (new DialogAnswer(DialogResult.OK))
                Run("ResetSettings");
            // With Handle 4711 the report has no Options line and the user key survives, even
            // though the answer is OK.
            Assert.DoesNotContain("Key: Options", Report());
            Assert.NotNull(Registry.CurrentUser.OpenSubKey(Key));

            WriteSettings(0);
            using (new DialogAnswer(DialogResult.Yes))
                Run("ResetSettings");
            Assert.Null(Registry.CurrentUser.OpenSubKey(Key));
        }

        [Fact]
        public void PPC_GUIDGetsANewCompactGuid()
        {
            // Overwrites PPC_GUID; the check wants 32 uppercase hex digits with no hyphens or
            // braces.
            Run("SetPPC_GUID");
            using (RegistryKey lm = Registry.LocalMachine.OpenSubKey(Key))
                Assert.Matches("^[0-9A-F]{32}$", (string)lm.GetValue("PPC_GUID"));
        }
    }
}
