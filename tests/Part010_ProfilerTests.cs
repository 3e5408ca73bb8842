/*
 * Exercises the profiler through its logging API, its trace window and its header and cookie
 * parsing, reaching private fields and controls by reflection. Tests that write sessions first
 * point the profile path in the current user's registry at a new temporary folder, and Dispose
 * removes that value and deletes the folder. Window tests run on one shared STA thread: a test
 * queues its steps with OnUiThread, WithTraceTool opens and closes the trace window around them,
 * and Pump drains posted callbacks and window messages so the grid is updated before each
 * assertion. Several tests record exchanges, then repoint the profile path at the subfolder named
 * after the client and import it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Win32;
using Oracle.SmartView.Interop.SVRC;
using Profiler;
using Xunit;

namespace Tests
{
    public class Part010_ProfilerTests : IDisposable
    {
        /// <summary>
        /// Combines instance, static, public and non-public, so one flag set reaches both the
        /// private static fields (m_registryPath, m_traceTool) and the private control fields.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Reads FileEntry's private static registry path so the tests write the key the profiler
        /// reads; GetValue(null) works because the field is static.
        /// </summary>
        private static readonly string RegistryPath = (string)typeof(FileEntry).GetField("m_registryPath", Any).GetValue(null);
        /// <summary>
        /// Stays null in tests that never call NewProfileDir, which is why Dispose checks it before
        /// deleting.
        /// </summary>
        private string profileDir;

        // Points the profiler's own ProfilePath option (in the user's registry) at a fresh folder.
        private string NewProfileDir()
        {
            // A GUID in "N" format (32 hex digits, no dashes) gives each test its own folder, so
            // one test never imports another's sessions.
            profileDir = Path.Combine(Path.GetTempPath(), "p010_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(profileDir);
            SetProfilePath(profileDir);
            return profileDir;
        }

        public void Dispose()
        {
            // OpenSubKey returns null when the key was never created, hence the ?.; DeleteValue
            // with false does not throw when the value is already gone.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryPath, true))
                key?.DeleteValue("ProfilePath", false);
            if (profileDir != null && Directory.Exists(profileDir))
                Directory.Delete(profileDir, true);
        }

        private static void SetProfilePath(string dir)
        {
            // CreateSubKey opens the key or creates it, so this works on a machine where the
            // profiler has never stored an option.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
                key.SetValue("ProfilePath", dir);
        }

        private static T Field<T>(object owner, string name)
        {
            // Uses the runtime type of owner; a wrong name makes GetField return null and the call
            // throw, and a wrong T throws InvalidCastException.
            return (T)owner.GetType().GetField(name, Any).GetValue(owner);
        }

        // One STA thread serves the forms, as the host's UI thread would. It runs only the steps a test
        // hands it (OnUiThread) and touches WinForms only then: between the tests, and after the last one,
        // it waits on its queue, so it never pumps X11 while another test's thread does. What the forms
        // post to their context (under Mono, WinForms' own context posts to the first thread that used
        // WinForms, which may be another test's) waits in Posted until the steps pump (Pump).
        private static readonly BlockingCollection<Action> UiQueue = StartUiThread();
        /// <summary>
        /// Filled by UiContext.Post from any thread and drained only by Pump on the UI thread, so
        /// posted callbacks run there in the order they were queued.
        /// </summary>
        private static readonly ConcurrentQueue<Action> Posted = new ConcurrentQueue<Action>();

        /// <summary>
        /// Installed before every step batch; only Post is overridden, so Send keeps the base
        /// behaviour of running the callback at once on the calling thread.
        /// </summary>
        private sealed class UiContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state)
            {
                Posted.Enqueue(() => d(state));
            }
        }

        private static BlockingCollection<Action> StartUiThread()
        {
            // WinForms' own context makes its control on the first thread that makes a control: let that be
            // the test's thread (as in the other parts' tests), never this idle UI thread.
            GC.KeepAlive(WindowsFormsSynchronizationContext.AutoInstall);
            var queue = new BlockingCollection<Action>();
            var thread = new Thread(() =>
            {
                // GetConsumingEnumerable blocks while the queue is empty and yields actions in the
                // order added; the queue is never completed, so the loop lives as long as the
                // process and IsBackground lets the process exit regardless.
                foreach (Action next in queue.GetConsumingEnumerable())
                    next();
            });
            thread.IsBackground = true;
            // The apartment state must be set before Start; WinForms controls need an STA thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return queue;
        }

        // Runs the steps on the UI thread and rethrows what failed there.
        private static void OnUiThread(Action steps)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                // The closure writes error before done.Set, and the test thread reads it only
                // after Wait returns true, so a failure inside the steps is always seen.
                UiQueue.Add(() =>
                {
                    SynchronizationContext.SetSynchronizationContext(new UiContext());
                    try { steps(); }
                    catch (Exception e) { error = e; }
                    done.Set();
                });
                // A one-minute limit turns a hung UI thread into a failing test instead of a hung
                // run; later batches would still queue behind the stuck one.
                if (!done.Wait(TimeSpan.FromMinutes(1)))
                    throw new TimeoutException("the UI thread is blocked (a message box?)");
            }
            if (error != null)
                throw new Exception(error.Message, error);
        }

        // On the UI thread, within a test's steps: runs what the forms posted and their window messages.
        private static void Pump()
        {
            // Twenty rounds of draining, DoEvents and a 10 ms sleep give roughly 200 ms for chains
            // where one callback or message leads to another; slower work is not seen by the next
            // assertion.
            for (int i = 0; i < 20; i++)
            {
                Action next;
                while (Posted.TryDequeue(out next))
                    next();
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // Opens TraceTool the way the core does (ShowTraceDialog: non-modal), runs the steps, closes it.
        private static void WithTraceTool(Action<TraceTool> steps)
        {
            OnUiThread(() =>
            {
                // With AutoInstall off, creating the window's controls does not replace the
                // UiContext set by OnUiThread, so the window's posts still reach Posted; finally
                // restores it even if opening throws.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                try { new ProfilerImpl().ShowTraceDialog(); }
                finally { WindowsFormsSynchronizationContext.AutoInstall = true; }
                // ShowTraceDialog keeps the window in ProfilerImpl's static m_traceTool field,
                // which is read back here.
                var tool = (TraceTool)typeof(ProfilerImpl).GetField("m_traceTool", Any).GetValue(null);
                try
                {
                    Pump();
                    steps(tool);
                }
                finally
                {
                    // Closing in finally, followed by a pump, lets the window's closing work run
                    // even when an assertion in steps has failed.
                    tool.Close();
                    Pump();
                }
            });
        }

        private static List<string> Column(TraceTool tool, string column)
        {
            // Yields one string per grid row in display order; Convert.ToString turns a null cell
            // value into an empty string.
            return Field<DataGridView>(tool, "dgvSessions").Rows.Cast<DataGridViewRow>()
                .Select(r => Convert.ToString(r.Cells[column].Value)).ToList();
        }

        // The core's side of one exchange: request metadata and body, then the response.
        private static void Exchange(ProfilerImpl profiler, string client, int traceId, string url, string requestHeaders, string request, string responseHeaders, string response, string method = "POST")
        {
            // The metadata JSON is built by concatenation, so url, method and headers must hold no
            // quotes; tests pass header breaks as the two characters backslash and n, which the
            // JSON reads as a newline.
            profiler.ProfileRequest(client, "ext", traceId,
                "{\"url\":\"" + url + "\",\"method\":\"" + method + "\",\"requestHeaders\":\"" + requestHeaders + "\"}", request);
            profiler.ProfileResponse(client, "ext", traceId, 200, "{\"responseHeaders\":\"" + responseHeaders + "\"}", response, null);
        }

        [Fact]
        public void LoggingApiWritesNodesToTheDiagnosticsFile()
        {
            string root = NewProfileDir();
            var profiler = new ProfilerImpl();
            // Init takes the file time as two ints: start >> 32 gives the high half and the
            // unchecked (int) cast keeps the low 32 bits.
            long start = DateTime.UtcNow.ToFileTimeUtc();
            string client = profiler.Init("Ext", 42, (int)(start >> 32), (int)start, 1);
            // "grid <1>" checks that XML-special characters survive as element text, and the int 3
            // is expected back as the string "3".
            long outer = profiler.OpenProfileNodeArg(client, "NS.Table.Render", "Ext", "Table.cs", 12, new object[] { "grid <1>", 3 });
            long inner = profiler.OpenProfileNode(client, "NS.Table.Cell", "Ext", "Table.cs", 40);
            profiler.CloseProfileNode(inner, 5, "");
            profiler.StopProfiling(client);
            // Written while profiling is stopped, so it must not appear in the file, as asserted
            // with Descendants("hidden").
            profiler.OpenProfileNodeStr(client, "Ext", "hidden", new string[,] { { "", "" } }, true, "not written");
            profiler.ResumeProfiling(client);
            // Written after ResumeProfiling while outer is still open, so it is expected as a
            // child of outer with the pair as an attribute.
            profiler.OpenProfileNodeStr(client, "Ext", "version_info", new string[,] { { "assembly_version", "1.2" } }, true, "");
            profiler.CloseProfileNode(outer, 1500, "done");
            profiler.CloseFile(client);

            // Single() fails unless the run created exactly one session folder under the profile
            // root.
            string session = Directory.GetDirectories(root).Single();
            XElement body = XDocument.Load(Path.Combine(session, "diagnostics.xml")).Root;
            XElement node = body.Element("node");
            Assert.Equal("NS.Table.Render", (string)node.Attribute("function"));
            Assert.Equal(new[] { "grid <1>", "3" }, node.Elements("arg").Select(a => a.Value));
            Assert.Equal("NS.Table.Cell", (string)node.Element("node").Attribute("function"));
            Assert.Equal("1.2", (string)node.Element("version_info").Attribute("assembly_version"));
            Assert.Equal("1500", (string)node.Element("close").Attribute("elapsed"));
            Assert.Empty(body.Descendants("hidden"));
            Assert.False(profiler.IsEnabled(client));
        }

        [Fact]
        public void LiveCaptureListsEachRequestTheCoreSends()
        {
            NewProfileDir();
            StandInServers.Register("p010", request => "<res_Echo><v>1</v></res_Echo>");
            WithTraceTool(tool =>
            {
                // Capture has to be running before the request is sent for it to be listed; the
                // second click stops it again.
                Field<Button>(tool, "btnStartStop").PerformClick();
                SVConnection connection = StandInCore.CreateConnection("srv", "app", "cube", "p010", "http://127.0.0.1/p010");
                string response;
                Assert.True(connection.SendXMLRequest(false, "<req_Echo/>", out response));
                Pump();
                Assert.Equal(new[] { "http://127.0.0.1/p010" }, Column(tool, "colUrl"));
                Assert.Equal(new[] { "POST" }, Column(tool, "colMethod"));
                Assert.Equal(new[] { "200" }, Column(tool, "colResult"));
                Field<Button>(tool, "btnStartStop").PerformClick();
                // Takes the same lock object other users of Connections take before removing this
                // test's connection.
                lock (StandInCore.Connections) StandInCore.Connections.Remove(connection);
            });
            // Resets the shared DiagnosticsRunning flag after the window is closed, so the next
            // test starts with it false.
            StandInCore.DiagnosticsRunning = false;
            StandInServers.Unregister("p010");
        }

        [Fact]
        public void ImportedFolderIsListedInSequenceOrder()
        {
            string root = NewProfileDir();
            var profiler = new ProfilerImpl();
            // Ids arrive as 10, 2, 9; the expected order 2, 9, 10 is numeric, where a string sort
            // would give 10, 2, 9.
            foreach (int id in new[] { 10, 2, 9 })
                Exchange(profiler, "order", id, "http://127.0.0.1/svc/" + id, "", "<req_Open/>", "", "<res/>");
            // Repoints the profile path at the folder for client "order", the folder btnImport
            // then reads.
            SetProfilePath(Path.Combine(root, "order"));
            WithTraceTool(tool =>
            {
                Field<Button>(tool, "btnImport").PerformClick();
                Pump();
                Assert.Equal(new[] { "2", "9", "10" }, Column(tool, "colSequence"));
                Assert.Equal(new[] { "http://127.0.0.1/svc/2", "http://127.0.0.1/svc/9", "http://127.0.0.1/svc/10" }, Column(tool, "colUrl"));
            });
        }

        [Fact]
        public void SelectedEntryShowsHeadersCookiesAndFormattedBody()
        {
            string root = NewProfileDir();
            Exchange(new ProfilerImpl(), "select", 1, "http://127.0.0.1/svc", "Host: h:80\\nCookie: a=1; b=2",
                "<req_Open><a>1</a></req_Open>", "Set-Cookie: s=3; path=/; HttpOnly", "<res_Open><b>2</b></res_Open>");
            SetProfilePath(Path.Combine(root, "select"));
            WithTraceTool(tool =>
            {
                Field<Button>(tool, "btnImport").PerformClick();
                Pump();
                Field<DataGridView>(tool, "dgvSessions").Rows[0].Selected = true;
                Pump();
                // The value keeps the space left by splitting at the first colon, which is how
                // "h:80" stays whole.
                Assert.Contains("Host:   h:80", Field<TextBox>(tool, "txtRequestHeaders").Text);
                Assert.Equal(new[] { "a=1", "b=2" }, Field<TextBox>(tool, "txtRequestCookies").Lines.Where(l => l != ""));
                string responseCookies = Field<TextBox>(tool, "txtResponseCookies").Text;
                Assert.Contains("Value:  3", responseCookies);
                Assert.Contains("Path:  /", responseCookies);
                Assert.Contains("HttpOnly:  True", responseCookies);
                // Expects the body reindented by two spaces per level; CRLF is normalised so the
                // check holds whichever line ending the box uses.
                Assert.EndsWith("<res_Open>\n  <b>2</b>\n</res_Open>", Field<TextBox>(tool, "txtResponseBody").Text.Replace("\r\n", "\n"));
            });
        }

        [Fact]
        public void TextStringBoxesToggledAfterClearChangeNothing()
        {
            string root = NewProfileDir();
            Exchange(new ProfilerImpl(), "clear", 1, "http://127.0.0.1/svc", "", "<req_Open><a>1</a></req_Open>", "", "<res_Open><b>2</b></res_Open>");
            SetProfilePath(Path.Combine(root, "clear"));
            WithTraceTool(tool =>
            {
                Field<Button>(tool, "btnImport").PerformClick();
                Pump();
                Field<DataGridView>(tool, "dgvSessions").Rows[0].Selected = true;
                Pump();
                // Clearing first means the plain-text toggles have no selection left to render, so
                // both body boxes must stay empty.
                Field<Button>(tool, "btnClear").PerformClick();
                Field<CheckBox>(tool, "chkPlainText").Checked = true;
                Field<CheckBox>(tool, "chkPlainTextRes").Checked = true;
                Assert.Equal("", Field<TextBox>(tool, "txtRequestBody").Text + Field<TextBox>(tool, "txtResponseBody").Text);
            });
        }

        [Fact]
        public void FindNextAndPreviousSelectMatchingRows()
        {
            NewProfileDir();
            var profiler = new ProfilerImpl();
            for (int id = 1; id <= 4; id++)
                Exchange(profiler, "find", id, "http://127.0.0.1/" + (id % 2 == 0 ? "save" : "open"), "", "<req/>", "", "<res/>");
            WithTraceTool(tool =>
            {
                Field<Button>(tool, "btnStartStop").PerformClick();
                for (int id = 5; id <= 8; id++)
                    Exchange(profiler, "find", id, "http://127.0.0.1/" + (id % 2 == 0 ? "save" : "open"), "", "<req/>", "", "<res/>");
                Pump();
                var grid = Field<DataGridView>(tool, "dgvSessions");
                Field<TextBox>(tool, "txtSearch").Text = "save";
                Field<Button>(tool, "btnNext").PerformClick();
                // Next from no selection lands on 6, next again on 8, and previous returns to 6.
                Assert.Equal("6", Convert.ToString(grid.SelectedRows[0].Cells["colSequence"].Value));
                Field<Button>(tool, "btnNext").PerformClick();
                Assert.Equal("8", Convert.ToString(grid.SelectedRows[0].Cells["colSequence"].Value));
                Field<Button>(tool, "btnPrevious").PerformClick();
                Assert.Equal("6", Convert.ToString(grid.SelectedRows[0].Cells["colSequence"].Value));
                Field<Button>(tool, "btnClear").PerformClick();
                Assert.Equal(0, grid.Rows.Count);
            });
        }

        [Fact]
        public void RequestTypeColumnKeepsRestAndGet()
        {
            NewProfileDir();
            var profiler = new ProfilerImpl();
            WithTraceTool(tool =>
            {
                Field<Button>(tool, "btnStartStop").PerformClick();
                Exchange(profiler, "type", 1, "http://127.0.0.1/api/rest/v1/items", "", "", "", "{}", "GET");
                Exchange(profiler, "type", 2, "http://127.0.0.1/page", "", "", "", "<html/>", "GET");
                Exchange(profiler, "type", 3, "http://127.0.0.1/other", "", "<a/>", "", "<b/>");
                Pump();
                Assert.Equal(new[] { "Rest", "Get", "Other" }, Column(tool, "colRequestType"));
                Field<Button>(tool, "btnStartStop").PerformClick();
            });
            StandInCore.DiagnosticsRunning = false;
        }

        [Fact]
        public void CookiesAreReadToTheEndOfTheHeaders()
        {
            // Real newlines are used here, since these strings are set directly and go through no
            // JSON decoding.
            var metadata = new MetadataAndHeaders
            {
                RequestHeaders = "Host: h\nCookie: a=1; b=2",
                ResponseHeaders = "X: 1\nSet-Cookie: s=3; Path=/p; HttpOnly\nSet-Cookie: t=4"
            };
            Assert.Equal(new[] { "a=1", "b=2" }, metadata.RequestCookies.Select(c => c.ToString()));
            List<CookieEntry> response = metadata.ResponseCookies;
            // Names are trimmed before comparing; "t=4" sits on the last line, with no trailing
            // newline, and must still be read.
            Assert.Equal(new[] { "s", "t" }, response.Select(c => c.Name.Trim()));
            Assert.Equal("4", response[1].Value);
            Assert.Equal("/p", response[0].Path);
            Assert.True(response[0].HttpOnly);
        }

        [Fact]
        public void HeadersSplitAtTheFirstColonOnly()
        {
            var metadata = new MetadataAndHeaders { RequestHeaders = "Host: h:80\nAccept" };
            // "Host: h:80" splits at its first colon into "Host" and " h:80"; "Accept" has no
            // colon and gets an empty value.
            Assert.Equal(new[] { new KeyValuePair<string, string>("Host", " h:80"), new KeyValuePair<string, string>("Accept", "") },
                metadata.GetRequestHeaders());
        }

        [Fact]
        public void JsonUnescapeKeepsEscapedBackslashes()
        {
            // The text is unescaped twice: the path's four backslashes in the JSON text end as
            // one, and header escapes written as two backslashes end as a newline and literal
            // braces.
            MetadataAndHeaders metadata = MetadataAndHeaders.FromString(
                "{\"requestFileName\":\"C:\\\\\\\\Users\\\\\\\\nick\\\\\\\\1_req.xml\",\"requestHeaders\":\"A: 1\\\\nB: \\\\{2\\\\}\"}");
            Assert.Equal("C:\\Users\\nick\\1_req.xml", metadata.RequestFileName);
            Assert.Equal("A: 1\nB: {2}", metadata.RequestHeaders);
        }
    }
}
