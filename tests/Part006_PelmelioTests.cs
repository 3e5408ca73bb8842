/*
 * xUnit tests that drive the PELMELIO provider, its ribbon handler and its automation class
 * against an AnalyticsServer.Server, then check what lands on Excel sheets, in shapes and in
 * StandInCore.Objects. xUnit builds a new test class instance for each fact. The base constructor
 * therefore starts a server and turns Interactive off before every test, and Dispose stops that
 * server and turns Interactive back on afterwards. All three classes sit in the "Part006"
 * collection, so their facts run one after another rather than in parallel. They need that because
 * they share static state: the Office application and its active workbook, StandInCore.Objects and
 * Messages, the clipboard, an environment variable and the static provider. A typical test logs on
 * with Connect2, walks the catalog subtree by node id, inserts a view with OnAction, and then acts
 * through ribbon OnClick names, the core refresh entry or the automation class.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;
using Oracle.SmartView.Interop.SVRC;
using PELMELIO;
using System.Windows.Forms;
using PELMELIO.Common;
using Xunit;

namespace Tests
{
    // 006 against the analytics server stand-in (stubs/AnalyticsServer, catalog.xml beside it).
    // Interactive is off, so no dialog opens: failures are traced, not shown.
    // The three classes share the server, the logon and a new sheet through this base.
    public abstract class Part006_AnalyticsBase : IDisposable
    {
        /// <summary>
        /// Started in the constructor, one per test instance. Its Url is the context most tests log
        /// on to, and also the prefix of the extra contexts (/refused, /viewer, /core) that single
        /// tests open.
        /// </summary>
        protected readonly AnalyticsServer.Server server;
        /// <summary>
        /// Read from the static PELMELIOExtension.Provider, so all three classes work on one
        /// provider object, and nothing in this base resets its connections between tests. Tests
        /// that need a context of their own log on to a different URL or a separate server.
        /// </summary>
        protected readonly CTelraLin provider = PELMELIOExtension.Provider;

        protected Part006_AnalyticsBase()
        {
            // Set before the server starts, so nothing in a test can open a blocking dialog unless
            // the test itself turns Interactive back on and restores it in a finally.
            PELMELIOExtension.Interactive = false;
            // Start returns the server itself, which lets construction and start sit in one
            // expression; the port it listens on is read back through Url.
            server = new AnalyticsServer.Server(AnalyticsServer.Server.DefaultDataFile).Start();
        }

        public virtual void Dispose()
        {
            // Stopped first so the port is released before the next test's constructor starts a
            // new server.
            server.Stop();
            PELMELIOExtension.Interactive = true;
        }

        /// <summary>
        /// Logs on as weblogic and returns the catalog subtree rooted at server.Url plus a trailing
        /// slash. Node ids in that subtree join a two-letter prefix to a catalog path, and view ids
        /// add a backslash and the view name.
        /// </summary>
        protected ISVConnectionSubtree Browse()
        {
            string sid;
            // The session id is not used; the assertion alone makes a refused logon fail the
            // calling test at this point rather than at a later browse.
            Assert.True(provider.Connect2(server.Url, "weblogic", "welcome1", out sid));
            return provider.GetConnectionSubtree(server.Url + "/");
        }

        /// <summary>
        /// Inserts and ribbon commands work on the active sheet, so activating the new sheet makes
        /// the next insert start at A1 of an empty sheet and keeps cells written by earlier tests
        /// out of the assertions.
        /// </summary>
        protected static Excel.Worksheet NewSheet()
        {
            var sheet = (Excel.Worksheet)((Excel.Application)StandInCore.OfficeApplication).ActiveWorkbook.Worksheets.Add();
            sheet.Activate();
            return sheet;
        }
    }

    [Collection("Part006")]
    public class Part006_PelmelioTests : Part006_AnalyticsBase
    {

        [Fact]
        public void LogonGoodRefusedAndWithoutOfficePrivilege()
        {
            string sid;
            Assert.True(provider.Connect2(server.Url, "weblogic", "welcome1", out sid));
            Assert.True(provider.IsConnected(server.Url));
            Assert.Equal("127.0.0.1_" + new Uri(server.Url).Port, provider.get_ConnectionContextDisplay(server.Url));
            Assert.Equal("127.0.0.1_8080", provider.get_ConnectionContextDisplay("http://127.0.0.1:8080"));
            // The logon hands out the server's own analytics URL.
            Assert.Equal(server.Url + "/saw.dll", provider.AnalyticsURL(server.Url));

            // A refused password, and a user the server knows but who lacks the Office privilege,
            // both leave the context unconnected.
            Assert.False(provider.Connect2(server.Url + "/refused", "weblogic", "wrong", out sid));
            // Each path suffix is its own connection context, so the good logon to server.Url just
            // above cannot make these IsConnected checks pass.
            Assert.False(provider.IsConnected(server.Url + "/refused"));
            Assert.False(provider.Connect2(server.Url + "/viewer", "viewer", "viewer1", out sid));
            Assert.False(provider.IsConnected(server.Url + "/viewer"));
        }

        [Fact]
        public void LogonThroughTheCoreAnswersTheLoginDialog()
        {
            // CTelraLin.Connect opens a core connection for 006's provider; the core calls the
            // provider back, whose silent logon fails and whose login dialog the core answers.
            StandInCore.AddExtension(new PELMELIOExtension());
            // The credentials the core types into the login dialog when the provider asks for one.
            StandInCore.LoginUser = "weblogic";
            StandInCore.LoginPassword = "welcome1";
            // Without this the provider would not show the dialog at all, and the core would have
            // nothing to answer.
            PELMELIOExtension.Interactive = true;
            try
            {
                // The connect is given a trailing slash but the check below uses none, so this
                // test also requires the context to be stored without it.
                Assert.True(CTelraLin.Connect(server.Url + "/core/"));
                Assert.True(provider.IsConnected(server.Url + "/core"));
            }
            finally
            {
                // Restored in finally so a failed assertion does not leave dialogs enabled, or
                // these credentials in place, for later tests.
                PELMELIOExtension.Interactive = false;
                StandInCore.LoginUser = StandInCore.LoginPassword = null;
            }
        }

        [Fact]
        public void CatalogBrowseListsFoldersAnalysesAndViews()
        {
            // Each level is asked for by the id of its parent: the empty string is the root, and
            // each child id returned is used as the next parent.
            ISVConnectionSubtree tree = Browse();
            // The sort flag returned by GetNodeChildren is not checked anywhere in this test.
            bool sort;
            Assert.Equal(new[] { "FD/shared" }, tree.GetNodeChildren("", out sort));
            // Order matters to Assert.Equal: the folder's subfolder comes before the dashboard.
            Assert.Equal(new[] { "FD/shared/Sales", "DB/shared/SalesDash" }, tree.GetNodeChildren("FD/shared", out sort));
            Assert.Equal(new[] { "DP/shared/SalesDash/Overview" }, tree.GetNodeChildren("DB/shared/SalesDash", out sort));
            string[] analyses = tree.GetNodeChildren("FD/shared/Sales", out sort);
            Assert.Equal(new[] { "RP/shared/Sales/Revenue", "RP/shared/Sales/Prompted" }, analyses);
            Assert.Equal("Revenue by Region", tree.GetNodeName(analyses[0]));
            // An analysis is not a leaf because its views are its children, as the next lookup
            // shows.
            Assert.False(tree.IsLeafNode(analyses[0]));

            string[] views = tree.GetNodeChildren(analyses[0], out sort);
            // Only the two-letter prefixes are compared, so this checks the kind and order of the
            // five views without spelling out their full ids. Index 2 is the table view used next.
            Assert.Equal(new[] { "CV", "LV", "TV", "PV", "CB" }, Array.ConvertAll(views, v => v.Substring(0, 2)));
            Assert.EndsWith("\\tableView!1", views[2]);
            // Views are leaves and carry the actions, unlike the analysis above them.
            Assert.True(tree.IsLeafNode(views[2]));
            // A table view offers insert (the default action) and insert as a list.
            ActionHookDescriptor[] actions = tree.GetActions(views[2]);
            Assert.Equal(2, actions.Length);
            // The default action is flagged with -1, the COM VARIANT_BOOL value for true.
            Assert.Equal(-1, actions[0].bDefaultActon);
        }

        [Fact]
        public void AutomationAnalysisPropertiesReportTheItemsTimes()
        {
            Browse();
            // The analysis is named by its folder path and its item name given separately, not by
            // one joined path.
            SVReportProperty[] props = new SmartViewOBIEEAutomation().AnalysisProperties(server.Url, "/shared/Sales", "Revenue");
            // Array.Find returns null for a missing name, so a property the call did not report
            // fails the test with a NullReferenceException rather than an assertion message.
            Func<string, string> value = name => Array.Find(props, p => p.Name == name).value;
            Assert.Equal("Revenue by Region", value(PELMELIO.Properties.Resources.STR_PELMELIO_PROPERTIES_NAME));
            // The last-modified entry carries the modification time, not the creation time.
            Assert.Equal(value(PELMELIO.Properties.Resources.STR_PELMELIO_LASTACCESSED_TIME_PROP), value(PELMELIO.Properties.Resources.STR_PELMELIO_LASTMOD_TIME_PROP));
            // This assertion can only tell the two times apart because the catalog entry carries a
            // creation time that differs from its modification time.
            Assert.NotEqual(value(PELMELIO.Properties.Resources.STR_PELMELIO_CREATED_TIME_PROP), value(PELMELIO.Properties.Resources.STR_PELMELIO_LASTMOD_TIME_PROP));
        }

        [Fact]
        public void RefreshRegeneratesCanvasImagesOverRest()
        {
            Browse();
            // No NewSheet here: the picture goes on whatever sheet earlier tests left active, and
            // Refresh works on that active sheet.
            var sheet = (Excel.Worksheet)((Excel.Application)StandInCore.OfficeApplication).ActiveSheet;
            string exportPath = "/api/dv/catalog/workbooks/wb1/exports/canvas1";
            // The exported image is expected under the temp folder, in a folder named after the
            // workbook id and a file named after the canvas id, both taken from the export path.
            string png = Path.Combine(Path.GetTempPath(), "wb1", "canvas1.png");
            // Deleted first so that File.Exists below can only pass if the refresh wrote the file.
            File.Delete(png);
            // A 10 by 10 point picture at (1,1), not linked to its file and saved with the
            // document. Its image does not matter; the tag set next is what Refresh looks for.
            Excel.Shape old = sheet.Shapes.AddPicture(AnalyticsServer.Server.DefaultDataFile, MsoTriState.msoFalse, MsoTriState.msoCTrue, 1, 1, 10, 10);
            // The "OAC|" prefix followed by the REST export path is the tag the assertions below
            // select pictures by.
            old.AlternativeText = "OAC|" + exportPath;

            PELMELIOExtension.PELMELIORibbonHandler.OnClick("Refresh", false);

            // The old picture is replaced by the image the export produced, tagged the same way.
            Excel.Shape[] pictures = sheet.Shapes.Cast<Excel.Shape>().Where(p => p.AlternativeText.StartsWith("OAC|")).ToArray();
            // Single, together with NotSame, shows the old picture was removed and not merely
            // joined by a new one.
            Assert.Single(pictures);
            Assert.NotSame(old, pictures[0]);
            Assert.Equal("OAC|" + exportPath, pictures[0].AlternativeText);
            Assert.True(File.Exists(png));
        }

        [Fact]
        public void RefreshSendsTheBasicCredentialsSetForTheRestApi()
        {
            Browse();
            var sheet = (Excel.Worksheet)((Excel.Application)StandInCore.OfficeApplication).ActiveSheet;
            string tag = "OAC|/api/dv/catalog/workbooks/wb2/exports/canvas1";
            // A fresh tagged picture is added before each refresh, because the failing refresh
            // leaves none behind.
            Func<Excel.Shape> picture = () =>
            {
                Excel.Shape p = sheet.Shapes.AddPicture(AnalyticsServer.Server.DefaultDataFile, MsoTriState.msoFalse, MsoTriState.msoCTrue, 1, 1, 10, 10);
                p.AlternativeText = tag;
                return p;
            };
            // The HTTP Basic form: Base64 of the UTF-8 bytes of "user:password", for example of
            // "weblogic:wrong" for the refused try.
            Func<string, string> basic = pair => Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(pair));
            try
            {
                // Credentials the server refuses fail the export: no new image comes. A user's own get it.
                Environment.SetEnvironmentVariable("OAC_BASIC_AUTH_CREDENTIALS", basic("weblogic:wrong"));
                picture();
                // ThrowsAny accepts any exception type, so the test does not depend on which error
                // the failed export raises.
                Assert.ThrowsAny<Exception>(() => PELMELIOExtension.PELMELIORibbonHandler.OnClick("Refresh", false));
                // The tagged picture is gone even though the export failed, so the old picture is
                // removed before the new image is fetched.
                Assert.DoesNotContain(sheet.Shapes.Cast<Excel.Shape>(), p => p.AlternativeText == tag);
                Environment.SetEnvironmentVariable("OAC_BASIC_AUTH_CREDENTIALS", basic("weblogic:welcome1"));
                Excel.Shape old = picture();
                PELMELIOExtension.PELMELIORibbonHandler.OnClick("Refresh", false);
                // Single fails if the old and new pictures were both left, and NotSame fails if
                // the old one was kept.
                Assert.NotSame(old, sheet.Shapes.Cast<Excel.Shape>().Single(p => p.AlternativeText == tag));
            }
            finally
            {
                // Setting the variable to null removes it from the process, so later tests'
                // refreshes do not send these credentials.
                Environment.SetEnvironmentVariable("OAC_BASIC_AUTH_CREDENTIALS", null);
            }
        }

        [Fact]
        public void CatalogInsertOfTitleViewWritesItsTextOnTheSheet()
        {
            ISVConnectionSubtree tree = Browse();
            var sheet = (Excel.Worksheet)((Excel.Application)StandInCore.OfficeApplication).ActiveSheet;
            // Counted first because the active sheet may already hold shapes from earlier tests.
            int before = sheet.Shapes.Count;

            // The first action of the title view is taken, whatever its id.
            tree.OnAction("LV/shared/Sales/Revenue\\titleView!1", tree.GetActions("LV/shared/Sales/Revenue\\titleView!1")[0].sActionID);

            Assert.Equal(before + 1, sheet.Shapes.Count);
            // The new shape is the last in the Shapes collection, and its text is the analysis'
            // display name seen in the catalog test.
            Assert.Equal("Revenue by Region", sheet.Shapes.Cast<Excel.Shape>().Last().TextFrame2.TextRange.Text);
        }

        /// <summary>
        /// Reads columns A and B of a row as strings. Convert.ToString turns an empty cell's null
        /// into "" and a number such as 100.0 into "100", which is how the assertions compare them.
        /// </summary>
        private static string[] Row(Excel.Worksheet sheet, int row)
        {
            return new[] { 1, 2 }.Select(c => Convert.ToString(((Excel.Range)sheet.Cells[row, c]).Value2)).ToArray();
        }

        [Fact]
        public void CatalogInsertOfTableViewAndRefreshWriteItsRowsToCells()
        {
            ISVConnectionSubtree tree = Browse();
            Excel.Worksheet sheet = NewSheet();
            string node = "TV/shared/Sales/Revenue\\tableView!1";

            // Action 0 is the default insert found in the catalog test, which writes the view as
            // cells.
            tree.OnAction(node, tree.GetActions(node)[0].sActionID);

            Assert.Equal(new[] { "Region", "Revenue" }, Row(sheet, 1));
            Assert.Equal(new[] { "East", "100" }, Row(sheet, 2));
            Assert.Equal(new[] { "West", "250" }, Row(sheet, 3));
            Assert.Equal(new[] { "North", "75" }, Row(sheet, 4));

            // The ribbon's Refresh (the core's refresh, heard by the handler 006 joins at its start)
            // writes the server's data again over cells changed on the sheet, and keeps the header
            // it does not carry.
            var extension = new PELMELIOExtension();
            // StartUp with a new SVConnOfficeClass joins the handler that hears the core's
            // refresh. ShutDown in finally detaches it so later tests do not get a second handler.
            extension.StartUp(new SVConnOfficeClass());
            try
            {
                ((Excel.Range)sheet.Cells[3, 2]).Value2 = null;
                ((Excel.Range)sheet.Cells[2, 1]).Value2 = "x";
                PELMELIOExtension.PELMELIORibbonHandler.OnClick("Refresh", false);
                Assert.Equal(new[] { "Region", "Revenue" }, Row(sheet, 1));
                Assert.Equal(new[] { "East", "100" }, Row(sheet, 2));
                Assert.Equal(new[] { "West", "250" }, Row(sheet, 3));

                // Refresh stays on the active sheet; Refresh All reaches the views of the others.
                NewSheet();
                ((Excel.Range)sheet.Cells[4, 2]).Value2 = null;
                PELMELIOExtension.PELMELIORibbonHandler.OnClick("Refresh", false);
                // Row 4 stays blank after Refresh, showing it did not reach the inactive sheet;
                // RefreshAll then restores the 75.
                Assert.Equal(new[] { "North", "" }, Row(sheet, 4));
                PELMELIOExtension.PELMELIORibbonHandler.OnClick("RefreshAll", false);
                Assert.Equal(new[] { "North", "75" }, Row(sheet, 4));
            }
            finally { extension.ShutDown(); }
        }

        [Fact]
        public void InsertAsExcelListAndThroughAutomationWriteTheAnalysisColumns()
        {
            ISVConnectionSubtree tree = Browse();
            Excel.Worksheet sheet = NewSheet();
            // The list action's id is given directly instead of being looked up from GetActions.
            tree.OnAction("TV/shared/Sales/Revenue\\tableView!1", "PELMELIO_INSERTLIST");
            // The last object in StandInCore.Objects is the one just inserted, and its CustomData
            // holds the stored connection that records the render format.
            Assert.Equal(RenderFormat.ExcelTable, new QueryConnection(StandInCore.Objects.Last().CustomData).RenderFormat);
            Assert.Equal(new[] { "Region", "Revenue" }, Row(sheet, 1));
            Assert.Equal(new[] { "North", "75" }, Row(sheet, 4));

            // Automation inserts a view as an Excel list by default.
            sheet = NewSheet();
            BIReportPrompt[] prompts = null;
            // default(SVREPORT_RENDER_FORMAT) is the enum's zero value. The test relies on it
            // giving the list insert, and checks row 3 of the new active sheet.
            Assert.True(new SmartViewOBIEEAutomation().InsertView(server.Url, "/shared/Sales/Revenue", "tableView!1", ref prompts,
                default(SVREPORT_RENDER_FORMAT), SVREPORT_COMPOUND_VIEW_INSERT_OPTION.SV_CVIO_ITERATE_OVER_SUBVIEWS));
            Assert.Equal(new[] { "West", "250" }, Row(sheet, 3));
        }

        [Fact]
        public void InsertAsExcelPivotBuildsAPivotOfTheAnalysisColumns()
        {
            ISVConnectionSubtree tree = Browse();
            var app = (Excel.Application)StandInCore.OfficeApplication;
            NewSheet();
            // The Excel pivot insert, as opposed to the default insert used for the same view in a
            // later test.
            tree.OnAction("PV/shared/Sales/Revenue\\pivotTableView!1", "PELMELIO_INSERTXLPIVOT");

            // The pivot, on a sheet of its own, takes its rows from the region column and its data
            // from the revenue column of the source rows, which stay on a hidden sheet.
            var pivot = (Excel.PivotTable)((Excel.Worksheet)app.ActiveSheet).PivotTables(1);
            Assert.Equal(Excel.XlPivotFieldOrientation.xlRowField, ((Excel.PivotField)pivot.PivotFields(1)).Orientation);
            Assert.Equal(Excel.XlPivotFieldOrientation.xlDataField, ((Excel.PivotField)pivot.PivotFields(2)).Orientation);
            // SourceData is an R1C1 reference such as "<sheet>!R1C1:R4C2", and the sheet name is
            // the text before the '!'.
            string source = (string)pivot.SourceData;
            var data = (Excel.Worksheet)app.ActiveWorkbook.Worksheets[source.Substring(0, source.IndexOf('!'))];
            // xlSheetVeryHidden hides the source sheet so that it cannot be unhidden from Excel's
            // own sheet menu.
            Assert.Equal(Excel.XlSheetVisibility.xlSheetVeryHidden, data.Visible);
            Assert.Equal(new[] { "West", "250" }, Row(data, 3));
        }

        [Fact]
        public void RefreshAndMaskOfAnExcelPivotTakeTheRowsItsDataGained()
        {
            // The pivot is built on one row of a copy of the catalog; the server then serves all three.
            string file = Path.GetTempFileName();
            var doc = System.Xml.Linq.XDocument.Load(AnalyticsServer.Server.DefaultDataFile);
            // Removes the first two row elements of the first analysis, leaving one data row, so
            // the pivot is built on a header and a single row.
            System.Xml.Linq.Extensions.Remove(doc.Descendants("analysis").First().Elements("row").Take(2));
            doc.Save(file);
            // all stays null until the full catalog is served, so the finally stops whichever
            // server is running at that point.
            AnalyticsServer.Server one = new AnalyticsServer.Server(file).Start(), all = null;
            try
            {
                string sid;
                Assert.True(provider.Connect2(one.Url, "weblogic", "welcome1", out sid));
                var app = (Excel.Application)StandInCore.OfficeApplication;
                NewSheet();
                provider.GetConnectionSubtree(one.Url + "/").OnAction("PV/shared/Sales/Revenue\\pivotTableView!1", "PELMELIO_INSERTXLPIVOT");
                var pivot = (Excel.PivotTable)((Excel.Worksheet)app.ActiveSheet).PivotTables(1);
                string source = (string)pivot.SourceData;
                // R1C1:R2C2 is the header plus the one remaining row in two columns.
                Assert.EndsWith("!R1C1:R2C2", source);
                one.Stop();
                // The full catalog is served on the same port, so the URL stored with the pivot
                // still reaches a server.
                all = new AnalyticsServer.Server(AnalyticsServer.Server.DefaultDataFile).Start(new Uri(one.Url).Port);

                // The core's refresh entry is called directly, with true as its first argument and
                // empty strings for the other two.
                PELMELIOExtension._svcOffice_Refresh(true, "", "");
                // Three data rows plus the header extend the range to row 4, so "...!R1C1:R2C2"
                // must become "...!R1C1:R4C2".
                Assert.Equal(source.Replace("R2C2", "R4C2"), (string)pivot.SourceData);

                // Masking blanks every data row of the source, the gained ones too.
                PELMELIOExtension.PELMELIORibbonHandler.OnClick("MaskView", false);
                var data = (Excel.Worksheet)app.ActiveWorkbook.Worksheets[source.Substring(0, source.IndexOf('!'))];
                // Row 4 exists only because the refresh added it, so blanking it shows the mask
                // covers the grown range.
                Assert.Equal(new[] { "", "" }, Row(data, 4));
            }
            finally
            {
                (all ?? one).Stop();
                File.Delete(file);
            }
        }

        [Fact]
        public void CatalogInsertOfPivotDashboardPageAndCompoundView()
        {
            ISVConnectionSubtree tree = Browse();
            var app = (Excel.Application)StandInCore.OfficeApplication;
            Excel.Worksheet sheet = NewSheet();
            // The pivot view's default action writes plain cells, unlike the Excel pivot insert,
            // so row 4 can be read on this sheet.
            tree.OnAction("PV/shared/Sales/Revenue\\pivotTableView!1", tree.GetActions("PV/shared/Sales/Revenue\\pivotTableView!1")[0].sActionID);
            Assert.Equal(new[] { "North", "75" }, Row(sheet, 4));

            // A dashboard page and an analysis' compound view go in view by view, each on a sheet
            // of its own (the core's choice dialog answers its default, "new sheet").
            int sheets = app.ActiveWorkbook.Worksheets.Count, objects = StandInCore.Objects.Count;
            tree.OnAction("DP/shared/SalesDash/Overview", tree.GetActions("DP/shared/SalesDash/Overview")[0].sActionID);
            Assert.Equal(sheets + 1, app.ActiveWorkbook.Worksheets.Count);
            Assert.Equal(new[] { "West", "250" }, Row((Excel.Worksheet)app.ActiveSheet, 3));
            tree.OnAction("RP/shared/Sales/Revenue", tree.GetActions("RP/shared/Sales/Revenue")[0].sActionID);
            // The analysis' insert adds four sheets but, per the comment below, only three
            // objects, so the sheet count is not one sheet per object.
            Assert.Equal(sheets + 5, app.ActiveWorkbook.Worksheets.Count);
            Assert.Equal(objects + 4, StandInCore.Objects.Count); // the page's table; the compound view's table, pivot and native chart
        }

        [Fact]
        public void MaskSecuresTheViewsOfTheSheet()
        {
            ISVConnectionSubtree tree = Browse();
            NewSheet();
            tree.OnAction("TV/shared/Sales/Revenue\\tableView!1", tree.GetActions("TV/shared/Sales/Revenue\\tableView!1")[0].sActionID);
            // The inserted table is the last object, and it starts unsecured.
            var table = (SVObjectBase)StandInCore.Objects.Last();
            Assert.False(table.Secured);

            PELMELIOExtension.PELMELIORibbonHandler.OnClick("MaskView", false);

            Assert.True(table.Secured);
        }

        [Fact]
        public void DocumentContentsListTheSheetsViewsAndRefreshThePage()
        {
            ISVConnectionSubtree tree = Browse();
            Excel.Worksheet sheet = NewSheet();
            tree.OnAction("TV/shared/Sales/Revenue\\tableView!1", tree.GetActions("TV/shared/Sales/Revenue\\tableView!1")[0].sActionID);

            // The contents tree is built for the active workbook, and the subtree is asked for
            // with the argument "1".
            ISVConnectionSubtree contents = new PELMELIOExtension().GetDocumentContents(((Excel.Application)StandInCore.OfficeApplication).ActiveWorkbook).GetDocumentContentsSubtree("1");
            bool sort;
            // The tree has three levels: one node for the workbook, one page per sheet (matched by
            // the sheet's name), and the views of that page.
            string book = contents.GetNodeChildren("", out sort).Single();
            string page = contents.GetNodeChildren(book, out sort).Single(n => contents.GetNodeName(n) == sheet.Name);
            // Single holds because the page is a fresh sheet with only this one view.
            string view = contents.GetNodeChildren(page, out sort).Single();
            Assert.Equal("tableView!1", contents.GetNodeName(view));

            ((Excel.Range)sheet.Cells[4, 2]).Value2 = null;
            // The page's Refresh restores the blanked B4, so a page node refreshes the views it
            // lists.
            contents.OnAction(page, "Refresh");
            Assert.Equal(new[] { "North", "75" }, Row(sheet, 4));
        }

        [Fact]
        public void CatalogInsertOfChartAsImagePlacesTheExportedPicture()
        {
            ISVConnectionSubtree tree = Browse();
            Excel.Worksheet sheet = NewSheet();
            string node = "CB/shared/Sales/Revenue\\chart!1";
            // The image insert is found by its caption, not by index, because it is not the first
            // action of the chart view.
            string insertImage = tree.GetActions(node).Single(a => a.sCaption == PELMELIO.Properties.Resources.STR_PELMELIO_ACT_CAPTION_INSERTIMAGE).sActionID;

            tree.OnAction(node, insertImage);

            // The image insert stores an ISVImage, and it places exactly one shape on the fresh
            // sheet.
            Assert.IsAssignableFrom<ISVImage>(StandInCore.Objects.Last());
            Assert.Equal(1, sheet.Shapes.Count);
        }
    }
}

namespace Tests
{
    // 006's prompts, view designer and publish against the analytics server stand-in; the modal
    // dialogs these jobs open are answered from a timer on the test thread.
    [Collection("Part006")]
    public class Part006_PromptsDesignerTests : Part006_AnalyticsBase
    {
        /// <summary>
        /// The number of objects that already existed when this test started; Dispose removes
        /// everything added after it.
        /// </summary>
        private readonly int objects;

        public Part006_PromptsDesignerTests()
        {
            // Clears any selection left by earlier tests, so ribbon commands that act on selected
            // views (Edit Prompts, Edit Page, the designer) see only what this test selects.
            foreach (SVObjectBase o in StandInCore.Objects.OfType<SVObjectBase>())
                o.Selected = false;
            objects = StandInCore.Objects.Count;
        }

        public override void Dispose()
        {
            // The views inserted here name this server's catalog and drafts: later tests' refreshes
            // must not reach them.
            StandInCore.Objects.RemoveRange(objects, StandInCore.Objects.Count - objects);
            // Leaves a new empty sheet active for the next test before the server is stopped.
            NewSheet();
            base.Dispose();
        }

        /// <summary>
        /// Reads rows 1 to 5 of one column as strings, so the assertions also check that rows past
        /// the data stay blank.
        /// </summary>
        private static string[] Column(Excel.Worksheet sheet, int col)
        {
            return Enumerable.Range(1, 5).Select(r => Convert.ToString(((Excel.Range)sheet.Cells[r, col]).Value2)).ToArray();
        }

        /// <summary>
        /// Runs action; the first form of type T that opens is handed to answer, and any other
        /// dialog shown meanwhile (a message box) is closed and its text returned.
        /// </summary>
        private static string Answer<T>(Action<T> answer, Action action) where T : Form
        {
            // Once set, later forms of type T are neither answered nor closed; only forms of other
            // types are closed.
            bool answered = false;
            string others = "";
            // This is the Windows Forms timer. Its ticks are delivered by the message loop that a
            // modal ShowDialog runs on this same thread, so answers happen while action() is still
            // blocked. Disposing the timer when action returns stops it.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // A snapshot is taken with ToList because closing a form changes
                    // Application.OpenForms while it is being walked.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Visible && x.Modal).ToList())
                    {
                        if (f is T && !answered)
                        {
                            answered = true;
                            // Answered after the tick returns, so dialogs the answer opens are seen by later ticks.
                            f.BeginInvoke((Action)(() => answer((T)f)));
                        }
                        else if (!(f is T))
                        {
                            // Reads a private msgbox_text field by reflection. For a form without
                            // that field, the null-conditional gives null and the line becomes
                            // just "Title: " followed by a newline.
                            others += f.Text + ": " + f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(f) + "\n";
                            f.Close();
                        }
                    }
                };
                timer.Start();
                action();
            }
            // The message carries the texts of the other dialogs, so a failure shows which notice
            // appeared instead of the expected form.
            Assert.True(answered, typeof(T).Name + " was not shown. " + others);
            return others;
        }

        /// <summary>
        /// A depth-first search that returns the first matching control, with a control checked
        /// before its children, or null. Callers dereference the result directly, so a missing
        /// control fails with a NullReferenceException.
        /// </summary>
        private static TControl Find<TControl>(Control parent, Func<TControl, bool> match) where TControl : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is TControl && match((TControl)c))
                    return (TControl)c;
                TControl inner = Find(c, match);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        /// <summary>
        /// Returns an answer for the prompt dialog: it fills the text box named "0" (the first
        /// prompt) and presses the button whose text is the OK resource string.
        /// </summary>
        private static Action<PELMELIO.UI.PromptDialog> EnterPrompt(string value)
        {
            return d =>
            {
                Find<TextBox>(d, t => t.Name == "0").Text = value;
                Find<Button>(d, b => b.Text == PELMELIO.Properties.Resources.STR_PELMELIO_OK).PerformClick();
            };
        }

        [Fact]
        public void EditPromptsAppliesTheEnteredValueToTheViewsData()
        {
            ISVConnectionSubtree tree = Browse();
            Excel.Worksheet sheet = NewSheet();
            string node = "PV/shared/Sales/Prompted\\pivotTableView!1";

            // Inserting a prompted view asks for its prompt first; the data is the prompted rows.
            Answer(EnterPrompt("West"), () => tree.OnAction(node, tree.GetActions(node)[0].sActionID));
            // Only the West row is written, the prompted subset, and rows 3 to 5 stay blank.
            Assert.Equal(new[] { "Region", "West", "", "", "" }, Column(sheet, 1));
            Assert.Equal("250", Column(sheet, 2)[1]);

            // Edit Prompts on the selected view asks again and rewrites the view with the new rows.
            ((SVObjectBase)StandInCore.Objects.Last()).Selected = true;
            Answer(EnterPrompt("North"), () => PELMELIOExtension.PELMELIORibbonHandler.OnClick("EditPrompts", false));
            Assert.Equal(new[] { "Region", "North", "", "", "" }, Column(sheet, 1));
            Assert.Equal("75", Column(sheet, 2)[1]);
        }

        [Fact]
        public void RefreshKeepsTheAnswerOfAPromptLimitedByTheOthers()
        {
            // The prompt of a copy of the catalog has its values limited by the other prompts.
            string file = Path.GetTempFileName();
            var doc = System.Xml.Linq.XDocument.Load(AnalyticsServer.Server.DefaultDataFile);
            // Single fails if the catalog ever holds more than one prompt, which keeps the change
            // aimed at the only one.
            doc.Descendants("prompt").Single().SetAttributeValue("limited", "true");
            doc.Save(file);
            AnalyticsServer.Server limited = new AnalyticsServer.Server(file).Start();
            try
            {
                string sid;
                Assert.True(provider.Connect2(limited.Url, "weblogic", "welcome1", out sid));
                ISVConnectionSubtree tree = provider.GetConnectionSubtree(limited.Url + "/");
                Excel.Worksheet sheet = NewSheet();
                string node = "PV/shared/Sales/Prompted\\pivotTableView!1";
                Answer(EnterPrompt("West"), () => tree.OnAction(node, tree.GetActions(node)[0].sActionID));

                // The prompt is unchanged on the server: a refresh writes the answered rows again.
                ((Excel.Range)sheet.Cells[2, 2]).Value2 = null;
                // The core's refresh entry is called with false, and it works on the active sheet,
                // which still holds the prompted view.
                PELMELIOExtension._svcOffice_Refresh(false, "", "");
                Assert.Equal(new[] { "Revenue", "250", "", "", "" }, Column(sheet, 2));
                // A single stored prompt after the refresh shows the refresh neither dropped nor
                // duplicated it.
                Assert.Single(new QueryConnection(StandInCore.Objects.Last().CustomData).ViewStructure.Prompts);
            }
            finally
            {
                limited.Stop();
                File.Delete(file);
            }
        }

        [Fact]
        public void PromptApplicationKeepsTheRowsOfEveryChosenValueAndAllRowsWithoutAValue()
        {
            ISVConnectionSubtree tree = Browse();
            Excel.Worksheet sheet = NewSheet();
            string node = "PV/shared/Sales/Prompted\\pivotTableView!1";
            Answer(EnterPrompt("West"), () => tree.OnAction(node, tree.GetActions(node)[0].sActionID));
            ISVObject view = (ISVObject)StandInCore.Objects.Last();
            // The service manager is looked up by the connection context stored in the view's own
            // data, not by server.Url.
            var svsMgr = provider.GetPELMELIOServiceManager(new PELMELIO.Common.QueryConnection(view.CustomData).ConnectionContext, true);

            // Values given up front (as macros give them) are applied without the dialog: each
            // chosen value keeps its rows ...
            PELMELIO.Utils.Utility.DoEditPrompt(svsMgr, view, new[] { new BIReportPrompt { values = new[] { "East", "North" } } });
            // The rows follow the server's data order of East, West and North, with West dropped,
            // and not the order the values were given in.
            Assert.Equal(new[] { "Region", "East", "North", "", "" }, Column(sheet, 1));
            // ... and a prompt left empty is sent as the empty marker, which filters nothing.
            PELMELIO.Utils.Utility.DoEditPrompt(svsMgr, view, new[] { new BIReportPrompt { values = new string[0] } });
            // All three regions come back, so an empty value list removes the filter.
            Assert.Equal(new[] { "Region", "East", "West", "North", "" }, Column(sheet, 1));
        }

        [Fact]
        public void EditPageShowsTheChosenPagesData()
        {
            // The table's pivot view with Region on its page edge, served from a copy of the catalog.
            string file = Path.GetTempFileName();
            var doc = System.Xml.Linq.XDocument.Load(AnalyticsServer.Server.DefaultDataFile);
            // Only the first view named pivotTableView!1 is changed; "c0" is the column id given
            // to its page attribute.
            doc.Descendants("view").First(v => (string)v.Attribute("name") == "pivotTableView!1").SetAttributeValue("page", "c0");
            doc.Save(file);
            AnalyticsServer.Server paged = new AnalyticsServer.Server(file).Start();
            try
            {
                string sid;
                Assert.True(provider.Connect2(paged.Url, "weblogic", "welcome1", out sid));
                ISVConnectionSubtree tree = provider.GetConnectionSubtree(paged.Url + "/");
                Excel.Worksheet sheet = NewSheet();
                string node = "PV/shared/Sales/Revenue\\pivotTableView!1";
                tree.OnAction(node, tree.GetActions(node)[0].sActionID);
                // The first page's (East's) revenue is shown.
                Assert.Equal(new[] { "Revenue", "100", "", "", "" }, Column(sheet, 1));

                // Edit Page lists the page's values; the chosen one's (West's) data replaces the view's.
                ((SVObjectBase)StandInCore.Objects.Last()).Selected = true;
                Answer<PELMELIO.UI.PageDialog>(d =>
                {
                    // Index 1 picks the second page value, West, whose revenue is 250.
                    Find<ComboBox>(d, c => c.Name == "0").SelectedIndex = 1;
                    Find<Button>(d, b => b.Name == "btnOK").PerformClick();
                }, () => PELMELIOExtension.PELMELIORibbonHandler.OnClick("EditPage", false));
                Assert.Equal(new[] { "Revenue", "250", "", "", "" }, Column(sheet, 1));
            }
            finally
            {
                paged.Stop();
                File.Delete(file);
            }
        }

        private static TreeNode Expand(TreeNode node, string child)
        {
            node.Expand();
            // Expand runs first so that children filled in on expand exist before they are
            // searched. A missing child throws with the parent's text and the list of children it
            // does have.
            return node.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == child) ?? throw new Exception(node.Text + ": " + string.Join(",", node.Nodes.Cast<TreeNode>().Select(n => n.Text)));
        }

        /// <summary>Designs a view of Region by Revenue in the designer the ribbon opens.</summary>
        private static void DesignRegionByRevenue(PELMELIO.UI.ViewDesignerTabbed d)
        {
            // The designer's tree named "SATree" has its first root node expanded to reach the
            // Sales subject area.
            TreeNode sales = Expand(Find<TreeView>(d, t => t.Name == "SATree").Nodes[0], "Sales");
            PELMELIO.UI.ViewLayoutControlFull layout = d.GetViewLayoutControl();
            // The view type is set to Pivot before columns are placed on its row and measures
            // boxes.
            layout.ViewType = PELMELIO.Common.ViewType.Pivot;
            d.AddPColToEdge(Expand(Expand(sales, "Markets"), "Region"), layout.GetRowBoxControl());
            d.AddPColToEdge(Expand(Expand(sales, "Measures"), "Revenue"), layout.GetMeasuresBoxControl());
            // Finish closes the designer, and the view is then written to the active sheet.
            Find<Button>(d, b => b.Name == "FinishBtn").PerformClick();
        }

        [Fact]
        public void ViewDesignerInsertsTheDesignedView()
        {
            Browse();
            Excel.Worksheet sheet = NewSheet();

            Answer<PELMELIO.UI.ViewDesignerTabbed>(DesignRegionByRevenue, () => PELMELIOExtension.PELMELIORibbonHandler.OnClick("ViewDesigner", false));

            // Column A holds the header and the three regions in data order, and row 5 stays
            // blank.
            Assert.Equal(new[] { "Region", "East", "West", "North", "" }, Column(sheet, 1));
            Assert.Equal(new[] { "Revenue", "100", "250", "75", "" }, Column(sheet, 2));

            // Ad hoc: the designer reopens on the selected designed view, in edit mode with its layout.
            ((SVObjectBase)StandInCore.Objects.Last()).Selected = true;
            ((Excel.Range)sheet.Cells[2, 1]).Value2 = "";
            // Captured inside the answer because the designer's controls are gone once it closes.
            string[] rows = null;
            string shown = Answer<PELMELIO.UI.ViewDesignerTabbed>(d =>
            {
                Assert.True(d.IsEditMode);
                rows = d.GetViewLayoutControl().GetRowBoxControl().Controls.Cast<Control>().Select(c => c.Text).ToArray();
                Find<Button>(d, b => b.Name == "FinishBtn").PerformClick();
            }, () => PELMELIOExtension.PELMELIORibbonHandler.OnClick("ViewDesigner", false));
            // One control in the row box means the layout reopened with Region alone on the rows.
            Assert.Single(rows);
            // An empty result means no other dialog, such as a notice, opened during the ad hoc
            // edit.
            Assert.Equal("", shown);
            // Finish writes the view to the sheet again.
            Assert.Equal(new[] { "Region", "East", "West", "North", "" }, Column(sheet, 1));
        }

        [Fact]
        public void PublishSavesTheDesignedViewIntoTheCatalog()
        {
            ISVConnectionSubtree tree = Browse();
            Excel.Worksheet sheet = NewSheet();
            // Placed apart from the views other tests left, as the save dialog takes the first
            // view holding the selection.
            ((Excel.Range)sheet.Cells[10, 6]).Select();
            Answer<PELMELIO.UI.ViewDesignerTabbed>(DesignRegionByRevenue, () => PELMELIOExtension.PELMELIORibbonHandler.OnClick("ViewDesigner", false));
            ((Excel.Range)sheet.Cells[11, 6]).Select();

            // Publish: open Shared Folders and its Sales subfolder in the save dialog, name the view, save.
            Answer<PELMELIO.UI.SaveReport>(d =>
            {
                // The folder list of the save dialog; each item's Tag holds a catalog path
                // followed by "|".
                ListView list = Find<ListView>(d, l => l.Name == "directoryList");
                foreach (string folder in new[] { "/shared|", "/shared/Sales|" })
                {
                    // The "|" in the prefix stops "/shared|" from also matching
                    // "/shared/Sales|...", so Single finds exactly one folder at each step.
                    list.Items.Cast<ListViewItem>().Single(i => Convert.ToString(i.Tag).StartsWith(folder)).Selected = true;
                    // The private double-click handler is invoked by reflection, because a
                    // ListView offers no public way to raise DoubleClick. It opens the selected
                    // folder.
                    typeof(PELMELIO.UI.SaveReport).GetMethod("directoryList_DoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(d, new object[] { list, EventArgs.Empty });
                }
                Find<TextBox>(d, t => t.Name == "FileName").Text = "RegionRevenue";
                Find<Button>(d, b => b.Name == "SaveBtn").PerformClick();
            }, () => PELMELIOExtension.PELMELIORibbonHandler.OnClick("PublishView", false));

            bool sort;
            // The saved view appears as an analysis node under the Sales folder.
            Assert.Contains("RP/shared/Sales/RegionRevenue", tree.GetNodeChildren("FD/shared/Sales", out sort));
            // The published analysis is listed with its view and inserts the designed data.
            Excel.Worksheet other = NewSheet();
            // The published analysis has exactly one view, the designed one.
            string view = tree.GetNodeChildren("RP/shared/Sales/RegionRevenue", out sort).Single();
            tree.OnAction(view, tree.GetActions(view)[0].sActionID);
            Assert.Equal(new[] { "Region", "East", "West", "North", "" }, Column(other, 1));
        }

        [Fact]
        public void PublishSavesIntoATypedFolderAndIntoTheRootListedAgain()
        {
            ISVConnectionSubtree tree = Browse();
            Excel.Worksheet sheet = NewSheet();
            ((Excel.Range)sheet.Cells[10, 6]).Select();
            Answer<PELMELIO.UI.ViewDesignerTabbed>(DesignRegionByRevenue, () => PELMELIOExtension.PELMELIORibbonHandler.OnClick("ViewDesigner", false));
            ((Excel.Range)sheet.Cells[11, 6]).Select();
            // Looks up a private instance handler of the save dialog by name, so the test can call
            // event handlers directly.
            Func<string, System.Reflection.MethodInfo> handler = name => typeof(PELMELIO.UI.SaveReport).GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

            // A catalog path typed in the path box and entered is listed; the save goes there.
            // Opening a folder and going up lists the root again; the save goes to the root.
            string shown = "";
            // PublishView runs twice, once per name, and shown gathers the texts of every other
            // dialog raised during both runs.
            foreach (string name in new[] { "Typed", "AtRoot" })
                shown += Answer<PELMELIO.UI.SaveReport>(d =>
                {
                    try
                    {
                        TextBox path = Find<TextBox>(d, t => t.Name == "FilePath");
                        ListView list = Find<ListView>(d, l => l.Name == "directoryList");
                        if (name == "Typed")
                        {
                            // A path the catalog lacks (the display path shown) is reported and kept.
                            path.Text = "/Shared Folders";
                            // (char)13 is the carriage return that the Enter key produces, which
                            // makes the path box act on its text.
                            handler("FilePath_KeyPress").Invoke(d, new object[] { path, new KeyPressEventArgs((char)13) });
                            Assert.Equal("/Shared Folders", path.Text);
                            path.Text = "/shared/Sales";
                            handler("FilePath_KeyPress").Invoke(d, new object[] { path, new KeyPressEventArgs((char)13) });
                            Assert.Equal("/shared/Sales", path.Text);
                        }
                        else
                        {
                            list.Items.Cast<ListViewItem>().Single(i => Convert.ToString(i.Tag).StartsWith("/shared|")).Selected = true;
                            handler("directoryList_DoubleClick").Invoke(d, new object[] { list, EventArgs.Empty });
                            Find<Button>(d, b => b.Name == "upOneFolderBtn").PerformClick();
                        }
                        Find<TextBox>(d, t => t.Name == "FileName").Text = name;
                        Find<Button>(d, b => b.Name == "SaveBtn").PerformClick();
                    }
                    finally
                    {
                        // Closing in finally ends the modal dialog even when an assertion above
                        // throws, so PublishView can return and the test can report the failure.
                        d.Close();
                    }
                }, () => PELMELIOExtension.PELMELIORibbonHandler.OnClick("PublishView", false));

            // The notice for the unknown path was closed by Answer, and its text came back through
            // shown.
            Assert.Contains("Path not found: /Shared Folders", shown);
            bool sort;
            Assert.Contains("RP/shared/Sales/Typed", tree.GetNodeChildren("FD/shared/Sales", out sort));
            Assert.Contains("RP/AtRoot", tree.GetNodeChildren("", out sort));
            // The second save went to the root, not into the shared folder that was opened and
            // then left.
            Assert.DoesNotContain("RP/shared/AtRoot", tree.GetNodeChildren("FD/shared", out sort));
        }
    }
}

namespace Tests
{
    // 006's view actions (properties, copy, paste, delete, native chart) and its automation class
    // against the analytics server stand-in; modal dialogs are answered from a timer on the test thread.
    [Collection("Part006")]
    public class Part006_ViewActionsTests : Part006_AnalyticsBase
    {
        /// <summary>
        /// The catalog node of the revenue analysis' table view that these tests insert.
        /// </summary>
        private const string TableNode = "TV/shared/Sales/Revenue\\tableView!1";

        /// <summary>Inserts the table view on a new sheet and selects it, as a click on it does.</summary>
        private SVObjectBase InsertSelectedTable()
        {
            // Every call logs on again and inserts on a new sheet, so two calls leave two separate
            // table objects.
            ISVConnectionSubtree tree = Browse();
            NewSheet();
            tree.OnAction(TableNode, tree.GetActions(TableNode)[0].sActionID);
            var table = (SVObjectBase)StandInCore.Objects.Last();
            // Selects the new table the way a click on it does, so selection-based ribbon commands
            // act on it.
            table.Select(false);
            return table;
        }

        private static string Cell(int row, int col)
        {
            // Reads a cell of whatever sheet is active at the time of the call, returning "" for
            // an empty cell.
            return Convert.ToString(((Excel.Range)((Excel.Worksheet)((Excel.Application)StandInCore.OfficeApplication).ActiveSheet).Cells[row, col]).Value2);
        }

        /// <summary>Runs action; each modal form that opens is handed to answer (once).</summary>
        private static int Answer(Action<Form> answer, Action action)
        {
            // seen.Add in the filter both records a form and skips any form already handled, so
            // each modal form is answered once. The answer runs inside the tick, and the method
            // returns how many distinct forms appeared.
            var seen = new System.Collections.Generic.HashSet<Form>();
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && seen.Add(f)).ToList())
                        answer(f);
                };
                timer.Start();
                action();
            }
            return seen.Count;
        }

        private static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T && match((T)c))
                    return (T)c;
                T inner = Find(c, match);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        private static void Press(Form f, string text)
        {
            // Ampersand mnemonic markers are stripped, so "&Yes" matches "Yes". A button can also
            // be named by its control Name, such as "btnOK".
            Find<Button>(f, b => b.Text.Replace("&", "") == text || b.Name == text).PerformClick();
        }

        [Fact]
        public void PropertiesShowTheViewAndStoreTheChangedRefreshPreference()
        {
            SVObjectBase table = InsertSelectedTable();
            // A freshly inserted catalog view allows data refresh.
            Assert.Equal(RefreshOption.AllowDataRefresh, new QueryConnection(table.CustomData).RefreshPreference);
            string[] general = null;
            int shown = Answer(f =>
            {
                // The first ListView found is the general list; SubItems[1] is its second column,
                // the values.
                general = Find<ListView>(f, l => true).Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
                // A catalog view offers no refresh, refresh data and replace; "no refresh" is chosen.
                ComboBox combo = Find<ComboBox>(f, c => c.Name == "refreshCombo");
                Assert.Equal(3, combo.Items.Count);
                // Index 0 is the first of the three choices, which the assertion below shows is
                // stored as Locked.
                combo.SelectedIndex = 0;
                Press(f, "btnOK");
            }, () => PELMELIOExtension.PELMELIORibbonHandler.OnClick("Properties", false));

            Assert.Equal(1, shown);
            Assert.Contains(server.Url, general);
            // The path starts with U+202A, the Unicode left-to-right embedding mark.
            Assert.Contains("\u202A/shared/Sales/Revenue", general);
            Assert.Equal(RefreshOption.Locked, new QueryConnection(table.CustomData).RefreshPreference);

            // A locked view keeps what the sheet shows when it is refreshed.
            ((Excel.Range)((Excel.Worksheet)((Excel.Application)StandInCore.OfficeApplication).ActiveSheet).Cells[2, 1]).Value2 = "x";
            // Refreshing after A2 was overwritten leaves "x" in place, showing that the locked
            // view was not rewritten.
            PELMELIOExtension._svcOffice_Refresh(false, "", "");
            Assert.Equal("x", Cell(2, 1));
        }

        [Fact]
        public void PropertiesAreShownForExactlyOneSelectedView()
        {
            SVObjectBase first = InsertSelectedTable();
            InsertSelectedTable();
            // The second table is still selected after this, because the test expects two selected
            // views and the notice rather than the properties dialog.
            first.Select(true);
            var shown = new System.Collections.Generic.List<Form>();

            // Every form is recorded and closed, so Single also checks that exactly one appeared.
            Answer(f => { shown.Add(f); f.Close(); }, () => PELMELIOExtension.PELMELIORibbonHandler.OnClick("Properties", false));

            // Two selected views give the one-view notice instead of the dialog.
            Assert.IsNotType<PELMELIO.UI.OBIeeContentProperties>(shown.Single());
        }

        [Fact]
        public void DeleteRemovesTheSelectedViewOnceConfirmed()
        {
            SVObjectBase table = InsertSelectedTable();
            int before = StandInCore.Objects.Count;

            // Answering No keeps the view; Yes deletes it and updates the document contents.
            Answer(f => Press(f, "No"), () => PELMELIOExtension.PELMELIORibbonHandler.OnClick("DeleteView", false));
            Assert.Contains(table, StandInCore.Objects);
            Answer(f => Press(f, "Yes"), () => PELMELIOExtension.PELMELIORibbonHandler.OnClick("DeleteView", false));

            Assert.DoesNotContain(table, StandInCore.Objects);
            Assert.Equal(before - 1, StandInCore.Objects.Count);
            // After the delete, the core's last message asks to update the document contents.
            Assert.Equal("UpdateDocumentContents Oracle.SmartView.OBIEE.TelraLin", StandInCore.Messages.Last());
        }

        [Fact]
        public void CopyPutsTheSelectedViewsOnTheClipboard()
        {
            SVObjectBase table = InsertSelectedTable();
            // Text that is not XML, so if the copy wrote nothing, Parse below fails instead of
            // reading stale data.
            Clipboard.SetText("before");

            // The core's copy reaches the sink 006 advises at its start.
            var extension = new PELMELIOExtension();
            // Without StartUp the sink is not advised and the core's copy would not reach this
            // provider; ShutDown in finally removes it again.
            extension.StartUp(new SVConnOfficeClass());
            try { PELMELIOExtension.PELMELIORibbonHandler.OnClick("CopyView", false); }
            finally { extension.ShutDown(); }

            // Each selected view's stored connection, inside <SmartViewCopy><Objects><Object><customData>.
            var copied = System.Xml.Linq.XDocument.Parse(Clipboard.GetText());
            Assert.Equal("SmartViewCopy", copied.Root.Name.LocalName);
            var custom = copied.Root.Element("Objects").Elements("Object").Single().Element("customData");
            // The single child of customData is turned back into XML text, which is the form
            // QueryConnection is built from.
            QueryConnection copiedView = new QueryConnection(custom.Elements().Single().ToString());
            Assert.Equal(new QueryConnection(table.CustomData).ID, copiedView.ID);
            Assert.Equal("tableView!1", copiedView.ViewName);
        }

        [Fact]
        public void PasteInsertsTheViewCopiedFromTheWebCatalog()
        {
            Browse();
            Excel.Worksheet sheet = NewSheet();
            int objects = StandInCore.Objects.Count;
            // The web catalog's copy of an analysis' view; other clipboard text is not pasted.
            Clipboard.SetText("<SmartViewCopy/>");
            var extension = new PELMELIOExtension();
            extension.StartUp(new SVConnOfficeClass());
            try
            {
                // A count of 0 means no dialog opened, and the unchanged object count means
                // nothing was pasted from this clipboard text.
                Assert.Equal(0, Answer(f => f.Close(), () => PELMELIOExtension.PELMELIORibbonHandler.OnClick("PasteView", false)));
                Assert.Equal(objects, StandInCore.Objects.Count);
                // An item with the analysis path and a view name, inside the clipboard element,
                // which is the copy that gets pasted.
                Clipboard.SetText("<sawcl:clipboard xmlns:sawcl=\"urn:x-clipboard\"><sawcl:item path=\"/shared/Sales/Revenue\" view=\"tableView!1\"/></sawcl:clipboard>");
                Assert.Equal(0, Answer(f => f.Close(),
                    () => PELMELIOExtension.PELMELIORibbonHandler.OnClick("PasteView", false)));
            }
            finally { extension.ShutDown(); }

            Assert.Equal(objects + 1, StandInCore.Objects.Count);
            Assert.Equal("West", Cell(3, 1));
            // The pasted view records that it came from a copy, not from a catalog insert.
            Assert.Equal(ViewImportSource.CopyFromAnswers, new QueryConnection(StandInCore.Objects.Last().CustomData).ImportSource);
            // A pasted view refreshes from the copied definition.
            ((Excel.Range)sheet.Cells[3, 1]).Value2 = null;
            PELMELIOExtension._svcOffice_Refresh(false, "", "");
            Assert.Equal("West", Cell(3, 1));
        }

        [Fact]
        public void ChartInsertsANativeExcelChartOfTheViewsData()
        {
            ISVConnectionSubtree tree = Browse();
            NewSheet();
            string node = "CB/shared/Sales/Revenue\\chart!1";
            tree.OnAction(node, tree.GetActions(node)[0].sActionID);

            // The default action of the chart view inserts a native Excel chart.
            var chart = (ISVChart)StandInCore.Objects.Last();
            QueryConnection qc = new QueryConnection(((ISVObject)chart).CustomData);
            Assert.Equal(RenderFormat.ExcelChart, qc.RenderFormat);
            Assert.Equal("chart!1", qc.ViewName);
            // The chart's grid carries the chart definition: a default bar chart is Excel's clustered
            // column (51) with one series per row of data.
            var slice = System.Xml.Linq.XElement.Parse(((SVObjectBase)chart).Data).Descendants("slice").Single();
            // The slice's values list the header and the cells row by row, joined with "|".
            Assert.Equal("Region|Revenue|East|100|West|250|North|75", (string)slice.Descendants("vals").Single());
            Assert.Equal("51", (string)slice.Element("chart").Attribute("chartType"));
            // Three series, one for each of the three data rows.
            Assert.Equal(3, slice.Element("chart").Element("seriesCollection").Elements("series").Count());
        }

        /// <summary>A server on a copy of the catalog changed by change, logged on.</summary>
        private AnalyticsServer.Server CopyOfCatalog(Action<System.Xml.Linq.XDocument> change)
        {
            var doc = System.Xml.Linq.XDocument.Load(AnalyticsServer.Server.DefaultDataFile);
            // The change is applied to the loaded document before it is saved to a temp file.
            change(doc);
            string file = Path.GetTempFileName();
            doc.Save(file);
            AnalyticsServer.Server copy = new AnalyticsServer.Server(file).Start();
            // The file is deleted right after Start, so the tests that use this copy rely on the
            // server having read it by then.
            File.Delete(file);
            string sid;
            // Logs on to the copy so the caller can browse or insert at once. The caller must stop
            // the returned server.
            Assert.True(provider.Connect2(copy.Url, "weblogic", "welcome1", out sid));
            return copy;
        }

        [Fact]
        public void AFilterTakenIntoTheDesignerKeepsItsModelsValues()
        {
            var model = new oracle.bi.ui.cs.svs.editor.filter.FilterEditorModel__FilterModel
            {
                SelectedColumn = new oracle.bi.ui.cs.svs.metadata.RegularColumnDefn(),
                SelectedCompOperator = oracle.bi.ui.cs.svs.model.expression.ComparisonExpression__Operator.GT,
                SelectedValues = new System.Collections.Generic.List<object> { "100" }
            };
            // The first selected value becomes Value1.
            Assert.Equal("100", new PELMELIO.BIPlusObjects.FilterModelDefn(model).Value1);
            // The model's list still holds its value afterwards, so building the definition did
            // not take it away.
            Assert.Equal(new object[] { "100" }, model.SelectedValues);
        }

        [Fact]
        public void PromptsTakeTheirColumnsDataTypeWithAndWithoutTheReportPath()
        {
            // The prompt of a copy of the catalog asks for the measure column.
            AnalyticsServer.Server copy = CopyOfCatalog(doc => doc.Descendants("prompt").Single().SetAttributeValue("column", "c1"));
            try
            {
                string path = "/shared/Sales/Prompted";
                PELMELIOServiceManager svsMgr = provider.GetPELMELIOServiceManager(copy.Url, true);
                // The report definition is read from the copy by its path with default options,
                // then wrapped in an object reference of type REPORT for the prompt lookups.
                var report = (oracle.bi.ui.cs.svs.metadata.ReportDefn)svsMgr.GetMetadataObjDefn(path, new oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts(), false);
                var objRef = PELMELIO.Utils.Utility.CreateMetaDataObjRef(path, null, report, oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type.REPORT);
                var models = svsMgr.GetReportPromptDataModelList(objRef);
                // Looked up by the report path, and by subject area and formula where there is none.
                Assert.Equal(oracle.bi.ui.cs.svs.metadata.rpd.DataType.DOUBLE, PELMELIO.Utils.Utility.PopulateSVPrompts(svsMgr, objRef, path, models).Single().PersistedDataType);
                // With a null path, the lookup still gives DOUBLE, which shows the data type is
                // found without the report path.
                Assert.Equal(oracle.bi.ui.cs.svs.metadata.rpd.DataType.DOUBLE, PELMELIO.Utils.Utility.PopulateSVPrompts(svsMgr, objRef, null, models).Single().PersistedDataType);
            }
            finally
            {
                copy.Stop();
            }
        }

        [Fact]
        public void AutomationInsertsTheDashboardPagesPivotView()
        {
            // The dashboard page of a copy of the catalog shows the analysis' pivot view.
            AnalyticsServer.Server copy = CopyOfCatalog(doc => doc.Descendants("page").Single().Element("view").SetAttributeValue("name", "pivotTableView!1"));
            try
            {
                NewSheet();
                BIReportPrompt[] prompts = null;
                // No view name is given for a dashboard page, and the Excel table format writes
                // the pivot as cells.
                Assert.True(new SmartViewOBIEEAutomation().InsertView(copy.Url, "/shared/SalesDash/Overview", null, ref prompts,
                    SVREPORT_RENDER_FORMAT.SV_RF_EXCEL_TABLE, SVREPORT_COMPOUND_VIEW_INSERT_OPTION.SV_CVIO_GROUP_SUBVIEWS));
                // Row 3 is West and 250, so the pivot's data was written as a plain table starting
                // at A1.
                Assert.Equal(new[] { "West", "250" }, new[] { Cell(3, 1), Cell(3, 2) });
            }
            finally
            {
                copy.Stop();
            }
        }

        [Fact]
        public void AutomationInsertsRefreshesDescribesAndDeletesViews()
        {
            InsertSelectedTable();
            var vba = new SmartViewOBIEEAutomation();
            ((Excel.Range)((Excel.Worksheet)((Excel.Application)StandInCore.OfficeApplication).ActiveSheet).Cells[3, 1]).Value2 = null;
            // Retrieve with false refreshes the views and reports one status per view.
            BIRefreshStatus[] status = vba.Retrieve(false);
            Assert.Equal("West", Cell(3, 1));
            // isSuccess uses -1, the COM VARIANT_BOOL true, for a successful view.
            Assert.Contains(status, st => st.viewName == "tableView!1" && st.isSuccess == -1);

            BIReportPrompt[] prompts = null;
            Assert.True(vba.InsertView(server.Url, "/shared/Sales/Revenue", "chart!1", ref prompts,
                SVREPORT_RENDER_FORMAT.SV_RF_PDF, SVREPORT_COMPOUND_VIEW_INSERT_OPTION.SV_CVIO_ITERATE_OVER_SUBVIEWS));
            // The PDF insert stores an ISVImage, and the last one's ID identifies it to the calls
            // below.
            string id = StandInCore.Objects.OfType<ISVImage>().Cast<ISVObject>().Last().ID;
            string[] dims = null, pages = null;
            Assert.True(vba.GetPagePrompts(id, ref dims, ref pages));
            // A view without page prompts reports the single no-page-prompts text instead of an
            // empty list.
            Assert.Equal(new[] { PELMELIO.Properties.Resources.STR_PELMELIO_NO_PAGE_PROMPTS_DEFINED }, pages);

            SVReportProperty[] folder = vba.DirProperties(server.Url, "/shared/Sales");
            Assert.Equal("Sales", folder.Single(p => p.Name == PELMELIO.Properties.Resources.STR_PELMELIO_PROPERTIES_NAME).value);
            // An analysis path is not a directory, so DirProperties returns null.
            Assert.Null(vba.DirProperties(server.Url, "/shared/Sales/Revenue"));

            Assert.True(vba.DeleteView(id));
            Assert.DoesNotContain(StandInCore.Objects, o => o.ID == id);
            // A second delete of the same ID returns false rather than throwing.
            Assert.False(vba.DeleteView(id));
        }

        /// <summary>An .xlsx of one sheet whose cells hold the given shared strings, as Excel writes them.</summary>
        private static string Workbook(params string[] cells)
        {
            // A unique file name made from a Guid in "N" form (32 hex digits, no hyphens), so
            // workbooks made in one test never collide.
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            using (var doc = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Create(path, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook))
            {
                var book = doc.AddWorkbookPart();
                book.Workbook = new DocumentFormat.OpenXml.Spreadsheet.Workbook();
                // Every given string goes into the shared string table in order, so each cell
                // below can refer to it by index.
                var strings = book.AddNewPart<DocumentFormat.OpenXml.Packaging.SharedStringTablePart>();
                strings.SharedStringTable = new DocumentFormat.OpenXml.Spreadsheet.SharedStringTable(
                    cells.Select(c => new DocumentFormat.OpenXml.Spreadsheet.SharedStringItem(new DocumentFormat.OpenXml.Spreadsheet.Text(c))));
                var sheet = book.AddNewPart<DocumentFormat.OpenXml.Packaging.WorksheetPart>();
                var row = new DocumentFormat.OpenXml.Spreadsheet.Row();
                for (int i = 0; i < cells.Length; i++)
                    row.Append(new DocumentFormat.OpenXml.Spreadsheet.Cell { DataType = DocumentFormat.OpenXml.Spreadsheet.CellValues.SharedString, CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(i.ToString()) });
                sheet.Worksheet = new DocumentFormat.OpenXml.Spreadsheet.Worksheet(new DocumentFormat.OpenXml.Spreadsheet.SheetData(row));
                // The workbook lists the one sheet by the relationship id of its part.
                book.Workbook.AppendChild(new DocumentFormat.OpenXml.Spreadsheet.Sheets(new DocumentFormat.OpenXml.Spreadsheet.Sheet { Id = book.GetIdOfPart(sheet), SheetId = 1, Name = "Sheet1" }));
            }
            // The file is left on disk; the caller uses it as a path.
            return path;
        }

        [Fact]
        public void VbaAutoInsertRebuildsTheViewsAndCompareOutputMatchesWorkbooks()
        {
            var app = (Excel.Application)StandInCore.OfficeApplication;
            int books = app.Workbooks.Cast<Excel.Workbook>().Count();
            ISVOBIEEVBA vba = new SmartViewOBIEEAutomation();
            // The actual path is made by replacing "expected" in this path, for example
            // "...\expected.xlsx" becomes "...\actual.xlsx".
            string expected = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "expected.xlsx");
            Excel.Workbook expectedBook = app.Workbooks.Add();
            // The new workbook is active, so the table goes onto a new sheet of expectedBook
            // before it is saved.
            InsertSelectedTable();
            expectedBook.SaveAs(expected);

            // The expected workbook (a view inserted and saved under its name) is opened, its views are
            // inserted again into a new workbook that is saved as the actual one, and both are closed.
            // (A view stored as a table goes in as an Excel list, whose notices are answered.)
            bool rebuilt = false;
            // Every modal form raised during the rebuild is closed.
            Answer(f => f.Close(), () => rebuilt = vba.AutoInsertViews(server.Url, "weblogic", "welcome1", "", expected, expected.Replace("expected", "actual")));
            Assert.True(rebuilt);
            // The count was taken before expectedBook was added, so equality means the expected
            // book was closed as well as the actual one.
            Assert.Equal(books, app.Workbooks.Cast<Excel.Workbook>().Count());

            // Two saved outputs match when their strings, sheets and cell values do.
            string a = Workbook("Region", "East"), b = Workbook("Region", "East"), c = Workbook("Region", "West");
            Assert.True(vba.CompareOutput(a, b, ""));
            Assert.False(vba.CompareOutput(a, c, ""));
            // A path with no file gives false rather than an exception.
            Assert.False(vba.CompareOutput(a, a + ".missing", ""));
        }

        [Fact]
        public void SavedChartViewKeepsItsMeasureSubjectAreaSectionsAndPieOnReload()
        {
            // A chart view saved by an older version: a measure without its types, two section selections.
            var saved = new QueryConnection("<Persist><QueryID>q1</QueryID><Source>CAT</Source><ViewInfo><ReportPath>/shared/Sales/Revenue</ReportPath>"
                + "<ViewName>chart!1</ViewName><ViewType>Chart View</ViewType><RenderFormat>ExcelChart</RenderFormat><RefreshOption>AllowDataRefresh</RefreshOption>"
                + "<DefnXML /></ViewInfo><ViewDefn><ChartType>bar</ChartType><Measures><MeasureID>c2</MeasureID></Measures></ViewDefn>"
                + "<SectionSelection><Section>East</Section><Section>West</Section></SectionSelection><Sections CurrentIndex=\"0\" CurrentChartIndex=\"0\" /></Persist>");
            // A measure saved only by its ID still loads as a measure object with that column ID.
            Assert.Equal("c2", ((BIChartViewStructure.MeasureObject)((BIChartViewStructure)saved.ViewStructure).Measures.Cast<object>().Single()).ColumnID);

            // The ampersand must survive the serialize and parse round trip that follows.
            saved.ViewStructure.SubjectArea = "Sales & Marketing";
            saved.PieData.PieChartIndex = 1;
            var reloaded = new QueryConnection(saved.Serialize());
            Assert.Equal("Sales & Marketing", reloaded.ViewStructure.SubjectArea);
            Assert.Equal(1, reloaded.PieData.PieChartIndex);
            // Both sections come back, in their saved order.
            Assert.Equal(new[] { "East", "West" }, System.Xml.Linq.XElement.Parse(reloaded.Serialize()).Element("SectionSelection").Elements().Select(e => e.Value));
        }

        [Fact]
        public void DashboardViewsOfAPromptedAnalysisKeepItsAnswerWhenAnotherAnalysisComesBetween()
        {
            // The dashboard page of a copy of the catalog: the prompted pivot, the unprompted table, the prompted pivot again.
            Func<string, string, System.Xml.Linq.XElement> view = (analysis, name) => new System.Xml.Linq.XElement("view",
                new System.Xml.Linq.XAttribute("analysis", analysis), new System.Xml.Linq.XAttribute("name", name));
            // The page's views are replaced by three: the prompted pivot, the unprompted table,
            // then the prompted pivot again.
            AnalyticsServer.Server copy = CopyOfCatalog(doc => doc.Descendants("page").Single().ReplaceNodes(view("/shared/Sales/Prompted", "pivotTableView!1"),
                view("/shared/Sales/Revenue", "tableView!1"), view("/shared/Sales/Prompted", "pivotTableView!1")));
            try
            {
                NewSheet();
                BIReportPrompt[] prompts = null;
                // The same answer is given to every modal form, filling the first prompt box with
                // West and pressing OK.
                Answer(f => { Find<TextBox>(f, t => t.Name == "0").Text = "West"; Press(f, PELMELIO.Properties.Resources.STR_PELMELIO_OK); },
                    () => new SmartViewOBIEEAutomation().InsertView(copy.Url, "/shared/SalesDash/Overview", null, ref prompts,
                        SVREPORT_RENDER_FORMAT.SV_RF_EXCEL_TABLE, SVREPORT_COMPOUND_VIEW_INSERT_OPTION.SV_CVIO_GROUP_SUBVIEWS));
                // The last inserted object is the second prompted pivot, and its stored prompt
                // selection holds West.
                Assert.Equal("West", new QueryConnection(StandInCore.Objects.Last().CustomData).PromptsSelection.Single().PersistedPromptValuePairList.Single().DisplayValue);
            }
            finally
            {
                copy.Stop();
            }
        }

        [Fact]
        public void PercentageOfAWholeNumberKeepsItsFraction()
        {
            // Column 0 is registered under "percentage", and the two flags are passed as they are.
            var cells = new DataRangeBuilder(new System.Collections.Generic.Dictionary<string, System.Collections.Generic.HashSet<int>>
                { ["percentage"] = new System.Collections.Generic.HashSet<int> { 0 } }, true, false);
            cells.AddCellValue(25, "25%", GRID_DATA_TYPE.DATA, 0);
            // The value 25, shown as "25%", is written as 0.25, that is 25 divided by 100.
            Assert.StartsWith("<vals>0.25</vals>", cells.GetXML());
        }

        [Fact]
        public void ViewBesideAViewTwoColumnsWideStartsAtItsRightEdge()
        {
            // The wide view sits at position 00 (row 0, column 0); the next one at 02, in the same row.
            var wide = new PELMELIO.Utils.ViewLocation { Left = 1, Top = 1, Width = 760, Height = 200 };
            // Both tables are empty, and 2 is passed as the last argument.
            var next = PELMELIO.Utils.ViewLocation.CalculateViewLocation(new System.Collections.Hashtable(), new System.Collections.Hashtable(), wide, 2);
            // The next view's left edge is 1 + 760 = 761, and its top stays at 1, in the same row.
            Assert.Equal(new[] { 761f, 1f }, new[] { next.Left, next.Top });
        }
    }
}
