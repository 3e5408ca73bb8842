// Stand-in host: starts the stand-in servers of the extensions' providers (stubs/*Server) and registers them with the
// stand-in core; the HTTP ones listen on 127.0.0.1 only.
using System;
using System.Collections.Generic;

namespace Host
{
    internal static class Servers
    {
        private static readonly Dictionary<string, string> urls = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        internal static void Start()
        {
            JournalServer.JournalService.Register();
            OlapServer.OlapStandIn.Register();
            urls["analytics"] = new AnalyticsServer.Server(AnalyticsServer.Server.DefaultDataFile).Start(Port("ANALYTICSSERVER_PORT", 18403)).Url;
            urls["cloud"] = new CloudServer.CloudServer(CloudServer.CloudServer.PortFromSettings()).Start().BaseUrl;
            foreach (var pair in urls)
                Console.WriteLine("server " + pair.Key + ": " + pair.Value);
        }

        private static int Port(string setting, int fallback)
        {
            int port;
            return int.TryParse(Environment.GetEnvironmentVariable(setting), out port) ? port : fallback;
        }

        internal static string UrlFor(string provider)
        {
            string url;
            return urls.TryGetValue(provider, out url) ? url : null;
        }
    }
}
