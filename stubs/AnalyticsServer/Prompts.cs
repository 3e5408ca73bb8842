// Stand-in analytics server (see Server.cs): an analysis' prompts (its prompt elements) as
// column filter prompts, their choices, and applying chosen values to the data returned.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using oracle.bi.ui.cs.svs.datamodel;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.svs.metadata.prompt;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.expression;

namespace AnalyticsServer
{
    public partial class Services
    {
        private static XElement Column(XElement analysis, string id)
        {
            return analysis.Elements("column").First(c => (string)c.Attribute("id") == id);
        }

        /// <summary>One prompt step holding a text-field "is equal to" prompt per prompt element (limited="true": its values limited by the other prompts); null without any.</summary>
        private static PromptCollectionDefn PromptCollection(XElement analysis)
        {
            List<PromptDefn> prompts = analysis.Elements("prompt").Select(p =>
            {
                XElement col = Column(analysis, (string)p.Attribute("column"));
                // Each prompt is given a text field and the IN operator, whatever else the prompt
                // element holds; only its column, its limited flag and its default attributes are
                // used.
                return (PromptDefn)new ColumnFilterPromptDefn
                {
                    NameDescr = new NameDescr { Name = (string)col.Attribute("id") },
                    ColumnID = (string)col.Attribute("id"),
                    SubjectArea = (string)analysis.Attribute("subjectArea"),
                    Label = new Caption { Name = (string)col.Attribute("label"), DisplayName = (string)col.Attribute("label") },
                    Formula = new ColumnFormula { Expr = new SQLExpression { Sql = (string)col.Attribute("formula") } },
                    PromptOperator = new PromptOperatorDefn { Operator = PromptOperatorDefn__Operator.IN },
                    ConstrainPrompt = new ConstrainPromptDefn { Type = (bool?)p.Attribute("limited") == true ? ConstrainPromptDefn__ConstrainType.ConstrainPromptDefn__ConstrainType__LIMIT : ConstrainPromptDefn__ConstrainType.None, ConstrainedByFormulaList = new List<ColumnFormula>() },
                    PromptSource = new PromptSourceDefn { PromptChoices = new List<PromptChoiceDefn>() },
                    PromptUIControl = new TextFieldPromptUIControlDefn(),
                    PromptDefaultValues = new PromptDefaultValuesDefn { DefaultValues = p.Attributes("default").Select(d => d.Value).ToList() }
                };
            }).ToList();
            return prompts.Count == 0 ? null : new PromptCollectionDefn { PromptSteps = new List<PromptStepDefn> { new PromptStepDefn { Prompts = prompts } } };
        }

        private XElement Analysis(object reportOrPath)
        {
            oracle.bi.ui.cs.svs.common.MetadataObjRef r = reportOrPath as oracle.bi.ui.cs.svs.common.MetadataObjRef;
            if (r != null)
                ReportType(r.ObjType);
            if (r != null && string.IsNullOrEmpty(r.ObjPath) && r.ObjDefn == null && r.ObjXml != null)
                return Draft(FromXml(r.ObjXml).NameDescr.Name);
            if (r != null && string.IsNullOrEmpty(r.ObjPath) && r.ObjDefn is ReportDefn)
                return Draft(((ReportDefn)r.ObjDefn).NameDescr.Name) ?? Item(((ReportDefn)r.ObjDefn).NameDescr.Name);
            return Item(r != null ? r.ObjPath : (string)reportOrPath);
        }

        /// <summary>getReportPromptDataModels: per prompt the distinct values of its column.</summary>
        private DataModelList PromptModels(object report)
        {
            XElement analysis = Analysis(report);
            return new DataModelList
            {
                DmList = analysis.Elements("prompt").Select((p, i) =>
                {
                    int col = analysis.Elements("column").ToList().IndexOf(Column(analysis, (string)p.Attribute("column")));
                    PromptListDataModel values = new PromptListDataModel
                    {
                        PromptIndexID = i,
                        RuntimeData = (string)analysis.Attribute("name") + "/" + i,
                        Items = Rows(analysis).Select(r => r[col]).Distinct()
                            .Select(v => (ListItem)new PromptListItem { KeyValue = v, DisplayValue = v }).ToList()
                    };
                    promptValues[values.RuntimeData] = values;
                    return (IDataModel)values;
                }).ToList()
            };
        }

        private readonly Dictionary<string, PromptListDataModel> promptValues = new Dictionary<string, PromptListDataModel>();

        /// <summary>getReportPromptValues(runtime data, ...): the values of the prompt that getReportPromptDataModels gave that runtime data.</summary>
        private DataModelList PromptValues(string runtimeData)
        {
            // A runtime data string that no earlier getReportPromptDataModels call stored raises
            // KeyNotFoundException rather than a ServiceException, so the request fails with HTTP
            // 500 instead of an ErrorMessage.
            return new DataModelList { DmList = new List<IDataModel> { promptValues[runtimeData] } };
        }

        /// <summary>
        /// applyPrompt(report, views, selections): the views' cubes holding only the rows whose
        /// prompted columns equal one of the chosen values (the server's all/empty markers keep every row).
        /// </summary>
        private DataModelList ApplyPrompt(object report, List<string> viewNames, GFPSelections selections)
        {
            XElement analysis = Analysis(report);
            List<XElement> cols = analysis.Elements("column").ToList();
            List<Func<string[], bool>> tests = new List<Func<string[], bool>>();
            foreach (KeyValuePair<GFPSelections__PromptId, GFPSelections__PromptValue> sel in selections.PromptValueMap)
            {
                string sql = ((SQLExpression)((GFPSelections__ColumnPromptId)sel.Key).Id.Expr).Sql;
                int col = cols.FindIndex(c => (string)c.Attribute("formula") == sql);
                List<string> values = sel.Value.KeyValues.Select(Convert.ToString).ToList();
                if (col >= 0 && !values.Any(v => v.StartsWith("*)nqgt")))
                    tests.Add(row => values.Contains(row[col]));
            }
            return new DataModelList
            {
                DmList = analysis.Elements("view").Select(v => (string)v.Attribute("name"))
                    .Where(v => viewNames == null || viewNames.Contains(v)).Select(v => (IDataModel)Cube(analysis, v, row => tests.All(t => t(row)))).ToList()
            };
        }

        /// <summary>pageSelect(report, view, page members): the view's cube at the chosen page value.</summary>
        private DataModelList PageSelect(object report, string viewName, QDR pages)
        {
            StaticMemberGroup page = (pages.MemberGroupList ?? new List<StaticMemberGroup>()).FirstOrDefault(g => g.GroupType is ColumnRefExpression);
            string value = page == null ? null : Convert.ToString(((Members)page.Members).MemberValues[0].Value);
            return new DataModelList { DmList = new List<IDataModel> { Cube(Analysis(report), viewName, null, value) } };
        }
    }
}
