/*
 * States an asynchronous invocation result can report. Only CANCELLED carries a ClientVersion
 * attribute, of 4.0.
 */
namespace oracle.bi.ui.cs.fwk.service
{
    using oracle.bi.ui.cs.fwk.util;

    public enum AsyncInvocResultStatus
    {
        COMPLETE,
        PENDING,
        TIMEDOUT,
        ERROR,
        UNDEFINED,
        NO_RESULTS,
        
        [ClientVersion(4.0)]
        CANCELLED
        
    }
}
