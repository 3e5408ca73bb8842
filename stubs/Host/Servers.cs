// Stand-in host: starts the stand-in servers of the extensions' providers (stubs/*Server) and registers them with the
// stand-in core; the HTTP ones listen on 127.0.0.1 only. OLAPSERVER_DATA, ANALYTICSSERVER_DATA and CLOUDSERVER_DATA
// name data files of one's own in place of those beside them.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using Oracle.SmartView.Interop.SVRC;

namespace Host
{
    internal static class Servers
    {
        private static readonly Dictionary<string, string> urls = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        internal static void Start()
        {
            JournalServer.JournalService.Register();
            OlapServer.OlapStandIn.Register(Setting("OLAPSERVER_DATA"));
            urls["analytics"] = new AnalyticsServer.Server(Setting("ANALYTICSSERVER_DATA") ?? AnalyticsServer.Server.DefaultDataFile)
                .Start(Port("ANALYTICSSERVER_PORT", 18403)).Url;
            urls["cloud"] = new CloudServer.CloudServer(CloudServer.CloudServer.PortFromSettings(),
                Setting("CLOUDSERVER_DATA") ?? CloudServer.CloudServer.DefaultDataFile).Start().BaseUrl;
            // The cloud provider's XML requests (user home, forms) go over HTTP to its SmartView endpoint, as the core sends them.
            string planning = urls["cloud"] + "/HyperionPlanning/SmartView";
            StandInServers.Register(planning, xml => Encoding.UTF8.GetString(new WebClient().UploadData(planning, Encoding.UTF8.GetBytes(xml))));
            foreach (var pair in urls)
                Console.WriteLine("server " + pair.Key + ": " + pair.Value);
        }

        // A data file of one's own for a stand-in server (the one beside it when the setting is unset).
        private static string Setting(string name)
        {
            string value = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? null : value;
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
