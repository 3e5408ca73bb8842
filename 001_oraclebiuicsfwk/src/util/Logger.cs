/*
 * Text logger whose settings are static and shared by every instance; an instance holds only the
 * tag put in front of each message. All output goes through the static sLogEvent event. The first
 * message logged while nothing is attached installs the file writer (if enabled) and the console
 * writer, and both stay attached. The file writer creates the log file once, then reopens it in
 * append mode for each line under a lock. The level and on/off checks run before dispatch.
 */
using System;
using System.IO;

namespace oracle.bi.ui.cs.fwk.util
{
    public class Logger : ILog
    {
        public delegate void LogEventDelegate(LogLevel level, String msg);

        // Global logging Event delegate, used to attach concrete
        // log writers which are mentioned below.        
        static public event LogEventDelegate sLogEvent;

        string mTag;        
        /// <summary>
        /// Set by CreateLogFileStream and replaced on every write. It is non-null once the file has
        /// been created, which WriteLogToStream requires.
        /// </summary>
        static StreamWriter mStreamWriter = null;
        static object writeLock = new object();

        private static bool loggingOn;
        private static LogLevel logLevel;

        // File Log Writer information: log file name
        private static String logFileName;
        // File Log Writer information: log file created
        private static bool logFileCreated;
        // File Log Writer information: global flag toggles creation of 
        // log file
        private static bool writeToLogFileQ;

        public Logger(string tag)
        {
            mTag = tag;
            // Every construction resets the shared state. The level goes back to Info, logging
            // turns on, file output is enabled and the file name is reset, overriding any earlier
            // SetLogLevel, StopLog or WriteToFile call.
            loggingOn = true;
            logLevel = LogLevel.Info;
            writeToLogFileQ = true;
            logFileName = ".\\logger.log";
        }

        static public void WriteToFile(bool flag)
        {
            writeToLogFileQ = flag;
        }

        static public LogLevel GetLogLevel()
        {
            return logLevel;
        }

        static public void SetLogLevel(LogLevel level)
        {
            // Values outside the Debug to Fatal range are ignored and the current level is kept.
            if ((level >= LogLevel.Debug) && (level <= LogLevel.Fatal))
                logLevel = level;
        }

        static public void StopLog()
        {
            loggingOn = false;
        }

        static public void StartLog()
        {
            loggingOn = true;
        }

        public void Log(LogLevel level, string msg, Exception e)
        {
            // Message, exception message and stack trace go on separate lines; e must not be null.
            Log(level, msg + Environment.NewLine + e.Message + Environment.NewLine + e.StackTrace);
        }

        public void Log(LogLevel level, string msg, params object[] args)
        {
            // split the string
            String[] strArr = msg.Split(' ');
            String strResult = string.Empty;

            // A token "$n" is replaced by args[n - 1], so n is 1-based and the token must be
            // exactly '$' plus an integer. Example: "Read $1 rows" with args {5} gives "Read 5
            // rows " plus a newline.
            foreach (String tmpStr in strArr)
            {
                // test to see if string is a place holder 
                if (tmpStr.StartsWith("$"))
                {
                    String strVal = tmpStr.Substring(1);
                    // get num
                    int index = Convert.ToInt32(strVal);

                    // get the object at that position
                    String strTemp = args[index - 1].ToString();
                    // retrieve the next string
                    strResult = strResult + strTemp + " ";
                }
                else
                {
                    strResult = strResult + tmpStr + " ";
                }
            }
            strResult += Environment.NewLine;
            Log(level, strResult);
        }

        public static String GetLogMsg(string msg, params object[] args)
        {
            // split the string
            String[] strArr = msg.Split(' ');
            String strResult = string.Empty;

            // Same placeholder rule as Log, but the text is returned with a trailing space and no
            // newline, and is not logged.
            foreach (String tmpStr in strArr)
            {
                // test to see if string is a place holder 
                if (tmpStr.StartsWith("$"))
                {
                    String strVal = tmpStr.Substring(1);
                    // get num
                    int index = Convert.ToInt32(strVal);

                    // get the object at that position
                    String strTemp = args[index - 1].ToString();
                    // retrieve the next string
                    strResult = strResult + strTemp + " ";
                }
                else
                {
                    strResult = strResult + tmpStr + " ";
                }
            }
            return strResult;
        }

        #region Methods

        // simple shortcuts for logging at various levels.
        public void Debug(string message, Exception e)
        {
            // Every shortcut puts the logger's tag and a colon first, e.g. tag "ClassUtil" and
            // message "x" give "ClassUtil:x".
            Log(LogLevel.Debug, mTag + ":" + message, e);
        }

        public void Debug(string message)
        {
            Log(LogLevel.Debug, mTag + ":" + message);
        }

        public void Error(string message, Exception e)
        {
            Log(LogLevel.Error, mTag + ":" + message, e);
        }

        public void Error(string message)
        {
            Log(LogLevel.Error, mTag + ":" + message);
        }

        public void Fatal(string message, Exception e)
        {
            Log(LogLevel.Fatal, mTag + ":" + message, e);
        }

        public void Fatal(string message)
        {
            Log(LogLevel.Fatal, mTag + ":" + message);
        }

        public void Fatal(Exception e)
        {
            // Logs the tag and colon, then the exception's message and stack trace.
            Log(LogLevel.Fatal, mTag + ":", e);
        }

