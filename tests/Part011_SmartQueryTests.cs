/*
 * Drives the query extension end to end from unit tests, inside one shared Excel session. A lazily
 * built Extension is started once and reused by every test, and each test then works through the
 * same paths the host would use: connection action hooks, workbook and sheet events raised on the
 * core, ribbon clicks, the task pane's controls and the data provider's refresh request. Helpers
 * turn results into strings that can be checked: provider grid XML becomes its pipe-split vals,
 * and the active sheet becomes a fixed block of text. Modal dialogs are answered by a WinForms
 * timer that ticks while the dialog's own message loop runs. Other tests build a Query in memory
 * and check only the MDX it generates or its serialized round trip.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GridItem = SmartQuery.GridItem;
using Timer = System.Windows.Forms.Timer;
using System.Xml;
using CustomMembersImpl;
using Oracle.SmartView.Interop.SVRC;
using SetOperations;
using SmartQuery;
using Xunit;

namespace Tests
{
    // 011 started as the host starts it: the stand-in core with the OLAP stand-in server
    // (stubs/OlapServer, cube.xml) registered, Extension.StartUp with the stand-in SVConnOffice,
    // then action hooks, ribbon clicks and the task pane's commands. Dialogs are answered by a timer.
    [Collection("Part011")]
    public class Part011_SmartQueryTests
    {
        /// <summary>
        /// Identifies the extension's only data provider; the start-up test expects DataProviders
        /// to hold exactly this ID, and RefreshGrid and the grid test look the provider up by it.
        /// </summary>
        private const string ProviderID = "E018B384-11D0-4d25-A342-1759DACCA70C";
        /// <summary>
        /// Shared by every test in the class and kept for the rest of the process, so later tests
        /// see the ribbon state, clipboard and workbooks left by earlier ones.
        /// </summary>
        private static Extension _ext;

        /// <summary>
        /// Builds the extension on first use: the OLAP server is registered, then StartUp runs with
        /// a connection object, and only then is the extension added to the core so that its events
        /// reach it. Later reads return the cached instance.
        /// </summary>
        private static Extension Ext
        {
            get
            {
                if (_ext == null)
                {
                    OlapServer.OlapStandIn.Register();
                    _ext = new Extension();
                    _ext.StartUp(new SVConnOfficeClass());
                    StandInCore.AddExtension(_ext);
                }
                return _ext;
            }
        }

        /// <summary>
        /// The extension's static command processor, which holds the current query and the model
        /// that Save writes to the workbook.
        /// </summary>
        private static CmdProcessor Cp { get { return Extension.Processor; } }

        /// <summary>
        /// Cast to RibbonHandler to reach OnClick, IsSet and GetSubContent, which the tests call
        /// directly.
        /// </summary>
        private static RibbonHandler Ribbon { get { return (RibbonHandler)Ext.RibbonHandler; } }

        /// <summary>
        /// xUnit creates a new instance for each test, so this check runs before every test and
        /// switches the core back to an Excel application whenever something else is active.
        /// </summary>
        public Part011_SmartQueryTests()
        {
            // 011 runs in Excel only; another part's tests may have left the core in Word or PowerPoint.
            if (!(StandInCore.OfficeApplication is Microsoft.Office.Interop.Excel.Application))
                StandInCore.OfficeApplication = Microsoft.Office.Interop.Excel.ApplicationClass.Current;
        }

        private static dynamic App { get { return StandInCore.OfficeApplication; } }

        /// <summary>
        /// Opens a connection to Sample/Basic on localhost at the cube's URL; the start-up test
        /// also uses it to ask which action hooks a connection offers.
        /// </summary>
        private static SVConnection Connect()
        {
            var conn = StandInCore.CreateConnection("localhost", "Sample", "Basic", OlapServer.OlapStandIn.ProviderDisplayName, OlapServer.OlapStandIn.Cube.Url);
            conn.Connect();
            return conn;
        }

        // A new workbook, and a query started on it from the cube as the cube's action does.
        private static Query StartQuery()
        {
            // Reading Ext first makes sure the extension is started before the workbook is added,
            // so the core can report that workbook to it.
            Extension ext = Ext;
            App.Workbooks.Add();
            ext.OnConnectionActionHook(Connect(), Extension.START_FROM_CUBE);
            return Cp.CurrentQuery;
        }

        // What the core gets back when it refreshes the query's grid through the provider.
        private static string RefreshGrid(Query q)
        {
            string grid;
            // The assertion message is the last five trace entries, so a failed request shows what
            // the core logged just before it. When fewer than five exist, Skip gets a negative
            // count and keeps them all.
            Assert.True(Ext.GetDataProvider(ProviderID).ExecuteRequest(q.ID, "<req_Refresh/>", out grid), string.Join("\n", StandInCore.TraceLog.Skip(StandInCore.TraceLog.Count - 5)));
            return grid;
        }

        /// <summary>
        /// Returns only the first vals element split on '|', a flat list of cell texts in row
        /// order: a grid with 4 columns puts its second row at indices 4 to 7.
        /// </summary>
        private static string[] Vals(string grid)
        {
            var doc = new XmlDocument();
            doc.LoadXml(grid);
            return doc.SelectSingleNode("//vals").InnerText.Split('|');
        }

        /// <summary>
        /// Reads a fixed 14 by 8 block of the active sheet, one line per row and '|' after each
        /// cell. Empty cells come out as empty text, and numbers use the invariant culture, so
        /// 160134.375 reads as "160134.38" only if Excel holds it rounded that way.
        /// </summary>
        private static string SheetText()
        {
            var sb = new StringBuilder();
            dynamic sheet = App.ActiveSheet;
            for (int r = 1; r <= 14; r++)
            {
                for (int c = 1; c <= 8; c++)
                {
                    object v = sheet.Cells[r, c].Value2;
                    sb.Append(Convert.ToString(v, CultureInfo.InvariantCulture)).Append('|');
                }
                sb.Append('\n');
            }
            return sb.ToString();
        }

        // Runs action; each modal dialog it opens gets answer(form) and then its accept button.
        private static void AnswerDialogs(Action action, params Action<Form>[] answers)
        {
            // n counts every dialog seen, answered or not, so the final assertion fails if the
            // action opened more or fewer dialogs than there are answers.
            int n = 0;
            var timer = new Timer { Interval = 100 };
            // The tick runs on the UI thread inside the modal dialog's message loop, which is why
            // it can find and close a dialog that blocks action().
            timer.Tick += (s, e) =>
            {
                // Picks the first visible modal form. When none is open the tick does nothing and
                // n stays as it is.
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal && x.Visible);
                if (f == null) return;
                if (n < answers.Length) answers[n](f);
                n++;
                var ok = f.AcceptButton as Button;
                // With no accept button, setting DialogResult closes the modal form just as OK
                // would.
                if (ok != null) ok.PerformClick(); else f.DialogResult = DialogResult.OK;
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            Assert.Equal(answers.Length, n);
        }

        // Lets the pane handle its queued messages for a while, as the message loop does.
        private static void Pump(int milliseconds)
        {
            // Uses wall-clock time, so the pane gets about the given time however many messages
            // arrive; the 10 ms sleep keeps the loop from spinning.
            DateTime until = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        // A new workbook, activated as the core reports it: no query on its sheet yet.
        private static void NewWorkbook()
        {
            App.Workbooks.Add();
            // Raises the activation event by hand because Workbooks.Add alone does not tell the
            // extension; the assertion then checks that a sheet without a query clears the current
            // query.
            StandInCore.Raise<_ISVConnOfficeEvents2>(s => s.ExcelWorkbookActivate(App.ActiveWorkbook));
            Assert.Null(Cp.CurrentQuery);
        }

        /// <summary>
        /// A query that exists only in memory, with Product on rows and Measures on columns of
        /// Sample/Basic; with no connection it is used for MDX and serialization checks only.
        /// </summary>
        private static Query NewQuery()
        {
            var q = new Query();
            q.CurrentGrid.Table = "[Sample].[Basic]";
            q.CurrentGrid.Rows.Add(new GridItem { Dimension = "Product" });
            q.CurrentGrid.Columns.Add(new GridItem { Dimension = "Measures" });
            return q;
        }

        private static MemberDescriptor Mbr(string dim, string member)
        {
            return new MemberDescriptor { Dimension = dim, Member = member };
        }

        [Fact]
        public void StartUpOffersProviderRibbonPaneAndCubeActions()
        {
            Extension ext = Ext;
            // The provider list must be exactly this one ID, and the pane must be the only UI
            // control offered.
            Assert.Equal(new[] { ProviderID }, ext.DataProviders);
            Assert.IsType<DataProviderEss>(ext.GetDataProvider(ProviderID));
            Assert.Equal("SmartQuery.UserControlMain", ext.UIControls.Single().progID);

            RibbonGroup[] groups;
            RibbonItem[] items;
            ((DefaultRibbonHandlerImpl)ext.RibbonHandler).GetRibbonDescriptor(out groups, out items);
            // The ribbon descriptor must have five groups and include item B17, which the refresh
            // test clicks later.
            Assert.Equal(5, groups.Length);
            Assert.Contains(items, i => i.ID == "B17");

            ActionHookDescriptor[] hooks = ext.GetConnectionActionHooks(Connect());
            // The order matters: starting from the cube comes first, then pointing to a new data
            // source.
            Assert.Equal(new[] { Extension.START_FROM_CUBE, Extension.POINT_TO_NEW_DATA_SOURCE }, hooks.Select(h => h.sActionID));

            // The task pane, as the core creates it from its ProgID, registers itself.
            var pane = new UserControlMain();
            // A new pane records itself in the static Instance, which is how the rest of the
            // extension finds the pane.
            Assert.Same(pane, UserControlMain.Instance);
        }

        [Fact]
        public void StartFromCubePutsQueryOnSheetAndInWorkbook()
        {
            // Product and Measures become the axes, and the two other dimensions, Market and Year,
            // end up on the POV in that order.
            Query q = StartQuery();
            Assert.Equal("Product", q.CurrentGrid.Rows.Single().Dimension);
            Assert.Equal("Measures", q.CurrentGrid.Columns.Single().Dimension);
            Assert.Equal(new[] { "Market", "Year" }, q.CurrentGrid.POV.DimensionNames);
            // Product 145 x Measures 15.5 x Market 9.5 x Year 7.5
            string sheet = SheetText();
            Assert.Contains("Measures", sheet);
            Assert.Contains("160134.38", sheet);
            // The model must hold exactly one query, the one now on the sheet, which shows the
            // start also saved it to the workbook.
            Assert.Equal(q.ID, Cp.Model.Queries.Single().ID);
        }

        [Fact]
        public void StartFromAdhocGridMakesQueryWithTopTwentyPercent()
        {
            Extension ext = Ext;
            App.Workbooks.Add();
            Connect();
            // An ad hoc grid description: Product is row 0 and Market row 1, Year is column 0, and
            // Measures sits on the POV at Sales.
            string adhoc = "<grid><dims><dim id=\"0\" name=\"Year\" col=\"0\"/><dim id=\"1\" name=\"Market\" row=\"1\"/><dim id=\"2\" name=\"Product\" row=\"0\"/>"
                + "<dim id=\"3\" name=\"Measures\" pov=\"Sales\" display=\"Sales\"/></dims></grid>";
            // Rendering it through the connector gives the core an ad hoc grid, and SubmitData
            // then turns that grid into a query.
            new SVConnectorClass().Render(ref adhoc);

            ext.SubmitData("0");

            Query q = Cp.CurrentQuery;
            // Row order follows the row indexes, not the dim ids: Product (row 0) comes before
            // Market (row 1).
            Assert.Equal(new[] { "Product", "Market" }, q.CurrentGrid.Rows.DimensionNames);
            Assert.Equal(new[] { "Year" }, q.CurrentGrid.Columns.DimensionNames);
            SelectionModule top = q.CurrentGrid.Rows[0].TopSets[0].FilterDefinitions.Single();
            Assert.Equal(TopBottomType.Percent, top.TopBottom._type);
            // The generated default keeps the top 20 percent of the first row set, ranked by the
            // column dimension Year.
            Assert.Contains("TOPPERCENT({SQSET0},20,([Year]))", q.GetExecutable(true));
        }

        [Fact]
        public void DesignedFiltersTopBottomAndSortShapeTheRefreshedGrid()
        {
            Query q = StartQuery();
            GridItem rows = q.CurrentGrid.Rows[0];
            DimensionTopSetDefinition set = rows.TopSets[0];
            // Starts the row set from the level 0 Product members, so the filters below select
            // from individual products.
            Cp.SetBaseMembers_Level0(set, rows.Dimension);

            // Top 3 products by sales, of those the ones whose name holds "-1", sorted by name descending.
            var top = new SelectionModule();
            Cp.AddSet(set.FilterDefinitions, top, rows.Dimension);
            // The first argument true asks for the top rather than the bottom (false gives
            // BOTTOMCOUNT in the formatter test); the set keeps the 3 products ranked by Sales.
            var tb = new FilterTopBottom(true, TopBottomType.Count, 3, rows.Dimension, rows.Dimension);
            tb.Base.Add(Mbr("Measures", "Sales"));
            Cp.UpdateTopBottomFilterNode(top, tb);
            // An intersection link keeps only those of the top three that also pass the child
            // filter.
            top.ChildLinks.Add(new SetLink { Operation = SetOperation.Intersection });
            var match = new SelectionModule();
            top.ChildLinks[0].Child.Add(match);
            Cp.UpdateStringMatch(match, new FilterStringMatch { Pattern = "-1", MatchType = StringMatchType.Contains });
            // Sorts by member in descending order, which the assertion checks by 200-10 coming
            // before 100-10.
            set.Sort = new Sorter(false, SortingType.Member, false) { Dimension = rows.Dimension };
            // The refresh request reads the query from the saved model, so changes made in memory
            // are only seen after Save.
            Cp.Model.Save();

            string[] vals = Vals(RefreshGrid(Cp.CurrentQuery));
            Assert.Contains("200-10", vals);
            Assert.Contains("100-10", vals);
            Assert.True(Array.IndexOf(vals, "200-10") < Array.IndexOf(vals, "100-10"));
            // 100-20 is dropped by the "-1" match, and 300-10 is not one of the top three.
            Assert.DoesNotContain("100-20", vals);
            Assert.DoesNotContain("300-10", vals);
        }

        [Fact]
        public void ExcludedSetLinkTakesMembersOutOfTheGrid()
        {
            Query q = StartQuery();
            GridItem rows = q.CurrentGrid.Rows[0];
            DimensionTopSetDefinition set = rows.TopSets[0];
            // The members come from an expression, the children of 100, rather than from named
            // members.
            set.MemberDescriptors = new MemberDescriptorBase[] { new MemberDescriptorBase { FilterExpression = "([100].CHILDREN)" } };
            var all = new SelectionModule();
            Cp.AddSet(set.FilterDefinitions, all, rows.Dimension);
            // A complement link removes whatever its child selects from the parent's result.
            var link = new SetLink { Operation = SetOperation.Complement };
            all.ChildLinks.Add(link);
            var diet = new SelectionModule();
            link.Child.Add(diet);
            // The child keeps members whose name matches "-20", so only 100-20 is taken out of the
            // children of 100.
            diet.StringSearch = new FilterStringMatch { Pattern = "-20" };
            Cp.Model.Save();

            string[] vals = Vals(RefreshGrid(Cp.CurrentQuery));
            Assert.Contains("100-10", vals);
            Assert.Contains("100-30", vals);
            Assert.DoesNotContain("100-20", vals);
        }

        [Fact]
        public void CustomMembersAddTotalsAndContributionRows()
        {
            Query q = StartQuery();
            DimensionTopSetDefinition set = q.CurrentGrid.Rows[0].TopSets[0];
            // Two named products, with a Sum custom member named Both added to the row set.
            set.MemberDescriptors = new MemberDescriptorBase[] { new MemberDescriptorBase { Member = "100-10" }, new MemberDescriptorBase { Member = "100-20" } };
            set.CustMembers.Add(new StatisticalSimple(StatisticalSimple.FunctionType.Sum) { Name = "Both" });
            var cols = q.CurrentGrid.Columns[0].TopSets[0];
            cols.MemberDescriptors = new MemberDescriptorBase[] { new MemberDescriptorBase { Member = "Sales" } };
            // The margin custom member is typed as a formula against the Measures dimension.
            cols.CustMembers.Add(new UserEntered { Name = "Margin", ThisDimension = "Measures", OriginalText = "[Sales]-[COGS]" });
            Cp.Model.Save();

            // Sales of 100-10 is 40 x 10 x 9.5 x 7.5 = 28500, of 100-20 17812.5; COGS is 4/10 of Sales.
            string[] vals = Vals(RefreshGrid(Cp.CurrentQuery));
            int both = Array.IndexOf(vals, "Both");
            Assert.True(both > 0, string.Join("|", vals));
            Assert.Equal(new[] { "46312.5", "27787.5" }, vals.Skip(both + 1).Take(2));
            Assert.Contains("Margin", vals);

            // A name the cube already uses is refused for a custom member; an unknown member in a formula too.
            Assert.False(q.IsValidCustomMemberName("100-10"));
            Assert.True(q.IsValidCustomMemberName("Both Colas"));
            Assert.False(q.IsValidCustomMemberExpression("Measures", "Product", "[Sales]-[Nothing]"));
        }

        [Fact]
        public void RibbonDisplayOptionsAndRefreshRerunTheQuery()
        {
            Query q = StartQuery();
            // A POV change from the pane's POV list is kept and reruns the query: East is 4 of 9.5.
            Cp.UpdatePovSelectionMultiple(new List<GridItem> { q.CurrentGrid.POV[0] }, new List<MemberEssb> { new MemberEssb("East") });
            Assert.Equal("East", Cp.Model.GetQuery(q.ID).CurrentGrid.POV[0].PointOfViewMember.Name);
            // 160134.375 / 9.5 = 16856.25 per Market unit, and East's 4 units give 67425.
            Assert.Contains("67425", Vals(RefreshGrid(Cp.CurrentQuery)));

            Cp.SetBaseMembers_Level0(q.CurrentGrid.Rows[0].TopSets[0], "Product");
            Cp.Model.Save();
            Assert.Contains("400-10", Vals(RefreshGrid(Cp.CurrentQuery)));

            var ribbon = (RibbonHandler)Ext.RibbonHandler;
            // SUPPRNODATA and CBIND are clicked as toggles. The suppression state is checked
            // through IsSet, and afterwards 400-10 is gone from the grid while 100-10 shows with
            // four leading spaces.
            ribbon.OnClick("SUPPRNODATA", true);
            ribbon.OnClick("CBIND", true);
            Assert.True(ribbon.IsSet("SUPPRNODATA"));
            string[] vals = Vals(RefreshGrid(Cp.CurrentQuery));
            Assert.DoesNotContain("400-10", vals);
            Assert.Contains("    100-10", vals);

            // With manual refresh on, the refresh button still reruns the query into the sheet.
            ribbon.OnClick("B1", true);
            Assert.True(Cp.CurrentQuery.ManualRefresh);
            ribbon.OnClick("B17", false);
            string sheet = SheetText();
            Assert.Contains("    100-10", sheet);
            Assert.DoesNotContain("400-10", sheet);
        }

        [Fact]
        public void QueryIsKeptInWorkbookAndReopenedOnSheetActivation()
        {
            Query q = StartQuery();
            var sel = new SelectionModule();
            // Adding a filter gives the query a change that only a reload from the workbook can
            // bring back.
            Cp.AddSet(q.CurrentGrid.Rows[0].TopSets[0].FilterDefinitions, sel, "Product");
            // The sheet is kept so it can be activated again after another workbook takes focus.
            object sheet = App.ActiveSheet;

            App.Workbooks.Add();
            StandInCore.Raise<_ISVConnOfficeEvents2>(s => s.ExcelWorkbookActivate(App.ActiveWorkbook));
            Assert.Null(Cp.CurrentQuery);

            ((dynamic)sheet).Parent.Activate();
            StandInCore.Raise<_ISVConnOfficeEvents2>(s => s.ExcelWorksheetActivate(sheet));
            Query back = Cp.CurrentQuery;
            Assert.Equal(q.ID, back.ID);
            // The default filter name comes from a resource format with the dimension name filled
            // in, which shows the added filter was kept.
            Assert.Equal(string.Format(SmartQuery.Properties.Resources.STR_DEFAULT_FILTER_NAME, "Product"), back.CurrentGrid.Rows[0].TopSets[0].FilterDefinitions.Single().Name);
        }

        [Fact]
        public void RepositoryKeepsFiltersAndQueriesAndRepointsToNewSource()
        {
            // Removes every stored file first, so the import dialog and the repoint step below
            // only see what this test exports.
            foreach (string file in new GenericStorage(null, typeof(string)).GetFiles(null))
                new GenericStorage(file, typeof(string)).Delete();
            Query q = StartQuery();
            GridItem rows = q.CurrentGrid.Rows[0];
            var sel = new SelectionModule { Name = "Big sellers" };
            sel.TopBottom = new FilterTopBottom(true, TopBottomType.Count, 2, "Product", "Product");

            // The export opens one dialog, which gets a description; the import then opens one
            // dialog, accepted as it is.
            AnswerDialogs(() => Assert.True(q.Export(sel, rows)), f => f.Controls.Find("textBox_Description", true)[0].Text = "two best");
            object back = null;
            AnswerDialogs(() => back = q.Import(rows, typeof(SelectionModule)), f => { });
            // StartsWith allows for the name being changed when it is imported.
            Assert.StartsWith("Big sellers", ((SelectionModule)back).Name);
            Assert.Equal(2, ((SelectionModule)back).TopBottom._value);

            // A saved query opened on a new data source is saved again pointing at it.
            AnswerDialogs(() => q.Export(), f => f.Controls.Find("textBox_Name", true)[0].Text = "Colas query");
            var other = StandInCore.CreateConnection("otherhost", "Sample", "Basic", OlapServer.OlapStandIn.ProviderDisplayName, "http://127.0.0.1/aps/Other");
            other.Connect();
            // Repointing opens two dialogs, both accepted as shown; GetSmartQueryInformation must
            // then name the new server.
            AnswerDialogs(() => Ext.OnConnectionActionHook(other, Extension.POINT_TO_NEW_DATA_SOURCE), f => { }, f => { });
            string info = Ext.SubmitData("GetSmartQueryInformation");
            Assert.Contains("Server=\"otherhost\"", info);
        }

        [Fact]
        public void SetPropertiesAddAFilterToTheChosenSetAndDropASetBeforeItsTarget()
        {
            // StartQuery gives the row item one set; two more are added, giving three sets in
            // order.
            GridItem rows = StartQuery().CurrentGrid.Rows[0];
            rows.TopSets.AddItem(new DimensionTopSetDefinition(), "Product");
            rows.TopSets.AddItem(new DimensionTopSetDefinition(), "Product");
            DimensionTopSetDefinition[] sets = rows.TopSets.ToArray();
            var props = new UserControlDimProperties();
            // No filter node is chosen in the properties control, so AddSet has only a set to aim
            // at.
            props.SetGridData(rows, false, null);

            // No filter node chosen: the new filter goes to the chosen set.
            props.AddSet(new SelectionModule());
            Assert.Single(sets[0].FilterDefinitions);

            // The first set dragged onto the third lands just before it.
            props.MoveItem(new TreeNode { Tag = sets[0] }, new TreeNode { Tag = sets[2] });
            Assert.Equal(new[] { sets[1], sets[0], sets[2] }, rows.TopSets);
        }

        [Fact]
        public void SettingsAreStoredInAFileNotWrittenBefore()
        {
            var storage = new GenericStorage("new.cfg", typeof(string));
            // Delete first, so that Write has to create the file and does not find an earlier one.
            storage.Delete();
            storage.Write("saved");
            Assert.Equal("saved", storage.Read());
        }

        [Fact]
        public void OpenFromTheRibbonPutsASavedQueryOnANewSheet()
        {
            // Clears the repository so that opening from the ribbon lists only the query saved
            // here.
            foreach (string file in new GenericStorage(null, typeof(string)).GetFiles(null))
                new GenericStorage(file, typeof(string)).Delete();
            Query q = StartQuery();
            Cp.SetBaseMembers_Level0(q.CurrentGrid.Rows[0].TopSets[0], "Product");
            Cp.Model.Save();
            // B6 asks for a name in one dialog; B7 later opens the saved query from one dialog,
            // accepted as it is.
            AnswerDialogs(() => Ribbon.OnClick("B6", true), f => f.Controls.Find("textBox_Name", true)[0].Text = "Level 0 products");

            NewWorkbook();
            AnswerDialogs(() => Ribbon.OnClick("B7", true), f => { });
            // The query that opens in the new workbook keeps its saved name and its level 0 rows,
            // among them 400-10.
            Assert.Equal("Level 0 products", Cp.CurrentQuery.Name);
            Assert.Contains("400-10", SheetText());
        }

        [Fact]
        public void CopyAndPasteFromTheRibbonPutTheQueryOnAnotherWorkbook()
        {
            Query q = StartQuery();
            // B3 copies the current query; the assertion checks that a Query is now on the
            // clipboard.
            Ribbon.OnClick("B3", true);
            Assert.True(BasicModel.IsObjectPresentOnClipboard(typeof(Query)));

            NewWorkbook();
            // B5 pastes it into the new workbook: the pasted query gets a new ID but keeps the
            // table, and its sheet shows the same 160134.38 total.
            Ribbon.OnClick("B5", true);
            Query pasted = Cp.CurrentQuery;
            Assert.NotEqual(q.ID, pasted.ID);
            Assert.Equal(q.CurrentGrid.Table, pasted.CurrentGrid.Table);
            Assert.Contains("160134.38", SheetText());
        }

        [Fact]
        public void PovMemberListOpensFromThePaneSettlesAndSetsThePov()
        {
            Query q = StartQuery();
            // Level 0 Market members become the POV choices, so the list should show exactly the
            // four states.
            Cp.SetBaseMembers_Level0(q.CurrentGrid.POV[0].TopSets[0], "Market");
            Cp.Model.Save();
            // The pane as the core shows it: the control its ProgID names, in a window.
            var pane = new UserControlMain { Dock = DockStyle.Fill };
            var form = new Form { Width = 360, Height = 600 };
            form.Controls.Add(pane);
            // A real window is shown, because the pane's tree and combo box only build and draw
            // while they have handles.
            form.Show();
            try
            {
                // Gives the pane time to handle the messages it queued when its handle was
                // created, before its tree is searched.
                Pump(300);
                // Several controls may be named treeView1; the one wanted is the tree that holds
                // POV nodes.
                TreeView tree = pane.Controls.Find("treeView1", true).Cast<TreeView>().First(t => t.Nodes.OfType<TreeNodePainterAxis.TreeNodePOV>().Any());
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().First(n => ((GridItem)n.Tag).Dimension == "Market");
                // Enter on a POV node opens its member list, as the pane's key handler does.
                typeof(Control).GetMethod("OnKeyUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(tree, new object[] { new KeyEventArgs(Keys.Return) });
                ComboBox list = tree.Controls.OfType<ComboBox>().Single();
                // Once all members are in the list, drawing it loads nothing more and the list
                // settles; a list still drawing after 100 times is closed to end the test.
                int drawn = 0;
                // The handler counts every draw. Past 100 it closes the list, so that a list which
                // never settles still lets Pump return and the range check fail.
                list.DrawItem += (s, e) => { if (++drawn > 100) list.DroppedDown = false; };
                Pump(1500);
                // Between 1 and 20 draws means the list was drawn and then stopped once all its
                // members were loaded.
                Assert.InRange(drawn, 1, 20);

                // Choosing a member sets the POV and reruns the query: Oregon is 1.5 of 9.5.
                Assert.Equal(new[] { "New York", "Boston", "California", "Oregon" }, list.Items.Cast<MemberEssb>().Select(m => m.Name));
                list.SelectedItem = list.Items.Cast<MemberEssb>().First(m => m.Name == "Oregon");
                // Setting SelectedItem in code does not raise SelectionChangeCommitted, so the
                // handler is called directly as a user's choice would call it.
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(list, new object[] { EventArgs.Empty });
                Assert.Equal("Oregon", Cp.CurrentQuery.CurrentGrid.POV[0].PointOfViewMember.Name);
                // 16856.25 per Market unit x 1.5 for Oregon = 25284.375, shown as 25284.38.
                Assert.Contains("25284.38", SheetText());
            }
            finally
            {
                // Closing the form in finally keeps a failed test from leaving a visible window
                // behind.
                form.Close();
            }
        }

        [Fact]
        public void AliasTableSubmenuListsTheCubesTablesAndSetsOne()
        {
            Query q = StartQuery();
            Cp.SetBaseMembers_Level0(q.CurrentGrid.Rows[0].TopSets[0], "Product");
            Cp.Model.Save();

            RibbonMenuItem[] items;
            // The submenu lists the cube's alias tables in the order asserted; clicking the first
            // item sets it on the query, and names such as Diet Cola then appear on the sheet.
            Ribbon.GetSubContent("ALSTBLMORE", out items);
            Assert.Equal(new[] { "Default", "Long Names" }, items.Select(i => i.Label));
            Ribbon.OnClick(items[0].ID, true);
            Assert.Equal("Default", Cp.CurrentQuery.AliasTable);
            Assert.Contains("Diet Cola", SheetText());
        }

        [Fact]
        public void FormatterWritesEachFilterKind()
        {
            Query q = NewQuery();
            DimensionTopSetDefinition set = q.CurrentGrid.Rows[0].TopSets[0];
            // Each call clears the set, adds one new filter, lets setUp shape that filter's
            // condition and returns the whole MDX, so no filter leaks into the next check.
            Func<Action<Selection>, string> mdxOf = setUp =>
            {
                set.FilterDefinitions.Clear();
                var sel = new SelectionModule();
                set.FilterDefinitions.Add(sel);
                setUp(sel.DataFilter.Condition);
                return q.GetExecutable(true);
            };

            // A data value filter (the default type), with a relative percentage.
            Assert.Contains("SET[SQSET0_0]AS'FILTER({SQSET0},([Sales]) > 1000 * 1.1)'", mdxOf(c =>
            {
                c.Base.Add(Mbr("Measures", "Sales"));
                c.Operator = RelationalOperator.GT;
                c.ValueForDataFilter = "1000";
                // A relative value of 10 percent is written as a factor of 1.1 on the compared
                // value.
                c.UseRelativeValue = c.RelativeValuePercentage = true;
                c.RelativeValue = "10";
            }));
            // Member against member.
            Assert.Contains("FILTER({SQSET0},([Sales]) <= ([COGS]))", mdxOf(c =>
            {
                // With MEMBERS as the value type, the right-hand side is the operand member's
                // value instead of a number.
                c.ValueType = FilterValueType.MEMBERS;
                c.Base.Add(Mbr("Measures", "Sales"));
                c.Operator = RelationalOperator.LE;
                c.OperandMembers.Base.Add(Mbr("Measures", "COGS"));
            }));
            // UDA: equal keeps, not equal negates.
            Assert.Contains("FILTER({SQSET0},NOT ISUDA([Product].CurrentMember,\"Diet\"))", mdxOf(c =>
            {
                c.ValueType = FilterValueType.UDA;
                c.Dimension = "Product";
                c.Operator = RelationalOperator.NE;
                c.UDA = "Diet";
            }));
            // Boolean attribute: "equal to False" is the negated test.
            Assert.Contains("FILTER({SQSET0},NOT [Product].CurrentMember.[Caffeinated])", mdxOf(c =>
            {
                c.ValueType = FilterValueType.ATTRIBUTE;
                c.Dimension = "Product";
                // The attribute value False on a Boolean attribute turns into the negated member
                // property test.
                c.Attribute = new AttributeDescriptor(new[] { new MemberEssb("False") }, new[] { "Caffeinated" }, "Boolean");
            }));
            // An incomplete condition writes no filter at all.
            Assert.DoesNotContain("FILTER", mdxOf(c => c.Base.Add(Mbr("Measures", "Sales"))));

            set.FilterDefinitions.Clear();
            var sm = new SelectionModule();
            set.FilterDefinitions.Add(sm);
            // EndsWith cuts the pattern's length, 3 for "ola", from the right of the alias, and
            // IgnoreCase lowers both sides.
            sm.StringSearch = new FilterStringMatch { Pattern = "ola", MatchType = StringMatchType.EndsWith, IgnoreCase = true, UseAlias = true };
            Assert.Contains("LOWER(RIGHT([Product].CurrentMember.MEMBER_ALIAS,3))=LOWER(\"ola\")", q.GetExecutable(true));
            sm.StringSearch = new FilterStringMatch { Pattern = "Cola", MatchType = StringMatchType.BeginsWith };
            // BeginsWith is written as INSTR from position 1 being equal to 1.
            Assert.Contains("(INSTR(1,[Product].CurrentMember.MEMBER_NAME,\"Cola\")=1)", q.GetExecutable(true));
        }

        [Fact]
        public void FormatterWritesSetOperationsTopBottomAndSorting()
        {
            Query q = NewQuery();
            GridItem rows = q.CurrentGrid.Rows[0];
            DimensionTopSetDefinition set = rows.TopSets[0];
            var parent = new SelectionModule();
            set.FilterDefinitions.Add(parent);
            // The first argument false gives BOTTOMCOUNT; the filter's set is named SQSET0_0,
            // after top set 0 and filter 0.
            parent.TopBottom = new FilterTopBottom(false, TopBottomType.Count, 3, "Product", "Product");
            Assert.Contains("SET[SQSET0_0]AS'BOTTOMCOUNT({SQSET0},3)'", q.GetExecutable(true));

            // Percent needs a measure to rank by; without one the filter is left out.
            parent.TopBottom = new FilterTopBottom(true, TopBottomType.Percent, 50, "Product", "Product");
            Assert.DoesNotContain("TOPPERCENT", q.GetExecutable(true));
            parent.TopBottom.Base.Add(Mbr("Measures", "Sales"));
            Assert.Contains("TOPPERCENT({SQSET0},50,([Sales]))", q.GetExecutable(true));

            // An included link narrows from the parent's result; an excluded one is taken out of it.
            var link = new SetLink { Operation = SetOperation.Intersection };
            parent.ChildLinks.Add(link);
            var child = new SelectionModule();
            link.Child.Add(child);
            child.StringSearch = new FilterStringMatch { Pattern = "100" };
            // An intersection narrows within the parent's own expression and needs no EXCEPT.
            string included = q.GetExecutable(true);
            Assert.DoesNotContain("EXCEPT", included);
            link.Operation = SetOperation.Complement;
            // The child filter is named SQSET0_1, and a complement takes it out of the parent's
            // set.
            Assert.Contains("AS'EXCEPT({SQSET0_0},{SQSET0_1})'", q.GetExecutable(true));

            // A second top set is unioned with the first, keeping duplicates only when allowed.
            rows.TopSets.AddItem(new DimensionTopSetDefinition { MemberDescriptors = new MemberDescriptorBase[] { new MemberDescriptorBase { Member = "200" } } }, "Product");
            // ALL in the union keeps duplicates between the two top sets.
            Assert.Contains("},{SQSET1},ALL)'", q.GetExecutable(true));
            Assert.Contains("SET[SQSET1]AS'DISTINCT({[200]})'", q.GetExecutable(true));

            set.Sort = new Sorter(false, SortingType.Hierarchy, false) { Dimension = "Product" };
            // Sorting works on SQSET0_2, the set after the two filter sets; POST puts children
            // before parents.
            Assert.Contains("HIERARCHIZE({SQSET0_2},POST)", q.GetExecutable(true));
            set.Sort = new Sorter(true, SortingType.Value, false) { Dimension = "Product" };
            set.Sort.Base.Add(Mbr("Measures", "Sales"));
            // A value sort by Sales with the first argument true is written as ORDER with BASC.
            Assert.Contains("ORDER({SQSET0_2},([Sales]),BASC)", q.GetExecutable(true));
        }

        [Fact]
        public void ServerReplyBecomesGridWithCrossJoinedHeadersAndMissingCells()
        {
            Extension ext = Ext;
            App.Workbooks.Add();
            Connect();
            Query q = NewQuery();
            // A connection with the cube's URL, so the provider can run this in-memory query
            // against the cube.
            q.Connection = new Connection { Server = "localhost", application = "Sample", Cube = "Basic", URL = OlapServer.OlapStandIn.Cube.Url };
            // 400 is listed before 300 and the rows keep that order.
            q.CurrentGrid.Rows[0].TopSets[0].MemberDescriptors = new MemberDescriptorBase[] { new MemberDescriptorBase { Member = "400" }, new MemberDescriptorBase { Member = "300" } };
            q.CurrentGrid.Columns[0].TopSets[0].MemberDescriptors = new MemberDescriptorBase[] { new MemberDescriptorBase { Member = "Sales" } };
            var year = new GridItem { Dimension = "Year" };
            // Year is a second column dimension whose members come from the children of Qtr1, so
            // the columns cross Sales with three months.
            year.TopSets[0].MemberDescriptors = new MemberDescriptorBase[] { new MemberDescriptorBase { FilterExpression = "{[Qtr1].CHILDREN}" } };
            q.CurrentGrid.Columns.Add(year);
            // Using the Default alias table makes the rows show Fruit Soda and Cream Soda instead
            // of 400 and 300.
            q.AliasTable = "Default";

            var grid = new XmlDocument();
            // The cast pattern gives null when the provider is of another type, and LoadXml then
            // fails.
            grid.LoadXml(ext.GetDataProvider(ProviderID) is DataProviderEss p ? p.ExecuteMdxForSmartView(q, false) : null);
            // 2 header rows + 2 data rows; 1 row dimension column + 3 (Jan..Mar x Sales) columns.
            Assert.Equal("4", grid.SelectSingleNode("grid/slices/slice/@rows").Value);
            Assert.Equal("4", grid.SelectSingleNode("grid/slices/slice/@cols").Value);
            string[] vals = grid.SelectSingleNode("//vals").InnerText.Split('|');
            // Indexes 4 to 7 are the second header row: a blank above the row dimension column,
            // then the three months.
            Assert.Equal(new[] { " ", "January", "February", "March" }, vals.Skip(4).Take(4));
            // 400 has no data; Cream Soda (300) Sales in Jan = 20 x 10 x 9.5 x 1.
            Assert.Equal(new[] { "Fruit Soda", "#Missing", "#Missing", "#Missing", "Cream Soda", "1900" }, vals.Skip(8).Take(6));
            // The dims list puts the column dimensions first, then the row dimension, then the POV
            // dimension.
            Assert.Equal(new[] { "Measures", "Year", "Product", "Market" }, grid.SelectNodes("grid/dims/dim/@name").Cast<XmlNode>().Select(n => n.Value));
        }

        [Fact]
        public void StoredQueriesRoundTripWithSetsLinksAndCustomMembers()
        {
            Query q = NewQuery();
            q.Connection = new Connection { Server = "localhost", application = "Sample", Cube = "Basic" };
            q.ID = "Q1";
            DimensionTopSetDefinition set = q.CurrentGrid.Rows[0].TopSets[0];
            var sel = new SelectionModule { Name = "f" };
            set.FilterDefinitions.Add(sel);
            // A data filter with a measure and a value of 5, plus a complement link with a named
            // child, so the nested links must survive serialization.
            sel.DataFilter.Condition.Base.Add(Mbr("Measures", "Sales"));
            sel.DataFilter.Condition.ValueForDataFilter = "5";
            sel.ChildLinks.Add(new SetLink { Operation = SetOperation.Complement });
            sel.ChildLinks[0].Child.Add(new SelectionModule { Name = "g" });
            // The custom member is a PctToParent, and the round trip must give back that exact
            // type.
            set.CustMembers.Add(new PctToParent { Name = "pct", ValueDimension = "Measures", ValueMember = "Sales" });
            set.MemberDescriptors = new MemberDescriptorBase[] { Mbr("Product", "100") };
            // The MDX is taken before serialization, so comparing it afterwards checks the whole
            // structure in one assertion.
            string before = q.GetExecutable(true);

            // Serializes a list of queries to a string and reads it back as the same list type.
            var back = (List<Query>)BasicModel.FromString(BasicModel.ToString(new List<Query> { q }), typeof(List<Query>));
            Query b = back.Single();
            Assert.Equal("Q1", b.ID);
            Assert.Equal("Sample", b.Connection.application);
            Assert.Single(b.CurrentGrid.Rows[0].TopSets);
            SelectionModule s = b.CurrentGrid.Rows[0].TopSets[0].FilterDefinitions.Single();
            Assert.Equal(SetOperation.Complement, s.ChildLinks.Single().Operation);
            Assert.Equal("g", s.ChildLinks[0].Child.Single().Name);
            Assert.IsType<PctToParent>(b.CurrentGrid.Rows[0].TopSets[0].CustMembers.Single());
            // Equal MDX means the sets, links, filter condition and custom member all came back in
            // a form that generates the same query.
            Assert.Equal(before, b.GetExecutable(true));
        }
    }
}
