/*
 * Provides a process-wide text log reached through the single Instance. BeginLog opens the file,
 * replacing any earlier one, writes a header and only then sets debugReady; until that succeeds,
 * every write method does nothing. DEBUG1, DEBUG2 and DEBUG3 write only when the level is at least
 * 1, 2 or 3. REPORT writes at any level and sets ExceptionsOccured, and EndLog appends a footer
 * and closes the file. Every logging method catches its own exceptions, so logging never
 * interrupts the caller, and each entry is flushed at once so the file stays current.
 */
using System;
using System.IO;

namespace sydaNia.MobileLib
{
    // ---------------------------------------------------------
    public sealed class DebugLog
    {
        /// <summary>
        /// Created eagerly through the private constructor, so all code shares this one logger;
        /// nothing is written until BeginLog succeeds.
        /// </summary>
        public static readonly DebugLog Instance = new DebugLog();

        // ---------------------------------------------------------
        public bool ExceptionsOccured = false; 

        private int debugLevel = 0;
        private bool debugReady = false;
        
        private string ProdCompany;
        private string ProdName;
        private string ProdVersion;

        /// <summary>
        /// Replaced by the name passed to BeginLog; the writer itself is opened with that argument
        /// directly.
        /// </summary>
        public string InstanceFileName = "prg.log";
        private StreamWriter streamWriter = null;

        private bool WriteLogTimes;
        private bool WriteLogStartEnd;

        // ---------------------------------------------------------
        private DebugLog()
        {
        }

        public int DebugLevel
        {
            get { return debugLevel; }
            // Changing the level after BeginLog changes which DEBUG calls write, while the header
            // keeps the level recorded at start.
            set { debugLevel = value; }
        }

        public void BeginLog(string aInstanceFileName, 
                             int aLevel, 
                             string aProdCompany, 
                             string aProdName, 
                             string aProdVers,
                             bool aWriteLogTimes, 
                             bool aWriteLogStartEnd)
        {
            // logging switched off?
            if (aLevel <= 0)
                return;

            // A failure here, such as a path that cannot be opened, leaves debugReady false, so
            // the program continues without logging.
            try
            {
                InstanceFileName = aInstanceFileName;
                debugLevel = aLevel;

                ProdCompany = aProdCompany;
                ProdName = aProdName; 

                ProdVersion = string.Format("Version: {0}", aProdVers);

                WriteLogTimes = aWriteLogTimes;
                WriteLogStartEnd = aWriteLogStartEnd;

                // Append is false, so each run replaces the previous log; the text is written as
                // UTF-16 through Encoding.Unicode.
                streamWriter = new StreamWriter(aInstanceFileName, false, System.Text.Encoding.Unicode);
                WriteHeader();
                // Set last, so the write methods become active only once the file is open and the
                // header written.
                debugReady = true;
            }
            catch (Exception)
            {
            }
        }

        public void EndLog()
        {
            try
            { 
                if (debugReady && streamWriter != null)
                {
                    if (WriteLogStartEnd)
                        streamWriter.WriteLine("END LOG -------------------------------- >\r\n");
                    // The end stamp is written whatever WriteLogStartEnd says; only the END marker
                    // depends on it.
                    streamWriter.WriteLine("Anw. beendet: " + DateTime.Now);
                    streamWriter.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        public void DEBUG1(string strLogText)
        {
            try
            {
                if (debugReady && streamWriter != null)
                {
                    // A level of 2 writes DEBUG1 and DEBUG2 entries but not DEBUG3, which needs 3
                    // or more.
                    if (debugLevel >= 1)
                    {
                        if (WriteLogTimes)
                            streamWriter.WriteLine("{0:dd}.{0:MM}. {0:T}  {1}", DateTime.Now, strLogText);
                        else
                            streamWriter.WriteLine("{0}", strLogText);
                        streamWriter.Flush();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void DEBUG2(string strLogText)
        {
            try
            {
                if (debugReady && streamWriter != null)
                {
                    if (debugLevel > 1)
                    {
                        if (WriteLogTimes)
                            streamWriter.WriteLine("{0:dd}.{0:MM}. {0:T}  {1}", DateTime.Now, strLogText);
                        else
                            streamWriter.WriteLine("{0}", strLogText);
                        streamWriter.Flush();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void DEBUG3(string strLogText)
        {
            try
            {
                if (debugReady && streamWriter != null)
                {
                    if (debugLevel > 2)
                    {
                        if (WriteLogTimes)
                            streamWriter.WriteLine("{0:dd}.{0:MM}. {0:T}  {1}", DateTime.Now, strLogText);
                        else
                            streamWriter.WriteLine("{0}", strLogText);
                        streamWriter.Flush();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        // ---------------------------------------------------------
        // immer ausgeben
        public void REPORT(string strLogText)
        {
            try
            {
                // No level check here: reports are written whenever the log is open.
                if (debugReady && streamWriter != null)
                {
                    if (WriteLogTimes)
                        streamWriter.WriteLine("{0:dd}.{0:MM}. {0:T}  {1}", DateTime.Now, strLogText);
                    else
                        streamWriter.WriteLine("{0}", strLogText);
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

        public void REPORT(Exception exp)
        {
            // The exception is appended through its ToString, so type, message and stack trace all
            // end up in the one REPORT entry.
            REPORT("*** EXCEPTION: " + exp);
        }

        private void WriteHeader()
        {
            try
            {
                if (streamWriter != null)
                {
                    streamWriter.WriteLine("{0} ({1})", ProdName, ProdCompany);
                    streamWriter.WriteLine(ProdVersion);
                    streamWriter.WriteLine("========================");
                    streamWriter.WriteLine("DebugLogLevel: {0}", debugLevel);
                    streamWriter.WriteLine("Anw. gestartet: {0}", DateTime.Now);
                    streamWriter.WriteLine("========================");

                    // A separate try, so a failure while reading the environment information still
                    // lets the header lines already written be flushed.
                    try
                    {
                        // Writes platform, OS version and runtime version on one line.
                        streamWriter.WriteLine("{0} ({1}, {2})"
                                               , System.Environment.OSVersion.Platform
                                               , System.Environment.OSVersion.Version
                                               , System.Environment.Version);
                        if (WriteLogStartEnd)
                            streamWriter.WriteLine("\r\n< BEGIN LOG -----------------------------");
                    }
                    catch(Exception)
                    {
                    }
                    streamWriter.Flush();
                }
            }
            catch (Exception)
            {
            }
        }
    } // class DebugLog
} // namespace