        public void Warn(string message, Exception e)
        {
            Log(LogLevel.Warning, mTag + ":" + message, e);
        }

        public void Warn(string message)
        {
            Log(LogLevel.Warning, mTag + ":" + message);
        }

        public void Info(string message, Exception e)
        {
            Log(LogLevel.Info, mTag + ":" + message, e);
        }

        public void Info(string message)
        {
            Log(LogLevel.Info, mTag + ":" + message);
        }
        #endregion

        #region Core Logging method
        public void Log(LogLevel level, string msg)
        {
            // check if we should log
            if ((level < logLevel) || (!loggingOn))
                return;

            // check delegate and execute a file and console log writer
            // as the default. This mechanism also allows developers to attach
            // other 3rd party mechanisms. An example of this is to attach a
            // 3rd party log writer at the application level
            if (sLogEvent != null)
            {
                // Attached writers are called in the order they were added.
                sLogEvent(level, msg);
            }
            else
            {
                // If no delegate is attached
                // run the default basic file and console log
                if (writeToLogFileQ)
                    AddLogEventDelegate(new LogEventDelegate(WriteLogToFile));
                // The console writer is always added, and it stays attached together with the
                // optional file writer, so this branch runs once. WriteToFile matters only before
                // then, since WriteLogToFile itself does not check it.
                AddLogEventDelegate(new LogEventDelegate(WriteLogToConsole));
                sLogEvent(level, msg);
            }
        }

        private static String GetLogLevelString(LogLevel level)
        {
            // Levels outside the five named ones give an empty string.
            String msg = "";
            switch (level)
            {
                case LogLevel.Debug:
                    msg = "DEBUG";
                    break;
                case LogLevel.Info:
                    msg = "INFO";
                    break;
                case LogLevel.Warning:
                    msg = "WARNING";
                    break;
                case LogLevel.Error:
                    msg = "ERROR";
                    break;
                case LogLevel.Fatal:
                    msg = "FATAL";
                    break;
            }

            return msg;
        }

        private static void WriteLogToFile(LogLevel level, String msg)
        {
            String msgType = GetLogLevelString(level);

            // Create the final msg to be written to the log
            msg = DateTime.Now + ",  " + msgType + " - " + msg;

            // Each line gets DateTime.Now in the current culture's format and the level name
            // first, e.g. "<time>,  ERROR - ClassUtil:x".
            WriteLogToFileStream(msg);
        }

        private static void WriteLogToConsole(LogLevel level, String msg)
        {
            String msgType = GetLogLevelString(level);

            // Create the final msg to be written to the log
            msg = DateTime.Now + ",  " + msgType + " - " + msg;

            Console.WriteLine(msg);
        }


        private static void WriteLogToFileStream(String msg)
        {
            // If creating the file fails, logFileCreated stays false and the message is dropped,
            // so creation is tried again on the next file write.
            if (!logFileCreated)
            {
                if (!CreateLogFileStream())
                {
                    return;
                }
            }
            WriteLogToStream(msg);
        }

        private static void WriteLogToStream(String msg)
        {
            // The file is reopened in append mode and closed for each message. The lock keeps
            // threads from opening it at the same time, and loggingOn is checked again inside it.
            if (mStreamWriter != null)
            {
                lock (writeLock)
                {
                    mStreamWriter = File.AppendText(logFileName);
                    if (loggingOn) mStreamWriter.WriteLine(msg);
                    mStreamWriter.Close();
                } 
            }
        }

        private static bool CreateLogFileStream()
        {
            try
            {
                // File.CreateText overwrites an existing file, so each process starts a fresh log
                // with a Created line.
                if (!logFileCreated)
                {
                    // creates log file if it does not exist
                    mStreamWriter = File.CreateText(logFileName);
                    mStreamWriter.WriteLine("Created: " + DateTime.Now);
                    mStreamWriter.Close();
                }
            }
            catch (Exception e)
            {
                // Any exception, such as a missing directory or denied access, only makes this
                // return false.
                e.ToString();
                return false;
            }
            logFileCreated = true;
            return true;
        }

        #endregion

        public void Debug(object message)
        {
            // The object overloads log only strings; any other message, including null, is
            // dropped.
            if (message is string)
                Debug((string)message);
        }

        public void Debug(object message, Exception exception)
        {
            if (message is string)
                Debug((string)message, exception);
        }

        public void Error(object message)
        {
            if (message is string)
                Error((string)message);
        }

        public void Error(object message, Exception exception)
        {
            if (message is string)
                Error((string)message, exception);
        }

        public void Fatal(object message)
        {
            if (message is string)
                Fatal((string)message);
        }

        public void Fatal(object message, Exception exception)
        {
            if (message is string)
                Fatal((string)message, exception);
        }

        public void Info(object message)
        {
            if (message is string)
                Info((string)message);
        }

        public void Info(object message, Exception exception)
        {
            if (message is string)
                Info((string)message, exception);
        }

        public void Warn(object message)
        {
            if (message is string)
                Warn((string)message);
        }

        public void Warn(object message, Exception exception)
        {
            if (message is string)
                Warn((string)message, exception);
        }

        /// <summary>
        /// Returns 0 when the writer is added and 1 for a null delegate.
        /// </summary>
        public int AddLogEventDelegate(LogEventDelegate logEvent)
        {
            if (logEvent != null)
            {
                sLogEvent += logEvent;
                return 0;
            }

            return 1;
        }
    }

}
