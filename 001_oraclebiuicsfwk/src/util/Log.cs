/*
 * Defines the log severity levels and a logger interface with a plain and an exception-taking
 * method per level, plus registration of log event delegates.
 */
using System;

namespace oracle.bi.ui.cs.fwk.util
{
    public enum LogLevel
    {
        Debug = 0,
        Info,
        Warning,
        Error,
        Fatal,
        /// <summary>
        /// The LOGLEVEL_ names are aliases that share values with the levels above, so LOGLEVEL_OFF
        /// equals Debug and both are 0.
        /// </summary>
        LOGLEVEL_OFF = Debug, LOGLEVEL_INFO = Info, LOGLEVEL_WARNING = Warning, LOGLEVEL_ERROR = Error, LOGLEVEL_SEVERE = Fatal,
    }

    public interface ILog
    {
        void Debug(Object message);
        void Debug(Object message, Exception exception);
        void Error(Object message);
        void Error(Object message, Exception exception);
        void Fatal(Object message);
        void Fatal(Object message, Exception exception);
        void Info(Object message);
        void Info(Object message, Exception exception);
        void Warn(Object message);
        void Warn(Object message, Exception exception);
        int AddLogEventDelegate(Logger.LogEventDelegate LogEvent);
    }
}
