/*
 * Event types passed to invoker callbacks. CallEvent carries the caller's correlation object, and
 * FaultEvent adds a fault code, message and detail.
 */
using System;

namespace oracle.bi.ui.cs.fwk.service
{
    public abstract class CallEvent
    {
        public Object correlation;
        protected CallEvent() { }
    }

    public class FaultEvent : CallEvent
    {
        public String faultCode;
        public String faultString;
        public String faultDetail;

        public override String ToString()
        {
            return "Fault Code: " + faultCode + " Message: "
                + faultString + " Detail: " + faultDetail;
        }
    }
}
