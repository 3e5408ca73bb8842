using System;
using System.IO;
using System.Linq;
using Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;
using Oracle.SmartView.Interop.SVRC;
using PELMELIO;
using Xunit;

namespace Tests
{
    // 006 against the analytics server stand-in (stubs/AnalyticsServer, catalog.xml beside it).
    // Interactive is off, so no dialog opens: failures are traced, not shown.
    [Collection("Part006")]
    public class Part006_PelmelioTests : IDisposable
    {
        private readonly AnalyticsServer.Server server;
        private readonly CTelraLin provider = PELMELIOExtension.Provider;

        public Part006_PelmelioTests()
        {
            PELMELIOExtension.Interactive = false;
            server = new AnalyticsServer.Server(AnalyticsServer.Server.DefaultDataFile).Start();
        }

        public void Dispose()
        {
            server.Stop();
            PELMELIOExtension.Interactive = true;
        }

        [Fact]
        public void LogonGoodRefusedAndWithoutOfficePrivilege()
        {
            string sid;
            Assert.True(provider.Connect2(server.Url, "weblogic", "welcome1", out sid));
            Assert.True(provider.IsConnected(server.Url));
            Assert.Equal("127.0.0.1_" + new Uri(server.Url).Port, provider.get_ConnectionContextDisplay(server.Url));
            Assert.Equal("127.0.0.1_8080", provider.get_ConnectionContextDisplay("http://127.0.0.1:8080"));

            // A refused password, and a user the server knows but who lacks the Office privilege,
            // both leave the context unconnected.
            Assert.False(provider.Connect2(server.Url + "/refused", "weblogic", "wrong", out sid));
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
            StandInCore.LoginUser = "weblogic";
            StandInCore.LoginPassword = "welcome1";
            PELMELIOExtension.Interactive = true;
            try
            {
                Assert.True(CTelraLin.Connect(server.Url + "/core/"));
                Assert.True(provider.IsConnected(server.Url + "/core"));
            }
            finally
            {
                PELMELIOExtension.Interactive = false;
                StandInCore.LoginUser = StandInCore.LoginPassword = null;
            }
        }

        private ISVConnectionSubtree Browse()
        {
            string sid;
            Assert.True(provider.Connect2(server.Url, "weblogic", "welcome1", out sid));
            return provider.GetConnectionSubtree(server.Url + "/");
        }

        [Fact]
        public void CatalogBrowseListsFoldersAnalysesAndViews()
        {
            ISVConnectionSubtree tree = Browse();
            bool sort;
            Assert.Equal(new[] { "FD/shared" }, tree.GetNodeChildren("", out sort));
            Assert.Equal(new[] { "FD/shared/Sales", "DB/shared/SalesDash" }, tree.GetNodeChildren("FD/shared", out sort));
            Assert.Equal(new[] { "DP/shared/SalesDash/Overview" }, tree.GetNodeChildren("DB/shared/SalesDash", out sort));
            string[] analyses = tree.GetNodeChildren("FD/shared/Sales", out sort);
            Assert.Equal(new[] { "RP/shared/Sales/Revenue" }, analyses);
            Assert.Equal("Revenue by Region", tree.GetNodeName(analyses[0]));
            Assert.False(tree.IsLeafNode(analyses[0]));

            string[] views = tree.GetNodeChildren(analyses[0], out sort);
            Assert.Equal(new[] { "CV", "LV", "TV", "PV", "CB" }, Array.ConvertAll(views, v => v.Substring(0, 2)));
            Assert.EndsWith("\\tableView!1", views[2]);
            Assert.True(tree.IsLeafNode(views[2]));
            // A table view offers insert (the default action) and insert as a list.
            ActionHookDescriptor[] actions = tree.GetActions(views[2]);
            Assert.Equal(2, actions.Length);
            Assert.Equal(-1, actions[0].bDefaultActon);
        }

        [Fact]
        public void AutomationAnalysisPropertiesReportTheItemsTimes()
        {
            Browse();
            SVReportProperty[] props = new SmartViewOBIEEAutomation().AnalysisProperties(server.Url, "/shared/Sales", "Revenue");
            Func<string, string> value = name => Array.Find(props, p => p.Name == name).value;
            Assert.Equal("Revenue by Region", value(PELMELIO.Properties.Resources.STR_PELMELIO_PROPERTIES_NAME));
            // The last-modified entry carries the modification time, not the creation time.
            Assert.Equal(value(PELMELIO.Properties.Resources.STR_PELMELIO_LASTACCESSED_TIME_PROP), value(PELMELIO.Properties.Resources.STR_PELMELIO_LASTMOD_TIME_PROP));
            Assert.NotEqual(value(PELMELIO.Properties.Resources.STR_PELMELIO_CREATED_TIME_PROP), value(PELMELIO.Properties.Resources.STR_PELMELIO_LASTMOD_TIME_PROP));
        }

        [Fact]
        public void RefreshRegeneratesCanvasImagesOverRest()
        {
            Browse();
            var sheet = (Excel.Worksheet)((Excel.Application)StandInCore.OfficeApplication).ActiveSheet;
            string exportPath = "/api/dv/catalog/workbooks/wb1/exports/canvas1";
            string png = Path.Combine(Path.GetTempPath(), "wb1", "canvas1.png");
            File.Delete(png);
            Excel.Shape old = sheet.Shapes.AddPicture(AnalyticsServer.Server.DefaultDataFile, MsoTriState.msoFalse, MsoTriState.msoCTrue, 1, 1, 10, 10);
            old.AlternativeText = "OAC|" + exportPath;

            PELMELIOExtension.PELMELIORibbonHandler.OnClick("Refresh", false);

            // The old picture is replaced by the image the export produced, tagged the same way.
            Excel.Shape[] pictures = sheet.Shapes.Cast<Excel.Shape>().Where(p => p.AlternativeText.StartsWith("OAC|")).ToArray();
            Assert.Single(pictures);
            Assert.NotSame(old, pictures[0]);
            Assert.Equal("OAC|" + exportPath, pictures[0].AlternativeText);
            Assert.True(File.Exists(png));
        }

