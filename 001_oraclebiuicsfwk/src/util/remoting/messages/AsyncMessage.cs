/*
 * Extends AbstractMessage with a correlationId string property backed by a protected field; the
 * constructor adds nothing.
 */
namespace oracle.bi.ui.cs.fwk.util.remoting.messages
{
    public class AsyncMessage : AbstractMessage
    {
        public AsyncMessage()
        {

        }

        protected string _correlationId;

        public string correlationId
        {
            get
            {
                return _correlationId;
            }
            set
            {
                _correlationId = value;
            }
        }
    }
}
