using System;
using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.fwk.exception
{
    /// <summary>
    /// Exception class for all SampleApp exception. 1) All exceptions built using this framework should 
    /// be build from this class as the top level. 2) This class provides framework for building 
    /// more specific extensions but should never be used directly. 3) Exception stack printing 
    /// takes care of nested exception properly. 4) It inherits Exception so that any exception need not be caught at 
    /// every level but caught only at the level where the exception is handled.
    /// </summary>
    [Serializable]
    public class BISvsException : Exception
    {
        /// <summary>
        /// Error code
        /// </summary>
        protected String code;
        
        /// <summary>
        /// Set to true if exception has been logged
        /// </summary>
        protected bool logged;

        /// <summary>
        /// Constructor setting the message parameter in the exception
        /// </summary>
        /// <param name="message"> the message</param>
        public BISvsException(String message) :
            base(message)
        {
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        public BISvsException()
            : base()
        {
        }

        /// <summary>
        /// Constructor setting both the message and innerException parameter in the exception
        /// </summary>
        /// <param name="message"> the message</param>
        /// <param name="innerException"> the inner exception</param>
        public BISvsException(String message, Exception innerException)
            : base(message, innerException)
        {
        }
        
        /// <summary>
        /// Constructor that takes a message (string) and a code to set on the exception
        /// </summary>
        /// <param name="message">the message</param>
        /// <param name="code">the error code</param>
        public BISvsException(string message, string code) :
            base(message)
         {
            this.code = code;
         }

        #region THROW METHODS
        /// <summary>
        /// Throws an BISvsException with the given info, after logging an error message on the log.
        /// </summary>
        /// <param name="message">Info to log and pass into the exception</param>
        /// <param name="log">Log to log message on</param>
        /// <exception cref = "BISvsException">Always thrown</exception>
        public static void ThrowException(String message, ILog log)
        {
            if (log != null)
            { 
                log.Error(message);
            }
            // The logged flag of the new exception stays false here, so LogException will still
            // write it.
            throw new BISvsException(message);
        }

        /// <summary>
        /// Throws an BISvsException with the given info, after logging an error message on the log. The code will be logged as 
        /// "&lt;code>:&lt;message>".
        /// </summary>
        /// <param name="message">Info to log and pass into the exception</param>
        /// <param name="code">Code to log and pass into the exception</param>
        /// <param name="log">Log to log message on</param>
        /// <exception cref = "BISvsException">Always thrown</exception>
        public static void ThrowException(String message, String code, ILog log)
        {
            if (log != null)
            {
                // Uses ":" with no spaces, e.g. "E42:Save failed". The other logging paths use " :
                // ".
                log.Error(code + ":" + message);
            }
            BISvsException newEx = new BISvsException(message);
            // The code is set after construction because the message-and-code constructor is not
            // used here.
            newEx.SetCode(code);
            throw newEx;
        }

        /// <summary>
        /// Throws BISvsException wrapping the cause, but with a new log message included. Use this over the base exception versions since we are not using log4j
        /// </summary>
        /// <param name="message">Message to apply to exception, will be logged if log isn't null</param>
        /// <param name="cause">Cause to apply to new BISvsException. Will have the Message of this exception along with the message parameter</param>
        /// <param name="log">Log to log message on</param>
        /// <exception cref="BISvsException">Always thrown</exception>
        public static void ThrowException(String message, Exception cause, ILog log)
        {
            // For example, "Load failed" with a cause message "Disk full" gives "Load failed", a
            // newline, then "Disk full". The code is taken from the cause only when it is a
            // BISvsException, else null.
            String causeMsg = message + Environment.NewLine + GetCauseMsg(cause);            
            String causeCode = GetCauseCode(cause);
            // Throwing the returned object here resets its stack trace, including when it is the
            // original cause being rethrown.
            throw LogNewException(cause, causeMsg, causeCode, log);
        }

        /// <summary>
        /// Throws BISvsException wrapping the cause, but with a new log message included. Use this over the base exception versions since we are not using log4j
        /// </summary>
        /// <param name="message">Message to apply to exception, will be logged if log isn't null</param>
        /// <param name="code">Code to apply directly to new BISvsException, if not null</param>
        /// <param name="cause">Cause to apply to new BISvsException. Will have the Message of this exception along with the message parameter</param>
        /// <param name="log">Log to log message on</param>
        /// <exception cref="BISvsException">Always thrown</exception>       
        public static void ThrowException(String message, String code, Exception cause, ILog log)
        {
            String causeMsg;
            // A null code leaves the message without a prefix.
            if (code == null)
            {
                causeMsg = message + Environment.NewLine + GetCauseMsg(cause);
            }
            else
            {
                // For example, code "E42" and message "Save failed" give "E42:Save failed", a
                // newline, then the cause's message.
                causeMsg = (code + ":" + message) + Environment.NewLine + GetCauseMsg(cause);
            }
            throw LogNewException(cause, causeMsg, code, log);
        }

        /// <summary>
        /// Throws BISvsException wrapping the cause. Use this over the base exceptions
        /// since we are not using log4j
        /// </summary>
        /// <param name="cause">Cause to apply to new BISvsException. Will have the Message of this exception along with the message parameter</param>
        /// <param name="log">Log to log message on</param>
        /// <exception cref="BISvsException">Always thrown</exception>
        public static void ThrowException(Exception cause, ILog log)
        {
            // The message is only the cause's message; no text of its own is added.
            String causeMsg = GetCauseMsg(cause);
            String causeCode = GetCauseCode(cause);
            throw LogNewException(cause, causeMsg, causeCode, log);
        }
        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Returns code if set
        /// </summary>
        /// <returns> the configured error code, else null</returns>
        public String GetCode()
        {
            return code;
        }

        /// <summary>
        /// Sets the error code. 
        /// </summary>
        /// <param name="code">the configured error code</param>
        public void SetCode(string code)
        {
            this.code = code;
        }

        #endregion

        #region PRIVATE METHODS

        private static String GetCauseCode(Exception ex)
        {
            if (ex is BISvsException)
            {
                // Only a BISvsException carries a code; a null result means no code prefix later.
                return ((BISvsException)ex).GetCode();
            }
            return null;
        }

        private static String GetCauseMsg(Exception ex)
        {
            return ex.Message;
        }

        private static BISvsException LogNewException(Exception cause, String causeMsg, ILog log)
        {
            return LogNewException(cause, causeMsg, null, log);
        }

        /// <summary>
        /// Returns the exception for the caller to throw. When the cause is a BISvsException and a
        /// log is given, the cause object itself is returned rather than wrapped. It then keeps its
        /// own Message, so causeMsg only reaches the log.
        /// </summary>
        private static BISvsException LogNewException(Exception cause, String causeMsg, String code , ILog log)
        {
            // Without a log nothing is written and a new wrapper is always built, leaving every
            // logged flag unchanged.
            if (log == null)
            {
                BISvsException newEx = new BISvsException(causeMsg, cause);
                newEx.SetCode(code);
                return newEx;
            }
            bool alreadyLogged = false;
            BISvsException ex = null;
            
            if (cause is BISvsException)
            {
                ex = (BISvsException)cause;
                // Read the flag before setting it. Setting it first would make every cause look
                // already logged, so nothing would ever be written.
                alreadyLogged = ex.logged;
                ex.logged = true;
            }
            if (!alreadyLogged)
            {                
                if (code == null)
                {
                    log.Error(causeMsg, cause); 
                }
                else
                {
                    log.Error(code + " : " + causeMsg, cause); 
                }
            }
            if( ex != null ) {
                // The passed code replaces the cause's code, and a null code clears it.
                ex.code = code;
                return ex;
            }
            BISvsException newEx1 = new BISvsException(causeMsg, cause);
            newEx1.SetCode(code);
            // Marked as logged because the message was just written or the cause already had been,
            // so a later LogException call on it writes nothing.
            newEx1.logged = true;
            return newEx1;
        }

        /// <summary>
        /// Logs the exception.
        /// 
        /// If the cause (i.e. source) is a BISvsException, we use its code, and 
        /// check to see if it's been logged yet. For logging, we create the exception 
        /// causeMsg properly, based on whether there's a code or not.
        /// </summary>
        /// <param name="cause"></param>
        /// <param name="causeMsg"></param>
        /// <param name="log"></param>
        public static void LogException(Exception cause, String causeMsg, ILog log)
        {
            String code = null;
            if (cause is BISvsException)
            {
                BISvsException causeEx = (BISvsException)cause;
                code = causeEx.GetCode();
                // A BISvsException already logged once is skipped. Any other exception type is
                // logged on every call.
                if (causeEx.logged)
                {
                    return;
                }
                //otherwise, we will log it...
                causeEx.logged = true;
            }
            if (code == null)
            {
                log.Error(causeMsg, cause);
            }
            else
            {
                // For example, code "E42" and message "Save failed" are written as "E42 : Save
                // failed".
                log.Error(code + " : " + causeMsg, cause); 
            }
        }

        /// <summary>
        ///  Use for getting code and message to send to client
        /// </summary>
        /// <returns>This exceptions code (if there is one) and message</returns>
        public  String GetCodeAndMessage()
        {
            if (code == null)
            {
                return GetMessage();
            }
            else
            {
                // For example, code "E42" with message "Save failed" gives "E42 : Save failed".
                // Without a code, only the message is returned.
                return code + " : " + GetMessage();
            }
        }

        /// <summary>
        /// Use for getting code and message to send to client
        /// </summary>
        /// <returns>This exceptions  message</returns>
        public  String GetMessage()
        {
            return Message;
        }

        #endregion        
    }
}
