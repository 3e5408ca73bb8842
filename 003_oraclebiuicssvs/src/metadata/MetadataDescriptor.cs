/*
 * Wraps one metadata object definition in a descriptor that answers common questions about it: its
 * name, display name, error state, error details and type code. The static create factory tests
 * the object's runtime type and builds a report, chart view, view or filter descriptor, or this
 * base class when nothing else matches. A static constructor fills two lookup tables, one from
 * type code to definition class and one back, and GetMetadataType uses the second. Each instance
 * method passes the stored object to a matching static helper, which casts it to MetadataObjDefn
 * and reads its invocation result or its NameDescr.
 */
namespace oracle.bi.ui.cs.svs.metadata
{
    using System;
    using System.Collections.Generic;

    using oracle.bi.ui.cs.fwk.exception;
    using oracle.bi.ui.cs.fwk.service;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.svs.metadata.filter;
    using oracle.bi.ui.cs.svs.metadata.table;
    using oracle.bi.ui.cs.svs.metadata.text;
    using oracle.bi.ui.cs.svs.metadata.pivot;
    using oracle.bi.ui.cs.svs.metadata.chart;
    using oracle.bi.ui.cs.svs.metadata.html;
    using oracle.bi.ui.cs.svs.metadata.map;
    using oracle.bi.ui.cs.svs.metadata.treemap;
    using oracle.bi.ui.cs.svs.metadata.dashboard;
    using oracle.bi.ui.cs.svs.metadata.prompt;
    using oracle.bi.ui.cs.svs.metadata.sql;
    using oracle.bi.ui.cs.svs.metadata.headline;
    using oracle.bi.ui.cs.svs.metadata.format;
    using oracle.bi.ui.cs.svs.metadata.rpd;
    using oracle.bi.ui.cs.svs.model;

    /// <summary>
    /// MetadataDescriptor
    /// </summary>
    public class MetadataDescriptor : IMetadataDescriptor
    {
        #region Variable Declarations

        /// <summary>
        /// Shared by all descriptors; in this class it is only written to when filling the lookup
        /// tables fails.
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(typeof(MetadataDescriptor));

        /// <summary>
        /// Maps each type code to the definition class that holds it. Two codes, DVT_CHART_VIEW and
        /// VIZ_CHART_VIEW, share ChartViewDefn, so this table is not one-to-one.
        /// </summary>
        private static Dictionary<MetadataObjDefn__Type, Type> mdClassTypeMap = new Dictionary<MetadataObjDefn__Type, Type>();

        /// <summary>
        /// Reverse table used by GetMetadataType. It is keyed by the exact runtime type, so a
        /// subclass of a listed class is a separate key. Because ChartViewDefn appears once, a
        /// chart built as VIZ_CHART_VIEW still reports DVT_CHART_VIEW.
        /// </summary>
        private static Dictionary<Type, MetadataObjDefn__Type> mdTypeClassMap = new Dictionary<Type, MetadataObjDefn__Type>();

        /// <summary>
        /// Set once by the constructor and never null afterwards, so the instance methods can cast
        /// and read it without a null check.
        /// </summary>
        protected IMetadataObjDefn md;

        #endregion

