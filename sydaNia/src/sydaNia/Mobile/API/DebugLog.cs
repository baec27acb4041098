/*
 * Writes a plain-text log file through the single shared DebugLog.Instance, whose writer and
 * settings live in static fields. BeginLog must run first: it stores the product details and
 * switches, creates the file and writes a header. Until it succeeds, every write method finds no
 * writer and does nothing. DEBUG1 to DEBUG3 write only when the configured level reaches their
 * threshold, REPORT writes at any level and raises ExceptionsOccured, and EndLog writes a closing
 * line and closes the file. Each public method swallows its own exceptions, so logging failures do
 * not reach the caller.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace sydaNia.Mobile.API
{
    public sealed class DebugLog
    {
        #region Felder
        /// <summary>
        /// Threshold read by DEBUG1 to DEBUG3: 0 silences all three, 1 enables DEBUG1, 2 adds
        /// DEBUG2, and 3 or more enables all of them. It is also printed in the header.
        /// </summary>
        private static int debugLevel = 0;
        /// <summary>
        /// Null until BeginLog opens the file; every write method checks it and skips silently
        /// while it is null.
        /// </summary>
        private static StreamWriter streamWriter = null;
        private static string ProdCompany;
        private static string ProdName;
        private static string ProdVersion;
        /// <summary>
        /// When true, each logged line starts with the current time in the culture's long time
        /// format, followed by two spaces.
        /// </summary>
        private static bool WriteLogTimes = false;
        /// <summary>
        /// When true, the header ends with a begin marker and EndLog writes an end marker before
        /// its closing line.
        /// </summary>
        private static bool WriteLogStartEnd = false;

        /// <summary>
        /// Set by every REPORT call, even when nothing could be written, and never cleared by this
        /// class. Callers can read it to learn whether anything was reported.
        /// </summary>
        public bool ExceptionsOccured = false;
        /// <summary>
        /// The constructor is private, so this is the only instance; because the fields are static,
        /// all of its state is shared anyway.
        /// </summary>
        public static readonly DebugLog Instance = new DebugLog();
        #endregion Felder


        #region Eigenschaften
        /// <summary>
        /// Only a record of the name passed to BeginLog; the file is opened from the argument, so
        /// changing this field later does not move the log.
        /// </summary>
        public String InstanceFileName = "prg.log";

        public Int32 DebugLevel
        {
            get { return debugLevel; }
            set 
            {
                debugLevel = value; 
            } 
        }
        #endregion Eigenschaften


        #region Methoden
        private DebugLog()
        {
        }

        /// <summary>
        /// Settings are stored before the file is opened, so they are kept even if opening fails;
        /// the writer then stays as it was. The file is created or overwritten (append is false)
        /// and written as UTF-16 little-endian. Example: a level of 2 enables DEBUG1 and DEBUG2 but
        /// not DEBUG3.
        /// </summary>
        public void BeginLog(String aInstanceFileName, Int32 aLevel, String aProdCompany, String aProdName, String aProdVers, bool aWriteLogTimes, bool aWriteLogStartEnd)
        {
            try
            {
                InstanceFileName = aInstanceFileName;
                debugLevel = aLevel;
                ProdCompany = aProdCompany;
                ProdName = aProdName;
                // Stored with its prefix already added, so WriteHeader can print it as its own
                // line.
                ProdVersion = String.Format("Version: {0}", aProdVers);
                WriteLogTimes = aWriteLogTimes;
                WriteLogStartEnd = aWriteLogStartEnd;

                streamWriter = new StreamWriter(aInstanceFileName, false, Encoding.Unicode);
                WriteHeader();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the optional end marker and the finish time in the current culture's DateTime
        /// format, then closes the file. It does nothing when no writer was opened.
        /// </summary>
        public void EndLog()
        {
            try
            {
                if (streamWriter != null)
                {
                    if (WriteLogStartEnd)
                    {
                        streamWriter.WriteLine("END LOG -------------------------------- >\r\n");
                    }
                    streamWriter.WriteLine("Anw. beendet: " + DateTime.Now);
                    streamWriter.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Logs only at level 1 or higher. Each line is flushed at once, so the file stays complete
        /// if the process ends without EndLog.
        /// </summary>
        public void DEBUG1(String strLogText)
        {
            try
            {
                if (streamWriter != null)
                {
                    if (debugLevel >= 1)
                    {
                        if (WriteLogTimes)
                        {
                            streamWriter.WriteLine("{0}  {1}", DateTime.Now.ToLongTimeString(), strLogText);
                        }
                        else
                        {
                            streamWriter.WriteLine("{0}", strLogText);
                        }
                        streamWriter.Flush();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same as DEBUG1, but needs a level of 2 or higher.
        /// </summary>
        public void DEBUG2(String strLogText)
        {
            try
            {
                if (streamWriter != null)
                {
                    if (debugLevel > 1)
                    {
                        if (WriteLogTimes)
                        {
                            streamWriter.WriteLine("{0}  {1}", DateTime.Now.ToLongTimeString(), strLogText);
                        }
                        else
                        {
                            streamWriter.WriteLine("{0}", strLogText);
                        }
                        streamWriter.Flush();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same as DEBUG1, but needs a level of 3 or higher.
        /// </summary>
        public void DEBUG3(String strLogText)
        {
            try
            {
                if (streamWriter != null)
                {
                    if (debugLevel > 2)
                    {
                        if (WriteLogTimes)
                        {
                            streamWriter.WriteLine("{0}  {1}", DateTime.Now.ToLongTimeString(), strLogText);
                        }
                        else
                        {
                            streamWriter.WriteLine("{0}", strLogText);
                        }
                        streamWriter.Flush();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes at any debug level, so reported lines appear even at level 0 once the log is
        /// open. The finally block sets ExceptionsOccured even when the writer is null or the write
        /// fails.
        /// </summary>
        public void REPORT(String strLogText)
        {
            try
            {
                if (streamWriter != null)
                {
                    if (WriteLogTimes)
                    {
                        streamWriter.WriteLine("{0}  {1}", DateTime.Now.ToLongTimeString(), strLogText);
                    }
                    else
                    {
                        streamWriter.WriteLine("{0}", strLogText);
                    }

                    streamWriter.Flush();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                ExceptionsOccured = true;
            }
        }

        /// <summary>
        /// Uses exp.ToString(), which includes type, message and stack trace, behind a fixed marker
        /// so exceptions stand out in the file. A null exp throws here, outside any catch.
        /// </summary>
        public void REPORT(Exception exp)
        {
            REPORT("*** EXCEPTION: " + exp.ToString());
        }

        /// <summary>
        /// Header order: product name with company, version line, separator, level, start time,
        /// separator, then the runtime line.
        /// </summary>
        private void WriteHeader()
        {
            try
            {
                if (streamWriter != null)
                {
                    streamWriter.WriteLine(String.Format("{0} ({1})", ProdName, ProdCompany));
                    streamWriter.WriteLine(ProdVersion);
                    streamWriter.WriteLine("========================");
                    streamWriter.WriteLine("DebugLogLevel: " + debugLevel);
                    streamWriter.WriteLine("Anw. gestartet: " + DateTime.Now);
                    streamWriter.WriteLine("========================");


                    // A separate try keeps the lines already written if reading the environment
                    // fails; in that case the begin marker is skipped.
                    try
                    {
                        // One line with the OS platform, the OS version and the common language
                        // runtime version.
                        streamWriter.WriteLine(String.Format("{0} ({1}, {2})", 
                            Environment.OSVersion.Platform, 
                            Environment.OSVersion.Version, 
                            Environment.Version));

                        if (WriteLogStartEnd)
                        {
                            streamWriter.WriteLine("\r\n< BEGIN LOG -----------------------------");
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion Methoden
    }
}
