/*
 * Writes timestamped, level-labelled lines to one log file beside the executing assembly through a
 * lazily created static instance. Each static Write creates that instance on first use. WriteLine
 * then opens the file for append, writes one line and closes it again, so no handle is kept
 * between calls. The Log property reads the whole file back, and ClearLog truncates it to zero
 * length.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;

namespace FtpLib
{

    /// <summary>
    /// Simple logging class
    /// </summary>
    public class Logger
    {

        
        /// <summary>
        /// WriteLine labels only Error, Warning and Info; Debug and Off lines carry just the
        /// timestamp and message, and no level is filtered out.
        /// </summary>
        public enum LogLevel
        {
            Error = 1,
            Warning = 2,
            Info = 3,
            Debug = 4,
            Off = 5
        }

        public static string Log
        {
            get
            {
                // Reads through the static instance's file, so a Write or ClearLog call must have
                // created that instance first.
                StreamReader sr = File.OpenText(logger.strLogFile);
                string s = sr.ReadToEnd();
                sr.Close();
                return s;
            }
        }


        private bool isReady = false;
        /// <summary>
        /// Shared instance behind every static member; Write and ClearLog create it on demand.
        /// </summary>
        private static Logger logger;
        private string strLogFile;
        private StreamWriter swLog;


        /// <summary>
        /// Opening for append and writing an empty line creates the file if it is absent, or leaves
        /// a blank separator line in an existing one.
        /// </summary>
        public Logger(string LogFileName)
        {

            strLogFile = LogFileName;
            openFile();
            _writelog("");
            closeFile();
        }

        /// <summary>
        /// Writes only when the last openFile succeeded; otherwise the message is dropped and a
        /// notice goes to the console.
        /// </summary>
        private void _writelog(string msg)
        {
            if (isReady)
            {
                //Write a line of text
                swLog.WriteLine(msg);
            }
            else
                Console.WriteLine("Error Cannot write to log file.");
        }

        public static void ClearLog()
        {

            if (logger == null)
            {
                string s = GetNewLogFilename();
                logger = new Logger(s);
            }

            // FileMode.Truncate needs an existing file, which the constructor has already created
            // by appending; the stream is closed at once, so the file stays empty.
            Stream s2 = (Stream)new FileStream(logger.strLogFile, FileMode.Truncate);
            s2.Close();
        }

        private void closeFile()
        {
            if (isReady)
            {
                try
                {
                    // Failures on close are swallowed, so nothing throws from here.
                    swLog.Close();
                }
                catch
                {
                }
            }
        }

        public static string GetNewLogFilename()
        {
            // The folder of the library (the program's folder). CodeBase is a plain path only on
            // the Compact Framework, elsewhere a file URI, so the location is taken.
            string s = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            return s + "\\dalvonor.log";
        }


        private void openFile()
        {
            try
            {
                // A failure to open leaves isReady false, which makes _writelog skip the write.
                swLog = File.AppendText(strLogFile);
                isReady = true;
            }
            catch
            {
                isReady = false;
            }
        }

        public static void Write(LogLevel logType, string message)
        {

            if (logger == null)
            {
                string s = GetNewLogFilename();
                logger = new Logger(s);
            }
            logger.WriteLine(logType, message);
        }

        public static void Write(LogLevel logType, string message, string className)
        {

            if (logger == null)
            {
                string s = GetNewLogFilename();
                logger = new Logger(s);
            }
            logger.WriteLine(logType, className + ", " + message);
        }

        public static void Write(LogLevel logType, string message, Exception exception, string className)
        {

            if (logger == null)
            {
                string aLogFilename = GetNewLogFilename();
                logger = new Logger(aLogFilename);
            }
            logger.WriteLine(logType, className + ", " + message + "\r\n" + exception.StackTrace);
        }


        public void WriteLine(LogLevel logtype, string message)
        {

            // The timestamp is day/month/year with 24-hour time and two trailing spaces, so a line
            // reads like 'dd/MM/yyyy HH:mm:ss  WARN,  text'.
            string s = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss  ");
            switch (logtype)
            {
                case LogLevel.Error:
                    {
                        s = s + "ERROR,  ";
                        break;
                    }
                case LogLevel.Warning:
                    {
                        s = s + "WARN,  ";
                        break;
                    }
                case LogLevel.Info:
                    {
                        s = s + "INFO, ";
                        break;
                    }
            }
            s = s + message;
            // Open, write and close for each line, so the message is on disk once WriteLine
            // returns and no handle is kept between calls.
            openFile();
            _writelog(s);
            closeFile();
        }

    }
}
