/*
 * Shows a message dialog and writes the same text to the Smart View trace through one shared
 * connector. The first LogMessage overload can skip the dialog but always traces at ERROR. The
 * second overload uses the caller's buttons and icon and derives the trace level from the icon.
 * LogException shows only the exception message and traces it at EXCEPTION level.
 */
using System;
using Oracle.SmartView.Interop.SVRC;
using System.Windows.Forms;
using Journals.Properties;

namespace Journals
{
    internal static class Errorlog
    {
        /// <summary>
        /// A single connector is created with the class and reused by every call.
        /// </summary>
        static SVConnector objSVCOnnector = new SVConnector();
        internal static void LogMessage(String sMessage, bool isToBeLogged=true)
        {
            // Passing false suppresses only the dialog; the trace line below is still written.
            if (isToBeLogged)
            {
                MessageBox.Show(sMessage, Resources.STR_JOURNAL_ERROR_MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            objSVCOnnector.Trace(sMessage, TraceLevel.ERROR);
        }

        internal static void LogMessage(String sMessage, MessageBoxButtons eBtn, MessageBoxIcon eIcon)
        {
            MessageBox.Show(sMessage, Resources.STR_JOURNAL_ERROR_MESSAGE_CAPTION, eBtn, eIcon);

            TraceLevel eTrace = TraceLevel.DEBUG;
            // For example, Warning traces at WARNING, while Question, which is not listed, falls
            // to DEBUG.
            switch (eIcon)
            {
                case MessageBoxIcon.None:
                    eTrace = TraceLevel.DEBUG;
                    break;
                case MessageBoxIcon.Error:
                    eTrace = TraceLevel.ERROR;
                    break;
                case MessageBoxIcon.Warning:
                    eTrace = TraceLevel.WARNING;
                    break;
                case MessageBoxIcon.Information:
                    eTrace = TraceLevel.INFO;
                    break;
                default:
                    eTrace = TraceLevel.DEBUG;
                    break;
            }
            objSVCOnnector.Trace(sMessage, eTrace);
        }

        internal static void LogException(Exception e)
        {
            // This dialog has no caption or icon, unlike the LogMessage overloads.
            MessageBox.Show(e.Message);
            objSVCOnnector.TraceEx(e.Message, "", "", TraceLevel.EXCEPTION);
        }
        
                
    }
}
