// Stand-in for the cloud services 002 (PritaLor) talks to over HTTP: the planning/reporting REST
// services (report lists, grids, prompts, POVs, executed reports as .xlsx, prediction jobs, search),
// the document library (folders, artifacts, upload), the extension update server (update lists and
// packages), the provider connect answer, the identity service's PKCE token exchange, the cell
// notes/attachments/history service and the repository web service. One HttpListener bound to
// 127.0.0.1 on a port from a setting (CLOUDSERVER_PORT, default 18402). Its data (reports with
// their prompts, POV and rows, drill-through rows per cell, jobs per application, the user home's
// structure, library, forms, repository) comes from a JSON file (cloud.json beside it, or one
// given) and is kept in memory; every answer is computed from that data and the request. On start
// it writes properties.xml beside itself: client properties pointing the Extensions page's update
// list at this server (copy to %APPDATA%\Oracle\SmartView, ~/.config/Oracle/SmartView on Mono).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Xml.Linq;

namespace CloudServer
{
    public class CloudServer : IDisposable
    {
        public const int DEFAULT_PORT = 18402;
        private readonly HttpListener _listener = new HttpListener();
        private readonly object _lock = new object();
        private int _nextId = 100;

        /// <summary>Fixed documents served by path (update lists, packages, ...).</summary>
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        public readonly List<JObject> Reports = new List<JObject>();
        public readonly List<JObject> Jobs = new List<JObject>();
        public readonly List<JObject> JobRuns = new List<JObject>();
        /// <summary>Library artifacts; parentId "" is the top level.</summary>
        public readonly List<JObject> Artifacts = new List<JObject>();
        public readonly Dictionary<string, byte[]> ArtifactContent = new Dictionary<string, byte[]>();
        public readonly List<JObject> Forms = new List<JObject>();
        public readonly Dictionary<string, List<JObject>> Notes = new Dictionary<string, List<JObject>>();
        public readonly Dictionary<string, List<JObject>> Attachments = new Dictionary<string, List<JObject>>();
        public readonly Dictionary<string, byte[]> AttachmentContent = new Dictionary<string, byte[]>();
        public readonly Dictionary<string, List<JObject>> History = new Dictionary<string, List<JObject>>();
        /// <summary>Authorization codes handed out, with the PKCE challenge each was issued for.</summary>
        public readonly Dictionary<string, string> AuthCodes = new Dictionary<string, string>();
        public readonly List<JObject> Repository = new List<JObject>();
        /// <summary>Drill-through grids by cell: columns and rows.</summary>
        public readonly Dictionary<string, JObject> DrillThrough = new Dictionary<string, JObject>();
        /// <summary>The user home's cards (id, label, cards).</summary>
        public JArray UserHome = new JArray();
        public readonly List<string> Log = new List<string>();

        public int Port { get; private set; }
        public string BaseUrl { get { return "http://127.0.0.1:" + Port; } }

        public static int PortFromSettings()
        {
            int port;
            return int.TryParse(Environment.GetEnvironmentVariable("CLOUDSERVER_PORT"), out port) ? port : DEFAULT_PORT;
        }

