/*
 * Command message that carries an integer operation code, which stays UNKNOWN_OPERATION (10000)
 * unless set. Every constructor path assigns a new GUID message id and a tick-count timestamp. The
 * int constructor chains to the default one before it sets the operation.
 */
using System;

namespace oracle.bi.ui.cs.fwk.util.remoting.messages
{
    public class CommandMessage : AsyncMessage
    {
        public CommandMessage()
            : base()
        {
            this.messageId = Guid.NewGuid().ToString("");
            this.timestamp = Environment.TickCount;
        }
 
        public CommandMessage(int operation) : this()
        {
            this.operation = operation;
        }

        /// <summary>
        /// Operation values are plain ints, so any other code can also be assigned.
        /// </summary>
        public static readonly int CLIENT_PING_OPERATION = 5;
        public static readonly string MESSAGING_VERSION = "DSMessagingVersion";
        public static readonly int DISCONNECT_OPERATION = 12;
        public static readonly int UNKNOWN_OPERATION = 10000;

        protected int _operation = UNKNOWN_OPERATION;

        public int operation
        {
            get
            {
                return _operation;
            }
            set
            {
                _operation = value;
            }
        }
    }
}
