/*
 * Wraps captured metadata, headers and bodies in a new TraceEntry and raises it to subscribers
 * through an event fired by derived classes.
 */
namespace Profiler
{
    public class TraceEventPublisher
    {
        public delegate void TrafficEventHandler(object sender, TraceEntry _trafficEntry);

        public event TrafficEventHandler TrafficEntryEvent;

        protected virtual void FireTraceEntryEvent(MetadataAndHeaders metadataAndHeaders, string _responseBody, string _responseBodyFileName, string _requestBody, string _requestBodyFileName)
        {
            // With no subscribers the null-conditional invoke does nothing.
            TrafficEntryEvent?.Invoke(this, new TraceEntry(metadataAndHeaders, _responseBody, _responseBodyFileName, _requestBody, _requestBodyFileName));
        }
    }
}