        public static string DefaultDataFile
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(CloudServer).Assembly.Location), "cloud.json"); }
        }

        public CloudServer(int port) : this(port, DefaultDataFile) { }

        public CloudServer(int port, string dataFile)
        {
            Port = port;
            Load(JObject.Parse(File.ReadAllText(dataFile)));
            _listener.Prefixes.Add(BaseUrl + "/");
        }

        public CloudServer Start()
        {
            _listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
            try
            {
                File.WriteAllText(Path.Combine(Path.GetDirectoryName(typeof(CloudServer).Assembly.Location), "properties.xml"),
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<properties>\n  <extensionupdatelist>" + BaseUrl + "/updates/UpdateList.xml</extensionupdatelist>\n" +
                    "  <extensionprovidername>Local</extensionprovidername>\n</properties>\n");
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
            return this;
        }

        public void Dispose()
        {
            try { _listener.Stop(); _listener.Close(); } catch (Exception) { }
        }

        public static void Main(string[] args)
        {
            using (CloudServer server = new CloudServer(args.Length > 0 ? int.Parse(args[0]) : PortFromSettings(), args.Length > 1 ? args[1] : DefaultDataFile).Start())
            {
                Console.WriteLine("CloudServer listening on " + server.BaseUrl);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        #region Data
        private string NewId() { return (Interlocked.Increment(ref _nextId)).ToString(); }

        private void Load(JObject data)
        {
            Func<string, IEnumerable<JObject>> items = name => (data[name] ?? new JArray()).Children<JObject>();
            Reports.AddRange(items("reports"));
            Jobs.AddRange(items("jobs"));
            Artifacts.AddRange(items("library"));
            Forms.AddRange(items("forms"));
            Repository.AddRange(items("repository"));
            foreach (JProperty cell in ((JObject)data["drillthrough"] ?? new JObject()).Properties())
                DrillThrough[cell.Name] = (JObject)cell.Value;
            UserHome = (JArray)data["userHome"] ?? new JArray();
            Files["/updates/UpdateList.xml"] = Encoding.UTF8.GetBytes("<updates></updates>");
        }

        /// <summary>A report as lists show it (without its data).</summary>
        private static object ReportItem(JObject r)
        {
            string id = (string)r["reportId"];
            return new { reportId = id, id, name = (string)r["name"], description = (string)r["description"], path = (string)r["path"], objectType = "REPORT",
                links = new[] { new { rel = "self", href = "/epm/irest/v1/reports/" + id } } };
        }

        private static object Member(string name)
        {
            return new { memberId = name, name, alias = name };
        }

        /// <summary>
        /// Selections of a "dim:m1;m2,dim2:m3" query value (members quoted when they hold a
        /// separator) by dimension.
        /// </summary>
        private static Dictionary<string, HashSet<string>> Selections(string value)
        {
            var result = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(value ?? string.Empty, "([^,:]+):((?:\"[^\"]*\"|[^,])*)"))
                result[m.Groups[1].Value.Trim()] = new HashSet<string>(System.Text.RegularExpressions.Regex.Matches(m.Groups[2].Value, "\"[^\"]*\"|[^;]+")
                    .Cast<System.Text.RegularExpressions.Match>().Select(v => v.Value.Trim().Trim('"')), StringComparer.OrdinalIgnoreCase);
            return result;
        }

        /// <summary>
        /// The executed report: its name, each prompt's and POV dimension's selection (the
        /// defaults when none is given), then its columns and the rows whose members are selected.
        /// </summary>
        private static string[][] ExecuteReport(JObject report, string prompts, string pov)
        {
            var chosen = Selections(prompts);
            foreach (var s in Selections(pov))
                chosen[s.Key] = s.Value;
            var dims = new List<string[]>();
            foreach (JObject p in report["prompts"] ?? new JArray())
            {
                string dim = (string)p["dimensionName"];
                if (!chosen.ContainsKey((string)p["promptId"]))
                    chosen[(string)p["promptId"]] = new HashSet<string>((p["defaults"] ?? new JArray()).Values<string>());
                chosen[dim] = chosen[(string)p["promptId"]];
                dims.Add(new[] { (string)p["label"], dim });
            }
            foreach (JObject d in report["pov"] ?? new JArray())
            {
                string dim = (string)d["name"];
                if (!chosen.ContainsKey(dim))
                    chosen[dim] = new HashSet<string>((d["members"] ?? new JArray()).Values<string>().Take(1));
                dims.Add(new[] { dim, dim });
            }
            string[] columns = report["columns"].Values<string>().ToArray();
            var rows = new List<string[]> { new[] { (string)report["name"] } };
            rows.AddRange(dims.Select(d => new[] { d[0], string.Join(", ", chosen[d[1]]) }));
            rows.Add(columns);
            rows.AddRange(report["rows"].Children<JObject>()
                .Where(r => dims.All(d => r[d[1]] == null || chosen[d[1]].Count == 0 || chosen[d[1]].Contains((string)r[d[1]])))
                .Select(r => columns.Select(c => Convert.ToString((object)((JValue)r[c])?.Value, System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty).ToArray()));
            return rows.ToArray();
        }

        private static XElement Cards(JObject card)
        {
            return new XElement("card", new XAttribute("id", (string)card["id"]), new XAttribute("label", (string)card["label"]),
                (card["cards"] ?? new JArray()).Children<JObject>().Select(Cards));
        }

        /// <summary>
        /// A one-sheet .xlsx holding the given rows (numbers as number cells, the rest as text).
        /// </summary>
        public static byte[] BuildXlsx(string sheetName, string[][] rows)
        {
            Func<int, string> col = c => ((char)('A' + c)).ToString();
            StringBuilder data = new StringBuilder();
            for (int r = 0; r < rows.Length; ++r)
            {
                data.AppendFormat("<row r=\"{0}\">", r + 1);
                for (int c = 0; c < rows[r].Length; ++c)
                {
                    double number;
                    if (double.TryParse(rows[r][c], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
                        data.AppendFormat("<c r=\"{0}{1}\"><v>{2}</v></c>", col(c), r + 1, rows[r][c]);
                    else
                        data.AppendFormat("<c r=\"{0}{1}\" t=\"inlineStr\"><is><t>{2}</t></is></c>", col(c), r + 1, System.Security.SecurityElement.Escape(rows[r][c]));
                }
                data.Append("</row>");
            }
            var parts = new Dictionary<string, string>
            {
                ["[Content_Types].xml"] = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>",
                ["_rels/.rels"] = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>",
                ["xl/workbook.xml"] = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"" + System.Security.SecurityElement.Escape(sheetName) + "\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>",
                ["xl/_rels/workbook.xml.rels"] = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>",
                ["xl/worksheets/sheet1.xml"] = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>" + data + "</sheetData></worksheet>"
            };
            return Zip(parts.ToDictionary(p => p.Key, p => Encoding.UTF8.GetBytes(p.Value)));
        }

        public static byte[] Zip(Dictionary<string, byte[]> entries)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                    foreach (var e in entries)
                        using (Stream s = zip.CreateEntry(e.Key).Open())
                            s.Write(e.Value, 0, e.Value.Length);
                return ms.ToArray();
            }
        }
        #endregion

        #region HTTP
        private class Reply
        {
            public int Status = 200;
            public string ContentType = "application/json";
            public byte[] Body;
            public string Location;
        }

        private static Reply Json(object o, int status = 200)
        {
            return new Reply { Status = status, Body = Encoding.UTF8.GetBytes(o is string ? (string)o : JsonConvert.SerializeObject(o)) };
        }

        private static Reply Bytes(byte[] b, string contentType)
        {
            return new Reply { Body = b, ContentType = contentType };
        }

        private void Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = _listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        private void Serve(HttpListenerContext ctx)
        {
            Reply reply;
            try
            {
                byte[] body;
                using (MemoryStream ms = new MemoryStream())
                {
                    ctx.Request.InputStream.CopyTo(ms);
                    body = ms.ToArray();
                }
                lock (_lock)
                {
                    Log.Add(ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery);
                    reply = Route(ctx.Request.HttpMethod, Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath), ctx.Request.QueryString, body)
                        ?? Json(new { title = "Not found: " + ctx.Request.Url.AbsolutePath }, 404);
                }
            }
            catch (Exception e)
            {
                reply = Json(new { title = e.Message, localizedMessage = e.Message }, 500);
            }
            try
            {
                ctx.Response.StatusCode = reply.Status;
                ctx.Response.ContentType = reply.ContentType;
                if (reply.Location != null)
                    ctx.Response.RedirectLocation = reply.Location;
                if (reply.Body != null)
                {
                    ctx.Response.ContentLength64 = reply.Body.Length;
                    ctx.Response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
                }
                ctx.Response.Close();
            }
            catch (Exception)
            {
                // The listener already answered (e.g. 411 for a body-less POST) or the client left.
            }
        }

        private static JObject Body(byte[] body)
        {
            return body.Length == 0 ? new JObject() : JObject.Parse(Encoding.UTF8.GetString(body));
        }

        private static List<JObject> For(Dictionary<string, List<JObject>> map, string cell)
        {
            List<JObject> l;
            if (!map.TryGetValue(cell ?? string.Empty, out l))
                map[cell ?? string.Empty] = l = new List<JObject>();
            return l;
        }

        private static string Stamp() { return DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"); }

        /// <summary>
        /// No path here checks credentials or the Bearer token issued below, so every request is
        /// answered as if authenticated, whereas the cloud services refuse calls without valid
        /// credentials.
        /// </summary>
        private Reply Route(string verb, string path, System.Collections.Specialized.NameValueCollection q, byte[] body)
        {
            byte[] file;
            string[] seg = path.Trim('/').Split('/');
            string last = seg[seg.Length - 1];
            bool post = verb == "POST";

            if ((verb == "GET" || verb == "POST") && Files.TryGetValue(path, out file))
                return Bytes(file, path.EndsWith(".xml") ? "application/xml" : "application/octet-stream");

            // Provider connect (the core's ConnectToProvider request).
            if (post && Encoding.UTF8.GetString(body).Contains("<req_ConnectToProvider>"))
                return new Reply { ContentType = "application/xml", Body = Encoding.UTF8.GetBytes("<res_ConnectToProvider><sID>" + NewId() + "</sID></res_ConnectToProvider>") };

            // The user home's structure (asked with the core's XML requests to the provider URL).
            if (post && Encoding.UTF8.GetString(body).Contains("<req_GetFuseStructureDef"))
                return new Reply { ContentType = "application/xml", Body = Encoding.UTF8.GetBytes(new XElement("res_GetFuseStructureDef", UserHome.Children<JObject>().Select(Cards)).ToString(SaveOptions.DisableFormatting)) };

            // Identity service: authorize hands out a code for the PKCE challenge, token checks it.
            if (path.EndsWith("/oauth2/v1/authorize"))
            {
                string code = "code" + NewId();
                // The challenge is stored without its code_challenge_method, and the code is
                // issued at once with no sign-in and no check of client_id or redirect_uri; a real
                // OAuth 2.0 server first authenticates the user.
                AuthCodes[code] = q["code_challenge"];
                return new Reply { Status = 302, Location = q["redirect_uri"] + "?code=" + code, Body = new byte[0] };
            }
            if (path.EndsWith("/oauth2/v1/token"))
            {
                var form = System.Web.HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body));
                string challenge;
                string verifier = form["code_verifier"] ?? string.Empty;
                // The verifier is always hashed the S256 way, so a code issued for a PKCE plain
                // challenge never redeems here; the client_id and redirect_uri sent with the form
                // are not compared either.
                string computed = Convert.ToBase64String(SHA256.Create().ComputeHash(Encoding.ASCII.GetBytes(verifier))).TrimEnd('=').Replace('+', '-').Replace('/', '_');
                if (form["grant_type"] != "authorization_code" || !AuthCodes.TryGetValue(form["code"] ?? string.Empty, out challenge) || challenge != computed)
                    return Json(new { error = "invalid_grant" }, 400);
                AuthCodes.Remove(form["code"]);
                // The access token is not stored, so nothing later recognises or expires it;
                // expires_in is only reported.
                return Json(new { access_token = "token" + NewId(), token_type = "Bearer", expires_in = 3600 });
            }

            // Reports.
            int ri = Array.IndexOf(seg, "reports");
            if (ri >= 0)
            {
                if (ri == seg.Length - 1)
                    return Json(new { items = Reports.Select(ReportItem), count = Reports.Count, hasMore = false, links = new[] { new { rel = "self", href = path } } });
                JObject report = Reports.FirstOrDefault(r => (string)r["reportId"] == seg[ri + 1]);
                if (report == null)
                    return Json(new { title = "No report " + seg[ri + 1] }, 404);
                if (ri + 2 == seg.Length)
                    return Json(ReportItem(report));
                JArray list;
                switch (seg[ri + 2])
                {
                    case "grids":
                        list = (JArray)report["grids"] ?? new JArray();
                        return Json(new { items = list, count = list.Count, hasMore = false });
                    case "prompts":
                        list = (JArray)report["prompts"] ?? new JArray();
                        return Json(new { items = list.Select(p => new { promptId = (string)p["promptId"], label = (string)p["label"], dimensionName = (string)p["dimensionName"],
                            allowMultipleSelections = (bool?)p["allowMultipleSelections"] ?? false, sourceType = (string)p["sourceType"],
                            suggestedMembers = (p["members"] ?? new JArray()).Values<string>().Select(Member), defaultSelection = (p["defaults"] ?? new JArray()).Values<string>().Select(Member) }),
                            count = list.Count, hasMore = false });
                    case "globalPov":
                        list = (JArray)report["pov"] ?? new JArray();
                        return Json(new { items = list.Select(d => new { name = (string)d["name"], hidden = false, suggestedMembers = (d["members"] ?? new JArray()).Values<string>().Select(Member) }),
                            count = list.Count, hasMore = false });
                    case "executedReport":
                        return Bytes(BuildXlsx((string)report["name"], ExecuteReport(report, q["prompts"], q["globalPov"])), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
                }
            }

            // Drill-through: the grid of the data behind the cell the query names (cell=...); the
            // columns whose values are all numbers are styled numeric (1-based).
            JObject drill;
            if (last == "drillthrough")
            {
                if (!DrillThrough.TryGetValue(q["cell"] ?? string.Empty, out drill))
                    return Json(new { title = "No drill-through data for " + q["cell"] }, 404);
                string[] columns = drill["columns"].Values<string>().ToArray();
                List<JArray> data = drill["rows"].Children<JArray>().ToList();
                var vals = new[] { columns }.Concat(data.Select(r => r.Select(v => Convert.ToString(((JValue)v).Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray())).ToArray();
                int[] numeric = Enumerable.Range(0, columns.Length).Where(c => data.Count > 0 && data.All(r => r[c].Type == JTokenType.Integer || r[c].Type == JTokenType.Float)).Select(c => c + 1).ToArray();
                return Json(new { slices = new { slice = new { rows = vals.Length, cols = columns.Length, data = new { range = new { vals, styles = new { numeric } } } } } });
            }

            // Prediction jobs, of the application the path names (and of the object type asked).
            int ai = Array.IndexOf(seg, "applications");
            string application = ai >= 0 && ai + 1 < seg.Length ? seg[ai + 1] : null;
            List<JObject> appJobs = Jobs.Where(j => string.Equals((string)j["application"], application, StringComparison.OrdinalIgnoreCase)).ToList();
            if (last == "objects" && application != null)
            {
                string type = q["q"] == null ? null : (string)JObject.Parse(q["q"])["objectType"];
                List<JObject> found = appJobs.Where(j => type == null || string.Equals((string)j["objectType"], type, StringComparison.OrdinalIgnoreCase)).ToList();
                return Json(new { items = found, totalResults = found.Count, hasMore = false });
            }
            if (last == "jobs" && post && application != null)
            {
                JObject run = Body(body);
                JobRuns.Add(run);
                JObject job = appJobs.FirstOrDefault(j => (string)j["name"] == (string)run["jobName"]);
                if (job == null)
                    return Json(new { title = "No job " + run["jobName"], localizedMessage = "No job " + run["jobName"] }, 404);
                // The job is marked Completed at once and nothing runs, whereas on the service a
                // job run goes on asynchronously and its status changes over time.
                job["jobRunStatus"] = "Completed";
                return Json(new { jobId = NewId(), status = -1 }, 201);
            }
            if (path.Contains("/autopredict/"))
            {
                string[] action = last.Split(':');
                JObject job = appJobs.FirstOrDefault(j => (string)j["id"] == action[0]);
                if (job == null)
                    return Json(new { title = "No job " + action[0], localizedMessage = "No job " + action[0] }, 404);
                if (verb == "DELETE")
                {
                    Jobs.Remove(job);
                    return new Reply { Status = 204 };
                }
                if (action.Length > 1 && action[1] == "duplicate")
                {
                    JObject copy = (JObject)job.DeepClone();
                    copy["id"] = "j" + NewId();
                    copy["name"] = job["name"] + " (copy)";
                    Jobs.Add(copy);
                    return Json(copy, 201);
                }
                if (action.Length > 1 && action[1] == "downloadReport")
                    return Bytes(Zip(new Dictionary<string, byte[]> { [(q["name"] ?? "report") + ".xlsx"] = BuildXlsx("Report", new[] { new[] { (string)job["name"], (string)job["jobRunStatus"] } }) }), "application/zip");
            }

            // Library artifacts.
            if (last == "artifacts" || (last == "upload" && seg.Length > 1 && seg[seg.Length - 2] == "artifacts"))
            {
                if (last == "upload")
                {
                    string folder = q["folder"] ?? string.Empty;
                    JObject parent = Artifacts.FirstOrDefault(a => (string)a["systemPath"] + "/" + (string)a["name"] == folder || (string)a["artifactId"] == folder);
                    JObject doc = Artifacts.FirstOrDefault(a => (string)a["artifactId"] == q["replace"]);
                    if (doc == null)
                        Artifacts.Add(doc = JObject.FromObject(new { artifactId = "a" + NewId(), type = "DocumentResourceType", folderType = "", parentId = parent == null ? "" : (string)parent["artifactId"] }));
                    doc["name"] = q["name"];
                    doc["description"] = q["description"];
                    doc["systemPath"] = folder;
                    doc["pathName"] = folder;
                    ArtifactContent[(string)doc["artifactId"]] = body;
                    return Json(doc, 201);
                }
                if (post)
                {
                    JObject folder = Body(body);
                    folder["artifactId"] = "a" + NewId();
                    folder["parentId"] = q["parentId"] ?? string.Empty;
                    folder["folderType"] = "NON_SYSTEM";
                    folder["systemPath"] = string.Empty;
                    Artifacts.Add(folder);
                    return Json(folder, 201);
                }
                string pid = q["parentId"] ?? string.Empty;
                return Json(new { items = Artifacts.Where(a => (string)a["parentId"] == pid) });
            }

            // PBCS document objects (save to a planning application's documents).
            if (path.Contains("/documents"))
                return Json(new { items = new[] { new { id = "doc1", name = "Documents", path = "/Documents", objectType = "FOLDER" } }, hasMore = false, totalResultsCount = 1 });

            // Search.
            if (last == "search")
            {
                string text = (q["q"] ?? string.Empty).ToLowerInvariant();
                List<JObject> hits = Forms.Where(f => ((string)f["name"]).ToLowerInvariant().Contains(text)).ToList();
                return Json(new { items = hits, totalResultsCount = hits.Count, hasMore = false });
            }

            // Cell notes, attachments and history.
            string cell = q["cell"];
            if (last == "notes")
            {
                List<JObject> notes = For(Notes, cell);
                if (post)
                {
                    JObject req = Body(body);
                    foreach (string id in req["delete"] ?? new JArray())
                        notes.RemoveAll(n => (string)n["id"] == id);
                    foreach (string text in req["add"] ?? new JArray())
                        notes.Add(JObject.FromObject(new { id = "n" + NewId(), text, user = (string)req["user"], timestamp = Stamp(), status = "0" }));
                }
                return Json(new { items = notes });
            }
            if (last == "content" && seg.Length > 1 && seg[seg.Length - 2] == "attachments")
                return AttachmentContent.TryGetValue(q["id"] ?? string.Empty, out file) ? Bytes(file, "application/octet-stream") : Json(new { title = "No file" }, 404);
            if (last == "attachments")
            {
                List<JObject> items = For(Attachments, cell);
                if (post)
                {
                    JObject req = Body(body);
                    foreach (string id in req["delete"] ?? new JArray())
                        items.RemoveAll(n => (string)n["id"] == id);
                    foreach (JObject u in req["update"] ?? new JArray())
                        foreach (JObject a in items.Where(a => (string)a["id"] == (string)u["id"]))
                        {
                            a["reference"] = u["reference"];
                            a["description"] = u["description"];
                        }
                    foreach (JObject a in req["add"] ?? new JArray())
                    {
                        string id = "t" + NewId();
                        if ((string)a["file"] != null)
                            AttachmentContent[id] = Convert.FromBase64String((string)a["file"]);
                        items.Add(JObject.FromObject(new { id, type = (string)a["type"], reference = (string)a["reference"], description = (string)a["description"], user = (string)req["user"], timestamp = Stamp() }));
                    }
                }
                return Json(new { items });
            }
            // History is never filled: Load reads none and adding notes or attachments records
            // none, so every cell's history comes back empty, whereas the service lists the
            // changes made to the cell.
            if (last == "history")
                return Json(new { items = For(History, cell) });

            // Repository web service (JSON calls).
            if (last == "biplus" && post)
                return Json(new { result = RepositoryCall(Body(body)) });

            return null;
        }

        private object RepositoryCall(JObject call)
        {
            JArray args = (JArray)call["args"];
            Func<int, string> id = i => (string)args[i]["identity"];
            switch ((string)call["method"])
            {
                case "login": return "session" + NewId();
                case "logout": return null;
                // The root folder here is simply the first repository entry in the data file,
                // whatever that entry is.
                case "getRootFolder": return Repository[0];
                case "getFolderMembersById": return Repository.Where(o => (string)o["parent"] == id(0)).ToArray();
                case "getRepositoryObjectById": return Repository.FirstOrDefault(o => (string)o["identifier"]["identity"] == id(0));
                case "createFolder":
                case "createDocument":
                    string newId = "o" + NewId();
                    bool folder = (string)call["method"] == "createFolder";
                    Repository.Add(JObject.FromObject(new { name = (string)args[0], identifier = new { identity = newId }, mimeType = folder ? "Category" : (string)args[2], hidden = false, parent = id(folder ? 2 : 4), content = folder ? null : (string)args[3] }));
                    return new { identity = newId };
                case "getContent": return Repository.First(o => (string)o["identifier"]["identity"] == id(0))["content"];
                case "deleteDocument": return Repository.RemoveAll(o => (string)o["identifier"]["identity"] == id(0)) > 0;
                case "renameDocument":
                    JObject obj = Repository.FirstOrDefault(o => (string)o["identifier"]["identity"] == id(0));
                    if (obj != null) obj["name"] = (string)args[1];
                    return obj != null;
            }
            throw new InvalidOperationException("Unknown method " + call["method"]);
        }
        #endregion
    }
}
