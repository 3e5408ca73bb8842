/*
 * Carries errors in an exception with a coarse Cause category and a message chosen from an error
 * code. The constructor passes errorMsg and the inner exception to System.Exception, then walks an
 * ordered chain of code comparisons that sets _cause and _message, where the first matching branch
 * wins. Most codes replace the caller's text with a resource string; a null code, an unrecognised
 * code and a few specific codes keep errorMsg. Callers read the result through ExceptionCause and
 * ExceptionMessage, which adds the prefix.
 */
using System;

namespace PELMELIO.Common
{
    public class PELMELIOException : System.Exception
    {
        #region Public JBI+ Exception classification

        /// <summary>
        /// The definition of Common Error String 
        /// </summary>
        public enum Cause
        {
            /// <summary>
            /// Members take implicit values counting up from 0, so CoreFrameworkError is 0,
            /// ConnectionError is 1 and the last, Unknown, is 16; inserting a member renumbers
            /// every member after it.
            /// </summary>
            CoreFrameworkError = 0,
            ConnectionError,
            SerivceNotAvail,
            ResourceNotAvail,
            CoreServiceError,
            SecurityServiceError,
            MetadataServiceError,
            RPDMetadataServiceError,
            DataModelServiceError,
            QueryServiceError,
            SawServiceError,
            InteractionServiceError,
            ViewGenServiceError,
            ExportServiceError,
            MetadataResolvorServiceError,
            ComponentServiceError,
            Unknown,
        };

        public PELMELIOException.Cause ExceptionCause()
        {
            return _cause;
        }

        /// <summary>
        /// Can differ from the base Message, which keeps the constructor's errorMsg. This method
        /// returns Error_Code_Prefix plus _message, which for most codes is a resource string. If
        /// errorMsg was null and the code keeps it, the result is the prefix alone, since
        /// concatenating a null string adds nothing.
        /// </summary>
        public string ExceptionMessage()
        {
            return Error_Code_Prefix + _message;
        }

        #endregion

        #region Private members

        /// <summary>
        /// Member variables
        /// </summary>
        Cause _cause = Cause.Unknown;
        /// <summary>
        /// Both initial values are overwritten, because every branch of the constructor assigns
        /// _cause and _message.
        /// </summary>
        string _message = String.Empty;
        private const string Error_Code_Prefix = "OBIEE:";

        #endregion

        #region Constructor

