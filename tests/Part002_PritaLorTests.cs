/*
 * Drives the extension activator, the extensions page and package installer, cloud report import
 * and refresh into Excel, drill-through, save-to-cloud, library search, the prediction jobs
 * dialog, the PKCE token exchange, cell notes, attachments and history, dashboard layout and sheet
 * metadata round trips, checking results through Excel, the registry and the fixture's server. The
 * class fixture starts one server that the class's tests share; tests seed its dictionaries
 * (Files, Artifacts, Notes, Attachments, History, AuthCodes, DrillThrough) before calling the code
 * under test and read its records (Log, JobRuns, Artifacts) afterwards, and seeded entries stay
 * for later tests. Modal dialogs are answered by AnswerDialogs, whose timer only fires while some
 * message loop pumps. Registry keys written under the current user are deleted in finally blocks,
 * while the static extension log, the ribbon proxy and the workbooks added to the shared Excel
 * instance stay unless a test clears or closes them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F;
using B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F.SEARCH;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Oracle.SmartView.Interop.SVRC;
using UserNotes;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A stand-in object for an interface: records the calls and answers from a table (or the
    /// return type's default).
    /// </summary>
    public class P002Fake<T> : RealProxy
    {
        /// <summary>
        /// Method names in call order, so a test can check that a member was reached; only names
        /// are kept, so overloads and arguments cannot be told apart.
        /// </summary>
        public readonly List<string> Calls = new List<string>();
        /// <summary>
        /// Keyed by method name; the function gets the call's argument array, may write into it to
        /// set out and ref values (as the ribbon answer does), and its return value becomes the
        /// call's result.
        /// </summary>
        public readonly Dictionary<string, Func<object[], object>> Answers = new Dictionary<string, Func<object[], object>>();
        /// <summary>
        /// RealProxy is built for typeof(T), so every member called on the transparent proxy is
        /// routed to Invoke below.
        /// </summary>
        public P002Fake() : base(typeof(T)) { }
        public T Object { get { return (T)GetTransparentProxy(); } }

        /// <summary>
        /// Gives the table's answer when there is one; otherwise a default: a new instance for
        /// value types (0 for int, false for bool) and null for reference types and void.
        /// </summary>
        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var method = (MethodInfo)call.MethodBase;
            Calls.Add(method.Name);
            object[] args = call.Args;
            Func<object[], object> answer;
            // typeof(void) reports itself as a value type, so it needs its own check to get null
            // rather than a default instance.
            object ret = Answers.TryGetValue(method.Name, out answer) ? answer(args)
                : method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
            // All arguments go back as out arguments, so whatever an answer wrote into the array
            // reaches the caller's out and ref parameters.
            return new ReturnMessage(ret, args, args.Length, call.LogicalCallContext, call);
        }
    }

    /// <summary>
    /// The extension the activator tests register: a ribbon with one button and one user control.
    /// </summary>
    public class P002TestExtension : ISVConnExtension
    {
        /// <summary>
        /// Static, so it is shared by every instance and survives between tests; tests clear it
        /// before expecting an exact sequence such as StartUp then Connection.
        /// </summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>
        /// Created on the first RibbonHandler read and then kept, so the test can read its Calls
        /// after the activator has used it; it is never reset, so Calls accumulate across tests.
        /// </summary>
        public static P002Fake<ISVRibbonHandler> Ribbon;
        /// <summary>
        /// Serves both as the registry subkey name and as the descriptor GUID; the V12 class reuses
        /// it so its package counts as the same extension.
        /// </summary>
        public const string GUID = "{7E3B0F5A-2D3C-4C1E-9A55-002000000001}";

        public SVExtensionDescriptor descriptor
        {
            get { return new SVExtensionDescriptor { GUID = GUID, Caption = "Test extension", Description = "Registered by the tests", versionString = "1.0.0.0" }; }
        }
        /// <summary>
        /// Logs whether an office object was passed; the tests expect "StartUp:True".
        /// </summary>
        public void StartUp(SVConnOffice svOffice) { Log.Add("StartUp:" + (svOffice != null)); }
        public void ShutDown() { Log.Add("ShutDown"); }
        public ISVDataProvider GetDataProvider(string id) { return null; }
        public string[] DataProviders { get { return new string[0]; } }
        public UIProviderDescriptor[] UIControls
        {
            // progID is the panel's full type name; the activator test expects ModelessWindows to
            // list it with this caption and ShowUserControl to return that same ID.
            get { return new[] { new UIProviderDescriptor { Caption = "Test panel", progID = typeof(P002TestPanel).FullName } }; }
        }
        public ISVRibbonHandler RibbonHandler
        {
            get
            {
                if (Ribbon == null)
                {
                    Ribbon = new P002Fake<ISVRibbonHandler>();
                    // Fills the first two arguments with one group on TestTab and one button in
                    // that group; the activator test expects the ribbon XML to contain the tab and
                    // the button built from them.
                    Ribbon.Answers["GetRibbonDescriptor"] = a =>
                    {
                        a[0] = new[] { new RibbonGroup { groupID = "TestGroup", tabID = "TestTab" } };
                        a[1] = new[] { new RibbonItem { groupID = "TestGroup", ID = "TestButton", type = RIBBON_ITEM_TYPE.ITEM_TYPE_BUTTON } };
                        return null;
                    };
                }
                return Ribbon.Object;
            }
        }
        public string SubmitData(string dataIn) { return dataIn; }
        /// <summary>
        /// Dereferences connection without a check; the install test passes a null connection list
        /// and expects only StartUp in the log.
        /// </summary>
        public void OnDataSourceConnection(Connection connection, bool fConnected) { Log.Add("Connection:" + connection.Server); }
        public ActionHookDescriptor[] GetConnectionActionHooks(SVConnection oConn) { return null; }
        public void OnConnectionActionHook(SVConnection oConn, string sActionID) { }
        public ISVConnectionSubtree GetConnectionSubtree(SVConnection connection) { return null; }
    }

    /// <summary>
    /// Empty user control whose full type name serves as the progID.
    /// </summary>
    public class P002TestPanel : UserControl { }

    /// <summary>The test extension's next version, as an update package brings it.</summary>
    public class P002TestExtensionV12 : P002TestExtension, ISVConnExtension
    {
        public new SVExtensionDescriptor descriptor
        {
            get { return new SVExtensionDescriptor { GUID = GUID, Caption = "Test extension", Description = "Registered by the tests", versionString = "1.2.0.0" }; }
        }
    }

    /// <summary>
    /// As an IClassFixture, one instance serves every test of the class and is disposed after the
    /// last one.
    /// </summary>
    public class P002CloudServerFixture : IDisposable
    {
        /// <summary>
        /// Start returns the server itself, so it can be chained onto the constructor; the port
        /// comes from settings.
        /// </summary>
        public readonly CloudServer.CloudServer Server = new CloudServer.CloudServer(CloudServer.CloudServer.PortFromSettings()).Start();
        public string Url { get { return Server.BaseUrl; } }
        public void Dispose() { Server.Dispose(); }
    }

    public class Part002_PritaLorTests : IClassFixture<P002CloudServerFixture>
    {
        /// <summary>
        /// Per-extension subkeys are written under this current-user path; finally blocks delete
        /// them with throwOnMissingSubKey false, so cleanup does not fail if registration never
        /// ran.
        /// </summary>
        private const string REG_EXT = "Software\\Oracle\\SmartView\\extensions";
        private readonly P002CloudServerFixture _fx;
        private string Url { get { return _fx.Url; } }

        public Part002_PritaLorTests(P002CloudServerFixture fx)
        {
            _fx = fx;
        }

        #region Helpers
        /// <summary>
        /// Looks up an instance field, public or not, on the runtime type; private fields declared
        /// on base classes are not found, and an unknown name throws NullReferenceException on the
        /// null FieldInfo.
        /// </summary>
        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Used to call private handlers, for example a click handler with (null, EventArgs.Empty);
        /// GetMethod throws AmbiguousMatchException if the name is overloaded.
        /// </summary>
        private static object Invoke(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// Runs action while a timer answers every modal dialog (message boxes included) with the
        /// named button; returns the texts of the dialogs answered.
        /// </summary>
        private static List<string> AnswerDialogs(string button, Action action)
        {
            // A Windows Forms timer ticks through the message loop, so answers happen only while
            // action pumps messages, as ShowDialog does; an action that never pumps gets no
            // answers and an empty list.
            List<string> seen = new List<string>();
            using (Timer t = new Timer { Interval = 100 })
            {
                t.Tick += (s, e) =>
                {
                    // Snapshot with ToList, because clicking or closing a form changes
                    // Application.OpenForms while it is enumerated; only modal forms are answered.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        // '&' is removed because it only marks the mnemonic, so "&Yes" matches
                        // "Yes".
                        Control b = Descendants(f).FirstOrDefault(c => c is Button && c.Text.Replace("&", "") == button);
                        // Records title, the msgbox_text field where the form has one (null
                        // otherwise, which concatenates as empty) and all label texts, so
                        // assertions can search the dialog's wording.
                        seen.Add(f.Text + ": " + f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f) + string.Join(" ", Descendants(f).OfType<Label>().Select(l => l.Text)));
                        // A dialog without the named button is closed instead, so it cannot hang
                        // the action.
                        if (b != null) ((Button)b).PerformClick(); else f.Close();
                    }
                };
                t.Start();
                // Runs synchronously on the test thread; leaving the using block disposes the
                // timer and stops further answers.
                action();
            }
            return seen;
        }

        /// <summary>
        /// Depth-first, each control before its own children; for a panel holding a label, it
        /// yields the label, then the label's children.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in Descendants(child))
                    yield return d;
            }
        }

        /// <summary>
        /// CreateSubKey opens the key if it exists, so registering again overwrites the values;
        /// Enabled is written as a DWORD, 1 meaning enabled in these tests.
        /// </summary>
        private static void Register(string id, string path, string type, int enabled)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(REG_EXT + "\\" + id))
            {
                key.SetValue("Path", path);
                key.SetValue("Type", type);
                key.SetValue("Enabled", enabled, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// The activator base's application object cast to Excel; workbooks tests add to it stay
        /// open until a test closes them.
        /// </summary>
        private static Microsoft.Office.Interop.Excel.Application Excel
        {
            get { return (Microsoft.Office.Interop.Excel.Application)ExtensionActivatorBase.App; }
        }
        #endregion

        #region Jobs
        /// <summary>
        /// Registers the test assembly by path and type name, then follows one extension through
        /// find, start, ribbon, window and shutdown.
        /// </summary>
        [Fact]
        public void Activator_FindsStartsAndStopsTheRegisteredExtension_AndHandsOverRibbonAndWindows()
        {
            Register(P002TestExtension.GUID, typeof(P002TestExtension).Assembly.Location, typeof(P002TestExtension).FullName, 1);
            try
            {
                P002TestExtension.Log.Clear();
                SVExtActivator activator = new SVExtActivator();
                // Case-insensitive, so a differently cased GUID from the registry still matches.
                Assert.Contains(P002TestExtension.GUID, activator.FindExtensions(), StringComparer.OrdinalIgnoreCase);

                // One connection named srv1; StartUp must be logged before the connection notice.
                activator.StartExtensions(new SVConnOfficeClass(), new[] { new Connection { Server = "srv1" } });
                Assert.Equal(new[] { "StartUp:True", "Connection:srv1" }, P002TestExtension.Log);

                string ribbon = activator.RibbonString;
                Assert.Contains("<tab id=\"TestTab\"", ribbon);
                Assert.Contains("<button id=\"TestButton\"", ribbon);
                // id goes by ref, so the call may change it; OnClick then gets that same variable,
                // and the proxy must record the call.
                string id = "TestButton";
                activator.GetRibbonHandler(ref id).OnClick(id, false);
                Assert.Contains("OnClick", P002TestExtension.Ribbon.Calls);
                Assert.Contains(activator.ModelessWindows, w => w.Caption == "Test panel" && w.ID == typeof(P002TestPanel).FullName);
                Assert.Equal(typeof(P002TestPanel).FullName, activator.ShowUserControl(true, typeof(P002TestPanel).FullName));

                // ShutDown must be the last log entry.
                activator.ShutDownExtensions();
                Assert.Equal("ShutDown", P002TestExtension.Log.Last());
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(REG_EXT + "\\" + P002TestExtension.GUID, false);
            }
        }

        /// <summary>
        /// Registers the extension and publishes an update list, then drives the extensions page
        /// the way a user would.
        /// </summary>
        [Fact]
        public void ExtensionsPage_ListsEnablesAndChecksForUpdates()
        {
            Register(P002TestExtension.GUID, typeof(P002TestExtension).Assembly.Location, typeof(P002TestExtension).FullName, 1);
            _fx.Server.Files["/updates/UpdateList.xml"] = Encoding.UTF8.GetBytes(
                "<updates><extension id=\"" + P002TestExtension.GUID + "\" visible=\"1\" version=\"1.2.0.0\" location=\"" + Url + "/updates/test.svext\">Test extension</extension>" +
                "<extension id=\"NEW-EXT\" visible=\"1\" version=\"2.0\" format=\"1\"><name>New one</name><location>" + Url + "/updates/new.svext</location></extension></updates>");
            try
            {
                SVExtActivator activator = new SVExtActivator();
                // The host form is shown so that the page's child controls are created and can be
                // searched.
                using (Form host = new Form())
                {
                    ExtensionConfig page = new ExtensionConfig { Dock = DockStyle.Fill };
                    host.Controls.Add(page);
                    host.Show();
                    // The row whose descendants include a control with the extension's caption;
                    // Single fails if there is none or more than one.
                    UsrCtlExtDescriptor row = Descendants(page).OfType<UsrCtlExtDescriptor>().Single(r => Descendants(r).Any(c => c.Text == "Test extension"));

                    // The handler toggles: the first click must disable the extension and the
                    // second enable it again, as read back through the activator.
                    Invoke(row, "button_Enable_Click", null, EventArgs.Empty);
                    Assert.False(activator.IsExtensionEnabled(P002TestExtension.GUID));
                    Invoke(row, "button_Enable_Click", null, EventArgs.Empty);
                    Assert.True(activator.IsExtensionEnabled(P002TestExtension.GUID));

                    IDictionary<string, SVExtensionInfo> map = activator.GetExtensions(true);
                    XmlDocument list = page.GetExtensionUpdateListXml(Url + "/updates/UpdateList.xml");
                    // The map goes by ref, so the page may replace it; the asserts read the
                    // returned map.
                    page.UpdateExtensionMap(list, ref map);
                    Assert.True(map[P002TestExtension.GUID].fUpdate);
                    Assert.Equal("1.2.0.0", map[P002TestExtension.GUID].updateAvailableVersion);
                    Assert.True(map["NEW-EXT"].fNew);
                    // Rebuilding the rows must add one captioned from the new entry's name
                    // element.
                    page.CreateDescriptorControls(map);
                    Assert.Contains(Descendants(page).OfType<UsrCtlExtDescriptor>(), r => Descendants(r).Any(c => c.Text == "New one"));
                }
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(REG_EXT + "\\" + P002TestExtension.GUID, false);
            }
        }

        /// <summary>
        /// Installs a package served by the fixture, tries an update whose package is missing,
        /// applies a real update, and finally marks the install for removal.
        /// </summary>
        [Fact]
        public void ExtensionsPage_InstallsAPackageFromTheUpdateServer_KeepsItWhenAnUpdateFails_UpdatesItAtTheNextStart_AndRemovesIt()
        {
            string asm = typeof(P002TestExtension).Assembly.Location;
            // Builds a zip whose manifest names the test assembly's file, the extension type and
            // the ID TestPkg, with the assembly under pkg/; one package carries the base type and
            // one the V12 type.
            Func<Type, byte[]> package = type => CloudServer.CloudServer.Zip(new Dictionary<string, byte[]>
            {
                ["manifest.svextsetup"] = Encoding.UTF8.GetBytes("<svext><install><path>" + Path.GetFileName(asm) + "</path><type>" + type.FullName + "</type></install><id>TestPkg</id></svext>"),
                ["pkg/" + Path.GetFileName(asm)] = File.ReadAllBytes(asm)
            });
            _fx.Server.Files["/updates/test.svext"] = package(typeof(P002TestExtension));
            _fx.Server.Files["/updates/test12.svext"] = package(typeof(P002TestExtensionV12));
            SVExtActivator activator = new SVExtActivator();
            // A new entry that points at the first package; its descriptor is the base
            // extension's.
            SVExtensionInfo info = new SVExtensionInfo { fNew = true, registrationID = "TestPkg", svVersionSupported = "", installationPath = Url + "/updates/test.svext", descr = new P002TestExtension().descriptor };
            try
            {
                UsrCtlExtDescriptor row = new UsrCtlExtDescriptor { Tag = "1" };
                row.SetExtInfo(info);
                // Every prompt is answered Yes; the dialog texts become the assertion message, so
                // a failure shows what was said.
                List<string> dialogs = AnswerDialogs("Yes", () => Invoke(row, "InstallExtension"));
                Assert.True(info.fInstalledNotLoaded, string.Join("\n", dialogs));
                Assert.True(activator.IsExtensionEnabled("TestPkg"));
                SVExtensionInfo installed = Packer.GetInstalledExtensions().Single(e => e.registrationID == "TestPkg");
                Assert.True(File.Exists(installed.path));

                // An update whose package URL does not exist: an error dialog must appear, no
                // completion message, the installed copy must stay, and no folder for the GUID may
                // remain under the updates path.
                SVExtensionInfo update = new SVExtensionInfo { fUpdate = true, registrationID = "TestPkg", svVersionSupported = "", path = installed.path, installationPath = Url + "/updates/missing.svext", descr = info.descr };
                row = new UsrCtlExtDescriptor { Tag = "1" };
                row.SetExtInfo(update);
                dialogs = AnswerDialogs("Yes", () => Invoke(row, "InstallExtension"));
                Assert.Contains(dialogs, d => d.Contains("Error downloading extension"));
                Assert.DoesNotContain(dialogs, d => d.Contains(PritaLor.Resources.Strings.STR_UPDATE_COMPLETE));
                Assert.Contains(Packer.GetInstalledExtensions(), e => e.registrationID == "TestPkg" && File.Exists(e.path));
                Assert.False(Directory.Exists(Path.Combine(new ExtensionUpdater(null).UpdatesPath, info.descr.GUID)));

                // Pointing at the V12 package, the same update must report completion.
                update.installationPath = Url + "/updates/test12.svext";
                row = new UsrCtlExtDescriptor { Tag = "1" };
                row.SetExtInfo(update);
                Assert.Contains(AnswerDialogs("Yes", () => Invoke(row, "InstallExtension")), d => d.Contains(PritaLor.Resources.Strings.STR_UPDATE_COMPLETE));
                P002TestExtension.Log.Clear();
                activator = new SVExtActivator();
                Assert.Contains("TestPkg", activator.FindExtensions());
                Assert.Equal("1.2.0.0", activator.GetExtVersion("TestPkg"));
                // A null connection list, so only StartUp may be logged.
                activator.StartExtensions(new SVConnOfficeClass(), null);
                Assert.Equal(new[] { "StartUp:True" }, P002TestExtension.Log);
                activator.ShutDownExtensions();
                installed = Packer.GetInstalledExtensions().Single(e => e.registrationID == "TestPkg");

                // After MarkForRemoval the install must no longer be listed.
                Packer.MarkForRemoval(installed.path);
                Assert.DoesNotContain(Packer.GetInstalledExtensions(), e => e.registrationID == "TestPkg");
            }
            finally
            {
                // Removes any TestPkg install still listed and its registry key, even when an
                // assert failed.
                foreach (SVExtensionInfo left in Packer.GetInstalledExtensions().Where(e => e.registrationID == "TestPkg"))
                    Packer.MarkForRemoval(left.path);
                Registry.CurrentUser.DeleteSubKeyTree(REG_EXT + "\\TestPkg", false);
            }
        }

        /// <summary>
        /// Lists reports, answers the prompts dialog, downloads the executed report and imports it,
        /// then checks failing imports leave Excel and its workbooks as they were.
        /// </summary>
        [Fact]
        public void CloudReports_AreListedPromptedAndImportedIntoTheWorkbook()
        {
            string reports = new ReportJSONParser(Url + "/epm/irest/v1/reports", "").GetReportListXML("epm");
            Assert.Contains("Income Statement", reports);

            string executed;
            // The dialog is shown non-modally and OK clicked; the expected URL shows the format,
            // POV and prompt query it must build.
            using (SelectPrompts prompts = new SelectPrompts(Url + "/epm/irest/v1/reports/r1", false))
            {
                prompts.Show();
                ((Button)Field(prompts, "buttonOK")).PerformClick();
                executed = prompts.GetUpdatedURL();
            }
            Assert.Equal(Url + "/epm/irest/v1/reports/r1/executedReport?format=xlsx&globalPov=Year:FY26&prompts=p1:East", executed);

            byte[] xlsx;
            string header, err;
            // GET on the executed report must succeed and return the xlsx bytes, which are saved
            // to a unique temp file.
            Assert.True(Util.SubmitRequest(executed, "GET", "", null, out xlsx, out header, out err));
            string file = Path.Combine(Path.GetTempPath(), "r1_" + Guid.NewGuid() + ".xlsx");
            File.WriteAllBytes(file, xlsx);
            var workbook = Excel.Workbooks.Add();
            int sheets = workbook.Worksheets.Count;
            // The import must add one sheet after the existing ones, named after the report with
            // its position: a workbook of one sheet gives "Income Statement(2)".
            Assert.Empty(AnswerDialogs("OK", () => new ReportJSONParser("", "").ImportReportIntoActiveWorkbook(file)));
            var sheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets[sheets + 1];
            Assert.Equal("Income Statement(" + (sheets + 1) + ")", sheet.Name);
            Func<int, int, object> cell = (r, c) => ((Microsoft.Office.Interop.Excel.Range)sheet.Cells[r, c]).Value2;
            // Rows 2 and 3 hold the POV pairs, rows 5 and 6 the data, and row 7 stays empty, so
            // its Value2 is null.
            Assert.Equal(new object[] { "Entity", "East", "Year", "FY26" }, new[] { cell(2, 1), cell(2, 2), cell(3, 1), cell(3, 2) });
            Assert.Equal(new object[] { "East", "Revenue", 1000.0, "East", "Cost", 400.0, null }, new[] { cell(5, 1), cell(5, 2), cell(5, 3), cell(6, 1), cell(6, 2), cell(6, 3), cell(7, 1) });

            // A file that does not exist must produce a "could not be found" dialog, restore
            // screen updating, events and alerts to true, and add no sheet.
            string missing = Path.Combine(Path.GetTempPath(), "none_" + Guid.NewGuid() + ".xlsx");
            List<string> errors = AnswerDialogs("OK", () => new ReportJSONParser("", "").ImportReportIntoActiveWorkbook(missing));
            Assert.Equal(new[] { true, true, true }, new[] { Excel.ScreenUpdating, Excel.EnableEvents, Excel.DisplayAlerts });
            Assert.Contains(errors, d => d.Contains("could not be found"));
            Assert.Equal(sheets + 1, workbook.Worksheets.Count);

            // A sheet-name map without its ':' fails once the source is open: the source is closed again.
            int books = Excel.Workbooks.Cast<object>().Count();
            Assert.NotEmpty(AnswerDialogs("OK", () => new ReportJSONParser("", "").ImportReportIntoActiveWorkbook(file, "Sheet1", true)));
            Assert.Equal(new[] { true, true, true }, new[] { Excel.ScreenUpdating, Excel.EnableEvents, Excel.DisplayAlerts });
            Assert.Equal(books, Excel.Workbooks.Cast<object>().Count());
        }

        /// <summary>
        /// A known cell must write its rows to a new sheet (A2 "Sales", B2 600); an unknown cell
        /// must answer "Error" and add no sheet.
        /// </summary>
        [Fact]
        public void DrillThrough_WritesTheDataToANewSheet()
        {
            Excel.Workbooks.Add();
            int sheets = Excel.ActiveWorkbook.Worksheets.Count;
            Assert.Equal("Success", new JSONGridParser(Url + "/planning/drillthrough?cell=Revenue,East,FY26", "POST").InsertDataInFile());
            var sheet = (Microsoft.Office.Interop.Excel.Worksheet)Excel.ActiveWorkbook.Worksheets[sheets + 1];
            Assert.Equal("Sales", Convert.ToString(((Microsoft.Office.Interop.Excel.Range)sheet.Cells[2, 1]).Value2));
            Assert.Equal(600.0, ((Microsoft.Office.Interop.Excel.Range)sheet.Cells[2, 2]).Value2);
            Assert.Equal("Error", new JSONGridParser(Url + "/planning/drillthrough?cell=Cost,North,FY26", "POST").InsertDataInFile());
            Assert.Equal(sheets + 1, Excel.ActiveWorkbook.Worksheets.Count);
        }

        /// <summary>
        /// Picks the provider and uploads a local file, then checks what the server stored.
        /// </summary>
        [Fact]
        public void SaveToCloud_PicksTheFolderAndUploadsTheFile()
        {
            // Plain text is enough, since the server is only expected to keep the bytes.
            string local = Path.Combine(Path.GetTempPath(), "plan.xlsx");
            File.WriteAllText(local, "workbook");
            SaveToCloudImpl impl = new SaveToCloudImpl { localFile = local };
            using (SaveToCloudForm form = new SaveToCloudForm())
            {
                form.ListOfLibraryProviders = new List<LibraryProvider> { new LibraryProvider { connection = Url + "/epm/SmartView", provider = "EPM", endpointArtifacts = "/epm/rest/v1" } };
                form.m_saveImpl = impl;
                form.Show();
                // With one provider in the list, index 1 selects it, so the combo box holds
                // another entry ahead of the providers.
                form.cboConnections.SelectedIndex = 1;
                Assert.Equal("/users/me/My Library", form.DestinationLibraryFolder);
                form.txtName.Text = "plan";
                form.txtDesc.Text = "Q1 plan";
                // Upload prompts are answered Yes.
                AnswerDialogs("Yes", () => ((Button)Field(form, "btnUpload")).PerformClick());
            }
            // The artifact must be named after the local file and stored in the default folder
            // with the file's exact content.
            JObject doc = _fx.Server.Artifacts.Single(a => (string)a["name"] == "plan.xlsx");
            Assert.Equal("/users/me/My Library", (string)doc["systemPath"]);
            Assert.Equal("workbook", Encoding.UTF8.GetString(_fx.Server.ArtifactContent[(string)doc["artifactId"]]));
        }

        /// <summary>
        /// Searches the library, converts the result to XML and checks names, order, the type code
        /// of the deck and the count.
        /// </summary>
        [Fact]
        public void LibrarySearch_ListsTheMatchingItems()
        {
            SearchResultParser search = new SearchResultParser();
            Forms found = null;
            Assert.Empty(AnswerDialogs("OK", () => found = search.SearchForm(Url + "/epm/rest/v1/search?q=revenue", "", "")));
            string xml = search.convertJSONObjectListtoXMLString(found);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            Assert.Equal(new[] { "Revenue Plan", "Revenue Deck" }, doc.SelectNodes("/artifacts/item/@name").Cast<XmlNode>().Select(n => n.Value));
            // The mimeType attribute must hold the FileType.PPTX value written as a number.
            Assert.Equal(((int)FileType.PPTX).ToString(), doc.SelectSingleNode("/artifacts/item[@name='Revenue Deck']/@mimeType").Value);
            Assert.Equal("2", doc.SelectSingleNode("/artifacts/count").InnerText);
        }

        /// <summary>
        /// Works the jobs list through its context menu: run, duplicate, delete and download.
        /// </summary>
        [Fact]
        public void PredictionJobsDialog_ListsRunsDuplicatesDeletesAndDownloads()
        {
            using (IPMJobsUI dlg = new IPMJobsUI(Url, "Vision"))
            {
                dlg.Show();
                ListView list = (ListView)Field(dlg, "listView1");
                ToolStripItemCollection menu = ((ContextMenuStrip)Field(dlg, "contextMenu")).Items;
                Assert.Equal(2, list.Items.Count);
                // Selects the row and clicks the menu item with that text, answering dialogs with
                // OK.
                Action<int, string> act = (item, command) =>
                {
                    list.Items[item].Selected = true;
                    AnswerDialogs("OK", () => menu.Cast<ToolStripItem>().Single(m => m.Text == command).PerformClick());
                };
                // Running the second job must send its name to the server.
                act(1, PritaLor.Resources.Strings.STR_RUN);
                Assert.Equal("Expense forecast", (string)_fx.Server.JobRuns.Last()["jobName"]);
                // Duplicating must add a third row; deleting the row at index 2 must bring the
                // count back to two.
                act(0, PritaLor.Resources.Strings.STR_DUPLICATE);
                Assert.Equal(3, list.Items.Count);
                act(2, PritaLor.Resources.Strings.STR_DELETE);
                Assert.Equal(2, list.Items.Count);
                // Downloading must produce a request whose logged path contains ":downloadReport".
                act(0, PritaLor.Resources.Strings.STR_DOWNLOADREPORT);
                Assert.Contains(_fx.Server.Log, l => l.Contains(":downloadReport"));
            }
        }

        /// <summary>
        /// The server accepts code-1 only with this challenge, so a successful exchange shows the
        /// matching verifier was sent.
        /// </summary>
        [Fact]
        public void PkceLogin_ExchangesTheCodeForABearerToken()
        {
            PkceData pkce = PkceHelper.CreatePkceData();
            _fx.Server.AuthCodes["code-1"] = pkce.CodeChallenge;
            IdcsSettings settings = new IdcsSettings { ClientId = "client", TokenEndpoint = Url + "/oauth2/v1/token", RedirectUri = "https://127.0.0.1:8400/callback/" };
            TokenResponse token = TokenExchange.HttpExchange(settings, "code-1", pkce);
            Assert.StartsWith("token", token.AccessToken);
            Assert.Equal("Bearer", token.TokenType);
        }

        /// <summary>
        /// Adds, lists and deletes notes on two cells with their member descriptions and POV.
        /// </summary>
        [Fact]
        public void CellNotes_AreAddedListedAndDeleted()
        {
            UserNotesHelper notes = new UserNotesHelper(Url + "/cells", "alice", new[] { "c1", "c2" }, new[] { "Jan, Sales", "Feb, Sales" }, "Actual, FY26");
            // The note must reach the server under c1 and be listed with its user.
            notes.addUserNote("c1", "check this", true);
            Assert.Equal("check this", (string)_fx.Server.Notes["c1"].Single()["text"]);
            Assert.Equal("alice", notes.getNotesFromCellId("c1").Users.Single());

            // With the flag on, the note must also go to c2, which then holds exactly one note
            // because the first note went only to c1.
            notes.ApplyNoteToAllCells = true;
            notes.addUserNote("c1", "all cells", true);
            Assert.Single(_fx.Server.Notes["c2"]);

            string id = notes.getNotesFromCellId("c1").Id[0];
            // A delete is only staged: unsubmitted notes must be reported until submitCellNotes
            // sends them, after which only the second note remains.
            notes.updateItemInDataStruct("c1", id, "", "", "", "", (int)Actions.DELETE);
            Assert.True(notes.checkForUnsubmittedNotes());
            notes.submitCellNotes("c1", 0);
            Assert.Equal(new[] { "all cells" }, notes.getNotesFromCellId("c1").Notes);
        }

        /// <summary>
        /// A file attachment goes in as base64 through submitCellUpload, a link through submitCell;
        /// both must be listed, file first.
        /// </summary>
        [Fact]
        public void CellAttachments_AreAddedListedDownloadedAndDeleted()
        {
            AttachmentsHelper att = new AttachmentsHelper(Url + "/cells", "bob", new[] { "c9" }, new[] { "Mar, Sales" }, "Actual");
            att.updateItemInDataStruct("c9", "", "report.txt", "", "", "", (int)Actions.ADD, Convert.ToBase64String(Encoding.UTF8.GetBytes("body")));
            att.submitCellUpload("c9", 0);
            att.updateItemInDataStruct("c9", "", "http://127.0.0.1/wiki", "wiki", "", "", (int)Actions.ADD, null);
            att.submitCell("c9", 0);
            Attachments list = att.getAttachmentsFromCellId("c9");
            Assert.Equal(new[] { "file", "url" }, list.Type);
            // The download must write a local file holding the uploaded body.
            Assert.Equal("body", File.ReadAllText(att.downloadAttachment(list.Ids[0], list.References[0])));

            // Deleting the link by its ID and submitting must leave only the file.
            att.updateItemInDataStruct("c9", list.Ids[1], "", "", "", "", (int)Actions.DELETE, null);
            att.submitCell("c9", 0);
            Assert.Equal(new[] { "report.txt" }, att.getAttachmentsFromCellId("c9").References);
        }

        /// <summary>
        /// One history entry is seeded; the grid must show a single row with the user in column 0
        /// and the new value in column 3.
        /// </summary>
        [Fact]
        public void CellHistory_ListsTheChangesOfTheSelectedCell()
        {
            _fx.Server.History["h1"] = new List<JObject> { JObject.FromObject(new { user = "carol", timestamp = "2026-01-02", oldValue = "1", newValue = "2", ticks = 10 }) };
            DisplayFormHelper history = new DisplayFormHelper(Url + "/cells", "carol", new[] { "h1" }, new[] { "Jan" }, "Actual");
            DataGridView grid = ((DisplayForm)Field(history, "_form")).gridDisplay;
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal("carol", grid.Rows[0].Cells[0].Value);
            Assert.Equal("2", grid.Rows[0].Cells[3].Value);
        }

        /// <summary>
        /// The license check throws, and its message must be what the connect dialog shows; two
        /// attempts must both give an empty token, and no request may reach the server's /biplus
        /// path.
        /// </summary>
        [Fact]
        public void RepositoryConnector_StaysRefusedByTheEditionCheck()
        {
            PritaLor.PritaLor repository = new PritaLor.PritaLor();
            string refusal = Assert.ThrowsAny<Exception>(() => repository.CheckLicense()).Message;
            for (int attempt = 0; attempt < 2; attempt++)
            {
                string token = null;
                List<string> shown = AnswerDialogs("OK", () => token = repository.ConnectUsrPwd(Url + "/biplus", "user", "pwd", "Docs"));
                Assert.Equal(string.Empty, token);
                Assert.Contains(shown, d => d.Contains(refusal));
            }
            FolderMember folder = new FolderMember();
            FolderMember[] nodes = new FolderMember[0];
            // GetNodes must return null rather than the empty array it is compared against.
            AnswerDialogs("OK", () => nodes = repository.GetNodes(ref folder));
            Assert.Null(nodes);
            Assert.DoesNotContain(_fx.Server.Log, l => l.Contains("/biplus"));
        }

        /// <summary>
        /// A horizontal split into two halves whose right half is split vertically gives a grid of
        /// two rows and two columns.
        /// </summary>
        [Fact]
        public void DashboardBuilder_LaysOutTheComponentsOnAGrid()
        {
            string json = "{\"dashboardDef\":{\"dashboard\":{\"name\":\"Sales\",\"layout\":{\"orientation\":\"H\",\"layout\":[" +
                "{\"size\":\"50%\",\"component\":{\"id\":\"a\"}}," +
                "{\"size\":\"50%\",\"orientation\":\"V\",\"layout\":[{\"size\":\"50%\",\"component\":{\"id\":\"b\"}},{\"size\":\"50%\",\"component\":{\"id\":\"c\"}}]}]}}}}";
            // The proxy answers every layout call with defaults and records that Init was called.
            P002Fake<ISVLayout> layout = new P002Fake<ISVLayout>();
            ISVLayout manager = layout.Object;
            PritaLor.DashboardBuilderImpl builder = new PritaLor.DashboardBuilderImpl();
            builder.Init(ref manager, null, json);
            Assert.Contains("Init", layout.Calls);
            Assert.Equal("Sales", builder.DashboardName);
            var ids = new List<string>();
            // The ID order is not fixed, so the IDs are sorted before comparing.
            for (string id = builder.GetFirstObjectId(); !string.IsNullOrEmpty(id); id = builder.GetNextObjectId())
                ids.Add(id);
            Assert.Equal(new[] { "a", "b", "c" }, ids.OrderBy(i => i));
            SVLayoutItemPosition a = builder.GetObjectPosition("a"), c = builder.GetObjectPosition("c");
            // a takes the left column across both rows (row 1, column 1, two rows, one column); c
            // takes the lower right cell (row 2, column 2).
            Assert.Equal(new[] { 1, 1, 2, 1 }, new[] { a.Row, a.Col, a.rowSpan, a.colSpan });
            Assert.Equal(new[] { 2, 2, 1, 1 }, new[] { c.Row, c.Col, c.rowSpan, c.colSpan });
        }

        /// <summary>
        /// Every XML posted to the provider URL is forwarded to the fixture server; the home
        /// structure must then come from that server and the connection must keep the app from the
        /// kvpairs.
        /// </summary>
        [Fact]
        public void UserHome_HandsItsStructureFromTheProviderToTheDashboard()
        {
            StandInServers.Register(Url + "/HyperionPlanning/SmartView", xml => Encoding.UTF8.GetString(new System.Net.WebClient().UploadData(Url + "/HyperionPlanning/SmartView", Encoding.UTF8.GetBytes(xml))));
            new PritaLor.UserHomeHelper().SetConnectionInfo("<root><conn><kvpair key=\"url\" value=\"" + Url + "/HyperionPlanning/SmartView\"/><kvpair key=\"server\" value=\"srv\"/><kvpair key=\"app\" value=\"Vision\"/></conn></root>");
            Assert.Equal(new[] { "Recent", "Favorites" }, PritaLor.DashBoard.instance.Structure.SelectNodes("/res_GetFuseStructureDef/card/card/@label").Cast<XmlNode>().Select(n => n.Value));
            Assert.Equal("Vision", PritaLor.UserHomeHelper.Conn.App);
        }

        /// <summary>
        /// Sets the Office theme value in the registry, then expects the dark check to hold and a
        /// child label to get the dark background; the value is deleted in finally.
        /// </summary>
        [Fact]
        public void ThemeHelper_ColoursControlsInTheDarkOfficeTheme()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Office\\16.0\\Common"))
                key.SetValue("UI Theme", 4, RegistryValueKind.DWord);
            try
            {
                Panel panel = new Panel();
                panel.Controls.Add(new Label());
                Utils.ApplyOfficeThemeRecursive(panel);
                Assert.True(SVUtilities.OfficeThemeUtil.IsOfficeThemeDark());
                Assert.Equal(System.Drawing.Color.FromArgb(38, 38, 38), panel.Controls[0].BackColor);
            }
            finally
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Office\\16.0\\Common"))
                    key.DeleteValue("UI Theme", false);
            }
        }
        #endregion

        #region Rules
        /// <summary>
        /// Restores a grid written in one workbook into another, then checks that an older copy of
        /// the sheet's data is not applied over newer state.
        /// </summary>
        [Fact]
        public void Metadata_WrittenForAGrid_RestoresInFullInAnotherWorkbook_AndAnOlderCopyIsSkipped()
        {
            ISVConnOffice2 core = (ISVConnOffice2)new SVConnOfficeClass();
            string providerUrl = Url + "/HyperionPlanning/SmartView/p002meta";
            // The grid has three dimensions and a 2 by 2 slice; its range 0 to 3 holds four values
            // split on '|': "", "Q3", "Travel", "42".
            StandInServers.Register(providerUrl, request => "<res_ExecuteGrid><grid><dims><dim id=\"0\" name=\"Scenario\" pov=\"Forecast\"/>" +
                "<dim id=\"1\" name=\"Account\" row=\"0\"/><dim id=\"2\" name=\"Period\" col=\"0\"/></dims><slices><slice rows=\"2\" cols=\"2\">" +
                "<data><range start=\"0\" end=\"3\"><vals>|Q3|Travel|42</vals></range></data></slice></slices></grid></res_ExecuteGrid>");
            SVConnectionClass conn = (SVConnectionClass)StandInCore.CreateConnection("finsrv", "FinOld", "Opex", "Planning", providerUrl);
            Excel.Workbooks.Add();
            core.ImportReport("<report><view><req_ExecuteGrid/></view></report>");
            MetadataParser parser = new MetadataParser();
            parser.WriteMetadataForActiveSheet();
            string older = core.StorageRead(null, false, "SV_GRID_JSON"), olderTime = core.StorageRead(null, false, "LAST_SYNCED_TIME");
            // SV_GRID_JSON is base64 of UTF-16 JSON, and its grid must be those four values in two
            // rows: ["", "Q3"] and ["Travel", "42"].
            Assert.Equal(new[] { new[] { "", "Q3" }, new[] { "Travel", "42" } }, JsonConvert.DeserializeObject<MetadataInfo>(Encoding.Unicode.GetString(Convert.FromBase64String(older))).Grid);
            // The pause lets the next LAST_SYNCED_TIME compare later than the first.
            System.Threading.Thread.Sleep(20);
            // The app is changed before the workbook-level write, so the restore must carry the
            // new name into ConnPOV.
            conn.App = "Fin";
            parser.WriteMetadata();
            Microsoft.Office.Core.CustomXMLPart written = Excel.ActiveWorkbook.CustomXMLParts.Cast<Microsoft.Office.Core.CustomXMLPart>().Single(p => p.XML.Contains("SV_SHEET_MGR_MAP"));

            // The custom XML part holding the sheet map is copied into a fresh workbook, where
            // CheckMetadata must rebuild the grid XML (with gridDirty 1 appended), the POV XML, a
            // newer sync time and the parity flag.
            Excel.Workbooks.Add().CustomXMLParts.Add(written.XML);
            parser.CheckMetadata();
            Assert.Equal("<grid><dims><dim id=\"0\" name=\"Scenario\" pov=\"Forecast\" /><dim id=\"1\" name=\"Account\" row=\"0\" /><dim id=\"2\" name=\"Period\" col=\"0\" /></dims>" +
                "<slices><slice rows=\"2\" cols=\"2\"><data><range start=\"0\" end=\"3\"><vals>|Q3|Travel|42</vals></range></data></slice></slices><gridDirty>1</gridDirty></grid>",
                core.StorageRead(null, false, "HyperionXML"));
            Assert.Contains("<DIMNAME>Scenario</DIMNAME><DIMDESC></DIMDESC><MBR>Forecast</MBR>", core.StorageRead(null, false, "HyperionPOVXML"));
            string synced = core.StorageRead(null, false, "LAST_SYNCED_TIME");
            Assert.True(string.CompareOrdinal(synced, olderTime) > 0, synced + " after " + olderTime);
            Assert.Equal("1", core.StorageRead(null, false, "SheetHasParityContent"));
            Assert.Contains("<kvpair key=\"app\" value=\"Fin\"/>", core.StorageRead(null, false, "ConnPOV"));

            // Writing back the first, older JSON and checking again must change nothing: ConnPOV
            // keeps the new app and the sync time stays.
            core.StorageWrite(null, "SV_GRID_JSON", older);
            parser.CheckMetadataForActiveSheet();
            Assert.Contains("<kvpair key=\"app\" value=\"Fin\"/>", core.StorageRead(null, false, "ConnPOV"));
            Assert.Equal(synced, core.StorageRead(null, false, "LAST_SYNCED_TIME"));
        }

        /// <summary>
        /// Seeds two links on c7, opens the dialog for two cells, deletes the second link and
        /// saves.
        /// </summary>
        [Fact]
        public void AttachmentsDialog_OpensOnACellWithAttachments_AndDeletesALink()
        {
            _fx.Server.Attachments["c7"] = new List<JObject>
            {
                JObject.FromObject(new { id = "t71", type = "url", reference = "http://127.0.0.1/wiki/travel", description = "policy", user = "dan", timestamp = "2026-02-01" }),
                JObject.FromObject(new { id = "t72", type = "url", reference = "http://127.0.0.1/wiki/old", description = "outdated", user = "dan", timestamp = "2026-02-02" })
            };
            AttachmentsHelper att = new AttachmentsHelper(Url + "/cells", "dan", new[] { "c7", "c8" }, new[] { "Q3, Travel", "Q4, Travel" }, "Forecast");
            AttachmentsForm form = att.formAttachments;
            form.Show();
            // DoEvents lets the shown form finish its loading work before the grid is read.
            Application.DoEvents();
            DataGridView grid = form.userControlAttachmentsGrid1.gridAttachments;
            // Rows must come in the server's order.
            Assert.Equal(new object[] { "http://127.0.0.1/wiki/travel", "http://127.0.0.1/wiki/old" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["colReference"].Value));

            grid.ClearSelection();
            grid.Rows[1].Selected = true;
            // The delete confirmation is answered Yes; the server must keep only the first link
            // and the grid drop to one row.
            AnswerDialogs("Yes", () => form.btnDelete.PerformClick());
            form.btnSave.PerformClick();
            Assert.Equal(new[] { "t71" }, _fx.Server.Attachments["c7"].Select(a => (string)a["id"]));
            Assert.Equal(1, grid.Rows.Count);
            form.Close();
        }

        /// <summary>
        /// Applies a hand-written update list to a map of two installed extensions and checks what
        /// each entry sets.
        /// </summary>
        [Fact]
        public void UpdateList_AppliesOnlyVisibleNewerEntries_AndReadsUninstallAndLocationRules()
        {
            ExtensionConfig page = new ExtensionConfig();
            IDictionary<string, SVExtensionInfo> map = new Dictionary<string, SVExtensionInfo>
            {
                ["A"] = new SVExtensionInfo { descr = new SVExtensionDescriptor { GUID = "A", versionString = "1.0.10" } },
                ["B"] = new SVExtensionInfo { descr = new SVExtensionDescriptor { GUID = "B", versionString = "2.0" } },
            };
            XmlDocument doc = new XmlDocument();
            // A offers 1.0.9 against 1.0.10, B offers 2.0.1 against 2.0, C is hidden and D is not
            // installed.
            doc.LoadXml("<list>" +
                "<extension id=\"A\" visible=\"1\" format=\"1\" version=\"1.0.9\" allowUninstall=\"true\"><uninstallMsg default=\"bye\"/></extension>" +
                "<extension id=\"B\" visible=\"1\" format=\"1\" version=\"2.0.1\" allowUninstall=\"1\" manualUpdate=\"1\"><uninstallMsg default=\"bye\"/><location>C:\\pkg\\b.svext</location><owner>me</owner></extension>" +
                "<extension id=\"C\" visible=\"0\" version=\"9\"/>" +
                "<extension id=\"D\" visible=\"1\" version=\"3\" options=\"/q\">\t Caption of D  </extension>" +
                "</list>");
            page.UpdateExtensionMap(doc, ref map);

            // Version parts compare as numbers, 9 below 10, so A gets no update; its
            // allowUninstall and uninstallMsg must not be applied either.
            Assert.False(map["A"].fUpdate);
            Assert.False(map["A"].fAllowUninstall);
            Assert.Null(map["A"].uninstallMsg);
            // B is newer and must take the manual flag, allowUninstall "1", the default uninstall
            // message, location and owner.
            Assert.True(map["B"].fUpdate && map["B"].fManualUpdate && map["B"].fAllowUninstall);
            Assert.Equal(new[] { "2.0.1", "bye", "C:\\pkg\\b.svext", "me" }, new[] { map["B"].updateAvailableVersion, map["B"].uninstallMsg, map["B"].installationPath, map["B"].owner });
            Assert.False(map.ContainsKey("C"));
            // D must come in as new and enabled, its caption trimmed of tabs and spaces and its
            // options kept.
            Assert.True(map["D"].fNew && map["D"].fEnabled);
            Assert.Equal(new[] { "Caption of D", "/q" }, new[] { map["D"].descr.Caption, map["D"].msiOptions });
            Assert.Equal(-1, ExtensionConfig.CompareExtensionVersions("1.2", "1.2.0.1"));
            Assert.Equal(1, ExtensionConfig.CompareExtensionVersions("1.10", "1.9"));
        }

        /// <summary>
        /// Finds My Library among the folders, then expects the folder dialog to list it first and
        /// to show folders only.
        /// </summary>
        [Fact]
        public void FolderTree_ListsMyLibraryFirstAndOnlyFolders()
        {
            ArtifactsRoot root = SaveToCloudImpl.getLibraryFolders(Url + "/epm/rest/v1/artifacts", "", "fields=name");
            Item myLibrary = null;
            SaveToCloudImpl.getMyLibraryPaths(root, ref myLibrary);
            Assert.Equal("my", myLibrary.artifactId);
            // A document is added under My Library; it must not appear among the tree's child
            // nodes.
            _fx.Server.Artifacts.Add(JObject.FromObject(new { artifactId = "d9", name = "notes.docx", type = "DocumentResourceType", parentId = "my", pathName = "", systemPath = "" }));

            using (SelectFolderForm form = new SelectFolderForm(root, myLibrary, "Documents", Url + "/epm/rest/v1"))
            {
                form.Show();
                TreeNode top = ((TreeView)Field(form, "tvFolders")).Nodes[0];
                Assert.Equal("My Library", top.Nodes[0].Text);
                Assert.Equal(new[] { "Budgets" }, top.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        /// <summary>
        /// The verifier length of 86 lies within the 43 to 128 characters PKCE allows; both values
        /// must be base64url without padding, and the challenge must equal the unpadded base64url
        /// SHA-256 of the verifier's ASCII bytes.
        /// </summary>
        [Fact]
        public void Pkce_VerifierIsUrlSafeAndChallengeIsItsSha256()
        {
            PkceData pkce = PkceHelper.CreatePkceData();
            Assert.Equal(86, pkce.CodeVerifier.Length);
            Assert.DoesNotContain(pkce.CodeVerifier + pkce.CodeChallenge, c => c == '+' || c == '/' || c == '=');
            byte[] hash = SHA256.Create().ComputeHash(Encoding.ASCII.GetBytes(pkce.CodeVerifier));
            Assert.Equal(Convert.ToBase64String(hash).TrimEnd('=').Replace('+', '-').Replace('/', '_'), pkce.CodeChallenge);
            // Two calls must give different verifiers.
            Assert.NotEqual(pkce.CodeVerifier, PkceHelper.CreatePkceData().CodeVerifier);

            IdcsSettings settings = new IdcsSettings { ClientId = "client", TokenEndpoint = _fx.Url + "/oauth2/v1/token", RedirectUri = "https://127.0.0.1:8400/callback/" };
            _fx.Server.AuthCodes["code-2"] = pkce.CodeChallenge;
            // The code is registered for one verifier's challenge and redeemed with another, so
            // the exchange must throw.
            Assert.ThrowsAny<Exception>(() => TokenExchange.HttpExchange(settings, "code-2", PkceHelper.CreatePkceData()));
        }

        /// <summary>
        /// Under de-DE the comma is the decimal separator; 12.5 must still reach the sheet as the
        /// number 12.5.
        /// </summary>
        [Fact]
        public void DrillThrough_UnderAGermanCulture_KeepsTheDecimals()
        {
            _fx.Server.DrillThrough["Travel,East,FY26"] = JObject.Parse("{\"columns\":[\"Account\",\"Amount\"],\"rows\":[[\"Air\",12.5]]}");
            Excel.Workbooks.Add();
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            // The culture is restored in finally so later tests run under the original culture.
            try { Assert.Equal("Success", new JSONGridParser(Url + "/planning/drillthrough?cell=Travel,East,FY26", "POST").InsertDataInFile()); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
            var sheet = (Microsoft.Office.Interop.Excel.Worksheet)Excel.ActiveWorkbook.Worksheets[Excel.ActiveWorkbook.Worksheets.Count];
            Assert.Equal(12.5, ((Microsoft.Office.Interop.Excel.Range)sheet.Cells[2, 2]).Value2);
        }

        /// <summary>
        /// Three columns of about a third each put c in column 3; a dashboard without a layout must
        /// yield "1" as its first object ID.
        /// </summary>
        [Fact]
        public void DashboardBuilder_LaysOutThreeColumns_AndASingleComponentWithoutLayout()
        {
            Func<string, PritaLor.DashboardBuilderImpl> build = json =>
            {
                ISVLayout manager = new P002Fake<ISVLayout>().Object;
                PritaLor.DashboardBuilderImpl builder = new PritaLor.DashboardBuilderImpl();
                builder.Init(ref manager, null, json);
                return builder;
            };
            SVLayoutItemPosition c = build("{\"dashboardDef\":{\"dashboard\":{\"name\":\"Thirds\",\"layout\":{\"orientation\":\"H\",\"layout\":[" +
                "{\"size\":\"33.3%\",\"component\":{\"id\":\"a\"}},{\"size\":\"33.3%\",\"component\":{\"id\":\"b\"}},{\"size\":\"33.4%\",\"component\":{\"id\":\"c\"}}]}}}}").GetObjectPosition("c");
            Assert.Equal(new[] { 1, 3, 1, 1 }, new[] { c.Row, c.Col, c.rowSpan, c.colSpan });
            Assert.Equal("1", build("{\"dashboardDef\":{\"dashboard\":{\"name\":\"One\"}}}").GetFirstObjectId());
        }

        /// <summary>
        /// Port 1 on the loopback address has no jobs service; the dialog must say so and close,
        /// which lets ShowDialog return.
        /// </summary>
        [Fact]
        public void PredictionJobsDialog_WithoutAJobsService_SaysSoAndCloses()
        {
            List<string> shown = AnswerDialogs("OK", () => { using (IPMJobsUI dlg = new IPMJobsUI("http://127.0.0.1:1", "Vision")) dlg.ShowDialog(); });
            Assert.Contains(shown, d => d.Contains(PritaLor.Resources.Strings.STR_IPMJOBS_NOTAVAILABLE));
        }

        /// <summary>
        /// The second provider points at port 1, where sign-in cannot succeed; after selecting it,
        /// both Upload and Browse must be disabled.
        /// </summary>
        [Fact]
        public void SaveToCloud_AProviderThatCannotSignIn_LeavesBrowseAndUploadOff()
        {
            using (SaveToCloudForm form = new SaveToCloudForm())
            {
                form.ListOfLibraryProviders = new List<LibraryProvider>
                {
                    new LibraryProvider { connection = Url + "/epm/SmartView", provider = "EPM", endpointArtifacts = "/epm/rest/v1" },
                    new LibraryProvider { connection = "http://127.0.0.1:1/epm/SmartView", provider = "EPM", endpointArtifacts = "/epm/rest/v1" }
                };
                form.m_saveImpl = new SaveToCloudImpl();
                form.Show();
                // Index 1 is the first provider and index 2 the second, so the combo box holds one
                // entry ahead of them.
                form.cboConnections.SelectedIndex = 1;
                AnswerDialogs("OK", () => form.cboConnections.SelectedIndex = 2);
                Assert.False(((Button)Field(form, "btnUpload")).Enabled || ((Button)Field(form, "btnBrowse")).Enabled);
            }
        }

        /// <summary>
        /// With the list at the server root, a location starting with '/' must resolve to the root
        /// plus that path, without a doubled slash.
        /// </summary>
        [Fact]
        public void UpdateList_RelativeLocation_ResolvesAgainstAListAtTheServerRoot()
        {
            ExtensionConfig page = new ExtensionConfig { _updateListPropertiesUri = Url + "/" };
            Assert.Equal(Url + "/ext/pkg.svext", page.GetAbsolutePath("/ext/pkg.svext"));
        }

        /// <summary>
        /// The first ds has no connection and must be skipped while the two after it are still
        /// read, the first with its dimension's POV.
        /// </summary>
        [Fact]
        public void ReportDataSources_AnEntryWithoutAConnection_KeepsTheLaterOnes()
        {
            List<DataSource> list = ReportJSONParser.GetDatasourceList("<ReportDataSources><ds/>"
                + "<ds><connection><dataSource srv='s2' url='u2' app='A2' cube='C2'/></connection><dims><dim id='d1' name='Year' pov='FY26'/></dims></ds>"
                + "<ds><connection><dataSource srv='s3' url='u3' app='A3' cube='C3'/></connection></ds></ReportDataSources>", "planning");
            Assert.Equal(new[] { "s2", "s3" }, list.Select(d => d.conn.Server));
            Assert.Equal("FY26", list[0].dims[0].pov);
        }

        /// <summary>
        /// A blank workbook must give an empty analysis, and the delete must not throw.
        /// </summary>
        [Fact]
        public void ReportMetadata_AWorkbookWithoutAReport_HasNothingToAnalyzeOrDelete()
        {
            Excel.Workbooks.Add();
            Assert.Equal("", ReportJSONParser.AnalyzeThis());
            ReportJSONParser.DeleteGridRangesInMRSheet();
        }

        /// <summary>
        /// A reply without previewPov must give "false"; one with value true, "true".
        /// </summary>
        [Fact]
        public void PreviewPov_APlanningReplyWithoutIt_IsFalse()
        {
            _fx.Server.Files["/epm/rest/prefs/none"] = Encoding.UTF8.GetBytes("{\"language\":{\"value\":\"en\"}}");
            _fx.Server.Files["/epm/rest/prefs/on"] = Encoding.UTF8.GetBytes("{\"previewPov\":{\"value\":\"true\"}}");
            Assert.Equal("false", ReportJSONParser.SetPreviewPOVEnabled(Url + "/epm/rest/prefs/none", "planning"));
            Assert.Equal("true", ReportJSONParser.SetPreviewPOVEnabled(Url + "/epm/rest/prefs/on", "planning"));
        }

        /// <summary>A workbook opened by file name: one sheet per value, each holding it in A1.</summary>
        private static string SourceWorkbook(params double[] values)
        {
            // The workbook is saved to a unique temp path and stays open and active, which the
            // hidden-sheet test relies on when it hides the active workbook's first sheet.
            string path = Path.Combine(Path.GetTempPath(), "src_" + Guid.NewGuid() + ".xlsx");
            var book = Excel.Workbooks.Add();
            // Adds sheets after the first ones until there are enough for the values; with one
            // default sheet, (10, 20) gives two sheets holding 10 and 20 in A1.
            for (int i = 1; i < values.Length; i++)
                book.Worksheets.Add(After: book.Worksheets[i]);
            for (int i = 1; i <= values.Length; i++)
                ((Microsoft.Office.Interop.Excel.Range)((Microsoft.Office.Interop.Excel.Worksheet)book.Worksheets[i]).Cells[1, 1]).Value2 = values[i - 1];
            book.SaveAs(path);
            return path;
        }

        /// <summary>
        /// Copies a source workbook into mapped sheets of a target, one of them protected and
        /// holding an old text box named like the source's chart.
        /// </summary>
        [Fact]
        public void ReportRefresh_RefreshesEveryMappedSheet_AndTheChartsOfAProtectedOne()
        {
            var target = Excel.Workbooks.Add();
            var rev = (Microsoft.Office.Interop.Excel.Worksheet)target.Worksheets[1];
            var cost = (Microsoft.Office.Interop.Excel.Worksheet)target.Worksheets.Add(After: rev);
            rev.Name = "Rev";
            cost.Name = "Cost";
            Microsoft.Office.Interop.Excel.Shape old = rev.Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, 50, 50);
            old.Name = "Chart 1";
            rev.Protect();
            string path = SourceWorkbook(10, 20);
            // The source's first sheet gets a shape named "Chart 1" with alternative text grid1 at
            // left 96, which must replace the old one on Rev.
            var chart = ((Microsoft.Office.Interop.Excel.Worksheet)Excel.ActiveWorkbook.Worksheets[1]).Shapes.AddTextbox(Microsoft.Office.Core.MsoTextOrientation.msoTextOrientationHorizontal, 96, 30, 50, 50);
            chart.Name = "Chart 1";
            chart.AlternativeText = "grid1";
            // SourceWorkbook leaves the source active, so the target is activated again before the
            // copy.
            rev.Activate();

            // Sheet1 maps to Rev and Sheet2 to Cost; Cost must receive 20, Rev must hold the
            // source's shape alone, and Rev must still be protected.
            Assert.Empty(AnswerDialogs("OK", () => new ReportJSONParser("", "").CopyDataFromOneWorkbooktoAnother(path,
                new Dictionary<string, string> { ["Sheet1"] = "Rev", ["Sheet2"] = "Cost" })));
            Assert.Equal(20.0, ((Microsoft.Office.Interop.Excel.Range)cost.Cells[1, 1]).Value2);
            Microsoft.Office.Interop.Excel.Shape refreshed = rev.Shapes.Cast<Microsoft.Office.Interop.Excel.Shape>().Single();
            Assert.Equal(new object[] { "Chart 1", "grid1", 96f }, new object[] { refreshed.Name, refreshed.AlternativeText, refreshed.Left });
            Assert.True(rev.ProtectContents);
        }

        /// <summary>
        /// Copies every sheet of a source workbook into the active sheet, then repeats with no
        /// workbook open.
        /// </summary>
        [Fact]
        public void ReportCopy_IntoTheActiveSheet_GoesThroughEverySourceSheet()
        {
            string path = SourceWorkbook(10, 20);
            Excel.Workbooks.Add();
            Assert.Empty(AnswerDialogs("OK", () => new ReportJSONParser("", "").CopyDataFromOneWorkbooktoActiveSheet(path, "Report")));
            Assert.True(Excel.ScreenUpdating);
            // The source must be closed after a successful copy.
            Assert.DoesNotContain(Excel.Workbooks.Cast<Microsoft.Office.Interop.Excel.Workbook>(), w => w.FullName == path);

            // With no workbook open there is no sheet to copy into: the copy fails, and the
            // source is closed and Excel turned back on all the same.
            foreach (Microsoft.Office.Interop.Excel.Workbook open in Excel.Workbooks.Cast<Microsoft.Office.Interop.Excel.Workbook>().ToList())
                open.Close(false);
            Assert.NotEmpty(AnswerDialogs("OK", () => new ReportJSONParser("", "").CopyDataFromOneWorkbooktoActiveSheet(path, "Report")));
            Assert.Equal(new[] { true, true, true }, new[] { Excel.ScreenUpdating, Excel.EnableEvents, Excel.DisplayAlerts });
            Assert.Empty(Excel.Workbooks.Cast<Microsoft.Office.Interop.Excel.Workbook>());
        }

        /// <summary>
        /// The source's first sheet is hidden; the import must still bring the visible sheet
        /// holding 20.
        /// </summary>
        [Fact]
        public void ImportReport_AHiddenFirstSheet_TheVisibleOneStillArrives()
        {
            string path = SourceWorkbook(10, 20);
            ((Microsoft.Office.Interop.Excel.Worksheet)Excel.ActiveWorkbook.Worksheets[1]).Visible = Microsoft.Office.Interop.Excel.XlSheetVisibility.xlSheetHidden;
            var workbook = Excel.Workbooks.Add();
            Assert.Empty(AnswerDialogs("OK", () => new ReportJSONParser("", "").ImportReportIntoActiveWorkbook(path)));
            var sheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets[workbook.Worksheets.Count];
            Assert.Equal(20.0, ((Microsoft.Office.Interop.Excel.Range)sheet.Cells[1, 1]).Value2);
        }

        /// <summary>
        /// A root item with an empty path must be shown as the localized Documents name and return
        /// its own ID as the parent folder.
        /// </summary>
        [Fact]
        public void SelectFolder_ThePlanningRoot_IsShownAsDocuments()
        {
            var root = new B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F.PBCS.Item { id = "doc1", name = "Documents", path = "" };
            var list = new B8CEB14D_B26A_48bf_80BC_18D4B75F6D5F.PBCS.PbcsRoot { items = new[] { root }.ToList() };
            using (SelectFolderForm form = new SelectFolderForm(list, root, Url, "/epm/rest/{0}/documents?parent={1}", "Vision", "doc1", "PBCS"))
            {
                form.Show();
                ((Button)Field(form, "btnOk")).PerformClick();
                Assert.Equal(PritaLor.Resources.Strings.STR_DOCUMENTS, form.DisplayFolderPath);
                Assert.Equal("doc1", form.ParentFolderId);
            }
        }
        #endregion

        #region Sheet metadata
        /// <summary>Puts the provider's grid on a new workbook's sheet, as a report import does.</summary>
        private ISVConnOffice2 P002MetadataGrid(string name, string provider, string grid)
        {
            // Each test passes its own name, so each registers its own provider reply; the grid is
            // wrapped in a res_ExecuteGrid reply.
            string providerUrl = Url + "/HyperionPlanning/SmartView/" + name;
            StandInServers.Register(providerUrl, request => "<res_ExecuteGrid><grid>" + grid + "</grid></res_ExecuteGrid>");
            StandInCore.CreateConnection("finsrv", "Fin", "Opex", provider, providerUrl);
            Excel.Workbooks.Add();
            // The new workbook is active when the report is imported, so the grid lands on its
            // sheet.
            ISVConnOffice2 core = (ISVConnOffice2)new SVConnOfficeClass();
            core.ImportReport("<report><view><req_ExecuteGrid/></view></report>");
            return core;
        }

        /// <summary>Writes the sheet's metadata and restores it on a sheet of another workbook (with those sheet options).</summary>
        private static void P002CopyMetadataToNewSheet(ISVConnOffice2 core, string sheetOptions = "")
        {
            // The JSON written for the source sheet must not be empty before it is copied.
            new MetadataParser().WriteMetadataForActiveSheet();
            string json = core.StorageRead(null, false, "SV_GRID_JSON");
            Assert.NotEqual("", json);
            Excel.Workbooks.Add();
            // The target's sheet options are written before the JSON and the check, so the restore
            // runs against those options.
            core.StorageWrite(null, "SheetOptions", sheetOptions);
            core.StorageWrite(null, "SV_GRID_JSON", json);
            new MetadataParser().CheckMetadataForActiveSheet();
        }

        /// <summary>
        /// The stored POV XML lists only Scenario; after the round trip Scenario must keep its
        /// member lists and selection count 2, and Version must be added with Working as member and
        /// selection count 1.
        /// </summary>
        [Fact]
        public void Metadata_AdHocSheetWhosePovXmlLacksADimension_IsWrittenAndRestoredWithThatMember()
        {
            ISVConnOffice2 core = P002MetadataGrid("p002pov", "Planning", "<dims><dim id=\"0\" name=\"Scenario\" pov=\"Forecast\"/><dim id=\"1\" name=\"Version\" pov=\"Working\"/>" +
                "<dim id=\"2\" name=\"Account\" row=\"0\"/></dims><slices><slice rows=\"1\" cols=\"1\"><data><range start=\"0\" end=\"0\"><vals>Travel</vals></range></data></slice></slices>");
            core.StorageWrite(null, "HyperionPOVXML", "<POV><DIM><DIMNAME>Scenario</DIMNAME><DIMDESC></DIMDESC><MBR>Forecast</MBR><MBRSNAME>Plan|Forecast</MBRSNAME><MBRSDESC>Plan|Forecast</MBRSDESC><CSEL>2</CSEL></DIM></POV>");
            P002CopyMetadataToNewSheet(core);
            Assert.Equal("<POV><DIM><DIMNAME>Scenario</DIMNAME><DIMDESC></DIMDESC><MBR>Forecast</MBR><MBRSNAME>Plan|Forecast</MBRSNAME><MBRSDESC>Plan|Forecast</MBRSDESC><CSEL>2</CSEL></DIM>" +
                "<DIM><DIMNAME>Version</DIMNAME><DIMDESC></DIMDESC><MBR>Working</MBR><MBRSNAME>Working</MBRSNAME><MBRSDESC>Working</MBRSDESC><CSEL>1</CSEL></DIM></POV>",
                core.StorageRead(null, false, "HyperionPOVXML"));
        }

        /// <summary>
        /// The folder "/Q1 Plans" contains the form's name "Q1"; the restored folder must stay
        /// whole, with a trailing slash.
        /// </summary>
        [Fact]
        public void Metadata_FormInAFolderThatHoldsItsName_RestoresThatFolder()
        {
            ISVConnOffice2 core = P002MetadataGrid("p002form", "Planning", "<dims><dim id=\"0\" name=\"Account\" row=\"0\"/></dims>" +
                "<slices><slice rows=\"1\" cols=\"1\"><data><range start=\"0\" end=\"0\"><vals>Travel</vals></range></data></slice></slices>");
            SVGridClass form = (SVGridClass)core.get_WorksheetGrid(Excel.ActiveSheet);
            form.formPath = "/Q1 Plans";
            form.formName = "Q1";
            P002CopyMetadataToNewSheet(core);
            Assert.Equal(new[] { "Q1", "/Q1 Plans/" }, new[] { core.StorageRead(null, false, "FormName"), core.StorageRead(null, false, "FormFolder") });
        }

        /// <summary>
        /// Source options set label mode 0 and the target's 1; with the provider reporting a
        /// non-unique outline, the target must end with the source's options unchanged.
        /// </summary>
        [Fact]
        public void Metadata_LabelModeOfANonUniqueOutline_IsTheSameAfterARoundTrip()
        {
            // Every listed option is set to 0, and only memberDisplayEssbase takes the label
            // value.
            Func<string, string> options = label => "<root>" + string.Concat(("ziExpand ziAncestor strRepMissinglabel strRepNoAccesslabel strRepInvalidlabel supRowsNoDataMissing " +
                "supRowsZeros supRowsInvalid supRepeatedMembers supUnderScores supColsNoDataMissing supColsZeros supColsInvalid supColsNoAccess supBlocksMissing " +
                "bAdjustColumns mbrRetIncludeSelection mbrRetWithinSelectedGroup bFormulaFill bIgnoreFormulaAndComment modeDataLessNav").Split(' ')
                .Select(k => "<option key=\"" + k + "\" value=\"0\" />")) + "<option key=\"memberDisplayEssbase\" value=\"" + label + "\" /></root>";
            StandInCore.ProviderServices["Planning"] = new[] { "Parity", "NonUniqueOutline" };
            try
            {
                ISVConnOffice2 core = P002MetadataGrid("p002label", "Planning", "<dims><dim id=\"0\" name=\"Account\" row=\"0\"/></dims>" +
                    "<slices><slice rows=\"1\" cols=\"1\"><data><range start=\"0\" end=\"0\"><vals>Travel</vals></range></data></slice></slices>");
                core.StorageWrite(null, "SheetOptions", options("0"));
                P002CopyMetadataToNewSheet(core, options("1"));
                Assert.Equal(options("0"), core.StorageRead(null, false, "SheetOptions"));
            }
            finally
            {
                // Removed in finally so later tests do not see these services for Planning.
                StandInCore.ProviderServices.Remove("Planning");
            }
        }
        #endregion
    }
}