        [Fact]
        public void CatalogInsertOfTitleViewWritesItsTextOnTheSheet()
        {
            ISVConnectionSubtree tree = Browse();
            var sheet = (Excel.Worksheet)((Excel.Application)StandInCore.OfficeApplication).ActiveSheet;
            int before = sheet.Shapes.Count;

            tree.OnAction("LV/shared/Sales/Revenue\\titleView!1", tree.GetActions("LV/shared/Sales/Revenue\\titleView!1")[0].sActionID);

            Assert.Equal(before + 1, sheet.Shapes.Count);
            Assert.Equal("Revenue by Region", sheet.Shapes.Cast<Excel.Shape>().Last().TextFrame2.TextRange.Text);
        }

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

            tree.OnAction(node, tree.GetActions(node)[0].sActionID);

            Assert.Equal(new[] { "Region", "Revenue" }, Row(sheet, 1));
            Assert.Equal(new[] { "East", "100" }, Row(sheet, 2));
            Assert.Equal(new[] { "West", "250" }, Row(sheet, 3));
            Assert.Equal(new[] { "North", "75" }, Row(sheet, 4));

            // Refresh writes the server's data again over cells changed on the sheet.
            ((Excel.Range)sheet.Cells[3, 2]).Value2 = null;
            ((Excel.Range)sheet.Cells[2, 1]).Value2 = "x";
            PELMELIOExtension._svcOffice_Refresh(false, "", "");
            Assert.Equal(new[] { "East", "100" }, Row(sheet, 2));
            Assert.Equal(new[] { "West", "250" }, Row(sheet, 3));

            // Refreshing the workbook reaches the views of sheets that are not active.
            NewSheet();
            ((Excel.Range)sheet.Cells[4, 2]).Value2 = null;
            PELMELIOExtension._svcOffice_Refresh(true, "", "");
            Assert.Equal(new[] { "North", "75" }, Row(sheet, 4));
        }

        private Excel.Worksheet NewSheet()
        {
            var sheet = (Excel.Worksheet)((Excel.Application)StandInCore.OfficeApplication).ActiveWorkbook.Worksheets.Add();
            sheet.Activate();
            return sheet;
        }

        [Fact]
        public void CatalogInsertOfPivotDashboardPageAndCompoundView()
        {
            ISVConnectionSubtree tree = Browse();
            var app = (Excel.Application)StandInCore.OfficeApplication;
            Excel.Worksheet sheet = NewSheet();
            tree.OnAction("PV/shared/Sales/Revenue\\pivotTableView!1", tree.GetActions("PV/shared/Sales/Revenue\\pivotTableView!1")[0].sActionID);
            Assert.Equal(new[] { "North", "75" }, Row(sheet, 4));

            // A dashboard page and an analysis' compound view go in view by view, each on a sheet
            // of its own (the core's choice dialog answers its default, "new sheet").
            int sheets = app.ActiveWorkbook.Worksheets.Count, objects = StandInCore.Objects.Count;
            tree.OnAction("DP/shared/SalesDash/Overview", tree.GetActions("DP/shared/SalesDash/Overview")[0].sActionID);
            Assert.Equal(sheets + 1, app.ActiveWorkbook.Worksheets.Count);
            Assert.Equal(new[] { "West", "250" }, Row((Excel.Worksheet)app.ActiveSheet, 3));
            tree.OnAction("RP/shared/Sales/Revenue", tree.GetActions("RP/shared/Sales/Revenue")[0].sActionID);
            Assert.Equal(sheets + 5, app.ActiveWorkbook.Worksheets.Count);
            Assert.Equal(objects + 3, StandInCore.Objects.Count);
        }

        [Fact]
        public void MaskSecuresTheViewsOfTheSheet()
        {
            ISVConnectionSubtree tree = Browse();
            NewSheet();
            tree.OnAction("TV/shared/Sales/Revenue\\tableView!1", tree.GetActions("TV/shared/Sales/Revenue\\tableView!1")[0].sActionID);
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

            ISVConnectionSubtree contents = new PELMELIOExtension().GetDocumentContents(((Excel.Application)StandInCore.OfficeApplication).ActiveWorkbook).GetDocumentContentsSubtree("1");
            bool sort;
            string book = contents.GetNodeChildren("", out sort).Single();
            string page = contents.GetNodeChildren(book, out sort).Single(n => contents.GetNodeName(n) == sheet.Name);
            string view = contents.GetNodeChildren(page, out sort).Single();
            Assert.Equal("tableView!1", contents.GetNodeName(view));

            ((Excel.Range)sheet.Cells[4, 2]).Value2 = null;
            contents.OnAction(page, "Refresh");
            Assert.Equal(new[] { "North", "75" }, Row(sheet, 4));
        }

        [Fact]
        public void CatalogInsertOfChartAsImagePlacesTheExportedPicture()
        {
            ISVConnectionSubtree tree = Browse();
            Excel.Worksheet sheet = NewSheet();
            string node = "CB/shared/Sales/Revenue\\chart!1";
            string insertImage = tree.GetActions(node).Single(a => a.sCaption == PELMELIO.Properties.Resources.STR_PELMELIO_ACT_CAPTION_INSERTIMAGE).sActionID;

            tree.OnAction(node, insertImage);

            Assert.IsAssignableFrom<ISVImage>(StandInCore.Objects.Last());
            Assert.Equal(1, sheet.Shapes.Count);
        }
    }
}
