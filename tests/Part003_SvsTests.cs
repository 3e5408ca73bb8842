using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util.remoting.messages;
using oracle.bi.ui.cs.svs.common;
using oracle.bi.ui.cs.svs.datamodel;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.filter;
using oracle.bi.ui.cs.svs.metadata.prompt;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.metadata.table;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.expression;
using oracle.bi.ui.cs.svs.model.tree;
using oracle.bi.ui.cs.svs.security;
using oracle.bi.ui.cs.svs.service;
using Xunit;

namespace Tests
{
    public class Part003_SvsTests
    {
        /// <summary>
        /// Sends obj through the same pack and unpack path as a server reply, as the body of an
        /// AcknowledgeMessage. The cast throws if the decoded body is not a T.
        /// </summary>
        private static T RoundTrip<T>(T obj)
        {
            return (T)((AcknowledgeMessage)Part001_FwkTests.Unpack(new MemoryStream(Part001_FwkTests.Pack(new AcknowledgeMessage { body = obj })))).body;
        }

        // Answers one POST on a free loopback port with the reply (001's test server); returns the connection id.
        private static string Serve(object reply, Action<object[]> seen)
        {
            // The request body must decode to an object array, or the cast fails inside the
            // callback.
            return Part001_FwkTests.Serve(new AcknowledgeMessage { body = reply }, m => seen((object[])m.body));
        }

        /// <summary>
        /// The display name is the name plus a trailing "!", so Nd("home") gives "home!" and an
        /// assert shows which of the two was read.
        /// </summary>
        private static NameDescr Nd(string name)
        {
            return new NameDescr { Name = name, DisplayName = name + "!" };
        }

        [Fact]
        public void ProxiesSendTheirCallAndReturnTypedModels()
        {
            object[] req = null;
            string conn = Serve(new LoginResult { AnalyticsURL = "/analytics", HomeDir = Nd("home"), Locale = "en" }, a => req = a);
            LoginResult login = BISvsManager.GetSecuritySvs(conn).logon("weblogic", "pw");
            // In the request array, slot 0 holds the service class, slot 1 the method and slot 7
            // the argument array.
            Assert.Equal("oracle.bi.nanserver.svs.security.SecuritySvs", req[0]);
            Assert.Equal("logon", req[1]);
            Assert.Equal(new object[] { "weblogic", "pw" }, (object[])req[7]);
            Assert.Equal("/analytics", login.AnalyticsURL);
            Assert.Equal("home!", login.HomeDir.DisplayName);

            // A typed list comes wrapped with its element type, as the server sends it.
            var kidsOut = new List<IMetadataObjDefn> { new FolderDefn { NameDescr = Nd("f") }, new ReportDefn { NameDescr = Nd("r") } };
            // The reply names the list's raw type and element type the way the server sends them.
            // Each element still comes back as its own concrete class, as the asserts below check.
            var info = new GenericTypeInfo { RawType = "flex.messaging.io.ArrayCollection", ElementTypeName = "oracle.bi.nanserver.svs.metadata.MetadataObjDefn" };
            conn = Serve(new GenericResult { ResultType = info, Result = kidsOut }, a => req = a);
            List<IMetadataObjDefn> kids = BISvsManager.GetMetadataSvs(conn).getChildren("/shared", null);
            Assert.Equal("getChildren", req[1]);
            Assert.Equal("/shared", ((object[])req[7])[0]);
            Assert.IsType<FolderDefn>(kids[0]);
            Assert.Equal("r", ((ReportDefn)kids[1]).NameDescr.Name);
        }

        [Fact]
        public void ModelGraphRoundTripsWithNestedDefinitions()
        {
            var cmp = new ComparisonExpression { Op = ComparisonExpression__Operator.EQ, ExprList = new List<Expression> { new ValueExpression { Id = "v" } } };
            var filter = new FilterDefn { Expression = new LogicalExpression { Op = LogicalExpression__Operator.AND, ExprList = new List<Expression> { cmp } }, NameDescr = Nd("flt") };
            // ObjType and the class of ObjDefn are set independently here: a REPORT type holds a
            // filter, and both must come back as sent.
            var objRef = new MetadataObjRef { ObjPath = "/shared/r", ObjType = MetadataObjDefn__Type.REPORT, ObjDefn = filter };

            var back = RoundTrip(objRef);
            Assert.Equal(MetadataObjDefn__Type.REPORT, back.ObjType);
            var f = (FilterDefn)back.ObjDefn;
            Assert.Equal("flt!", f.NameDescr.DisplayName);
            var and = (LogicalExpression)f.Expression;
            Assert.Equal(LogicalExpression__Operator.AND, and.Op);
            var c = (ComparisonExpression)and.ExprList[0];
            Assert.Equal(ComparisonExpression__Operator.EQ, c.Op);
            Assert.Equal("v", ((ValueExpression)c.ExprList[0]).Id);
        }

        [Fact]
        public void ViewDefinitionWritesOwnFieldsInOrderThenBaseAndEnumsByName()
        {
            // Each field gets a distinct marker, so its position in the packed text gives the
            // write order.
            var view = new TableViewDefn { Duid = "D1x", RptViewVers = "R2x", Type = MetadataObjDefn__Type.TABLE_VIEW, Xml = "X3x", NameDescr = Nd("N4x") };
            string text = Encoding.UTF8.GetString(Part001_FwkTests.Pack(new AcknowledgeMessage { body = view }));
            int d = text.IndexOf("D1x"), r = text.IndexOf("R2x"), t = text.IndexOf("TABLE_VIEW"), x = text.IndexOf("X3x"), n = text.IndexOf("N4x");
            // The expected order is Duid, RptViewVers, the type by enum name, Xml, then the base
            // NameDescr. d > 0 also requires something to precede the first field. The text is the
            // failure message.
            Assert.True(d > 0 && d < r && r < t && t < x && x < n, text);
            Assert.Contains("oracle.bi.nanserver.svs.metadata.table.TableViewDefn", text);
            Assert.Equal("X3x", RoundTrip(view).Xml);
            // The fixed ordinals the extension casts from: 34 is the report, 1 a view.
            Assert.Equal(MetadataObjDefn__Type.REPORT, (MetadataObjDefn__Type)34);
            Assert.Equal(MetadataObjDefn__Type.TITLE_VIEW, (MetadataObjDefn__Type)1);
        }

