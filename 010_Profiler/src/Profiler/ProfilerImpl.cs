/*
 * Logs a client's activity as XML, one session per client id: a folder under a per-user profile
 * directory that holds diagnostics.xml plus xml and screenshots subfolders. ProfilerImpl is the
 * COM entry point. Init builds the client id, and its first write makes GetFile create a
 * FileEntry, which finds the folder through the registry and opens the file; nodes, bodies and
 * screenshots are then appended while the session is Active. HTTP traffic arrives as a request and
 * then a response, matched by trace id; the response writes the body files and a JSON metadata
 * file built from MetadataAndHeaders, then raises the trace event. Sessions, open nodes, pending
 * requests and the entry counter are static, shared by every instance under profiler_lock, and
 * CookieEntry parses cookie header text for the metadata.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using Profiler.Properties;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Security;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Windows.Forms;
using System.Xml.Xsl;


namespace Profiler
{
    /// <summary>
    /// The diagnostics logger behind IProfiler2, created by ProgId or with new. All instances share
    /// one set of session files by client id; traffic events are raised on the first instance
    /// (_instance), which TraceTool listens to.
    /// </summary>
    [ComVisible(true)]
    [Guid("5D0E3F0E-16E1-4318-A790-5D74495AFB0F")]
    [ProgId("Profiler.ProfilerImpl")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ProfilerImpl : TraceEventPublisher, IProfiler2
    {
        /// <summary>
        /// The same states track a session's file (FileEntry.m_state) and, reusing Active and
        /// ErrorOpenFile, each of its xml and screenshots subfolders; only Active lets entries be
        /// written, and Stopped is entered and left only through StopProfiling and ResumeProfiling.
        /// </summary>
        public enum State { BeforeFileOpen, FileOpening, ErrorOpenFile, Active, Stopped, FileClosed }

        /// <summary>
        /// Set by the first constructor call and never replaced, so every later instance raises its
        /// trace events through the first one.
        /// </summary>
        internal static ProfilerImpl _instance;
        /// <summary>
        /// Guards the static dictionaries, the id counter and every stream write; FileEntry takes
        /// it too, and GetFile holds it for the whole time a new session is being opened.
        /// </summary>
        internal static readonly object profiler_lock = new object();
        /// <summary>
        /// Sessions by client id. An entry is added before its file is opened and is never removed,
        /// so a session that failed to open or was closed keeps that state for the life of the
        /// process and is not opened again.
        /// </summary>
        static readonly Dictionary<string, FileEntry> m_files = new Dictionary<string, FileEntry>();
        // open node id -> client id and closing tag
        static readonly Dictionary<long, KeyValuePair<string, string>> m_nodes = new Dictionary<long, KeyValuePair<string, string>>();
        // trace id -> request metadata and body, until the response comes
        static readonly Dictionary<int, KeyValuePair<MetadataAndHeaders, string>> m_requests = new Dictionary<int, KeyValuePair<MetadataAndHeaders, string>>();
        /// <summary>
        /// One counter for the whole process, so ids of profile nodes and of xml body files never
        /// repeat, even across sessions.
        /// </summary>
        static long m_lastEntryId;
        /// <summary>
        /// Client id of the most recently opened session, the one CreateArchive packs; null until
        /// any session has been opened.
        /// </summary>
        static string m_lastClientId;
        /// <summary>
        /// Static, so all instances share one trace window at a time.
        /// </summary>
        static TraceTool m_traceTool;

        /// <summary>
        /// The lock makes the check and the assignment one step, so two instances created at once
        /// on different threads cannot both become _instance.
        /// </summary>
        public ProfilerImpl()
        {
            lock (profiler_lock)
            {
                if (_instance == null)
                {
                    _instance = this;
                }
            }
        }

        /// <summary>
        /// Clearing the field makes the next ShowTraceDialog build a new window instead of reusing
        /// the closed one.
        /// </summary>
        internal void OnTraceToolClosing()
        {
            m_traceTool = null;
        }

        /// <summary>
        /// Reuses the existing window if there is one; Activate brings it to the front when it was
        /// already shown behind other windows.
        /// </summary>
        public void ShowTraceDialog()
        {
            if (m_traceTool == null)
            {
                m_traceTool = new TraceTool();
            }
            m_traceTool.Show();
            m_traceTool.Activate();
        }

        // The session of a client id, opened on first use.
        static FileEntry GetFile(string clientId)
        {
            lock (profiler_lock)
            {
                FileEntry file;
                // Lookup and creation happen under one lock, so two threads asking for the same
                // new client id get the same FileEntry and its file is opened once; other logging
                // threads wait until the folders and diagnostics.xml exist.
                if (!m_files.TryGetValue(clientId, out file))
                {
                    // The entry is stored before OpenFile runs, so when opening fails later calls
                    // still find it, in ErrorOpenFile state, and skip writing rather than retry.
                    m_files[clientId] = file = new FileEntry();
                    file.OpenFile(ref clientId);
                    m_lastClientId = clientId;
                }
                return file;
            }
        }

        /// <summary>
        /// Every entry goes through GetFile, so writing for an unknown client id first creates and
        /// opens its session; AddEntry then drops the text unless that session is Active.
        /// </summary>
        static void Write(string clientId, string str2write)
        {
            GetFile(clientId).AddEntry(ref str2write);
        }

        /// <summary>
        /// Converts any value to text and escapes XML special characters, so "a&lt;b &amp; c"
        /// becomes "a&amp;lt;b &amp;amp; c"; a null value becomes an empty string.
        /// </summary>
        static string Esc(object value)
        {
            return System.Security.SecurityElement.Escape(Convert.ToString(value)) ?? "";
        }

        /// <summary>
        /// Takes the next id under the lock and, for a node left open, records its client and tag
        /// so CloseProfileNode can later write the matching end tag; a node closed at once is not
        /// recorded. The text is written after the lock is released. For example tag "node",
        /// content "&lt;arg&gt;1&lt;/arg&gt;" and close false write &lt;node id="7"
        /// time="..."...&gt;&lt;arg&gt;1&lt;/arg&gt; and a newline, leaving the element open.
        /// </summary>
        long OpenNode(string clientId, string tag, string attributes, string content, bool close)
        {
            long entryID;
            lock (profiler_lock)
            {
                entryID = ++m_lastEntryId;
                if (!close)
                {
                    m_nodes[entryID] = new KeyValuePair<string, string>(clientId, tag);
                }
            }
            Write(clientId, "<" + tag + " id=\"" + entryID + "\" time=\"" + DateTime.Now.ToString("o") + "\"" + attributes + ">" + content + (close ? "</" + tag + ">\n" : "\n"));
            return entryID;
        }

        /// <summary>
        /// Same as OpenProfileNodeArg with no arguments, so the node gets no &lt;arg&gt; children.
        /// </summary>
        public long OpenProfileNode(string clientId, string functionName, string extensionName, string fileName, long lineNum)
        {
            return OpenProfileNodeArg(clientId, functionName, extensionName, fileName, lineNum, null);
        }

        /// <summary>
        /// Each argument becomes an escaped &lt;arg&gt; child in the given order, and a null array
        /// gives none. The line number is written as a plain number and the other attributes are
        /// escaped. The node stays open until CloseProfileNode gets the returned id.
        /// </summary>
        public long OpenProfileNodeArg(string clientId, string functionName, string extensionName, string fileName, long lineNum, object[] args)
        {
            string content = "";
            foreach (object arg in args ?? new object[0])
            {
                content += "<arg>" + Esc(arg) + "</arg>";
            }
            return OpenNode(clientId, "node", " function=\"" + Esc(functionName) + "\" extension=\"" + Esc(extensionName) + "\" file=\"" + Esc(fileName) + "\" line=\"" + lineNum + "\"", content, false);
        }

        /// <summary>
        /// Builds extra attributes from a two-column array, column 0 the attribute name and column
        /// 1 its value. Rows with a null or empty name are skipped, and only the value is escaped:
        /// {{"user","a&amp;b"},{"","x"}} with extension "E" gives extension="E" user="a&amp;amp;b".
        /// The text is escaped as element content; bCloseImmidiately writes the end tag at once and
        /// leaves no record for CloseProfileNode.
        /// </summary>
        public long OpenProfileNodeStr(string clientId, string extensionName, string tagName, string[,] args, bool bCloseImmidiately, string text)
        {
            string attributes = " extension=\"" + Esc(extensionName) + "\"";
            for (int i = 0; args != null && i < args.GetLength(0); i++)
            {
                if (!string.IsNullOrEmpty(args[i, 0]))
                {
                    attributes += " " + args[i, 0] + "=\"" + Esc(args[i, 1]) + "\"";
                }
            }
            return OpenNode(clientId, tagName, attributes, Esc(text), bCloseImmidiately);
        }

        /// <summary>
        /// An unknown or already closed id returns quietly, so each open node gets at most one end
        /// tag; the record is removed under the lock before writing. Closing id 7 of tag "node"
        /// with elapsed 15 writes &lt;close id="7" elapsed="15"&gt;text&lt;/close&gt;&lt;/node&gt;
        /// and a newline.
        /// </summary>
        public void CloseProfileNode(long entryID, long elapsedTime, string text)
        {
            KeyValuePair<string, string> node;
            lock (profiler_lock)
            {
                if (!m_nodes.TryGetValue(entryID, out node))
                {
                    return;
                }
                m_nodes.Remove(entryID);
            }
            Write(node.Key, "<close id=\"" + entryID + "\" elapsed=\"" + elapsedTime + "\">" + Esc(text) + "</close></" + node.Value + ">\n");
        }

        /// <summary>
        /// Returns the state's name, such as "Active" or "ErrorOpenFile"; an unknown client id has
        /// its session opened first.
        /// </summary>
        public string Test(string clientID)
        {
            return GetFile(clientID).m_state.ToString();
        }

        // The client id names the session folder: extension, process id and process start time.
        public string Init(string extName, int pid, int startTimeHigh, int startTimeLow, int type)
        {
            // Rebuilds a 64-bit FILETIME from two 32-bit halves. The cast to uint stops the low
            // half from sign-extending: high 1 and low -1 give 0x1FFFFFFFF, whereas a plain int -1
            // would widen to all ones and wipe out the high half in the OR.
            DateTime start = DateTime.FromFileTimeUtc(((long)startTimeHigh << 32) | (uint)startTimeLow).ToLocalTime();
            // Two clients with the same name, pid and start second get the same id and therefore
            // share one session; the colons in the time become dots only in the folder name.
            string clientId = extName + "_" + pid + "_" + start.ToString("yyyy-MM-dd HH:mm:ss");
            // Writing this self-closed session node is what opens the session's folder and file
            // through GetFile.
            OpenNode(clientId, "session", " client=\"" + Esc(extName) + "\" pid=\"" + pid + "\" type=\"" + type + "\"", "", true);
            return clientId;
        }

        /// <summary>
        /// Writes the closing &lt;/body&gt; only when the file was Active or Stopped and then marks
        /// it FileClosed; since the entry stays in the session table, that client id writes nothing
        /// more in this process.
        /// </summary>
        public void CloseFile(string clientId)
        {
            GetFile(clientId).CloseFile();
        }

        /// <summary>
        /// Only Active changes to Stopped; entries and bodies are then skipped while node ids are
        /// still taken, so a node opened before the stop and closed after it has only its opening
        /// part in the file.
        /// </summary>
        public void StopProfiling(string clientId)
        {
            FileEntry file = GetFile(clientId);
            if (file.m_state == State.Active)
            {
                file.m_state = State.Stopped;
            }
        }

        /// <summary>
        /// Only Stopped returns to Active; a session that failed to open or was closed keeps its
        /// state.
        /// </summary>
        public void ResumeProfiling(string clientId)
        {
            FileEntry file = GetFile(clientId);
            if (file.m_state == State.Stopped)
            {
                file.m_state = State.Active;
            }
        }

        // Bodies go to the session's xml folder; the diagnostics file links to them.
        void ProfileXML(string clientId, string extensionName, string tag, string headerStr, byte[] bytes)
        {
            // Needs an Active session and a usable xml folder; otherwise nothing is written and no
            // id is taken.
            FileEntry file = GetFile(clientId);
            if (file.m_state != State.Active || file.GetProfileXMLDir() == "")
            {
                return;
            }
            long entryID;
            lock (profiler_lock)
            {
                // The body shares the node id counter, so a body file named with id 12 and a node
                // with id 12 never both exist.
                entryID = ++m_lastEntryId;
            }
            // The file is written by absolute path under the xml folder, but the diagnostics entry
            // links to it relative to the session folder, e.g. "xml/12_request.xml", so the link
            // still resolves inside an archive; headerStr is escaped and becomes the element
            // content.
            string fileName = entryID + "_" + tag + ".xml";
            File.WriteAllBytes(file.GetProfileXMLDir() + fileName, bytes);
            Write(clientId, "<" + tag + " id=\"" + entryID + "\" extension=\"" + Esc(extensionName) + "\" file=\"xml/" + fileName + "\">" + Esc(headerStr) + "</" + tag + ">\n");
        }

        /// <summary>
        /// Copies only the first nBytes of the buffer; a count larger than the array makes
        /// Array.Copy throw, and a negative count fails when the array is allocated.
        /// </summary>
        public void ProfileRequestXML(string clientId, string extensionName, string headerStr, int nBytes, byte[] request)
        {
            byte[] bytes = new byte[nBytes];
            Array.Copy(request, bytes, nBytes);
            ProfileXML(clientId, extensionName, "request", headerStr, bytes);
        }

        public void ProfileResponseXML(string clientId, string extensionName, string headerStr, int nBytes, byte[] response)
        {
            byte[] bytes = new byte[nBytes];
            Array.Copy(response, bytes, nBytes);
            ProfileXML(clientId, extensionName, "response", headerStr, bytes);
        }

        /// <summary>
        /// The string is stored as UTF-8, and a null string gives an empty file.
        /// </summary>
        public void ProfileResponseXMLAsString(string clientId, string extensionName, string headerStr, string response)
        {
            ProfileXML(clientId, extensionName, "response", headerStr, System.Text.Encoding.UTF8.GetBytes(response ?? ""));
        }

        /// <summary>
        /// The file name is the local time to the millisecond, and the link is relative to the
        /// session folder. The node is written even when DoScreenshot could not save the image.
        /// </summary>
        public void ProfileScreenShot(string clientId, string extensionName)
        {
            FileEntry file = GetFile(clientId);
            if (file.m_state != State.Active || file.GetProfilePicDir() == "")
            {
                return;
            }
            string fileName = DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".png";
            DoScreenshot(file.GetProfilePicDir() + fileName);
            OpenNode(clientId, "screenshot", " extension=\"" + Esc(extensionName) + "\" file=\"screenshots/" + fileName + "\"", "", true);
        }

        /// <summary>
        /// Captures only the primary screen at its full size into a PNG. Any failure, in capture or
        /// save, is shown in a message box and not passed to the caller.
        /// </summary>
        public void DoScreenshot(string fileName)
        {
            try
            {
                System.Drawing.Rectangle bounds = Screen.PrimaryScreen.Bounds;
                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(bounds.Width, bounds.Height))
                {
                    using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                    {
                        g.CopyFromScreen(bounds.Location, System.Drawing.Point.Empty, bounds.Size);
                    }
                    bitmap.Save(fileName, ImageFormat.Png);
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Strings.STR_ERROR_CANNOT_SAVE_SCREENSHOT, Strings.STR_ERROR);
            }
        }

        /// <summary>
        /// Opens the session if needed and reports only whether its folder exists on disk.
        /// </summary>
        public bool SetProfilerFolderPath(string clientId)
        {
            return Directory.Exists(GetFile(clientId).GetSessionDir());
        }

        // Zips the latest session under a top folder named after the zip, as TraceTool imports it.
        public bool CreateArchive(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                MessageBox.Show(Strings.STR_FILE_NAME_EMPTY, Strings.STR_ERROR);
                return false;
            }
            if (File.Exists(fileName))
            {
                MessageBox.Show(Strings.STR_FILE_NAME_ALREADY_EXISTS, Strings.STR_ERROR);
                return false;
            }
            // No session has been opened in this process yet, so there is nothing to pack.
            if (m_lastClientId == null)
            {
                MessageBox.Show(Strings.STR_FOLDER_NAME_EMPTY, Strings.STR_ERROR);
                return false;
            }
            string dir = GetFile(m_lastClientId).GetSessionDir();
            // ZipFile.Open in Create mode fails on an existing file; the check above reports that
            // case with a message instead.
            using (ZipArchive zip = ZipFile.Open(fileName, ZipArchiveMode.Create))
            {
                // Every file under the session folder is added, xml and screenshots included.
                // Entry names put the zip's name without extension as the top folder and the path
                // below the session folder with forward slashes: "...\session\xml\5_req.xml"
                // packed into "out.zip" becomes "out/xml/5_req.xml"; the +1 skips the separator
                // after the folder.
                foreach (string path in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                {
                    // FileShare.ReadWrite is needed because the session's writer still has
                    // diagnostics.xml open for writing; a narrower share mode would make opening
                    // that file fail.
                    using (Stream from = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (Stream to = zip.CreateEntry(Path.GetFileNameWithoutExtension(fileName) + "/" + path.Substring(dir.Length + 1).Replace('\\', '/')).Open())
                    {
                        from.CopyTo(to);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Always returns false.
        /// </summary>
        public bool Masking()
        {
            return false;
        }

        /// <summary>
        /// True only while Active; Stopped, closed and failed sessions all report false, and an
        /// unknown client id has its session opened first.
        /// </summary>
        public bool IsEnabled(string clientId)
        {
            return GetFile(clientId).m_state == State.Active;
        }

        /// <summary>
        /// Records only a self-closed document entry with the extension and the numeric application
        /// type.
        /// </summary>
        public void SaveDocument(string clientId, string extensionName, int officeAppType)
        {
            OpenNode(clientId, "document", " extension=\"" + Esc(extensionName) + "\" app=\"" + officeAppType + "\"", "", true);
        }

        // The request waits for its response, which writes the metadata file and raises the event.
        public void ProfileRequest(string clientId, string extensionName, int traceId, string requestMetadataAndHeader, string body)
        {
            // The parsed result is copied before any field is set, because FromString hands back
            // the shared empty template for empty input and changing it would alter every later
            // empty parse. The copy carries the scalar fields only, not header lists, cookies or
            // binary flags.
            MetadataAndHeaders metadata = new MetadataAndHeaders(MetadataAndHeaders.FromString(requestMetadataAndHeader));
            metadata.traceId = traceId;
            // A sequence number of 0 means none was given; the trace id takes its place and later
            // names the metadata file.
            if (metadata.sequenceNum == 0)
            {
                metadata.sequenceNum = traceId;
            }
            if (metadata.requestDateTime == null || metadata.requestDateTime == "")
            {
                metadata.requestDateTime = DateTime.Now.ToString("o");
            }
            // The body file name depends only on trace id and body; WriteBody gives null when
            // there is no xml folder or no body, and that null is stored as the request file name.
            metadata.requestFileName = WriteBody(GetRequestFileName(clientId, traceId, metadata.url, body, metadata.requestHeaders), body);
            // A second request with the same trace id before its response replaces the first one.
            lock (profiler_lock)
            {
                m_requests[traceId] = new KeyValuePair<MetadataAndHeaders, string>(metadata, body);
            }
        }

        public void ProfileResponse(string clientId, string extensionName, int traceId, int httpStatus, string metadataAndResponseHeader, string body, string fileName)
        {
            // The parsed response is only read here, never changed, so the shared template
            // FromString may return stays intact.
            MetadataAndHeaders response = MetadataAndHeaders.FromString(metadataAndResponseHeader);
            KeyValuePair<MetadataAndHeaders, string> request;
            lock (profiler_lock)
            {
                // Removing the pending request means a second response with the same id finds
                // nothing and takes the branch below.
                if (m_requests.TryGetValue(traceId, out request))
                {
                    m_requests.Remove(traceId);
                }
                else
                {
                    // With no matching request, the metadata is a copy of the response itself with
                    // the trace id also used as sequence number, and there is no request body.
                    request = new KeyValuePair<MetadataAndHeaders, string>(new MetadataAndHeaders(response) { traceId = traceId, sequenceNum = traceId }, null);
                }
            }
            MetadataAndHeaders metadata = request.Key;
            metadata.responseDateTime = string.IsNullOrEmpty(response.responseDateTime) ? DateTime.Now.ToString("o") : response.responseDateTime;
            // A non-empty fileName marks a binary response: that name is recorded as the response
            // file and no body file is written.
            bool binary = !string.IsNullOrEmpty(fileName);
            metadata.AddResponse(httpStatus, response.responseHeaders, fileName, binary);
            if (!binary)
            {
                metadata.responseFileName = WriteBody(GetResponseFileName(clientId, traceId, metadata.url, body, response.responseHeaders), body);
            }
            // The JSON file goes to the xml folder only when there is one, named after the
            // sequence number, e.g. "5_metadata.json".
            string dir = GetFilesDirPath(clientId);
            if (dir != "")
            {
                // JObject.FromObject serializes the public properties; the two cookie lists are
                // removed afterwards, so the file holds headers but no parsed cookies.
                Newtonsoft.Json.Linq.JObject json = Newtonsoft.Json.Linq.JObject.FromObject(metadata);
                json.Remove("RequestCookies");
                json.Remove("ResponseCookies");
                File.WriteAllText(dir + metadata.sequenceNum + "_metadata.json", json.ToString());
            }
            // The event always goes out through the first instance, even when no metadata file was
            // written; a binary response sends a null body.
            _instance.FireTraceEntryEvent(metadata, binary ? null : body, metadata.responseFileName, request.Value, metadata.requestFileName);
        }

        static string WriteBody(string fileName, string body)
        {
            // "" means the session has no xml folder; otherwise the body is written as text and
            // replaces any file of that name.
            if (fileName == "" || body == null)
            {
                return null;
            }
            File.WriteAllText(fileName, body);
            return fileName;
        }

        // <trace id>_<root element>.xml for an XML body (so "5_req_Open.xml" gives the type "req_Open"), else <trace id>_<kind>.txt
        static string GetBodyFileName(string clientId, int traceId, string body, string kind)
        {
            string dir = GetFile(clientId).GetProfileXMLDir();
            if (dir == "")
            {
                return "";
            }
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // With no resolver, DTDs and external references in the body are not fetched while
                // it is parsed.
                doc.XmlResolver = null;
                doc.LoadXml(body);
                // Body "<Envelope>..." with trace id 5 gives "<xml folder>5_Envelope.xml";
                // LocalName drops any prefix, so "<s:Envelope>" gives the same name.
                return dir + traceId + "_" + doc.DocumentElement.LocalName + ".xml";
            }
            catch (Exception)
            {
                // Any body that does not parse, such as plain text or JSON, falls back to "<xml
                // folder>5_request.txt" or "5_response.txt".
                return dir + traceId + "_" + kind + ".txt";
            }
        }

        /// <summary>
        /// url and headerStr are not used; only trace id and body decide the name.
        /// </summary>
        public string GetRequestFileName(string clientId, int traceId, string url, string body, string headerStr)
        {
            return GetBodyFileName(clientId, traceId, body, "request");
        }

        /// <summary>
        /// Same as GetRequestFileName with the kind "response".
        /// </summary>
        public string GetResponseFileName(string clientId, int traceId, string url, string body, string headerStr)
        {
            return GetBodyFileName(clientId, traceId, body, "response");
        }

        /// <summary>
        /// The session's xml folder with a trailing separator, or "" when it cannot be used.
        /// </summary>
        public string GetFilesDirPath(string clientId)
        {
            return GetFile(clientId).GetProfileXMLDir();
        }
    }

    ////////////// COOKIES support //////////////
    public class CookieEntry
    {
        /// <summary>
        /// The raw text as given; the parsed fields below are filled by ParseCookie on the first
        /// property read.
        /// </summary>
        string m_cookieString;
        string m_name;
        string m_value;

        string m_path;
        string m_domain;
        bool m_httpOnly = false;

        /// <summary>
        /// The attribute makes Json.NET use this constructor when creating the object from JSON.
        /// </summary>
        [JsonConstructorAttribute]
        internal CookieEntry(string cookieString)
        {
            m_cookieString = cookieString;
        }
        /// <summary>
        /// Returns the raw text, not a string rebuilt from the parsed parts.
        /// </summary>
        public override string ToString()
        {
            return m_cookieString;
        }
        //Example for cookie string:  TS0199ab56=018af99f9936f21cd9d23b4631c0b0e2e33acbc1f06b4b7d1b7c03dacc7e04ab032f288e; path=/
        // or: JSESSIONID=NKOywn191PcEG6bS4t0Y_t32.localhost; path=/; HttpOnly
        // even: Set-Cookie	TS0199ab56=019623c85ff6d11b6209c9dd215ef5621c4df2b081e5427480f555d139234696eb2e438220; Path=/; Secure; HttpOnly
        internal void ParseCookie(string cookieString)
        {
            // A null string leaves every field unset, so each property read parses again and gets
            // null or false.
            if (cookieString == null)
            {
                return;
            }
            // Everything before the first '=' is the name, untrimmed, so a leading space, as in
            // text taken right after "Set-Cookie:", stays in it. Text with no '=' is all name,
            // with an empty value.
            int iEqual = cookieString.IndexOf('=');
            if (iEqual == -1)
            {
                m_name = cookieString;
                m_value = "";
                return;
            }
            m_name = cookieString.Substring(0, iEqual);
            // "name=" ends at the '=' and gets an empty value; otherwise the rest is split at ';'
            // below.
            if (iEqual == (cookieString.Length - 1))
            {
                m_value = "";
                return;
            }
            // "JSESSIONID=abc; path=/; HttpOnly" gives name "JSESSIONID", value "abc", then the
            // parts " path=/" and " HttpOnly".
            string[] nameValue = cookieString.Substring(iEqual + 1, cookieString.Length - iEqual - 1).Split(new char[] { ';' });
            m_value = nameValue[0];
            for (int iParams = 1; iParams < nameValue.Length; iParams++)
            {
                // Attribute names are trimmed and match only in the two listed spellings; values
                // are not trimmed and are cut at a second '=', and other attributes such as Secure
                // are ignored. A bare "path" with no '=' sets the path to null.
                string[] parsedParam = nameValue[iParams].Split(new char[] { '=' });
                switch (parsedParam[0].Trim())
                {
                    case "path":
                    case "Path":
                        m_path = (parsedParam.Length > 1 && parsedParam[1] != null) ? parsedParam[1] : null;
                        break;
                    case "domain":
                    case "Domain":
                        m_domain = (parsedParam.Length > 1 && parsedParam[1] != null) ? parsedParam[1] : null;
                        break;
                    case "httpOnly":
                    case "HttpOnly":
                        m_httpOnly = true;
                        break;
                }
            }
        }
        /// <summary>
        /// Every getter uses a null name to mean "not parsed yet", so setting Name first keeps the
        /// raw text from ever being parsed.
        /// </summary>
        public string Name
        {
            get
            {
                if (m_name == null)
                {
                    ParseCookie(m_cookieString);
                }
                return m_name;
            }
            set { m_name = value; }
        }
        /// <summary>
        /// Parses on first read like Name; after a parse that found no '=' the value is "".
        /// </summary>
        public string Value
        {
            get
            {
                if (m_name == null)
                {
                    ParseCookie(m_cookieString);
                }
                return m_value;
            }
            set { m_value = value; }
        }
        /// <summary>
        /// These three are left out of the JSON when they hold their default, null or false.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Path
        {
            get
            {
                if (m_name == null)
                {
                    ParseCookie(m_cookieString);
                }
                return m_path;
            }
            set { m_path = value; }
        }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public string Domain
        {
            get
            {
                if (m_name == null)
                {
                    ParseCookie(m_cookieString);
                }
                return m_domain;
            }
            set { m_domain = value; }
        }
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool HttpOnly
        {
            get
            {
                if (m_name == null)
                {
                    ParseCookie(m_cookieString);
                }
                return m_httpOnly;
            }
            set { m_httpOnly = value; }
        }
    }

    /// <summary>
    /// One session: its folder, the diagnostics.xml writer and its state, and the xml and
    /// screenshots subfolders, each with its own state so that one failing folder does not stop the
    /// other or the file.
    /// </summary>
    class FileEntry
    {
        ProfilerImpl.State m_XmlDirState = ProfilerImpl.State.BeforeFileOpen;
        ProfilerImpl.State m_PicDirState = ProfilerImpl.State.BeforeFileOpen;
        /// <summary>
        /// Key under HKEY_CURRENT_USER holding the ProfilePath value.
        /// </summary>
        static string m_registryPath = "SOFTWARE\\Hyperion Solutions\\HyperionSmartView\\Options";
        /// <summary>
        /// Session folder without a trailing separator; "" until SetSessionDir runs.
        /// </summary>
        string m_path = "";
        string m_XMLpath = "";
        string m_PicPath = "";
        /// <summary>
        /// Full path of diagnostics.xml once OpenFile has run.
        /// </summary>
        public string m_fileName = null;
        public StreamWriter m_streamWriter = null;
        public ProfilerImpl.State m_state = ProfilerImpl.State.BeforeFileOpen;

        public FileEntry() { }
        /// <summary>
        /// Runs once: any state other than BeforeFileOpen returns at once. FileOpening marks the
        /// work in progress; the end state is Active or ErrorOpenFile. The ref parameter is only
        /// read by SetSessionDir.
        /// </summary>
        public void OpenFile(ref string clientID)
        {
            if (m_state != ProfilerImpl.State.BeforeFileOpen)
            {
                return;
            }
            m_state = ProfilerImpl.State.FileOpening;
            SetSessionDir(ref clientID);
            m_fileName = "diagnostics.xml";

            // GetDir returns "" and sets ErrorOpenFile when the folder is missing, so the name is
            // then just "diagnostics.xml" and the check below stops.
            m_fileName = GetDir() + m_fileName;
            if (m_state == ProfilerImpl.State.ErrorOpenFile)
            {
                return;
            }

            // create a writer and open the file
            try
            {
                // The prolog and opening <body> are written only when the file is created here.
                // FileShare.Read lets others read the file while it is written. The stylesheet
                // reference sits inside an XML comment, so viewers do not apply it.
                if (!File.Exists(m_fileName))
                {
                    FileStream fs = new FileStream(m_fileName, FileMode.Create, FileAccess.Write, FileShare.Read);
                    if (fs == null)
                    {
                        m_state = ProfilerImpl.State.ErrorOpenFile;
                        MessageBox.Show(String.Format(Profiler.Properties.Strings.STR_ERROR_CANNOT_CREATE_STREAM, m_fileName), Profiler.Properties.Strings.STR_ERROR);
                        return;
                    }
                    lock (ProfilerImpl.profiler_lock)
                    {
                        m_streamWriter = new StreamWriter(fs);
                        m_streamWriter.Write("<?xml version=\"1.0\"?>\n<!--\n<?xml-stylesheet type=\"text/xsl\" href=\"xml_with_links.xsl\"?>\n-->\n<body>\n");
                        m_streamWriter.Flush();
                    }
                }
                // Creates both subfolders up front; their failures only set their own states and
                // show a message, so the session still becomes Active.
                GetProfileXMLDir();
                GetProfilePicDir();
            }
            catch (Exception)
            {
                // Any exception here, such as lacking access rights, leaves the session in
                // ErrorOpenFile for good.
                m_state = ProfilerImpl.State.ErrorOpenFile;
                return;
            }
            m_state = ProfilerImpl.State.Active;
        }
        /// <summary>
        /// Ending the root element makes the file well-formed XML once closed; a session that never
        /// opened is marked FileClosed without touching the writer.
        /// </summary>
        public void CloseFile()
        {
            if ((m_state == ProfilerImpl.State.Active) || (m_state == ProfilerImpl.State.Stopped))
            {
                lock (ProfilerImpl.profiler_lock)
                {
                    m_streamWriter.Write("</body>");
                    m_streamWriter.Flush();
                    m_streamWriter.Close();
                }
            }
            m_state = ProfilerImpl.State.FileClosed;
        }
        /// <summary>
        /// Writes only while Active and flushes each entry, so the file on disk is complete up to
        /// the last call even if the process ends without CloseFile; the lock keeps entries from
        /// different threads from interleaving.
        /// </summary>
        public void AddEntry(ref string str2write)
        {
            if (m_state == ProfilerImpl.State.Active)
            {
                lock (ProfilerImpl.profiler_lock)
                {
                    m_streamWriter.Write(str2write);
                    m_streamWriter.Flush();
                }
            }
        }

        /// <summary>
        /// Reads ProfilePath from the key, opened for writing. If the key is missing it is created;
        /// if the value is missing or empty, a fixed subfolder under roaming application data, or
        /// local when that is empty, is chosen and stored back so later runs use the same place.
        /// The folder is created if absent and returned without a trailing separator.
        /// </summary>
        public static string GetProfileDir()
        {
            string profileDir = "";
            RegistryKey profileKey = Registry.CurrentUser.OpenSubKey(m_registryPath, true);
            object currentPath = null;
            if (profileKey == null)
            {
                try
                {
                    // A failure leaves profileKey null, so the default folder is used but not
                    // stored.
                    profileKey = Registry.CurrentUser.CreateSubKey(m_registryPath);
                }
                catch (Exception)
                {
                    // do nothing 
                }
            }
            else
            {
                currentPath = profileKey.GetValue("ProfilePath");
                if (currentPath != null)
                {
                    profileDir = currentPath.ToString();
                }
            }

            if (profileDir.Length == 0)
            {
                // 1) Create profile dir if it doesn't exist
                profileDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                if (profileDir == "")
                {
                    profileDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                }
                profileDir = profileDir + "\\Oracle\\SmartView\\Diagnostics";
                if (profileKey != null)
                {
                    profileKey.SetValue("ProfilePath", profileDir);
                }
            }
            if (!Directory.Exists(profileDir))
            {
                Directory.CreateDirectory(profileDir);
            }
            return profileDir;
        }
        public string GetSessionDir()
        {
            return m_path;
        }

        // returns the session directory. Creates if needed
        void SetSessionDir(ref string clientID)
        {
            // Slashes and colons become dots so the client id is a valid folder name: a time part
            // "10:15:30" becomes "10.15.30".
            string client = clientID;
            client = client.Replace("/", ".");
            client = client.Replace(":", ".");
            string dir = Path.Combine(GetProfileDir(), client);

            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            m_path = dir;
        }

        /// <summary>
        /// Cached: after the first success the same path, ending with a separator, returns without
        /// touching the disk; after a failure "" returns every time, so the message shows once.
        /// Callers test for "" before building paths.
        /// </summary>
        public string GetProfileXMLDir()
        {
            if (m_XmlDirState == ProfilerImpl.State.ErrorOpenFile)
            {
                return "";
            }
            if (m_XmlDirState == ProfilerImpl.State.Active)
            {
                return m_XMLpath;
            }

            string xmlDirName = GetSessionDir();
            if (!Directory.Exists(xmlDirName))
            {
                MessageBox.Show(String.Format(Profiler.Properties.Strings.STR_ERROR_CANNOT_CREATE_DIRECTORY, xmlDirName), Profiler.Properties.Strings.STR_ERROR);
                m_XmlDirState = ProfilerImpl.State.ErrorOpenFile;
                return "";
            }
            // add "\\xml"
            xmlDirName = Path.Combine(xmlDirName, "xml");
            // create directory if needed
            if (!Directory.Exists(xmlDirName))
            {
                Directory.CreateDirectory(xmlDirName);
            }

            // Checked again after creating, so a folder that still does not exist is reported as
            // an error.
            if (!Directory.Exists(xmlDirName))
            {
                MessageBox.Show(String.Format(Profiler.Properties.Strings.STR_ERROR_CANNOT_CREATE_DIRECTORY, xmlDirName), Profiler.Properties.Strings.STR_ERROR);
                m_XmlDirState = ProfilerImpl.State.ErrorOpenFile;
                return "";
            }
            m_XMLpath = xmlDirName + Path.DirectorySeparatorChar;
            m_XmlDirState = ProfilerImpl.State.Active;
            return m_XMLpath;
        }

        /// <summary>
        /// Same steps as GetProfileXMLDir for the screenshots folder, with its own cached path and
        /// state.
        /// </summary>
        public string GetProfilePicDir()
        {
            if (m_PicDirState == ProfilerImpl.State.ErrorOpenFile)
            {
                return "";
            }
            if (m_PicDirState == ProfilerImpl.State.Active)
            {
                return m_PicPath;
            }

            string picDirName = GetSessionDir();
            if (!Directory.Exists(picDirName))
            {
                MessageBox.Show(String.Format(Profiler.Properties.Strings.STR_ERROR_CANNOT_CREATE_DIRECTORY, picDirName), Profiler.Properties.Strings.STR_ERROR);
                m_PicDirState = ProfilerImpl.State.ErrorOpenFile;
                return "";
            }
            // add "\\screenshots"
            picDirName = Path.Combine(picDirName, "screenshots");
            // create directory if needed
            if (!Directory.Exists(picDirName))
            {
                Directory.CreateDirectory(picDirName);
            }

            if (!Directory.Exists(picDirName))
            {
                MessageBox.Show(String.Format(Profiler.Properties.Strings.STR_ERROR_CANNOT_CREATE_DIRECTORY, picDirName), Profiler.Properties.Strings.STR_ERROR);
                m_PicDirState = ProfilerImpl.State.ErrorOpenFile;
                return "";
            }
            m_PicPath = picDirName + Path.DirectorySeparatorChar;
            m_PicDirState = ProfilerImpl.State.Active;
            return m_PicPath;
        }

        /// <summary>
        /// Returns the session folder with a trailing separator, or "" after marking the whole
        /// session ErrorOpenFile when the folder is missing.
        /// </summary>
        public string GetDir()
        {
            if (m_path == "")
            {
                m_path = GetSessionDir();
            }
            if (!Directory.Exists(m_path))
            {
                // fatal error - cannot create directory - should close profiler,
                // since otherwise no chance to write
                m_state = ProfilerImpl.State.ErrorOpenFile;
                MessageBox.Show(String.Format(Profiler.Properties.Strings.STR_ERROR_CANNOT_CREATE_DIRECTORY, m_path), Profiler.Properties.Strings.STR_ERROR);
                return "";
            }
            return m_path + Path.DirectorySeparatorChar;
        }
    } // class FileEntry

    /// <summary>
    /// One HTTP exchange: request and response headers, times, body file names and sequence number.
    /// Json.NET reads and writes it through the public properties; internal fields without a
    /// property, such as traceId and the header lists, are not part of the JSON.
    /// </summary>
    public class MetadataAndHeaders
    {
        internal string url;
        internal int statusCode; //http status code
        internal string responseHeaders;
        internal string requestHeaders;
        internal List<KeyValuePair<string, string>> kvpRequestHeaders;
        internal List<KeyValuePair<string, string>> kvpResponseHeaders;

        /// <summary>
        /// Names the metadata file; ProfileRequest and ProfileResponse fall back to traceId when it
        /// is 0.
        /// </summary>
        internal int sequenceNum;
        internal int traceId;
        internal string method;
        internal string requestDateTime;
        internal string responseDateTime;
        internal string responseFileName;
        internal string requestFileName;
        internal List<CookieEntry> requestCookies = null;
        internal List<CookieEntry> responseSetCookies = null;
        internal int n_reqCount = 0;
        internal bool m_coreTrace = true;
        /// <summary>
        /// Static, shared by all instances, and refreshed only by AgressiveCookieStrategy(true).
        /// </summary>
        static bool m_agressiveCookieStrategy = false;
        internal bool requestIsBinary = false;
        internal bool responseIsBinary = false;

        /// <summary>
        /// Cache for GetRequestType; null means not computed yet.
        /// </summary>
        internal string m_requestType;

        /// <summary>
        /// Shared templates. On a parse error FromString returns a copy of errorParsingJSON, with
        /// method "ERR", but on empty or null input it returns the emptyMetadataJSON instance
        /// itself, so every caller of that case receives the same object.
        /// </summary>
        static MetadataAndHeaders errorParsingJSON = new MetadataAndHeaders("", 0, "",
                                                    "", 0, "ERR", "", "");
        static MetadataAndHeaders emptyMetadataJSON = new MetadataAndHeaders("", 0, "",
                                                    "", 0, "", "", "");

        public MetadataAndHeaders() { }
        /// <summary>
        /// Copies the scalar fields only; header lists, cookie lists and binary flags keep their
        /// defaults in the copy, and the copy can be changed without touching the source.
        /// </summary>
        public MetadataAndHeaders(MetadataAndHeaders src)
        {
            url = src.url;
            statusCode = src.statusCode;
            sequenceNum = src.sequenceNum;
            method = src.method;
            m_coreTrace = src.m_coreTrace;
            m_requestType = src.m_requestType;
            n_reqCount = src.n_reqCount;
            traceId = src.traceId;
            requestHeaders = src.requestHeaders;
            requestFileName = src.requestFileName;
            requestDateTime = src.requestDateTime;
            responseHeaders = src.responseHeaders;
            responseFileName = src.responseFileName;
            responseDateTime = src.responseDateTime;
        }
        internal MetadataAndHeaders(string _url, int _statusCode, string _responseHeaders,
                                 string _requestHeaders, int _sequenceNum, string _method,
                                string _requestDateTime, string _responseDateTime)
        {
            url = _url;
            statusCode = _statusCode;
            responseHeaders = _responseHeaders;
            requestHeaders = _requestHeaders;
            sequenceNum = _sequenceNum;
            method = _method;
            requestDateTime = _requestDateTime;
            responseDateTime = _responseDateTime;
        }

        /// <summary>
        /// Undoes the backslash escaping used in the JSON text in one pass, so an escaped backslash
        /// is never read again as the start of another escape: C:\\Users\\nick becomes C:\Users\nick.
        /// </summary>
        internal static void DecodeEscapedForJSON(ref string escapedStr)
        {
            // Matches a backslash followed by one of \ { } [ ] : ? " n r. "n" and "r" become
            // newline and carriage return, the others the character itself; other sequences such
            // as "\t" stay as written.
            escapedStr = System.Text.RegularExpressions.Regex.Replace(escapedStr, "\\\\([\\\\{}\\]\\[:?\"nr])",
                          m => m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "r" ? "\r" : m.Groups[1].Value);
        }

        // "from scratch" constructor - when reading from json
        public static MetadataAndHeaders FromString(string metadataAndHeaderJson)
        {
            if (metadataAndHeaderJson != null && metadataAndHeaderJson != string.Empty)
            {
                try
                {
                    MetadataAndHeaders metadata = JsonConvert.DeserializeObject<MetadataAndHeaders>(metadataAndHeaderJson);
                    // Only the request headers and request file name are unescaped here; response
                    // fields keep the text Json.NET gave.
                    if (metadata.requestHeaders != null)
                    {
                        DecodeEscapedForJSON(ref metadata.requestHeaders);
                    }
                    if (metadata.requestFileName != null)
                    {
                        DecodeEscapedForJSON(ref metadata.requestFileName);
                    }
                    return metadata;
                }
                catch (Exception)
                {
                    return new MetadataAndHeaders(errorParsingJSON);
                }
            }
            return emptyMetadataJSON;
        }

        // call when getting response - update fields
        public void AddResponse(int httpStatus, string responseHeaderString, string _responseFileName, bool _responseIsBinary)
        {
            // Overwrites status, headers and file name with the response values; only the file
            // name is unescaped, the headers are kept as given.
            statusCode = httpStatus;
            responseHeaders = responseHeaderString;
            responseFileName = _responseFileName;

            if (responseFileName != null)
            {
                DecodeEscapedForJSON(ref responseFileName);
            }
            responseIsBinary = _responseIsBinary;
        }

        /* fields accessors */
        public string Url { get { return url; } set { url = value; } }
        public int StatusCode { get { return statusCode; } set { statusCode = value; } }
        public int SequenceNum { get { return sequenceNum; } set { sequenceNum = value; } }
        public string Method { get { return method; } set { method = value; } }
        public string ResponseHeaders { get { return responseHeaders; } set { responseHeaders = value; } }
        public string RequestHeaders { get { return requestHeaders; } set { requestHeaders = value; } }
        public string ResponseDateTime { get { return responseDateTime; } set { responseDateTime = value; } }
        public string RequestDateTime { get { return requestDateTime; } set { requestDateTime = value; } }
        public string ResponseFileName { get { return responseFileName; } set { responseFileName = value; } }
        public string RequestFileName { get { return requestFileName; } set { requestFileName = value; } }
        public int ReqCount { get { return n_reqCount; } set { n_reqCount = value; } }
        public bool RequestIsBinary { get { return requestIsBinary; } set { requestIsBinary = value; } }
        public bool ResponseIsBinary { get { return responseIsBinary; } set { responseIsBinary = value; } }

        /// <summary>
        /// Reads the string value AgressiveCookieStrategy only when forceRead is true; "1" turns it
        /// on, while a missing key, a missing value or a non-string value (the cast throws and is
        /// caught) leave it off. Without forceRead the cached value returns, false until the first
        /// read.
        /// </summary>
        public static bool AgressiveCookieStrategy(bool forceRead)
        {
            if (forceRead)
            {
                string cookieStrategy = "0";
                try
                {
                    RegistryKey regKey = Registry.CurrentUser.OpenSubKey("Software\\Hyperion Solutions\\HyperionSmartView\\Options");
                    if (regKey != null)
                    {
                        cookieStrategy = (string)regKey.GetValue("AgressiveCookieStrategy");
                    }
                }
                catch
                {
                }
                m_agressiveCookieStrategy = (cookieStrategy != null && cookieStrategy.CompareTo("1") == 0);
            }
            return m_agressiveCookieStrategy;
        }

        // Cookies for the request (as opposed to Cookies for the response given by Set-Cookie header)
        public List<CookieEntry> GetCookiesForURL(string url)
        {
            // Returns a new empty list for any url.
            List<CookieEntry> cookies = new List<CookieEntry>();
            return cookies;
        }

        /// <summary>
        /// Text after the last backslash: "C:\s\xml\5_req.xml" gives "5_req.xml"; a name with no
        /// backslash comes back whole, and null or "" gives "".
        /// </summary>
        public string GetShortRequestFileName()
        {
            if ((requestFileName == null) || (requestFileName.Length == 0))
            {
                // probably binary - or error	
                return "";
            }
            int offset = requestFileName.LastIndexOf('\\') + 1;
            return requestFileName.Substring(offset, requestFileName.Length - offset);
        }

        /// <summary>
        /// Same as GetShortRequestFileName for the response file.
        /// </summary>
        public string GetShortResponseFileName()
        {
            if ((responseFileName == null) || (responseFileName.Length == 0))
            {
                // probably binary - or error	
                return "";
            }
            int offset = responseFileName.LastIndexOf('\\') + 1;
            return responseFileName.Substring(offset, responseFileName.Length - offset);
        }
        /// <summary>
        /// Parsed from the Set-Cookie lines on first read and kept; a list given through the setter
        /// replaces it.
        /// </summary>
        public List<CookieEntry> ResponseCookies
        {
            // so far - only from header
            get
            {
                if (responseSetCookies != null)
                {
                    return responseSetCookies;
                }
                return responseSetCookies = GetCookiesFromHeader(false);
            }
            set { responseSetCookies = value; }
        }

        public List<CookieEntry> RequestCookies
        {
            get
            {
                // read them only once, since it can also come from the cookie collection
                if (requestCookies != null)
                {
                    return requestCookies;
                }

                // The switch is read from the cache without forcing, so it stays false until
                // AgressiveCookieStrategy(true) has run.
                if (AgressiveCookieStrategy(false))
                {
                    return requestCookies = GetCookiesForURL(url);
                }
                return requestCookies = GetCookiesFromHeader(true);
            }
        }

        // cookies as comes from the header set-cookie or request Cookie
        internal List<CookieEntry> GetCookiesFromHeader(bool request)
        {
            // Any exception ends the parse and returns the cookies gathered so far.
            List<CookieEntry> cookies = new List<CookieEntry>();
            int offset = 0;
            try
            {
                if (request) // we're processing request
                {
                    // for GET - there might not be Query strings nor cookies		
                    if (requestHeaders == null)
                    {
                        return cookies;  // empty
                    }
                    // Only the first "Cookie:" line is read; its text up to the next '\n' is split
                    // at ';' and each piece trimmed: "Cookie: a=1; b=2\n" gives "a=1" and "b=2".
                    offset = requestHeaders.IndexOf("Cookie:");

                    if (offset == -1)
                    {
                        return cookies;
                    }
                    offset += "Cookie:".Length;
                    int endOfCookieLine = requestHeaders.IndexOf("\n", offset);
                    if (endOfCookieLine == -1)
                    {
                        endOfCookieLine = requestHeaders.Length;
                    }
                    // split between the cookies (;)
                    string[] cookiesArr = requestHeaders.Substring(offset, endOfCookieLine - offset).Split(new char[] { ';' });
                    for (int i = 0; i < cookiesArr.Length; i++)
                    {
                        // skip empty cookies
                        if ((cookiesArr[i] != null) && (cookiesArr[i].Length != 0))
                        {
                            cookies.Add(new CookieEntry(cookiesArr[i].Trim()));
                        }
                    }
                }
                else // response
                {
                    if (responseHeaders == null)
                    {
                        return cookies; // empty
                    }
                    int keepLastOffset = 0;
                    // Each "Set-Cookie:" line gives one entry holding all text after the colon up
                    // to '\n', attributes and leading space included, and a '\r' before the '\n'
                    // stays in it. The search resumes after the colon, so each line is visited
                    // once.
                    offset = responseHeaders.IndexOf("Set-Cookie:", keepLastOffset);
                    while (offset != -1)
                    {
                        offset += "Set-Cookie:".Length;
                        int endOfCookieLine = responseHeaders.IndexOf("\n", offset);
                        if (endOfCookieLine == -1)
                        {
                            endOfCookieLine = responseHeaders.Length;
                        }
                        cookies.Add(new CookieEntry(responseHeaders.Substring(offset, endOfCookieLine - offset)));
                        keepLastOffset = offset;
                        offset = responseHeaders.IndexOf("Set-Cookie:", keepLastOffset);
                    }
                }
            }
            catch (System.Exception)
            {
                ;
            }
            return cookies;
        }
        /// <summary>
        /// Parses both times and returns the gap in milliseconds via 100-nanosecond file-time
        /// ticks: 10:00:00.000 to 10:00:01.250 is 12,500,000 ticks, 1250 ms. A missing or
        /// unparsable time gives 0, and a response earlier than its request gives a negative value.
        /// </summary>
        internal double GetTimeDiff()
        {
            try
            {
                DateTime reqDate = DateTime.Parse(requestDateTime);
                long requestFileTime = reqDate.ToFileTimeUtc();
                DateTime resDate = DateTime.Parse(responseDateTime);
                long responseFileTime = resDate.ToFileTimeUtc();
                TimeSpan elapsedSpan = new TimeSpan(responseFileTime - requestFileTime);
                return elapsedSpan.TotalMilliseconds;
            }
            catch
            {
                // do nothing
            }
            return 0;
        }
        /// <summary>
        /// Computed once and cached. A GET whose url contains "rest" (case-sensitive) is "Rest",
        /// any other GET "Get". A POST to a url holding one of the listed markers takes its type
        /// from the body file names; everything else, null urls and POSTs whose names give nothing
        /// included, is "Other".
        /// </summary>
        internal string GetRequestType()
        {
            if (m_requestType == null)
            {
                if (method == "GET" && url != null && url.Contains("rest"))
                {
                    m_requestType = "Rest";
                }
                else if (method == "GET")
                {
                    m_requestType = "Get";
                }
                else if (method == "POST" && url != null)
                {
                    if ((url.Contains("smartview")) ||
                         (url.Contains("SmartView")) ||
                         (url.Contains("SmartViewProviders")))
                    {
                        // look for file name
                        if (requestFileName != null && requestFileName.Length != 0 && requestFileName.EndsWith(".xml"))
                        {
                            // For "12_reqGetData.xml" the type is "reqGetData": the text from just
                            // after the '_' up to the first ".xml".
                            int iReq = requestFileName.IndexOf("_req");
                            if (iReq != -1)
                            {
                                iReq += 1; // bypass the '_'
                                int iDotXml = requestFileName.IndexOf(".xml");
                                m_requestType = requestFileName.Substring(iReq, iDotXml - iReq);
                                return m_requestType;
                            }
                        }
                        if (responseFileName != null && responseFileName.Length != 0 && responseFileName.EndsWith(".xml"))
                        {
                            // Here the '_' is not skipped, so "12_resGetData.xml" gives
                            // "_resGetData".
                            int iReq = responseFileName.IndexOf("_res");
                            if (iReq != -1)
                            {
                                int iDotXml = responseFileName.IndexOf(".xml");
                                m_requestType = responseFileName.Substring(iReq, iDotXml - iReq);
                                return m_requestType;
                            }
                        }

                    }
                }
                if (m_requestType == null)
                {
                    m_requestType = "Other";
                }
            }
            return m_requestType;
        }
        /// <summary>
        /// Splits at '\n' and at the first ':' only, so "Host: h:80" gives the value " h:80". Lines
        /// without ':' are kept with an empty value.
        /// </summary>
        internal void SplitHeaders(string headers, ref List<KeyValuePair<string, string>> headersList)
        {
            if (headers == null)
            {
                return;
            }
            // Appends to the list passed in without clearing it; a '\r' stays at the end of each
            // value, and a trailing '\n' adds a last entry with empty name and value, as "" does
            // on its own.
            string[] svHdrs = headers.Split('\n');
            foreach (string hdr in svHdrs)
            {
                string[] hdrParts = hdr.Split(new char[] { ':' }, 2);
                if (hdrParts.Length > 1)
                {
                    headersList.Add(new KeyValuePair<string, string>(hdrParts[0], hdrParts[1] == null ? "" : hdrParts[1]));
                }
                else if (hdrParts.Length > 0)
                {
                    headersList.Add(new KeyValuePair<string, string>(hdrParts[0], ""));
                }
            }
        }
        /// <summary>
        /// Split on the first call and cached; later changes to requestHeaders do not reach this
        /// list.
        /// </summary>
        public List<KeyValuePair<string, string>> GetRequestHeaders()
        {
            if (kvpRequestHeaders == null)
            {
                kvpRequestHeaders = new List<KeyValuePair<string, string>>();
                SplitHeaders(requestHeaders, ref kvpRequestHeaders);
            }
            return kvpRequestHeaders;
        }
        /// <summary>
        /// Same as GetRequestHeaders for the response headers.
        /// </summary>
        public List<KeyValuePair<string, string>> GetResponseHeaders()
        {
            if (kvpResponseHeaders == null)
            {
                kvpResponseHeaders = new List<KeyValuePair<string, string>>();
                SplitHeaders(responseHeaders, ref kvpResponseHeaders);
            }
            return kvpResponseHeaders;
        }
    }; // class MetadataAndHeaders
} // namespace Profiler
