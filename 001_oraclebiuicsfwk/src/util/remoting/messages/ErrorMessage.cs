/*
 * Error reply that adds fault code, fault string, fault detail and root cause, each a plain
 * get/set over a protected field. Because it derives from AcknowledgeMessage, construction through
 * the base chain gives it a new GUID message id and a tick-count timestamp.
 */
namespace oracle.bi.ui.cs.fwk.util.remoting.messages
{
    public class ErrorMessage : AcknowledgeMessage
    {
        protected string _faultCode;

        protected string _faultString;

        protected string _faultDetail;

        /// <summary>
        /// Typed as object, so the root cause can hold a value of any type.
        /// </summary>
        protected object _rootCause;

        public ErrorMessage()
        {
        }

        public string faultCode
        {
            get
            {
                return _faultCode;
            }
            set
            {
                _faultCode = value;
            }
        }

        public string faultString
        {
            get
            {
                return _faultString;
            }
            set
            {
                _faultString = value;
            }
        }

        public string faultDetail
        {
            get
            {
                return _faultDetail;
            }
            set
            {
                _faultDetail = value;
            }
        }

        public object rootCause
        {
            get
            {
                return _rootCause;
            }
            set
            {
                _rootCause = value;
            }
        }
    }
}
