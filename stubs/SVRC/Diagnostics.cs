// Stand-in for the add-in core's diagnostics capture (StartDiagnostics): while it runs, every
// request the core sends is handed to the profiler (IProfiler2.ProfileRequest/ProfileResponse of
// the object in StandInCore.Profiler, else of a loaded Profiler.ProfilerImpl) and kept in
// StandInCore.Diagnostics.
namespace Oracle.SmartView.Interop.SVRC
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static partial class StandInCore
    {
        private static int traceId;
        private static string lastUrl;
        public static bool DiagnosticsRunning;
        public static object Profiler;
        public static readonly List<string> Diagnostics = new List<string>();

        internal static void StartDiagnostics(bool setMasking, bool maskMembers, bool maskData)
        {
            DiagnosticsRunning = true;
            if (Profiler == null)
            {
                var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => SafeGetType(a, "Profiler.ProfilerImpl")).FirstOrDefault(t => t != null);
                Profiler = type != null ? Activator.CreateInstance(type) : null;
            }
        }

        internal static void Profile(string url, string body)
        {
            if (!DiagnosticsRunning)
                return;
            lastUrl = url;
            int id = ++traceId;
            Diagnostics.Add("request " + id + " " + url + "\n" + body);
            string meta = "{\"url\":\"" + url + "\",\"traceId\":" + id + ",\"method\":\"POST\",\"requestDateTime\":\"" + DateTime.Now.ToString("o") + "\"}";
            try { if (Profiler != null) ((dynamic)Profiler).ProfileRequest("SVRC", "SVRC", id, meta, body); }
            catch (Exception e) { Trace("profiler: " + e.Message, TraceLevel.TRACE_ERROR); }
        }

        internal static void ProfileResponse(int status, string body)
        {
            if (!DiagnosticsRunning)
                return;
            Diagnostics.Add("response " + traceId + " " + status + "\n" + body);
            string meta = "{\"url\":\"" + lastUrl + "\",\"traceId\":" + traceId + ",\"statusCode\":" + status + ",\"responseDateTime\":\"" + DateTime.Now.ToString("o") + "\"}";
            try { if (Profiler != null) ((dynamic)Profiler).ProfileResponse("SVRC", "SVRC", traceId, status, meta, body, null); }
            catch (Exception e) { Trace("profiler: " + e.Message, TraceLevel.TRACE_ERROR); }
        }
    }
}