        /// <summary>
        /// Runs once per application domain, before the first use of the class, so the tables are
        /// filled before any descriptor can look them up.
        /// </summary>
        static MetadataDescriptor()
        {
            // Dictionary.Add throws ArgumentException on a duplicate key. A failure here stops all
            // later entries from being added, and the tables stay partly filled rather than
            // leaving the type unusable.
            try
            {
                mdClassTypeMap.Add(MetadataObjDefn__Type.COMPOUND_VIEW, typeof(CompoundViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.TITLE_VIEW, typeof(TitleViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.TABLE_VIEW, typeof(TableViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.HTML_VIEW, typeof(HTMLViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.PIVOT_TABLE_VIEW, typeof(PivotViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.ANALYZER_VIEW, typeof(AnalyzerViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.TICKER_VIEW, typeof(TickerViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.NARRATIVE_VIEW, typeof(NarrativeViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.LEGEND_VIEW, typeof(LegendViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.SEGMENT_VIEW, typeof(SegmentViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.NO_RESULT_VIEW, typeof(NoResultViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.NESTED_REQUEST_VIEW, typeof(NestedRequestViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.TARGET_LIST_VIEW, typeof(TargetListViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.GLOBAL_FILTER_VIEW, typeof(PromptViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.DVT_CHART_VIEW, typeof(ChartViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.DVT_GAUGE_VIEW, typeof(GaugeViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.DVT_FUNNEL_VIEW, typeof(FunnelViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.DVT_MICRO_CHART_VIEW, typeof(MicroChartViewDefn));
                // Second code for ChartViewDefn; it has no entry in the reverse table because that
                // table allows only one code per class.
                mdClassTypeMap.Add(MetadataObjDefn__Type.VIZ_CHART_VIEW, typeof(ChartViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.MAP_VIEW, typeof(MapViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.TREEMAP_VIEW, typeof(TreemapViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.FILTERS_VIEW, typeof(FilterViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.VIEW_SELECTOR_VIEW, typeof(ViewSelectorDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.COLUMN_SELECTOR_VIEW, typeof(ColumnSelectorViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.SQL_VIEW, typeof(SQLViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.DASHBOARD, typeof(DashboardDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.DASHBOARD_PAGE, typeof(DashboardPageDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.DASHBOARD_SECTION, typeof(DashboardSectionDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.REPORT, typeof(ReportDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.DASHBOARD_PROMPT, typeof(DashboardPromptViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.DASHBOARD_FOLDER, typeof(DashboardFolderViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.DASHBOARD_ACTION_LINK, typeof(DashboardActionLinkViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.DASHBOARD_ACTION_LINK_MENU, typeof(DashboardActionLinkMenuViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.SELECTION_VIEW, typeof(SelectionViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.TRELLIS_VIEW, typeof(TrellisViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.HEADLINE_VIEW, typeof(HeadlineViewDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.FILTER, typeof(FilterDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.FOLDER, typeof(FolderDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.BRIEFING_BOOK, typeof(BriefingBookDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.REGULAR_COLUMN, typeof(RegularColumnDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.HIERARCHICAL_COLUMN, typeof(HierarchicalColumnDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.SWITCH_GROUP_COLUMN, typeof(SwitchGroupColumnDefn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.SUBJECT_AREA, typeof(SubjectArea));
                mdClassTypeMap.Add(MetadataObjDefn__Type.PRESENTATION_TABLE, typeof(PresentationTable));
                mdClassTypeMap.Add(MetadataObjDefn__Type.PRESENTATION_COLUMN, typeof(PresentationColumn));
                mdClassTypeMap.Add(MetadataObjDefn__Type.PRESENTATION_COLUMN_LEVEL, typeof(PresentationColumnLevel));

                // Has one entry fewer than the forward table (45 against 46). Adding
                // VIZ_CHART_VIEW here would reuse the ChartViewDefn key, make Add throw and skip
                // every entry after it.
                mdTypeClassMap.Add(typeof(CompoundViewDefn), MetadataObjDefn__Type.COMPOUND_VIEW);
                mdTypeClassMap.Add(typeof(TitleViewDefn), MetadataObjDefn__Type.TITLE_VIEW);
                mdTypeClassMap.Add(typeof(TableViewDefn), MetadataObjDefn__Type.TABLE_VIEW);
                mdTypeClassMap.Add(typeof(HTMLViewDefn), MetadataObjDefn__Type.HTML_VIEW);
                mdTypeClassMap.Add(typeof(PivotViewDefn), MetadataObjDefn__Type.PIVOT_TABLE_VIEW);
                mdTypeClassMap.Add(typeof(AnalyzerViewDefn), MetadataObjDefn__Type.ANALYZER_VIEW);
                mdTypeClassMap.Add(typeof(TickerViewDefn), MetadataObjDefn__Type.TICKER_VIEW);
                mdTypeClassMap.Add(typeof(NarrativeViewDefn), MetadataObjDefn__Type.NARRATIVE_VIEW);
                mdTypeClassMap.Add(typeof(LegendViewDefn), MetadataObjDefn__Type.LEGEND_VIEW);
                mdTypeClassMap.Add(typeof(SegmentViewDefn), MetadataObjDefn__Type.SEGMENT_VIEW);
                mdTypeClassMap.Add(typeof(NoResultViewDefn), MetadataObjDefn__Type.NO_RESULT_VIEW);
                mdTypeClassMap.Add(typeof(NestedRequestViewDefn), MetadataObjDefn__Type.NESTED_REQUEST_VIEW);
                mdTypeClassMap.Add(typeof(TargetListViewDefn), MetadataObjDefn__Type.TARGET_LIST_VIEW);
                mdTypeClassMap.Add(typeof(PromptViewDefn), MetadataObjDefn__Type.GLOBAL_FILTER_VIEW);
                mdTypeClassMap.Add(typeof(ChartViewDefn), MetadataObjDefn__Type.DVT_CHART_VIEW);
                mdTypeClassMap.Add(typeof(GaugeViewDefn), MetadataObjDefn__Type.DVT_GAUGE_VIEW);
                mdTypeClassMap.Add(typeof(FunnelViewDefn), MetadataObjDefn__Type.DVT_FUNNEL_VIEW);
                mdTypeClassMap.Add(typeof(MicroChartViewDefn), MetadataObjDefn__Type.DVT_MICRO_CHART_VIEW);
                mdTypeClassMap.Add(typeof(MapViewDefn), MetadataObjDefn__Type.MAP_VIEW);
                mdTypeClassMap.Add(typeof(TreemapViewDefn), MetadataObjDefn__Type.TREEMAP_VIEW);
                mdTypeClassMap.Add(typeof(FilterViewDefn), MetadataObjDefn__Type.FILTERS_VIEW);
                mdTypeClassMap.Add(typeof(ViewSelectorDefn), MetadataObjDefn__Type.VIEW_SELECTOR_VIEW);
                mdTypeClassMap.Add(typeof(ColumnSelectorViewDefn), MetadataObjDefn__Type.COLUMN_SELECTOR_VIEW);
                mdTypeClassMap.Add(typeof(SQLViewDefn), MetadataObjDefn__Type.SQL_VIEW);
                mdTypeClassMap.Add(typeof(DashboardDefn), MetadataObjDefn__Type.DASHBOARD);
                mdTypeClassMap.Add(typeof(DashboardPageDefn), MetadataObjDefn__Type.DASHBOARD_PAGE);
                mdTypeClassMap.Add(typeof(DashboardSectionDefn), MetadataObjDefn__Type.DASHBOARD_SECTION);
                mdTypeClassMap.Add(typeof(ReportDefn), MetadataObjDefn__Type.REPORT);
                mdTypeClassMap.Add(typeof(DashboardPromptViewDefn), MetadataObjDefn__Type.DASHBOARD_PROMPT);
                mdTypeClassMap.Add(typeof(DashboardFolderViewDefn), MetadataObjDefn__Type.DASHBOARD_FOLDER);
                mdTypeClassMap.Add(typeof(DashboardActionLinkViewDefn), MetadataObjDefn__Type.DASHBOARD_ACTION_LINK);
                mdTypeClassMap.Add(typeof(DashboardActionLinkMenuViewDefn), MetadataObjDefn__Type.DASHBOARD_ACTION_LINK_MENU);
                mdTypeClassMap.Add(typeof(SelectionViewDefn), MetadataObjDefn__Type.SELECTION_VIEW);
                mdTypeClassMap.Add(typeof(TrellisViewDefn), MetadataObjDefn__Type.TRELLIS_VIEW);
                mdTypeClassMap.Add(typeof(HeadlineViewDefn), MetadataObjDefn__Type.HEADLINE_VIEW);
                mdTypeClassMap.Add(typeof(FilterDefn), MetadataObjDefn__Type.FILTER);
                mdTypeClassMap.Add(typeof(FolderDefn), MetadataObjDefn__Type.FOLDER);
                mdTypeClassMap.Add(typeof(BriefingBookDefn), MetadataObjDefn__Type.BRIEFING_BOOK);
                mdTypeClassMap.Add(typeof(RegularColumnDefn), MetadataObjDefn__Type.REGULAR_COLUMN);
                mdTypeClassMap.Add(typeof(HierarchicalColumnDefn), MetadataObjDefn__Type.HIERARCHICAL_COLUMN);
                mdTypeClassMap.Add(typeof(SwitchGroupColumnDefn), MetadataObjDefn__Type.SWITCH_GROUP_COLUMN);
                mdTypeClassMap.Add(typeof(SubjectArea), MetadataObjDefn__Type.SUBJECT_AREA);
                mdTypeClassMap.Add(typeof(PresentationTable), MetadataObjDefn__Type.PRESENTATION_TABLE);
                mdTypeClassMap.Add(typeof(PresentationColumn), MetadataObjDefn__Type.PRESENTATION_COLUMN);
                mdTypeClassMap.Add(typeof(PresentationColumnLevel), MetadataObjDefn__Type.PRESENTATION_COLUMN_LEVEL);

            }
            catch (Exception e)
            {
                // Logged and not rethrown. An exception escaping a static constructor would make
                // every later use of the type throw TypeInitializationException.
                log.Fatal(e);
            }
        }

        /// <summary>
        /// MetadataDescriptor
        /// </summary>
        protected MetadataDescriptor(IMetadataObjDefn md)
        {
            // Guards the invariant that md is never null, which every instance method depends on.
            if (md == null) {
                throw new BISvsException("Invalid Metadata Object");
            }

            // The object is stored as given, not copied, so later changes to the definition show
            // through this descriptor.
            this.md = md;
        }

        /// <summary>
        /// Creates the specified md.
        /// </summary>
        /// <param name="md">The md.</param>
        /// <returns></returns>
        public static IMetadataDescriptor create(IMetadataObjDefn md)
        {
            // The first matching test wins, so the order of these checks matters for any object
            // that passes more than one. A null argument fails every `is` test and reaches the
            // last branch, where the constructor throws BISvsException.
            if (md is ReportDefn) {
                return new ReportDescriptor((ReportDefn)md);
            }
            else if (md is ChartViewDefn) {
                return new ChartViewDescriptor((ChartViewDefn)md);
            }
            else if (md is ViewDefn) {
                return new ViewDescriptor((ViewDefn)md);
            }
            else if (md is FilterDefn) {
                return new FilterDescriptor((FilterDefn)md);
            }
            else {
                // Fallback for definitions with no specialised descriptor, for example a
                // FolderDefn; it offers only the name, error and type queries.
                return new MetadataDescriptor(md);
            }
        }

        /// <summary>
        /// Deep clones NameDescr
        /// </summary>
        /// <param name="nameD"></param>
        /// <returns></returns>
        public static NameDescr CloneNameDescr(NameDescr nameD)
        {
            // Null in gives null out, so callers can clone an optional NameDescr without checking
            // it first.
            if (nameD == null) {
                return null;
            }

            // Builds a new NameDescr and copies the Name, Descr and DisplayName values into it, so
            // replacing a value on the clone later does not change the source.
            NameDescr nameDClone = new NameDescr();
            nameDClone.Name = nameD.Name;
            nameDClone.Descr = nameD.Descr;
            nameDClone.DisplayName = nameD.DisplayName;

            return nameDClone;
        }

        /// <summary>
        /// Gets the metadata object defn.
        /// </summary>
        /// <returns></returns>
        public MetadataObjDefn GetMetadataObjDefn()
        {
            // Returns the wrapped object cast to the concrete MetadataObjDefn type; subclasses
            // such as ViewDescriptor cast this result again to their own definition type.
            return MetadataDescriptor.GetMetadataObjDefn(md);
        }

        /// <summary>
        /// Determines whether this instance is error.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is error; otherwise, <c>false</c>.
        /// </returns>
        public bool IsError()
        {
            return IsError(md);
        }
        
        /// <summary>
        /// Gets the error details.
        /// </summary>
        /// <returns></returns>
        public String GetErrorDetails()
        {
            return GetErrorDetails(md);
        }
        
        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <returns></returns>
        public String GetName()
        {
            return GetName(md);
        }
        
        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <returns></returns>
        public String GetDisplayName()
        {
            return GetDisplayName(md);
        }
        
        /// <summary>
        /// Gets the type of the metadata.
        /// </summary>
        /// <returns></returns>
        public MetadataObjDefn__Type? GetMetadataType()
        {
            // The result can be null only if the cast yields null, which the constructor's null
            // check already rules out for instances.
            MetadataObjDefn mdObj = GetMetadataObjDefn();
            if (mdObj == null) {
                return null;
            }
            else {
                // Looks up the runtime class in the reverse table. For example, an object whose
                // class is TableViewDefn gives TABLE_VIEW, and a ChartViewDefn always gives
                // DVT_CHART_VIEW.
                return (MetadataObjDefn__Type?)mdTypeClassMap.MapGet(mdObj.GetType());
            }
        }

        /// <summary>
        /// Gets the metadata obj defn.
        /// </summary>
        /// <param name="mdObj">The MD obj.</param>
        /// <returns></returns>
        public static MetadataObjDefn GetMetadataObjDefn(IMetadataObjDefn mdObj)
        {
            // A plain cast: null stays null, and an object that implements the interface without
            // deriving from MetadataObjDefn throws InvalidCastException.
            return (MetadataObjDefn) mdObj;
        }

        /// <summary>
        /// Determines whether the specified md is error.
        /// </summary>
        /// <param name="md">The md.</param>
        /// <returns>
        /// 	<c>true</c> if the specified md is error; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsError(IMetadataObjDefn md)
        {
            // Called through an instance, md is never null. Called directly with null, the cast
            // returns null and the property read below throws NullReferenceException.
            MetadataObjDefn mdPlSqlObjDefn = GetMetadataObjDefn(md);
            // An object with no invocation result is treated as not in error.
            if (mdPlSqlObjDefn.InvocResult == null) {
                return false;
            }

            // Status is nullable, so a result that exists but has no status is also reported as
            // not in error.
            AsyncInvocResultStatus? status = mdPlSqlObjDefn.InvocResult.Status;
            // Only the ERROR status counts; every other status value returns false.
            return (status != null && AsyncInvocResultStatus.ERROR== status.Value);
        }

        /// <summary>
        /// Gets the error details.
        /// </summary>
        /// <param name="md">The md.</param>
        /// <returns></returns>
        public static String GetErrorDetails(IMetadataObjDefn md)
        {
            // Follows the same cast and null rules as IsError, but returns details rather than a
            // flag.
            MetadataObjDefn mdPlSqlObjDefn = GetMetadataObjDefn(md);
            // No invocation result means there are no details to give, so null is returned.
            if (mdPlSqlObjDefn.InvocResult == null) {
                return null;
            }

            // A missing list and an empty list are handled the same way and both give null.
            List<InvocError> errors = mdPlSqlObjDefn.InvocResult.Errors;
            if (errors == null || errors.Count == 0) {
                return null;
            }

            // Only the first error's details are returned; any later errors in the list are not
            // reported here.
            return errors[0].ErrorDetails;
        }
        
        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <param name="md">The md.</param>
        /// <returns></returns>
        public static String GetName(IMetadataObjDefn md)
        {
            // Name and display name both come from the same NameDescr, so either one is null when
            // that NameDescr is missing.
            MetadataObjDefn mdPlSqlObjDefn = GetMetadataObjDefn(md);
            if (mdPlSqlObjDefn.NameDescr == null) {
                return null;
            }

            // Returns the Name field, which can differ from the text shown to users;
            // GetDisplayName returns that text.
            return mdPlSqlObjDefn.NameDescr.Name;
        }
        
        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <param name="md">The md.</param>
        /// <returns></returns>
        public static String GetDisplayName(IMetadataObjDefn md)
        {
            MetadataObjDefn mdPlSqlObjDefn = GetMetadataObjDefn(md);
            if (mdPlSqlObjDefn.NameDescr == null) {
                return null;
            }

            // Returns DisplayName as stored, with no fallback to Name when it is null.
            return mdPlSqlObjDefn.NameDescr.DisplayName;
        }
    }
}
