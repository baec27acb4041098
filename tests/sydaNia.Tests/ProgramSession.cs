using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using sydaNia.Mobile;

namespace sydaNia.Tests
{
    /// <summary>
    /// Starts the program as its Main does (single-instance check, trial check, splash, frmMain) on
    /// its own UI thread, on a fresh copy of the sample data of stubs/pc laid out as stubs/pc/layout.sh
    /// does; the test drives frmMain on that thread through Run. Dispose closes the program.
    /// </summary>
    public sealed class ProgramSession : IDisposable
    {
        public const string Project1 = "70FD0B346CCA3B773D5BD1651CF823FF";
        public const string Project2 = "426B29433F05D24BC25759EF3D2AC127";
        const string Key = @"Software\rentanor\pro-Report 2.0";
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public readonly string Root = Path.Combine(Path.GetTempPath(), "sydania-run-" + Guid.NewGuid().ToString("N"));
        /// <summary>The data folder (DataPath): &lt;card&gt;\rentanor\sydaNia2.</summary>
        public readonly string DataPath;
        public frmMain Main { get; private set; }
        private readonly Thread m_ui;

        /// <param name="aPrepare">Runs on the laid-out data folder and registry before the start.</param>
        public ProgramSession(bool aWithData = true, int aOptions = 0xF8, bool aWaitForStart = true, Action<string> aPrepare = null)
        {
            string card = Path.Combine(Root, "Storage Card");
            DataPath = Path.Combine(card, "rentanor", "sydaNia2");
            Directory.CreateDirectory(DataPath);
            if (aWithData)
                CopyDir(Path.Combine(RepoDir, "stubs", "pc", "data", "rentanor", "sydaNia2"), DataPath);
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
            Registry.LocalMachine.DeleteSubKeyTree(Key, false);
            using (RegistryKey lm = Registry.LocalMachine.CreateSubKey(Key))
                lm.SetValue("DataPath", DataPath);
            using (RegistryKey cu = Registry.CurrentUser.CreateSubKey(Key))
                cu.SetValue("Options", aOptions, RegistryValueKind.DWord);
            ResetProgramState();
            aPrepare?.Invoke(DataPath);

            m_ui = new Thread(delegate () { typeof(App).GetMethod("Main", Any).Invoke(null, null); });
            m_ui.SetApartmentState(ApartmentState.STA);
            m_ui.Start();
            if (!aWaitForStart) return;
            Main = WaitFor(delegate { return FindMain(); }, "frmMain");
            WaitFor(delegate { return Run(m => (bool)Get(m, "bInitialized")); }, "start-up");
            SplashClosed();
        }

        /// <summary>
        /// The splash closes on a thread of its own (App.CloseSplash); a splash thread left running
        /// shares the X connection and takes the other threads' events.
        /// </summary>
        private static void SplashClosed()
        {
            Func<frmSplash> open = () =>
            {
                try { return Application.OpenForms.OfType<frmSplash>().FirstOrDefault(); }
                catch (InvalidOperationException) { return null; } // the list changed meanwhile
            };
            DateTime end = DateTime.Now.AddSeconds(30);
            for (frmSplash splash; (splash = open()) != null; Thread.Sleep(100))
                if (DateTime.Now > end) // one whose close was lost ends as with its process
                    splash.Invoke(new EventHandler(splash.KillMe));
        }

