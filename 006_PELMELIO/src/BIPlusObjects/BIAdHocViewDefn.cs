/*
 * Holds the definition of an ad hoc table, pivot or chart view and turns it into a report
 * definition through the report editor services held by PELMELIOServiceManager. One of three
 * constructors fills the state: from a saved QueryConnection, from a view already in the report
 * open in the editor, or empty for a new view type with a generated name. Columns arrive either as
 * PresentationColumn objects still to be added, or as criteria ids already in the report.
 * GenerateXML and EditGenerateXML add the pending columns, lay the ids out on the edges, apply
 * filters, subtotals and grand totals, and read back the report XML, building a flattened
 * definition for Excel table and pivot output. RenderView and RefreshView then hand the definition
 * to the table, chart or chart image renderers.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using Oracle.SmartView.Interop.SVRC;
using oracle.bi.ui.cs.svs.editor;
using oracle.bi.ui.cs.svs.editor.report;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.editor.view.chart;
using oracle.bi.ui.cs.svs.editor.view.table;
using oracle.bi.ui.cs.svs.editor.view.pivot;
using oracle.bi.ui.cs.svs.model;
using PELMELIO.Common;
using PELMELIO.Utils;
using oracle.bi.ui.cs.svs.editor.view;
using oracle.bi.ui.cs.svs.editor.filter;
using oracle.bi.ui.cs.svs.metadata.table;
using oracle.bi.ui.cs.svs.datamodel;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.svs.common;
using oracle.bi.ui.cs.svs.model.expression;

namespace PELMELIO.BIPlusObjects
{
    /// <summary>
    /// Instances carry two parallel descriptions of each edge: PresentationColumn lists for columns
    /// picked from metadata that are not yet in the report, and string id lists for columns already
    /// in the report criteria. AddPresentationColumns links them by appending the id returned for
    /// each added column to the matching id list, and the layout code reads the id lists. A null
    /// PresentationColumn and an empty id both mark the measure label position.
    /// </summary>
    public class BIAdHocViewDefn
    {
        /// <summary>
        /// Data model found for this view by InitializeDataModel after the report XML is produced;
        /// every GetReportXML call replaces it.
        /// </summary>
        private DataModel mDatamodel = null;
        private String mViewName = null;
        private String mFormat = null;
        /// <summary>
        /// Last generated or loaded report definition XML; RenderView does nothing while it is null
        /// or empty.
        /// </summary>
        private String mReportDefXML = null;
        /// <summary>
        /// Flattened definition set by CreateFlattenView for Excel table and pivot output, and
        /// copied onto the query connection when one exists.
        /// </summary>
        private String mFlattenXML = null;
        /// <summary>
        /// Grand total flags. Row and column default to on; RetriveSummaryInfo overwrites them from
        /// an existing table or pivot view, and the layout code passes them to
        /// enableTableEdgeSummary.
        /// </summary>
        private Boolean mPageGrandTotal = false;
        private Boolean mSectionGrandTotal = false;
        private Boolean mRowGrandTotal = true;
        private Boolean mColGrandTotal = true;
        private SubjectArea mChosenSubjectArea = null;
        private ViewType mViewType;

        private RenderFormat mRenderFormat;
        private ChartType mChartType;
        private ChartSubType mChartSubType;
        /// <summary>
        /// Saved connection this definition was built from, or null for a new or server-side view.
        /// Its presence picks the render path in RenderView and makes UpdateQueryConnection and
        /// CreateFlattenView write back into it.
        /// </summary>
        private QueryConnection mQueryConnection = null;
        /// <summary>
        /// FilterDefn objects, read from the report by RetrieveFilterInfo or added through
        /// AddToFilters, which CreateFilters replays into the filter editor.
        /// </summary>
        private ArrayList mFilterDefn = new ArrayList();
        /// <summary>
        /// Pending columns per edge. A null entry stands for the measure label and becomes an empty
        /// id when the columns are added.
        /// </summary>
        private List<oracle.bi.ui.cs.svs.metadata.rpd.PresentationColumn> mRowDim = new List<oracle.bi.ui.cs.svs.metadata.rpd.PresentationColumn>();
        private List<oracle.bi.ui.cs.svs.metadata.rpd.PresentationColumn> mColDim = new List<oracle.bi.ui.cs.svs.metadata.rpd.PresentationColumn>();
        private List<oracle.bi.ui.cs.svs.metadata.rpd.PresentationColumn> mMsrDim = new List<oracle.bi.ui.cs.svs.metadata.rpd.PresentationColumn>();
        private List<oracle.bi.ui.cs.svs.metadata.rpd.PresentationColumn> mSectionDim = new List<oracle.bi.ui.cs.svs.metadata.rpd.PresentationColumn>();
        private List<oracle.bi.ui.cs.svs.metadata.rpd.PresentationColumn> mPageDim = new List<oracle.bi.ui.cs.svs.metadata.rpd.PresentationColumn>();
        /// <summary>
        /// Criteria ids per edge, in layout order. An empty string marks where the measure ids go
        /// when the pivot editor lays out the edge.
        /// </summary>
        private List<string> mRowDimIds = new List<string>();
        private List<string> mColDimIds = new List<string>();
        private List<string> mMsrDimIds = new List<string>();
        private List<string> mSectionDimIds = new List<string>();
        private List<string> mPageDimIds = new List<string>();
        /// <summary>
        /// Maps a criteria id to its display label; the empty key holds the measure label text.
        /// Hashtable.Add throws on a key already present, so AddPresentationColumns needs each id,
        /// and at most one measure label, to be new to the table.
        /// </summary>
        private Hashtable mColumnIdColumnFormulaLabelPairs = new Hashtable();
        /// <summary>
        /// Set only by the constructor that loads a view already in the open report.
        /// </summary>
        public readonly Boolean ServerReport = false;
        public const String MSR_ID = "MSRID";
        /// <summary>
        /// Scatter chart axis assignment built by InitializeAxisForScatterChart, keyed by the
        /// measure's position as text; null until then.
        /// </summary>
        private Hashtable mXAxisIds = null;
        private Hashtable mYAxisIds = null;
        private PELMELIOServiceManager mSvsMgr = null;
        /// <summary>
        /// Used here only to write trace messages.
        /// </summary>
        private ISVConnector m_svc = new SVConnectorClass();
        /// <summary>
        /// Column ids that had a displayed subtotal in a view read back by GetEdgeTotal;
        /// ColumHasSubtotal consults it so that regenerated views keep those subtotals.
        /// </summary>
        internal Dictionary<string, AggregationRule> ColSubtotalMap = new Dictionary<string, AggregationRule>();

        public String FlattenXML
        {
            get
            {
                return mFlattenXML;
            }
        }

        public ArrayList FilterDefn
        {
            get
            {
                return mFilterDefn;
            }
        }

        /// <summary>
        /// Copies the id lists of a tabular structure into this definition's id lists. Rows, Pages
        /// and Sections must be non-null, while Columns and Measures may be null; every element
        /// must be a string, since ArrayList.ToArray(typeof(string)) throws on any other type. Ids
        /// are appended, so a second call adds them again.
        /// </summary>
        private void InitColumnsWithTableStructure(BITabularViewStructure TViewStruct)
        {
            RowDimIds.AddRange((string[])TViewStruct.Rows.ToArray(typeof(string)));
            if (TViewStruct.Columns != null )
            { 
                ColDimIds.AddRange((string[])TViewStruct.Columns.ToArray(typeof(string))); 
            }
            PageDimIds.AddRange((string[])TViewStruct.Pages.ToArray(typeof(string)));
            SectionDimIds.AddRange((string[])TViewStruct.Sections.ToArray(typeof(string)));
            if (TViewStruct.Measures != null )
            { 
                MsrDimIds.AddRange((string[])TViewStruct.Measures.ToArray(typeof(string))); 
            }
        }
        /// <summary>
        /// Initialize from query connection information.
        /// </summary>
        /// <param name="qc"></param>
        /// <param name="SvsMgr"></param>
        public BIAdHocViewDefn(QueryConnection qc, PELMELIOServiceManager SvsMgr)
        {
            // Rebuilds the definition from a saved query connection: type, name, XML and format
            // come from the connection, while the subject area, subtotals, grand totals and
            // filters are read from the report editor, which must already hold the matching
            // report.
            mSvsMgr = SvsMgr;
            ReportEditorSvs reportSvs = SvsMgr.ReportEditorSvs;

            // Maintain a object report here
            mQueryConnection = qc;
            // mFlattenXML is still null at this point, so the connection's flattened XML is
            // cleared here; CreateFlattenView writes a new one later.
            mQueryConnection.FlattenXML = FlattenXML;
            mQueryConnection.PagesSelection = null;

            ViewName = qc.ViewName;
            ViewType = qc.VwType;
            ReportDefnXML = qc.DefnXML;
            RenderFormat = qc.RenderFormat;
            ChosenSubjectArea = reportSvs.getSubjectArea();

            switch (ViewType)
            {
                case ViewType.Pivot:
                case ViewType.Table:
                    {
                        // Table and pivot connections carry a BITabularViewStructure, and the cast
                        // throws for any other structure type. The ids are taken as they are, and
                        // the editor's current table or pivot definition supplies subtotal and
                        // grand total settings.
                        BITabularViewStructure tStruct = (BITabularViewStructure)qc.ViewStructure;

                        InitColumnsWithTableStructure(tStruct);

                        TableViewDefn tViewDefn = null;
                        if (ViewType.Table == ViewType)
                        {
                            tViewDefn = (TableViewDefn)reportSvs.getTableEditorSvs().getTableViewDefn(true);
                        } else
                        {
                            tViewDefn = (TableViewDefn)reportSvs.getPivotEditorSvs().getPivotViewDefn(true);
                        }

                        RetriveSummaryInfo(tViewDefn);
                        break;
                    }
                case ViewType.Chart:
                    {
                        // For charts the ids come from the first chart view of the report
                        // definition.
                        RetrieveChartColumnInfo((IMetadataObjDefn)reportSvs.getReportDefn(true));
                        break;
                    }
            }

            // Runs for every view type; unsupported filter models are skipped, but any failure
            // while reading them raises the designer's filter error.
            RetrieveFilterInfo(reportSvs);
        }

        private void Init(PELMELIOServiceManager SvsMgr)
        {
            // Shared start of the two constructors that take no connection: keeps the service
            // manager and takes the subject area currently selected in the report editor.
            mSvsMgr = SvsMgr;
            ReportEditorSvs reportSvs = SvsMgr.ReportEditorSvs;

            ChosenSubjectArea = reportSvs.getSubjectArea();
        }


        public BIAdHocViewDefn(ViewType viewType, PELMELIOServiceManager SvsMgr)
        {
            // A brand-new definition: no columns, filters or query connection, and the default
            // name for the type from GenerateViewName.
            Init(SvsMgr);
            mViewType = viewType;

            mViewName = GenerateViewName(viewType);
        }

        public BIAdHocViewDefn(PELMELIOServiceManager SvsMgr, String ViewName)
        {
            // Loads an existing view by name from the report open in the editor, so the id lists,
            // view type, subtotal info and filters all reflect that report.
            Init(SvsMgr);

            this.mViewName = ViewName;
            ReportEditorSvs reportSvs = SvsMgr.ReportEditorSvs;

            RetrieveViewColumnInfo(reportSvs, mViewName);
            RetrieveFilterInfo(reportSvs);
            ServerReport = true;
        }

        /// <summary>
        /// Returns a fixed default name for each type, with a placeholder for any other type.
        /// InitializeDataModel later uses the name to pick this view's data model out of the
        /// report.
        /// </summary>
        public String GenerateViewName(ViewType viewType)
        {
            switch (viewType)
            {
                case ViewType.Table:
                    return "tableView!1";

                case ViewType.Pivot:
                    return "pivotTableView!1";

                case ViewType.Chart:
                    return "dvtchart!1";
                default:
                    return "noname";
            }
        }

        public String ReportDefnXML
        {
            set
            {
                mReportDefXML = value;
            }
            get
            {
                return mReportDefXML;
            }

        }

        public DataModel Datamodel
        {
            set
            {
                mDatamodel = value;
            }
            get
            {
                return mDatamodel;
            }

        }

        public SubjectArea ChosenSubjectArea
        {
            get
            {
                return mChosenSubjectArea;
            }

            set
            {
                mChosenSubjectArea = value;
            }
        }

        /// <summary>
        /// Setting a new table replaces the one AddPresentationColumns and
        /// AddColumnIds2ColumnLabelPairs write into.
        /// </summary>
        public Hashtable ColumnIdColumnFormulaLabelPairsTable
        {
            get
            {
                return mColumnIdColumnFormulaLabelPairs;
            }

            set
            {
                mColumnIdColumnFormulaLabelPairs = value;
            }
        }

        /// <summary>
        /// Replacing a list through these setters swaps the object that the AddTo methods and the
        /// generate runs read.
        /// </summary>
        public List<PresentationColumn> RowDim
        {
            get
            {
                return mRowDim;
            }

            set
            {
                mRowDim = value;
            }
        }

        public List<PresentationColumn> ColDim
        {
            get
            {
                return mColDim;
            }

            set
            {
                mColDim = value;
            }
        }

        public List<PresentationColumn> MsrDim
        {
            get
            {
                return mMsrDim;
            }

            set
            {
                mMsrDim = value;
            }
        }

        public List<PresentationColumn> SectionDim
        {
            get
            {
                return mSectionDim;
            }

            set
            {
                mSectionDim = value;
            }
        }

        public List<PresentationColumn> PageDim
        {
            get
            {
                return mPageDim;
            }

            set
            {
                mPageDim = value;
            }
        }


        public List<String> RowDimIds
        {
            get
            {
                return mRowDimIds;
            }

            set
            {
                mRowDimIds = value;
            }
        }

        public List<String> ColDimIds
        {
            get
            {
                return mColDimIds;
            }

            set
            {
                mColDimIds = value;
            }
        }

        public List<String> PageDimIds
        {
            get
            {
                return mPageDimIds;
            }

            set
            {
                mPageDimIds = value;
            }
        }

        public List<String> SectionDimIds
        {
            get
            {
                return mSectionDimIds;
            }

            set
            {
                mSectionDimIds = value;
            }
        }

        public List<String> MsrDimIds
        {
            get
            {
                return mMsrDimIds;
            }

            set
            {
                mMsrDimIds = value;
            }
        }

        public Hashtable XAxisIds
        {
            get
            {
                return mXAxisIds;
            }

            set
            {
                mXAxisIds = value;
            }
        }

        public Hashtable YAxisIds
        {
            get
            {
                return mYAxisIds;
            }

            set
            {
                mYAxisIds = value;
            }
        }

        public String ViewName
        {
            get
            {
                return mViewName;
            }

            set
            {
                mViewName = value;
            }
        }

        public String Format
        {
            get
            {
                return mFormat;
            }

            set
            {
                mFormat = value;
            }
        }


        public ViewType ViewType
        {
            get
            {
                return mViewType;
            }

            set
            {
                mViewType = value;
            }
        }

        public RenderFormat RenderFormat
        {
            get
            {
                return mRenderFormat;
            }

            set
            {
                mRenderFormat = value;
            }
        }

        public ChartType ChartType
        {
            get
            {
                return mChartType;
            }

            set
            {
                mChartType = value;
            }
        }

        public ChartSubType ChartSubType
        {
            get
            {
                return mChartSubType;
            }

            set
            {
                mChartSubType = value;
            }
        }


        /// <summary>
        /// The AddTo*Dim methods queue a column for the next generate run; passing null queues the
        /// measure label. A list set to null through its property is recreated first.
        /// </summary>
        public void AddToRowDim(PresentationColumn p)
        {
            if (mRowDim == null)
                mRowDim = new List<PresentationColumn>();
            mRowDim.Add(p);
        }

        public void AddToColDim(PresentationColumn p)
        {
            if (mColDim == null)
                mColDim = new List<PresentationColumn>();
            mColDim.Add(p);
        }

        public void AddToMsrDim(PresentationColumn p)
        {
            if (mMsrDim == null)
                mMsrDim = new List<PresentationColumn>();
            mMsrDim.Add(p);
        }

        public void AddToPageDim(PresentationColumn p)
        {
            if (mPageDim == null)
                mPageDim = new List<PresentationColumn>();
            mPageDim.Add(p);
        }

        public void AddToSectionDim(PresentationColumn p)
        {
            if (mSectionDim == null)
                mSectionDim = new List<PresentationColumn>();
            mSectionDim.Add(p);
        }

        /// <summary>
        /// Queues a filter for CreateFilters; a list set to null is recreated first.
        /// </summary>
        internal void AddToFilters(FilterDefn filterDefnObj)
        {
            if (mFilterDefn == null)
                mFilterDefn = new ArrayList();

            mFilterDefn.Add(filterDefnObj);
        }

        /// <summary>
        /// Adjust the filter at the spcified index
        /// </summary>
        /// <param name="filterDefnObj"></param>
        /// <param name="index"></param>
        internal void AdjustFilter(FilterDefn filterDefnObj, int index)
        {
            // Updates the filter editor in place instead of rebuilding it. When index is past the
            // last existing filter model a new column filter is added, by presentation column for
            // FilterPresentationDefn and by criteria id otherwise. With two filters present, index
            // 2 adds a third while index 1 rewrites the second one's operator and values.
            FilterEditorSvs filterSvs = mSvsMgr.ReportEditorSvs.getCriteriaFilterEditorSvs();
            List<FilterEditorModel__FilterModel> filterModels = filterSvs.getColumnFilterModel();
            List<object> newValues = filterDefnObj.CreateValuesList();
            var comparisonOpCode = filterDefnObj.ComparisonOpCode.GetExpressionOperator();
            if (filterModels.Count <= index)
            {
                if (filterDefnObj is FilterPresentationDefn)
                {
                    var filterPresDefn = (FilterPresentationDefn)filterDefnObj;
                    filterSvs.addColumnFilter(filterPresDefn.PresentationCol, comparisonOpCode, newValues);
                }
                else
                {
                    filterSvs.addColumnFilter(filterDefnObj.GetColumnID(), comparisonOpCode, newValues);
                }
            }
            else
            {
                FilterEditorModel__FilterModel model = filterModels[index];
                // The operator object's runtime type picks the setter; an operator of any other
                // type leaves the current operator and only the values change.
                if (comparisonOpCode is ComparisonExpression__Operator)
                {
                    filterSvs.setSelectedCompOperator(index, (ComparisonExpression__Operator)comparisonOpCode);
                }
                else if (comparisonOpCode is RankExpression__Operator)
                {
                    filterSvs.setSelectedRankOperator(index, (RankExpression__Operator)comparisonOpCode);
                }
                else if (comparisonOpCode is ListExpression__Operator)
                {
                    filterSvs.setSelectedListOperator(index, (ListExpression__Operator)comparisonOpCode);
                }

                filterSvs.setRHSValues(index, newValues);
            }
            // Runs on both paths, so the logical operator of the latest adjusted filter becomes
            // the top-level one.
            filterSvs.setSelectedTopLevelOperator(filterDefnObj.LogicalOp);
        }

        public void setGrandTotals(Boolean row, Boolean col, Boolean page, Boolean section)
        {
            // The row and column values go to enableTableEdgeSummary during layout.
            mRowGrandTotal = row;
            mColGrandTotal = col;
            mPageGrandTotal = page;
            mSectionGrandTotal = section;
        }

        /// <summary>
        /// Add columns to the given edge. An empty id stands for the measure label and is replaced by the measure columns.
        /// </summary>
        private void AddColumnID(PivotEditorSvs svs, List<String> ids, EdgeType type, ReportEditorSvsOpts svsOpts)
        {
            // Works on a copy so the stored id list keeps its empty marker. Only the first empty
            // id is expanded: ids [R1, "", R2] with measures [M1, M2] send [R1, M1, M2, R2] to the
            // editor. Without an empty id the list is passed unchanged.
            List<string> idsCopy = new List<string>(ids);

            for (int i = 0; i < ids.Count; i++)
            {
                if (String.Empty == ids[i])
                {
                    idsCopy.RemoveAt(i);
                    idsCopy.InsertRange(i, MsrDimIds);
                    break;
                }
            }

            // The count test is on the original list, so an edge whose only id is the marker still
            // adds the measure ids.
            if (ids.Count > 0)
            {
                svs.addColumns(idsCopy, (EdgeType?)type, svsOpts);
            }
        }

        private void AddColumnID(TableEditorSvs svs, List<String> ids, EdgeType type, ReportEditorSvsOpts svsOpts)
        {
            // Table layout passes ids as they are; no measure expansion happens here.
            if (ids.Count > 0)
            {
                svs.addColumns(ids, (EdgeType?)type, svsOpts);
            }
        }

        private void AddColumnID(ChartEditorSvs svs, List<String> ids, EdgeType type, Boolean bAddToMeasure, ReportEditorSvsOpts svsOpts)
        {
            if (ids.Count > 0)
            {
                // The measure flag is passed only when the service manager reports support for
                // chart measure columns; otherwise the flag is dropped and the plain overload is
                // used.
                if (mSvsMgr.SupportChartMeasureColumn())
                {
                    svs.addColumns(ids, (EdgeType?)type, bAddToMeasure, svsOpts);
                }
                else
                {
                    svs.addColumns(ids, (EdgeType?)type, svsOpts);
                }
            }
        }
        
        /// <summary>
        /// Add Presentation columns into the current reportEditor
        /// </summary>
        /// <param name="svs"></param>
        private List<String> AddPresentationColumns(ReportEditorSvs svs, List<oracle.bi.ui.cs.svs.metadata.rpd.PresentationColumn> Dims, ref List<String> DimIds, ReportEditorSvsOpts svsOpts)
        {
            // Adds each pending column to the report criteria and records the returned id in both
            // the result and the edge's id list, plus its display name in the label table. The id
            // list is passed by ref to target the field, and ids are appended after any already
            // there. A null column adds the empty marker id and the measure label text instead of
            // calling the editor.
            List<String> ColIds = new List<String>();
            if (Dims.Count > 0)
            {
                foreach (oracle.bi.ui.cs.svs.metadata.rpd.PresentationColumn column in Dims)
                {
                    if (null == column)
                    {
                        // measure label 
                        ColIds.Add(String.Empty);
                        DimIds.Add(String.Empty);
                        mColumnIdColumnFormulaLabelPairs.Add(String.Empty, PELMELIO.Properties.Resources.STR_VW_DESIGNER_MEASURE_LABEL);
                    }
                    else
                    {
                        var ColumnId = svs.addPresentationColumn(column, svsOpts);
                        ColIds.Add(ColumnId);
                        DimIds.Add(ColumnId);
                        mColumnIdColumnFormulaLabelPairs.Add(ColumnId, column.NameDescr.DisplayName);
                    }
                }
            }
            return ColIds;
        }

        /// <summary>
        /// Add columns into the current report. The new id should be added to the right place - Page, Section, Column, Row, Measure 
        /// </summary>
        /// <returns></returns>
        private List<String> AddNewColumns(ReportEditorSvs svs, ReportEditorSvsOpts svsOpts)
        {
            // Returns all new ids in the order they were added. Charts add row, column, measure,
            // page and section columns; tables and pivots add page, section, row, column and
            // measure columns, so criteria columns appear in that sequence.
            List<String> ColIds = new List<String>();

            if (ViewType.Chart == mViewType)
            {
                // Process row dim datacolumn
                ColIds.AddRange(AddPresentationColumns(svs, mRowDim, ref mRowDimIds, svsOpts));
                // Process col dim datacolumn
                ColIds.AddRange(AddPresentationColumns(svs, mColDim, ref mColDimIds, svsOpts));
                // Process msr dim datacolumn
                ColIds.AddRange(AddPresentationColumns(svs, mMsrDim, ref mMsrDimIds, svsOpts));
                // Process page dim datacolumn
                ColIds.AddRange(AddPresentationColumns(svs, mPageDim, ref mPageDimIds, svsOpts));
                // Process section dim datacolumn
                ColIds.AddRange(AddPresentationColumns(svs, mSectionDim, ref mSectionDimIds, svsOpts));
            }
            else
            {
                // For the page, section
                // Process page dim datacolumn
                ColIds.AddRange(AddPresentationColumns(svs, mPageDim, ref mPageDimIds, svsOpts));
                // Process section dim datacolumn
                ColIds.AddRange(AddPresentationColumns(svs, mSectionDim, ref mSectionDimIds, svsOpts));
                // Process row dim datacolumn
                ColIds.AddRange(AddPresentationColumns(svs, mRowDim, ref mRowDimIds, svsOpts));
                // Process col dim datacolumn
                ColIds.AddRange(AddPresentationColumns(svs, mColDim, ref mColDimIds, svsOpts));
                // Process msr dim datacolumn
                ColIds.AddRange(AddPresentationColumns(svs, mMsrDim, ref mMsrDimIds, svsOpts));

            }
            return ColIds;
        }

        /// <summary>
        /// Add the labels of existing columns 
        /// </summary>
        protected void AddColumnIds2ColumnLabelPairs(List<String> colIds)
        {
            // Fills the label table for ids already in the report by looking up each criteria
            // column's display name. Empty marker ids are skipped and ids already present keep
            // their label, so this can follow AddPresentationColumns without duplicate-key errors.
            // Each other id must resolve to a ColumnDefn.
            ReportEditorSvs svs = mSvsMgr.ReportEditorSvs;

            foreach (String id in colIds)
            {
                if (String.Empty == id)
                    continue;
                ColumnDefn column = (ColumnDefn)svs.getCriteriaColumnById(id);
                if (!mColumnIdColumnFormulaLabelPairs.ContainsKey(id))
                    mColumnIdColumnFormulaLabelPairs.Add(id, column.NameDescr.DisplayName);
            }
        }


        internal void InitializeColumnLablePairs()
        {
            // Covers every edge, including ids from a query connection or an existing view that
            // never went through AddPresentationColumns.
            AddColumnIds2ColumnLabelPairs(RowDimIds);
            AddColumnIds2ColumnLabelPairs(ColDimIds);
            AddColumnIds2ColumnLabelPairs(PageDimIds);
            AddColumnIds2ColumnLabelPairs(SectionDimIds);
            AddColumnIds2ColumnLabelPairs(MsrDimIds);
        }


        /// <summary>
        /// Currently, we only supported non named filter. 
        /// </summary>
        private bool IsSupportedFilter(FilterEditorModel__FilterModel filter)
        {
            // A filter is kept only if it has selected values and at least one of a comparison,
            // list or rank operator set; a null filter or one with no operator is rejected.
            if (null == filter || null == filter.SelectedValues)
                return false;

            if (!filter.SelectedCompOperator.HasValue)
            {
                if (!filter.SelectedListOperator.HasValue)
                {
                    if (!filter.SelectedRankOperator.HasValue)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Retrieve the filter info from the existing criteria filter
        /// </summary>
        /// <param name="svs"></param>
        internal void RetrieveFilterInfo(ReportEditorSvs svs)
        {
            try
            {
                // Any failure, from the editor calls or from building a FilterModelDefn, is traced
                // with its original message and rethrown as one exception carrying the designer's
                // filter text. Supported filters are appended to whatever is already in the list.
                FilterEditorSvs filterSvs = svs.getCriteriaFilterEditorSvs();
                List<FilterEditorModel__FilterModel> filterModels = filterSvs.getColumnFilterModel();
                foreach (FilterEditorModel__FilterModel filter in filterModels)
                {
                    if (IsSupportedFilter(filter))
                    {
                        mFilterDefn.Add(new FilterModelDefn(filter));
                    }
                }
            } catch (Exception e)
            {
                m_svc.Trace("OBIEE:BIAdhHocViewDefn:RetrieveFilterInfo failed because" + e.Message, TraceLevel.TRACE_ERROR);
                throw new Exception(Properties.Resources.STR_VW_DESIGNER_ERR_FILTER_NO_SUPPORT);
            }
        }

        /// <summary>
        /// Retrieve the grand total info from the table definition
        /// </summary>
        /// <param name="tableDefn"></param>
        private void RetriveSummaryInfo(oracle.bi.ui.cs.svs.metadata.table.TableViewDefn tableDefn)
        {
            // Row and column grand totals are taken from the view. The page and section calls
            // discard their results; they run to record subtotaled columns of those edges in
            // ColSubtotalMap.
            RowGrandTotal = GetEdgeTotal(tableDefn, EdgeType.ROW_EDGE);
            ColGrandTotal = GetEdgeTotal(tableDefn, EdgeType.COLUMN_EDGE);

            GetEdgeTotal(tableDefn, EdgeType.PAGE_EDGE);
            GetEdgeTotal(tableDefn, EdgeType.SECTION_EDGE);
        }

        /// <summary>
        /// Retrieve the edge total info from the table definition
        /// </summary>
        /// <param name="tableDefn"></param>
        private Boolean GetEdgeTotal(oracle.bi.ui.cs.svs.metadata.table.TableViewDefn tableDefn, EdgeType edgeType)
        {
            // Walks the first edge of the requested type through its layers and levels. Every
            // displayed subtotal on a level records that layer's column id in ColSubtotalMap.
            // Returns true when that edge lists at least one displayed grand total, and false when
            // it lists none, lacks the list, or no edge of that type exists.
            List<IEdgeBase> edges = tableDefn.Edges;
            if (null != edges)
            {
                foreach (IEdgeBase edgeI in edges)
                {
                    EdgeDefn edge = (EdgeDefn)edgeI;
                    if (edgeType == edge.Type)
                    {
                        foreach (ILayerBase layerI in edge.Layers)
                        {
                            LayerDefn layer = (LayerDefn)layerI;
                            List<ILevelBase> levels = layer.Levels;
                            if (null != levels)
                            {
                                foreach (ILevelBase levelI in levels)
                                {
                                    LevelDefn level = (LevelDefn)levelI;
                                    List<IDisplaySubTotal> subtotals = level.DisplaySubTotals;
                                    if (null != subtotals)
                                    {
                                        foreach (IDisplaySubTotal subtotalI in level.DisplaySubTotals)
                                        {
                                            oracle.bi.ui.cs.svs.metadata.table.LevelDefn__DisplaySubTotalDefn subtotal = (oracle.bi.ui.cs.svs.metadata.table.LevelDefn__DisplaySubTotalDefn)subtotalI;
                                            // Each displayed subtotal sets an entry keyed by the
                                            // layer's column id. A column id that shows up more
                                            // than once keeps a single entry.
                                            ColSubtotalMap[layer.ColumnID] = oracle.bi.ui.cs.svs.model.AggregationRule.AGGR_SUM;
                                        }
                                    }
                                }
                            }
                        } // for
                        if (null != edge.DisplayGrandTotals && edge.DisplayGrandTotals.Count > 0)
                            return true;
                        else
                            return false;
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Appends the source ids to the target; a null on either side adds nothing.
        /// </summary>
        private void InsertStringList(List<string> destList, List<string> srcList)
        {
            if (null != srcList && null != destList)
            {
                destList.AddRange(srcList);
            }
        }

        /// <summary>
        /// Retrieve view column information
        /// </summary>
        /// <param name="svs">ReportEditorSvs</param>
        /// <param name="ViewName">View Name</param>
        internal void RetrieveViewColumnInfo(ReportEditorSvs svs, String ViewName)
        {
            // Searches the report's views for the one named ViewName and reads its layout by
            // definition type. The search stops at the first name match whatever its type, and a
            // name that matches nothing leaves the lists and view type untouched.
            IReportDescriptor reportDescr = (IReportDescriptor)MetadataDescriptor.create((IMetadataObjDefn)svs.getReportDefn(true));

            List<IView> views = reportDescr.GetViews();
            if (null != views)
            {
                foreach (IView viewI in views)
                {
                    IViewDescriptor viewDescr = (IViewDescriptor)MetadataDescriptor.create((ViewDefn)viewI);
                    if (viewDescr.GetName() == ViewName)
                    {
                        MetadataObjDefn objDefn = viewDescr.GetMetadataObjDefn();
                        if (objDefn is oracle.bi.ui.cs.svs.metadata.pivot.PivotViewDefn)
                        {
                            // Pivot views go through a BITabularViewStructure so rows, columns,
                            // pages, sections and measures are all captured; subtotals and grand
                            // totals then come from the editor's pivot definition.
                            BITabularViewStructure tStruct = new BITabularViewStructure(ViewType.Pivot);
                            tStruct.UpdateTabularViewStructure((ViewDescriptor)viewDescr);

                            InitColumnsWithTableStructure(tStruct);
                            mViewType = ViewType.Pivot;
                            PivotEditorSvs tSvs = svs.getPivotEditorSvs();
                            RetriveSummaryInfo((TableViewDefn) tSvs.getPivotViewDefn(true));
                            break;
                        }
                        else if (objDefn is oracle.bi.ui.cs.svs.metadata.table.TableViewDefn)
                        {
                            mViewType = ViewType.Table;
                            TableEditorSvs tSvs = svs.getTableEditorSvs();

                            // For tables only row, page and section ids are read from the table
                            // editor; the column and measure id lists are left as they are.
                            InsertStringList(RowDimIds, tSvs.getViewColumnIds(EdgeType.ROW_EDGE));
                            InsertStringList(PageDimIds, tSvs.getViewColumnIds(EdgeType.PAGE_EDGE));
                            InsertStringList(SectionDimIds, tSvs.getViewColumnIds(EdgeType.SECTION_EDGE));

                            RetriveSummaryInfo((TableViewDefn)tSvs.getTableViewDefn(true));
                            break;
                        } else if ( objDefn is oracle.bi.ui.cs.svs.metadata.chart.BaseGraphViewDefn ||
                                    objDefn is oracle.bi.ui.cs.svs.metadata.chart.ChartViewDefn)
                        {
                            // Both graph definition types are read through a chart view
                            // descriptor.
                            mViewType = ViewType.Chart;
                            RetrieveChartColumnInfo((ChartViewDescriptor)MetadataDescriptor.create((IMetadataObjDefn)objDefn));
                            break;
                        }
                        break;
                    }
                }
            }
        }



        /// <summary>
        /// Maps chart selections onto edge ids: categories become row ids, series generators column
        /// ids, measure columns measure ids, section categories section ids and page columns page
        /// ids. Chart type and subtype are converted from the descriptor's display values by
        /// Utility. Ids are appended to the existing lists.
        /// </summary>
        internal void RetrieveChartColumnInfo(ChartViewDescriptor chartViewDescr)
        {
            // ColumnId from the graph element
            mChartType = Utility.ConvertChartDisplayToChartType(chartViewDescr.GetChartType());
            mChartSubType = Utility.ConvertChartDisplayToChartSubType(chartViewDescr.GetChartSubtype());
            oracle.bi.ui.cs.svs.metadata.chart.BaseGraphViewDefn graph = chartViewDescr.GetChartViewDefn();

            foreach (var cat in graph.ChartSelections.Categories)
            {
                RowDimIds.Add(cat.ColumnId);
            }

            foreach (var ser in graph.ChartSelections.SeriesGenerators)
            {
                ColDimIds.Add(ser.ColumnId);
            }

            foreach (var meSre in graph.ChartSelections.MeasureColumns)
            {
                MsrDimIds.Add(meSre.ColumnId);
            }

            // A chart without a section selection leaves the section ids unchanged.
            var sections = graph.ChartSelections.Section;
            if (null != sections)
            {
                foreach (var cat in sections.Categories)
                {
                    SectionDimIds.Add(cat.ColumnId);
                }
            }

            PageDimIds.AddRange(graph.ChartSelections.PageColumns);
        }

        internal void RetrieveChartColumnInfo(IMetadataObjDefn mdDefn)
        {
            // Reads only the first view whose descriptor is a ChartViewDescriptor; a report with
            // no chart view leaves the definition unchanged.
            List<IView> views = ((oracle.bi.ui.cs.svs.metadata.IReportDescriptor)MetadataDescriptor.create(mdDefn)).GetViews();
            if (null != views)
            {
                foreach (IView viewI in views)
                {
                    oracle.bi.ui.cs.svs.metadata.IViewDescriptor viewDescr = (oracle.bi.ui.cs.svs.metadata.IViewDescriptor)MetadataDescriptor.create((ViewDefn)viewI);
                    if (viewDescr is ChartViewDescriptor)
                    {
                        RetrieveChartColumnInfo((ChartViewDescriptor)viewDescr);
                        break;
                    }
                }
            }
        }

        protected void InitializeAxisForScatterChart()
        {
            // Alternates measure ids between axes by position: even positions go to X and odd ones
            // to Y, keyed by the position as text. Measures [A, B, C] give X {0: A, 2: C} and Y
            // {1: B}. With no measures both tables keep their previous value.
            if (MsrDimIds.Count > 0)
            {
                mXAxisIds = new Hashtable();
                mYAxisIds = new Hashtable();
                for (int i = 0; i < MsrDimIds.Count; i++)
                {
                    if (i % 2 == 0)
                    {
                        mXAxisIds.Add(i.ToString(), MsrDimIds[i]);
                    }
                    else
                    {
                        mYAxisIds.Add(i.ToString(), MsrDimIds[i]);
                    }
                }
            }
        }

        protected void SetChartEditorSubType(ChartEditorSvs cSvs)
        {
            // Only these five subtypes are set on the editor; any other subtype leaves the
            // editor's current selection.
            switch (mChartSubType)
            {
                case ChartSubType.STACKED:
                    cSvs.setSelectedChartViewSubType(ChartViewSubType.STACKED);
                    break;
                case ChartSubType.HUNDRED_PCT_STACKED:
                    cSvs.setSelectedChartViewSubType(ChartViewSubType.HUNDRED_PCT_STACKED);
                    break;
                case ChartSubType.HORIZONTAL_STACKED:
                    cSvs.setSelectedChartViewSubType(ChartViewSubType.HORIZONTAL_STACKED);
                    break;
                case ChartSubType.HORIZONTAL:
                    cSvs.setSelectedChartViewSubType(ChartViewSubType.HORIZONTAL);
                    break;
                case ChartSubType.HORIZONTAL_HUNDRED_PCT_STACKED:
                    cSvs.setSelectedChartViewSubType(ChartViewSubType.HORIZONTAL_HUNDRED_PCT_STACKED);
                    break;
            }
        }

        protected void GenerateChartXML(ReportEditorSvs svs, ReportEditorSvsOpts viewEdsvsOpts)
        {
            ChartEditorSvs cSvs = svs.getChartEditorSvs();

            // Chart types outside this list, bubble among them, leave the selected chart type as
            // it is. The type is set before CreateChart lays out the columns, and the subtype
            // after it.
            switch (mChartType)
            {
                case ChartType.BAR:
                    svs.setSelectedChartViewType(ChartViewType.BAR);
                    break;
                case ChartType.LINE:
                    svs.setSelectedChartViewType(ChartViewType.LINE);
                    break;
                case ChartType.AREA:
                    svs.setSelectedChartViewType(ChartViewType.AREA);
                    break;
                case ChartType.PIE:
                    svs.setSelectedChartViewType(ChartViewType.PIE);
                    break;
                case ChartType.SCATTER:
                    svs.setSelectedChartViewType(ChartViewType.SCATTER);
                    break;
            }

            CreateChart(svs, viewEdsvsOpts);
            SetChartEditorSubType(cSvs);
        }

        private String GetReportXML(ReportEditorSvs svs, ReportEditorSvsOpts svsOpts, RenderFormat renderFormat, bool bIsEdit = false)
        {
            // Get the opened ReportObj XML
            String definitionXML = svs.getReportXML(true);
            // The data model is fetched first, so an empty result throws before any flattening.
            // For Excel pivot output every measure id must map to a RegularColumnDefn whose data
            // type BITableView.ValidatePivotTableMeasureType accepts. Only Excel table and pivot
            // formats build the flattened view, with the edit flag passed through.
            InitializeDataModel(definitionXML);

            if (RenderFormat.ExcelPivot == RenderFormat || RenderFormat.ExcelTable == RenderFormat)
            {
                if (RenderFormat.ExcelPivot == RenderFormat)
                {
                    foreach (string columnId in MsrDimIds)
                    {
                        var colDefn = svs.getCriteriaColumnById(columnId);
                        BITableView.ValidatePivotTableMeasureType((DataType)((RegularColumnDefn)colDefn).RpdDataType.Value);
                    }
                }
                CreateFlattenView(definitionXML, svs, svsOpts, bIsEdit);
            }

            return definitionXML;
        }


        /// <summary>
        /// Create the layout for the report. The UI is similar to OracleBIEE AdHoc Layout user interface.
        /// The flow of where are the layouts created are as following.
        /// 1/ The page, section dim are to connected to table editor
        /// 2/ The row, col are to connected to pivot editor
        /// 3/ All measure columns are to connected to the pivot
        /// 4/ if there is no ExcelPivot format, we should add all measures to table (pivot) edge
        /// </summary>
        /// <param name="svs">ReportEditorSvs for reportEditor</param>
        /// <param name="svsOpts">UpdateTableOpts</param>
        public String GenerateXML(ReportEditorSvs svs, ReportEditorSvsOpts svsOpts, out String ErrorMessageStr)
        {
            // Rebuilds the report from nothing: the editor is torn down and reinitialized, the
            // subject area set, pending columns added, filters applied and the view of the chosen
            // type laid out before the XML is read back. ErrorMessageStr is always returned empty;
            // failures surface as exceptions.
            RPDMetadataSvsOpts metadataSvsOpts = new RPDMetadataSvsOpts();
            metadataSvsOpts.Lazy = false;
            RPDMetadataSvs metadataSvs = mSvsMgr.RPDMetadataSvs;

            String strReportXML = ""; ErrorMessageStr = "";

            // A hard reset is required: the existing report is replaced by a new one.
            svs.deinitialize();
            svsOpts.Stateful = true;
            svs.initialize(svsOpts);

            // The subject area captured by a constructor is set before any column is added.
            svs.setSubjectArea(MetadataDescriptor.GetName(mChosenSubjectArea));
            // First things first. Set Displayed Columns (Crosstab Layout: calls it axis)
            // Then, have to insert and move the columns

            List<String> colIds = AddNewColumns(svs, svsOpts);

            var pageDimCount = mPageDim.Count;
            var sectionDimCount = mSectionDim.Count;

            var rowDimIdsCount = mRowDim.Count;
            var colDimIdsCount = mColDim.Count;
            var measureDimIdsCount = mMsrDim.Count;

            // Filters come from mFilterDefn; failures inside CreateFilters are swallowed, so a bad
            // filter does not stop generation.
            FilterEditorSvs filterSvs = svs.getCriteriaFilterEditorSvs();
            CreateFilters(filterSvs);

            ReportEditorSvsOpts viewEdsvsOpts = new ReportEditorSvsOpts();
            // ParseAllModels, Stateful and a -1 insert position are set on the shared options,
            // which CreatePivotTabel and GetReportXML receive; the table and chart branches use
            // the fresh viewEdsvsOpts instead.
            svsOpts.ParseAllModels = true;
            svsOpts.Stateful = true;
            ((ViewEditorSvsOpts)svsOpts).InsertColumnsBefore = -1;


            // Charts skip the default views; CreateChart lays out the chart's own columns.
            if (ViewType.Chart != mViewType)
            {
                svs.createDefaultViews();
            }

            switch (mViewType)
            {       
                case ViewType.Table:
                    {
                        svs.setSelectedTabularViewType(TabularViewType.TABLE);
                        TableEditorSvs tSvs = svs.getTableEditorSvs();
                        // Page and section ids are moved from the row edge to their own edges.
                        if (mPageDimIds.Count > 0)
                        {
                            tSvs.moveColumns(mPageDimIds, EdgeType.ROW_EDGE, EdgeType.PAGE_EDGE, viewEdsvsOpts);
                        }
                        if (mSectionDimIds.Count > 0)
                        {
                            tSvs.moveColumns(mSectionDimIds, EdgeType.ROW_EDGE, EdgeType.SECTION_EDGE, viewEdsvsOpts);
                        }
                        // Subtotals are skipped for Excel table output; otherwise the row, page
                        // and section edges get them. Only the row grand total applies to a table.
                        if (RenderFormat != RenderFormat.ExcelTable)
                        {
                            SetSubTotals(tSvs, EdgeType.ROW_EDGE, mRowDim, mRowDimIds);
                            SetSubTotals(tSvs, EdgeType.PAGE_EDGE, mPageDim, mPageDimIds);
                            SetSubTotals(tSvs, EdgeType.SECTION_EDGE, mSectionDim, mSectionDimIds);
                        }
                        tSvs.enableTableEdgeSummary(EdgeType.ROW_EDGE, mRowGrandTotal);
                    }
                    break;
                case ViewType.Pivot:
                    {
                        svs.setSelectedTabularViewType(TabularViewType.PIVOT);
                        CreatePivotTabel(svs, svsOpts);
                    }
                    break;
                case ViewType.Chart:
                    {
                        GenerateChartXML(svs, viewEdsvsOpts);
                    }
                    break;
            }

            // Reads the XML, loads the data model and, for Excel formats, builds the flattened
            // view before the XML is stored as the definition.
            strReportXML = GetReportXML(svs, svsOpts, RenderFormat);

            ReportDefnXML = strReportXML;
            ErrorMessageStr = "";

            return strReportXML;
        }

        private void InitializeDataModel(String reportXML)
        {
            // Asks the service manager for the data models of this report limited to this view,
            // then picks the one named mViewName. Throws the empty-result message when the request
            // returns no results or the model is typed NOROWS; a model with no type is accepted.
            List<String> viewNames = new List<string>(new string[] { mViewName });

            MetadataObjRef reportRef = new MetadataObjRef();
            reportRef.ObjXml = reportXML;
            reportRef.ObjType = MetadataObjDefn__Type.REPORT;

            DataModelList dataModelList = mSvsMgr.GetDataModelList(reportRef, viewNames, RenderFormat.Default);

            IAsyncInvocResult result = dataModelList.InvocResult;
            if (AsyncInvocResultStatus.NO_RESULTS == result.Status)
                throw new Exception(Properties.Resources.STR_JBPS_EMPTY_RESULT);
            mDatamodel = PELMELIOServiceManager.SearchModel(dataModelList, mViewName);

            if (null != mDatamodel.Type)
            {
                // Filtered chart
                if ( mDatamodel.Type == DataModelType.NOROWS ) 
                    throw new Exception(Properties.Resources.STR_JBPS_EMPTY_RESULT);
            }


        }

        #region Subtotals methods
        private Boolean ColumHasSubtotal(String id)
        {
            // True when GetEdgeTotal recorded a displayed subtotal for the id.
            Boolean bSubtotal = false;
            if (ColSubtotalMap.ContainsKey(id))
            {
                bSubtotal = true;
            }
            return bSubtotal;
        }
        // Key is mRowDimIds, mColDimIds
        private delegate void enableTableColumnSummary(EdgeType? p0, System.String p1, Boolean p2);

        /// <summary>
        /// Switches the column summary on or off for columns of one edge through the supplied
        /// editor call, with ColumHasSubtotal as the flag. Measure labels and columns that are
        /// aggregatable or hierarchical get no call. The id is taken from the id list at the
        /// PresentationColumn's position, so both lists must line up index by index, as they do
        /// when the ids came from AddPresentationColumns.
        /// </summary>
        private void SetSubTotals(EdgeType edgeType, List<PresentationColumn> pColList, List<String> pColIdList, enableTableColumnSummary EnableSummaryCall)
        {
            // Dont process for measure dimension ids.
            // they are arranged in a different manner 
            for (int columnIndex = 0; columnIndex < pColList.Count - 1; columnIndex++)
            {
                var pColumn = pColList[columnIndex];
                if (null == pColumn) // measure label
                    continue;

                // Only plain attribute columns get a summary: those that are neither aggregatable
                // (measures) nor hierarchical. The subtotal flag is looked up by column id,
                // matching the keys of ColSubtotalMap.
                if (pColumn.Aggregatable == false && pColumn.Hierarchical == false)
                {
                    EnableSummaryCall(edgeType, pColIdList[columnIndex], ColumHasSubtotal(pColIdList[columnIndex]));
                }
            }

            // The presentationCol in PageDim, RowDim and ColDim might not be set even if the presentColIds does for Calc Items
            if (null == pColList || 0 == pColList.Count)
            {
                // Without PresentationColumns, as for a view loaded from a report, the criteria
                // descriptor decides by id whether a column is a measure or hierarchical; an
                // unknown answer counts as no.
                for (int columnIndex = 0; columnIndex < pColIdList.Count - 1; columnIndex++)
                {
                    var pColumnId = pColIdList[columnIndex];
                    if ( String.Empty == pColumnId ) // MSRID
                        continue;

                    ReportEditorSvs reportSvs = mSvsMgr.ReportEditorSvs;
                    IReportDescriptor descr = (IReportDescriptor)oracle.bi.ui.cs.svs.metadata.MetadataDescriptor.create((IMetadataObjDefn)reportSvs.getReportDefn(true));
                    ICriteriaDescriptor critDescr = descr.GetCriteriaDescriptor();


                    if (!critDescr.IsMeasureColumn(pColumnId).GetValueOrDefault() && !critDescr.IsHierarchicalColumn(pColumnId).GetValueOrDefault())
                    {
                        EnableSummaryCall(edgeType, pColumnId, ColumHasSubtotal(pColumnId));
                    }
                }
            }

        }

        private void SetSubTotals(TableEditorSvs tblEditorSvs, EdgeType edgeType, List<PresentationColumn> pColList, List<String> pColIdList)
        {
            // Adapts the table editor's summary call to the shared delegate so table and pivot
            // editors share one loop.
            SetSubTotals(edgeType, pColList, pColIdList, new enableTableColumnSummary(tblEditorSvs.enableTableColumnSummary));
        }

        private void SetSubTotals(oracle.bi.ui.cs.svs.editor.view.pivot.PivotEditorSvs pivottblEditorSvs, EdgeType edgeType, List<PresentationColumn> pColList, List<String> pColIdList)
        {
            SetSubTotals(edgeType, pColList, pColIdList, new enableTableColumnSummary(pivottblEditorSvs.enableTableColumnSummary));
        }

        #endregion Subtotals methods

        /// <summary>
        /// Create filter object model and then add to the filter edgde
        /// </summary>
        /// <param name="filterSvs">Filter editor Svs</param>
        private void CreateFilters(FilterEditorSvs filterSvs)
        {
            // Replays each stored filter into the filter editor, by presentation column for
            // FilterPresentationDefn and by criteria id otherwise. A filter whose operator
            // converts to null is skipped. The try wraps the whole loop, so an exception drops
            // that filter and every later one without a message. The top-level logical operator
            // ends up as that of the last filter added.
            try
            {
                foreach (FilterDefn filterDefnObj in mFilterDefn)
                {
                    var values = filterDefnObj.CreateValuesList();
                    FilterPresentationDefn filterPresDefn = filterDefnObj as FilterPresentationDefn;

                    var compareOp = filterDefnObj.ComparisonOpCode.GetExpressionOperator();
                    if (null != compareOp)
                    {
                        if (null != filterPresDefn)
                        {
                            filterSvs.addColumnFilter(filterPresDefn.PresentationCol, compareOp, values);
                        } else
                        {
                            filterSvs.addColumnFilter(filterDefnObj.GetColumnID(), compareOp, values);
                        }
                        filterSvs.setSelectedTopLevelOperator(filterDefnObj.LogicalOp);
                    }
                }
            }
            catch (Exception)
            {
                // Filters that cannot be created are ignored
            }
        }

        public List<NameValuePair> Serialize()
        {
            // Describes the definition as name-value pairs, with enums turned to text by EnumUtils
            // and each edge given by GetDims. Only pending PresentationColumns appear, so ids
            // already in a report are not listed.
            return new List<NameValuePair>()
            {
                 new NameValuePair("ViewName", mViewName)
                ,new NameValuePair("ViewType", EnumUtils.ConvertToText(mViewType))
                ,new NameValuePair("ChartType", EnumUtils.ConvertToText(mChartType))
                ,new NameValuePair("ChartSubType", EnumUtils.ConvertToText(mChartSubType))
                ,new NameValuePair("RenderFormat", EnumUtils.ConvertToText(mRenderFormat))
                ,new NameValuePair("Page", GetPageDims())
                ,new NameValuePair("Section", GetSectionDims())
                ,new NameValuePair("Row", GetRowDims())
                ,new NameValuePair("Column", GetColDims())
                ,new NameValuePair("Measure", GetMsrDims())
            };
        }

        private String GetDims(List<PresentationColumn> colDim)
        {
            // Joins the columns' NameDescr.Name values, each followed by a space, skipping
            // measure-label nulls: Year and Region give "Year Region ". A null or empty list gives
            // an empty string.
            String strDetails = "";
            // Set NameDescr DISPLAY_NAME
            if ((null != colDim) && (colDim.Count > 0))
            {
                foreach (var c in colDim)
                {
                    if (null != c)
                        strDetails += (c.NameDescr.Name + " ");
                }
            }
            return strDetails;
        }

        private String GetMsrDims() { return GetDims(mMsrDim); }
        private String GetColDims() { return GetDims(mColDim); }
        private String GetRowDims() { return GetDims(mRowDim); }
        private String GetSectionDims() { return GetDims(mSectionDim); }
        private String GetPageDims() { return GetDims(mPageDim); }

        internal void RenderView(ISVObject2 selectObj)
        {
            // Nothing happens until a report definition exists. Table and pivot views go to
            // BITableView, built from the connection when there is one and from this definition
            // otherwise. Excel charts use BIChart, refreshing from the connection or inserting
            // from this layout; other chart formats use BIChartImage.
            if (String.IsNullOrEmpty(ReportDefnXML))
                return;

            Boolean bQueryConnection = false;
            if (null != mQueryConnection)
            {
                bQueryConnection = true;
            }

            switch (ViewType)
            {
                case ViewType.Table:
                case ViewType.Pivot:
                    {
                        BITableView o;
                        if (false == bQueryConnection)
                        {
                            o = new BITableView(mSvsMgr, this);
                        }
                        else
                        {
                            o = new BITableView(mSvsMgr, this.mQueryConnection);
                        }
                        o.Insert(this, bQueryConnection);
                        break;
                    }
                case ViewType.Chart:
                    {
                        if (RenderFormat.ExcelChart == RenderFormat)
                        {
                            if (true == bQueryConnection)
                            {
                                BIChart o = new BIChart(mSvsMgr, mQueryConnection);
                                o.Refresh(this);
                            }
                            else
                            {
                                BIChart o = new BIChart(mSvsMgr, this);
                                o.InsertUsingLayout(this);
                            }
                        }
                        else
                        {
                            if (false == bQueryConnection)
                            {
                                BIChartImage o = new BIChartImage(mSvsMgr, this);
                                o.Insert(this);
                            }
                            else
                            { 
                                // Attach the query connection to the custom data of the selected object
                                // so that the refresh context can be retrieved later

                                selectObj.CustomData = mQueryConnection.Serialize();
                                // The selected object must be an ISVImage here; the cast throws
                                // otherwise.
                                BIChartImage o = new BIChartImage(mSvsMgr, (ISVImage)selectObj);

                                o.Refresh();
                            }
                        }
                        break;
                    }

            }
        }

        internal void RefreshView(PELMELIOServiceManager _Provider)
        {
            // Unlike RenderView, every renderer is built from this definition with the given
            // provider, whether or not a query connection exists.
            switch (ViewType)
            {
                case ViewType.Pivot:
                case ViewType.Table:
                    {
                        BITableView o = new BITableView(_Provider, this);
                        o.Refresh();
                        break;
                    }
                case ViewType.Chart:
                    {
                        if (RenderFormat.ExcelChart == RenderFormat)
                        {
                            BIChart o = new BIChart(_Provider, this);
                            o.Refresh();
                        }
                        else
                        {
                            BIChartImage o = new BIChartImage(_Provider, this);
                            o.Refresh();
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// DataEdge contains column Msr, Row, Col.  Column Msr can occur in all three edges
        /// Other dims (Page, Section) includes one subtypes (Column, ValueColumn, Range, Calculated Item)
        /// The other three dims (Msr, Row, Col) includes two subtypes (Column, ValueColumn)
        /// Column - PresentationColumn, VolumeColumn - MSRID
        /// </summary>
        internal ValidateResponse Validate()
        {
            // Collects errors and warnings instead of stopping at the first. Errors clear isValid,
            // while warnings leave it as it is, since ANDing with true changes nothing. Counts
            // come from CheckNumberOfColumns, so pending columns and ids both count.
            ValidateResponse response = new ValidateResponse();
            response.isValid = true;
            switch (mViewType)
            {
                case ViewType.Table:
                    {
                        if (false == CheckNumberOfColumns(EdgeType.ROW_EDGE, 1))
                        {
                            response.AddError(Properties.Resources.STR_VW_DESIGNER_ERR_MUSTHAVEONECOL_IN_ROW);
                            response.isValid = false;
                        }

                        // Column or measure columns on a table raise only a warning that they go
                        // to the row edge.
                        if (CheckNumberOfColumns(EdgeType.COLUMN_EDGE, 1) ||
                            CheckNumberOfColumns(EdgeType.MEASURE_EDGE, 1)
                            )
                        {
                            response.AddWarning(Properties.Resources.STR_VW_DESIGNER_WARN_COL_MSR_MOVEDTO_ROW);
                            response.isValid &= true;
                        }

                        if (RenderFormat.ExcelTable == mRenderFormat)
                        {

                            if (CheckNumberOfColumns(EdgeType.SECTION_EDGE, 1))
                            {
                                response.AddWarning(Properties.Resources.STR_VW_DESIGNER_WARN_SECTION_MOVED_TO_ROW);
                                response.isValid &= true;
                            }
                            if (CheckNumberOfColumns(EdgeType.PAGE_EDGE, 1))
                            {
                                response.AddWarning(Properties.Resources.STR_VW_DESIGNER_WARN_PAGE_MOVED_TO_ROW);
                                response.isValid &= true;
                            }
                        }

                        break;
                    }
                case ViewType.Pivot:
                    {
                        if (false == CheckNumberOfColumns(EdgeType.ROW_EDGE, 1))
                        {
                            response.AddError(Properties.Resources.STR_VW_DESIGNER_ERR_MUSTHAVEONECOL_IN_ROW);
                            response.isValid = false;
                        }
                        if (false == CheckNumberOfColumns(EdgeType.MEASURE_EDGE, 1))
                        {
                            response.AddError(Properties.Resources.STR_VW_DESIGNER_ERR_MUSTHAVEONECOL_IN_MSR);
                            response.isValid = false;
                        }
                        if (false == CheckAllDataEdgeNumeric())
                        {
                            response.AddError(Properties.Resources.STR_VW_DESIGNER_ERR_NUMERIC_MSR);
                            response.isValid = false;
                        }

                        // Sections and pages are allowed for Excel pivots but raise warnings.
                        if (RenderFormat.ExcelPivot == mRenderFormat)
                        {
                            if (CheckNumberOfColumns(EdgeType.SECTION_EDGE, 1))
                            {
                                response.AddWarning(Properties.Resources.STR_VW_DESIGNER_WARN_SECTION_MOVED_TO_FILTER);
                                response.isValid &= true;
                            }
                            if (CheckNumberOfColumns(EdgeType.PAGE_EDGE, 1))
                            {
                                response.AddWarning(Properties.Resources.STR_VW_DESIGNER_WARN_PAGE_MOVED_TO_FILTER);
                                response.isValid &= true;
                            }
                        }
                        break;
                    }
                case ViewType.Chart:
                    {
                        // Chart images reject page and section columns outright. Other chart
                        // formats check measure counts: scatter needs two, bubble three, and every
                        // type other than bubble also needs at least one, so a scatter view goes
                        // through both the two- and one-measure checks. All measures must be
                        // numeric.
                        if (mRenderFormat == RenderFormat.Image)
                        {
                            if (CheckNumberOfColumns(EdgeType.PAGE_EDGE, 1))
                            {
                                response.AddError(Properties.Resources.STR_PELMELIO_DOES_NOT_SUPPORT_PAGE_CHARTIMAGE);
                                response.isValid = false;
                            }
                            if (CheckNumberOfColumns(EdgeType.SECTION_EDGE, 1))
                            {
                                response.AddError(Properties.Resources.STR_PELMELIO_DOES_NOT_SUPPORT_SECTION_CHARTIMAGE);
                                response.isValid = false;
                            }
                        } else
                        {
                            if (ChartType.SCATTER == mChartType )
                            {
                                if (false == CheckNumberOfColumns(EdgeType.MEASURE_EDGE, 2))
                                {
                                    response.AddError(Properties.Resources.STR_VW_DESIGNER_INSUFFICIENT_NUM_OF_MEASURES_AT_LEAST_TWO);
                                    response.isValid = false;
                                }
                            }
                            if ( ChartType.BUBBLE == mChartType )
                            {
                                if (false == CheckNumberOfColumns(EdgeType.MEASURE_EDGE, 3))
                                {
                                    response.AddError(Properties.Resources.STR_VW_DESIGNER_INSUFFICIENT_NUM_OF_MEASURES_AT_LEAST_THREE);
                                    response.isValid = false;
                                }
                            }
                            else
                            {
                                if (false == CheckNumberOfColumns(EdgeType.MEASURE_EDGE, 1))
                                {
                                    response.AddError(Properties.Resources.STR_VW_DESIGNER_ERR_MUSTHAVEONECOL_IN_MSR);
                                    response.isValid = false;
                                }
                            }
                            if (false == CheckAllDataEdgeNumeric())
                            {
                                response.AddError(Properties.Resources.STR_VW_DESIGNER_ERR_NUMERIC_MSR);
                                response.isValid = false;
                            }
                        }
                        break;
                    }
            }
            return response;
        }


        /// <summary>
        /// True when pending columns plus ids on the edge reach p; one pending row column and two
        /// row ids give 3. Any edge type without a case returns false.
        /// </summary>
        private bool CheckNumberOfColumns(EdgeType edgeType, int p)
        {
            switch (edgeType)
            {

                case EdgeType.ROW_EDGE:
                    {
                        if (mRowDim.Count + mRowDimIds.Count >= p)
                            return true;
                        return false;
                    }
                case EdgeType.COLUMN_EDGE:
                    {
                        if (mColDim.Count + mColDimIds.Count >= p)
                            return true;
                        return false;
                    }
                case EdgeType.MEASURE_EDGE:
                    {
                        if (mMsrDim.Count + mMsrDimIds.Count >= p)
                            return true;
                        return false;
                    }
                case EdgeType.SECTION_EDGE:
                    {
                        if (mSectionDim.Count + mSectionDimIds.Count >= p)
                            return true;
                        return false;
                    }
                case EdgeType.PAGE_EDGE:
                    {
                        if (mPageDim.Count + mPageDimIds.Count >= p)
                            return true;
                        return false;
                    }
            }
            return false;
        }

        /// <summary>
        /// Check that all measure columns are numeric and aggregatable measures
        /// </summary>
        private bool CheckAllDataEdgeNumeric()
        {
            // Pending measures must have one of the listed numeric data types and be aggregatable;
            // ids must resolve to a RegularColumnDefn flagged as a measure. The first failure
            // returns false, and an empty measure edge returns true.
            foreach (var p in mMsrDim)
            {
                if (p.DataType == DataType.INT || p.DataType == DataType.BIGINT || p.DataType == DataType.SMALLINT || p.DataType == DataType.DOUBLE
                    || p.DataType == DataType.FLOAT || p.DataType == DataType.NUMERIC || p.DataType == DataType.REAL || p.DataType == DataType.DECIMAL
                    || p.DataType == DataType.MONEY )
                {
                } else
                {
                    return false;
                }

                if (false == p.Aggregatable)
                    return false;
            }

            ReportEditorSvs reportSvs = mSvsMgr.ReportEditorSvs;
            foreach (var id in mMsrDimIds)
            {
                object o = reportSvs.getCriteriaColumnById(id);
                RegularColumnDefn colDefn = o as RegularColumnDefn;
                if (null == colDefn || false == colDefn.IsMeasureColumn)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Move columns from the row edge to the row edge
        /// </summary>
        /// <param name="reportCols"></param>
        internal void AddToRowDim(ReportEditorSvs reportEditorSvs, List<String> reportCols)
        {
            // These overloads act on the editor directly and leave the id and column lists
            // unchanged; each moves the given ids from the row edge with default view options.
            ViewEditorSvsOpts viewEdsvsOpts = new ViewEditorSvsOpts();
            reportEditorSvs.moveColumns(reportCols, EdgeType.ROW_EDGE, EdgeType.ROW_EDGE, viewEdsvsOpts);
        }

        /// <summary>
        /// Move columns from the row edge to the column edge
        /// </summary>
        /// <param name="reportCols"></param>
        internal void AddToColDim(ReportEditorSvs reportEditorSvs, List<String> reportCols)
        {
            ViewEditorSvsOpts viewEdsvsOpts = new ViewEditorSvsOpts();
            reportEditorSvs.moveColumns(reportCols, EdgeType.ROW_EDGE, EdgeType.COLUMN_EDGE, viewEdsvsOpts);
        }

        /// <summary>
        /// Move columns from the row edge to the page edge
        /// </summary>
        /// <param name="reportCols"></param>
        internal void AddToPageDim(ReportEditorSvs reportEditorSvs, List<String> reportCols)
        {
            ViewEditorSvsOpts viewEdsvsOpts = new ViewEditorSvsOpts();
            reportEditorSvs.moveColumns(reportCols, EdgeType.ROW_EDGE, EdgeType.PAGE_EDGE, viewEdsvsOpts);
        }

        /// <summary>
        /// Move columns from the row edge to the section edge
        /// </summary>
        /// <param name="reportCols"></param>
        internal void AddToSectionDim(ReportEditorSvs reportEditorSvs, List<String> reportCols)
        {
            ViewEditorSvsOpts viewEdsvsOpts = new ViewEditorSvsOpts();
            reportEditorSvs.moveColumns(reportCols, EdgeType.ROW_EDGE, EdgeType.SECTION_EDGE, viewEdsvsOpts);
        }

        /// <summary>
        /// Move columns from the row edge to the measure edge
        /// </summary>
        /// <param name="reportCols"></param>
        internal void AddToMeasureDim(ReportEditorSvs reportEditorSvs, List<String> reportCols)
        {
            ViewEditorSvsOpts viewEdsvsOpts = new ViewEditorSvsOpts();
            reportEditorSvs.moveColumns(reportCols, EdgeType.ROW_EDGE, EdgeType.MEASURE_EDGE, viewEdsvsOpts);
        }

        public Boolean RowGrandTotal
        {
            set
            {
                mRowGrandTotal = value;
            }
            get
            {
                return mRowGrandTotal;
            }
        }

        public Boolean ColGrandTotal
        {
            set
            {
                mColGrandTotal = value;
            }
            get
            {
                return mColGrandTotal;
            }
        }

        /// <summary>
        /// Provider
        /// </summary>
        public PELMELIOServiceManager SvsMgr
        {
            get
            {
                return mSvsMgr;
            }

            set
            {
                mSvsMgr = value;
            }
        }

        /// <summary>
        /// Create Flatten view to get all the data from oracle server. The following are things are done in this order
        /// 1. create flatten view for data by calling SmartView getFlattennedReportCriteriaXML
        /// The input for this call should be queryDefn xml or reportDefn xml.
        /// 2. When editing, a report editor view is created from the flatten view in (1) and all columns are added to the row edge.
        /// 3. The original report is reinitialized afterwards.
        /// </summary>
        /// <param name="defnXML"></param>
        internal void CreateFlattenView(String defnXML, ReportEditorSvs svs, ReportEditorSvsOpts svsOpts, bool bIsEdit)
        {
            // The flattened criteria XML is requested for the default pivot view name whatever
            // this view's name is. Outside edit mode it becomes the flattened XML as it is.
            String QueryDefnXML = mSvsMgr.getFlattennedReportCriteriaXMLWithXML(defnXML, "pivotTableView!1", null);

            // Query Connection ViewXML validation check 
            if (!bIsEdit)
            {
                mFlattenXML = QueryDefnXML;
            }
            else
            {
                // In edit mode the flattened XML is parsed into a report, loaded into the editor,
                // emptied, and refilled with the ids of every edge on the row edge of its table
                // view, in page, section, row, column, measure order; that report's XML becomes
                // the flattened XML.
                MetadataSvsOpts metadataSvsOpts = new MetadataSvsOpts();
                metadataSvsOpts.PopulatePresentationMetadata = true;
                oracle.bi.ui.cs.svs.metadata.IReport report = (IReport)mSvsMgr.MetadataSvs.getMetadataObjDefnXML(MetadataObjDefn__Type.REPORT,
                   QueryDefnXML, metadataSvsOpts);

                try
                {
                    svs.deinitialize();
                    svs.initialize(report, svsOpts);

                    TableEditorSvs tSvs = svs.getTableEditorSvs();
                    tSvs.removeAllColumns(true, svsOpts);
                    AddColumnID(tSvs, mPageDimIds, EdgeType.ROW_EDGE, svsOpts);
                    AddColumnID(tSvs, mSectionDimIds, EdgeType.ROW_EDGE, svsOpts);
                    AddColumnID(tSvs, mRowDimIds, EdgeType.ROW_EDGE, svsOpts);
                    AddColumnID(tSvs, mColDimIds, EdgeType.ROW_EDGE, svsOpts);
                    AddColumnID(tSvs, mMsrDimIds, EdgeType.ROW_EDGE, svsOpts);
     
                    mFlattenXML = svs.getReportXML(true);
                }
                finally {
                    // Always runs, even when building the flattened table throws, and reloads the
                    // editor with the original definition and this view, so later editor calls see
                    // the user's report again.
                    svs.deinitialize();
                    report = (IReport)mSvsMgr.MetadataSvs.getMetadataObjDefnXML(MetadataObjDefn__Type.REPORT,
                       defnXML, metadataSvsOpts);
                    svs.initialize(report, mViewName, svsOpts);
                }
            }

            // Keeps the connection's copy in step with mFlattenXML.
            if (null != mQueryConnection)
            {
                mQueryConnection.FlattenXML = mFlattenXML;
            }
        }

        private delegate void StringToArray(List<string> strList, ArrayList arrList);
        /// <summary>
        /// Set this information with each refresh to the QueryConnection object
        /// </summary>
        /// <param name="defnXML"></param>
        private void UpdateQueryConnection(String defnXML)
        {
            // Writes the new definition XML and the current id layout into the query connection;
            // does nothing without a connection or with empty XML. The local helper clears each
            // target ArrayList before copying and skips a null target.
            if (null == mQueryConnection || String.IsNullOrEmpty(defnXML)) return;

            mQueryConnection.DefnXML = defnXML;

            StringToArray stringToArrayLocal = (strList, arrList) =>
            {
                if (null != arrList)
                {
                    arrList.Clear();
                    arrList.AddRange(strList);
                }
            };

            // Save the current structure infomation. We will need it for the Pivot Table/Chart Print/Refresh
            BIViewStructure viewStructure = mQueryConnection.ViewStructure;
            stringToArrayLocal(mPageDimIds, viewStructure.Pages);
            stringToArrayLocal(mSectionDimIds, viewStructure.Sections);
            if (viewStructure is BITabularViewStructure)
            {
                BITabularViewStructure tViewStruct = (BITabularViewStructure)viewStructure;
                if (ViewType.Pivot == mViewType)
                {
                    stringToArrayLocal(mColDimIds, tViewStruct.Columns);
                    stringToArrayLocal(mMsrDimIds, tViewStruct.Measures);
                }
                else
                {
                    // Table output, we can just put everything in the row for retract columns from table using svs API
                    mRowDimIds.AddRange(mColDimIds);
                    mRowDimIds.AddRange(mMsrDimIds);
                }
                // For tables the column and measure ids were appended to mRowDimIds itself, so the
                // stored row ids include them: ids [R1], [C1], [M1] give rows [R1, C1, M1].
                stringToArrayLocal(mRowDimIds, tViewStruct.Rows);
            }
            else if (viewStructure is BIChartViewStructure)
            {
                BIChartViewStructure cViewStruct = (BIChartViewStructure)viewStructure;
                // Charts store categories from row ids and series from column ids; CreateChart
                // syncs the measures.
                stringToArrayLocal(mRowDimIds, cViewStruct.Categories);
                stringToArrayLocal(mColDimIds, cViewStruct.Series);
            }
        }

        /// <summary>
        /// Lay out the pivot table: page, section, row, measure (for Excel pivot) and column edges with subtotals and grand totals
        /// </summary>
        private void CreatePivotTabel(ReportEditorSvs svs, ReportEditorSvsOpts svsOpts)
        {
            // Clears the pivot and adds edges in page, section, row, measure, column order.
            // Measure ids go to the column edge only for Excel pivots; otherwise this method
            // places them only by expanding an empty marker id in another edge list. Subtotals
            // cover row, column, page and section, then both grand totals are applied.
            PivotEditorSvs pSvs = svs.getPivotEditorSvs();
            pSvs.removeAllColumns(true, svsOpts);
            AddColumnID(pSvs, mPageDimIds, EdgeType.PAGE_EDGE, svsOpts);
            AddColumnID(pSvs, mSectionDimIds, EdgeType.SECTION_EDGE, svsOpts);
            AddColumnID(pSvs, mRowDimIds, EdgeType.ROW_EDGE, svsOpts);
            if (RenderFormat.ExcelPivot == mRenderFormat)
            {
                AddColumnID(pSvs, mMsrDimIds, EdgeType.COLUMN_EDGE, svsOpts);
            }
            AddColumnID(pSvs, mColDimIds, EdgeType.COLUMN_EDGE, svsOpts);
            SetSubTotals(pSvs, EdgeType.ROW_EDGE, mRowDim, mRowDimIds);
            SetSubTotals(pSvs, EdgeType.COLUMN_EDGE, mColDim, mColDimIds);
            SetSubTotals(pSvs, EdgeType.PAGE_EDGE, mPageDim, mPageDimIds);
            SetSubTotals(pSvs, EdgeType.SECTION_EDGE, mSectionDim, mSectionDimIds);
            pSvs.enableTableEdgeSummary(EdgeType.ROW_EDGE, mRowGrandTotal);
            pSvs.enableTableEdgeSummary(EdgeType.COLUMN_EDGE, mColGrandTotal);
        }

        /// <summary>
        /// Lay out the chart columns and keep the query connection's measure list in sync
        /// </summary>
        internal void CreateChart(ReportEditorSvs svs, ReportEditorSvsOpts svsOpts)
        {
            // Clears the chart and adds the edges: row ids go to the editor's column edge and
            // column ids to its row edge, with measure ids also sent to the row edge but flagged
            // as measures. The chart's measure columns are then copied into the connection's
            // structure, which must be a BIChartViewStructure, and scatter charts get their axis
            // tables.
            ChartEditorSvs cSvs = svs.getChartEditorSvs();
            cSvs.removeAllColumns(true, svsOpts);
            AddColumnID(cSvs, mPageDimIds, EdgeType.PAGE_EDGE, false, svsOpts);
            AddColumnID(cSvs, mSectionDimIds, EdgeType.SECTION_EDGE, false, svsOpts);
            AddColumnID(cSvs, mRowDimIds, EdgeType.COLUMN_EDGE, false, svsOpts);
            AddColumnID(cSvs, mColDimIds, EdgeType.ROW_EDGE, false, svsOpts);
            AddColumnID(cSvs, mMsrDimIds, EdgeType.ROW_EDGE, true, svsOpts);

            oracle.bi.ui.cs.svs.metadata.chart.BaseGraphViewDefn graph = (oracle.bi.ui.cs.svs.metadata.chart.BaseGraphViewDefn)cSvs.getChartViewDefn(true);
            if (null != mQueryConnection)
            {
                ((BIChartViewStructure)mQueryConnection.ViewStructure).UpdateChartMeasure(graph.ChartSelections.MeasureColumns);
            }

            if (ChartType.SCATTER == mChartType)
            {
                InitializeAxisForScatterChart();
            }
        }

        internal String EditGenerateXML()
        {
            // Edits the report already open in the editor instead of resetting it: pending columns
            // are added, labels filled for all ids, the chosen view rebuilt, filters replayed, and
            // the XML read in edit mode before being stored and written back to the query
            // connection.
            string strReportXML = "";

            ReportEditorSvs reportSvs = mSvsMgr.ReportEditorSvs;

            ReportEditorSvsOpts viewEdsvsOpts = new ReportEditorSvsOpts();
            viewEdsvsOpts.ParseAllModels = true;
            viewEdsvsOpts.Stateful = true;
            ((ViewEditorSvsOpts)viewEdsvsOpts).InsertColumnsBefore = -1;

            MetadataSvs metadataSvs = mSvsMgr.MetadataSvs;
            MetadataSvsOpts metadataSvsOpts = new MetadataSvsOpts();
            metadataSvsOpts.PopulatePresentationMetadata = true;

            // Insert The new column to report editor
            List<String> colIds = AddNewColumns(reportSvs, viewEdsvsOpts);

            InitializeColumnLablePairs();

            // Insert The new column to report editor
            switch (mViewType)
            {
                case ViewType.Pivot:
                    {
                        CreatePivotTabel(reportSvs, viewEdsvsOpts);
                    }
                    break;
                case ViewType.Table:
                    {
                        TableEditorSvs tSvs = reportSvs.getTableEditorSvs();
                        tSvs.removeAllColumns(true, viewEdsvsOpts);
                        // Page and section ids go to their own edges and all other ids to the row
                        // edge, then row, page and section subtotals and the row grand total are
                        // set.
                        AddColumnID(tSvs, mPageDimIds, EdgeType.PAGE_EDGE, viewEdsvsOpts);
                        AddColumnID(tSvs, mSectionDimIds, EdgeType.SECTION_EDGE, viewEdsvsOpts);
                        AddColumnID(tSvs, mRowDimIds, EdgeType.ROW_EDGE, viewEdsvsOpts);
                        AddColumnID(tSvs, mColDimIds, EdgeType.ROW_EDGE, viewEdsvsOpts);
                        AddColumnID(tSvs, mMsrDimIds, EdgeType.ROW_EDGE, viewEdsvsOpts);
                        SetSubTotals(tSvs, EdgeType.ROW_EDGE, mRowDim, mRowDimIds);
                        SetSubTotals(tSvs, EdgeType.PAGE_EDGE, mPageDim, mPageDimIds);
                        SetSubTotals(tSvs, EdgeType.SECTION_EDGE, mSectionDim, mSectionDimIds);
                        tSvs.enableTableEdgeSummary(EdgeType.ROW_EDGE, mRowGrandTotal);
                    }
                    break;
                case ViewType.Chart:
                    {
                        CreateChart(reportSvs, viewEdsvsOpts);
                    }
                    break;
            }

            // Create the filter
            FilterEditorSvs filterSvs = reportSvs.getCriteriaFilterEditorSvs();
            // Unlike GenerateXML the editor is not reset first, so the filters are added to the
            // report's current filter state.
            CreateFilters(filterSvs);

            // Get reportXml
            strReportXML = GetReportXML(reportSvs, viewEdsvsOpts, mRenderFormat, true);

            ReportDefnXML = strReportXML;
            // Runs after the definition is stored; for table views it also changes mRowDimIds.
            UpdateQueryConnection(strReportXML);

            return strReportXML;
        }

        /// <summary>
        /// DispayName is now not unique for column name. but I dont have a sourceColumn Name to search
        /// </summary>
        /// <param name="DisplayName"></param>
        /// <returns></returns>
        public static String SearchColumnID(ReportEditorSvs svs, String DisplayName)
        {
            // Returns the id of the first criteria column whose display name matches exactly, or
            // null when none does or the lookup throws. Since display names can repeat, a later
            // column with the same name is never found.
            string ColumnId = null;

            try
            {
                foreach (IColumn c in svs.getCriteriaColumns())
                {
                    ColumnDefn cColumn = (ColumnDefn)c;
                    if (cColumn.NameDescr.DisplayName == DisplayName)
                    {
                        return cColumn.Id;
                    }
                }
            }
            catch (Exception)
            {
                // Do Nothing
            }
            return ColumnId;
        }

        /// <summary>
        /// Removes columns from report defn components (Pivot only)
        /// </summary>
        /// <param name="reportDefn"></param>
        /// <returns></returns>
        private bool RemoveColumnsFromPivot(ReportDefn reportDefn)
        {
            // Empties every pivot view in the definition in place: the layers of each EdgeDefn
            // edge and the measure list are cleared, other view types are untouched, and the
            // result is always true.
            foreach (IView viewI in reportDefn.Views)
            {
                if (viewI is oracle.bi.ui.cs.svs.metadata.pivot.PivotViewDefn)
                {
                    oracle.bi.ui.cs.svs.metadata.pivot.PivotViewDefn path = (oracle.bi.ui.cs.svs.metadata.pivot.PivotViewDefn)viewI;
                    foreach (IEdgeBase e in path.Edges)
                    {
                        if (e is EdgeDefn)
                        {
                            List<ILayerBase> l = ((EdgeDefn)e).Layers;
                            if (null != l)
                            {
                                l.Clear();
                            }
                        }
                    }
                    List<oracle.bi.ui.cs.svs.metadata.table.MeasureDefn> measures = path.Measures;
                    if (null != measures)
                    {
                        measures.Clear();
                    }
                }
            }
            return true;
        }
    }
}
