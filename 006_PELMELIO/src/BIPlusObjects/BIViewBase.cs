/*
 * Holds the server-side state of one BI view and fetches its definition, structure and data
 * through the service manager. Each constructor fills a QueryConnection for one import source: a
 * catalog report path, copied clipboard XML, or ad hoc designer XML. That source later picks the
 * branch in lookups such as GetViewDefn, GetMetaDataObjRef, GetObjectRef and GetViewModel. Entry
 * points such as RunPrompt, EditPrompt, EditPage and GetDataModelForRefresh call Connect first,
 * which keeps the manager and the query connection in step. Prompt and page edits take a dialog or
 * predefined macro selections, store the choices in the query connection, and hand the new data
 * model to the virtual RefreshDataWithNewPrompts. The view definition and the metadata object
 * reference are cached in fields and reused once filled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using PELMELIO.Common;
using Oracle.SmartView.Interop.SVRC;
using PELMELIO.Properties;
using oracle.bi.ui.cs.svs.datamodel;
using oracle.bi.ui.cs.svs.common;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.interaction;
using PELMELIO.Utils;
using oracle.bi.ui.cs.svs.metadata.prompt;
using oracle.bi.ui.cs.svs.model.expression;
using PELMELIO.UI;
using oracle.bi.ui.cs.svs.metadata.chart;
using oracle.bi.ui.cs.svs.metadata.table;
using oracle.bi.ui.cs.svs.metadata.clipboard;
using System.Windows.Forms;


namespace PELMELIO.BIPlusObjects
{
    /// <summary>
    /// Base class for all kind of objects, 
    /// source of the object could be Answers, Catalog or from Data Modeling
    /// </summary>
    partial class BIViewBase
    {
        /// <summary>
        /// the PELMELIO service manager
        /// </summary>
        private PELMELIOServiceManager mPelmelioSvsMgr;

        /// <summary>
        /// To hold all required parameters for rendering a report
        /// </summary>
        private QueryConnection mQueryConnection;

        /// <summary>
        /// return current view type
        /// </summary>
        private string mType;

        /// <summary>
        /// an array list to hold lov for each layer
        /// </summary>
        private ArrayList[] mPageLovs;

        /// <summary>
        /// predefined prompts used for running macro command from Excel
        /// </summary>
        private BIReportPrompt[] mPredefinedPrompts;

        /// <summary>
        /// the location of hte view in the excel
        /// </summary>
        private ViewLocation viewLoc;

        /// <summary>
        /// to hold the object ref
        /// </summary>
        private MetadataObjRef mObjRef;
        
        /// <summary>
        /// To hold the view definition object
        /// </summary>
        private MetadataObjDefn mViewDefn;

        #region Constants
        /// <summary>
        /// Stands in a page-selection list where other entries read "columnId:displayName", marking
        /// measure labels on the page edge. Wherever it is added, an empty ColumnRefExpression goes
        /// into the parallel column-reference list at the same index. This keeps both lists the
        /// same length and in the same order for ApplyPages.
        /// </summary>
        public const string MEASURE_LB_PAGE_ID = "colID:MeasureLabel";
        #endregion
        /// <summary>
        ///to hold the query refresh option of the view
        /// </summary>
        protected RefreshOption refeshOption = RefreshOption.AllowDataRefresh;

        /// <summary>
        /// SmartView connector interface
        /// </summary>
        protected ISVConnector m_svc = new SVConnectorClass();
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public BIViewBase()
        { }

        /// <summary>
        /// Constructor with BIAccountSessionManager
        /// </summary>
        /// <param name="PelmelioSvsMgr">BIAccountSessionManager that manages web based active session for BI Account</param>
        public BIViewBase(PELMELIOServiceManager PelmelioSvsMgr)
        {
            // Only the manager is stored; the query connection stays null until a caller assigns
            // PELMELIOQueryConnection. Members that read it, including the reconnect branch of
            // Connect and every import-source switch, need it set before they run.
            mPelmelioSvsMgr = PelmelioSvsMgr;
        }

        /// <summary>
        /// constructor with PELMELIO service manager and query connection
        /// </summary>
        /// <param name="PelmelioSvsMgr">BIAccountSessionManager that manages web based active session for BI Account</param>
        /// <param name="qc">query connection</param>
        public BIViewBase(PELMELIOServiceManager PelmelioSvsMgr,
                            QueryConnection qc)
        {
            // No definition or view structure is fetched here. The caller's connection is used as
            // given, so its ViewStructure, import source and selections must already be filled
            // before refresh or edit calls.
            mPelmelioSvsMgr = PelmelioSvsMgr;
            mQueryConnection = qc;
        }

        /// <summary>
        /// Constructor with PELMELIO service manager
        /// </summary>
        /// <param name="PelmelioSvsMgr">BIPlusSessionManager that manages web based active session for BI Account</param>
        /// <param name="reportpath">report path object defn</param>
        public BIViewBase(PELMELIOServiceManager PelmelioSvsMgr, 
                            String reportpath)
        {
            // A fresh connection gets only the report path. View name, view type, render format
            // and import source are not set here, so later calls see whatever QueryConnection
            // starts with.
            mPelmelioSvsMgr = PelmelioSvsMgr;
            mQueryConnection = new QueryConnection(PelmelioSvsMgr);
            mQueryConnection.ReportPath = reportpath;
        }

        /// <summary>
        /// Constructor with PELMELIO service manager
        /// This constructor is used when a view is obtained directly from catalog
        /// </summary>
        /// <param name="PelmelioSvsMgr">BIPlusSessionManager that manages web based active session for BI Account</param>
        /// <param name="reportpath">report path</param>
        /// <param name="viewname">display name of a view</param>
        /// <param name="viewType">view type of current view</param>
        /// <param name="format">render format of current view</param>
        public BIViewBase(PELMELIOServiceManager PelmelioSvsMgr, String reportpath,
            String viewname, ViewType viewType, RenderFormat format)
        {
            // The connection fields are filled before GetViewDefn because it reads ReportPath and
            // ViewName from the query connection. A non-empty path makes it take the catalog
            // branch. Whether the server resolver is used comes from the workbook option read by
            // UseResolver.
            mQueryConnection = new QueryConnection(PelmelioSvsMgr);
            mQueryConnection.ReportPath = reportpath;
            mQueryConnection.ViewName = viewname;
            mQueryConnection.VwType = viewType;
            mQueryConnection.RenderFormat = format;
            mQueryConnection.ImportSource = ViewImportSource.Catalog;
            // GetViewDefn caches the definition in mViewDefn. The same object is then turned into
            // a chart, table or pivot view structure by PopulateViewStructure under the Catalog
            // branch.
            mViewDefn = GetViewDefn(PelmelioSvsMgr, UseResolver());
            PopulateViewStructure(ViewImportSource.Catalog, PelmelioSvsMgr, mViewDefn);
            // The manager field is set only after the two calls above. Any Connect made inside
            // them, for example through IsPromptDefnChanged during PopulateViewStructure, finds no
            // manager and goes through the connection-context branch.
            mPelmelioSvsMgr = PelmelioSvsMgr;
        }

        /// <summary>
        /// Constructor with PELMELIO service manager
        /// This constructor is used when a view is obtained from COPY to Excel command
        /// where clipboard xml could be immediately used to create service ref object
        /// </summary>
        /// <param name="PelmelioSvsMgr">BIAccountSessionManager that manages web based active session for BI Account</param>
        /// <param name="clipboardXml">defnXml associate to a view from copy</param>
        /// <param name="viewname">display name of the view</param>
        /// <param name="viewType">view type</param>
        public BIViewBase(PELMELIOServiceManager PelmelioSvsMgr, 
                            String clipboardXml,
                            String viewname,
                            ViewType viewType)
        {
            // Unlike the catalog constructor, the manager is set first, so Connect inside the
            // population step already sees it.
            mPelmelioSvsMgr = PelmelioSvsMgr;
            mQueryConnection = new QueryConnection(PelmelioSvsMgr);
            // An empty report path makes GetViewDefn skip the catalog lookup and read the
            // definition from DefnXML instead.
            mQueryConnection.ReportPath = "";
            mQueryConnection.ViewName = viewname;
            mQueryConnection.VwType = viewType;
            mQueryConnection.DefnXML = clipboardXml;
            mQueryConnection.ImportSource = ViewImportSource.CopyFromAnswers;
            // Builds the view structure only when the XML starts with the clipboard root element.
            // Other text leaves the structure the new connection starts with.
            ProcessClipboardXML(PelmelioSvsMgr);
        }


        /// <summary>
        /// Constructor with PelmelioSvsMgr
        /// </summary>
        /// <param name="PelmelioSvsMgr">BIAccountSessionManager that manages web based active session for BI Account</param>
        /// <param name="adhocViewDefn">BIAdHocViewDefn to refresh chart or table from AdHoc Designer</param>
        public BIViewBase(PELMELIOServiceManager PelmelioSvsMgr, BIAdHocViewDefn adhocViewDefn)
        {
            // ReportPath is emptied, as for copied views, so definition lookups fall through to
            // the designer's report XML held in DefnXML.
            mPelmelioSvsMgr=PelmelioSvsMgr;
            mQueryConnection = new QueryConnection(PelmelioSvsMgr);
            mQueryConnection.ReportPath = "";
            mQueryConnection.DefnXML = adhocViewDefn.ReportDefnXML;
            mQueryConnection.ViewName = adhocViewDefn.ViewName;
            mQueryConnection.VwType = adhocViewDefn.ViewType;
            mQueryConnection.ImportSource = ViewImportSource.AdHocDesigner;
            // The structure is built before RenderFormat, SubjectArea and FlattenXML are copied.
            // On this path PopulateViewStructure creates a new structure only for Table and Pivot
            // view types. SubjectArea is then written into whatever ViewStructure holds at that
            // point.
            PopulateViewStructure(ViewImportSource.AdHocDesigner, PelmelioSvsMgr, GetViewDefn(PELMELIOSvsMgr, UseResolver()));
            mQueryConnection.RenderFormat = adhocViewDefn.RenderFormat;
            mQueryConnection.ViewStructure.SubjectArea = adhocViewDefn.ChosenSubjectArea.NameDescr.Name;
            mQueryConnection.FlattenXML = adhocViewDefn.FlattenXML;
        }

        #endregion

        /// <summary>
        /// hanle pelmelio exception and write to log file
        /// </summary>
        /// <param name="e"></param>
        protected void HandlePELMELIOException(PELMELIOException e)
        {
            // Shows the exception's own message in an error box, then writes the same text to the
            // connector trace at severe level. Nothing is rethrown, so callers carry on after
            // their catch block and usually return their failure value.
            Utility.ShowMessage(e.ExceptionMessage(), Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            this.m_svc.Trace(e.ExceptionMessage(), TraceLevel.TRACE_SEVERE);
        }

        /// <summary>
        /// handle all other exception and write to log file
        /// </summary>
        /// <param name="header"></param>
        /// <param name="e"></param>
        protected void HandleException(String header, Exception e)
        {
            // The box shows only the message, while the trace line adds the caller's header and
            // the stack trace after a newline. The header is concatenated without a separator; for
            // example "OBIEE:RunPrompt failed" is followed directly by the message text.
            Utility.ShowMessage(e.Message, Resources.STR_PELMELIO_ERROR_CAPTION);
            this.m_svc.Trace(header + e.Message + "\n" + e.StackTrace, TraceLevel.TRACE_SEVERE);
        }

        /// <summary>
        /// Populate view structure with clipboard xml string
        /// </summary>
        /// <param name="clipboardXML">clipboard xml string</param>
        private void PopulateViewStructWithClipboardXML(string clipboardXML)
        {
            try
            {
                // The manager turns the copied XML into an object reference. A null reference, or
                // a definition that is not a ReportDefn, leaves ViewStructure as it was.
                MetadataObjRef objref = mPelmelioSvsMgr.GetCopiedXMLMetadataObj(clipboardXML);
                if (null != objref)
                {
                    IMetadataObjDefn objDefn = objref.ObjDefn;
                    if (null != objDefn && objDefn is ReportDefn)
                    {
                        ReportDefn reportDefn = (ReportDefn)objDefn;
                        IReportDescriptor report = (IReportDescriptor)MetadataDescriptor.create(reportDefn);
                        // The view is found by the connection's ViewName inside the copied report.
                        // The connection's VwType, not the server metadata type, decides below
                        // which structure class is built from this descriptor.
                        ViewDescriptor viewDescriptor = (ViewDescriptor)report.GetViewDescriptorByName(mQueryConnection.ViewName);
                        switch (mQueryConnection.VwType)
                        {
                            // Pivot and Table share one structure class, which is told the view
                            // type. Any other VwType falls out of the switch and keeps the old
                            // structure.
                            case PELMELIO.Common.ViewType.Pivot:
                            case PELMELIO.Common.ViewType.Table:
                                BITabularViewStructure viewStruct = new BITabularViewStructure(mQueryConnection.VwType);
                                viewStruct.UpdateTabularViewStructure(viewDescriptor);
                                mQueryConnection.ViewStructure = viewStruct;
                                break;
                            case PELMELIO.Common.ViewType.Chart:
                                BIChartViewStructure chartViewStruct = new BIChartViewStructure();
                                chartViewStruct.UpdateChartViewStructure(viewDescriptor);
                                mQueryConnection.ViewStructure = chartViewStruct;
                                break;
                        }

                    }//if ( null != objDefn && objDefn is ReportDefn)
                }
            }
            catch (PELMELIOException je)
            {
                HandlePELMELIOException(je);
                // The message box is shown a second time here, because HandlePELMELIOException has
                // already displayed the same text once.
                Utility.ShowMessage(je.ExceptionMessage(), Resources.STR_PELMELIO_ERROR_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                // Any other failure is shown and traced with this method's header. The structure
                // then stays as it was before the call.
                HandleException("OBIEE:PopulateViewStructWithClipboardXML failed", e);
            }
        }

        #region public methods

        /// <summary>
        /// Populate ViewStructure for the underlying report defn
        /// Called at OpenQuery command with a new ViewStructure should be generated for report defn from server
        /// </summary>
        /// <param name="importSource">import source of the view</param>
        /// <param name="pelmelioSvsMgr">PELMELIO service manager</param>
        /// <param name="oMetaDataObjDefn">metadata object definition</param>
        internal void PopulateViewStructure(ViewImportSource importSource,
                                            PELMELIOServiceManager pelmelioSvsMgr,
                                            MetadataObjDefn oMetaDataObjDefn)
        {
            try
            {
                
                // Prompt and limit settings are saved only when IsPromptDefnChanged reports
                // NOTCHANGED. That status is also returned for non-catalog sources, when Connect
                // fails and after a handled exception, so in those cases the old prompts are
                // carried over as well.
                List<SVPrompt> svprompts = null;
                if (PromptDefnChangeStatus.NOTCHANGED == IsPromptDefnChanged())
                {
                    // Reads the prompts of the structure that is about to be replaced. Each branch
                    // below assigns a newly created structure, so without this copy the user's
                    // prompt state would not reach the rebuilt one.
                    svprompts = mQueryConnection.ViewStructure.Prompts;
                }
                // A catalog definition can be a whole report, in which case the named view is
                // located inside it, or a bare chart or table view definition, handled in the
                // later branches.
                if (importSource == ViewImportSource.Catalog) 
                {
                    if (oMetaDataObjDefn is ReportDefn)
                    {
                        ReportDefn reportDefn = (ReportDefn)oMetaDataObjDefn;
                        IReportDescriptor report = (IReportDescriptor)MetadataDescriptor.create(reportDefn);
                        IViewDescriptor viewDescr = report.GetViewDescriptorByName(mQueryConnection.ViewName);
                        ViewDescriptor viewDescriptor = (ViewDescriptor)viewDescr;
                        // The server metadata type picks the structure class here. View types
                        // other than chart, table and pivot keep the existing ViewStructure.
                        MetadataObjDefn__Type? viewType = viewDescr.GetMetadataType();
                        if ( viewType == MetadataObjDefn__Type.DVT_CHART_VIEW)
                        {
                            BIChartViewStructure chartViewStruct = new BIChartViewStructure();
                            // The chart structure reads its layout from the same descriptor that
                            // was found by view name. Its view type is not passed in, unlike the
                            // tabular case below.
                            chartViewStruct.UpdateChartViewStructure(viewDescriptor);
                            mQueryConnection.ViewStructure = chartViewStruct;
                        }
                        else if(viewType == MetadataObjDefn__Type.TABLE_VIEW ||
                            viewType == MetadataObjDefn__Type.PIVOT_TABLE_VIEW)
                        {
                            BITabularViewStructure viewStruct = new BITabularViewStructure();
                            viewStruct.UpdateTabularViewStructure(viewDescriptor);
                            mQueryConnection.ViewStructure = viewStruct;
                        }
                        // Every non-image view gets a display name and a prompt update. The
                        // caption's display name is used when a caption exists; otherwise the
                        // view's own display name is used.
                        if (viewType != MetadataObjDefn__Type.MetadataObjDefn__Type__IMAGE)
                        {
                            string displayName;
                            if (viewDescriptor.GetViewCaption() != null)
                            {
                                displayName = viewDescriptor.GetViewCaption().DisplayName;
                            }
                            else
                            {
                                displayName = viewDescriptor.GetDisplayName();
                            }
                            mQueryConnection.ViewStructure.ViewDisplayName = displayName;
                            // The prompt structure is updated from the whole report definition,
                            // not from the view descriptor. The prompts saved above may still
                            // overwrite the structure's prompt list at the end.
                            mQueryConnection.UpdatePromptStructure(reportDefn);
                        }
                    }

                    else if (oMetaDataObjDefn is ChartViewDefn)
                    {
                        // A bare chart view definition is wrapped in a ChartViewDescriptor
                        // directly. No display name or prompt update happens on this path or on
                        // the table path below.
                        ChartViewDefn chartViewDefn = (ChartViewDefn)oMetaDataObjDefn;
                        ChartViewDescriptor chartViewDescr = new ChartViewDescriptor((BaseGraphViewDefn)chartViewDefn);
                        BIChartViewStructure chartViewStruct = new BIChartViewStructure();
                        chartViewStruct.UpdateChartViewStructure(chartViewDescr);
                        mQueryConnection.ViewStructure = chartViewStruct;

                    }
                    else if (oMetaDataObjDefn is TableViewDefn)
                    {
                        TableViewDefn tableViewDefn = (TableViewDefn)oMetaDataObjDefn;
                        TableViewDescriptor table = new TableViewDescriptor(tableViewDefn);
                        BITabularViewStructure viewStruct = new BITabularViewStructure();
                        viewStruct.UpdateTabularViewStructure(table);
                        mQueryConnection.ViewStructure = viewStruct;
                    }
                }
                
                // For copied views the oMetaDataObjDefn argument is not read. The structure is
                // rebuilt from the clipboard XML held in DefnXML.
                if (importSource == ViewImportSource.CopyFromAnswers)
                {
                    PopulateViewStructWithClipboardXML(mQueryConnection.DefnXML);
                }

                //if called from AdHoc Designer, retrieve view type form report defn XML
                if (importSource == ViewImportSource.AdHocDesigner)
                {
                    // The designer's report XML is parsed into a report through the metadata
                    // service. Only Table and Pivot connections get a new structure; a chart from
                    // the designer keeps its current ViewStructure.
                    MetadataSvs metadataSvs = (MetadataSvs)PELMELIOSvsMgr.MetadataSvs;
                    MetadataSvsOpts metadataSvsOpts = new MetadataSvsOpts();
                    IReport report = (IReport)metadataSvs.getMetadataObjDefnXML(MetadataObjDefn__Type.REPORT, mQueryConnection.DefnXML, metadataSvsOpts);
                    if (mQueryConnection.VwType == PELMELIO.Common.ViewType.Table || mQueryConnection.VwType == PELMELIO.Common.ViewType.Pivot)
                    {
                        BITabularViewStructure viewStruct = new BITabularViewStructure();
                        ViewDescriptor viewDescriptor = (ViewDescriptor)((IReportDescriptor)MetadataDescriptor.create(report)).GetViewDescriptorByName(mQueryConnection.ViewName);
                        viewStruct.UpdateTabularViewStructure(viewDescriptor);
                        mQueryConnection.ViewStructure = viewStruct;
                    }
                }

                //need to restore prompt/limit information if current prompt defn not changed.
                if (null != svprompts)
                {
                    // Puts the saved prompts back onto the rebuilt structure, so a server round
                    // trip keeps the user's prompt and limit state when the server prompts are
                    // unchanged.
                    mQueryConnection.ViewStructure.Prompts = svprompts;
                }
            }
            catch (PELMELIOException je)
            {
                // Errors are shown and traced, not rethrown. The connection may then hold the old
                // structure, or a new one without the restored prompts if the failure came after
                // the assignment.
                HandlePELMELIOException(je);
            }
            catch (Exception e)
            {
                HandleException("OBIEE:PopulateViewStructure failed", e);
            }
        }

         /// <summary>
        /// Process Clipboard XML associated with a view
        /// </summary>
        /// <param name="pelmelioSvsMgr">PELMELIO service manager</param>
        internal void ProcessClipboardXML(PELMELIOServiceManager pelmelioSvsMgr)
        {
            //extract information stored in QueryConnection only when clipboard xml is used.
            if (PELMELIOQueryConnection.DefnXML.StartsWith("<sawcl:clipboard"))
            {
                // GetViewDefn runs with the resolver on by default and caches its result in
                // mViewDefn. The CopyFromAnswers branch of PopulateViewStructure then reads
                // DefnXML itself rather than this argument.
                PopulateViewStructure(ViewImportSource.CopyFromAnswers, pelmelioSvsMgr,
                    GetViewDefn(PELMELIOSvsMgr));
            }
        }

        /// <summary>
        /// Set predefined prompts used when issuing MACRO commands
        /// </summary>
        /// <param name="PredefinedPrompts">predefined prompts except new-ly added ones</param>
        public void SetPredefinedPrompts(BIReportPrompt[] PredefinedPrompts)
        {
            // A non-null array makes RunPrompt skip the dialog and build selections from these
            // prompts. Setting null brings back the interactive dialog.
            mPredefinedPrompts = PredefinedPrompts;
        }

        /// <summary>
        /// Connect to the server
        /// </summary>
        /// <returns>True if succeeded; False if failed</returns>
        protected bool Connect()
        {
            bool res = false;

            // Connect returns true when a service manager with a non-empty analytics URL
            // already exists, or when a fresh connection below succeeds and refreshes the
            // service manager.
            if (null != mPelmelioSvsMgr && "" != mPelmelioSvsMgr.AnalyticsURL)
            {
                res = true;
            }
            else
            {
                // On reconnect, the manager the provider returns for the connection context
                // replaces the field and is also written into the query connection, so code
                // reading either sees the same manager. A failed Connect leaves both untouched and
                // returns false.
                if (CTelraLin.Connect(mQueryConnection.ConnectionContext))
                {
                    mPelmelioSvsMgr = PELMELIOExtension.Provider.GetUsableOrActiveService(mQueryConnection.ConnectionContext);
                    //set the PELMELIO service manager in query connection
                    mQueryConnection.ServiceManger = mPelmelioSvsMgr;
                    res = true;
                 }
            }

            return res;
        }
        /// <summary>
        /// Get a generic datamodel capable of being changed by user.
        /// </summary>
        /// <returns>A DataModel representing this view</returns>
        public virtual DataModel GetDataModelForRefresh()
        {
            // Returns null when Connect fails or an exception is caught. The branches below are
            // tried in order, and the first one that matches decides where the model comes from.
            DataModel dataModel = null;
            try
            {
                if (!Connect())
                {
                    return null;
                }
                
                // Only catalog views have the format, prompt and page branches. Designer and
                // copied views go straight to the manager's GetViewModel with the whole query
                // connection.
                if (PELMELIOQueryConnection.ImportSource == ViewImportSource.Catalog)
                {
                    // Flattened pivot and table formats re-read the saved report without the
                    // resolver (false) and ask for a flattened model of the named view. If the
                    // path yields anything other than a ReportDefn, the model stays null.
                    if (PELMELIOQueryConnection.RenderFormat.Equals(RenderFormat.ExcelPivot))
                    {
                        MetadataSvsOpts metaVwOpts = new MetadataSvsOpts();
                        IMetadataObjDefn objDefn = mPelmelioSvsMgr.GetMetadataObjDefn(PELMELIOQueryConnection.ReportPath, metaVwOpts, false);
                        if (objDefn is ReportDefn)
                        {
                            dataModel = mPelmelioSvsMgr.GetFlattendPivotDataModel((ReportDefn)objDefn, PELMELIOQueryConnection.ViewName);
                        }
                    }
                    else if (PELMELIOQueryConnection.RenderFormat.Equals(RenderFormat.ExcelTable))
                    {
                        MetadataSvsOpts metaVwOpts = new MetadataSvsOpts();
                        IMetadataObjDefn objDefn = mPelmelioSvsMgr.GetMetadataObjDefn(PELMELIOQueryConnection.ReportPath, metaVwOpts, false);
                        if (objDefn is ReportDefn)
                        {
                            dataModel = mPelmelioSvsMgr.GetFlattendTableDataModel((ReportDefn)objDefn, PELMELIOQueryConnection.ViewName);
                        }
                    }
                    else if (PELMELIOQueryConnection.PromptsSelection != null && PELMELIOQueryConnection.PromptsSelection.Count > 0)
                    {
                        // Prompt selections take priority over page selections: with both present,
                        // only the prompts are applied. The reference carries the path and DefnXML
                        // but no definition object, and CreateMetaDataObjRef also stores it in
                        // mObjRef.
                        MetadataObjRef metaObjRef = CreateMetaDataObjRef(
                                                        PELMELIOQueryConnection.ReportPath,
                                                        PELMELIOQueryConnection.DefnXML,
                                                        null,
                                                        MetadataObjDefn__Type.REPORT);
                        DataModelList dmList = mPelmelioSvsMgr.ApplyPrompts(
                            metaObjRef,
                            PELMELIOQueryConnection.PromptsSelection,
                            PELMELIOQueryConnection.ViewStructure.Prompts,
                            PELMELIOQueryConnection.ViewName);
                        // SearchModel picks this view's model out of the returned list. A null or
                        // empty list leaves the result null.
                        if (null != dmList && dmList.DmList.Count > 0)
                            dataModel = PELMELIOServiceManager.SearchModel(dmList, PELMELIOQueryConnection.ViewName);
                    } else if (PELMELIOQueryConnection.PagesSelection != null && PELMELIOQueryConnection.PagesSelection.Count > 0)
                    {
                        // The page branch rebuilds, from the server's current definition with
                        // presentation metadata, the page-layer column references that ApplyPages
                        // needs alongside the stored PagesSelection.
                        ArrayList pageSelections = null;
                        MetadataSvsOpts metaVwOpts = new MetadataSvsOpts();
                        metaVwOpts.PopulatePresentationMetadata = true;
                        MetadataObjDefn objDefn = null;
                        ReportDefn reportDefn = null;
                        ArrayList pageLayerDimColIds = null;
                        IMetadataObjDefn mObjDefn = mPelmelioSvsMgr.GetMetadataObjDefn(PELMELIOQueryConnection.ReportPath, metaVwOpts, false);
                        if (null != mObjDefn)
                        {
                            objDefn = (MetadataObjDefn)mObjDefn;
                            if (objDefn is ReportDefn) {

                                reportDefn = (ReportDefn)objDefn;
                                IReportDescriptor reportDescriptor = (IReportDescriptor)MetadataDescriptor.create(reportDefn);
                                IViewDescriptor viewDescriptor = reportDescriptor.GetViewDescriptorByName(PELMELIOQueryConnection.ViewName);
                                ViewDescriptor viewDesc = (ViewDescriptor)viewDescriptor;
                                MetadataObjDefn__Type? definedViewType = viewDescriptor.GetMetadataType();

                                if (definedViewType == MetadataObjDefn__Type.PIVOT_TABLE_VIEW
                                    || definedViewType == MetadataObjDefn__Type.TABLE_VIEW)
                                {
                                    TableViewDefn tvd = (TableViewDefn)(viewDesc.GetViewDefn());
                                    // Each PAGE_EDGE with layers starts new lists, so if several
                                    // such edges existed only the last one's layers would remain.
                                    foreach (IEdgeBase edgeDefn in tvd.Edges)
                                    {
                                        if (((EdgeDefn)edgeDefn).Type.Value.Equals(EdgeType.PAGE_EDGE)
                                            && ((EdgeDefn)edgeDefn).Layers.Count > 0)
                                        {
                                            pageSelections = new ArrayList();
                                            pageLayerDimColIds = new ArrayList();
                                            foreach (ILayerBase layerDefn in ((EdgeDefn)edgeDefn).Layers)
                                            {
                                                // Each layer adds a column reference holding its
                                                // column id and a "columnId:displayName" label at
                                                // the same index. For example, id "c2" shown as
                                                // "Region" gives "c2:Region".
                                                ColumnRefExpression colues = new ColumnRefExpression();
                                                string colId = ((LayerDefn)layerDefn).ColumnID;
                                                colues.ColumnId = colId;
                                                string colName = reportDescriptor.GetCriteriaDescriptor().GetColumnByID(colId).NameDescr.DisplayName;
                                                pageSelections.Add(colId + ":" + colName);
                                                pageLayerDimColIds.Add(colues);
                                            }
                                        }
                                    }//foreach ( IEdgeBase

                                }//if ( definedViewType
                                else if (definedViewType == MetadataObjDefn__Type.DVT_CHART_VIEW)
                                {
                                    // Charts keep page columns in their chart selections instead
                                    // of edges. Measure labels on the page add MEASURE_LB_PAGE_ID
                                    // with an empty column reference at the same index.
                                    ChartViewDescriptor cvd = (ChartViewDescriptor)viewDescriptor;
                                    ChartSelections chartSel = cvd.GetChartViewDefn().ChartSelections;
                                    pageLayerDimColIds = new ArrayList();
                                    pageSelections = new ArrayList();
                                    foreach (string pageColumn in chartSel.PageColumns)
                                    {
                                        ColumnRefExpression col = new ColumnRefExpression();
                                        col.ColumnId = pageColumn;
                                        pageLayerDimColIds.Add(col);
                                        string displayName = reportDescriptor.GetCriteriaDescriptor().GetColumnByID(pageColumn).NameDescr.DisplayName;
                                        pageSelections.Add(pageColumn + ":" + displayName);
                                    }
                                    if (chartSel.MeasureLabelsOnPage)
                                    {
                                        pageLayerDimColIds.Add(new ColumnRefExpression());
                                        pageSelections.Add(MEASURE_LB_PAGE_ID);
                                    }

                                }//if definedViewType == MetadataObjDefn__Type__CHART
                            }//if ( objDefn is ReportDefn)
                        }//if ( null != objDefn)

                        // The reference is built from the path and the report definition just
                        // read, which is null if the lookup failed or did not return a report.
                        // This also replaces mObjRef.
                        MetadataObjRef metaObjRef = CreateMetaDataObjRef(
                                                        PELMELIOQueryConnection.ReportPath,
                                                        null,
                                                        reportDefn,
                                                        MetadataObjDefn__Type.REPORT);

                        InteractionSvsOpts is1 = new InteractionSvsOpts();
                        // Default interaction options are passed here. EditPage, by contrast,
                        // passes the state id of a freshly fetched data model.
                        DataModelList dmList = mPelmelioSvsMgr.ApplyPages( PELMELIOQueryConnection.ViewName, metaObjRef,PELMELIOQueryConnection.PagesSelection, pageLayerDimColIds, is1);

                            if ( null != dmList && dmList.DmList.Count > 0)
                        dataModel = PELMELIOServiceManager.SearchModel(dmList, PELMELIOQueryConnection.ViewName);
                        }
                    else
                    { 
                        // no prompt or page selections: get the datamodel for the view by its name
                        dataModel = mPelmelioSvsMgr.GetViewModel(PELMELIOQueryConnection);
                    }
                }
                else
                {
                    // Non-catalog sources ignore render format and selections here; the manager
                    // derives the model from the whole connection.
                    dataModel = mPelmelioSvsMgr.GetViewModel(PELMELIOQueryConnection);
                }
                return dataModel;
            }
            catch (PELMELIOException je)
            {
                HandlePELMELIOException(je);
            }
            catch (Exception e)
            {
                HandleException("OBIEE:BIViewBase:GetDataModelForRefresh failed", e);
            }
            // Reached only after a handled exception, once the error has been shown and traced.
            return null;
        }

        /// <summary>
        /// Refresh the view
        /// </summary>
        public virtual void Refresh()
        {
        }

        /// <summary>
        /// Secure the view
        /// </summary>
        public virtual void Secure()
        {
        }

        /// <summary>
        /// Insert the view at the location; returns the location for the next view
        /// </summary>
        public virtual ViewLocation Insert(ViewLocation vwLocation)
        {
            // The base class places nothing and returns the same location. A subclass that does
            // insert returns the location where the next view should go.
            return vwLocation;
        }

        /// <summary>
        /// Render the view again from a data model fetched with new prompt or page selections
        /// </summary>
        public virtual void RefreshDataWithNewPrompts(DataModel dataModel, ViewDescriptor viewDesc, GFPSelections gfp, ArrayList pageSelections, IReportDescriptor repDescr)
        {
        }

        /// <summary>
        /// this method would identify the formula of the prompts and the prompt for the prompt operator
        /// for each prompt.  
        /// </summary>
        /// <returns></returns>
        public virtual PromptDefnChangeStatus IsPromptDefnChanged()
        {
            // Compares the prompts stored in the view structure with the report's current prompts,
            // pairing them by index, and returns the first difference found. Only catalog views
            // are checked.
            try
            {
                if (!Connect())
                {
                    return PromptDefnChangeStatus.NOTCHANGED;
                }

                // Copied and designer views have no catalog report to compare with, so they always
                // count as unchanged.
                if (mQueryConnection.ImportSource != ViewImportSource.Catalog)
                {
                    return PromptDefnChangeStatus.NOTCHANGED;
                }

                MetadataSvsOpts metaVwOpts = new MetadataSvsOpts();
                metaVwOpts.PopulatePresentationMetadata = true;
                StringBuilder errorMsg = new StringBuilder();
                MetadataObjDefn objDefn = null;
                // The definition is read directly from the metadata service with presentation
                // metadata. A missing object, or one that is not a ReportDefn, yields
                // EXCEPTIONTHROW as a status instead of an exception.
                IMetadataObjDefn mObjDefn = mPelmelioSvsMgr.MetadataSvs.getMetadataObjDefn(mQueryConnection.ReportPath, metaVwOpts);
                if ( null == mObjDefn)
                    return PromptDefnChangeStatus.EXCEPTIONTHROW;
                objDefn = (MetadataObjDefn)mObjDefn;

                ReportDefn reportDefn = null;
                if (objDefn is ReportDefn)
                {
                    reportDefn = (ReportDefn)objDefn;
                }
                else
                {
                    return PromptDefnChangeStatus.EXCEPTIONTHROW; 
                }

                List<SVPrompt> svPromptList = mQueryConnection.ViewStructure.Prompts;

                // With no prompt steps on the server, the result is NOTCHANGED if the view also
                // stores no prompts, otherwise PROMPTREMOVED.
                if ( null == reportDefn.PromptCollection ||
                    reportDefn.PromptCollection.PromptSteps.Count == 0 )
                {
                    if (null == svPromptList || svPromptList.Count == 0)
                    {
                        return PromptDefnChangeStatus.NOTCHANGED;
                    }
                    else
                    {
                        return PromptDefnChangeStatus.PROMPTREMOVED;
                    }
                }
                // Only the first prompt step is compared. RunPrompt refuses reports with two or
                // more steps, so stored prompts come from a single step.
                List<PromptDefn> promptList = reportDefn.PromptCollection.PromptSteps[0].Prompts;

                // An empty stored list against server prompts counts as PROMPTCHANGED. Stored
                // prompts against an empty server list count as PROMPTREMOVED.
                if (null == svPromptList || svPromptList.Count <= 0)
                {
                    if (null == promptList || promptList.Count <= 0)
                        return PromptDefnChangeStatus.NOTCHANGED;

                    else
                        return PromptDefnChangeStatus.PROMPTCHANGED;
                }
                else
                {
                    //point is that prompt contains no prompt while server has one
                    if (null == promptList || promptList.Count <= 0)
                        return PromptDefnChangeStatus.PROMPTREMOVED;
                }

                // Different counts, for example three stored and four on the server, are a change
                // without further checks. With equal counts, prompts are paired by position, so a
                // reordered list is a change whenever the paired prompts differ.
                if (promptList.Count != svPromptList.Count)
                    return PromptDefnChangeStatus.PROMPTCHANGED;

                //we cannot just rely on viewstructure's prompts as being always unchanged since 
                //prompts operator may be changed based on user selection
                //so we are going to pull out prompts from defn item and compare them to viewstructure item
                for (int i = 0; i < svPromptList.Count; i++)
                {
                    // Pairs come from the same index of both lists; the count check above ensures
                    // the server list is long enough.
                    PromptDefn promptDefn = promptList[i];
                    SVPrompt svPrompt = svPromptList[i];
                    // Prompts that are not column filter prompts get no checks, so they never make
                    // the result differ.
                    if (promptDefn is ColumnFilterPromptDefn)
                    {
                        ColumnFilterPromptDescriptor colFilterPromptDesc = new ColumnFilterPromptDescriptor((ColumnFilterPromptDefn)promptDefn);
                        // A LIMIT constraint on the server needs the stored prompt to be flagged
                        // as limited.
                        if (colFilterPromptDesc.GetConstrainPrompt().Type.Value == ConstrainPromptDefn__ConstrainType.ConstrainPromptDefn__ConstrainType__LIMIT)
                        {
                            // A LIMIT constraint on the server combined with a prompt stored as
                            // not limited counts as a change.
                            if (!svPrompt.PersistedIsLimited)
                                return PromptDefnChangeStatus.PROMPTCHANGED;
                        }
                        else if (colFilterPromptDesc.GetConstrainPrompt().Type.Value == ConstrainPromptDefn__ConstrainType.ConstrainPromptDefn__ConstrainType__FORMULA)
                        {
                            // Builds formula text from the first constraining formula. A SQL
                            // expression gives its SQL; a column expression joins each formula's
                            // SQL with single spaces, and non-SQL items give empty strings. For
                            // example, "A" followed by a non-SQL item gives "A ".
                            Expression expression = colFilterPromptDesc.GetConstrainPrompt().ConstrainedByFormulaList[0].Expr;
                            //compare form
                            string formSql = string.Empty;
                            if (expression is SQLExpression)
                            {
                                formSql = ((SQLExpression)expression).Sql.ToString();
                            }
                            else if (expression is ColumnExpression)
                            {
                                formSql = string.Join(" ", ((ColumnExpression)expression).ColumnFormulaList.ConvertAll(cf => cf.Expr is SQLExpression ? ((SQLExpression)cf.Expr).Sql : ""));
                            }
                        }
                        else if (colFilterPromptDesc.GetConstrainPrompt().Type.Value == ConstrainPromptDefn__ConstrainType.ConstrainPromptDefn__ConstrainType__LIMITONPREVIOUS)
                        {
                            // LIMITONPREVIOUS matches only a stored prompt that is limited and has
                            // no limited-by entries. Since && binds tighter than ||, the test
                            // reads "not limited, or a non-empty limited-by list".
                            if (!svPrompt.PersistedIsLimited || svPrompt.PersistedLimitedByList != null && svPrompt.PersistedLimitedByList.Count > 0)
                            {
                                return PromptDefnChangeStatus.PROMPTCHANGED;
                            }
                        }

                        try
                        {
                            // The subject area must match the stored one exactly. Equals is called
                            // on the server value, so a null server subject area throws and ends
                            // in EXCEPTIONTHROW through the catch below.
                            if (!colFilterPromptDesc.GetSubjectArea().Equals(svPrompt.PersistedSubjectArea))
                            {
                                return PromptDefnChangeStatus.PROMPTCHANGED;
                            }

                            if (colFilterPromptDesc.GetColumnFormulaSql() != null &&
                                !colFilterPromptDesc.GetColumnFormulaSql().Equals(string.Empty)) {
                                
                                // The column formula SQL is compared when non-empty; otherwise the
                                // display formula SQL is used. When both are empty, the prompt
                                // counts as changed.
                                if(!colFilterPromptDesc.GetColumnFormulaSql().Equals(svPrompt.PersistedFormula))
                                {
                                    return PromptDefnChangeStatus.PROMPTCHANGED;
                                }
                            }
                            else if ( colFilterPromptDesc.GetDisplayFormulaSql() != null &&
                                !colFilterPromptDesc.GetDisplayFormulaSql().Equals(string.Empty))
                            {
                                if (!colFilterPromptDesc.GetDisplayFormulaSql().Equals(svPrompt.PersistedFormula))
                                {
                                    return PromptDefnChangeStatus.PROMPTCHANGED;
                                }
                            }
                            else
                            {
                                return PromptDefnChangeStatus.PROMPTCHANGED;
                            } //first check column formula sql
                        }
                        catch (Exception)
                        {
                            return PromptDefnChangeStatus.EXCEPTIONTHROW;
                        }

                        //then check operator
                        if (colFilterPromptDesc.GetPromptOperator().Operator.HasValue)
                        {
                            // A server operator whose lowercased name is "prompted" matches only a
                            // stored prompt flagged as prompted, and then the loop moves on to the
                            // next prompt without the remaining checks.
                            if (colFilterPromptDesc.GetPromptOperator().Operator.Value.ToString().ToLower().Equals("prompted"))
                            {
                                if (svPrompt.PromptOpIsPrompted)
                                {
                                    continue;
                                }
                                else
                                {
                                    return PromptDefnChangeStatus.PROMPTCHANGED;
                                }
                            }
                        }
                        // From here the server operator is not "prompted", so a stored prompted
                        // flag is a change. Next, the operator text must equal PersistedOperator;
                        // a nullable operator without a value prints as an empty string, so it
                        // matches only an empty stored operator.
                        if (svPrompt.PromptOpIsPrompted)
                        {
                            return PromptDefnChangeStatus.PROMPTCHANGED;
                        }
                        if (!colFilterPromptDesc.GetPromptOperator().Operator.ToString().Equals(svPrompt.PersistedOperator))
                        {
                            return PromptDefnChangeStatus.PROMPTCHANGED;
                        }

                    }//else if
                }//for loop
            }
            catch (PELMELIOException je)
            {
                HandlePELMELIOException(je);
            }
            catch (Exception e)
            {
                HandleException("OBIEE:IsPromptDefnChanged failed", e);
            }

            // Reached when every pair passes, and also after a caught exception, so callers cannot
            // tell the two cases apart by the result.
            return PromptDefnChangeStatus.NOTCHANGED;
        } // public virtual PromptDefnChangeStatus IsPromptDefnChanged()

        #endregion

        #region properties
        /// <summary>
        /// Property of query connection for current view
        /// </summary>
        internal QueryConnection PELMELIOQueryConnection
        {
            // Direct access to the shared connection. Replacing it clears neither the cached view
            // definition nor the cached object reference.
            get { return mQueryConnection; }
            set { mQueryConnection = value; }
        }

        /// <summary>
        /// Property of metadata object reference for current view
        /// </summary>
        internal MetadataObjRef PELMELIOMetadataObjRef
        {
            // Also written by CreateMetaDataObjRef and EditPage, and read as a cache by
            // GetMetaDataObjRef.
            get { return mObjRef; }
            set { mObjRef = value; }
        }

        /// <summary>
        /// To hold and return current view type
        /// </summary>
        public string ViewType
        {
            get
            {
                // Plain string storage with no link to the query connection's VwType.
                return mType;
            }
            set
            {
                mType = value;
            }
        }

        /// <summary>
        /// To hold and return 2-dimenstient location (present row index and column index) of a view
        /// </summary>
        public ViewLocation Location
        {
            get { return viewLoc; }
            set { viewLoc = value; }
        }

        /// <summary>
        /// Property of the PELMELIO service manager for current view
        /// </summary>
        public PELMELIOServiceManager PELMELIOSvsMgr
        {
            // Setting this replaces the manager that Connect checks. A manager with an empty
            // AnalyticsURL makes the next Connect go through the connection context again.
            get { return mPelmelioSvsMgr; }
            set { mPelmelioSvsMgr = value; }
        }
        #endregion



        /// <summary>
        /// Create a new metadata object reference used for Obe request
        /// </summary>
        /// <param name="reportPath">the path of the report</param>
        /// <param name="reportXML">the report definition xml</param>
        /// <param name="reportDefn">the metadata object definition</param>
        /// <param name="type">type of the metadata object</param>
        /// <returns>MetadataObjRef object</returns>
        public MetadataObjRef CreateMetaDataObjRef(string reportPath, string reportXML,
            ReportDefn reportDefn, MetadataObjDefn__Type type, bool useResolver=false)
        {
            // Returns null without building anything when Connect fails. reportXML and reportDefn
            // may each be null; callers here pass one or the other.
            if (!Connect())
            {
                return null;
            }

            IMetadataObjDefn resolvedReport = null;
            MetadataObjRef report = new MetadataObjRef();
            report.ObjPath = reportPath;
            report.ObjXml = reportXML;
            report.ObjType = type;

            // With the resolver on, the manager resolves default formats on the given definition,
            // and that result is stored instead of reportDefn.
            if (useResolver)
            {
                resolvedReport = mPelmelioSvsMgr.ResolveForDefaultFormats(reportDefn);
                report.ObjDefn = resolvedReport;
            }
            else
            {
                report.ObjDefn = reportDefn;
            }
            //store obref here
            mObjRef = report;
            // The new reference has already replaced mObjRef, so a later GetMetaDataObjRef returns
            // it instead of building its own.
            return report;
        }

        /// <summary>
        /// Run prompt for a specific report
        /// </summary>
        /// <param name="objRef">the metadata object ref object</param>
        /// <param name="isInsert">indicate whether it is used in Insert or Refresh command</param>
        /// <returns>true if OK is click and false if cancel is clicked</returns>
        public bool RunPrompt(MetadataObjRef objRef, bool isInsert)
        {
            // Returns true only when selections were stored. A failed Connect, no prompt data,
            // more than one prompt step, a null prompt list, a cancelled dialog or a caught
            // exception all give false.
            try
            {
                if (!Connect())
                {
                    return false;
                }
                // A null prompt data model list is reported to the user as a report without
                // prompts.
                DataModelList dataModelList = mPelmelioSvsMgr.GetReportPromptDataModelList(objRef);
                if (null == dataModelList)
                {
                    Utility.ShowMessage(Resources.STR_PELMELIO_NO_PROMPTS_DEFINED,
                                        Resources.STR_PELMELIO_INFORMATION_CAPTION,
                                        MessageBoxButtons.OK);
                    return false;
                }

                //Page-Break has not implementated for prompt, so only one prompt step currently.
                List<PromptStepDefn> pageList = ((ReportDefn)objRef.ObjDefn).PromptCollection.PromptSteps;
                // ObjDefn is cast to ReportDefn and its PromptCollection is read, so the reference
                // must hold a report definition with prompts. Otherwise the cast or read throws
                // and the catch returns false.
                if (pageList != null && pageList.Count >= 2)
                {
                    CommonUtils.MessageBoxCultured.Show(Resources.STR_JBPS_PROMPT_PAGE_BREAK_NOT_SUPPORTED,
                                       Resources.STR_PELMELIO_ERROR_CAPTION,
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Error);
                    return false;
                }

                // Prompt entries are built from the data model list for the connection's report
                // path. A null result stops here with false and no message.
                List<SVPrompt> svPrompts = Utility.PopulateSVPrompts(PELMELIOSvsMgr, objRef,
                                                                PELMELIOQueryConnection.ReportPath, dataModelList);
                if (null == svPrompts)
                {
                    return false;
                }
                else
                {
                    // The dialog gets the current selections and the insert flag. It is built even
                    // for macro runs, because its GeneratePromptSelectionResult turns predefined
                    // prompts into selections without showing it.
                    PromptDialog dialog = new PromptDialog(PELMELIOSvsMgr, objRef, svPrompts, PELMELIOQueryConnection.PromptsSelection,isInsert);
                    dialog.Focus();
                    dialog.StartPosition = FormStartPosition.CenterScreen;
                    List<SVPrompt> promptSelections = null;
                    if (null == mPredefinedPrompts)
                    {
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            promptSelections = dialog.PromptSelections;
                    
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        promptSelections = dialog.GeneratePromptSelectionResult(mPredefinedPrompts);
                    }
                    // The chosen values and the prompt list they refer to are stored together,
                    // replacing the structure's prompts, so ApplyPrompts later receives a matching
                    // pair.
                    PELMELIOQueryConnection.PromptsSelection = promptSelections;
                    PELMELIOQueryConnection.ViewStructure.Prompts = svPrompts;
                    return true; //the OK button is clicked.
                }
            }
            catch (PELMELIOException je)
            {
                HandlePELMELIOException(je);
            }
            catch (Exception e)
            {
                HandleException("OBIEE:RunPrompt failed", e);
            }
            return false; //the cancel button is clicked.
        }

        /// <summary>
        /// Get the MetadataObjRef for the current view
        /// </summary>
        /// <param name="PELMELIOSvsMgr">the PELMELIO service manager</param>
        /// <param name="type">the metadata type of the report</param>
        /// <param name="useResolver">flag indicating whether a merge of a saved report should take place or a report should be retrieved through the report resolver service</param>
        /// <returns>the MetadataObjRef object</returns>
        public MetadataObjRef GetMetaDataObjRef(PELMELIOServiceManager PELMELIOSvsMgr, MetadataObjDefn__Type type, Boolean useResolver = true)
        {
            // The reference is built only once. While mObjRef is set, whether from here,
            // CreateMetaDataObjRef or EditPage, it is returned as is and the arguments are
            // ignored.
            if (null == mObjRef)
            {
                //retrieve the object ref using query connection
                MetadataObjRef mref = new MetadataObjRef();
                mref.ObjPath = PELMELIOQueryConnection.ReportPath;
                mref.ObjXml = PELMELIOQueryConnection.DefnXML;
                mref.ObjType = type;
                ReportDefn reportDefn = null;
                MetadataSvsOpts metaVwOpts = new MetadataSvsOpts();
                metaVwOpts.PopulatePresentationMetadata = true;
                IMetadataObjDefn resolvedReport = null;
                switch (PELMELIOQueryConnection.ImportSource)
                {
                    // For catalog views the resolved definition is assigned to reportDefn when it
                    // is a report definition.
                    case ViewImportSource.Catalog:
                        // Charts never use the resolver, whatever useResolver says. An empty path
                        // skips the lookup and leaves ObjDefn null.
                        if ((null != PELMELIOQueryConnection.ReportPath) && (PELMELIOQueryConnection.ReportPath != string.Empty) )
                        {
                            // Don't use resolver for charts
                            if ( MetadataObjDefn__Type.DVT_CHART_VIEW == type )
                                useResolver = false;
                            resolvedReport = PELMELIOSvsMgr.GetMetadataObjDefn(PELMELIOQueryConnection.ReportPath, metaVwOpts, useResolver);
                        }
                        if (resolvedReport is ReportDefn)
                            reportDefn = (ReportDefn)resolvedReport;
                        break;

                    // Designer views read the definition from DefnXML as a REPORT. A result that
                    // is not a ReportDefn leaves ObjDefn null.
                    case ViewImportSource.AdHocDesigner:
                        if ((null != PELMELIOQueryConnection.DefnXML) && (PELMELIOQueryConnection.DefnXML!=string.Empty))
                        {
                            // Don't use resolver for charts
                            if ( MetadataObjDefn__Type.DVT_CHART_VIEW == type )
                                useResolver = false;
                            resolvedReport = PELMELIOSvsMgr.GetMetadataObjDefn(MetadataObjDefn__Type.REPORT, PELMELIOQueryConnection.DefnXML, metaVwOpts, useResolver);
                        }
                        if (null != resolvedReport)
                        {
                            if (resolvedReport is ReportDefn)
                                reportDefn = (ReportDefn)resolvedReport;
                        }
                       
                        break;

                    case ViewImportSource.CopyFromAnswers:
                         // Copied views use the same XML lookup as designer views, with the same
                         // chart rule and the same null result for non-reports.
                         if ((null != PELMELIOQueryConnection.DefnXML) && (PELMELIOQueryConnection.DefnXML!=string.Empty))
                        {
                            // Don't use resolver for charts
                            if ( MetadataObjDefn__Type.DVT_CHART_VIEW == type )
                                useResolver = false;
                            resolvedReport = PELMELIOSvsMgr.GetMetadataObjDefn(MetadataObjDefn__Type.REPORT, PELMELIOQueryConnection.DefnXML, metaVwOpts, useResolver);
                        }
                        if (null != resolvedReport)
                        {
                            if (resolvedReport is ReportDefn)
                                reportDefn = (ReportDefn)resolvedReport;
                        }
                        break;
                }
                 
                // Any other import source leaves reportDefn null. The reference is cached even
                // then, with path, XML and type set.
                mref.ObjDefn = reportDefn;
                mObjRef = mref;
            }
            return mObjRef;
        }


        /// <summary>
        /// gets the option from jdeveloper to allow for PELMELIO to use the report resolver so that the 
        /// users of PELMELIO are able to change the report number of rows via MaxRowsPerQuery, and when
        /// they refresh or promptrefresh the report, the num rows will effect what is displayed 
        /// in excel, instead of just using the report defn saved in server unresolved.
        /// </summary>
        /// <returns></returns>
        public static bool UseResolver()
        {
            // Defaults to true. Only an option value that is the boolean true turns the resolver
            // off; a failed read or a value of another type keeps it on.
            bool res = true;
            
            object outVal = null;
            try
            {
                // The option is read for the active document's name as reported by the connector.
                // Any exception here is swallowed and leaves the default.
                Utility.HypGetOption(30, out outVal,
                    Utility.GetActiveDocName(new SVConnOfficeClass() as ISVConnOffice2));

                if (outVal is bool)
                {
                    if (((bool)outVal) == true)
                    {
                        res = false;
                    }
                }
            }
            catch (Exception e)
            {
            }


            return res;
        }

        /// <summary>
        /// get view defn from view definition object or via resolver service if necessary...
        /// </summary>
        /// <param name="PELMELIOSvsMgr">PELMELIO service manage</param>
        /// <param name="useResolver">flag indicating whether a merge of a saved report should take place or a report should be retrieved through the report resolver service</param>
        /// <returns>the Metadata definition object</returns>
        public MetadataObjDefn GetViewDefn(PELMELIOServiceManager PELMELIOSvsMgr, Boolean useResolver=true)
        {
            // Once a definition is cached, it is returned even if useResolver differs from the
            // first call.
            if (null != mViewDefn)
            {
                return mViewDefn;
            }
            MetadataSvsOpts metaVwOpts = new MetadataSvsOpts();
            metaVwOpts.PopulatePresentationMetadata = true;
            IMetadataObjDefn resolvedObjDefn = null;
            //retrieve the object defn from report path
            if ((null != PELMELIOQueryConnection.ReportPath) && (PELMELIOQueryConnection.ReportPath != string.Empty) )
            {
                // A catalog path takes priority over XML. The path lookup passes the view name and
                // no options, while the XML lookup asks for presentation metadata and a REPORT
                // type.
                resolvedObjDefn = PELMELIOSvsMgr.GetMetadataObjDefn(PELMELIOQueryConnection.ReportPath, PELMELIOQueryConnection.ViewName, (MetadataSvsOpts)null, useResolver);
            }
            else if ((null != PELMELIOQueryConnection.DefnXML) && (PELMELIOQueryConnection.DefnXML != string.Empty))
            {
                //retrieve object defn from XML string if catalog path is not available
                resolvedObjDefn = PELMELIOSvsMgr.GetMetadataObjDefn(
                    MetadataObjDefn__Type.REPORT,
                    PELMELIOQueryConnection.DefnXML, metaVwOpts, useResolver);
            }

            //finally save the view definition
            if (null != resolvedObjDefn)
            {
                // A failed lookup does not clear the cache. With nothing cached, the method
                // returns null.
                mViewDefn = (MetadataObjDefn)resolvedObjDefn;
            }

           return mViewDefn;
        }

        /// <summary>
        /// retrieve view data model object from view defintion 
        /// </summary>
        /// <param name="PELMELIOSvsMgr">the PELMELIO service manager</param>
        /// <returns>the DataModel object</returns>
        public DataModel GetViewModel(PELMELIOServiceManager PELMELIOSvsMgr)
        {
            // The import source chooses the manager call. Any other source returns null.
            DataModel dataModel = null;
            switch (PELMELIOQueryConnection.ImportSource)
            {
                case ViewImportSource.Catalog:
                    dataModel = PELMELIOSvsMgr.GetViewModel(PELMELIOQueryConnection.ReportPath, PELMELIOQueryConnection.ViewName);                 
                    break;

                case ViewImportSource.CopyFromAnswers:
                    // Copied views rebuild the object from the clipboard XML, fetch all models
                    // with no view filter and default format, then pick this view's model by name.
                    MetadataObjRef objRef = PELMELIOSvsMgr.GetCopiedXMLMetadataObj(PELMELIOQueryConnection.DefnXML);
                    DataModelList dmList = PELMELIOSvsMgr.GetDataModelList(objRef, null, RenderFormat.Default);
                    if (null != dmList && dmList.DmList.Count > 0)
                        dataModel = PELMELIOServiceManager.SearchModel(dmList, PELMELIOQueryConnection.ViewName);
                    break;

                case ViewImportSource.AdHocDesigner:
                    // Designer views hand the report XML and view name straight to the manager.
                    dataModel = PELMELIOSvsMgr.GetViewModelWithXML(PELMELIOQueryConnection.DefnXML, PELMELIOQueryConnection.ViewName);

                    break;
            }
            return dataModel;
        }

        /// <summary>
        /// Get a specific DataModel 
        /// </summary>
        /// <param name="reportPath">report path</param>
        /// <param name="viewName">view name</param> 
        /// <param name="format">render format, used to diffentiate excelpivot/exceltable from other views</param>
        /// <returns>A DataModel representing this view</returns>
        public DataModel GetViewDataModel(string reportPath, 
            string viewName, RenderFormat format)
        {
            // Returns null on a failed Connect, a missing or non-report definition, a cancelled
            // prompt or a caught exception.
            try
            {
                if (!Connect())
                {
                    return null;
                }

                IReport reportDefn = null;
                MetadataSvsOpts metaOpts = new MetadataSvsOpts();

                bool useresolver = true;
                // The definition is read unresolved from the connection's ReportPath, not the
                // reportPath argument. That argument is used only for the object reference below.
                IMetadataObjDefn objDefn=mPelmelioSvsMgr.GetMetadataObjDefn(PELMELIOQueryConnection.ReportPath,  metaOpts, false);
                if(objDefn is ReportDefn)
                    reportDefn=(ReportDefn)objDefn;
                if (null == reportDefn)
                    return null;



                DataModel dataModel = null;

                //pivot/table Flatten mode handling
                //when pivot/table is to insert, use different SVS operation that 
                //flattens columns into rows
                if (format.Equals(RenderFormat.ExcelPivot))
                {
                    // Flattened formats return here, skipping prompts even when the report defines
                    // them.
                    dataModel = mPelmelioSvsMgr.GetFlattendPivotDataModel(reportDefn, viewName);
                    return dataModel;
                }
                else if (format.Equals(RenderFormat.ExcelTable))
                {
                    dataModel = mPelmelioSvsMgr.GetFlattendTableDataModel(reportDefn, viewName);
                    return dataModel;
                }


                // The model list is requested for the connection's ViewName, not the viewName
                // argument.
                List<string> viewNameList = new List<string>();
                viewNameList.Add(PELMELIOQueryConnection.ViewName);
                MetadataObjDefn metaObjDefn = (MetadataObjDefn)reportDefn;

                if (metaObjDefn is ReportDefn)
                {

                    ReportDefn oReportDefn = (ReportDefn)metaObjDefn;
                    // The reference uses the resolver, since useresolver is true, and replaces
                    // mObjRef.
                    MetadataObjRef metaObjRef = CreateMetaDataObjRef(reportPath, null, oReportDefn, MetadataObjDefn__Type.REPORT, useresolver);
                    DataModelList oList = null;

                    if (null != oReportDefn.PromptCollection && oReportDefn.PromptCollection.PromptSteps.Count > 0)
                    {
                        // Prompted reports go through RunPrompt in insert mode, which stores the
                        // selections that ApplyPrompts then reads from the connection. Cancelling
                        // returns null.
                        if ( RunPrompt(metaObjRef,true))
                        {
                            //get DataModel returned by SVS operation
                            oList = mPelmelioSvsMgr.ApplyPrompts(metaObjRef, PELMELIOQueryConnection.PromptsSelection,
                                  PELMELIOQueryConnection.ViewStructure.Prompts, viewName);
                        }
                        else
                        {
                            return null;
                        }
                    }
                    else
                    {
                        // Without prompts, models are requested for the connection's view in the
                        // given format.
                        oList = mPelmelioSvsMgr.GetDataModelList(metaObjRef, viewNameList, format);
                    }

                    if (null != oList && oList.DmList.Count > 0)
                    {
                        // The model is picked by the connection's ViewName. An empty or null list
                        // leaves the result null.
                        dataModel = mPelmelioSvsMgr.GetViewModel(oList, PELMELIOQueryConnection.ViewName);
                    }
                }
                return dataModel;
            }
            catch (PELMELIOException je)
            {
                HandlePELMELIOException(je);
            }
            catch (Exception e)
            {
                HandleException("OBIEE:GetViewDataModel failed", e);
            }
            return null;
        }

          /// <summary>
        /// Get a specific report's DataModel
        /// </summary>
        /// <param name="xml">clip board xml</param>
        /// <param name="renderFormat">the render type of the view</param>
         /// <returns>the datamodel of the requested report</returns>
        internal DataModel GetViewDataModel(String xml,RenderFormat renderFormat )
        {
            // Sends the XML as a REPORT criteria request and returns the first model of the result
            // without matching a view name. A failed Connect returns null.
            if (!Connect())
            {
                return null;
            }

            oracle.bi.ui.cs.svs.common.MetadataObjRef metaobjRef = new oracle.bi.ui.cs.svs.common.MetadataObjRef();
            metaobjRef.ObjType=     oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__Type.REPORT;
            metaobjRef.ObjXml = xml;

            oracle.bi.ui.cs.svs.datamodel.DataModelSvsOpts datamodelOps =
                new oracle.bi.ui.cs.svs.datamodel.DataModelSvsOpts();
            // BatchSize is set to -1 on the data model options as passed to the service.
            datamodelOps.BatchSize = -1;
            oracle.bi.ui.cs.svs.datamodel.DataModelList result = mPelmelioSvsMgr.DataModelSvs.getDataModelsForReportCriteria(
                metaobjRef, datamodelOps);

            DataModelDescriptor.create((IDataModel)result);
            DataModel datamodel = (DataModel)result.DmList[0];
            
            return datamodel;
        }

        /// <summary>
        /// Get the metadata object ref and reportdef object
        /// <param name="reportpath">the view defn</param>
        /// <param name="reportDefn">the report defn for the view</param>
        /// </summary>
        public MetadataObjRef GetObjectRef(out string reportpath, out ReportDefn reportDefn)
        {
            // Both out values start as null. An unknown source, or a copied view whose XML is not
            // clipboard XML, returns null with null outs.
            MetadataObjRef report = null;
            reportpath = null;
            reportDefn = null;
            if (PELMELIOQueryConnection.ImportSource.Equals(ViewImportSource.Catalog))
            {
                reportpath = PELMELIOQueryConnection.ReportPath;
                report = new MetadataObjRef();
                report.ObjPath = reportpath;

                report.ObjType = MetadataObjDefn__Type.REPORT;
                MetadataSvsOpts bqsOpts = new MetadataSvsOpts();
                bqsOpts.PopulatePresentationMetadata = true;
                // Catalog views read the definition unresolved with presentation metadata. A null
                // result leaves ObjDefn and reportDefn null.
                IMetadataObjDefn oObjDefn = PELMELIOSvsMgr.GetMetadataObjDefn(reportpath, bqsOpts, false);
                if (null != oObjDefn)
                {
                    MetadataObjDefn oMetaDataObjDefn = (MetadataObjDefn)oObjDefn;
                    DataModelSvsOpts dataModelOpts = new DataModelSvsOpts();
                    reportDefn = (ReportDefn)oMetaDataObjDefn;
                }
                report.ObjDefn = reportDefn;
            }
            #region Answers and Designer chart/table
            else if (PELMELIOQueryConnection.ImportSource.Equals(ViewImportSource.AdHocDesigner))
            {
                report = new MetadataObjRef();
                report.ObjXml = PELMELIOQueryConnection.DefnXML;
                report.ObjType = MetadataObjDefn__Type.REPORT;

                MetadataSvsOpts bqsOpts = new MetadataSvsOpts();
                bqsOpts.PopulatePresentationMetadata = true;
                // Designer views parse DefnXML unresolved. The reference carries the XML and no
                // path.
                IMetadataObjDefn oObjDefn = PELMELIOSvsMgr.GetMetadataObjDefn(
                    MetadataObjDefn__Type.REPORT,
                    PELMELIOQueryConnection.DefnXML, bqsOpts,false);
                reportDefn = (ReportDefn)oObjDefn;
                report.ObjDefn = reportDefn;
            }
            #endregion
            #region copy from answers
            else if (PELMELIOQueryConnection.ImportSource.Equals(ViewImportSource.CopyFromAnswers))
            {
                if (PELMELIOQueryConnection.DefnXML != null && PELMELIOQueryConnection.DefnXML.StartsWith("<sawcl:clipboard"))
                {
                    SVConnOfficeClass doc = new SVConnOfficeClass();
                    MetadataSvsOpts bqsOpts=null;
                   
                    
                    // For clipboard XML, the report comes from the clipboard's report query. It is
                    // set on the reference built from the same XML, replacing the definition that
                    // reference held.
                    ClipboardReportQueryDefn reportQuery=PELMELIOSvsMgr.MetadataSvs.getClipboardDefn(PELMELIOQueryConnection.DefnXML,bqsOpts).ReportQuery;
                    reportDefn = reportQuery.Report;
                    

                    report = PELMELIOSvsMgr.GetCopiedXMLMetadataObj(PELMELIOQueryConnection.DefnXML);
                    report.ObjType = MetadataObjDefn__Type.REPORT;
                    report.ObjDefn = reportDefn;
                }
            }
            #endregion
            return report;
        }
        
        /// <summary>
        /// Perform edit prompt operation
        /// </summary>
        /// <param name="bRefresh"></param>
        /// <returns></returns>
        public virtual ArrayList EditPrompt(bool bRefresh)
        {
            // Every path returns null. The work is the prompt dialog and the refresh through
            // RefreshDataWithNewPrompts.
            if (!Connect())
            {
                return null;
            }

            //can not refresh data from server due to this view doesn't have all required information
            if (PELMELIOQueryConnection.RefreshPreference != RefreshOption.AllowDataRefresh)
            {
                // Views whose connection does not allow data refresh are refused with a message.
                Utility.ShowMessage(Resources.STR_JBPS_EDIT_FAILED_NOREFRESHDATA,
                                    Resources.STR_PELMELIO_INFORMATION_CAPTION,
                                    MessageBoxButtons.OK);

                return null;
            }

            string catalogPath;
            ReportDefn oReportDefn = null;
            MetadataObjRef metaObjRef = null;
            try
            {
                // Reporting REST API does not support Prompt for Charts in Diagram and Imaage format, so block this scenario
                // Return if Chart format is Image
                if (PELMELIOQueryConnection.RenderFormat == RenderFormat.Image)
                {
                    // Views rendered as an image are refused with a message before any server
                    // lookup.
                    Utility.ShowMessage(Resources.STR_PELMELIO_ERROR_CHARTIMAGE_NOPROMPTS,
                                        Resources.STR_PELMELIO_INFORMATION_CAPTION,
                                        MessageBoxButtons.OK);
                    return null;
                }

                // The object reference and report definition come from GetObjectRef according to
                // the import source. A missing definition returns without a message.
                metaObjRef = GetObjectRef(out catalogPath, out oReportDefn);

                if (null == oReportDefn)
                {
                    return null;
                }

                //check if current report has prompts defined
                if (null != oReportDefn && null == oReportDefn.PromptCollection)
                {
                    // A report without a prompt collection is reported as having no prompts.
                    Utility.ShowMessage(Resources.STR_PELMELIO_NO_PROMPTS_DEFINED, 
                                        Resources.STR_PELMELIO_INFORMATION_CAPTION,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return null;
                }

                DataModelList dmList = null;
                // The view descriptor is taken before the dialog so that it can be handed to the
                // refresh together with the new model.
                IReportDescriptor reportDesc = (IReportDescriptor)MetadataDescriptor.create(oReportDefn);
                ViewDescriptor viewDescr = (ViewDescriptor)reportDesc.GetViewDescriptorByName(PELMELIOQueryConnection.ViewName);
                if (RunPrompt(metaObjRef, false))
                {
                    // ApplyPrompts receives the selections and prompt list just stored by
                    // RunPrompt. No GFP selections or page selections are passed to the refresh.
                    dmList = mPelmelioSvsMgr.ApplyPrompts(metaObjRef, PELMELIOQueryConnection.PromptsSelection,
                        PELMELIOQueryConnection.ViewStructure.Prompts, PELMELIOQueryConnection.ViewName);

                    RefreshDataWithNewPrompts(mPelmelioSvsMgr.GetViewModel(dmList, PELMELIOQueryConnection.ViewName), viewDescr, null, null, reportDesc);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown through Utility.ShowException and not rethrown.
                Utility.ShowException(ex);              
            }

            return null;
        }

        /// <summary>
        /// Edit Page for current view
        /// </summary>
        /// <param name="PreDefinedPageSelections">page selecitons, used for running MACRO commands</param>
        public virtual void EditPage(String[] PreDefinedPageSelections)
        {
            // Builds two index-aligned lists for the view's page columns, display labels and
            // column references, then fetches page value lists from a fresh data model. It lets
            // the user or a macro pick values and applies them with ApplyPages.
            ArrayList pageSelections = null;
            MetadataSvsOpts metaVwOpts = new MetadataSvsOpts();
            metaVwOpts.PopulatePresentationMetadata = true;
            CubeWalkerHelper cubeWalkerHelper = null;
            MetadataObjDefn objDefn = null;
            ReportDefn reportDefn = null;
            ArrayList pageColIds = null;
            IReportDescriptor reportDesc = null;
            MetadataObjRef origMetaObjRef = null;
            try
            {
                if (!Connect())
                {
                    return;
                }

                //can not refresh data from server due to this view doesn't have all required information
                if (PELMELIOQueryConnection.RefreshPreference != RefreshOption.AllowDataRefresh)
                {
                    Utility.ShowMessage(Resources.STR_JBPS_EDIT_FAILED_NOREFRESHDATA,
                                        Resources.STR_PELMELIO_INFORMATION_CAPTION,
                                        MessageBoxButtons.OK);
                    return;
                }

               // Reporting REST API does not support Prompt for Charts in Diagram and Imaage format, so block this scenario
                // Return if Chart format is Image
                if (PELMELIOQueryConnection.RenderFormat == RenderFormat.Image)
                {
                    Utility.ShowMessage(Resources.STR_PELMELIO_ERROR_CHARTIMAGE_NOPAGEPROMPTS,
                                        Resources.STR_PELMELIO_INFORMATION_CAPTION,
                                        MessageBoxButtons.OK);
                    return;
                }

                IMetadataObjDefn mObjDefn = null;
                if (PELMELIOQueryConnection.ImportSource == ViewImportSource.Catalog)
                {
                    // Catalog and designer views read the definition unresolved with presentation
                    // metadata.
                    mObjDefn = mPelmelioSvsMgr.GetMetadataObjDefn(PELMELIOQueryConnection.ReportPath, metaVwOpts, false);
                }
                else if (PELMELIOQueryConnection.ImportSource == ViewImportSource.AdHocDesigner)
                {
                    mObjDefn = mPelmelioSvsMgr.GetMetadataObjDefn(
                        MetadataObjDefn__Type.REPORT,
                        PELMELIOQueryConnection.DefnXML, metaVwOpts, false);
                }

                //if viewsource is state, get report definition from MetadataSvs directly
                if (null != mObjDefn)
                {
                    objDefn = (MetadataObjDefn)mObjDefn;
                    if (objDefn is ReportDefn)
                    {
                        reportDefn = (ReportDefn)objDefn;
                        reportDesc = (IReportDescriptor)MetadataDescriptor.create(reportDefn);
                        //create metadata object

                        origMetaObjRef = new MetadataObjRef();
                        // Catalog references point to the report path, while designer references
                        // carry the definition object itself.
                        if (PELMELIOQueryConnection.ImportSource == ViewImportSource.Catalog)
                        {
                            origMetaObjRef.ObjPath = PELMELIOQueryConnection.ReportPath;
                        }
                        else
                        {
                           origMetaObjRef.ObjDefn = reportDefn;
                        }

                        origMetaObjRef.ObjType = MetadataObjDefn__Type.REPORT;
                    }
                }
                else if (PELMELIOQueryConnection.ImportSource == ViewImportSource.CopyFromAnswers)
                {
                    // Copied views skip the definition lookup. The reference built from the
                    // clipboard XML supplies both the descriptor and the report definition.
                    origMetaObjRef = mPelmelioSvsMgr.GetCopiedXMLMetadataObj(PELMELIOQueryConnection.DefnXML);
                    if (null != origMetaObjRef)
                    {
                        origMetaObjRef.ObjType = MetadataObjDefn__Type.REPORT;
                        reportDesc = (IReportDescriptor)MetadataDescriptor.create(origMetaObjRef.ObjDefn);
                        mObjDefn = origMetaObjRef.ObjDefn;
                        if (null != mObjDefn)
                        {
                            objDefn = (MetadataObjDefn)mObjDefn;
                            if (objDefn is ReportDefn)
                            {
                                reportDefn = (ReportDefn)objDefn;
                               }
                        }
                    }
                }

                // A null descriptor, for example after a failed lookup, ends the method without a
                // message.
                if (null != reportDesc)
                {
                    IViewDescriptor defn = reportDesc.GetViewDescriptorByName(PELMELIOQueryConnection.ViewName);
                    ViewDescriptor viewDesc = (ViewDescriptor)defn;
                    MetadataObjDefn__Type? definedViewType = defn.GetMetadataType();
                    if (definedViewType == MetadataObjDefn__Type.PIVOT_TABLE_VIEW || definedViewType == MetadataObjDefn__Type.TABLE_VIEW)
                    {
                        TableViewDefn tvd = (TableViewDefn)(viewDesc.GetViewDefn());
                        bool hasPageLayers = false;
                        // Only the first PAGE_EDGE is examined. If it has no layers, or there is
                        // no page edge at all, the no-page-prompts message is shown and the method
                        // returns.
                        foreach (IEdgeBase edgeDefn in tvd.Edges)
                        {
                            if (((EdgeDefn)edgeDefn).Type.Value.Equals(EdgeType.PAGE_EDGE))
                            {
                                if (((EdgeDefn)edgeDefn).Layers.Count <= 0)
                                {
                                    Utility.ShowMessage(Resources.STR_PELMELIO_NO_PAGE_PROMPTS_DEFINED,
                                                    Resources.STR_PELMELIO_INFORMATION_CAPTION,
                                                    MessageBoxButtons.OK);
                                    return;
                                }
                                hasPageLayers = true;
                                break;
                            }
                        }//foreach ( IEdgeBase

                        if (!hasPageLayers)
                        {

                            Utility.ShowMessage(Resources.STR_PELMELIO_NO_PAGE_PROMPTS_DEFINED,
                                            Resources.STR_PELMELIO_INFORMATION_CAPTION,
                                            MessageBoxButtons.OK);
                            return;
                        }

                        // With no stored page selections, the non-default selections saved in the
                        // view's page edge state become the stored selection, and they are then
                        // passed to the dialog.
                        if (PELMELIOQueryConnection.PagesSelection == null || PELMELIOQueryConnection.PagesSelection.Count <= 0)
                        {
                            if (null != ((ViewDefn)tvd).PageEdgeState)
                            {
                                GetNonDefaultPageSelections(((ViewDefn)tvd).PageEdgeState.Qdr.MemberGroupList);
                            }
                        }

                        foreach (IEdgeBase edgeDefn in tvd.Edges)
                        {
                            if (((EdgeDefn)edgeDefn).Type.Value.Equals(EdgeType.PAGE_EDGE)
                                && ((EdgeDefn)edgeDefn).Layers.Count > 0)
                            {
                                pageSelections = new ArrayList();
                                pageColIds = new ArrayList();
                                foreach (ILayerBase layerDefn in ((EdgeDefn)edgeDefn).Layers)
                                {
                                    SVPagePrompt pagePrompt = new SVPagePrompt();
                                    ColumnRefExpression colues = new ColumnRefExpression();
                                    LayerDefn defn1 = (LayerDefn)layerDefn;
                                    // Measure layers add MEASURE_LB_PAGE_ID and an empty
                                    // reference. Other layers add "columnId:displayName" and a
                                    // reference with the column id, keeping both lists
                                    // index-aligned.
                                    if (defn1.Type == LayerDefn__LayerDefnType.MEASURE)
                                    {
                                        pageSelections.Add(MEASURE_LB_PAGE_ID);
                                        pageColIds.Add(colues);
                                    }
                                    else
                                    {
                                          string colId = defn1.ColumnID;
                                        colues.ColumnId = colId;
                                        string colName = reportDesc.GetCriteriaDescriptor().GetColumnByID(colId).NameDescr.DisplayName;
                                        pageSelections.Add(colId + ":" + colName);
                                        pageColIds.Add(colues);
                                        
                                    }
                                }
                            }
                        }

                    }//if ( definedViewType
                    else if (definedViewType == MetadataObjDefn__Type.DVT_CHART_VIEW)
                    {
                        ChartViewDescriptor cvd = (ChartViewDescriptor)viewDesc;
                        ChartViewDefn cvDefn = (ChartViewDefn)cvd.GetViewDefn();

                        // A chart needs page columns or measure labels on the page; otherwise the
                        // message is shown and the method returns.
                        if ((cvd.GetChartViewDefn().ChartSelections.PageColumns == null ||
                            cvd.GetChartViewDefn().ChartSelections.PageColumns.Count <= 0) && 
                            !cvd.GetChartViewDefn().ChartSelections.MeasureLabelsOnPage)
                        {
                            Utility.ShowMessage(Resources.STR_PELMELIO_NO_PAGE_PROMPTS_DEFINED,
                                            Resources.STR_PELMELIO_INFORMATION_CAPTION,
                                            MessageBoxButtons.OK);
                            return;
                        }
                        if (PELMELIOQueryConnection.PagesSelection == null || PELMELIOQueryConnection.PagesSelection.Count <= 0)
                        {
                            if (null != ((ViewDefn)cvd.GetChartViewDefn()).PageEdgeState)
                            {
                                GetNonDefaultPageSelections(((ViewDefn)cvd.GetChartViewDefn()).PageEdgeState.Qdr.MemberGroupList);
                            }
                        }
                        ChartSelections chartSel = cvd.GetChartViewDefn().ChartSelections;
                        pageColIds = new ArrayList();
                        pageSelections = new ArrayList();
                        // Page columns add "columnId:displayName" labels with matching references.
                        // Measure labels come last, after all page columns.
                        foreach (string pageColumn in chartSel.PageColumns)
                        {
                            ColumnRefExpression col = new ColumnRefExpression();
                            col.ColumnId = pageColumn;
                            pageColIds.Add(col);
                            string displayName = reportDesc.GetCriteriaDescriptor().GetColumnByID(pageColumn).NameDescr.DisplayName;
                            pageSelections.Add(pageColumn + ":" + displayName);
                        }
                        if (chartSel.MeasureLabelsOnPage)
                        {
                            pageSelections.Add(MEASURE_LB_PAGE_ID);
                            pageColIds.Add(new ColumnRefExpression());
                        }
                    }//if definedViewType == MetadataObjDefn__Type__CHART


                    DataModelList oList = null;
                    DataModelSvsOpts dmsOpts = new DataModelSvsOpts();
                    dmsOpts.BatchSize = -1;
                    String oView = PELMELIOQueryConnection.ViewName;

                    DataModelSvs oDataModelSvs = PELMELIOSvsMgr.DataModelSvs;
                    DataModel odm = null;
                    List<string> viewNames = new List<string>();
                    viewNames.Add(PELMELIOQueryConnection.ViewName);
                    // Without stored prompt selections, models are fetched for this view in
                    // default format. With them, prompt entries are rebuilt from the report and
                    // the stored selections are applied before the model is taken.
                    if (null == PELMELIOQueryConnection.PromptsSelection ||
                        PELMELIOQueryConnection.PromptsSelection.Count <= 0)
                    {
                        oList = PELMELIOSvsMgr.GetDataModelList(origMetaObjRef,
                                                        viewNames,RenderFormat.Default);
                    }
                    else
                    {
                        DataModelList dmList = PELMELIOSvsMgr.GetReportPromptDataModelList(origMetaObjRef);
                        InteractionSvs interSvs = PELMELIOSvsMgr.InteractionSvs;
                        List<SVPrompt> svPrompts = Utility.PopulateSVPrompts(
                            PELMELIOSvsMgr, origMetaObjRef, null, dmList);
                        oList = PELMELIOSvsMgr.ApplyPrompts(origMetaObjRef, PELMELIOQueryConnection.PromptsSelection,
                             svPrompts, PELMELIOQueryConnection.ViewName);
                    }
                    // SearchModel runs only on a non-empty list; otherwise odm stays null.
                    if (oList.DmList.Count > 0)
                    {
                        odm = PELMELIOServiceManager.SearchModel(oList, oView);
                    }
                    if (null != odm)
                    {
                        IDataModelDescriptor descr = DataModelDescriptor.create(odm);
                        // Page value lists come only from a cube data model, walked by
                        // CubeWalkerHelper with the options given here.
                        if (descr is CubeDataModelDescriptor)
                        {
                            cubeWalkerHelper = new CubeWalkerHelper((ICubeDataModelDescriptor)descr,
                                                new CubeWalkerHelperOption(true, true, false, 
                                                RenderFormat.Default,false,false,false));
                            mPageLovs = cubeWalkerHelper.GetPageLOVs();
                        }
                    }
                    // mPageLovs is a field, so a list kept from an earlier call passes this check
                    // when the current model yields none.
                    if (null == mPageLovs)
                    {
                        //datamodeldescr defined for the current view can not be found, return nothing...
                        Utility.ShowMessage(Resources.STR_PELMELIO_NO_PAGE_PROMPTS_DEFINED,
                                            Resources.STR_PELMELIO_INFORMATION_CAPTION,
                                            MessageBoxButtons.OK);
                        
                        return;
                    }
                    // The dialog gets the labels, the value lists and the current selection. It is
                    // built even for macro runs, because GeneratePromptSelectionResult maps
                    // predefined values to a selection.
                    PageDialog dialog = new PageDialog(
                                                pageSelections, 
                                                mPageLovs,
                                                PELMELIOQueryConnection.PagesSelection, true);
                    ArrayList array = null;
                    if (PreDefinedPageSelections == null || PreDefinedPageSelections.Length == 0)
                    {
                        //Open up Edit Prompt dialog
                        DialogResult result = dialog.ShowDialog();

                        // Cancel, no result or a null selection returns without querying, and
                        // PagesSelection keeps its previous value.
                        if ((result == DialogResult.Cancel) || (result == DialogResult.None))
                        {
                            return;
                        }
                        else if (result == DialogResult.OK)
                        {
                            if (dialog.PageSelections == null)
                            {
                                return;
                            }
                            else
                            {
                                array = dialog.PageSelections;

                                PELMELIOQueryConnection.PagesSelection = array;
                             }
                        }

                    }//if ( preDefinedSelections == null)
                    else
                    {
                        //generate prompt selections as per the array passed in by invoking methods
                        array = dialog.GeneratePromptSelectionResult(PreDefinedPageSelections);
                        // Macro selections replace the stored page selection without showing the
                        // dialog.
                        PELMELIOQueryConnection.PagesSelection = array;

                    }

                    // The interaction is tied to the state id of the data model fetched above.
                    InteractionSvsOpts interaOpts = new InteractionSvsOpts();
                    interaOpts.StateId = odm.StateId;
                    // The reference uses ReportPath, which the designer and clipboard constructors
                    // set to empty, plus the report definition. ApplyPages takes the chosen values
                    // and the column references in the same page order.
                    MetadataObjRef metaObjRef = CreateMetaDataObjRef(
                                                    PELMELIOQueryConnection.ReportPath,
                                                    null,
                                                    reportDefn,
                                                    MetadataObjDefn__Type.REPORT);

                    DataModelList refreshedDMList = PELMELIOSvsMgr.ApplyPages(PELMELIOQueryConnection.ViewName, metaObjRef,
                        array, pageColIds, interaOpts); 
                    //need to set the mObjRef for refresh to work later...
                    mObjRef = metaObjRef;
                    // The refreshed model goes to RefreshDataWithNewPrompts with the chosen page
                    // values. An empty or null list skips the refresh.
                    if (null != refreshedDMList && refreshedDMList.DmList.Count > 0)
                    {
                        RefreshDataWithNewPrompts(
                            PELMELIOServiceManager.SearchModel(refreshedDMList, PELMELIOQueryConnection.ViewName),
                            viewDesc, null, array, reportDesc);
                       
                    }
                }//if ( null != reportDesc)

            }
            catch (PELMELIOException je)
            {
                // In interactive mode errors are shown. Otherwise they are rethrown so that a
                // macro caller sees the failure.
                if (PELMELIOExtension.Interactive)
                {
                    CommonUtils.MessageBoxCultured.Show(je.ExceptionMessage(),
                                        Resources.STR_PELMELIO_ERROR_CAPTION,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                }
                else
                {
                    //bubble up the exception
                    throw je;
                }
            }
            catch (Exception ex)
            {
                if (PELMELIOExtension.Interactive)
                {
                    CommonUtils.MessageBoxCultured.Show(ex.Message,
                                        Resources.STR_PELMELIO_ERROR_CAPTION);
                }
                else
                {
                    throw ex;
                }
            }
        } // public virtual void EditPage(String[] PreDefinedPageSelections)



        /// <summary>
        /// Get page prompt selections from ViewDefn.PageEdgeState propery
        /// </summary>
        internal void GetNonDefaultPageSelections(List<StaticMemberGroup> pageSelectionList) {

            // Replaces PagesSelection with one SVPagePrompt per static member group, but only
            // after Connect succeeds. A failed Connect leaves the stored selection untouched.
            ArrayList pageSelections = new ArrayList();
            if (! Connect()) {
                return;
            }

            foreach (StaticMemberGroup qdr in pageSelectionList)
            {
                SVPagePrompt pagePrompt = new SVPagePrompt();

                // The column id is copied only when the group type is a non-null column reference.
                ColumnRefExpression colRef = (ColumnRefExpression)qdr.GroupType;
                if (null != colRef)
                {
                    pagePrompt.ColumnID = ((ColumnRefExpression)qdr.GroupType).ColumnId;
                }
                // One value pair per group is overwritten for each member, so only the last member
                // is kept. For example, members 10 and 20 leave KeyValue "20". DisplayValue is
                // left empty.
                SVPagePrompt.PagePromptValuePair valuePair = new SVPagePrompt.PagePromptValuePair();
                foreach (MemberValue memVals in ((Members)qdr.Members).MemberValues)
                {
                    valuePair.KeyValue = memVals.Value.ToString();
                    valuePair.DisplayValue = string.Empty;
                }// foreach (MemberValue memVals in qdr.Members.MemberValues)
                pagePrompt.PersistedPagePromptValuePair = valuePair;
                pageSelections.Add(pagePrompt);
            }// foreach (StaticMemberGroup qdr in pageSelectionList)

            // Any earlier page selection is discarded, even when the member group list is empty.
            PELMELIOQueryConnection.PagesSelection = pageSelections;

        }//internal void GetNonDefaultPageSelections(List<StaticMemberGroup>

        /// <summary>
        /// Get the DataModel associated with a view field specified by its coordinate
        /// </summary>
        /// <param name="objRef">MetaDataObjRef</param>
        /// <param name="viewName">view name</param>
        /// <param name="format">render format</param>
        public DataModel GetDataModel(MetadataObjRef objRef, 
            string viewName, RenderFormat format)
        {
            // Trace entries bracket the work. Errors in either step are traced, not shown, and
            // leave the result null when the search does not succeed.
            DataModel dataModel = null;
            DataModelList dataModelList = null;
            m_svc.Trace("Entering OBIEE:BIViewBase:GetDataModel",TraceLevel.TRACE_NORMAL);
            try
            {
                if (!Connect())
                {
                     return null;
                }
                
                List<string> viewNameList = new List<string>();

                // Models are requested for the connection's ViewName and then searched by the
                // viewName argument.
                viewNameList.Add(PELMELIOQueryConnection.ViewName);
                dataModelList = mPelmelioSvsMgr.GetDataModelList(objRef, viewNameList, format);
                
            }
            catch (Exception e)
            {
                // The stack trace is appended after a newline only when present.
                // "GetDataModelList" and the message are joined without a separator.
                if (null == e.StackTrace)
                {
                    m_svc.Trace("OBIEE:BIViewBase:GetDataModel failed during calling "
                        + "PelmelioSvsManager.GetDataModelList" + e.Message, TraceLevel.TRACE_SEVERE);
                }
                else
                {
                    m_svc.Trace("OBIEE:BIViewBase:GetDataModel failed during calling "
                        + "PelmelioSvsManager.GetDataModelList" + e.Message + "\n" + e.StackTrace, 
                        TraceLevel.TRACE_SEVERE);
                }
            }
            try
            {
                // Runs even after a failed list request, with dataModelList still null.
                dataModel = PELMELIOServiceManager.SearchModel(dataModelList,viewName);
            }
            catch (Exception e)
            {
                if (null == e.StackTrace)
                {
                    m_svc.Trace("OBIEE:BIViewBase:GetDataModel failed during calling " 
                        + "PelmelioSvsManager.ApplyScroll" + e.Message, 
                        TraceLevel.TRACE_SEVERE);
                }
                else
                {
                    m_svc.Trace("OBIEE:BIViewBase:GetDataModel failed during calling "
                        + "PelmelioSvsManager.ApplyScroll" + e.Message
                        + "\n" + e.StackTrace, TraceLevel.TRACE_SEVERE);
                }
            }
            m_svc.Trace("Leaving OBIEE:BIViewBase:GetDataModel", TraceLevel.TRACE_NORMAL);
            return dataModel;
        }

        /// <summary>
        /// Check the view status relavent to the server. 
        /// </summary>
        /// <returns>changes made to the view</returns>
        public virtual ViewChangeStatus IsViewChanged()
        {
            // For catalog views, only existence is checked: a missing report, a path that no
            // longer holds a report, or a missing view name each gives a status. An existing view
            // counts as unchanged whatever its content. Other sources and a failed Connect give
            // NOTCHANGED.
            if (!Connect())
            {
                return ViewChangeStatus.NOTCHANGED;
            }

            if (PELMELIOQueryConnection.ImportSource != ViewImportSource.Catalog)
            {
                return ViewChangeStatus.NOTCHANGED;
            }

            MetadataSvsOpts metaVwOpts = new MetadataSvsOpts();
            metaVwOpts.PopulatePresentationMetadata = true;
            StringBuilder errorMsg = new StringBuilder();
            MetadataObjDefn objDefn;
            if (PELMELIOQueryConnection.ImportSource!=ViewImportSource.CopyFromAnswers&&
                PELMELIOQueryConnection.ImportSource!=ViewImportSource.AdHocDesigner)
            {
                // The definition is read unresolved with presentation metadata. A null result
                // means the report path no longer exists.
                IMetadataObjDefn mObjDefn = mPelmelioSvsMgr.GetMetadataObjDefn(PELMELIOQueryConnection.ReportPath, metaVwOpts,false);

                if (null == mObjDefn)
                    return ViewChangeStatus.REPORTNOTEXISTS;
                objDefn = (MetadataObjDefn)mObjDefn;
            }
            else
            {
                return ViewChangeStatus.NOTCHANGED;
            }


            ReportDefn reportDefn;
            if (objDefn is ReportDefn)
            {
                reportDefn = (ReportDefn)objDefn;
            }
            else
            {
                // A catalog object that is not a report definition is reported as VIEWCHANGED.
                return ViewChangeStatus.VIEWCHANGED;
            }

            IReportDescriptor reportDesc = (IReportDescriptor)MetadataDescriptor.create(reportDefn);
            // The view is looked up by the stored name. A null descriptor means the report no
            // longer has a view with that name.
            IViewDescriptor viewDescr = reportDesc.GetViewDescriptorByName(PELMELIOQueryConnection.ViewName);
            if (null == viewDescr)
            {
                return ViewChangeStatus.VIEWNOTEXISTS;
            }
            return ViewChangeStatus.NOTCHANGED;
        }
        /// <summary>
        /// returns all the objects that have the same queryConnection.ID as this calss
        /// </summary>
        /// <returns></returns>
        public ArrayList GetAllRelatedObjects()
        {
            // Scans every object the connector lists for this extension's ID. It keeps those whose
            // custom data, parsed into a QueryConnection, carries the same ID as this view's
            // connection.
            ArrayList list = new ArrayList();
            Oracle.SmartView.Interop.SVRC.ISVObject[]
                lstTemp = (new SVConnOfficeClass() as ISVConnOffice2).get_SVObjects(
                null, PELMELIOExtension.ID);
            if (lstTemp == null || lstTemp.Length == 0)
            {
                // No objects gives an empty list, never null.
                return list;
            }
            foreach (ISVObject2 obj in lstTemp)
            {
                QueryConnection qc = new QueryConnection(obj.CustomData);
                if (PELMELIOQueryConnection.ID == qc.ID)
                {
                    list.Add(obj);
                }
                    
            }
            return list;
        }
    }
}
