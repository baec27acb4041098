/*
 * Starts the program on the sample data and checks the first screen, and checks that without data
 * the first-start hint appears. The Handle value in the machine key is nonzero while the session
 * is open and back to "0" once the session is disposed.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using Resco.Controls.AdvancedList;
using sydaNia.Mobile;
using sydaNia.MobileLib.RescoEx;
using Xunit;

namespace sydaNia.Tests
{
    public class StartupTests
    {
        [Fact]
        public void StartsToTheListOfTheTwoProjects()
        {
            using (var session = new ProgramSession())
            {
                List<string> ids = session.Run(m =>
                {
                    // Each row's first string is a project id, and the order must match the
                    // session's two projects.
                    var list = (AdvancedListEx)ProgramSession.Get(m, "advListEx_Projects");
                    var result = new List<string>();
                    foreach (Row row in list.DataRows) result.Add(row.StringData[0]);
                    return result;
                });
                Assert.Equal(new[] { ProgramSession.Project1, ProgramSession.Project2 }, ids);
                Assert.Equal("Projekte", session.Run(m => m.Caption));
                using (RegistryKey lm = Registry.LocalMachine.OpenSubKey(@"Software\rentanor\pro-Report 2.0"))
                    Assert.NotEqual("0", lm.GetValue("Handle").ToString());
            }
            // Read after the using block, so disposing the session must have reset Handle.
            using (RegistryKey lm = Registry.LocalMachine.OpenSubKey(@"Software\rentanor\pro-Report 2.0"))
                Assert.Equal("0", lm.GetValue("Handle").ToString());
        }

        [Fact]
        public void WithoutDataTheFirstStartHintEndsTheProgram()
        {
            using (new ProgramSession(false, 0xFFFF, false))
            {
                // The process ends after the hint, the splash's thread with it.
                var splash = ProgramSession.WaitFor(() => ProgramSession.Get(typeof(App), "splash") is frmSplash f && f.splashReady ? f : null, "the splash");
                // Invoke runs the check on the splash's own thread, which is how that thread is
                // inspected.
                Assert.True((bool)splash.Invoke(new Func<bool>(() => System.Threading.Thread.CurrentThread.IsBackground)));
                using (var answer = new DialogAnswer(System.Windows.Forms.DialogResult.Yes))
                    Assert.Contains("zum ersten Mal", ProgramSession.WaitFor(() => answer.Text, "the hint"));
            }
        }
    }
}
