/*
 * Contract shared by remoting messages: body, routing, header and timing properties, plus cloning
 * through ICloneable. MessageProxy is registered for this interface.
 */
using System;

namespace oracle.bi.ui.cs.fwk.util.remoting.messages
{
    public interface IMessage : ICloneable
    {
        Object body { get; set; }
        String clientId { get; set; }
        String clientVersion { get; set; }
        String destination { get; set; }
        FlexMap<String, Object> headers { get; set; }
        void SetHeader(String headerName, Object headerValue);
        String messageId { get; set; }
        long timestamp { get; set; }
        long timeToLive { get; set; }

        String ToString();
    }
}
