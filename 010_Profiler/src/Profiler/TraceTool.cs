/*
 * Shows captured HTTP traffic in a WinForms window: a grid of requests on the left, and request
 * and response headers, cookies, bodies and formatted XML on the right. Rows arrive by two paths.
 * Live events from the shared ProfilerImpl instance are posted to the UI thread through the
 * captured SynchronizationContext. Saved sessions are read from an xml folder of *metadata.json
 * files plus body files, picked through the host Office application's folder dialog or extracted
 * from a zip. Each row's Tag holds its TraceEntry, which selection, Open Location, the plain-text
 * toggles and find all read back, and the interop connection used to start capture is cached in
 * static fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Newtonsoft.Json;
using Profiler.Properties;
using Application = System.Windows.Forms.Application;

namespace Profiler
{
    /// <summary>
    /// Grid cells are looked up by column Name strings such as "colSequence" and "colUrl", so
    /// renaming a column in InitializeComponent means changing those string lookups too.
    /// </summary>
    public class TraceTool : Form
    {
        /// <summary>
        /// Upper bound, in characters, passed to getBody when an imported body file is read; a
        /// 100,000-byte body file shows only its first 32,768 characters.
        /// </summary>
        private const long MAX_FILE_SIZE = 32768;
        /// <summary>
        /// Index of cboTrafficSelect that starts diagnostics through the interop connection and
        /// attaches the live event handler; the Url panel stays collapsed for it.
        /// </summary>
        private const int TRACING_SV = 0;
        /// <summary>
        /// Index that shows the Url panel; for it, Start and Stop change only the button state,
        /// with no profiler call or event subscription.
        /// </summary>
        private const int TRACING_WEB = 1;
        /// <summary>
        /// True between a Start click and the next Stop click; it decides which branch
        /// btnStartStop_Click takes.
        /// </summary>
        private bool _bCapturing;
        /// <summary>
        /// Source of live TrafficEntryEvent notifications; logTraceEvent is attached on Start for
        /// TRACING_SV and detached on Stop and on closing.
        /// </summary>
        private TraceEventPublisher _Thrower;
        /// <summary>
        /// Read after InitializeComponent, on the thread that builds the form, so handlers running
        /// on other threads can post row additions back to it.
        /// </summary>
        private readonly SynchronizationContext uiContext;
        /// <summary>
        /// Interop assembly cached per process by GetSVRCAssembly; once set, it is not loaded
        /// again.
        /// </summary>
        private static Assembly m_svInterop;
        /// <summary>
        /// Connection object created once from the SVConnOfficeClass type; the field is static, so
        /// every TraceTool instance shares it.
        /// </summary>
        private static object m_svConnOffice;
        /// <summary>
        /// Row index of the last find hit, or -1 before any hit; findNext and findPrevious start
        /// just after or just before it.
        /// </summary>
        private int _rowIndexForSearch = -1;
        /// <summary>
        /// Folder extracted by the last zip import; empty until an import gets past extraction, and
        /// deleted by cleanUpTempFiles on closing.
        /// </summary>
        private string pathTempFiles = string.Empty;

        /// <summary>
        /// Container that owns the context menu and the tooltip, so Dispose releases them.
        /// </summary>
        private IContainer components;
        private SplitContainer splitContainer1;
        private ComboBox cboTrafficSelect;
        private Button btnGo;
        private Label label3;
        private TextBox txtUrl;
        private SplitContainer splitContainer2;
        private Label label4;
        /// <summary>
        /// Session grid; each row's Tag holds the TraceEntry shown in the detail tabs.
        /// </summary>
        private DataGridView dgvSessions;
        private TabControl tabControlRequest;
        private TabPage tabReqHeaders;
        private TabPage tabReqCookies;
        private TableLayoutPanel tableLayoutPanel1;
        private TabPage tabReqBody;
        private TabControl tabControlResponse;
        private TabPage tabResHeaders;
        private TabPage tabResCookies;
        private TabPage tabResBody;
        private Button btnRequestNotepad;
        private Button btnRequestOpen;
        private TextBox txtRequestBody;
        private Button btnResponseNotepad;
        private Button btnResponseOpen;
        private TextBox txtResponseBody;
        private TextBox txtRequestHeaders;
        private TextBox txtRequestCookies;
        private TextBox txtResponseHeaders;
        private TextBox txtResponseCookies;
        private Button btnClear;
        private Button btnClose;
        private Button btnImport;
        private Button btnStartStop;
        /// <summary>
        /// Show-times toggle: it reveals the two timestamp columns and lets the find buttons match
        /// text in them.
        /// </summary>
        private CheckBox checkBox1;
        private ToolTip toolTip1;
        private DataGridViewTextBoxColumn colSequence;
        private DataGridViewTextBoxColumn colMethod;
        private DataGridViewTextBoxColumn colResult;
        private DataGridViewTextBoxColumn colRequestTimeStamp;
        private DataGridViewTextBoxColumn colResponseTimeStamp;
        private DataGridViewTextBoxColumn colTimeSpan;
        private DataGridViewTextBoxColumn colRequestType;
        private DataGridViewTextBoxColumn colUrl;
        private TextBox txtSearch;
        private Button btnNext;
        private Button btnPrevious;
        private Label lblFind;
        private Button btnImportFile;
        /// <summary>
        /// Request-side switch between the raw and the indented XML body; it is shown only when the
        /// request body parses as XML.
        /// </summary>
        private CheckBox chkPlainText;
        private CheckBox chkPlainTextRes;
        private TabPage tabReqXml;
        /// <summary>
        /// Loads the request body file directly when the body parses as XML and the file has an
        /// .xml extension.
        /// </summary>
        private WebBrowser webBrowserRequest;
        private TabPage tabResXml;
        private WebBrowser webBrowserResponse;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem copyToolStripMenuItem;

        public TraceTool()
        {
            InitializeComponent();
            // Must run after InitializeComponent; addEntry relies on this context to reach the
            // thread that owns the grid.
            uiContext = SynchronizationContext.Current;
            txtUrl.Text = "https://www.google.com/";
            // Taken from the static ProfilerImpl instance; logTraceEvent is not attached until
            // capturing starts.
            _Thrower = ProfilerImpl._instance;
        }

        /// <summary>
        /// Flags for AssocQueryString's first argument. Init_ByExeName and Open_ByExeName share
        /// 0x2, so they are the same bit. launchFile passes Verify on the sizing call and
        /// NoTruncate on the reading call.
        /// </summary>
        public enum AssocF
        {
            Init_NoRemapCLSID = 0x1,
            Init_ByExeName = 0x2,
            Open_ByExeName = 0x2,
            Init_DefaultToStar = 0x4,
            Init_DefaultToFolder = 0x8,
            NoUserSettings = 0x10,
            NoTruncate = 0x20,
            Verify = 0x40,
            RemapRunDll = 0x80,
            NoFixUps = 0x100,
            IgnoreBaseClass = 0x200
        }

        /// <summary>
        /// Selects which association string to return. Command is 1 and the rest count up from it,
        /// so Executable, the value launchFile requests, is 2.
        /// </summary>
        public enum AssocStr
        {
            Command = 1,
            Executable,
            FriendlyDocName,
            FriendlyAppName,
            NoOpen,
            ShellNewValue,
            DDECommand,
            DDEIfExec,
            DDEApplication,
            DDETopic
        }


        /// <summary>
        /// Win32 file-association lookup. pcchOut is both read and written as a character count,
        /// and CharSet.Auto selects the wide-character entry point.
        /// </summary>
        [DllImport("Shlwapi.dll", CharSet = CharSet.Auto)]
        public static extern uint AssocQueryString(AssocF flags, AssocStr str, string pszAssoc, string pszExtra,
            [Out] StringBuilder pszOut, ref uint pcchOut);


        /// <summary>
        /// Handler for the live traffic event. It may run off the UI thread, so it only forwards to
        /// addEntry, which posts the grid work.
        /// </summary>
        private void logTraceEvent(object sender, TraceEntry e)
        {
            addEntry(e.metadataAndHeaders.sequenceNum, e);
        }

        private void TraceTool_Load(object sender, EventArgs e)
        {
            // Only one capture source is added. Selecting index 0 fires
            // cboTrafficSelect_SelectedIndexChanged, which collapses the Url panel.
            cboTrafficSelect.Items.Add(Strings.STR_SMART_VIEW_TRAFFIC);
            cboTrafficSelect.SelectedIndex = 0;
            initializeStrings();
            dgvSessions.Rows.Clear();
            checkBox1.Checked = false;
            // The timestamp columns start hidden to match checkBox1 being unchecked;
            // checkBox1_CheckedChanged toggles them later.
            dgvSessions.Columns["colRequestTimeStamp"].Visible = false;
            dgvSessions.Columns["colResponseTimeStamp"].Visible = false;
            // Tab order is set again at run time, replacing the TabIndex values given in
            // InitializeComponent.
            cboTrafficSelect.TabIndex = 1;
            btnStartStop.TabIndex = 2;
            txtSearch.TabIndex = 3;
            btnPrevious.TabIndex = 4;
            btnNext.TabIndex = 5;
            dgvSessions.TabIndex = 6;
            tabControlRequest.TabIndex = 7;
            btnRequestNotepad.TabIndex = 8;
            btnRequestOpen.TabIndex = 9;
            tabControlResponse.TabIndex = 10;
            btnResponseNotepad.TabIndex = 11;
            btnResponseOpen.TabIndex = 12;
            btnClear.TabIndex = 13;
            btnImport.TabIndex = 14;
            btnImportFile.TabIndex = 15;
            checkBox1.TabIndex = 16;
            btnClose.TabIndex = 17;
            cboTrafficSelect.Select();
        }

        /// <summary>
        /// Replaces the designer's literal captions with localized strings. The sequence column
        /// keeps its "#" header, and the Url label and Go button keep their literal text.
        /// </summary>
        private void initializeStrings()
        {
            Text = Strings.STR_NETWORK_TRAFFIC_TRACE;
            label4.Text = Strings.STR_CAPTURE;
            btnStartStop.Text = Strings.STR_START_CAPTURING;
            colMethod.HeaderText = Strings.STR_METHOD;
            colResult.HeaderText = Strings.STR_RESULT;
            colTimeSpan.HeaderText = Strings.STR_TIME_SPAN;
            colRequestType.HeaderText = Strings.STR_REQUEST_TYPE;
            colRequestTimeStamp.HeaderText = Strings.STR_REQUEST_TIME;
            colResponseTimeStamp.HeaderText = Strings.STR_RESPONSE_TIME;
            colUrl.HeaderText = Strings.STR_URL;
            tabReqHeaders.Text = Strings.STR_REQUEST_HEADERS;
            tabReqCookies.Text = Strings.STR_REQUEST_COOKIES;
            tabReqBody.Text = Strings.STR_REQUEST_BODY;
            tabResHeaders.Text = Strings.STR_RESPONSE_HEADERS;
            tabResCookies.Text = Strings.STR_RESPONSE_COOKIES;
            tabResBody.Text = Strings.STR_RESPONSE_BODY;
            btnClear.Text = Strings.STR_CLEAR;
            btnImport.Text = Strings.STR_IMPORT_FOLDER;
            btnImportFile.Text = Strings.STR_IMPORT_ZIP_FILE;
            checkBox1.Text = Strings.STR_SHOW_TIMES;
            btnRequestNotepad.Text = Strings.STR_VIEW_IN_NOTEPAD;
            btnRequestOpen.Text = Strings.STR_OPEN_LOCATION;
            btnResponseNotepad.Text = Strings.STR_VIEW_IN_NOTEPAD;
            btnResponseOpen.Text = Strings.STR_OPEN_LOCATION;
            btnClose.Text = Strings.STR_CLOSE;
            lblFind.Text = Strings.STR_FIND;
            btnNext.Text = Strings.STR_NEXT;
            btnPrevious.Text = Strings.STR_PREVIOUS;
            toolTip1.SetToolTip(btnImport, Strings.STR_IMPORT_FOLDER_TT);
            toolTip1.SetToolTip(btnImportFile, Strings.STR_IMPORT_ZIP_FILE_TT);
        }

        private void cboTrafficSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboTrafficSelect.SelectedIndex == TRACING_SV)
            {
                splitContainer1.Panel1Collapsed = true;
                return;
            }

            if (cboTrafficSelect.SelectedIndex == TRACING_WEB)
                splitContainer1.Panel1Collapsed = false;
        }

        /// <summary>
        /// Queues updateUI on the captured UI context and returns at once. The returned value is
        /// the input seq, not a row index, and the row may not exist yet.
        /// </summary>
        private int addEntry(int seq, TraceEntry entry, bool fromBrowser = false)
        {
            uiContext.Post(e => updateUI(seq, entry, fromBrowser), null);
            return seq;
        }

        /// <summary>
        /// Appends one grid row for entry and returns its index, or -1 when entry or its metadata
        /// is null or any step throws. The import path calls it directly, since it already runs on
        /// the UI thread; live events reach it through addEntry.
        /// </summary>
        private int updateUI(int seq, TraceEntry entry, bool fromBrowser = false)
        {
            try
            {
                if (entry == null || entry.metadataAndHeaders == null)
                    return -1;
                var intRow = dgvSessions.Rows.Add();
                dgvSessions.Rows[intRow].Cells["colSequence"].Value = seq;
                dgvSessions.Rows[intRow].Cells["colMethod"].Value = entry.metadataAndHeaders.Method;
                dgvSessions.Rows[intRow].Cells["colResult"].Value = entry.metadataAndHeaders.StatusCode;
                dgvSessions.Rows[intRow].Cells["colUrl"].Value = entry.metadataAndHeaders.Url;
                dgvSessions.Rows[intRow].Cells["colRequestTimeStamp"].Value = entry.metadataAndHeaders.RequestDateTime;
                dgvSessions.Rows[intRow].Cells["colResponseTimeStamp"].Value =
                    entry.metadataAndHeaders.ResponseDateTime;
                // The time span is filled only when both timestamps exist. GetTimeDiff's value is
                // printed with two decimals, so 12.3456 shows as "12.35".
                if (entry.metadataAndHeaders.RequestDateTime != null &&
                    entry.metadataAndHeaders.ResponseDateTime != null)
                {
                    var dttmDiff = entry.metadataAndHeaders.GetTimeDiff();
                    dgvSessions.Rows[intRow].Cells["colTimeSpan"].Value = dttmDiff.ToString("F2");
                }

                var strReqType = entry.metadataAndHeaders.GetRequestType();
                dgvSessions.Rows[intRow].Cells["colRequestType"].Value = strReqType;
                // Storing the entry in Tag is what lets selection, find and Open Location get back
                // to it later.
                dgvSessions.Rows[intRow].Tag = entry;
                // && binds tighter than ||, so the test reads (status 400 to 599) or (Method
                // "ERR"). Status 404 or 503 turns the row red, 302 does not, and an "ERR" row is
                // red whatever its code.
                if (entry.metadataAndHeaders.statusCode >= 400 && entry.metadataAndHeaders.statusCode <= 599 ||
                    entry.metadataAndHeaders.Method == "ERR")
                    dgvSessions.Rows[intRow].DefaultCellStyle.ForeColor = Color.Red;
                // Each add ends with no row selected, so the user selects a row to see its
                // details.
                dgvSessions.ClearSelection();
                return intRow;
            }
            catch (Exception e)
            {
            }

            return -1;
        }

        /// <summary>
        /// Pastes the request body text into a new Notepad window through openInNotepad.
        /// </summary>
        private void btnRequestNotepad_Click(object sender, EventArgs e)
        {
            openInNotepad(txtRequestBody.Text);
        }

        /// <summary>
        /// Shows the request body file selected in Explorer. Imported entries resolve the file name
        /// against their metadata file's folder, and live entries use the body file's own folder.
        /// With no selection, getTraceEntryFromTag returns null, and the resulting exception is
        /// reported with the path built so far.
        /// </summary>
        private void btnRequestOpen_Click(object sender, EventArgs e)
        {
            var f = string.Empty;
            var strThePath = string.Empty;
            try
            {
                var entry = getTraceEntryFromTag();
                if (entry.metadataFilePathName != null)
                    f = Path.GetDirectoryName(entry.metadataFilePathName);
                else
                    f = Path.GetDirectoryName(entry.requestBodyFileName);
                // Only the file-name part of requestBodyFileName is kept. A stored
                // "C:\old\xml\7_req.txt" with its metadata now in "D:\s\xml" resolves to
                // "D:\s\xml\7_req.txt".
                strThePath = Path.Combine(f, Path.GetFileName(entry.requestBodyFileName));

                openLocationSelectFile(strThePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception opening request file location.  " + ex.Message + " Full Path: " +
                                strThePath);
            }
        }

        /// <summary>
        /// Returning true lets the form appear without taking focus from the window that showed it.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        private void btnResponseNotepad_Click(object sender, EventArgs e)
        {
            openInNotepad(txtResponseBody.Text);
        }

        /// <summary>
        /// Response-side twin of btnRequestOpen_Click, using responseBodyFileName.
        /// </summary>
        private void btnResponseOpen_Click(object sender, EventArgs e)
        {
            var f = string.Empty;
            var strThePath = string.Empty;
            try
            {
                var entry = getTraceEntryFromTag();
                if (entry.metadataFilePathName != null)
                    f = Path.GetDirectoryName(entry.metadataFilePathName);
                else
                    f = Path.GetDirectoryName(entry.responseBodyFileName);
                strThePath = Path.Combine(f, Path.GetFileName(entry.responseBodyFileName));
                openLocationSelectFile(strThePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception opening response file location.  " + ex.Message + " Full Path: " +
                                strThePath);
            }
        }

        /// <summary>
        /// Returns the TraceEntry in the first selected row's Tag. It returns null when the grid is
        /// empty, nothing is selected or the Tag is empty.
        /// </summary>
        private TraceEntry getTraceEntryFromTag()
        {
            TraceEntry traceEntry = null;
            try
            {
                if (dgvSessions.Rows.Count > 0 && dgvSessions.SelectedRows != null &&
                    dgvSessions.SelectedRows.Count > 0)
                {
                    DataGridViewRow dataRow = null;
                    if (dgvSessions.SelectedRows.Count > 0)
                    {
                        dataRow = dgvSessions.SelectedRows[0];
                        if (dataRow.Tag != null)
                            traceEntry = (TraceEntry) dataRow.Tag;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception getting traceentry from tag.  " + ex.Message);
            }

            return traceEntry;
        }


        /// <summary>
        /// Starts Notepad, waits a fixed second for it to open, puts the text on the clipboard and
        /// sends Ctrl+V. The keystroke goes to whichever window has focus at that moment, and the
        /// clipboard keeps the text afterwards. Errors are only written to the console.
        /// </summary>
        private void openInNotepad(string text)
        {
            try
            {
                Process.Start("notepad.exe");
                Thread.Sleep(1000);
                Clipboard.SetText(text);
                SendKeys.Send("^V");
            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.Message);
            }
        }


        /// <summary>
        /// Opens path in Explorer only when it is an existing folder; otherwise nothing happens.
        /// </summary>
        private void openLocation(string path)
        {
            try
            {
                if (Directory.Exists(path))
                {
                    var sw = new ProcessStartInfo(path);
                    sw.Arguments = path;
                    sw.FileName = "explorer.exe";
                    Process.Start(sw);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Opens Explorer at the file's folder with the file highlighted, using the arguments /e,
        /// /select, "&lt;path&gt;". Only the folder is checked, so a missing file in an existing
        /// folder still opens the folder, and a missing folder does nothing.
        /// </summary>
        private void openLocationSelectFile(string pathAndFile)
        {
            try
            {
                var path = Path.GetDirectoryName(@pathAndFile);
                var filename = Path.GetFileName(pathAndFile);
                if (Directory.Exists(path))
                {
                    var param = string.Format("/e, /select, \"{0}\"", pathAndFile);
                    var info = new ProcessStartInfo { FileName = "explorer", Arguments = param };
                    Process.Start(info);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens file with the program associated with its extension and returns whether
        /// Process.Start was reached. The first AssocQueryString call passes no buffer and only
        /// reads the needed length into pcchOut, and the code expects 1 (S_FALSE) there. The second
        /// call fills a buffer of that length and must return 0 (S_OK). Any other result throws and
        /// is shown in a message box, and the method returns false.
        /// </summary>
        private bool launchFile(string file)
        {
            var blnLaunched = false;
            try
            {
                uint pcchOut = 0;
                var f = new FileInfo(file);
                var extension = f.Extension;
                if (AssocQueryString(AssocF.Verify, AssocStr.Executable, extension, null, null, ref pcchOut) != 1)
                    throw new InvalidOperationException("Could not determine associated string.");
                var pszOut = new StringBuilder((int) pcchOut);
                if (AssocQueryString(AssocF.NoTruncate, AssocStr.Executable, extension, null, pszOut, ref pcchOut) != 0)
                    throw new InvalidOperationException("Could not determine associated string.");
                var strProgram = pszOut.ToString();
                Process.Start(new ProcessStartInfo
                {
                    Arguments = "\"" + f.FullName + "\"",
                    UseShellExecute = true,
                    WorkingDirectory = "\"" + Path.GetDirectoryName(strProgram) + "\"",
                    FileName = "\"" + strProgram + "\"",
                    Verb = "OPEN"
                });
                blnLaunched = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return blnLaunched;
        }

        /// <summary>
        /// Refills all six detail panes, both XML browsers and the Open Location tooltips from the
        /// first selected row's TraceEntry. When there are no rows, no selection, or the selected
        /// row has no Tag, it returns early and leaves the panes as they were.
        /// </summary>
        private void dgvSessions_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (dgvSessions.Rows.Count <= 0) return;
                if (dgvSessions.SelectedRows.Count <= 0) return;
                if (dgvSessions.SelectedRows.Count > 0 && dgvSessions.SelectedRows[0].Tag == null) return;
                txtRequestBody.Clear();
                txtRequestCookies.Clear();
                txtRequestHeaders.Clear();
                txtResponseBody.Clear();
                txtResponseCookies.Clear();
                txtResponseHeaders.Clear();
                var entry = (TraceEntry) dgvSessions.SelectedRows[0].Tag;
                // Request headers
                var sb = new StringBuilder();

                // Each header becomes a "Key:  Value" line. sb is reused across sections, so it is
                // cleared between them.
                foreach (var keyValue in entry.metadataAndHeaders.GetRequestHeaders())
                    sb.AppendFormat("{0}:  {1}{2}", keyValue.Key, keyValue.Value, Environment.NewLine);
                txtRequestHeaders.Text = sb.ToString();
                sb.Clear();
                // Response headers
                entry.metadataAndHeaders.GetResponseHeaders();
                foreach (var keyValue in entry.metadataAndHeaders.kvpResponseHeaders)
                    sb.AppendFormat("{0}:  {1}{2}", keyValue.Key, keyValue.Value, Environment.NewLine);
                txtResponseHeaders.Text = sb.ToString();

                // isXML decides whether the browser tab loads the body file. It needs a body that
                // parses and an .xml file extension, so a parseable body saved as ".txt" is
                // formatted in the text pane but is not loaded in the browser.
                var isXML = false;

                // Response
                if (entry.metadataAndHeaders.ResponseIsBinary)
                {
                    // A binary body is not shown: the pane holds the body file name instead, and
                    // the plain-text toggle is hidden.
                    txtResponseBody.Text = entry.metadataAndHeaders.ResponseFileName;
                    chkPlainTextRes.Enabled = false;
                    chkPlainTextRes.Visible = false;
                    isXML = false;
                }
                else
                {
                    // A null body becomes empty, so isXml receives a string and returns false for
                    // it.
                    if (entry.ResponseBody == null) entry.ResponseBody = string.Empty;
                    var strFormatted = string.Empty;
                    if (isXml(entry.ResponseBody, ref strFormatted))
                    {
                        txtResponseBody.Text = strFormatted;
                        chkPlainTextRes.Enabled = true;
                        // Every XML body starts in formatted form. If the box was checked, this
                        // also fires chkPlainTextRes_CheckedChanged, which formats the same body
                        // again.
                        chkPlainTextRes.Checked = false;
                        chkPlainTextRes.Visible = true;
                        if (Path.GetExtension(entry.responseBodyFileName) == ".xml")
                            isXML = true;
                        else
                            isXML = false;
                    }
                    else
                    {
                        txtResponseBody.Text = entry.ResponseBody;
                        chkPlainTextRes.Enabled = false;
                        chkPlainTextRes.Visible = false;
                        isXML = false;
                    }
                }

                // Navigation errors are swallowed so that a bad file path does not stop the cookie
                // and tooltip sections below.
                try
                {
                    if (isXML)
                        webBrowserResponse.Navigate("file:///" + entry.responseBodyFileName);
                    else
                        webBrowserResponse.Navigate((Uri) null);
                }
                catch (Exception ee)
                {
                }

                // Request
                isXML = false;
                // The request side repeats the response logic using RequestIsBinary, RequestBody,
                // requestBodyFileName and chkPlainText.
                if (entry.metadataAndHeaders.RequestIsBinary)
                {
                    txtRequestBody.Text = entry.metadataAndHeaders.RequestFileName;
                    chkPlainText.Enabled = false;
                    chkPlainText.Visible = false;
                    isXML = false;
                }
                else
                {
                    if (entry.RequestBody == null) entry.RequestBody = string.Empty;
                    var strFormatted = string.Empty;
                    if (isXml(entry.RequestBody, ref strFormatted))
                    {
                        txtRequestBody.Text = strFormatted;
                        chkPlainText.Enabled = true;
                        chkPlainText.Checked = false;
                        chkPlainText.Visible = true;
                        if (Path.GetExtension(entry.requestBodyFileName) == ".xml")
                            isXML = true;
                        else
                            isXML = false;
                    }
                    else
                    {
                        txtRequestBody.Text = entry.RequestBody;
                        chkPlainText.Enabled = false;
                        chkPlainText.Visible = false;
                        isXML = false;
                    }
                }

                try
                {
                    if (isXML)
                        webBrowserRequest.Navigate("file:///" + entry.requestBodyFileName);
                    else
                        webBrowserRequest.Navigate((Uri) null);
                }
                catch (Exception ee)
                {
                }

                sb.Clear();
                // Request cookies
                if (entry.metadataAndHeaders.RequestCookies != null)
                {
                    // Each request cookie is written through its ToString on its own line.
                    foreach (var ck in entry.metadataAndHeaders.RequestCookies)
                        sb.AppendFormat("{0}{1}", ck.ToString(), Environment.NewLine);
                }

                txtRequestCookies.Text = sb.ToString();
                sb.Clear();
                // Response cookies
                if (entry.metadataAndHeaders.ResponseCookies != null)
                {
                    foreach (var ck in entry.metadataAndHeaders.ResponseCookies)
                    {
                        // Response cookies are listed as Name, Value, Path and HttpOnly blocks
                        // separated by a blank line. Cookies with a null Value or an empty
                        // ToString are skipped.
                        if (ck.Value != null && !string.IsNullOrEmpty(ck.ToString()))
                        {
                            sb.AppendFormat("Name:  {0}{1}", ck.Name, Environment.NewLine);
                            sb.AppendFormat("Value:  {0}{1}", ck.Value, Environment.NewLine);
                            sb.AppendFormat("Path:  {0}{1}", ck.Path, Environment.NewLine);
                            sb.AppendFormat("HttpOnly:  {0}{1}{2}", ck.HttpOnly, Environment.NewLine, Environment.NewLine);
                        }
                    }
                }

                txtResponseCookies.Text = sb.ToString();

                var strRequestBodyDirectPathFile = string.Empty;
                var strResponseBodyDirectPathFile = string.Empty;
                var filename = string.Empty;
                // The tooltips show resolved body paths. For imported entries, the stored file
                // names are joined to the metadata file's folder, and an empty name leaves the
                // tooltip empty. Live entries show the stored names as they are.
                if (entry.metadataFilePathName != null)
                {
                    var strMetadataDirPath = Path.GetDirectoryName(entry.metadataFilePathName);
                    filename = Path.GetFileName(entry.metadataAndHeaders.RequestFileName);
                    if (!String.IsNullOrEmpty(filename))
                        strRequestBodyDirectPathFile = Path.Combine(strMetadataDirPath, filename);
                    filename = Path.GetFileName(entry.metadataAndHeaders.ResponseFileName);
                    if (!string.IsNullOrEmpty(filename))
                        strResponseBodyDirectPathFile = Path.Combine(strMetadataDirPath, filename);
                }
                else
                {
                    strRequestBodyDirectPathFile = entry.metadataAndHeaders.RequestFileName;
                    strResponseBodyDirectPathFile = entry.metadataAndHeaders.ResponseFileName;
                }

                toolTip1.SetToolTip(btnRequestOpen, strRequestBodyDirectPathFile);
                toolTip1.SetToolTip(btnResponseOpen, strResponseBodyDirectPathFile);
            }
            catch (Exception ex)
            {
                // Any other failure shows the message and stack trace, and the panes may be left
                // partly filled.
                MessageBox.Show("Exception getting trace data: " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns the file's length in bytes as an int. It shows a message and returns 0 when the
        /// file cannot be opened or the length is above int.MaxValue, because Convert.ToInt32 then
        /// throws OverflowException.
        /// </summary>
        private int getFileSize(string fileNamePath)
        {
            try
            {
                var fs = new FileStream(fileNamePath, FileMode.Open, FileAccess.Read);
                var fsize = new FileInfo(fileNamePath).Length;
                fs.Close();
                return Convert.ToInt32(fsize);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception getting file size " + ex.Message);
            }

            return 0;
        }

        private void btnGo_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Toggles capture. Stopping detaches logTraceEvent and re-enables the source combo.
        /// Starting with TRACING_SV calls startProfiler first and stays stopped if that fails, so
        /// the handler is attached only after success. For any other source, only the button state
        /// changes. The combo is locked while capturing, so the source cannot change between Start
        /// and Stop.
        /// </summary>
        private void btnStartStop_Click(object sender, EventArgs e)
        {
            if (_bCapturing)
            {
                btnStartStop.Text = Strings.STR_START_CAPTURING;
                btnStartStop.Image = Resources.start_profiling;
                _bCapturing = false;
                _Thrower.TrafficEntryEvent -= logTraceEvent;
                cboTrafficSelect.Enabled = true;
            }
            else
            {
                if (cboTrafficSelect.SelectedIndex == TRACING_SV && !startProfiler())
                {
                    MessageBox.Show(Strings.STR_ERROR_UNABLE_START_TRACE);
                    return;
                }

                btnStartStop.Text = Strings.STR_STOP_CAPTURING;
                btnStartStop.Image = Resources.stop_profiling;
                _bCapturing = true;
                if (cboTrafficSelect.SelectedIndex == TRACING_SV)
                    _Thrower.TrafficEntryEvent += logTraceEvent;
                cboTrafficSelect.Enabled = false;
            }
        }

        /// <summary>
        /// Loads the interop assembly, first from this assembly's folder and otherwise by name. It
        /// creates a new SVConnOfficeClass instance and calls QuerySVforString with the method's
        /// own name, and it swallows every exception. Unlike GetSVConnOffice, it caches neither the
        /// assembly nor the instance.
        /// </summary>
        private void uglyWorkaroundForBlankLoginDlg()
        {
            try
            {
                Assembly svrcAssem = null;
                try
                {
                    svrcAssem =
                        Assembly.LoadFile(Path.Combine(getSmartViewBinFolder(), "Oracle.SmartView.Interop.SVRC.dll"));
                }
                catch (Exception)
                {
                    svrcAssem = Assembly.Load("Oracle.SmartView.Interop.SVRC");
                }

                foreach (var type in svrcAssem.GetTypes())
                {
                    if (type.Name == "SVConnOfficeClass")
                    {
                        dynamic conn = Activator.CreateInstance(type);
                        conn.QuerySVforString("uglyWorkaroundForBlankLoginDlg");
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Removes all rows and empties the six text panes; the browser tabs, tooltips and
        /// _rowIndexForSearch keep their previous values.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            dgvSessions.Rows.Clear();
            txtRequestBody.Clear();
            txtRequestCookies.Clear();
            txtRequestHeaders.Clear();
            txtResponseBody.Clear();
            txtResponseCookies.Clear();
            txtResponseHeaders.Clear();
        }

        /// <summary>
        /// Shows or hides both timestamp columns. findNext and findPrevious read the same box to
        /// skip matches in hidden columns.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                dgvSessions.Columns["colRequestTimeStamp"].Visible = true;
                dgvSessions.Columns["colResponseTimeStamp"].Visible = true;
            }
            else
            {
                dgvSessions.Columns["colRequestTimeStamp"].Visible = false;
                dgvSessions.Columns["colResponseTimeStamp"].Visible = false;
            }
        }

        /// <summary>
        /// Tells the shared profiler instance that the tool is closing, detaches the live handler,
        /// and deletes any folder left by a zip import.
        /// </summary>
        private void TraceTool_Closing(object sender, FormClosingEventArgs e)
        {
            ProfilerImpl._instance.OnTraceToolClosing();
            _Thrower.TrafficEntryEvent -= logTraceEvent;
            cleanUpTempFiles();
        }

        /// <summary>
        /// Imports a saved session folder using a folder picker from the host Office application,
        /// reached through the cached interop connection. The chosen folder must contain a
        /// non-empty "xml" subfolder, which is passed to getAllTraceEntries.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            var strFolderSelected = string.Empty;
            try
            {
                dynamic svOffice = GetSVConnOffice();
                dynamic objOffice = svOffice.GetOfficeApplication();

                Microsoft.Office.Core.FileDialog objFileDialog = null;
                var blnWord = objOffice is Microsoft.Office.Interop.Word.Application;
                var blnExcel = objOffice is Microsoft.Office.Interop.Excel.Application;
                var blnPpt = objOffice is Microsoft.Office.Interop.PowerPoint.Application;
                // Excel, Word and PowerPoint are tested in turn and all use the same picker type.
                // If the host is none of them, objFileDialog stays null and the next use throws
                // into the catch.
                if (blnExcel)
                    objFileDialog = objOffice.FileDialog[Microsoft.Office.Core.MsoFileDialogType.msoFileDialogFolderPicker];
                else if (blnWord)
                    objFileDialog = objOffice.FileDialog[Microsoft.Office.Core.MsoFileDialogType.msoFileDialogFolderPicker];
                else if (blnPpt)
                    objFileDialog = objOffice.FileDialog[Microsoft.Office.Core.MsoFileDialogType.msoFileDialogFolderPicker];
                var strDefaultPath = FileEntry.GetProfileDir();
                objFileDialog.InitialFileName = strDefaultPath;
                // -1 is the result the code takes as a confirmed pick; only the first selected
                // item is used.
                if (objFileDialog.Show() == -1)
                {
                    var items = objFileDialog.SelectedItems
                        .Cast<string>().ToArray();
                    if (items.Length > 0) strFolderSelected = items[0];
                    var strXmlPath = Path.Combine(strFolderSelected, "xml");
                    // Get all entries from the xml diagnostics folder
                    if (Directory.Exists(strXmlPath))
                        if (Directory.GetFiles(strXmlPath).Length > 0)
                            getAllTraceEntries(strXmlPath);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception importing log from:  " + strFolderSelected + "  Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Loads every "*metadata.json" file in loc in name order. The sequence is the file name up
        /// to the first underscore, so "0007_metadata.json" gives "0007". Names with no underscore,
        /// or with one at position 0, are skipped. Each file with a prefix is handed to
        /// loopFilesForSequenceNumber.
        /// </summary>
        private void getAllTraceEntries(string loc)
        {
            try
            {
                var strMetadataFiles = Directory.GetFiles(loc, "*metadata.json").OrderBy(f => f);
                if (strMetadataFiles.Count() <= 0) return;
                foreach (var strMetadataFile in strMetadataFiles)
                {
                    var baseFileName = Path.GetFileName(strMetadataFile);
                    var seqPart = string.Empty;
                    var intUnd = baseFileName.IndexOf("_");
                    if (intUnd > 0)
                    {
                        seqPart = baseFileName.Substring(0, intUnd);
                        var allFilesForDiagnostic = Directory.EnumerateFiles(loc, seqPart + "*.*",
                            SearchOption.TopDirectoryOnly);
                        if (allFilesForDiagnostic.Count() > 0)
                            loopFilesForSequenceNumber(seqPart, strMetadataFile, allFilesForDiagnostic);
                    }
                }

                // The colSequence cells hold ints, so the sort is numeric and 10 comes after 9.
                dgvSessions.Sort(colSequence, ListSortDirection.Ascending);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception getAllTraceEntries folder:  " + loc + "  Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds one TraceEntry from a metadata file and adds it to the grid directly through
        /// updateUI. seq goes through int.Parse, so "0007" becomes 7, and a non-numeric prefix
        /// throws into this catch, which reports that file and lets the caller go on. Body paths
        /// join only the stored file names to the metadata file's folder, and each body is read up
        /// to MAX_FILE_SIZE characters. An empty name leaves that body and its path empty.
        /// </summary>
        private void loopFilesForSequenceNumber(string seq, string metadataFile, IEnumerable<string> files)
        {
            var intSequence = int.Parse(seq);
            var strDirectPath = string.Empty;
            var strRequestBodyDirectPathFile = string.Empty;
            var strResponseBodyDirectPathFile = string.Empty;
            var reqBody = string.Empty;
            var resBody = string.Empty;

            try
            {
                string json;
                using (var sr = new StreamReader(metadataFile))
                {
                    json = sr.ReadToEnd();
                }

                var metadata = JsonConvert.DeserializeObject<MetadataAndHeaders>(json);
                var strMetadataDirPath = Path.GetDirectoryName(metadataFile);
                strDirectPath = Path.GetFileName(metadata.RequestFileName);
                if (!string.IsNullOrEmpty(strDirectPath))
                {
                    strRequestBodyDirectPathFile = Path.Combine(strMetadataDirPath, strDirectPath);
                    reqBody = getBody(strRequestBodyDirectPathFile, MAX_FILE_SIZE);
                }

                strDirectPath = Path.GetFileName(metadata.ResponseFileName);
                if (!string.IsNullOrEmpty(strDirectPath))
                {
                    strResponseBodyDirectPathFile = Path.Combine(strMetadataDirPath, strDirectPath);
                    resBody = getBody(strResponseBodyDirectPathFile, MAX_FILE_SIZE);
                }

                var entry = new TraceEntry(metadata, resBody, strResponseBodyDirectPathFile, reqBody,
                    strRequestBodyDirectPathFile);

                // Setting metadataFilePathName marks the entry as imported. When it is set, the
                // Open Location buttons and tooltips resolve body files against its folder.
                entry.metadataFilePathName = metadataFile;
                updateUI(intSequence, entry);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception loopFilesForSequenceNumber " + metadataFile + "  Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns up to maxSize characters of the file decoded as UTF-8. It returns empty when the
        /// file is missing or reading fails. The byte length sets the request: a 10-byte file asks
        /// for 10 characters, and a 50,000-byte file asks for 32,768 under MAX_FILE_SIZE.
        /// </summary>
        private string getBody(string fileNamePath, long maxSize)
        {
            var strBody = string.Empty;
            try
            {
                if (!File.Exists(fileNamePath)) return strBody;
                var fs = new FileStream(fileNamePath, FileMode.Open, FileAccess.Read);
                var fsize = new FileInfo(fileNamePath).Length;
                if (fsize > maxSize) fsize = maxSize;
                var chars = ReadChars(fileNamePath, Convert.ToInt32(fsize));
                if (chars != null)
                    strBody = new string(chars);
                fs.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception getting req/res body. File name: " + fileNamePath + "  Error: " +
                                ex.Message);
            }

            return strBody;
        }

        /// <summary>
        /// Reads at most count characters and returns an array trimmed to the number actually read.
        /// Multi-byte UTF-8 text therefore yields fewer characters than its byte count, without
        /// trailing '\0' padding. It returns null after a message if the file cannot be read.
        /// </summary>
        private static char[] ReadChars(string filename, int count)
        {
            try
            {
                using (Stream fs = File.OpenRead(filename))
                using (var reader = new StreamReader(fs, Encoding.UTF8))
                {
                    var buffer = new char[count];
                    var n = reader.ReadBlock(buffer, 0, count);
                    var buf = new char[n];
                    Array.Copy(buffer, buf, n);
                    return buf;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception reading file.  File name: " + filename + "  Error: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Starts diagnostics on the cached connection through dynamic dispatch, with the fixed
        /// arguments (false, false, false, false, 0). It returns false with a message when the
        /// connection cannot be obtained or the call throws.
        /// </summary>
        private bool startProfiler()
        {
            try
            {
                dynamic conn = GetSVConnOffice();
                if (conn == null)
                {
                    MessageBox.Show("Error starting profiler: cannot access SVRC");
                    return false;
                }

                conn.StartDiagnostics(false, false, false, false, 0);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception starting profiler.  " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Loads the interop assembly once, first from the running assembly's folder and then by
        /// name through normal probing. An exception from the fallback load is not caught here and
        /// reaches the caller.
        /// </summary>
        private static void GetSVRCAssembly()
        {
            if (m_svInterop != null)
                return;
            try
            {
                m_svInterop = Assembly.LoadFile(Path.Combine(getSmartViewBinFolder(), "Oracle.SmartView.Interop.SVRC.dll"));
            }
            catch (Exception)
            {
                m_svInterop = Assembly.Load("Oracle.SmartView.Interop.SVRC");
            }
        }

        /// <summary>
        /// Returns the cached connection object. On first use it creates one from the first type
        /// named SVConnOfficeClass in the interop assembly, and later calls skip the type scan. It
        /// returns null when no such type exists.
        /// </summary>
        private static object GetSVConnOffice()
        {
            GetSVRCAssembly();
            if (m_svInterop == null)
                return null;
            if (m_svConnOffice != null)
                return m_svConnOffice;
            foreach (var type in m_svInterop.GetTypes())
                if (type.Name == "SVConnOfficeClass")
                {
                    m_svConnOffice = Activator.CreateInstance(type);

                    return m_svConnOffice;
                }

            return null;
        }

        /// <summary>
        /// Folder of the running assembly; it is the first place searched for the interop assembly.
        /// </summary>
        public static string getSmartViewBinFolder()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// Closing with Cancel as the result still runs TraceTool_Closing and its cleanup.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Does nothing when the search box is empty or the grid has no rows.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (txtSearch.Text == string.Empty || dgvSessions.Rows.Count <= 0) return;
            findNext(_rowIndexForSearch, txtSearch.Text);
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            if (txtSearch.Text == string.Empty || dgvSessions.Rows.Count <= 0) return;
            findPrevious(_rowIndexForSearch, txtSearch.Text);
        }

        /// <summary>
        /// Scans the rows below the start row, each cell left to right, for a case-insensitive
        /// substring match. It selects the first hit, marks its cell red and stores the row in
        /// _rowIndexForSearch. If the user has selected a different row since the last hit, the
        /// scan starts after that row instead. With hits in rows 2 and 5 and a fresh start of -1,
        /// clicks land on 2, then on 5; a third click finds nothing and leaves row 5 selected.
        /// </summary>
        internal void findNext(int startingRowIndex, string searchString)
        {
            try
            {
                var blnFound = false;
                if (startingRowIndex > -1 && startingRowIndex != dgvSessions.SelectedRows[0].Index)
                    startingRowIndex = dgvSessions.SelectedRows[0].Index;
                var searchIndex = startingRowIndex == -1 ? 0 : startingRowIndex + 1;

                for (; searchIndex < dgvSessions.Rows.Count; searchIndex++)
                {
                    for (var columnIndex = 0; columnIndex < dgvSessions.ColumnCount; columnIndex++)
                        if (dgvSessions.Rows[searchIndex].Cells[columnIndex].Value != null
                            && Contains(
                                dgvSessions.Rows[searchIndex].Cells[columnIndex].Value.ToString(),
                                searchString, StringComparison.OrdinalIgnoreCase))
                        {
                            // A match in a hidden timestamp column is passed over, and the scan
                            // moves on to the next cell of the same row.
                            if ((dgvSessions.Columns[columnIndex].Name == "colRequestTimeStamp" ||
                                 dgvSessions.Columns[columnIndex].Name == "colResponseTimeStamp") &&
                                !checkBox1.Checked)
                                continue;
                            dgvSessions.ClearSelection();
                            _rowIndexForSearch = searchIndex;

                            blnFound = true;
                            dgvSessions.Rows[searchIndex].Selected = true;
                            var cell = dgvSessions.Rows[searchIndex].Cells[columnIndex];
                            cell.Style.SelectionBackColor = Color.Red;
                            dgvSessions.CurrentCell = cell;
                            break;
                        }

                    if (blnFound)
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception searching.  " + ex.Message);
            }
        }


        /// <summary>
        /// Mirror of findNext that scans upward. A fresh start of -1 begins at the last row, so
        /// with hits in rows 2 and 5 the clicks land on 5, then on 2.
        /// </summary>
        internal void findPrevious(int startingRowIndex, string searchString)
        {
            try
            {
                var blnFound = false;
                if (startingRowIndex > -1 && startingRowIndex != dgvSessions.SelectedRows[0].Index)
                    startingRowIndex = dgvSessions.SelectedRows[0].Index;
                var searchIndex = startingRowIndex == -1 ? dgvSessions.Rows.Count - 1 : startingRowIndex - 1;

                for (; searchIndex >= 0; searchIndex--)
                {
                    for (var columnIndex = 0; columnIndex < dgvSessions.ColumnCount; columnIndex++)
                        if (dgvSessions.Rows[searchIndex].Cells[columnIndex].Value != null
                            && Contains(
                                dgvSessions.Rows[searchIndex].Cells[columnIndex].Value.ToString(),
                                searchString, StringComparison.OrdinalIgnoreCase))
                        {
                            if ((dgvSessions.Columns[columnIndex].Name == "colRequestTimeStamp" ||
                                 dgvSessions.Columns[columnIndex].Name == "colResponseTimeStamp") &&
                                !checkBox1.Checked)
                                continue;
                            dgvSessions.ClearSelection();
                            _rowIndexForSearch = searchIndex;

                            blnFound = true;
                            dgvSessions.Rows[searchIndex].Selected = true;
                            var cell = dgvSessions.Rows[searchIndex].Cells[columnIndex];
                            cell.Style.SelectionBackColor = Color.Red;
                            dgvSessions.CurrentCell = cell;
                            break;
                        }

                    if (blnFound)
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Exception searching.  " + ex.Message);
            }
        }

        /// <summary>
        /// A null source gives null from ?., and null &gt;= 0 is false, so a null cell never
        /// matches. An empty toCheck would match any string, so callers reject empty search text
        /// first.
        /// </summary>
        public static bool Contains(string source, string toCheck, StringComparison comp)
        {
            return source?.IndexOf(toCheck, comp) >= 0;
        }

        /// <summary>
        /// Resets the leaving row's selection colour, and each cell's override, back to the system
        /// highlight. This undoes the red set by a find hit.
        /// </summary>
        private void dgvSessions_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                var nRowIndex = e.RowIndex;
                dgvSessions.Rows[nRowIndex].DefaultCellStyle.SelectionBackColor = SystemColors.Highlight;
                for (var columnIndex = 0; columnIndex < dgvSessions.ColumnCount; columnIndex++)
                    dgvSessions.Rows[nRowIndex].Cells[columnIndex].Style.SelectionBackColor = SystemColors.Highlight;
            }
            catch (Exception f)
            {
            }
        }

        /// <summary>
        /// Picks a .zip file, starting in the profile folder, and passes it to importFromZip;
        /// errors are swallowed. The extension comparison is case-sensitive, so a name ending in
        /// ".ZIP" is ignored.
        /// </summary>
        private void btnImportFile_Click(object sender, EventArgs e)
        {
            try
            {
                var openFileDialog1 = new OpenFileDialog();
                var strDefaultPath = FileEntry.GetProfileDir();
                openFileDialog1.InitialDirectory = strDefaultPath;
                openFileDialog1.Filter = "Compressed files (*.zip)|*.zip";
                openFileDialog1.FilterIndex = 1;
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    var filename = openFileDialog1.FileName;
                    var ext = Path.GetExtension(filename);
                    if (ext == ".zip") importFromZip(filename);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Extracts the zip into a fixed "_SV_Import_" folder under the temp path, deleting any
        /// earlier extraction first, then loads "&lt;zip name&gt;\xml" from it. For example,
        /// "session1.zip" is read from "%TEMP%\_SV_Import_\session1\xml". pathTempFiles is recorded
        /// once extraction succeeds, even when no xml folder is found, so closing removes it. A
        /// failure before that point keeps the previous value.
        /// </summary>
        private void importFromZip(string zip)
        {
            var diagfolder = string.Empty;
            var xmlpath = string.Empty;
            try
            {
                var strZipExtension = Path.GetExtension(zip);
                if (strZipExtension != ".zip")
                {
                    MessageBox.Show("Selected file must be a session zip file.");
                    return;
                }

                diagfolder = Path.Combine(Path.GetTempPath(), "_SV_Import_");
                if (Directory.Exists(diagfolder)) Directory.Delete(diagfolder, true);
                Directory.CreateDirectory(diagfolder);
                ZipFile.ExtractToDirectory(zip, diagfolder);
                xmlpath = Path.Combine(diagfolder, Path.GetFileNameWithoutExtension(zip), "xml");
                if (Directory.Exists(xmlpath))
                {
                    if (Directory.GetFiles(xmlpath).Length > 0)
                        getAllTraceEntries(xmlpath);
                }
                else
                {
                    MessageBox.Show(
                        "Selected file does not contain a diagnostics xml folder.");
                }

                pathTempFiles = diagfolder;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error importing from zip file " + zip +
                                ".  Try extracting zip file and selecting the session folder.");
            }
        }

        /// <summary>
        /// Deletes the recorded extraction folder and its contents. With no import, pathTempFiles
        /// is empty and Directory.Exists returns false.
        /// </summary>
        private void cleanUpTempFiles()
        {
            if (Directory.Exists(pathTempFiles)) Directory.Delete(pathTempFiles, true);
        }

        /// <summary>
        /// Accepts any drag as a copy; the drop handler does the filtering.
        /// </summary>
        private void dgvSessions_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Only the first dropped path is imported, and importFromZip rejects names not ending in
        /// ".zip".
        /// </summary>
        private void dgvSessions_DragDrop(object sender, DragEventArgs e)
        {
            e.Effect |= DragDropEffects.Copy;
            var fileList = (string[]) e.Data.GetData(DataFormats.FileDrop);
            if (fileList == null || fileList.Length == 0) return;
            importFromZip(fileList[0]);
        }

        /// <summary>
        /// Returns true and sets formatted to an indented copy when content parses as an XML
        /// document. Empty content returns false with formatted empty. Content that fails to parse
        /// returns false with formatted set to the original text.
        /// </summary>
        private bool isXml(string content, ref string formatted)
        {
            var xml = content;
            var blnResult = false;
            formatted = string.Empty;
            if (content == string.Empty) return blnResult;
            try
            {
                var doc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while the document
                // loads.
                doc.XmlResolver = null;

                doc.Load(new StringReader(xml));
                var sb = new StringBuilder();
                using (var writer = new XmlTextWriter(new StringWriter(sb)))
                {
                    writer.Formatting = System.Xml.Formatting.Indented;
                    doc.Save(writer);
                }

                formatted = sb.ToString();

                blnResult = true;
            }
            catch (Exception ex)
            {
                formatted = xml;
            }

            return blnResult;
        }

        /// <summary>
        /// Checked shows the raw body. Unchecked shows the formatted body only when it still
        /// parses, and otherwise leaves the text as it is. With no row selected (after Clear)
        /// there is no body, and nothing changes.
        /// </summary>
        private void chkPlainText_CheckedChanged(object sender, EventArgs e)
        {
            if (dgvSessions.SelectedRows.Count <= 0) return;
            var entry = (TraceEntry) dgvSessions.SelectedRows[0].Tag;
            if (chkPlainText.Checked)
            {
                txtRequestBody.Text = entry.RequestBody;
            }
            else
            {
                var strFormatted = string.Empty;
                if (isXml(entry.RequestBody, ref strFormatted))
                    txtRequestBody.Text = strFormatted;
            }
        }

        /// <summary>
        /// Response-side twin of chkPlainText_CheckedChanged, reading ResponseBody and writing
        /// txtResponseBody.
        /// </summary>
        private void chkPlainTextRes_CheckedChanged(object sender, EventArgs e)
        {
            if (dgvSessions.SelectedRows.Count <= 0) return;
            var entry = (TraceEntry) dgvSessions.SelectedRows[0].Tag;
            if (chkPlainTextRes.Checked)
            {
                txtResponseBody.Text = entry.ResponseBody;
            }
            else
            {
                var strFormatted = string.Empty;
                if (isXml(entry.ResponseBody, ref strFormatted))
                    txtResponseBody.Text = strFormatted;
            }
        }

        /// <summary>
        /// Wired to the context menu's Copy item, so sender is the menu item, the cast yields null
        /// and the grid is used. It copies the value of the first selected cell, and nothing when
        /// that value is null or empty.
        /// </summary>
        private void copyText(object sender, EventArgs e)
        {
            var dgv = sender as DataGridView ?? dgvSessions;
            if (dgv.SelectedCells.Count == 0 || dgv.SelectedCells[0].Value == null) return;
            var strText = dgv.SelectedCells[0].Value.ToString();
            if (!string.IsNullOrEmpty(strText)) Clipboard.SetText(strText);
        }

        /// <summary>
        /// Every cell gets the same Copy menu on right-click.
        /// </summary>
        private void dgvSessions_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            e.ContextMenuStrip = contextMenuStrip1;
        }

        /// <summary>
        /// Disposes the component container, which holds the menu and tooltip, before the base form
        /// disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The column Name values set here are the strings that updateUI and
        /// the find methods look up. Panel1Collapsed starts true, which hides the Url panel.
        /// FullRowSelect makes a click select whole rows, so SelectedRows is filled. AllowDrop on
        /// the grid enables zip import by drag and drop.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            splitContainer1 = new SplitContainer();
            btnGo = new Button();
            label3 = new Label();
            txtUrl = new TextBox();
            splitContainer2 = new SplitContainer();
            dgvSessions = new DataGridView();
            colSequence = new DataGridViewTextBoxColumn();
            colMethod = new DataGridViewTextBoxColumn();
            colResult = new DataGridViewTextBoxColumn();
            colRequestTimeStamp = new DataGridViewTextBoxColumn();
            colResponseTimeStamp = new DataGridViewTextBoxColumn();
            colTimeSpan = new DataGridViewTextBoxColumn();
            colRequestType = new DataGridViewTextBoxColumn();
            colUrl = new DataGridViewTextBoxColumn();
            contextMenuStrip1 = new ContextMenuStrip(components);
            copyToolStripMenuItem = new ToolStripMenuItem();
            tableLayoutPanel1 = new TableLayoutPanel();
            tabControlRequest = new TabControl();
            tabReqHeaders = new TabPage();
            txtRequestHeaders = new TextBox();
            tabReqCookies = new TabPage();
            txtRequestCookies = new TextBox();
            tabReqBody = new TabPage();
            chkPlainText = new CheckBox();
            btnRequestNotepad = new Button();
            btnRequestOpen = new Button();
            txtRequestBody = new TextBox();
            tabReqXml = new TabPage();
            webBrowserRequest = new WebBrowser();
            tabControlResponse = new TabControl();
            tabResHeaders = new TabPage();
            txtResponseHeaders = new TextBox();
            tabResCookies = new TabPage();
            txtResponseCookies = new TextBox();
            tabResBody = new TabPage();
            chkPlainTextRes = new CheckBox();
            btnResponseNotepad = new Button();
            btnResponseOpen = new Button();
            txtResponseBody = new TextBox();
            tabResXml = new TabPage();
            webBrowserResponse = new WebBrowser();
            cboTrafficSelect = new ComboBox();
            label4 = new Label();
            btnClear = new Button();
            btnClose = new Button();
            btnImport = new Button();
            btnStartStop = new Button();
            checkBox1 = new CheckBox();
            toolTip1 = new ToolTip(components);
            txtSearch = new TextBox();
            btnNext = new Button();
            btnPrevious = new Button();
            lblFind = new Label();
            btnImportFile = new Button();
            ((ISupportInitialize) splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((ISupportInitialize) splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            ((ISupportInitialize) dgvSessions).BeginInit();
            contextMenuStrip1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tabControlRequest.SuspendLayout();
            tabReqHeaders.SuspendLayout();
            tabReqCookies.SuspendLayout();
            tabReqBody.SuspendLayout();
            tabReqXml.SuspendLayout();
            tabControlResponse.SuspendLayout();
            tabResHeaders.SuspendLayout();
            tabResCookies.SuspendLayout();
            tabResBody.SuspendLayout();
            tabResXml.SuspendLayout();
            SuspendLayout();
            // splitContainer1
            splitContainer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            splitContainer1.BorderStyle = BorderStyle.FixedSingle;
            splitContainer1.Location = new Point(18, 95);
            splitContainer1.Margin = new Padding(4, 5, 4, 5);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = Orientation.Horizontal;
            splitContainer1.Panel1.BackColor = SystemColors.Control;
            splitContainer1.Panel1.Controls.Add(btnGo);
            splitContainer1.Panel1.Controls.Add(label3);
            splitContainer1.Panel1.Controls.Add(txtUrl);
            splitContainer1.Panel1Collapsed = true;
            splitContainer1.Panel2.BackColor = SystemColors.Control;
            splitContainer1.Panel2.Controls.Add(splitContainer2);
            splitContainer1.Size = new Size(1644, 704);
            splitContainer1.SplitterDistance = 319;
            splitContainer1.SplitterWidth = 6;
            splitContainer1.TabIndex = 0;
            // btnGo
            btnGo.Location = new Point(1378, 9);
            btnGo.Name = "btnGo";
            btnGo.Size = new Size(112, 35);
            btnGo.TabIndex = 3;
            btnGo.Text = "Go";
            btnGo.UseVisualStyleBackColor = true;
            btnGo.Click += btnGo_Click;
            // label3
            label3.AutoSize = true;
            label3.Location = new Point(26, 15);
            label3.Name = "label3";
            label3.Size = new Size(29, 20);
            label3.TabIndex = 2;
            label3.Text = "Url";
            // txtUrl
            txtUrl.Location = new Point(96, 12);
            txtUrl.Name = "txtUrl";
            txtUrl.Size = new Size(1278, 26);
            txtUrl.TabIndex = 1;
            // splitContainer2
            splitContainer2.Dock = DockStyle.Fill;
            splitContainer2.Location = new Point(0, 0);
            splitContainer2.Name = "splitContainer2";
            splitContainer2.Panel1.Controls.Add(dgvSessions);
            splitContainer2.Panel2.Controls.Add(tableLayoutPanel1);
            splitContainer2.Size = new Size(1642, 702);
            splitContainer2.SplitterDistance = 787;
            splitContainer2.TabIndex = 1;
            // dgvSessions
            dgvSessions.AllowDrop = true;
            dgvSessions.AllowUserToAddRows = false;
            dgvSessions.AllowUserToDeleteRows = false;
            dgvSessions.AllowUserToOrderColumns = true;
            dgvSessions.AllowUserToResizeRows = false;
            dgvSessions.BackgroundColor = SystemColors.Control;
            dgvSessions.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            dgvSessions.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvSessions.Columns.AddRange(new DataGridViewColumn[]
            {
                colSequence, colMethod, colResult, colRequestTimeStamp, colResponseTimeStamp, colTimeSpan,
                colRequestType, colUrl
            });
            dgvSessions.Dock = DockStyle.Fill;
            dgvSessions.Location = new Point(0, 0);
            dgvSessions.Name = "dgvSessions";
            dgvSessions.ReadOnly = true;
            dgvSessions.RowHeadersVisible = false;
            dgvSessions.RowHeadersWidth = 62;
            dgvSessions.RowTemplate.Height = 28;
            dgvSessions.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvSessions.ShowEditingIcon = false;
            dgvSessions.Size = new Size(787, 702);
            dgvSessions.StandardTab = true;
            dgvSessions.TabIndex = 0;
            dgvSessions.CellContextMenuStripNeeded += dgvSessions_CellContextMenuStripNeeded;
            dgvSessions.RowLeave += dgvSessions_RowLeave;
            dgvSessions.SelectionChanged += dgvSessions_SelectionChanged;
            dgvSessions.DragDrop += dgvSessions_DragDrop;
            dgvSessions.DragEnter += dgvSessions_DragEnter;
            // colSequence
            colSequence.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            colSequence.HeaderText = "#";
            colSequence.MinimumWidth = 8;
            colSequence.Name = "colSequence";
            colSequence.ReadOnly = true;
            colSequence.Width = 54;
            // colMethod
            colMethod.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            colMethod.HeaderText = "Method";
            colMethod.MinimumWidth = 8;
            colMethod.Name = "colMethod";
            colMethod.ReadOnly = true;
            colMethod.Width = 99;
            // colResult
            colResult.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            colResult.HeaderText = "Result";
            colResult.MinimumWidth = 8;
            colResult.Name = "colResult";
            colResult.ReadOnly = true;
            colResult.Width = 91;
            // colRequestTimeStamp
            colRequestTimeStamp.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            colRequestTimeStamp.HeaderText = "Request Time";
            colRequestTimeStamp.MinimumWidth = 8;
            colRequestTimeStamp.Name = "colRequestTimeStamp";
            colRequestTimeStamp.ReadOnly = true;
            colRequestTimeStamp.Width = 133;
            // colResponseTimeStamp
            colResponseTimeStamp.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            colResponseTimeStamp.HeaderText = "Response Time";
            colResponseTimeStamp.MinimumWidth = 8;
            colResponseTimeStamp.Name = "colResponseTimeStamp";
            colResponseTimeStamp.ReadOnly = true;
            colResponseTimeStamp.Width = 144;
            // colTimeSpan
            colTimeSpan.HeaderText = "Time Span (MS)";
            colTimeSpan.MinimumWidth = 8;
            colTimeSpan.Name = "colTimeSpan";
            colTimeSpan.ReadOnly = true;
            colTimeSpan.Width = 150;
            // colRequestType
            colRequestType.HeaderText = "Request Type";
            colRequestType.MinimumWidth = 8;
            colRequestType.Name = "colRequestType";
            colRequestType.ReadOnly = true;
            colRequestType.Width = 150;
            // colUrl
            colUrl.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colUrl.HeaderText = "Url";
            colUrl.MinimumWidth = 8;
            colUrl.Name = "colUrl";
            colUrl.ReadOnly = true;
            // contextMenuStrip1
            contextMenuStrip1.ImageScalingSize = new Size(24, 24);
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { copyToolStripMenuItem });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new Size(127, 36);
            // copyToolStripMenuItem
            copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            copyToolStripMenuItem.Size = new Size(126, 32);
            copyToolStripMenuItem.Text = "Copy";
            copyToolStripMenuItem.Click += copyText;
            // tableLayoutPanel1
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(tabControlRequest, 0, 0);
            tableLayoutPanel1.Controls.Add(tabControlResponse, 0, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Size = new Size(851, 702);
            tableLayoutPanel1.TabIndex = 0;
            // tabControlRequest
            tabControlRequest.Controls.Add(tabReqHeaders);
            tabControlRequest.Controls.Add(tabReqCookies);
            tabControlRequest.Controls.Add(tabReqBody);
            tabControlRequest.Controls.Add(tabReqXml);
            tabControlRequest.Dock = DockStyle.Fill;
            tabControlRequest.Location = new Point(3, 3);
            tabControlRequest.Name = "tabControlRequest";
            tabControlRequest.SelectedIndex = 0;
            tabControlRequest.Size = new Size(845, 345);
            tabControlRequest.TabIndex = 0;
            // tabReqHeaders
            tabReqHeaders.Controls.Add(txtRequestHeaders);
            tabReqHeaders.Location = new Point(4, 29);
            tabReqHeaders.Name = "tabReqHeaders";
            tabReqHeaders.Padding = new Padding(3);
            tabReqHeaders.Size = new Size(837, 312);
            tabReqHeaders.TabIndex = 0;
            tabReqHeaders.Text = "Request Headers";
            tabReqHeaders.UseVisualStyleBackColor = true;
            // txtRequestHeaders
            txtRequestHeaders.BackColor = SystemColors.Window;
            txtRequestHeaders.Dock = DockStyle.Fill;
            txtRequestHeaders.Location = new Point(3, 3);
            txtRequestHeaders.Multiline = true;
            txtRequestHeaders.Name = "txtRequestHeaders";
            txtRequestHeaders.ReadOnly = true;
            txtRequestHeaders.ScrollBars = ScrollBars.Both;
            txtRequestHeaders.Size = new Size(831, 306);
            txtRequestHeaders.TabIndex = 0;
            // tabReqCookies
            tabReqCookies.Controls.Add(txtRequestCookies);
            tabReqCookies.Location = new Point(4, 29);
            tabReqCookies.Name = "tabReqCookies";
            tabReqCookies.Padding = new Padding(3);
            tabReqCookies.Size = new Size(837, 312);
            tabReqCookies.TabIndex = 1;
            tabReqCookies.Text = "Request Cookies";
            tabReqCookies.UseVisualStyleBackColor = true;
            // txtRequestCookies
            txtRequestCookies.BackColor = SystemColors.Window;
            txtRequestCookies.Dock = DockStyle.Fill;
            txtRequestCookies.Location = new Point(3, 3);
            txtRequestCookies.Multiline = true;
            txtRequestCookies.Name = "txtRequestCookies";
            txtRequestCookies.ReadOnly = true;
            txtRequestCookies.ScrollBars = ScrollBars.Both;
            txtRequestCookies.Size = new Size(831, 306);
            txtRequestCookies.TabIndex = 0;
            // tabReqBody
            tabReqBody.Controls.Add(chkPlainText);
            tabReqBody.Controls.Add(btnRequestNotepad);
            tabReqBody.Controls.Add(btnRequestOpen);
            tabReqBody.Controls.Add(txtRequestBody);
            tabReqBody.Location = new Point(4, 29);
            tabReqBody.Name = "tabReqBody";
            tabReqBody.Padding = new Padding(3);
            tabReqBody.Size = new Size(837, 312);
            tabReqBody.TabIndex = 2;
            tabReqBody.Text = "Request Body";
            tabReqBody.UseVisualStyleBackColor = true;
            // chkPlainText
            chkPlainText.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            chkPlainText.AutoSize = true;
            chkPlainText.Location = new Point(6, 268);
            chkPlainText.Name = "chkPlainText";
            chkPlainText.Size = new Size(111, 24);
            chkPlainText.TabIndex = 3;
            chkPlainText.Text = "Text String";
            chkPlainText.UseVisualStyleBackColor = true;
            chkPlainText.CheckedChanged += chkPlainText_CheckedChanged;
            // btnRequestNotepad
            btnRequestNotepad.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnRequestNotepad.Location = new Point(410, 263);
            btnRequestNotepad.Name = "btnRequestNotepad";
            btnRequestNotepad.Size = new Size(202, 35);
            btnRequestNotepad.TabIndex = 2;
            btnRequestNotepad.Text = "View in Notepad";
            btnRequestNotepad.UseVisualStyleBackColor = true;
            btnRequestNotepad.Click += btnRequestNotepad_Click;
            // btnRequestOpen
            btnRequestOpen.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnRequestOpen.Location = new Point(630, 263);
            btnRequestOpen.Name = "btnRequestOpen";
            btnRequestOpen.Size = new Size(202, 35);
            btnRequestOpen.TabIndex = 1;
            btnRequestOpen.Text = "Open Location";
            btnRequestOpen.UseVisualStyleBackColor = true;
            btnRequestOpen.Click += btnRequestOpen_Click;
            // txtRequestBody
            txtRequestBody.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtRequestBody.BackColor = SystemColors.Window;
            txtRequestBody.Location = new Point(6, 6);
            txtRequestBody.Multiline = true;
            txtRequestBody.Name = "txtRequestBody";
            txtRequestBody.ReadOnly = true;
            txtRequestBody.ScrollBars = ScrollBars.Both;
            txtRequestBody.Size = new Size(826, 250);
            txtRequestBody.TabIndex = 0;
            // tabReqXml
            tabReqXml.Controls.Add(webBrowserRequest);
            tabReqXml.Location = new Point(4, 29);
            tabReqXml.Name = "tabReqXml";
            tabReqXml.Padding = new Padding(3);
            tabReqXml.Size = new Size(837, 312);
            tabReqXml.TabIndex = 3;
            tabReqXml.Text = "Formatted Xml";
            tabReqXml.UseVisualStyleBackColor = true;
            // webBrowserRequest
            webBrowserRequest.AllowWebBrowserDrop = false;
            webBrowserRequest.Dock = DockStyle.Fill;
            webBrowserRequest.Location = new Point(3, 3);
            webBrowserRequest.MinimumSize = new Size(20, 20);
            webBrowserRequest.Name = "webBrowserRequest";
            webBrowserRequest.Size = new Size(831, 306);
            webBrowserRequest.TabIndex = 0;
            // tabControlResponse
            tabControlResponse.Controls.Add(tabResHeaders);
            tabControlResponse.Controls.Add(tabResCookies);
            tabControlResponse.Controls.Add(tabResBody);
            tabControlResponse.Controls.Add(tabResXml);
            tabControlResponse.Dock = DockStyle.Fill;
            tabControlResponse.Location = new Point(3, 354);
            tabControlResponse.Name = "tabControlResponse";
            tabControlResponse.SelectedIndex = 0;
            tabControlResponse.Size = new Size(845, 345);
            tabControlResponse.TabIndex = 1;
            // tabResHeaders
            tabResHeaders.Controls.Add(txtResponseHeaders);
            tabResHeaders.Location = new Point(4, 29);
            tabResHeaders.Name = "tabResHeaders";
            tabResHeaders.Padding = new Padding(3);
            tabResHeaders.Size = new Size(837, 312);
            tabResHeaders.TabIndex = 0;
            tabResHeaders.Text = "Response Headers";
            tabResHeaders.UseVisualStyleBackColor = true;
            // txtResponseHeaders
            txtResponseHeaders.BackColor = SystemColors.Window;
            txtResponseHeaders.Dock = DockStyle.Fill;
            txtResponseHeaders.Location = new Point(3, 3);
            txtResponseHeaders.Multiline = true;
            txtResponseHeaders.Name = "txtResponseHeaders";
            txtResponseHeaders.ReadOnly = true;
            txtResponseHeaders.ScrollBars = ScrollBars.Both;
            txtResponseHeaders.Size = new Size(831, 306);
            txtResponseHeaders.TabIndex = 0;
            // tabResCookies
            tabResCookies.Controls.Add(txtResponseCookies);
            tabResCookies.Location = new Point(4, 29);
            tabResCookies.Name = "tabResCookies";
            tabResCookies.Padding = new Padding(3);
            tabResCookies.Size = new Size(837, 312);
            tabResCookies.TabIndex = 1;
            tabResCookies.Text = "Response Cookies";
            tabResCookies.UseVisualStyleBackColor = true;
            // txtResponseCookies
            txtResponseCookies.BackColor = SystemColors.Window;
            txtResponseCookies.Dock = DockStyle.Fill;
            txtResponseCookies.Location = new Point(3, 3);
            txtResponseCookies.Multiline = true;
            txtResponseCookies.Name = "txtResponseCookies";
            txtResponseCookies.ReadOnly = true;
            txtResponseCookies.ScrollBars = ScrollBars.Both;
            txtResponseCookies.Size = new Size(831, 306);
            txtResponseCookies.TabIndex = 0;
            // tabResBody
            tabResBody.Controls.Add(chkPlainTextRes);
            tabResBody.Controls.Add(btnResponseNotepad);
            tabResBody.Controls.Add(btnResponseOpen);
            tabResBody.Controls.Add(txtResponseBody);
            tabResBody.Location = new Point(4, 29);
            tabResBody.Name = "tabResBody";
            tabResBody.Padding = new Padding(3);
            tabResBody.Size = new Size(837, 312);
            tabResBody.TabIndex = 2;
            tabResBody.Text = "Response Body";
            tabResBody.UseVisualStyleBackColor = true;
            // chkPlainTextRes
            chkPlainTextRes.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            chkPlainTextRes.AutoSize = true;
            chkPlainTextRes.Location = new Point(6, 276);
            chkPlainTextRes.Name = "chkPlainTextRes";
            chkPlainTextRes.Size = new Size(111, 24);
            chkPlainTextRes.TabIndex = 4;
            chkPlainTextRes.Text = "Text String";
            chkPlainTextRes.UseVisualStyleBackColor = true;
            chkPlainTextRes.CheckedChanged += chkPlainTextRes_CheckedChanged;
            // btnResponseNotepad
            btnResponseNotepad.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnResponseNotepad.Location = new Point(410, 270);
            btnResponseNotepad.Name = "btnResponseNotepad";
            btnResponseNotepad.Size = new Size(202, 35);
            btnResponseNotepad.TabIndex = 4;
            btnResponseNotepad.Text = "View in Notepad";
            btnResponseNotepad.UseVisualStyleBackColor = true;
            btnResponseNotepad.Click += btnResponseNotepad_Click;
            // btnResponseOpen
            btnResponseOpen.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnResponseOpen.Location = new Point(630, 270);
            btnResponseOpen.Name = "btnResponseOpen";
            btnResponseOpen.Size = new Size(202, 35);
            btnResponseOpen.TabIndex = 3;
            btnResponseOpen.Text = "Open Location";
            btnResponseOpen.UseVisualStyleBackColor = true;
            btnResponseOpen.Click += btnResponseOpen_Click;
            // txtResponseBody
            txtResponseBody.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtResponseBody.BackColor = SystemColors.Window;
            txtResponseBody.Location = new Point(6, 8);
            txtResponseBody.Multiline = true;
            txtResponseBody.Name = "txtResponseBody";
            txtResponseBody.ReadOnly = true;
            txtResponseBody.ScrollBars = ScrollBars.Both;
            txtResponseBody.Size = new Size(826, 249);
            txtResponseBody.TabIndex = 3;
            // tabResXml
            tabResXml.Controls.Add(webBrowserResponse);
            tabResXml.Location = new Point(4, 29);
            tabResXml.Name = "tabResXml";
            tabResXml.Padding = new Padding(3);
            tabResXml.Size = new Size(837, 312);
            tabResXml.TabIndex = 3;
            tabResXml.Text = "Formatted Xml";
            tabResXml.UseVisualStyleBackColor = true;
            // webBrowserResponse
            webBrowserResponse.Dock = DockStyle.Fill;
            webBrowserResponse.Location = new Point(3, 3);
            webBrowserResponse.MinimumSize = new Size(20, 20);
            webBrowserResponse.Name = "webBrowserResponse";
            webBrowserResponse.Size = new Size(831, 306);
            webBrowserResponse.TabIndex = 0;
            // cboTrafficSelect
            cboTrafficSelect.DropDownStyle = ComboBoxStyle.DropDownList;
            cboTrafficSelect.FormattingEnabled = true;
            cboTrafficSelect.Location = new Point(112, 46);
            cboTrafficSelect.Name = "cboTrafficSelect";
            cboTrafficSelect.Size = new Size(342, 28);
            cboTrafficSelect.TabIndex = 0;
            cboTrafficSelect.SelectedIndexChanged += cboTrafficSelect_SelectedIndexChanged;
            // label4
            label4.AutoSize = true;
            label4.Location = new Point(18, 49);
            label4.Name = "label4";
            label4.Size = new Size(70, 20);
            label4.TabIndex = 2;
            label4.Text = "Capture:";
            // btnClear
            btnClear.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnClear.Location = new Point(20, 817);
            btnClear.Margin = new Padding(4, 5, 4, 5);
            btnClear.Name = "btnClear";
            btnClear.Size = new Size(112, 35);
            btnClear.TabIndex = 5;
            btnClear.Text = "Clear";
            btnClear.UseVisualStyleBackColor = true;
            btnClear.Click += btnClear_Click;
            // btnClose
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.Location = new Point(1522, 817);
            btnClose.Margin = new Padding(4, 5, 4, 5);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(112, 35);
            btnClose.TabIndex = 8;
            btnClose.Text = "Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // btnImport
            btnImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnImport.Location = new Point(160, 817);
            btnImport.Name = "btnImport";
            btnImport.Size = new Size(131, 35);
            btnImport.TabIndex = 6;
            btnImport.Text = "Import Folder";
            btnImport.UseVisualStyleBackColor = true;
            btnImport.Click += btnImport_Click;
            // btnStartStop
            btnStartStop.AutoSize = true;
            btnStartStop.Image = Resources.start_profiling;
            btnStartStop.ImageAlign = ContentAlignment.MiddleLeft;
            btnStartStop.Location = new Point(464, 44);
            btnStartStop.Margin = new Padding(4, 5, 4, 5);
            btnStartStop.Name = "btnStartStop";
            btnStartStop.Padding = new Padding(8, 0, 0, 0);
            btnStartStop.Size = new Size(165, 30);
            btnStartStop.TabIndex = 1;
            btnStartStop.Text = "Start Capturing";
            btnStartStop.TextImageRelation = TextImageRelation.ImageBeforeText;
            btnStartStop.UseVisualStyleBackColor = true;
            btnStartStop.Click += btnStartStop_Click;
            // checkBox1
            checkBox1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            checkBox1.AutoSize = true;
            checkBox1.Location = new Point(671, 822);
            checkBox1.Margin = new Padding(4, 5, 4, 5);
            checkBox1.Name = "checkBox1";
            checkBox1.Size = new Size(121, 24);
            checkBox1.TabIndex = 7;
            checkBox1.Text = "Show Times";
            checkBox1.UseVisualStyleBackColor = true;
            checkBox1.CheckedChanged += checkBox1_CheckedChanged;
            // txtSearch
            txtSearch.Location = new Point(1038, 50);
            txtSearch.Name = "txtSearch";
            txtSearch.Size = new Size(362, 26);
            txtSearch.TabIndex = 2;
            // btnNext
            btnNext.Location = new Point(1522, 47);
            btnNext.Name = "btnNext";
            btnNext.Size = new Size(112, 35);
            btnNext.TabIndex = 4;
            btnNext.Text = "Next";
            btnNext.UseVisualStyleBackColor = true;
            btnNext.Click += btnNext_Click;
            // btnPrevious
            btnPrevious.Location = new Point(1406, 46);
            btnPrevious.Name = "btnPrevious";
            btnPrevious.Size = new Size(112, 35);
            btnPrevious.TabIndex = 3;
            btnPrevious.Text = "Previous";
            btnPrevious.UseVisualStyleBackColor = true;
            btnPrevious.Click += btnPrevious_Click;
            // lblFind
            lblFind.AutoSize = true;
            lblFind.Location = new Point(976, 54);
            lblFind.Name = "lblFind";
            lblFind.Size = new Size(44, 20);
            lblFind.TabIndex = 13;
            lblFind.Text = "Find:";
            // btnImportFile
            btnImportFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnImportFile.Location = new Point(305, 817);
            btnImportFile.Name = "btnImportFile";
            btnImportFile.Size = new Size(131, 35);
            btnImportFile.TabIndex = 14;
            btnImportFile.Text = "Import Zip File";
            btnImportFile.UseVisualStyleBackColor = true;
            btnImportFile.Click += btnImportFile_Click;
            // TraceTool
            AutoScaleMode = AutoScaleMode.Inherit;
            ClientSize = new Size(1665, 871);
            Controls.Add(btnImportFile);
            Controls.Add(lblFind);
            Controls.Add(btnPrevious);
            Controls.Add(btnNext);
            Controls.Add(txtSearch);
            Controls.Add(checkBox1);
            Controls.Add(btnStartStop);
            Controls.Add(btnImport);
            Controls.Add(btnClose);
            Controls.Add(btnClear);
            Controls.Add(label4);
            Controls.Add(cboTrafficSelect);
            Controls.Add(splitContainer1);
            Margin = new Padding(4, 5, 4, 5);
            Name = "TraceTool";
            ShowIcon = false;
            Text = "Network Traffic Trace";
            FormClosing += TraceTool_Closing;
            Load += TraceTool_Load;
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize) splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize) splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            ((ISupportInitialize) dgvSessions).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tabControlRequest.ResumeLayout(false);
            tabReqHeaders.ResumeLayout(false);
            tabReqHeaders.PerformLayout();
            tabReqCookies.ResumeLayout(false);
            tabReqCookies.PerformLayout();
            tabReqBody.ResumeLayout(false);
            tabReqBody.PerformLayout();
            tabReqXml.ResumeLayout(false);
            tabControlResponse.ResumeLayout(false);
            tabResHeaders.ResumeLayout(false);
            tabResHeaders.PerformLayout();
            tabResCookies.ResumeLayout(false);
            tabResCookies.PerformLayout();
            tabResBody.ResumeLayout(false);
            tabResBody.PerformLayout();
            tabResXml.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
