/*
 * Runs only on Windows CE and either writes a device identifier into the machine-wide pro-Report
 * 2.0 key or audits and resets the per-user key of the same name. With exactly the argument
 * PPC_GUID it stores the identifier; with no arguments it logs the machine values, then the sorted
 * user values with the Options bits decoded, and asks before deleting the user key. The reset path
 * also reads the machine key's Handle value and gives up if that value is nonzero.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using sydaNia.MobileLib;
using Microsoft.Win32;
using System.Reflection;
using System.IO;

namespace ResetSettings
{
    class Program
    {
        static void Main(string[] args)
        {
            // On any other platform Main returns without doing anything.
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                if (args.Length > 0)
                    ParseCommandLine(args);
                else
                    ResetSettings();
            }
        }

        static void ParseCommandLine(string[] args)
        {
            // Any other argument list, such as two arguments or different text, is ignored without
            // a message.
            if (args.Length == 1 && args[0] == "PPC_GUID" )
            {
                SetPPC_GUID();
            }
        }

        public static string AppVersionLong
        {
            get
            {
                Version v = Assembly.GetExecutingAssembly().GetName().Version;
                return string.Format("{0}.{1}.{2}.{3}", v.Major, v.Minor, v.Build, v.Revision);
            }
        }

        static void ResetSettings()
        {
            string logname = "sydaNia2";
            // Declared outside the try so the finally block can close whichever key it holds last;
            // the same variable is reused for the HKLM key and then the HKCU key.
            RegistryKey pro_report_reg = null;
            Assembly a = Assembly.GetExecutingAssembly();
            DebugLog.Instance.BeginLog(
                Path.Combine(Path.GetDirectoryName(a.Location), logname + "REG.txt"), 3,
                "rentanor", a.GetName().Name, AppVersionLong, false, false);
            try
            {
                DebugLog.Instance.REPORT("╔══════════╗\r\n║ PPC-Info ║\r\n╚══════════╝");
                pro_report_reg = Registry.LocalMachine.OpenSubKey(@"Software\rentanor\pro-Report 2.0");
                // A missing key and a missing value both log "?", so the report is written even on
                // a device that has never been set up.
                DebugLog.Instance.REPORT(string.Format("{0}:\t{1}", "PPC_Version", pro_report_reg == null ? "?" : pro_report_reg.GetValue("PPC_Version", "?")));
                DebugLog.Instance.REPORT(string.Format("{0}:\t{1}","PPC_GUID", pro_report_reg == null ? "?" : pro_report_reg.GetValue("PPC_GUID", "?")));
                // Closed here because the variable is about to be overwritten with the user key,
                // which is the only key the finally block can still reach.
                if (pro_report_reg != null)
                    pro_report_reg.Close();

                DebugLog.Instance.REPORT("╔══════════╗\r\n║ Settings ║\r\n╚══════════╝");
                pro_report_reg = Registry.CurrentUser.OpenSubKey(@"Software\rentanor\pro-Report 2.0");
                if (pro_report_reg == null)
                    DebugLog.Instance.REPORT("Keine Einstellungswerte gefunden oder bereits zurückgesetzt.");
                else
                {
                    string[] valueNames = pro_report_reg.GetValueNames();
                    // A nonzero "Handle" value (HKLM, where the program keeps it) is taken to mean the app is running; the method
                    // then returns before logging the values or offering deletion, and the finally
                    // block still ends the log and closes the key.
                    if (ProgramHandle() != "0")
                    {
                        MessageBox.Show(string.Format("Beenden Sie bitte erst {0}!", logname));
                        return;
                    }
                    // Sorting makes the log order alphabetical instead of following the registry's
                    // enumeration order.
                    Array.Sort(valueNames);
                    for (int i = 0; i < valueNames.Length; i++)
                    {
                        DebugLog.Instance.REPORT(string.Format("Key: {0}\tValue: {1}", valueNames[i], pro_report_reg.GetValue(valueNames[i])));
                        if (valueNames[i] == "Options")
                        {
                            OptionBitField options = new OptionBitField();
                            // Convert.ToUInt16 throws if the stored number is negative or above
                            // 65535; the catch block then ends the dump.
                            options.Mask = Convert.ToUInt16(pro_report_reg.GetValue(valueNames[i], 0));
                            Enum[] es = Utility.EnumToArray(typeof(OptionBitField.BitOption));
                            // The loop starts at index 1, so the first member of the enum array is
                            // never reported.
                            for (int j = 1; j <= es.Length - 1; j++)
                                DebugLog.Instance.REPORT(string.Format("\t{0}:\t{1}", (OptionBitField.BitOption)es[j], options.AnyOn((OptionBitField.BitOption)es[j]) ? "yes" : "no"));
                        }
                    }
                    pro_report_reg.Close();

                    // Button2 (No) is the default, so pressing Enter keeps the settings.
                    DialogResult r = MessageBox.Show(
                        string.Format("Möchten Sie wirklich alle Einstellungen für {0} zurücksetzen?", logname),
                        logname,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2
                    );
                    // With false, a key that is already gone causes no exception, but a key that
                    // still has child subkeys makes DeleteSubKey throw into the catch block.
                    if (DialogResult.Yes == r)
                        Registry.CurrentUser.DeleteSubKey(@"Software\rentanor\pro-Report 2.0", false);

                }
            }
            catch (Exception ex)
            {
                // A failure is shown through a failed assertion with the exception text, and the
                // finally block still ends the log.
                Trace.Assert(false, ex.ToString(), ex.StackTrace);
            }
            finally
            {
                DebugLog.Instance.EndLog();
                if (pro_report_reg != null)
                    pro_report_reg.Close();
             }
        }

        /// <summary>
        /// A missing key or a missing Handle value both return "0", so either one counts as not
        /// running.
        /// </summary>
        static string ProgramHandle()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\rentanor\pro-Report 2.0"))
                return key == null ? "0" : key.GetValue("Handle", "0").ToString();
        }

        static void SetPPC_GUID()
        {
            RegistryKey pro_report_reg = null;
            try
            {
                // CreateSubKey opens the key or creates it, so SetValue overwrites any earlier
                // PPC_GUID.
                pro_report_reg = Registry.LocalMachine.CreateSubKey(@"Software\rentanor\pro-Report 2.0");
                if (pro_report_reg != null)
                {
                    string guid = Utility.GetIMEI();
                    // A null or empty IMEI is replaced by a newly generated identifier.
                    if (string.IsNullOrEmpty(guid))
                        guid = Utility.GetNewCompactGUID();
                    pro_report_reg.SetValue("PPC_GUID", guid);
                }
            }
            catch (Exception ex)
            {
                Trace.Assert(false, ex.ToString(), ex.StackTrace);
            }
            finally
            {
                if (pro_report_reg != null)
                    pro_report_reg.Close();
            }
        }
    }
}