        [Fact]
        public void FilterDescriptorDropsPromptStepsAndCollapsesSingleChild()
        {
            var a = new ValueExpression { Id = "a" };
            var b = new ValueExpression { Id = "b", AppliedFromIntermediatePromptSteps = true };
            var c = new ValueExpression { Id = "c", AppliedFromIntermediatePromptSteps = true };
            var fd = new FilterDefn { Expression = new LogicalExpression { ExprList = new List<Expression> { a, b, c } } };
            var desc = new FilterDescriptor(fd);
            // Only expressions flagged as applied from intermediate prompt steps are returned, and
            // the last one comes first: c, then b.
            Assert.Equal(new Expression[] { c, b }, desc.GetExpressionListFromPromptSteps());
            desc.RemoveIntermediatePromptSteps();
            // With b and c gone, the AND would hold only a, so the filter's expression becomes a
            // itself. The descriptor then gives null for the list.
            Assert.Same(a, fd.Expression);
            Assert.Null(desc.GetExpressionList());
        }

        [Fact]
        public void PromptFindsItsValuesPastAnotherSubjectAreasPrompt()
        {
            Func<string, string, ComparisonExpression> applied = (sa, value) => new ComparisonExpression { AppliedFromIntermediatePromptSteps = true, PromptPrimarySubjectArea = sa,
                ExprList = new List<Expression> { new SQLExpression { Sql = "\"Markets\".\"Region\"" }, new ValueExpression { Value = value } } };
            // Both conditions are on the same column. The first belongs to the HR subject area, so
            // only "East" counts for a Sales prompt.
            var filter = new FilterDefn { Expression = new LogicalExpression { ExprList = new List<Expression> { applied("HR", "Sales"), applied("Sales", "East") } } };
            var prompt = new ColumnFilterPromptDescriptor(new ColumnFilterPromptDefn { SubjectArea = "Sales",
                Formula = new ColumnFormula { Expr = new SQLExpression { Sql = "\"Markets\".\"Region\"" } } });
            Assert.Equal(new object[] { "East" }, prompt.GetPromptSelectedValues(filter));
        }

        [Fact]
        public void MeasureOrderReadsEveryMeasureOfTheColumnEdge()
        {
            // One row, two measures across the columns.
            Func<EdgeType, bool, string[], Edge> edge = (type, measure, ids) => new Edge { Type = type,
                Layers = new List<Layer> { new Layer { EnumPropValueMap = new Dictionary<Layer__LayerProperty, object> { { Layer__LayerProperty.LAYER_ISMEASURE, measure } } } },
                Slices = new Dictionary<CompositeKey, List<Slice>> { { new CompositeKey(-999), ids.Select(id => new Slice { Items = new List<Item> { new Item {
                    // Each id becomes its own slice of one item. The item is flagged as a measure
                    // or not and carries the id as its key value.
                    EnumPropValueMap = new Dictionary<CellProperty, object> { { CellProperty.ITEM_IS_MEASURE, measure }, { CellProperty.KEY_VALUE, id } } } } }).ToList() } } };
            var cube = new CubeDataModelSparse { EdgesMap = new Dictionary<EdgeType, Edge> {
                { EdgeType.ROW_EDGE, edge(EdgeType.ROW_EDGE, false, new[] { "East" }) }, { EdgeType.COLUMN_EDGE, edge(EdgeType.COLUMN_EDGE, true, new[] { "Revenue", "Units" }) } } };
            // The result follows the column edge's slice order. The row edge's item is not a
            // measure and does not appear.
            Assert.Equal(new[] { "Revenue", "Units" }, new CubeDataModelDescriptor(cube).GetMeasureColumnsOrderInCube());
        }

        [Fact]
        public void NullableGetterGivesNullForANullReply()
        {
            // A null reply body must come back from a getter as null, not as an error.
            string conn = Serve(null, a => { });
            var rpd = (RPDMetadataSvs)BIController.GetInstance().GetSvsProvider(typeof(RPDMetadataSvs), conn);
            Assert.Null(rpd.getColumnDataType("/shared/Sales/Revenue", "Sales.Markets.Region"));
        }

        [Fact]
        public void TreeDescriptorAddsChildrenAndPrintsOneTabPerLevel()
        {
            // root and b have no display name, so the printout uses their names.
            var root = new FolderDefn { NameDescr = new NameDescr { Name = "root" } };
            var a = new FolderDefn { NameDescr = Nd("a") };
            var b = new ReportDefn { NameDescr = new NameDescr { Name = "b" } };
            Assert.True(TreeModelDescriptor.AddChild(root, a));
            Assert.True(TreeModelDescriptor.AddChild(a, b));
            // The model wrapper adds no level; display name wins over name.
            Assert.Equal("root\n\ta!\n\t\tb\n", new TreeModelDescriptor(new MetadataTreeModel { Root = root }).ToString());
            // Adding a below the report b throws instead of returning false.
            Assert.Throws<BISvsException>(() => TreeModelDescriptor.AddChild(b, a));
        }
    }
}