        public static string RepoDir
        {
            get
            {
                string dir = Path.GetDirectoryName(typeof(ProgramSession).Assembly.Location);
                while (!Directory.Exists(Path.Combine(dir, "stubs", "pc"))) dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        public T Run<T>(Func<frmMain, T> aCode)
        {
            return (T)Main.Invoke(aCode, Main);
        }

        public void Run(Action<frmMain> aCode)
        {
            Main.Invoke(aCode, Main);
        }

        /// <summary>
        /// Waits (pumping nothing on the test thread) until the condition holds on the program.
        /// </summary>
        public static T WaitFor<T>(Func<T> aCondition, string aWhat, int aSeconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(aSeconds);
            while (DateTime.Now < end)
            {
                T value = aCondition();
                if (!Equals(value, default(T))) return value;
                Thread.Sleep(100);
            }
            throw new TimeoutException("waiting for " + aWhat);
        }

        public static object Get(object aObject, string aMember)
        {
            Type t = aObject as Type ?? aObject.GetType();
            for (; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(aMember, Any);
                if (f != null) return f.GetValue(aObject is Type ? null : aObject);
                PropertyInfo p = t.GetProperty(aMember, Any);
                if (p != null) return p.GetValue(aObject is Type ? null : aObject, null);
            }
            throw new MissingMemberException(aMember);
        }

        public static object Call(object aObject, string aMethod, params object[] aArgs)
        {
            Type t = aObject as Type ?? aObject.GetType();
            for (; t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(Any))
                    if (m.Name == aMethod && m.GetParameters().Length == aArgs.Length)
                        return m.Invoke(aObject is Type ? null : aObject, aArgs);
            throw new MissingMethodException(aMethod);
        }

        private static frmMain FindMain()
        {
            foreach (Form f in Application.OpenForms)
                if (f is frmMain && f.IsHandleCreated && !f.IsDisposed) return (frmMain)f;
            return null;
        }

        /// <summary>
        /// The program keeps its state in statics for the life of the process; a new session starts
        /// from the state a new process has.
        /// </summary>
        private static void ResetProgramState()
        {
            foreach (FieldInfo f in typeof(App).GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static))
                if (!f.IsInitOnly && !f.IsLiteral)
                    f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            typeof(App).GetField("m_PRP_EditionIndex", Any).SetValue(null, -1);
            typeof(App).GetField("m_scalefactor", Any).SetValue(null, 1);
            typeof(App).GetField("m_handle", Any).SetValue(null, -1);
            object fresh = Activator.CreateInstance(typeof(App), true);
            foreach (FieldInfo f in typeof(App).GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance))
                f.SetValue(App.Instance, f.GetValue(fresh));
            ((System.Collections.IDictionary)typeof(FormFactory).GetField("forms", Any).GetValue(null)).Clear();
        }

        private static void CopyDir(string aFrom, string aTo)
        {
            Directory.CreateDirectory(aTo);
            foreach (string f in Directory.GetFiles(aFrom))
                if (Path.GetFileName(f) != ".keep") File.Copy(f, Path.Combine(aTo, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(aFrom))
                CopyDir(d, Path.Combine(aTo, Path.GetFileName(d)));
        }

        public void Dispose()
        {
            // A window change schedules the tracked-media check 500 ms ahead (frmMain.MediaAndMenus); it must
            // run while the form still exists, and no new one may start (the program stops its
            // window watcher on closing too).
            try
            {
                Run(m => { ((OpenNETCF.Windows.Forms.WindowWatcher)Get(m, "m_WindowWatcher")).Enabled = false; Call(m, "DestroyAutoHideInfoLabelTimer"); });
                WaitFor(() => !Run(m => (bool)Get(m, "_mediaCheckInProgress")), "the media check");
            }
            catch (Exception) { } // no program (start refused) or a check left waiting on a popup
            try { if (Main != null && !Main.IsDisposed) Main.BeginInvoke(new MethodInvoker(Main.Close)); } catch (InvalidOperationException) { }
            m_ui.Join(TimeSpan.FromSeconds(30));
            SplashClosed();
            // The file watchers end with the process on the device; here the next session goes on.
            if (Main != null)
                foreach (FieldInfo f in typeof(frmMain).GetFields(Any))
                    if (f.FieldType == typeof(OpenNETCF.IO.FileSystemWatcher))
                        ((IDisposable)f.GetValue(Main))?.Dispose();
            // The imaging factory (COM) goes with the program as with its process; left to the
            // finalizer, it would post its release to the ended UI thread.
            FieldInfo factory = typeof(IImaging.ImageUtils).GetField("factory", Any);
            if (factory.GetValue(null) != null)
            {
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(factory.GetValue(null));
                factory.SetValue(null, null);
            }
            try { Directory.Delete(Root, true); } catch { }
        }
    }
}
