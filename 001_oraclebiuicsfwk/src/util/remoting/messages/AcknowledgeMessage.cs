/*
 * On construction, each acknowledgement gets a new GUID message id and a tick-count timestamp.
 */
using System;

namespace oracle.bi.ui.cs.fwk.util.remoting.messages
{
    public class AcknowledgeMessage : AsyncMessage
    {
        public AcknowledgeMessage()
            : base()
        {
            this.messageId = Guid.NewGuid().ToString("");
            // TickCount counts milliseconds since system start, not wall-clock time, and wraps
            // negative after about 24.9 days.
            this.timestamp = Environment.TickCount;
        }
    }
}
