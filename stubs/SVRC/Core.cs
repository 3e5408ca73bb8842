// Stand-in for the add-in core (the native SVRC COM server): the state every SVConnOfficeClass,
// SVConnectorClass and SVConnectionClass instance shares in this process - connections, per
// document storage, grids per sheet, inserted objects, trace, messages, shown panels, advised
// event sinks and the recorded extensions. See StandInServers.cs for the API summary.
namespace Oracle.SmartView.Interop.SVRC
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Windows.Forms;
    using System.Xml;

    public static partial class StandInCore
    {
        private static object officeApplication;
        private static readonly ConditionalWeakTable<object, Dictionary<string, string>> storage = new ConditionalWeakTable<object, Dictionary<string, string>>();
        private static readonly ConditionalWeakTable<object, SVGridClass> grids = new ConditionalWeakTable<object, SVGridClass>();
        private static readonly Dictionary<Guid, Dictionary<int, object>> sinks = new Dictionary<Guid, Dictionary<int, object>>();
        private static int nextCookie;

        public static readonly List<SVConnection> Connections = new List<SVConnection>();
        public static SVConnection ActiveConnection;
        public static string LoginUser, LoginPassword;
        public static int? TaskDialogChoice;
        public static Func<MSDimension[], MSDimension[]> MemberSelector;
        public static readonly List<string> TraceLog = new List<string>();
        public static readonly List<string> Messages = new List<string>();
        public static readonly List<Form> Panels = new List<Form>();
        public static readonly List<ISVConnExtension> Extensions = new List<ISVConnExtension>();
        public static readonly Dictionary<string, ISVDataProvider> DataProviders = new Dictionary<string, ISVDataProvider>(StringComparer.OrdinalIgnoreCase);
        public static readonly List<ISVRibbonHandler> RibbonHandlers = new List<ISVRibbonHandler>();
        public static readonly List<UIProviderDescriptor> UIControls = new List<UIProviderDescriptor>();
        public static readonly List<ISVObject> Objects = new List<ISVObject>();
        public static readonly Dictionary<string, object> TableDoubleClickHandlers = new Dictionary<string, object>();
        /// <summary>The services each provider offers on its grids (ISVConnection4.GetAvailableServicesEx), by provider name; a stand-in server enters its own.</summary>
        public static readonly Dictionary<string, string[]> ProviderServices = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The Office application the core runs in (default: the Excel stand-in's current application).</summary>
        public static object OfficeApplication
        {
            get
            {
                if (officeApplication == null)
                {
                    officeApplication = Microsoft.Office.Interop.Excel.ApplicationClass.Current;
                    HookOfficeEvents(officeApplication);
                }
                return officeApplication;
            }
            set { officeApplication = value; HookOfficeEvents(value); }
        }

        private static void HookOfficeEvents(object app)
        {
            var events = app as Microsoft.Office.Interop.Excel.AppEvents_Event;
            if (events == null)
                return;
            events.SheetActivate += sh => Raise<_ISVConnOfficeEvents2>(s => s.ExcelWorksheetActivate(sh));
            events.WorkbookActivate += wb => Raise<_ISVConnOfficeEvents2>(s => s.ExcelWorkbookActivate(wb));
            events.SheetBeforeDoubleClick += (object sh, Microsoft.Office.Interop.Excel.Range target, ref bool cancel) =>
            {
                if (GetGrid(sh) == null)
                    return;
                Raise<_ISVConnOfficeEvents>(s => s.DoubleClick(true, target));
                cancel = true;
            };
        }

        public static SVConnection CreateConnection(string server, string application, string cube, string provider, string url)
        {
            var conn = new SVConnectionClass { Server = server, App = application, Cube = cube, Provider = provider, URL = url };
            lock (Connections) Connections.Add(conn);
            ActiveConnection = conn;
            return conn;
        }

        /// <summary>
        /// The connection a link or report names (its connection/dataSource element: srv, url, app,
        /// cube, type, extension_provider_id, extension_provider_conn_context): an open one that
        /// matches, else a new one, served by the provider of the connection the caller passes
        /// (else by the type's); that connection (else the active one) when the XML names none.
        /// </summary>
        public static SVConnection ConnectionFor(string xml, SVConnection passed = null)
        {
            var doc = SheetWriter.Load(xml);
            var e = doc == null ? null : (XmlElement)(doc.SelectSingleNode("//connection/dataSource") ?? doc.SelectSingleNode("//connection"));
            if (e == null || e.Attributes.Count == 0)
                return passed ?? ActiveConnection;
            Func<string, string> a = name => e.HasAttribute(name) ? e.GetAttribute(name) : null;
            Func<string, string, bool> same = (x, y) => (x ?? string.Empty) == (y ?? string.Empty);
            var match = Connections.OfType<SVConnectionClass>().FirstOrDefault(c => a("extension_provider_id") != null
                ? c.ExtensionProviderID == a("extension_provider_id") && same(c.ExtensionProviderConnContext, a("extension_provider_conn_context"))
                : c.ExtensionProviderID.Length == 0 && same(c.Server, a("srv")) && same(c.URL, a("url")) && same(c.App, a("app")) && same(c.Cube, a("cube")));
            if (match != null)
                return ActiveConnection = match;
            var provider = passed is SVConnectionClass ? ((SVConnectionClass)passed).Provider : string.Empty;
            var conn = (SVConnectionClass)CreateConnection(a("srv"), a("app"), a("cube"), provider.Length > 0 ? provider : a("type"), a("url"));
            conn.ExtensionProviderID = a("extension_provider_id");
            conn.ExtensionProviderConnContext = a("extension_provider_conn_context");
            return conn;
        }

        /// <summary>
        /// The connection a connection XML (root/conn/kvpair list) describes: the open one with that
        /// XML or with its server, URL, application and cube, else a new one.
        /// </summary>
        public static SVConnection ConnectionForXml(string xml)
        {
            var doc = SheetWriter.Load(xml);
            if (doc == null)
                return null;
            Func<string, string> kv = key => doc.SelectNodes("//conn/kvpair").OfType<XmlElement>().Where(e => e.GetAttribute("key") == key).Select(e => e.GetAttribute("value")).FirstOrDefault();
            var conns = Connections.OfType<SVConnectionClass>().ToArray();
            return conns.FirstOrDefault(c => c.XML == xml)
                ?? conns.FirstOrDefault(c => c.Server == (kv("server") ?? "") && c.URL == (kv("url") ?? "") && c.App == (kv("app") ?? "") && c.Cube == (kv("cube") ?? ""))
                ?? CreateConnection(kv("server"), kv("app"), kv("cube"), kv("provider"), kv("url"));
        }

        /// <summary>Records an extension the way the core does when it loads one.</summary>
        public static void AddExtension(ISVConnExtension extension)
        {
            Extensions.Add(extension);
            foreach (string id in extension.DataProviders ?? new string[0])
            {
                var provider = extension.GetDataProvider(id);
                if (provider != null)
                    DataProviders[id] = provider;
            }
            if (extension.RibbonHandler != null)
                RibbonHandlers.Add(extension.RibbonHandler);
            UIControls.AddRange(extension.UIControls ?? new UIProviderDescriptor[0]);
        }

        private static readonly string[] TraceNames = { "OFF", "SEVERE", "ERROR", "WARNING", "INFO", "FINE", "INTERNAL", "VIEWER", "ALL" };

        public static void Trace(string message, TraceLevel level)
        {
            string name = (int)level >= 0 && (int)level < TraceNames.Length ? TraceNames[(int)level] : level.ToString();
            lock (TraceLog) TraceLog.Add(name + ": " + message);
        }

        /// <summary>Per-document storage; a null document means the active sheet (else the active workbook).</summary>
        internal static Dictionary<string, string> Storage(object document)
        {
            return storage.GetValue(document ?? ActiveSheet ?? ActiveWorkbook ?? typeof(StandInCore), d => new Dictionary<string, string>());
        }

        internal static object ActiveWorkbook
        {
            get { try { return ((dynamic)OfficeApplication).ActiveWorkbook; } catch (Exception) { return null; } }
        }

        internal static object ActiveSheet
        {
            get { try { return ((dynamic)OfficeApplication).ActiveSheet; } catch (Exception) { return null; } }
        }

        /// <summary>
        /// Puts a grid of the connection on the sheet (null: the active sheet) in place of the one
        /// there, writes its cells and tells the sinks of a new grid; a link's grid is its grid child.
        /// </summary>
        internal static SVGridClass RenderGrid(object sheet, SVConnection connection, string xml, bool newGrid = true)
        {
            var old = GetGrid(sheet);
            if (old != null)
                old.ClearSheet();
            var grid = SetGrid(sheet, new SVGridClass(connection, SheetWriter.GridOf(xml)));
            grid.WriteToSheet();
            // The POV of an ad hoc grid is kept in the sheet's HyperionPOVXML, each dimension's member as its only choice.
            Func<string, string> esc = System.Security.SecurityElement.Escape;
            string pov = string.Concat(grid.Dimensions.Where(d => d.type == DIMENSION_TYPE.POV_DIMENSION).Select(d => string.Format(
                "<DIM><DIMNAME>{0}</DIMNAME><DIMDESC></DIMDESC><MBR>{1}</MBR><MBRSNAME>{1}</MBRSNAME><MBRSDESC>{2}</MBRSDESC><CSEL>1</CSEL></DIM>", esc(d.Name), esc(d.POVMemberName), esc(d.POVDisplayMemberName))));
            if (pov.Length > 0)
                Storage(grid.Sheet)["HyperionPOVXML"] = "<POV>" + pov + "</POV>";
            if (newGrid)
                Raise<_ISVConnOfficeEvents2>(s => s.NewGridOperation(grid.Sheet, grid));
            return grid;
        }

        internal static SVGridClass GetGrid(object sheet)
        {
            SVGridClass grid;
            return grids.TryGetValue(sheet ?? ActiveSheet ?? typeof(StandInCore), out grid) ? grid : null;
        }

        internal static SVGridClass SetGrid(object sheet, SVGridClass grid)
        {
            sheet = sheet ?? ActiveSheet ?? typeof(StandInCore);
            grids.Remove(sheet);
            if (grid != null)
            {
                grid.Sheet = sheet;
                grids.Add(sheet, grid);
            }
            return grid;
        }

        // ---- connection points of the core's outgoing interfaces
        internal static int Advise(Guid iid, object sink)
        {
            lock (sinks)
            {
                Dictionary<int, object> list;
                if (!sinks.TryGetValue(iid, out list))
                    sinks[iid] = list = new Dictionary<int, object>();
                list[++nextCookie] = sink;
                return nextCookie;
            }
        }

        internal static void Unadvise(Guid iid, int cookie)
        {
            lock (sinks)
            {
                Dictionary<int, object> list;
                if (sinks.TryGetValue(iid, out list))
                    list.Remove(cookie);
            }
        }

        /// <summary>Raises an event to every advised sink of TSink; a failing sink does not stop the others.</summary>
        public static void Raise<TSink>(Action<TSink> call) where TSink : class
        {
            object[] targets;
            lock (sinks)
            {
                Dictionary<int, object> list;
                targets = sinks.TryGetValue(typeof(TSink).GUID, out list) ? list.Values.ToArray() : new object[0];
            }
            foreach (TSink sink in targets.OfType<TSink>())
            {
                try { call(sink); }
                catch (Exception e) { Trace("event sink " + typeof(TSink).Name + ": " + e.Message, TraceLevel.TRACE_ERROR); }
            }
        }

        /// <summary>Shows an extension's user control (found by its progID, a type name) in a plain window.</summary>
        internal static void ShowPanel(bool show, string progID, string caption)
        {
            var open = Panels.FirstOrDefault(f => (string)f.Tag == progID);
            if (!show)
            {
                if (open != null) { open.Close(); Panels.Remove(open); }
                return;
            }
            if (open != null) { open.Show(); return; }
            var type = AppDomain.CurrentDomain.GetAssemblies().Select(a => SafeGetType(a, progID)).FirstOrDefault(t => t != null);
            var control = type != null ? Activator.CreateInstance(type) as Control : null;
            var form = control as Form ?? new Form { Text = caption, Width = 360, Height = 600 };
            form.Tag = progID;
            if (control != null && control != form)
            {
                control.Dock = DockStyle.Fill;
                form.Controls.Add(control);
            }
            Panels.Add(form);
            form.Show();
        }

        private static Type SafeGetType(System.Reflection.Assembly a, string name)
        {
            try { return string.IsNullOrEmpty(name) ? null : a.GetType(name, false); }
            catch (Exception) { return null; }
        }
    }

    /// <summary>Stand-in for the core's office connector; every instance reaches the one StandInCore.</summary>
    public partial class SVConnOfficeClass : SVConnOffice, IConnectionPointContainer
    {
        private static readonly Dictionary<Delegate, Tuple<Guid, int>> eventHelpers = new Dictionary<Delegate, Tuple<Guid, int>>();

        /// <summary>The core starts with the Office application it runs in (and listens to its events).</summary>
        public SVConnOfficeClass() { GC.KeepAlive(StandInCore.OfficeApplication); }

        public object GetOfficeApplication() { return StandInCore.OfficeApplication; }
        public void Trace(string message, TraceLevel level) { StandInCore.Trace(message, level); }

        public void StorageWrite(object document, string key, string value) { StandInCore.Storage(document)[key] = value; }

        public string StorageRead(object document, bool fDelete, string key)
        {
            var store = StandInCore.Storage(document);
            string value;
            if (!store.TryGetValue(key, out value))
                return string.Empty;
            if (fDelete)
                store.Remove(key);
            return value;
        }

        public void StorageWrite2(object document, bool customXMLCompatible, string key, string value) { StorageWrite(document, key, value); }
        public string StorageRead2(object document, bool customXMLCompatible, bool fDelete, string key) { return StorageRead(document, fDelete, key); }

        /// <summary>Hands the request to the recorded extension's SubmitData.</summary>
        public string SendExtensionRequest(string extensionID, string dataIn)
        {
            var ext = StandInCore.Extensions.FirstOrDefault(e => string.Equals(e.descriptor.GUID, extensionID, StringComparison.OrdinalIgnoreCase));
            return ext != null ? ext.SubmitData(dataIn) : null;
        }

        /// <summary>Imports a report: each view's request goes to its connection and the grid that comes back is rendered on the active sheet.</summary>
        public void ImportReport(string ReportXML)
        {
            var doc = SheetWriter.Load(ReportXML);
            foreach (XmlElement view in doc != null ? doc.SelectNodes("//view").OfType<XmlElement>() : new XmlElement[0])
            {
                var conn = StandInCore.ConnectionFor(view.OuterXml);
                var request = view.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.Name.StartsWith("req_"));
                string response;
                if (conn != null && request != null && conn.SendXMLRequest(true, request.OuterXml, out response))
                    StandInCore.RenderGrid(null, conn, response);
            }
        }

        /// <summary>
        /// Refreshes the active sheet's grid (bAll: every sheet's grid in the active workbook) and tells
        /// the sinks (RefreshOperation, once without XML when there is no grid). A grid
        /// of an extension's data provider is asked again through that provider (req_Refresh) and
        /// the grid it answers is written in place.
        /// </summary>
        public void Refresh(bool bAll)
        {
            StandInCore.Raise<_ISVConnOfficeEvents3>(s => s.BeforeRefreshOperation(bAll));
            object[] sheets = { StandInCore.ActiveSheet };
            try { if (bAll) sheets = ((IEnumerable<object>)Enumerable.Cast<object>(((dynamic)StandInCore.ActiveWorkbook).Worksheets)).ToArray(); }
            catch (Exception e) { StandInCore.Trace("refresh: " + e.Message, TraceLevel.TRACE_ERROR); }
            var grids = sheets.Where(s => s != null).Select(StandInCore.GetGrid).Where(g => g != null).ToArray();
            if (grids.Length == 0)
                StandInCore.Raise<_ISVConnOfficeEvents>(s => s.RefreshOperation(bAll, null, null));
            foreach (var grid in grids)
            {
                string before = grid.XML, response;
                var conn = grid.Connection as SVConnectionClass;
                var refreshed = conn != null && conn.Provider.Length == 0 && StandInCore.DataProviders.ContainsKey(conn.ExtensionProviderID)
                    && conn.SendXMLRequest(true, "<req_Refresh/>", out response) ? StandInCore.RenderGrid(grid.Sheet, conn, response, false) : grid;
                StandInCore.Raise<_ISVConnOfficeEvents>(s => s.RefreshOperation(bAll, before, refreshed.XML));
            }
        }

        public void ShowPanel(bool bShow, string Caption) { StandInCore.ShowPanel(bShow, Caption, Caption); }
        public void ShowPanelEx(bool bShow, UIProviderDescriptor panel) { StandInCore.ShowPanel(bShow, panel.progID, panel.Caption); }

        public bool Interactive { get; set; } = true;
        public bool DisplayAlerts { get; set; } = true;
        public bool DisableOfficeEventsProcessing { get; set; }
        public object CustomTaskPaneFactory { get { return null; } }
        public uint PanelBackColor { get { return 0xFFFFFF; } }
        public string AvailableServices { get { return string.Empty; } }

        public void ActivateRibbonTab(string TapCaption) { StandInCore.Messages.Add("ActivateRibbonTab " + TapCaption); }
        public void InvalidateControls(string[] ids, CONTROL_TYPE type = CONTROL_TYPE.CONTROL_RIBBON) { }
        public void AddProviderWithoutCubeSupport(string ProviderID) { }

        public void SubscribeTableDblclick(string extID, object pHandler) { StandInCore.TableDoubleClickHandlers[extID] = pHandler; }

        public int DeleteSVObject(string objectID)
        {
            var obj = StandInCore.Objects.FirstOrDefault(o => o.ID == objectID);
            if (obj == null)
                return 1;
            ((ISVObject2)obj).Delete();
            return 0;
        }

        public void DeleteWorksheetGrid(object worksheet) { StandInCore.SetGrid(worksheet, null); }

        public void GetMemberInformation(object worksheet, object vtMemberName, object vtPropertyName, out string[] pvtPropertyValues, out string[] pvtPropertyStringValues)
        {
            pvtPropertyValues = new string[0];
            pvtPropertyStringValues = new string[0];
        }

        public void DisplayInformation(string bstrXML, out string pbstrOutXML)
        {
            StandInCore.Messages.Add(bstrXML);
            pbstrOutXML = string.Empty;
        }

        public void Paste() { StandInCore.Raise<_ISVConnOfficeEvents4>(s => s.PasteOperation()); }
        public void Copy() { StandInCore.Raise<_ISVConnOfficeEvents4>(s => s.CopyOperation()); }
        public void UpdateDocumentContents(string updateExtensionID) { StandInCore.Messages.Add("UpdateDocumentContents " + updateExtensionID); }

        public string[] GetAndClearMessages()
        {
            var messages = StandInCore.Messages.ToArray();
            StandInCore.Messages.Clear();
            return messages;
        }

        public string LaunchBrowserDialog(string URL, ref string request) { return new SVConnectorClass().SendHttpRequest(URL, ref request, request != null); }

        public string LaunchBrowserDialogEx(string URL, string headers, string cookies, string request, string Title, int Height, int Width, bool closeButton, out bool responseIsBinary, out bool responseHeadersSet, out int httpCode, out string responseHeaders, out byte[] binaryResponse)
        {
            responseIsBinary = false;
            responseHeadersSet = true;
            binaryResponse = null;
            return SVConnectorClass.Http(URL, request != null ? "POST" : "GET", request, headers, out responseHeaders, out httpCode);
        }

        public object QuerySVforObject(string bstrXML) { return null; }
        public string QuerySVforString(string bstrXML) { return string.Empty; }
        public object[] QuerySVforKeyVal(string bstrXML) { return new object[0]; }
        public object[] QuerySVforArray(string bstrXML) { return new object[0]; }

        public void StartDiagnostics(bool setMasking, bool maskMembers, bool maskData, bool setOptions, int options)
        {
            StandInCore.StartDiagnostics(setMasking, maskMembers, maskData);
        }

        // ---- grids and objects
        public SVGrid get_WorksheetGrid(object worksheet) { return StandInCore.GetGrid(worksheet); }

        /// <summary>The connection of the active sheet's grid, else the one last connected.</summary>
        public object GetActiveConnection()
        {
            var grid = StandInCore.GetGrid(null);
            return grid != null && grid.Connection != null ? grid.Connection : StandInCore.ActiveConnection;
        }

        public object OpenForm(object document, SVConnection connection, string formName, string formPath, object a, string b, string c, object d)
        {
            var grid = new SVGridClass(connection, string.Empty) { formName = formName, formPath = formPath };
            StandInCore.SetGrid(document, grid);
            StandInCore.Raise<_ISVConnOfficeEvents2>(s => s.NewGridOperation(grid.Sheet, grid));
            return grid;
        }

        /// <summary>
        /// Opens the link's grid on the active sheet (on a new sheet after it when the link says
        /// OpenInNewSheet 1), as a grid of the connection its data source names (served like the one passed);
        /// the worksheet passed is the one the grid was asked from, which the caller may have left for a new sheet.
        /// </summary>
        public void OpenJournalAdhoc(object worksheet, SVConnection connection, string label, string schema, object a, bool f1, bool f2)
        {
            var doc = SheetWriter.Load(schema);
            var newSheet = doc == null ? null : doc.SelectSingleNode("/link/OpenInNewSheet");
            if (newSheet != null && newSheet.InnerText.Trim() == "1")
            {
                dynamic app = StandInCore.OfficeApplication;
                ((dynamic)app.ActiveWorkbook.Worksheets.Add(After: app.ActiveSheet)).Activate();
            }
            StandInCore.RenderGrid(null, StandInCore.ConnectionFor(schema, connection), schema);
        }

        /// <summary>The selected objects; null (an empty VARIANT) when none is selected.</summary>
        public ISVObject[] SelectedSVObjects
        {
            get
            {
                var selected = StandInCore.Objects.Where(o => o is SVObjectBase && ((SVObjectBase)o).Selected).ToArray();
                return selected.Length > 0 ? selected : null;
            }
        }

        /// <summary>The objects on the document (null: the active sheet, as objects are inserted), of the extension (null: all).</summary>
        public ISVObject[] get_SVObjects(object document, string extID)
        {
            document = document ?? StandInCore.ActiveSheet;
            return StandInCore.Objects.Where(o => (extID == null || o.extID == extID) && (document == null || ((SVObjectBase)o).Document == document)).ToArray();
        }

        public ISVChart[] get_Charts(object document, string extID) { return get_SVObjects(document, extID).OfType<ISVChart>().ToArray(); }
        public ISVImage[] get_Images(object document, string extID) { return get_SVObjects(document, extID).OfType<ISVImage>().ToArray(); }
        public object[] get_Tables(object document, string extID) { return get_SVObjects(document, extID).OfType<ISVTable>().ToArray(); }
        public ISVObject get_SVObject(object document, string ID) { return get_SVObjects(document, null).FirstOrDefault(o => o.ID == ID); }
        public object get_table(object document, string ID) { return get_SVObject(document, ID) as ISVTable; }
        public object get_Chart(object document, string ID) { return get_SVObject(document, ID) as ISVChart; }
        public object get_Image(object document, string ID) { return get_SVObject(document, ID) as ISVImage; }

        public SVSpreadsheetTable InsertTable(object document, string extID, string data) { return InsertSpreadsheetTable(document, null, extID, data); }

        public SVSpreadsheetTable InsertSpreadsheetTable(object document, object range, string extID, string data)
        {
            return (SVSpreadsheetTable)SVObjectBase.Insert(new SVSpreadsheetTableClass { Range = range }, document, extID, data);
        }

        public ISVImage InsertImage(object document, string extID, string data) { return (ISVImage)SVObjectBase.Insert(new SVImageClass(), document, extID, data); }
        public ISVChart InsertChart2(object document, string extID, string data, bool f) { return (ISVChart)SVObjectBase.Insert(new SVChartClass(), document, extID, data); }

        public ISVLayout CreateSVLayout(object document, string extID, int rows, int cols, bool fitToPage)
        {
            return new SVLayoutClass { Document = document ?? StandInCore.ActiveSheet, ExtID = extID, Rows = rows, Cols = cols };
        }

        /// <summary>The task dialog answers with StandInCore.TaskDialogChoice when set, else with its default.</summary>
        public int LaunchCustomTaskDlg(string question, string details, CustomTaskDlgChoice[] choices, int defaultChoice, bool f, CUSTOM_TASK_DIALOG_STYLE style, object parent)
        {
            StandInCore.Messages.Add(question);
            return StandInCore.TaskDialogChoice ?? defaultChoice;
        }

        /// <summary>The login dialog is answered with StandInCore.LoginUser/LoginPassword when set; it is cancelled without a user.</summary>
        public bool DisplayLoginDialog(ref string user, ref string password, ConnDisplayProperty[] properties, bool f)
        {
            if (StandInCore.LoginUser != null)
            {
                user = StandInCore.LoginUser;
                password = StandInCore.LoginPassword;
            }
            return !string.IsNullOrEmpty(user);
        }

        // ---- events
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) { ppCP = new ConnectionPoint(riid, this); }
        /// <summary>
        /// The call succeeds with a null enumerator, where the COM contract has a connection point
        /// container hand back an enumerator of the connection points it supports.
        /// </summary>
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { ppEnum = null; }

        private sealed partial class ConnectionPoint : IConnectionPoint
        {
            /// <summary>
            /// This stub makes a connection point for whatever riid FindConnectionPoint is given.
            /// The COM contract has a container answer CONNECT_E_NOCONNECTION for an interface it
            /// does not source. A sink advised on such an IID here is filed under a GUID that Raise
            /// never reads.
            /// </summary>
            private readonly Guid iid;
            private readonly IConnectionPointContainer container;
            public ConnectionPoint(Guid iid, IConnectionPointContainer container) { this.iid = iid; this.container = container; }
            public void GetConnectionInterface(out Guid pIID) { pIID = iid; }
            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { ppCPC = container; }
            /// <summary>
            /// The sink is filed as given, without the QueryInterface for the point's interface
            /// that the COM contract asks of Advise, which answers CONNECT_E_CANNOTCONNECT when
            /// that fails. Here a sink lacking the interface is only skipped later, when Raise
            /// filters the advised objects with OfType.
            /// </summary>
            public void Advise(object pUnkSink, out int pdwCookie) { pdwCookie = StandInCore.Advise(iid, pUnkSink); }
            /// <summary>
            /// An unknown cookie is silently ignored here, where the COM contract has Unadvise
            /// answer CONNECT_E_NOCONNECTION.
            /// </summary>
            public void Unadvise(int dwCookie) { StandInCore.Unadvise(iid, dwCookie); }
            /// <summary>
            /// Here the call succeeds with a null enumerator; under the COM contract it either
            /// hands out an enumerator of the advised connections or answers E_NOTIMPL.
            /// </summary>
            public void EnumConnections(out IEnumConnections ppEnum) { ppEnum = null; }
        }

        /// <summary>Advises a sink helper holding the handler, as the tlbimp event providers do.</summary>
        private static void Add(Delegate handler, Guid iid, object helper)
        {
            lock (eventHelpers) eventHelpers[handler] = Tuple.Create(iid, StandInCore.Advise(iid, helper));
        }

        private static void Remove(Delegate handler)
        {
            Tuple<Guid, int> advised;
            lock (eventHelpers)
                if (handler != null && eventHelpers.TryGetValue(handler, out advised))
                {
                    StandInCore.Unadvise(advised.Item1, advised.Item2);
                    eventHelpers.Remove(handler);
                }
        }

        private static readonly Guid iid2 = typeof(_ISVConnOfficeEvents2).GUID;

        public event _ISVConnOfficeEvents2_ExcelWorkbookActivateEventHandler ExcelWorkbookActivate
        {
            add { Add(value, iid2, new _ISVConnOfficeEvents2_SinkHelper { m_ExcelWorkbookActivateDelegate = value }); }
            remove { Remove(value); }
        }

        public event _ISVConnOfficeEvents2_ExcelWorksheetActivateEventHandler ExcelWorksheetActivate
        {
            add { Add(value, iid2, new _ISVConnOfficeEvents2_SinkHelper { m_ExcelWorksheetActivateDelegate = value }); }
            remove { Remove(value); }
        }

        public event _ISVConnOfficeEvents2_SecureOperationEventHandler SecureOperation
        {
            add { Add(value, iid2, new _ISVConnOfficeEvents2_SinkHelper { m_SecureOperationDelegate = value }); }
            remove { Remove(value); }
        }

        public event _ISVConnOfficeEvents2_NewGridOperationEventHandler NewGridOperation
        {
            add { Add(value, iid2, new _ISVConnOfficeEvents2_SinkHelper { m_NewGridOperationDelegate = value }); }
            remove { Remove(value); }
        }

        public event _ISVConnOfficeEvents_RefreshOperationEventHandler RefreshOperation
        {
            add { Add(value, typeof(_ISVConnOfficeEvents).GUID, new _ISVConnOfficeEvents_SinkHelper { m_RefreshOperationDelegate = value }); }
            remove { Remove(value); }
        }

        public event _ISVConnOfficeEvents_WriteBackEventHandler WriteBack
        {
            add { Add(value, typeof(_ISVConnOfficeEvents).GUID, new _ISVConnOfficeEvents_SinkHelper { m_WriteBackDelegate = value }); }
            remove { Remove(value); }
        }

        public event _ISVConnOfficeEvents_DoubleClickEventHandler DoubleClick
        {
            add { Add(value, typeof(_ISVConnOfficeEvents).GUID, new _ISVConnOfficeEvents_SinkHelper { m_DoubleClickDelegate = value }); }
            remove { Remove(value); }
        }

        public event _ISVConnOfficeEvents4_PasteOperationEventHandler PasteOperation
        {
            add { Add(value, typeof(_ISVConnOfficeEvents4).GUID, new _ISVConnOfficeEvents4_SinkHelper { m_PasteOperationDelegate = value }); }
            remove { Remove(value); }
        }

        public event _ISVConnOfficeEvents4_CopyOperationEventHandler CopyOperation
        {
            add { Add(value, typeof(_ISVConnOfficeEvents4).GUID, new _ISVConnOfficeEvents4_SinkHelper { m_CopyOperationDelegate = value }); }
            remove { Remove(value); }
        }

        public event _ISVConnOfficeEvents5_AfterSaveAdhocAsFormEventHandler AfterSaveAdhocAsForm
        {
            add { Add(value, typeof(_ISVConnOfficeEvents5).GUID, new _ISVConnOfficeEvents5_SinkHelper { m_AfterSaveAdhocAsFormDelegate = value }); }
            remove { Remove(value); }
        }

        public event _ISVConnOfficeEvents7_CreateContextMenusEventHandler CreateContextMenus
        {
            add { Add(value, typeof(_ISVConnOfficeEvents7).GUID, new _ISVConnOfficeEvents7_SinkHelper { m_CreateContextMenusDelegate = value }); }
            remove { Remove(value); }
        }
    }
}