        /// <summary>
        /// Package base exception
        /// </summary>
        public PELMELIOException(string errorCode, string errorMsg, Exception e)
            : base(errorMsg, e)
        {
            // Checked first so the later errorCode.Equals calls never run on null; a null code
            // keeps the caller's message with cause Unknown.
            if (errorCode == null)
            {
                _cause = Cause.Unknown;
                _message = errorMsg;
            }
            else if (errorCode.Equals("OBI-00001"))
            {
                // string.Equals is an ordinal, case-sensitive match, so "obi-00001" or a code with
                // extra spaces does not match and reaches the final else.
                _cause = Cause.CoreFrameworkError;
                _message = errorMsg;
            }
            else if (errorCode.Equals("OBI-00002"))
            {
                _cause = Cause.ConnectionError;
                // From here on, many branches set _message from a resource string and ignore
                // errorMsg, though errorMsg still reaches the base class.
                _message = Properties.Resources.STR_JBPS_ERROR_CONN_FAILED;
            }
            else if (errorCode.Equals("OBI-00003"))
            {
                _cause = Cause.ConnectionError;
                _message = Properties.Resources.STR_JBPS_ERROR_CONNECTION_AUTO_RECONNECT_FAILED;
            }
            else if (errorCode.Equals("OBI-00004"))
            {
                _cause = Cause.ConnectionError;
                _message = Properties.Resources.STR_JBPS_ERROR_CONN_TIMEOUT;
            }
            else if (errorCode.Equals("OBI-00005") ||
                     errorCode.Equals("OBI-00006") ||
                     errorCode.Equals("OBI-00007") ||
                     errorCode.Equals("OBI-00201") ||
                     errorCode.Equals("OBI-00202") ||
                     errorCode.Equals("OBI-00203") ||
                     errorCode.Equals("OBI-00204"))
            {
                // Several codes share one outcome; for example, OBI-00201 also yields
                // SerivceNotAvail with the service-failed text.
                _cause = Cause.SerivceNotAvail;
                _message = Properties.Resources.STR_JBPS_ERROR_SERVICE_FAILED;
            }
            else if (errorCode.Equals("OBI-00101") ||
                     errorCode.Equals("OBI-00102") ||
                     errorCode.Equals("OBI-00103") ||
                     errorCode.Equals("OBI-00104") ||
                     errorCode.Equals("OBI-00105"))
            {
                // These codes get their own cause but reuse the service-failed text of the branch
                // above, so only ExceptionCause tells them apart.
                _cause = Cause.ResourceNotAvail;
                _message = Properties.Resources.STR_JBPS_ERROR_SERVICE_FAILED;
            }
            //CoreService
            else if (errorCode.Equals("OBI-01001") ||
                errorCode.Equals("OBI-01002") )
            {
                _cause = Cause.CoreServiceError;
                _message = Properties.Resources.STR_JBPS_ERROR_SERVICE_FAILED;
            }
            //SecurityService
            else if (errorCode.Equals("OBI-01101"))
            {
                _cause = Cause.SecurityServiceError;
                _message = Properties.Resources.STR_JBPS_ERROR_LOGIN_FAILED;
            }
            else if (errorCode.Equals("OBI-01399"))
            {
                // Unlike OBI-01101, this security code keeps the caller's errorMsg instead of the
                // login-failed resource text.
                _cause = Cause.SecurityServiceError;
                _message = errorMsg;
            }
            //MetadataService
            else if (errorCode.Equals("OBI-01401"))
            {
                _cause = Cause.MetadataServiceError;
                _message = Properties.Resources.STR_JBPS_ERROR_CATALOG_OBJ_MISSING;
            }
            else if (errorCode.Equals("OBI-01402"))
            {
                _cause = Cause.MetadataServiceError;
                _message = Properties.Resources.STR_JBPS_ERROR_CATALOG_OBJ_ALREADY_EXISTS;
            }
            else if (errorCode.Equals("OBI-01403"))
            {
                _cause = Cause.MetadataServiceError;
                _message = Properties.Resources.STR_JBPS_ERROR_CATALOG_OBJ_ACCESS_DENIED;
            }
            else if (errorCode.Equals("OBI-01404"))
            {
                _cause = Cause.MetadataServiceError;
                _message = Properties.Resources.STR_JBPS_ERROR_CATALOG_OBJ_INVALID_XML;
            }
            else if (errorCode.Equals("OBI-01405"))
            {
                _cause = Cause.MetadataServiceError;
                _message = Properties.Resources.STR_JBPS_ERROR_CATALOG_OBJ_INVALID_TYPE;
            }
            else if (errorCode.Equals("OBI-01406"))
            {
                _cause = Cause.MetadataServiceError;
                _message = Properties.Resources.STR_JBPS_ERROR_CATALOG_OBJ_INVALID_PATH;
            }

            else if (errorCode.Equals("OBI-01599"))
            {
                _cause = Cause.MetadataServiceError;
                _message = Properties.Resources.STR_JBPS_ERROR_SERVICE_FAILED;
            }
            //RPDMetadataService
            else if (errorCode.Equals("OBI-01601"))
            {
                _cause = Cause.RPDMetadataServiceError;
                _message = Properties.Resources.STR_JBPS_ERROR_ODBC_ERROR;
            }
            else if (errorCode.Equals("OBI-01699"))
            {
                _cause = Cause.RPDMetadataServiceError;
                _message = Properties.Resources.STR_JBPS_ERROR_SERVICE_FAILED;
            }
            //DataModelService
            else if (errorCode.Equals("OBI-01999"))
            {
                _cause = Cause.DataModelServiceError;
                _message = Properties.Resources.STR_JBPS_ERROR_SERVICE_FAILED;
            }
            //QueryService
            else if (errorCode.Equals("OBI-02001"))
            {
                _cause = Cause.QueryServiceError;
                _message = Properties.Resources.STR_JBPS_ERROR_SERVICE_FAILED;
            }
            //SawService
            else if (errorCode.Equals("OBI-02301"))
            {
                _cause = Cause.SawServiceError;
                _message = Properties.Resources.STR_JBPS_ERROR_SERVICE_FAILED;

            }
            else if (errorCode.Equals("OBI-02302"))
            {
                _cause = Cause.SawServiceError;
                _message = Properties.Resources.STR_JBPS_ERROR_DATAMODEL_SOURCE_ERROR;

            }
            else if (errorCode.Contains("OBI-02303"))
            {
                // This branch uses Contains, not Equals, so any code that includes OBI-02303, such
                // as one with a suffix, maps to the tree-node message.
                _cause = Cause.SawServiceError;
                _message = Properties.Resources.STR_JBPS_ERROR_TREE_NODE_UNKNOWN_ERROR;

            }
            else if (errorCode.Equals("OBI-02304"))
            {
                _cause = Cause.SawServiceError;
                _message = Properties.Resources.STR_JBPS_ERROR_DATAMODEL_VIEW_ERROR;
            }
            else if (errorCode.Equals("OBI-02305"))
            {
                _cause = Cause.SawServiceError;
                _message = Properties.Resources.STR_JBPS_ERROR_DATAMODEL_VIEW_ID_ERROR;

            }
            //InteractionService
            else if (errorCode.Equals("OBI-02899"))
            {
                _cause = Cause.InteractionServiceError;
                _message = Properties.Resources.STR_JBPS_ERROR_SERVICE_FAILED;
            }
            //ExportService
            else if (errorCode.Equals("OBI-03201"))
            {
                _cause = Cause.ExportServiceError;
                _message = Properties.Resources.STR_JBPS_ERROR_SERVICE_FAILED;
            }
                        //MetadataResolvorService
            else if (errorCode.Contains("03501"))
            {
                // Contains matches the digits 03501 anywhere, with or without the OBI- prefix, so
                // both "OBI-03501" and "X03501" land here; OBI-03801 below still needs an exact
                // match.
                _cause = Cause.MetadataResolvorServiceError;
                _message = Properties.Resources.STR_JBPS_ERROR_SERVICE_FAILED;
            }
            else if (errorCode.Equals("OBI-03801"))
            {
                _cause = Cause.ComponentServiceError;
                _message = Properties.Resources.STR_JBPS_ERROR_SERVICE_FAILED;
            }
            else
            {
                // Any other non-null code, e.g. "OBI-99999", gets Unknown and keeps errorMsg.
                _cause = Cause.Unknown;
                _message = errorMsg;
            }
        }

        #endregion

    }
}
