// Stand-in analytics server (see Server.cs): the service calls the 006 jobs make, answered from
// the catalog and from what earlier calls changed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using oracle.bi.ui.cs.fwk.connection;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.security;

namespace AnalyticsServer
{
    public partial class Services
    {
        private readonly Catalog catalog;
        /// <summary>
        /// One user is held for every caller: a later logon replaces it, any logoff clears it, and
        /// the session ID given out at logon is never looked at again, whereas a real server keeps
        /// each session's user apart.
        /// </summary>
        private XElement currentUser;

        /// <summary>The server's own analytics URL, handed out at logon.</summary>
        public string AnalyticsUrl { get; set; }

        public Services(Catalog catalog)
        {
            this.catalog = catalog;
        }

        public object Invoke(string svs, string method, object[] args)
        {
            switch (method)
            {
                case "logon": return Logon((string)args[0], (string)args[1]);
                case "logoff": currentUser = null; return null;
                case "getUserGlobalPrivileges":
                    return LoggedOn().Elements("privilege").Select(p => new NameDescr { Name = p.Value, DisplayName = p.Value }).ToList();
                case "getSupportedFeatures": return (string)catalog.Root.Attribute("features");
            }
            return Other(svs, method, args);
        }

        private XElement LoggedOn()
        {
            if (currentUser == null)
                throw new ServiceException("OBI-00002", "Session Expired");
            return currentUser;
        }

        private LoginResult Logon(string user, string password)
        {
            XElement u = catalog.User(user);
            if (u == null || (string)u.Attribute("password") != password)
                throw new ServiceException("Server.Security", "Invalid username or password: " + user);
            currentUser = u;
            return new LoginResult
            {
                Connection = new PELMELIOConnection { SessionId = Guid.NewGuid().ToString("N"), ConnectionId = user },
                ServerVersion = (string)catalog.Root.Attribute("version"),
                AnalyticsURL = AnalyticsUrl,
                HomeDir = new NameDescr { Name = "/users/" + user, DisplayName = "My Folders" }
            };
        }

        /// <summary>Calls the catalog jobs make; unknown calls are refused.</summary>
        private object Other(string svs, string method, object[] args)
        {
            if (svs == "MetadataSvs")
                return Metadata(method, args);
            if (svs == "ExportSvs" && method == "exportReportView")
                return new oracle.bi.ui.cs.svs.export.ViewExportResult { Data = Png(), Format = oracle.bi.ui.cs.fwk.common.OutputForm.PNG };
            if (svs == "MetadataResolverSvs")
                return args[0];
            if (svs == "DataModelSvs" && method == "getReportDataModels")
                return ReportDataModels((oracle.bi.ui.cs.svs.common.MetadataObjRef)args[0], args[1] as List<string>);
            if (svs == "DataModelSvs" && method == "getDataModelsForReportXML")
                return ReportDataModels(new oracle.bi.ui.cs.svs.common.MetadataObjRef { ObjXml = (string)args[0] }, null);
            if (svs == "DataModelSvs" && method == "getDataModels")
                return DataModels((oracle.bi.ui.cs.svs.model.ObjectIdTreeNode)args[0]);
            if (svs == "DataModelSvs" && method == "getReportPromptDataModels")
                return PromptModels(args[0]);
            if (svs == "DataModelSvs" && method == "getReportPromptValues")
                return PromptValues((string)args[0]);
            if (svs == "InteractionSvs" && method == "applyPrompt")
                return ApplyPrompt(args[0], args.Length > 3 ? args[1] as List<string> : null, (oracle.bi.ui.cs.svs.datamodel.GFPSelections)args[args.Length - 2]);
            if (svs == "InteractionSvs" && method == "pageSelect")
                return PageSelect(args[0], (string)args[1], (QDR)args[2]);
            if (svs == "RPDMetadataSvs")
                return Rpd(method, args);
            if (svs.EndsWith("EditorSvs"))
                return Editor(svs, method, args);
            throw new ServiceException("Server.Unsupported", svs + "." + method + " is not served by the stand-in");
        }

        private readonly Dictionary<string, string> exports = new Dictionary<string, string>();

        /// <summary>
        /// The REST image export: POST .../workbooks/{id}/exports/ starts an export and names its
        /// work request; GET .../workRequests/{id} reports it done; GET .../exports/{request} gives
        /// the canvas image as PNG bytes. Basic credentials, where sent, must be a user's and password.
        /// </summary>
        public byte[] Rest(string httpMethod, string path, Stream body, string authorization, HttpListenerResponse response)
        {
            // Only Basic credentials are checked here: a request with no Authorization header is
            // served, and any other scheme, such as a Bearer token, gets 401.
            if (authorization != null && !Authorized(authorization))
            {
                response.StatusCode = 401;
                return new byte[0];
            }
            string[] parts = path.Trim('/').Split('/');
            string last = parts[parts.Length - 1];
            if (httpMethod == "POST" && path.EndsWith("/exports/"))
            {
                string id = Guid.NewGuid().ToString("N");
                lock (exports) exports[id] = new StreamReader(body).ReadToEnd();
                return Json("{\"resourceUri\":\"/api/dv/v1/workRequests/" + id + "\"}", response);
            }
            if (parts.Length > 1 && parts[parts.Length - 2] == "workRequests" && exports.ContainsKey(last))
                return Json("{\"id\":\"" + last + "\",\"status\":\"SUCCEEDED\",\"percentComplete\":100}", response);
            if (parts.Length > 1 && parts[parts.Length - 2] == "exports" && exports.ContainsKey(last))
            {
                response.ContentType = "image/png";
                return Png();
            }
            response.StatusCode = 404;
            return new byte[0];
        }

        private bool Authorized(string authorization)
        {
            string[] pair = authorization.StartsWith("Basic ")
                ? System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6))).Split(new[] { ':' }, 2) : new string[0];
            XElement u = pair.Length == 2 ? catalog.User(pair[0]) : null;
            return u != null && (string)u.Attribute("password") == pair[1];
        }

        /// <summary>The image of an exported view or canvas: a small blank PNG.</summary>
        private static byte[] Png()
        {
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(8, 4))
            using (MemoryStream png = new MemoryStream())
            {
                bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                return png.ToArray();
            }
        }

        private static byte[] Json(string text, HttpListenerResponse response)
        {
            response.ContentType = "application/json";
            return System.Text.Encoding.UTF8.GetBytes(text);
        }
    }
}
