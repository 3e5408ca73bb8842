/*
 * Remoting call message that adds source and operation strings. Unlike CommandMessage, its
 * operation is a string, and construction sets no id or timestamp.
 */
namespace oracle.bi.ui.cs.fwk.util.remoting.messages
{
    public class RemotingMessage : AbstractMessage
    {
        protected string _source;

        protected string _operation;

        public RemotingMessage()
        {
        }

        public string source
        {
            get { return _source; }
            set {_source = value;}
        }

        public string operation
        {
            get { return _operation; }
            set { _operation = value; }
        }
    }
}
