// Stand-in for the cloud services 002 (PritaLor) talks to over HTTP: the planning/reporting REST
// services (report lists, grids, prompts, POVs, executed reports as .xlsx, prediction jobs, search),
// the document library (folders, artifacts, upload), the extension update server (update lists and
// packages), the provider connect answer, the identity service's PKCE token exchange, the cell
// notes/attachments/history service and the repository web service. One HttpListener bound to
// 127.0.0.1 on a port from a setting (CLOUDSERVER_PORT, default 18402); all state is in memory.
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
        public readonly List<string> Log = new List<string>();

        public int Port { get; private set; }
        public string BaseUrl { get { return "http://127.0.0.1:" + Port; } }

        public static int PortFromSettings()
        {
            int port;
            return int.TryParse(Environment.GetEnvironmentVariable("CLOUDSERVER_PORT"), out port) ? port : DEFAULT_PORT;
        }

        public CloudServer(int port)
        {
            Port = port;
            Seed();
            _listener.Prefixes.Add(BaseUrl + "/");
        }

        public CloudServer Start()
        {
            _listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
            return this;
        }

        public void Dispose()
        {
            try { _listener.Stop(); _listener.Close(); } catch (Exception) { }
        }

        public static void Main(string[] args)
        {
            using (CloudServer server = new CloudServer(args.Length > 0 ? int.Parse(args[0]) : PortFromSettings()).Start())
            {
                Console.WriteLine("CloudServer listening on " + server.BaseUrl);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        #region Data
        private string NewId() { return (Interlocked.Increment(ref _nextId)).ToString(); }

        private void Seed()
        {
            foreach (var r in new[] { new[] { "r1", "Income Statement", "Quarterly income" }, new[] { "r2", "Balance Sheet", "Year end" } })
                Reports.Add(JObject.FromObject(new { reportId = r[0], id = r[0], name = r[1], description = r[2], path = "/Library/Reports", objectType = "REPORT",
                    links = new[] { new { rel = "self", href = "/epm/irest/v1/reports/" + r[0] } } }));
            Jobs.Add(JObject.FromObject(new { id = "j1", jobId = 1, name = "Revenue forecast", jobType = "AUTO PREDICT", srcCube = "Plan1", jobRunStatus = "Completed", modified = "2026-01-05" }));
            Jobs.Add(JObject.FromObject(new { id = "j2", jobId = 2, name = "Expense forecast", jobType = "AUTO PREDICT", srcCube = "Plan2", jobRunStatus = "Not run", modified = "2026-01-06" }));
            Artifacts.Add(JObject.FromObject(new { artifactId = "lib", name = "Library", type = "FolderResourceType", folderType = "SYSTEM", pathName = "", systemPath = "", parentId = "" }));
            Artifacts.Add(JObject.FromObject(new { artifactId = "my", name = "My Library", type = "FolderResourceType", folderType = "USER_MY_LIBRARY", pathName = "", systemPath = "/users/me", parentId = "" }));
            Artifacts.Add(JObject.FromObject(new { artifactId = "f1", name = "Budgets", type = "FolderResourceType", folderType = "NON_SYSTEM", pathName = "/users/me/My Library", systemPath = "/users/me/My Library", parentId = "my" }));
            Forms.Add(JObject.FromObject(new { id = "fm1", name = "Revenue Plan", objectType = "FORM", path = "/Forms/Revenue Plan", mimeType = "application/vnd.ms-excel" }));
            Forms.Add(JObject.FromObject(new { id = "fm2", name = "Revenue Deck", objectType = "DOCUMENT", path = "/Docs/Revenue Deck", mimeType = "application/vnd.openxmlformats-officedocument.presentationml.presentation" }));
            Repository.Add(JObject.FromObject(new { name = "root", identifier = new { identity = "root" }, mimeType = "Category", hidden = false, parent = "" }));
            Files["/updates/UpdateList.xml"] = Encoding.UTF8.GetBytes("<updates></updates>");
        }

        /// <summary>
        /// A one-sheet .xlsx holding the given rows (text cells).
        /// </summary>
        public static byte[] BuildXlsx(string sheetName, string[][] rows)
        {
            Func<int, string> col = c => ((char)('A' + c)).ToString();
            StringBuilder data = new StringBuilder();
            for (int r = 0; r < rows.Length; ++r)
            {
                data.AppendFormat("<row r=\"{0}\">", r + 1);
                for (int c = 0; c < rows[r].Length; ++c)
                    data.AppendFormat("<c r=\"{0}{1}\" t=\"inlineStr\"><is><t>{2}</t></is></c>", col(c), r + 1, System.Security.SecurityElement.Escape(rows[r][c]));
                data.Append("</row>");
            }
            var parts = new Dictionary<string, string>
            {
                ["[Content_Types].xml"] = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>",
                ["_rels/.rels"] = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>",
                ["xl/workbook.xml"] = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"" + sheetName + "\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>",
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
                return new Reply { ContentType = "application/xml", Body = Encoding.UTF8.GetBytes("<res_GetFuseStructureDef><card id=\"home\" label=\"Home\"><card id=\"recent\" label=\"Recent\"/></card></res_GetFuseStructureDef>") };

            // Identity service: authorize hands out a code for the PKCE challenge, token checks it.
            if (path.EndsWith("/oauth2/v1/authorize"))
            {
                string code = "code" + NewId();
                AuthCodes[code] = q["code_challenge"];
                return new Reply { Status = 302, Location = q["redirect_uri"] + "?code=" + code, Body = new byte[0] };
            }
            if (path.EndsWith("/oauth2/v1/token"))
            {
                var form = System.Web.HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body));
                string challenge;
                string verifier = form["code_verifier"] ?? string.Empty;
                string computed = Convert.ToBase64String(SHA256.Create().ComputeHash(Encoding.ASCII.GetBytes(verifier))).TrimEnd('=').Replace('+', '-').Replace('/', '_');
                if (form["grant_type"] != "authorization_code" || !AuthCodes.TryGetValue(form["code"] ?? string.Empty, out challenge) || challenge != computed)
                    return Json(new { error = "invalid_grant" }, 400);
                AuthCodes.Remove(form["code"]);
                return Json(new { access_token = "token" + NewId(), token_type = "Bearer", expires_in = 3600 });
            }

            // Reports.
            int ri = Array.IndexOf(seg, "reports");
            if (ri >= 0)
            {
                if (ri == seg.Length - 1)
                    return Json(new { items = Reports, count = Reports.Count, hasMore = false, links = new[] { new { rel = "self", href = path } } });
                JObject report = Reports.FirstOrDefault(r => (string)r["reportId"] == seg[ri + 1]);
                if (report == null)
                    return Json(new { title = "No report " + seg[ri + 1] }, 404);
                if (ri + 2 == seg.Length)
                    return Json(report);
                switch (seg[ri + 2])
                {
                    case "grids":
                        return Json(new { items = new[] { new { gridId = "g1", name = "Grid1", datasourceName = "Plan1" } }, count = 1, hasMore = false });
                    case "prompts":
                        return Json(new { items = new[] { new { promptId = "p1", label = "Entity", dimensionName = "Entity", allowMultipleSelections = true, sourceType = "DIMENSION",
                            suggestedMembers = new[] { new { memberId = "E1", name = "East", alias = "East" }, new { memberId = "W1", name = "West", alias = "West" } },
                            defaultSelection = new[] { new { memberId = "E1", name = "East", alias = "East" } } } }, count = 1, hasMore = false });
                    case "globalPov":
                        return Json(new { items = new[] { new { name = "Year", hidden = false, suggestedMembers = new[] { new { memberId = "FY26", name = "FY26", alias = "FY26" } } } }, count = 1, hasMore = false });
                    case "executedReport":
                        return Bytes(BuildXlsx((string)report["name"], new[] { new[] { (string)report["name"] }, new[] { "Entity", q["prompts"] ?? "" }, new[] { "Year", q["globalPov"] ?? "" }, new[] { "Revenue", "1000" } }),
                            "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
                }
            }

            // Drill-through: the grid of the data behind a cell.
            if (last == "drillthrough")
                return Json(new { slices = new { slice = new { rows = 3, cols = 2, data = new { range = new { vals = new[] { new[] { "Account", "Amount" }, new[] { "Sales", "600" }, new[] { "Services", "400" } }, styles = new { numeric = new[] { 2 } } } } } } });

            // Prediction jobs.
            if (last == "objects" && path.Contains("/applications/"))
                return Json(new { items = Jobs, totalResults = Jobs.Count, hasMore = false });
            if (last == "jobs" && post)
            {
                JObject run = Body(body);
                JobRuns.Add(run);
                JObject job = Jobs.FirstOrDefault(j => (string)j["name"] == (string)run["jobName"]);
                if (job != null)
                    job["jobRunStatus"] = "Completed";
                return Json(new { jobId = NewId(), status = -1 }, 201);
            }
            if (path.Contains("/autopredict/"))
            {
                string[] action = last.Split(':');
                JObject job = Jobs.FirstOrDefault(j => (string)j["id"] == action[0]);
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
