/*
 * Wraps the BI server's service objects behind one manager. It prepares the connection context and
 * proxy, logs on, and obtains per-connection service handles. It then offers calls for catalog
 * trees, report and view data models, metadata definitions, flattened pivot and table views,
 * prompt and column values, page selections and chart images. Many server calls share one pattern:
 * VerifyConnection first, then a loop that retries once after CheckExpiredException reconnects on
 * a session-expiry error, and otherwise traces through the connector and rethrows as
 * PELMELIOException. The set-up calls come first because the handles stay null until
 * InitSecurityService and InitializeAllServices fill them, VerifyConnection reuses the context
 * stored by InitConnectionSync, and the feature checks read the version Logon records.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using oracle.bi.ui.cs.svs.common;
using Oracle.SmartView.Interop.SVRC;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.svs.service;
using oracle.bi.ui.cs.svs.datamodel;
using oracle.bi.ui.cs.svs.export;
using oracle.bi.ui.cs.svs.interaction;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.expression;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.editor.report;
using oracle.bi.ui.cs.svs.metadata.prompt;
using oracle.bi.ui.cs.svs.query;
using PELMELIO.UI;
using PELMELIO.Properties;
using PELMELIO.Utils;
using oracle.bi.ui.cs.svs.editor.view;
using oracle.bi.ui.cs.svs.editor.view.table;
using oracle.bi.ui.cs.svs.editor;
using PELMELIO.Common;
using oracle.bi.ui.cs.fwk.common;
using PritaLor;
using oracle.bi.ui.cs.fwk.security;
using oracle.bi.ui.cs.svs.security;
using System.Xml.Linq;

namespace PELMELIO.Common
{
    /// <summary>
    /// This class handles all the communication the BI server through the webservice and handles the connection context with BI server.
    /// </summary>

    public class PELMELIOServiceManager
    {
        #region Public Methods

        /// <summary>
        /// Builds a list expression that applies op to the search terms, with one ValueExpression
        /// per term in array order. PromptValidValueDB.Search sends it as the filter for
        /// server-side prompt value lookups. An empty array yields an expression carrying the
        /// operator and an empty list. A null array throws at the foreach.
        /// </summary>
        public static ListExpression CreateSearchExpression(ListExpression__Operator op, string[] sSearch)
        {
            ListExpression leExpr = new ListExpression();
            // Creates the list only when the new expression has none, so every Add below has a
            // list to fill.
            if (leExpr.ExprList == null)
                leExpr.ExprList = new List<Expression>();

            leExpr.Op = op;
            foreach (string sterm in sSearch)
            {
                ValueExpression ve = new ValueExpression();
                ve.Value = sterm;
                leExpr.ExprList.Add(ve);
            }
            return leExpr;
        }

        /// <summary>
        /// Works like CreateSearchExpression, except that the column formula is placed first, ahead
        /// of the search terms. RegularColumnValidValueDB.Search uses it so the filter names the
        /// column it applies to. For formula F and terms {"ab%"} the list is [F, "ab%"], so the
        /// formula always sits at index 0 and the terms follow in array order.
        /// </summary>
        public static ListExpression CreateFilterSearchExpression(ListExpression__Operator op, string formula, string[] sSearch)
        {
            ListExpression leExpr = new ListExpression();
            if (leExpr.ExprList == null)
                leExpr.ExprList = new List<Expression>();

            leExpr.Op = op;

            ValueExpression vef = new ValueExpression();
            vef.Value = formula;
            leExpr.ExprList.Add(vef);

            foreach (string sterm in sSearch)
            {
                ValueExpression ve = new ValueExpression();
                ve.Value = sterm;
                leExpr.ExprList.Add(ve);
            }
            return leExpr;
        }

        /// <summary>
        /// Reconnects through the extension's provider when the stored connection context reports
        /// as not connected. Connect's result and reason are not checked here. If reconnecting
        /// fails, the error surfaces in the server call that follows, which then goes through the
        /// usual expiry check and wrapping.
        /// </summary>
        private void VerifyConnection()
        {
            if (!PELMELIOExtension.Provider.IsConnected(mConnectionContext))
            {
                string reason;
                PELMELIOExtension.Provider.Connect(mConnectionContext, out reason);
            }
        }

        /// <summary>
        /// Decides whether a failed service call should be retried. The first call per operation
        /// sets bHasReconnect to true whatever the message, so each caller's loop gets at most one
        /// reconnect attempt, and a second failure returns false so the caller rethrows. A retry is
        /// signalled only when the message contains SESSION_EXP_MSG, ignoring case, and the
        /// disconnect followed by connect on the stored context reports success.
        /// </summary>
        private bool CheckExpiredException(BISvsException e, ref bool bHasReconnect)
        {
            if (bHasReconnect == true)
                return false;
            // Set before the message test, so even an error unrelated to expiry uses up the single
            // retry for this operation.
            bHasReconnect = true;
            if (e.GetMessage().IndexOf(SESSION_EXP_MSG, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                // The stale session is dropped before connecting again on the same context string.
                PELMELIOExtension.Provider.Disconnect(mConnectionContext);
                string reason = "";
                if (PELMELIOExtension.Provider.Connect(mConnectionContext, out reason) == true)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Construction Methods
        /// <summary>
        /// Creates an empty manager. The service handles, connection context and server version are
        /// filled later by the set-up calls.
        /// </summary>
        public PELMELIOServiceManager()
        {
        }

        /// <summary>
        /// Text searched for, ignoring case, inside a server error message to treat the error as an
        /// expired session; see CheckExpiredException.
        /// </summary>
        internal const String SESSION_EXP_MSG = "Expired";
        internal const String SESSION_EXP_CODE = "OBI-00002";
        /// <summary>
        /// Marker key for the all-values choice of a prompt. ApplyPrompts sends it alone with the
        /// PROMPT_USER operator when it appears among the selected values, and PromptValidValueDB
        /// checks the first window for it.
        /// </summary>
        public const string KEY_ALLCOLUMNSVALUE = "*)nqgtac(*";
        /// <summary>
        /// Marker key for an empty prompt selection. ApplyPrompts sends it when no code value was
        /// saved, and PromptValidValueDB treats a first window made only of markers as holding no
        /// real values.
        /// </summary>
        public const string KEY_EMPTYVALUE = "*)nqgtu(*";
        /// <summary>
        /// Page selection text that ApplyPages compares with the selected key. On a match it sends
        /// KEY_NULL and clears the member group's column reference.
        /// </summary>
        public const string KEY_TOTAL = "Grand Total";
        public const string KEY_NULL = "null";
        #endregion
        /// <summary>
        /// Fetches the security service handle for the connection id. Logon, LogOff and
        /// CheckOfficePrivilege all go through this handle, so it is set before any of them.
        /// </summary>
        public void InitSecurityService(string connID)
        {
            m_SecuritySvs = BISvsManager.GetSecuritySvs(connID);
        }
        public void InitSecurityServiceOld(string connID)
        {
        }

        /// <summary>
        /// Clears the stored analytics address before calling logoff, so AnalyticsURL reads empty
        /// even when logoff throws.
        /// </summary>
        public void LogOff()
        {
            this.mAnalyticsURL = string.Empty;
            m_SecuritySvs.logoff();
        }

        /// <summary>
        /// Starts the controller's connection for connContext, using the caller's web request and
        /// handler when a request is given and the plain overload otherwise. It then attaches the
        /// default web proxy with credentials and records connContext for VerifyConnection and
        /// CheckExpiredException. The controller's returned context string is what the proxy is set
        /// on and what the method returns, while the field keeps the caller's connContext.
        /// </summary>
        public string InitConnectionSync(string connContext, System.Net.HttpWebRequest webreq, IBIHttpRequestHandler handler)
        {
            string connectionContext = "";
            // Takes the shared controller instance and keeps it in the field, which the Controller
            // property also exposes.
            controller = BIController.GetInstance();
            if (webreq != null)
            {

                connectionContext = this.controller.InitConnectionSync(connContext, webreq, handler);
            }
            else
            {
                connectionContext = this.controller.InitConnectionSync(connContext);
            }
            // The proxy starts with the process's default credentials. When both a proxy user and
            // a proxy password are configured on the extension, a network credential built from
            // them replaces the defaults.
            System.Net.IWebProxy proxy = System.Net.WebRequest.DefaultWebProxy;
            proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
            SVConnectorClass svc = new SVConnectorClass();
            if (PELMELIOExtension.ProxyUser != null && PELMELIOExtension.ProxyPassword != null)
            {
                System.Net.NetworkCredential myCredentialCache = new System.Net.NetworkCredential(PELMELIOExtension.ProxyUser, PELMELIOExtension.ProxyPassword);
                proxy.Credentials = myCredentialCache;
            }

            // The proxy is set on the context the controller returned, not on the connContext
            // argument.
            this.controller.SetProxySync(connectionContext, proxy);
            this.mConnectionContext = connContext;
            return connectionContext;
        }

        #region Initialization methods
        /// <summary>
        /// Obtains from BISvsManager the per-connection service handles the calls below need; until
        /// this runs those fields are null. The editor and report editor fields both come from
        /// GetReportEditorSvs. The security handle is set separately by InitSecurityService, and
        /// the query and action fields are not filled here.
        /// </summary>
        internal void InitializeAllServices(string connID)
        {
            m_MetadataSvs = BISvsManager.GetMetadataSvs(connID);
            m_DataModelSvs = BISvsManager.GetDataModelSvs(connID);
            m_ExportSvs = BISvsManager.GetExportSvs(connID);
            m_EditorSvs = BISvsManager.GetReportEditorSvs(connID);
            m_RPDMetadataSvs = BISvsManager.GetRPDMetadataSvs(connID);
            m_ReportEditorSvs = BISvsManager.GetReportEditorSvs(connID);
            m_InteractionSvs = BISvsManager.GetInteractionSvs(connID);


            m_MetadataResolverSvs = BISvsManager.GetMetadataResolverSvs(connID);
            m_DiscoverySvs = BISvsManager.GetDiscoverySvs(connID);
        }

        internal void InitializeAllServicesOld(string connID)
        {
        }

        /// <summary>
        /// Version check that splits the server version recorded at logon on dots. A major part of
        /// 2 or more returns true, and a major part of 1 returns true only when the minor part is 2
        /// or more. An empty version or a major part of 0 returns false. For example "1.2.0" gives
        /// true and "1.1.9" gives false. A non-numeric part makes Convert.ToInt32 throw, and a
        /// major part of 1 with no minor part fails at the index.
        /// </summary>
        public bool IsOBIEE_11_1_1_7_10_And_Above()
        {
            if (!string.IsNullOrEmpty(mServerVersion))
            {
                string[] serverBits = mServerVersion.Split('.');
                int majorVer = System.Convert.ToInt32(serverBits[0]);
                if (majorVer >= 2)
                {
                    return true;
                }
                else if (majorVer >= 1)
                {
                    int minorVer = System.Convert.ToInt32(serverBits[1]);
                    if (minorVer >= 2)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true when the discovery service lists the EditView feature; otherwise the
        /// version check decides. The discovery handle must have been set by InitializeAllServices.
        /// </summary>
        public bool SupportAdhocEdit()
        {
            if (m_DiscoverySvs.getSupportedFeatures().Contains("EditView"))
            {
                return true;
            }
            return IsOBIEE_11_1_1_7_10_And_Above();
        }

        /// <summary>
        /// Returns true when the discovery service lists EnhancedAddColumn; otherwise only a major
        /// version above 2 qualifies, so "2.5" gives false and "3.0" gives true. Unlike the other
        /// version check, the minor part is never read, and an empty version returns false.
        /// </summary>
        public bool SupportChartMeasureColumn()
        {
            if (m_DiscoverySvs.getSupportedFeatures().Contains("EnhancedAddColumn"))
            {
                return true;
            }
            if (!string.IsNullOrEmpty(mServerVersion))
            {
                string[] serverBits = mServerVersion.Split('.');
                int majorVer = System.Convert.ToInt32(serverBits[0]);
                if (majorVer > 2)
                {
                    return true;
                }

            }
            return false;
        }
        #endregion

        #region Security service related methods
        /// <summary>
        /// Keeps the server version and analytics address from the logon result for the feature
        /// checks; every failure is rethrown as PELMELIOException.
        /// </summary>
        internal LoginResult Logon(string username, string pwd, Dictionary<string, object> localeProperty)
        {
            try
            {
                m_svc.Trace("Entering OBIEE:PELMELIOServiceManager:Logon", TraceLevel.traceInfo);
                LoginResult loginRes = m_SecuritySvs.logon(username, pwd, localeProperty, null);
                m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager:Logon", TraceLevel.traceInfo);
                // Both fields are written only after logon returns. A failed logon leaves them
                // holding whatever an earlier session stored.
                this.mAnalyticsURL = loginRes.AnalyticsURL;
                this.mServerVersion = loginRes.ServerVersion;
                return loginRes;
            }
            catch (BISvsException ex)
            {
                if (ex.StackTrace != null)
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:Logon failed: " + ex.Message + "\n" + ex.StackTrace, TraceLevel.traceError);
                else
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:Logon failed: " + ex.Message, TraceLevel.traceError);
                // Server errors keep their code and message in the wrapper. The general branch
                // below gives the wrapper a null code and the exception's own message.
                throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
            }
            catch (Exception e)
            {
                if (e.StackTrace != null)
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:Logon failed: " + e.Message + "\n" + e.StackTrace, TraceLevel.traceError);
                else
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:Logon failed: " + e.Message, TraceLevel.traceError);
                throw new PELMELIOException(null, e.Message, e);
            }
        }

        /// <summary>
        /// Scans the user's global privileges for the exact, case-sensitive name "Access.Global
        /// Office Integration" and returns true on the first match. An empty list returns false.
        /// Failures are traced and rethrown as PELMELIOException rather than treated as a missing
        /// privilege, and there is no reconnect retry here.
        /// </summary>
        internal bool CheckOfficePrivilege()
        {
            m_svc.Trace("Entering OBIEE:PELMELIOServiceManager:CheckOfficePrivilege", TraceLevel.traceInfo);
            try
            {
                List<NameDescr> privList = m_SecuritySvs.getUserGlobalPrivileges();
                foreach (NameDescr priv in privList)
                {
                    if (priv.Name.Equals("Access.Global Office Integration"))
                    {
                        m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager:CheckOfficePrivilege", TraceLevel.traceInfo);
                        return true;
                    }
                }
            }
            catch (BISvsException ex)
            {
                if (ex.StackTrace != null)
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:CheckOfficePrivilege failed: " + ex.Message + "\n" + ex.StackTrace, TraceLevel.traceError);
                else
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:CheckOfficePrivilege failed: " + ex.Message, TraceLevel.traceError);
                throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
            }
            catch (Exception e)
            {
                if (e.StackTrace != null)
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:CheckOfficePrivilege failed: " + e.Message + "\n" + e.StackTrace, TraceLevel.traceError);
                else
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:CheckOfficePrivilege failed: " + e.Message, TraceLevel.traceError);
                throw new PELMELIOException(null, e.Message, e);
            }
            m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager:CheckOfficePrivilege", TraceLevel.traceInfo);
            return false;
        }
        #endregion

        #region Properties
        public BIController Controller
        {
            get { return this.controller; }
            set { this.controller = value; }
        }

        public string ServerVersion
        {
            get { return this.mServerVersion; }
            set { this.mServerVersion = value; }
        }

        public SecuritySvs SecuritySvs
        {
            get { return this.m_SecuritySvs; }
            set { this.m_SecuritySvs = value; }
        }

        public MetadataSvs MetadataSvs
        {
            get { return this.m_MetadataSvs; }
            set { this.m_MetadataSvs = value; }
        }

        public oracle.bi.ui.cs.svs.metadata.MetadataResolverSvs MetadataResolverSvs
        {
            get { return this.m_MetadataResolverSvs; }
            set { this.m_MetadataResolverSvs = value; }
        }

        public DataModelSvs DataModelSvs
        {
            get { return this.m_DataModelSvs; }
            set { this.m_DataModelSvs = value; }
        }

        /// <summary>
        /// Backed by its own field, separate from InteractionSvs. InitializeAllServices fills only
        /// the interaction field, so this one holds only what is assigned through the setter.
        /// </summary>
        public InteractionSvs ActionSvs
        {
            get { return this.m_ActionSvs; }
            set { this.m_ActionSvs = value; }
        }

        public ExportSvs ExportSvs
        {
            get { return this.m_ExportSvs; }
            set { this.m_ExportSvs = value; }
        }

        public EditorSvs EditorSvs
        {
            get { return this.m_EditorSvs; }
            set { this.m_EditorSvs = value; }
        }

        public ReportEditorSvs ReportEditorSvs
        {
            get { return this.m_ReportEditorSvs; }
            set { this.m_ReportEditorSvs = value; }
        }

        public RPDMetadataSvs RPDMetadataSvs
        {
            get { return this.m_RPDMetadataSvs; }
            set { this.m_RPDMetadataSvs = value; }
        }

        /// <summary>
        /// The query handle is only ever assigned through this setter; InitializeAllServices leaves
        /// it unset.
        /// </summary>
        public QuerySvs QuerySvs
        {
            get { return this.m_QuerySvs; }
            set { this.m_QuerySvs = value; }
        }

        public InteractionSvs InteractionSvs
        {
            get { return this.m_InteractionSvs; }
            set { this.m_InteractionSvs = value; }
        }
        #endregion

        #region Fields
        private BIController controller;

        /// <summary>
        /// Set by InitSecurityService; used for logon, logoff and the privilege check.
        /// </summary>
        private SecuritySvs m_SecuritySvs;
        private MetadataSvs m_MetadataSvs;
        private MetadataResolverSvs m_MetadataResolverSvs;
        private DataModelSvs m_DataModelSvs;
        private InteractionSvs m_ActionSvs;
        private ExportSvs m_ExportSvs;
        private EditorSvs m_EditorSvs;
        private ReportEditorSvs m_ReportEditorSvs;
        private RPDMetadataSvs m_RPDMetadataSvs;
        private InteractionSvs m_InteractionSvs;

        /// <summary>
        /// Read only by the two feature checks; filled by InitializeAllServices and not cleared by
        /// UnInitializeAllServices.
        /// </summary>
        private DiscoverySvs m_DiscoverySvs;

        private QuerySvs m_QuerySvs;

        /// <summary>
        /// Exposes the connector that every trace message in this class goes through, so replacing
        /// it redirects all of this manager's logging.
        /// </summary>
        public ISVConnector isvConnector
        {
            get { return m_svc; }
            set { m_svc = value; }
        }

        private MetadataTreeModel mTree;
        public MetadataTreeModel MTree
        {
            get { return mTree; }
            set { mTree = value; }
        }

        /// <summary>
        /// Written at logon and emptied at logoff.
        /// </summary>
        private String mAnalyticsURL = "";
        /// <summary>
        /// The context string passed to InitConnectionSync. VerifyConnection and
        /// CheckExpiredException test and reconnect with it.
        /// </summary>
        private String mConnectionContext = "";
        /// <summary>
        /// Version text recorded at logon and read by the feature checks. While it is empty those
        /// checks return false unless the discovery service answers.
        /// </summary>
        private String mServerVersion = "";

        /// <summary>
        /// Created when the manager is constructed and replaced only through isvConnector.
        /// </summary>
        private ISVConnector m_svc = new SVConnectorClass();

        #endregion

        #region Helper Methods
        /// <summary>
        /// Collects every valid value of a column by walking server windows. In each window the
        /// first item's key is the continuation key for the next window, and items from index 1 on
        /// are values whose null keys are skipped. For a window [k1, "A", "B"] followed by [null,
        /// "C"], the result is A, B, C: the first window is read, k1 fetches the second, the second
        /// is read, and its null key ends the loop. A window with no items fails at index 0.
        /// </summary>
        private List<string> GetColumnValidValues(ListDataModel datamodelList)
        {
            List<string> mStrList = new List<string>();
            // Item 0 carries the continuation key, not a value, which is why the loop below starts
            // at index 1.
            object next = datamodelList.Items[0].KeyValue;

            do
            {
                // The current window is read first; when its key is null the loop then ends.
                for (Int32 i = 1; i < datamodelList.Items.Count; i++)
                {
                    object key = datamodelList.Items[i].KeyValue;
                    if (key != null)
                        mStrList.Add(key.ToString());
                }

                if (next == null)
                    break;
                // When a continuation key exists, the next window replaces the current one after
                // its values were read.
                datamodelList = (ListDataModel)(DataModelSvs.getColumnValidValuesNext(next.ToString()));
                Int32 numRead = datamodelList.Items.Count;
                next = datamodelList.Items[0].KeyValue;
            }
            while (true);
            return mStrList;
        }

        /// <summary>
        /// Builds a lazy value source for a catalog column by adding it to the report editor's
        /// criteria for a moment. The editor's subject area is switched to the column's own, and
        /// the column is added to get a criteria column id. The data source is then built from that
        /// criteria column, and the column is removed again. The subject area change is not undone
        /// on return.
        /// </summary>
        public ILazyDataSource GetColumnValidValuesDataSource(PresentationColumn PresentationCol)
        {
            // Assumes the column's parent is a PresentationTable; any other parent fails this
            // cast.
            SubjectArea subjectArea = ((PresentationTable)(PresentationCol).Parent).RootSubjectArea;
            ReportEditorSvs.setSubjectArea(subjectArea.NameDescr.Name);
            String CriteriaColumnId = ReportEditorSvs.addPresentationColumn(PresentationCol, new ReportEditorSvsOpts());
            IColumn CriteriaColumn = ReportEditorSvs.getCriteriaColumnById(CriteriaColumnId);
            // RegularColumnValidValueDB's constructor fetches the first window at this point,
            // using the subject area set above.
            ILazyDataSource PromptValidValueDB = GetColumnValidValuesDataSource((RegularColumnDefn)CriteriaColumn);
            ReportEditorSvs.removeColumns(new List<string> { CriteriaColumnId }, new ViewEditorSvsOpts());
            return PromptValidValueDB;
        }

        /// <summary>
        /// Reads the column's formula as SQL and names the report editor's current subject area.
        /// The editor must already hold a subject area, and a formula that is not an SQLExpression
        /// fails the cast.
        /// </summary>
        public ILazyDataSource GetColumnValidValuesDataSource(RegularColumnDefn regularCol)
        {
            SQLExpression sql = (SQLExpression)regularCol.Formula;
            return new RegularColumnValidValueDB(MetadataDescriptor.GetName(ReportEditorSvs.getSubjectArea()), sql, this.DataModelSvs);
        }

        /// <summary>
        /// Fetches the first window for a catalog column from the data model service, then drains
        /// every further window through the private overload.
        /// </summary>
        public List<string> GetColumnValidValues(PresentationColumn PresentationCol)
        {
            return GetColumnValidValues((ListDataModel)DataModelSvs.getColumnValidValues(PresentationCol, new DataModelSvsOpts()));
        }

        /// <summary>
        /// Works like the catalog-column overload, but queries by the column's SQL text in the
        /// report editor's subject area, with no filter expression.
        /// </summary>
        public List<string> GetColumnValidValues(RegularColumnDefn regularCol)
        {
            SQLExpression sql = (SQLExpression)regularCol.Formula;
            String subject = MetadataDescriptor.GetName(ReportEditorSvs.getSubjectArea());
            return GetColumnValidValues((ListDataModel)DataModelSvs.getColumnValidValues(sql.Sql, subject, null, new DataModelSvsOpts()));

        }
        #endregion

        #region Catalog service methods
        /// <summary>
        /// Fetches the catalog tree with the caller's options, retrying once after a session-expiry
        /// reconnect. Other server errors keep their code in the PELMELIOException, while
        /// unexpected exceptions are wrapped with a null code.
        /// </summary>
        public MetadataTreeModel GetCatalogTreeModel(MetadataSvsOpts mdSvsOpt)
        {
            bool reconnect = false;
            VerifyConnection();
            while (true)
            {
                // Traced at the start of each attempt, so a retried call logs its entry twice.
                m_svc.Trace("Entering OBIEE:PELMELIOServiceManager:GetCatalogTreeModel", TraceLevel.traceInfo);

                try
                {
                    MetadataTreeModel treeModel = (MetadataTreeModel)m_MetadataSvs.getCatalogTreeModel(mdSvsOpt);
                    m_svc.Trace("Leaving OBIEE:JBIPServiceManager:GetCatalogTreeModel", TraceLevel.traceInfo);
                    return treeModel;
                }
                catch (BISvsException ex)
                {
                    if (CheckExpiredException(ex, ref reconnect))
                        continue;
                    if (ex.StackTrace != null)
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetCatalogTreeModel failed: " + ex.Message + "\n" + ex.StackTrace,
                                    TraceLevel.traceError);
                    else
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetCatalogTreeModel failed: " + ex.Message,
                                    TraceLevel.traceError);
                    throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
                }
                catch (Exception e)
                {
                    if (e.StackTrace != null)
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetCatalogTreeModel failed: " + e.Message + "\n" +
                                    e.StackTrace, TraceLevel.traceError);
                    else
                        m_svc.Trace(
                            "OBIEE:PELMELIOServiceManager:GetCatalogTreeModel failed: " + e.Message,
                            TraceLevel.traceError);
                    throw new PELMELIOException(null, e.Message, e);
                }
            }
        }
        #endregion

        #region DataModel service methods
        /// <summary>
        /// Searches a data model tree depth-first for a ModelId equal to SearchName, using ordinal
        /// string comparison. When the match is itself a list with children, its first child is
        /// returned instead of the list, and a match with no children returns itself. Other lists
        /// are searched child by child and the first hit wins. A null model or no match gives null.
        /// For example, in a root list R holding view list V with child C, searching "V" returns C.
        /// </summary>
        public static DataModel SearchModel(DataModel mdl, String SearchName)
        {
            if (mdl != null)
            {
                if (mdl.ModelId == SearchName)
                {
                    DataModelList pkgList = mdl as DataModelList;
                    if (pkgList != null)
                    {
                        if (pkgList.DmList.Count > 0)
                        {
                            return (DataModel)pkgList.DmList[0];
                        }
                    }
                    return mdl;
                }
                else if (mdl is DataModelList)
                {
                    DataModelList dmList = (DataModelList)mdl;
                    if (dmList.DmList == null)
                        return null;
                    //Traverse the children DMs of the DataModelList
                    foreach (IDataModel pkgMdl in dmList.DmList)
                    {
                        DataModel d = SearchModel((DataModel)pkgMdl, SearchName);
                        if (d != null)
                            return d;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Asks the server for the data models of one view of a catalog report. The request is a
        /// tree: a REPORT node keyed by the path, with one child node keyed by the view name. When
        /// the response holds at least one model, SearchModel picks the view. An empty response
        /// falls through to a trace and returns null. Expiry errors get one reconnect and retry.
        /// </summary>
        public DataModel GetViewModel(String reportpath, String viewName)
        {
            bool reconnect = false;
            VerifyConnection();
            while (true)
            {
                m_svc.Trace("Entering OBIEE:PELMELIOServiceManager:GetViewModel(With ReportPath)",
                            TraceLevel.traceInfo);
                // Options and request nodes are rebuilt on each pass of the loop, so a retry sends
                // the same request again.
                DataModelSvsOpts dmsvsOpts = new DataModelSvsOpts();
                dmsvsOpts.BatchSize = 2;
                dmsvsOpts.BypassCache = true;
                ObjectIdTreeNode report = new ObjectIdTreeNode();
                report.NodeKey = reportpath;
                report.Type = MetadataObjDefn__Type.REPORT.ToString() ?? "";
                ObjectIdTreeNode viewNode = new ObjectIdTreeNode();
                viewNode.NodeKey = viewName;
                // Children is null-coalesced, so the view node is appended whether or not the
                // report node already carries a list.
                List<ObjectIdTreeNode> children = report.Children ?? new List<ObjectIdTreeNode>();
                children.Add(viewNode);
                report.Children = children;
                try
                {
                    DataModelList dmlist = m_DataModelSvs.getDataModels(report, dmsvsOpts);
                    if (dmlist.DmList.Count > 0)
                    {
                        return SearchModel(dmlist, viewName);
                    }
                }
                catch (BISvsException ex)
                {
                    if (CheckExpiredException(ex, ref reconnect))
                        continue;
                    if (ex.StackTrace != null)
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetViewModel(With ReportPath) failed: " + ex.Message + "\n" + ex.StackTrace, TraceLevel.traceError);
                    else
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetViewModel(With ReportPath) failed: " + ex.Message, TraceLevel.traceError);
                    throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
                }
                catch (Exception e)
                {
                    if (e.StackTrace != null)
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetViewModel(With ReportPath) failed: " + e.Message + "\n" + e.StackTrace, TraceLevel.traceError);
                    else
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetViewModel(With ReportPath) failed: " + e.Message, TraceLevel.traceError);
                    throw new PELMELIOException(null, e.Message, e);
                }
                // Reached only when the server answered with an empty model list.
                m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager:GetViewModel(With ReportPath)", TraceLevel.traceInfo);
                return null;
            }
        }

        /// <summary>
        /// Picks the view from an already fetched list without a server call. A found model that is
        /// not NOROWS is returned. A missing or row-less model shows a message and returns null in
        /// interactive mode, and otherwise throws PELMELIOException with the same text and a null
        /// code.
        /// </summary>
        public DataModel GetViewModel(DataModelList modellist, String viewName)
        {
            m_svc.Trace("Processing OBIEE:PELMELIOServiceManager:GetViewModel(With Pre-fetched DataModelList)", TraceLevel.traceInfo);
            DataModel mdl = SearchModel(modellist, viewName);
            if (mdl != null  && (mdl.Type != DataModelType.NOROWS))
            {
                return mdl;
            }
            if(PELMELIOExtension.Interactive)
            {
                Utility.ShowMessage(Resources.STR_JBPS_EMPTY_RESULT, Resources.STR_PELMELIO_ERROR_CAPTION, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return null;
            }
            else
            {
                throw new PELMELIOException(null, Resources.STR_JBPS_EMPTY_RESULT, null);
            }
        }

        /// <summary>
        /// Fetches data models for a request tree the caller built. Before every attempt it sets
        /// BatchSize to 2 and BypassCache to true on the passed options, whatever the caller had
        /// set. Expiry errors get one reconnect and retry.
        /// </summary>
        public DataModelList GetDataModels(ObjectIdTreeNode reportNode, DataModelSvsOpts dmsvsOpts)
        {
            bool reconnect = false;
            VerifyConnection();
            while (true)
            {
                m_svc.Trace("Entering OBIEE:PELMELIOServiceManager:GetDataModels(With ObjectIdTreeNode)", TraceLevel.traceInfo);
                try
                {
                    dmsvsOpts.BatchSize = 2;
                    dmsvsOpts.BypassCache = true;
                    DataModelList dmlist = m_DataModelSvs.getDataModels(reportNode, dmsvsOpts);
                    m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager:GetDataModels(With ObjectIdTreeNode)", TraceLevel.traceInfo);
                    return dmlist;
                }
                catch (BISvsException ex)
                {
                    if (CheckExpiredException(ex, ref reconnect))
                        continue;
                    if (ex.StackTrace != null)
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetDataModels(With ObjectIdTreeNode) failed: " + ex.Message + "\n" + ex.StackTrace, TraceLevel.traceError);
                    else
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetDataModels(With ObjectIdTreeNode) failed: " + ex.Message, TraceLevel.traceError);
                    throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
                }
                catch (Exception e)
                {
                    if (e.StackTrace != null)
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetDataModels(With ObjectIdTreeNode) failed: " + e.Message + "\n" + e.StackTrace, TraceLevel.traceError);
                    else
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetDataModels(With ObjectIdTreeNode) failed: " + e.Message, TraceLevel.traceError);
                    throw new PELMELIOException(null, e.Message, e);
                }
            }
        }

        /// <summary>
        /// Gets data models from a report definition XML rather than a catalog path, with BatchSize
        /// -1 and the cache bypassed. It returns the view SearchModel finds there. Expiry errors
        /// get one reconnect and retry.
        /// </summary>
        public DataModel GetViewModelWithXML(String reportDefnXML, String viewName)
        {
            bool reconnect = false;
            VerifyConnection();
            while (true)
            {
                try
                {
                    m_svc.Trace("Entering OBIEE:PELMELIOServiceManager:GetViewModelWithXML", TraceLevel.traceInfo);
                    DataModelSvsOpts dmsvsOpts = new DataModelSvsOpts();
                    dmsvsOpts.BatchSize = -1;
                    dmsvsOpts.BypassCache = true;
                    // SearchModel yields null when the view is not in the response, and that null
                    // is returned without a message.
                    DataModel viewModel = SearchModel(m_DataModelSvs.getDataModelsForReportXML(reportDefnXML, dmsvsOpts), viewName);
                    m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager:GetViewModelWithXML", TraceLevel.traceInfo);
                    return viewModel;
                }
                catch (BISvsException ex)
                {
                    if (CheckExpiredException(ex, ref reconnect))
                        continue;
                    if (ex.StackTrace != null)
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetViewModelWithXML failed: " + ex.Message + "\n" + ex.StackTrace, TraceLevel.traceError);
                    else
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetViewModelWithXML failed: " + ex.Message, TraceLevel.traceError);
                    throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
                }
                catch (Exception e)
                {
                    if (e.StackTrace != null)
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetViewModelWithXML failed: " + e.Message + "\n" + e.StackTrace, TraceLevel.traceError);
                    else
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetViewModelWithXML failed: " + e.Message, TraceLevel.traceError);
                    throw new PELMELIOException(null, e.Message, e);
                }
            }
        }

        /// <summary>
        /// Fetches data models for a report reference with BatchSize 2 and the cache bypassed. A
        /// non-empty view list limits the request to those views and passes the REPORT type, while
        /// a null or empty list asks without a view list. There is no reconnect retry: every
        /// failure is traced and rethrown as PELMELIOException.
        /// </summary>
        public DataModelList GetDataModelList(MetadataObjRef objRef, List<string> views, RenderFormat format)
        {
            DataModelList dmList = null;
            try
            {
                m_svc.Trace("Entering OBIEE:PELMELIOServiceManager:GetDataModelList with MetadataObjRef", TraceLevel.traceInfo);
                DataModelSvsOpts dmsvsOpts = new DataModelSvsOpts();
                dmsvsOpts.BatchSize = 2;
                dmsvsOpts.BypassCache = true;

                if (views != null && views.Count > 0)
                {
                    dmList = m_DataModelSvs.getReportDataModels(objRef, views, MetadataObjDefn__Type.REPORT, dmsvsOpts);
                }
                else
                {
                    dmList = m_DataModelSvs.getReportDataModels(objRef, null, dmsvsOpts);
                }
            }
            catch (BISvsException ex)
            {
                if (ex.StackTrace != null)
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:GetDataModelList with MetadataObjRef failed" +
                                ex.Message + "\n" + ex.StackTrace,
                                TraceLevel.traceError);
                else
                    m_svc.Trace(
                        "OBIEE:PELMELIOServiceManager:GetDataModelList with MetadataObjRef failed" +
                        ex.Message,
                        TraceLevel.traceError);
                throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
            }
            catch (Exception e)
            {
                if (e.StackTrace != null)
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:GetDataModelList with MetadataObjRef failed" +
                                e.Message + "\n" + e.StackTrace,
                                TraceLevel.traceError);
                else
                    m_svc.Trace(
                        "OBIEE:PELMELIOServiceManager:GetDataModelList with MetadataObjRef failed" +
                        e.Message,
                        TraceLevel.traceError);
                throw new PELMELIOException(null, e.Message, e);
            }
            m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager:GetDataModelList with MetadataObjRef", TraceLevel.traceInfo);
            return dmList;
        }

        /// <summary>
        /// Single-view form of GetDataModelList, sending a one-item view list.
        /// </summary>
        public DataModelList GetDataModelList(MetadataObjRef reportRef, String viewname)
        {
            List<String> views = new List<String>();
            views.Add(viewname);
            return GetDataModelList(reportRef, views, RenderFormat.Default);
        }

        /// <summary>
        /// Chooses how to fetch a saved view's data model from its import source. Catalog views go
        /// by report path and view name. CopyFromAnswers views are parsed from their definition XML
        /// into a reference, all of the report's models are fetched, and the view is then searched
        /// for. AdHocDesigner views go through their definition XML, using the flattened XML
        /// instead when it is non-empty. Any other source, or an empty list on the copy path, gives
        /// null.
        /// </summary>
        public DataModel GetViewModel(QueryConnection qc)
        {
            switch (qc.ImportSource)
            {
                case (ViewImportSource.Catalog):
                {
                    return GetViewModel(qc.ReportPath, qc.ViewName);
                }
                case (ViewImportSource.CopyFromAnswers):
                {
                    MetadataObjRef copiedReportRef = GetCopiedXMLMetadataObj(qc.DefnXML);
                    DataModelList modellist = GetDataModelList(copiedReportRef, null, RenderFormat.Default);
                    if (modellist != null && modellist.DmList.Count > 0)
                    {
                        return SearchModel(modellist, qc.ViewName);
                    }
                    break;
                }
                case (ViewImportSource.AdHocDesigner):
                {
                    String defnXML = qc.DefnXML;
                    if (!string.IsNullOrEmpty(qc.FlattenXML))
                        defnXML = qc.FlattenXML;
                    return GetViewModelWithXML(defnXML, qc.ViewName);
                }
               default:
                    return null;
            }
            return null;
        }

        /// <summary>
        /// Requests the data model of a report's filters view. The request has a report node keyed
        /// by path and a child node typed FILTERS_VIEW keyed by the view name. The first entry of
        /// the response is returned as a list, so an empty response or a first entry that is not a
        /// list throws and is wrapped as PELMELIOException. The batch size is left at the option
        /// default.
        /// </summary>
        public DataModel GetFiltersViewModel(String reportpath, String filterviewname)
        {
            bool reconnect = false;
            VerifyConnection();
            while (true)
            {
                m_svc.Trace("Entering OBIEE:PELMELIOServiceManager::GetFiltersViewModel with Report Path.", TraceLevel.traceInfo);
                DataModelSvsOpts dmsvsOpts = new DataModelSvsOpts();

                dmsvsOpts.BypassCache = true;

                ObjectIdTreeNode report = new ObjectIdTreeNode();
                report.NodeKey = reportpath;
                report.Type = MetadataObjDefn__Type.REPORT.ToString() ?? "";
                ObjectIdTreeNode filterviewNode = new ObjectIdTreeNode();
                filterviewNode.Type = MetadataObjDefn__Type.FILTERS_VIEW.ToString() ?? "";
                filterviewNode.NodeKey = filterviewname;

                List<ObjectIdTreeNode> children = report.Children ?? new List<ObjectIdTreeNode>();
                children.Add(filterviewNode);
                report.Children = children;
                try
                {
                    DataModelList modellist = m_DataModelSvs.getDataModels(report, dmsvsOpts);
                    m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager::GetFiltersViewModel with Report Path.", TraceLevel.traceInfo);
                    return (DataModelList)modellist.DmList[0];
                }
                catch (BISvsException ex)
                {
                    if (CheckExpiredException(ex, ref reconnect))
                        continue;

                    if (ex.StackTrace != null)
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetFiltersViewModel with Report Path failed" +
                                    ex.Message + "\n" + ex.StackTrace,
                                    TraceLevel.traceError);
                    else
                        m_svc.Trace(
                            "OBIEE:PELMELIOServiceManager:GetFiltersViewModel with Report Path failed" +
                            ex.Message,
                            TraceLevel.traceError);
                    throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
                }
                catch (Exception e)
                {
                    if (e.StackTrace != null)
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetFiltersViewModel with Report Path failed" +
                                    e.Message + "\n" + e.StackTrace,
                                    TraceLevel.traceError);
                    else
                        m_svc.Trace(
                            "OBIEE:PELMELIOServiceManager:GetFiltersViewModel with Report Path failed" +
                            e.Message,
                            TraceLevel.traceError);
                    throw new PELMELIOException(null, e.Message, e);
                }
            }
        }
        #endregion

        #region MetadataObjDefn related methods
        /// <summary>
        /// Loads a catalog object's definition by path. PopulatePresentationMetadata is forced on
        /// the passed options, and a new options object is made when null is passed. With
        /// useResolver the result goes through ResolveForDefaultFormats, which returns the
        /// unresolved definition instead of throwing. Expiry errors get one reconnect and retry.
        /// </summary>
        public IMetadataObjDefn GetMetadataObjDefn(String reportPath, MetadataSvsOpts svsOpts, Boolean useResolver = false)
        {
            bool reconnect = false;
            VerifyConnection();
            if (svsOpts == null)
            {
                svsOpts = new MetadataSvsOpts();
            }
            svsOpts.PopulatePresentationMetadata = true;
            while (true)
            {
                m_svc.Trace("Entering OBIEE:PELMELIOServiceManager::GetMetadataObjDefn with Report Path.", TraceLevel.traceInfo);
                try
                {
                    IMetadataObjDefn mDefn = m_MetadataSvs.getMetadataObjDefn(reportPath, svsOpts);
                    if (useResolver)
                    {
                        mDefn = ResolveForDefaultFormats(mDefn);
                    }
                    m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager::GetMetadataObjDefn with Report Path.", TraceLevel.traceInfo);
                    return mDefn;
                }
                catch (BISvsException ex)
                {
                    if (CheckExpiredException(ex, ref reconnect))
                        continue;
                    string errCode = ex.GetCode();
                    if (ex.StackTrace != null)
                    {
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetMetadataObjDefn with Report Path failed" + ex.Message + "\n" + ex.StackTrace, TraceLevel.traceError);
                    }
                    else
                    {
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetMetadataObjDefn with Report Path failed" + ex.Message, TraceLevel.traceError);
                    }
                    throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
                }
                catch (Exception e)
                {
                    if (e.StackTrace != null)
                    {
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetMetadataObjDefn with Report Path failed" + e.Message + "\n" + e.StackTrace, TraceLevel.traceError);
                    }
                    else
                    {
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetMetadataObjDefn with Report Path failed" + e.Message, TraceLevel.traceError);
                    }
                    throw new PELMELIOException(null, e.Message, e);
                }
            }
        }

        /// <summary>
        /// Lists the child definitions under a catalog path, with presentation metadata forced on
        /// and the same null-options handling and single retry as GetMetadataObjDefn.
        /// </summary>
        public List<IMetadataObjDefn> GetChildren(String reportPath, MetadataSvsOpts svsOpts)
        {
            bool reconnect = false;
            VerifyConnection();
            if (svsOpts == null)
            {
                svsOpts = new MetadataSvsOpts();
            }
            svsOpts.PopulatePresentationMetadata = true;
            while (true)
            {
                m_svc.Trace("Entering OBIEE:PELMELIOServiceManager::GetChildren with Report Path.", TraceLevel.traceInfo);
                try
                {
                    List<IMetadataObjDefn> mDefn = m_MetadataSvs.getChildren(reportPath, svsOpts);

                    m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager::GetChildren with Report Path.", TraceLevel.traceInfo);
                    return mDefn;
                }
                catch (BISvsException ex)
                {
                    if (CheckExpiredException(ex, ref reconnect))
                        continue;
                    string errCode = ex.GetCode();
                    if (ex.StackTrace != null)
                    {
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetChildren with Report Path failed" + ex.Message + "\n" + ex.StackTrace, TraceLevel.traceError);
                    }
                    else
                    {
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetChildren with Report Path failed" + ex.Message, TraceLevel.traceError);
                    }
                    throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
                }
                catch (Exception e)
                {
                    if (e.StackTrace != null)
                    {
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetChildren with Report Path failed" + e.Message + "\n" + e.StackTrace, TraceLevel.traceError);
                    }
                    else
                    {
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetChildren with Report Path failed" + e.Message, TraceLevel.traceError);
                    }
                    throw new PELMELIOException(null, e.Message, e);
                }
            }
        }

        /// <summary>
        /// Resets the shared report editor and loads reportDef into it in stateful mode with all
        /// models parsed. A null view initialises the editor for the whole report; otherwise it is
        /// initialised for that view only. Because deinitialize runs first, any state already held
        /// by the same editor instance is dropped.
        /// </summary>
        public void InitializeReportEditor(IReport reportDef, String view = null)
        {
            ReportEditorSvs reportEditor = this.ReportEditorSvs;
            ReportEditorSvsOpts reportEditorSvsOpt = new ReportEditorSvsOpts();
            reportEditorSvsOpt.ParseAllModels = true;
            reportEditorSvsOpt.Stateful = true;
            reportEditor.deinitialize();
            if (view == null)
            {
                reportEditor.initialize(reportDef, reportEditorSvsOpt);
            }
            else
            {
                reportEditor.initialize(reportDef, view, reportEditorSvsOpt);
            }

        }

        /// <summary>
        /// Works like the path overload but asks for the definition scoped to one view of the
        /// report; the options get the same null handling and forced presentation metadata.
        /// </summary>
        public IMetadataObjDefn GetMetadataObjDefn(String reportPath, String viewName, MetadataSvsOpts svsOpts, Boolean useResolver = false)
        {
            bool reconnect = false;
            VerifyConnection();
            if (svsOpts == null)
            {
                svsOpts = new MetadataSvsOpts();
            }
            svsOpts.PopulatePresentationMetadata = true;
            while (true)
            {
                m_svc.Trace("Entering OBIEE:PELMELIOServiceManager::GetMetadataObjDefn with Report Path.", TraceLevel.traceInfo);
                try
                {
                    IMetadataObjDefn mDefn = m_MetadataSvs.getMetadataObjDefn(reportPath, viewName, svsOpts);
                    if (useResolver)
                    {
                        mDefn = ResolveForDefaultFormats(mDefn);
                    }
                    m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager::GetMetadataObjDefn with Report Path.", TraceLevel.traceInfo);
                    return mDefn;
                }
                catch (BISvsException ex)
                {
                    if (CheckExpiredException(ex, ref reconnect))
                        continue;
                    string errCode = ex.GetCode();
                    if (ex.StackTrace != null)
                    {
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetMetadataObjDefn with Report Path failed" + ex.Message + "\n" + ex.StackTrace, TraceLevel.traceError);
                    }
                    else
                    {
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetMetadataObjDefn with Report Path failed" + ex.Message, TraceLevel.traceError);
                    }
                    throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
                }
                catch (Exception e)
                {
                    if (e.StackTrace != null)
                    {
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetMetadataObjDefn with Report Path failed" + e.Message + "\n" + e.StackTrace, TraceLevel.traceError);
                    }
                    else
                    {
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetMetadataObjDefn with Report Path failed" + e.Message, TraceLevel.traceError);
                    }
                    throw new PELMELIOException(null, e.Message, e);
                }
            }
        }

        /// <summary>
        /// Parses a definition of the given object type from XML. Unlike the path overloads, the
        /// options are passed through unchanged, with no null replacement and no forced
        /// presentation metadata. Resolving and the single retry work as in the other overloads.
        /// </summary>
        public IMetadataObjDefn GetMetadataObjDefn(MetadataObjDefn__Type type, String defnXML, MetadataSvsOpts mdSvsOpt, Boolean useResolver = false)
        {
            bool reconnect = false;
            VerifyConnection();
            while (true)
            {
                m_svc.Trace("Entering OBIEE:PELMELIOServiceManager::GetMetadataObjDefn with definition XML.", TraceLevel.traceInfo);
                try
                {
                    IMetadataObjDefn mDefn = m_MetadataSvs.getMetadataObjDefnXML(type, defnXML, mdSvsOpt);
                    if (useResolver)
                    {
                        mDefn = ResolveForDefaultFormats(mDefn);
                    }
                    m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager::GetMetadataObjDefn with definition XML.",TraceLevel.traceInfo);
                    return mDefn;
                }
                catch (BISvsException ex)
                {
                    if (CheckExpiredException(ex, ref reconnect))
                        continue;
                    if (ex.StackTrace != null)
                    {
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetMetadataObjDefn with definition XML failed" + ex.Message + "\n" + ex.StackTrace, TraceLevel.traceError);
                    }
                    else
                    {
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetMetadataObjDefn with definition XML failed" + ex.Message, TraceLevel.traceError);
                    }
                    throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
                }
                catch (Exception e)
                {
                    if (e.StackTrace != null)
                    {
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetMetadataObjDefn with definition XML failed" + e.Message + "\n" + e.StackTrace, TraceLevel.traceError);
                    }
                    else
                    {
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetMetadataObjDefn with definition XML failed" + e.Message, TraceLevel.traceError);
                    }
                    throw new PELMELIOException(null, e.Message, e);
                }
            }
        }

        /// <summary>
        /// Turns copied report XML into a REPORT reference that carries the parsed definition
        /// itself instead of a path. A reference like this has no ObjPath, which steers
        /// ApplyPrompts and ApplyPages to their reference-based calls. Expiry errors get one
        /// reconnect and retry.
        /// </summary>
        public MetadataObjRef GetCopiedXMLMetadataObj(String copiedXML)
        {
            bool reconnect = false;
            VerifyConnection();
            while (true)
            {
                m_svc.Trace("Entering OBIEE:PELMELIOServiceManager:GetCopiedXMLMetadataObj.",TraceLevel.traceInfo);
                try
                {
                    MetadataSvsOpts opts = new MetadataSvsOpts();
                    opts.PopulatePresentationMetadata = true;
                    // The report definition is taken from the clipboard definition's report query;
                    // a missing part along this chain throws and is wrapped below.
                    ReportDefn reportDefn =  m_MetadataSvs.getClipboardDefn(copiedXML, opts).ReportQuery.Report;
                    MetadataObjRef metaObjRef = new MetadataObjRef();
                    metaObjRef.ObjDefn = reportDefn;
                    metaObjRef.ObjType = MetadataObjDefn__Type.REPORT;
                    m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager:GetCopiedXMLMetadataObj.", TraceLevel.traceInfo);
                    return metaObjRef;
                }
                catch (BISvsException ex)
                {
                    if (CheckExpiredException(ex, ref reconnect))
                        continue;
                    if (ex.StackTrace != null)
                    {
                        m_svc.Trace(
                            "OBIEE:PELMELIOServiceManager:GetCopiedXMLMetadataObj failed during calling PELMELIO.DataModelSvs.getClipboardDefn:" +
                            ex.Message + "\n" + ex.StackTrace, TraceLevel.traceError);
                    }
                    else
                    {
                        m_svc.Trace(
                            "OBIEE:PELMELIOServiceManager:GetCopiedXMLMetadataObj failed during calling PELMELIO.DataModelSvs.getClipboardDefn:" +
                            ex.Message, TraceLevel.traceError);
                    }
                    throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
                }
                catch (Exception e)
                {
                    if (e.StackTrace != null)
                    {
                        m_svc.Trace(
                            "OBIEE:PELMELIOServiceManager:GetCopiedXMLMetadataObj failed during calling PELMELIO.DataModelSvs.getClipboardDefn:" +
                            e.Message + "\n" + e.StackTrace, TraceLevel.traceError);
                    }
                    else
                    {
                        m_svc.Trace(
                            "OBIEE:PELMELIOServiceManager:GetCopiedXMLMetadataObj failed during calling PELMELIO.DataModelSvs.getClipboardDefn:" +
                            e.Message, TraceLevel.traceError);
                    }
                    throw new PELMELIOException(null, e.Message, e);
                }
            }
        }

        /// <summary>
        /// Performs the same clipboard parse as GetCopiedXMLMetadataObj, but returns the report
        /// definition itself.
        /// </summary>
        public ReportDefn GetCopiedXMLReportDefnObj(String copiedXML)
        {
            bool reconnect = false;
            VerifyConnection();
            while (true)
            {
                m_svc.Trace("Entering OBIEE:PELMELIOServiceManager:GetCopiedXMLReportDefnObj.", TraceLevel.traceInfo);
                try
                {
                    MetadataSvsOpts opts = new MetadataSvsOpts();
                    opts.PopulatePresentationMetadata = true;
                    ReportDefn reportDefn = m_MetadataSvs.getClipboardDefn(copiedXML, opts).ReportQuery.Report;
                    m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager:GetCopiedXMLReportDefnObj.",
                                TraceLevel.traceInfo);
                    return reportDefn;
                }
                catch (BISvsException ex)
                {
                    if (CheckExpiredException(ex, ref reconnect))
                        continue;
                    if (ex.StackTrace != null)
                    {
                        m_svc.Trace(
                            "OBIEE:PELMELIOServiceManager:GetCopiedXMLReportDefnObj failed during calling PELMELIO.DataModelSvs.getClipboardDefn:" +
                            ex.Message + "\n" + ex.StackTrace, TraceLevel.traceError);
                    }
                    else
                    {
                        m_svc.Trace(
                            "OBIEE:PELMELIOServiceManager:GetCopiedXMLReportDefnObj failed during calling PELMELIO.DataModelSvs.getClipboardDefn:" +
                            ex.Message, TraceLevel.traceError);
                    }
                    throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
                }
                catch (Exception e)
                {
                    if (e.StackTrace != null)
                    {
                        m_svc.Trace(
                            "OBIEE:PELMELIOServiceManager:GetCopiedXMLMetadataObj failed during calling PELMELIO.DataModelSvs.getClipboardDefn:" +
                            e.Message + "\n" + e.StackTrace, TraceLevel.traceError);
                    }
                    else
                    {
                        m_svc.Trace(
                            "OBIEE:PELMELIOServiceManager:GetCopiedXMLMetadataObj failed during calling PELMELIO.DataModelSvs.getClipboardDefn:" +
                            e.Message, TraceLevel.traceError);
                    }
                    throw new PELMELIOException(null, e.Message, e);
                }
            }
        }

        /// <summary>
        /// Runs a report definition through the metadata resolver with view resolution on. It
        /// returns the resolved definition when the resolver hands back a ReportDefn. A definition
        /// that is not a report, a resolver result of another type, or any exception all return the
        /// input unchanged. Exceptions are only traced, so callers passing useResolver never fail
        /// at this step.
        /// </summary>
        internal IMetadataObjDefn ResolveForDefaultFormats(IMetadataObjDefn mDefn)
        {
            m_svc.Trace("Entering OBIEE:PELMELIOServiceManager::ResolveForDefaultFormats ", TraceLevel.traceInfo);
            try
            {
                if (mDefn is ReportDefn)
                {
                    IReport reportDef = (IReport)mDefn;
                    MetadataResolverSvsOpts metaResolverSvsOpts = new MetadataResolverSvsOpts();
                    metaResolverSvsOpts.ResolveViews = true;
                    IReport resolvedReport = m_MetadataResolverSvs.resolveReport(reportDef, metaResolverSvsOpts);
                    if (resolvedReport is ReportDefn)
                    {
                        ReportDefn resolvedReportDefn = (ReportDefn)resolvedReport;
                        m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager::ResolveForDefaultFormats", TraceLevel.traceInfo);
                        return resolvedReportDefn;
                    }
                }
            }
            catch (Exception e)
            {
                if (e.StackTrace != null)
                {
                    m_svc.Trace(
                        "OBIEE:PELMELIOServiceManager:ResolveForDefaultFormats failed" + e.Message + "\n" +
                        e.StackTrace, TraceLevel.traceError);
                }
                else
                {
                    m_svc.Trace(
                        "OBIEE:PELMELIOServiceManager:ResolveForDefaultFormats failed" + e.Message,
                        TraceLevel.traceError);
                }
            }
            return mDefn;
        }

        /// <summary>
        /// Moves a pivot view's column edge and its outer row edges onto the axis edge, then
        /// fetches data models for the edited report. The report editor is loaded with the view in
        /// stateful mode, and the column-edge ids except the measure-list placeholder are moved
        /// first. The right and then the left outer row edges follow. The edited XML is read with
        /// sorting enabled and turned into data models, and SearchModel then picks the view.
        /// </summary>
        public DataModel GetFlattendPivotDataModel(IReport reportDefn, string viewName)
        {
            bool reconnect = false;
            VerifyConnection();
            DataModelList flattenedDM = null;
            DataModel result = null;
            while (true)
            {
                m_svc.Trace("Entering OBIEE:PELMELIOServiceManager:GetFlattendPivotDataModel.", TraceLevel.traceInfo);
                ReportEditorSvsOpts reportEditorSvsOpts = new ReportEditorSvsOpts();
                oracle.bi.ui.cs.svs.editor.view.pivot.PivotEditorSvs pivotEditorSvs = null;
                // Reset on every attempt so a retry never returns a result from a failed pass.
                flattenedDM = null;
                result = null;
                try
                {
                    reportEditorSvsOpts.Stateful = true;
                    m_ReportEditorSvs.initialize(reportDefn, viewName, reportEditorSvsOpts);
                    pivotEditorSvs = m_ReportEditorSvs.getPivotEditorSvs();
                    List<string> revColRefs = pivotEditorSvs.getViewColumnIds(EdgeType.COLUMN_EDGE);
                    foreach (string refs in revColRefs)
                    {
                        // The measure-list placeholder stays on the column edge, so it is removed
                        // from the id list before the move. The break right after Remove ends the
                        // enumeration, because List would reject continuing a foreach over a
                        // changed list.
                        if (refs.Equals("__MEAS_LIST__"))
                        {
                            revColRefs.Remove(refs);
                            break;
                        }
                    }
                    string newDefnXML = "";
                    oracle.bi.ui.cs.svs.editor.view.ViewEditorSvsOpts viewEditorSvsOpts = new oracle.bi.ui.cs.svs.editor.view.ViewEditorSvsOpts();
                    MetadataSvsOpts metadataSvsOpts = new MetadataSvsOpts();

                    metadataSvsOpts.PopulatePresentationMetadata = true;
                    if (revColRefs != null && revColRefs.Count > 0)
                    {
                        pivotEditorSvs.moveColumns(revColRefs, EdgeType.COLUMN_EDGE, EdgeType.AXIS_EDGE,
                                                   viewEditorSvsOpts);
                        newDefnXML = m_ReportEditorSvs.getReportXML(true);
                    }
                    List<string> revRightRowRefs = pivotEditorSvs.getViewColumnIds(EdgeType.RIGHT_ROW_OUTSIDE_EDGE);
                    if (revRightRowRefs != null && revRightRowRefs.Count > 0)
                    {
                        pivotEditorSvs.moveColumns(revRightRowRefs, EdgeType.RIGHT_ROW_OUTSIDE_EDGE, EdgeType.AXIS_EDGE,
                                                   viewEditorSvsOpts);
                        newDefnXML = m_ReportEditorSvs.getReportXML(true);
                    }
                    List<string> revLeftRowRefs = pivotEditorSvs.getViewColumnIds(EdgeType.LEFT_ROW_OUTSIDE_EDGE);
                    if (revLeftRowRefs != null && revLeftRowRefs.Count > 0)
                    {
                        pivotEditorSvs.moveColumns(revLeftRowRefs, EdgeType.LEFT_ROW_OUTSIDE_EDGE, EdgeType.AXIS_EDGE,
                                                   viewEditorSvsOpts);
                        newDefnXML = m_ReportEditorSvs.getReportXML(true);
                    }
                    bool enableSorting = true;
                    // This final read, taken after all moves, is the XML the data models are built
                    // from.
                    newDefnXML = m_ReportEditorSvs.getReportXML(enableSorting);
                    // Null options are passed here, unlike the other data model requests in this
                    // class.
                    flattenedDM = m_DataModelSvs.getDataModelsForReportXML(newDefnXML, null);
                    break;
                }
                catch (BISvsException ex)
                {
                    if (CheckExpiredException(ex, ref reconnect))
                        continue;
                    if (ex.StackTrace != null)
                    {
                        m_svc.Trace(
                            "OBIEE:PELMELIOServiceManager:GetFlattendPivotDataModel with report definition failed:" +
                            ex.Message + "\n" + ex.StackTrace, TraceLevel.traceError);
                    }
                    else
                    {
                        m_svc.Trace(
                            "OBIEE:PELMELIOServiceManager:GetFlattendPivotDataModel with report definition failed:" +
                            ex.Message, TraceLevel.traceError);
                    }
                    throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
                }
                catch (Exception e)
                {
                    if (e.StackTrace != null)
                    {
                        m_svc.Trace(
                            "OBIEE:PELMELIOServiceManager:GetFlattendPivotDataModel with report definition failed:" +
                            e.Message + "\n" + e.StackTrace, TraceLevel.traceError);
                    }
                    else
                    {
                        m_svc.Trace(
                            "OBIEE:PELMELIOServiceManager:GetFlattendPivotDataModel with report definition failed:" +
                            e.Message, TraceLevel.traceError);
                    }
                    throw new PELMELIOException(null, e.Message, e);
                }
                finally
                {
                    // Runs after every attempt, whether it succeeded, is about to retry or is
                    // rethrowing, so each retry starts the editor from scratch.
                    m_ReportEditorSvs.deinitialize();
                }
            }
            // A missing or empty list leaves the result null.
            if (flattenedDM != null && flattenedDM.DmList.Count > 0)
            {
                result = SearchModel(flattenedDM, viewName);
            }
            m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager:GetFlattendPivotDataModel.", TraceLevel.traceInfo);
            return result;
        }

        /// <summary>
        /// Table form of GetFlattendPivotDataModel. The right outer row columns are moved onto the
        /// axis edge and then each is moved to the front. The left outer row columns are moved
        /// after them. The edited report XML is then turned into data models, and the view is
        /// picked with SearchModel. The editor is deinitialised after every attempt.
        /// </summary>
        public DataModel GetFlattendTableDataModel(IReport reportDefn, string viewName)
        {
            bool reconnect = false;
            VerifyConnection();
            DataModelList flattenedDM = null;
            DataModel result = null;
            while (true)
            {
                m_svc.Trace("Entering OBIEE:PELMELIOServiceManager:GetFlattendTableDataModel.", TraceLevel.traceInfo);
                ReportEditorSvsOpts reportEditorSvsOpts = new ReportEditorSvsOpts();
                TableEditorSvs tableEditorSvs = null;
                flattenedDM = null;
                result = null;
                try
                {
                    reportEditorSvsOpts.Stateful = true;
                    m_ReportEditorSvs.initialize(reportDefn, viewName, reportEditorSvsOpts);
                    tableEditorSvs = m_ReportEditorSvs.getTableEditorSvs();
                    string newDefnXML = "";
                    oracle.bi.ui.cs.svs.editor.view.ViewEditorSvsOpts viewEditorSvsOpts = new oracle.bi.ui.cs.svs.editor.view.ViewEditorSvsOpts();
                    MetadataSvsOpts metadataSvsOpts = new MetadataSvsOpts();
                    metadataSvsOpts.PopulatePresentationMetadata = true;
                    List<string> revRightRowRefs = tableEditorSvs.getViewColumnIds(EdgeType.RIGHT_ROW_OUTSIDE_EDGE);
                    if (revRightRowRefs != null && revRightRowRefs.Count > 0)
                    {
                        tableEditorSvs.moveColumns(revRightRowRefs, EdgeType.RIGHT_ROW_OUTSIDE_EDGE, EdgeType.AXIS_EDGE,
                                                   viewEditorSvsOpts);
                        // Walking the ids from last to first and moving each to the front leaves
                        // them at the start of the axis in their original order. For ids [a, b,
                        // c]: c goes first, then b is placed before it, then a, giving a, b, c
                        // followed by the columns already there.
                        for (int i = (revRightRowRefs.Count - 1); i >= 0; i--)
                        {
                            string colId = revRightRowRefs[i];
                            tableEditorSvs.moveColumnFirst(colId, EdgeType.AXIS_EDGE, viewEditorSvsOpts);
                        }
                        newDefnXML = m_ReportEditorSvs.getReportXML(true);
                    }
                    List<string> revColRefs = tableEditorSvs.getViewColumnIds(EdgeType.LEFT_ROW_OUTSIDE_EDGE);
                    if (revColRefs != null && revColRefs.Count > 0)
                    {
                        tableEditorSvs.moveColumns(revColRefs, EdgeType.LEFT_ROW_OUTSIDE_EDGE, EdgeType.AXIS_EDGE,
                                                   viewEditorSvsOpts);
                        newDefnXML = m_ReportEditorSvs.getReportXML(true);
                    }


                    bool enableSorting = true;
                    newDefnXML = m_ReportEditorSvs.getReportXML(enableSorting);
                    flattenedDM = m_DataModelSvs.getDataModelsForReportXML(newDefnXML, null);
                    break;
                }
                catch (BISvsException ex)
                {
                    if (CheckExpiredException(ex, ref reconnect))
                        continue;
                    if (ex.StackTrace != null)
                    {
                        m_svc.Trace(
                            "OBIEE:PELMELIOServiceManager:GetFlattendTableDataModel with report definition failed:" +
                            ex.Message + "\n" + ex.StackTrace, TraceLevel.traceError);
                    }
                    else
                    {
                        m_svc.Trace(
                            "OBIEE:PELMELIOServiceManager:GetFlattendTableDataModel with report definition failed:" +
                            ex.Message, TraceLevel.traceError);
                    }
                    throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
                }
                catch (Exception e)
                {
                    if (e.StackTrace != null)
                    {
                        m_svc.Trace(
                            "OBIEE:PELMELIOServiceManager:GetFlattendTableDataModel with report definition failed:" +
                            e.Message + "\n" + e.StackTrace, TraceLevel.traceError);
                    }
                    else
                    {
                        m_svc.Trace(
                            "OBIEE:PELMELIOServiceManager:GetFlattendTableDataModel with report definition failed:" +
                            e.Message, TraceLevel.traceError);
                    }
                    throw new PELMELIOException(null, e.Message, e);
                }
                finally
                {
                    m_ReportEditorSvs.deinitialize();
                }
            }
            if (flattenedDM != null && flattenedDM.DmList.Count > 0)
            {
                result = SearchModel(flattenedDM, viewName);
            }
            m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager:GetFlattendTableDataModel.", TraceLevel.traceInfo);
            return result;
        }

        /// <summary>
        /// Asks the metadata service for the criteria table XML of a catalog report, flattening the
        /// selected columns and leaving out the given column ids. Servers that pass the version
        /// check get the overload with an extra flag set to false; others get the shorter call.
        /// There is no reconnect retry or wrapping, so service exceptions reach the caller as
        /// thrown.
        /// </summary>
        public string getFlattennedReportCriteriaXML(string reportPath, string viewName, List<string> colsToExclude)
        {
            string criteriaTableXML = "";

            MetadataObjRef metadataObjRef = new MetadataObjRef();
            metadataObjRef.ObjPath = reportPath;
            metadataObjRef.ObjType = MetadataObjDefn__Type.REPORT;
            Boolean flattenSelectedColumns = true;
            Boolean showNonHiddenColum = false;
            MetadataSvsOpts metadataSvsOpt = new MetadataSvsOpts();

            if (IsOBIEE_11_1_1_7_10_And_Above())
            {
                criteriaTableXML = m_MetadataSvs.getXMLForReportCriteriaTable(metadataObjRef, colsToExclude, flattenSelectedColumns, showNonHiddenColum, metadataSvsOpt);

            }
            else
            {
                criteriaTableXML = m_MetadataSvs.getXMLForReportCriteriaTable(metadataObjRef, colsToExclude, flattenSelectedColumns, metadataSvsOpt);
            }
            return criteriaTableXML;
        }

        /// <summary>
        /// Works like getFlattennedReportCriteriaXML, but the report is given as definition XML
        /// instead of a catalog path.
        /// </summary>
        public string getFlattennedReportCriteriaXMLWithXML(string pivotDefXML, string viewName, List<string> colsToExclude)
        {
            string criteriaTableXML = "";

            MetadataObjRef metadataObjRef = new MetadataObjRef();
            metadataObjRef.ObjXml = pivotDefXML;
            metadataObjRef.ObjType = MetadataObjDefn__Type.REPORT;
            Boolean flattenSelectedColumns = true;
            Boolean showNonHiddenColum = false;
            MetadataSvsOpts metadataSvsOpt = new MetadataSvsOpts();

            if (IsOBIEE_11_1_1_7_10_And_Above())
            {
                criteriaTableXML = m_MetadataSvs.getXMLForReportCriteriaTable(metadataObjRef, colsToExclude, flattenSelectedColumns, showNonHiddenColum, metadataSvsOpt);

            }
            else
            {
                criteriaTableXML = m_MetadataSvs.getXMLForReportCriteriaTable(metadataObjRef, colsToExclude, flattenSelectedColumns, metadataSvsOpt);
            }
            return criteriaTableXML;
        }

        /// <summary>
        /// Loads a catalog report into the report editor for one view. It returns the ids of the
        /// columns that the pivot editor or the table editor reports as excluded, depending on the
        /// render format. Any other format, and any exception, give null without a trace. The
        /// editor is deinitialised in finally in every case.
        /// </summary>
        public List<string> GetExcludedColumnsList(string reportPath, string viewName, RenderFormat renderFormat)
        {
            oracle.bi.ui.cs.svs.editor.report.ReportEditorSvsOpts reportEditorSvsOpts = new ReportEditorSvsOpts();
            try
            {
                oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts mdSvsOpt = new MetadataSvsOpts();
                oracle.bi.ui.cs.svs.metadata.IReport reportDefn = (IReport)m_MetadataSvs.getMetadataObjDefn(reportPath, mdSvsOpt);
                reportEditorSvsOpts.Stateful = true;
                m_ReportEditorSvs.initialize(reportDefn, viewName, reportEditorSvsOpts);
                List<IColumn> excludedCols = null;
                if (renderFormat.Equals(RenderFormat.ExcelPivot))
                {
                    excludedCols = m_ReportEditorSvs.getPivotEditorSvs().getExcludedColumns();
                }
                else if (renderFormat.Equals(RenderFormat.ExcelTable))
                {
                    excludedCols = m_ReportEditorSvs.getTableEditorSvs().getExcludedColumns();
                }
                if (excludedCols != null)
                {
                    List<string> procCols = new List<string>();
                    foreach (IColumn colDefn in excludedCols)
                    {
                        // Each excluded column is cast to ColumnDefn; a column of another type
                        // throws, and the catch turns that into null.
                        procCols.Add(((ColumnDefn)colDefn).Id);
                    }
                    return procCols;
                }
                return null;
            }
            catch (Exception e)
            {
                return null;
            }
            finally
            {
                m_ReportEditorSvs.deinitialize();
            }
        }
        #endregion

        #region Prompt service methods

        /// <summary>
        /// Applies saved prompt selections to a catalog report and returns the named view's data
        /// model. Reports without a prompt collection return null. More than one prompt step shows
        /// a message and also returns null. Each column filter prompt, in definition order, is
        /// paired with the selection at the same running index, so promptselections must line up
        /// with those prompts and hold at least as many entries.
        /// </summary>
        public DataModel GetFilteredDataModel(ReportDefn reportDef, string reportPath, string viewName, List<SVPrompt> promptselections)
        {
            m_svc.Trace("Entering OBIEE:PELMELIOServiceManager:GetFilteredDataModel.", TraceLevel.traceInfo);
            List<SVPrompt> prompts = new List<SVPrompt>();
            if (reportDef.PromptCollection == null)
            {
                return null;
            }
            // Advances only for column filter prompts, so prompts of other kinds do not consume a
            // selection.
            int promptSelectionsIdx = 0;
            List<PromptStepDefn> promptStepDefinitions = reportDef.PromptCollection.PromptSteps;
            if (promptStepDefinitions != null)
            {
                if (promptStepDefinitions.Count > 1)
                {
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:GetFilteredDataModel failed due to prompt definition having multiple pages.", TraceLevel.traceInfo);
                    Utility.ShowMessage(Resources.STR_PELMELIO_ERROR_NOPROMPT_SPLITTING, Resources.STR_PELMELIO_ERROR_CAPTION);
                    return null;
                }
                foreach (PromptStepDefn promptStepDefinition in promptStepDefinitions)
                {
                    List<PromptDefn> filterPromptDefinitions = promptStepDefinition.Prompts;
                    if (filterPromptDefinitions != null)
                    {
                        foreach (PromptDefn filterPromptDefinition in filterPromptDefinitions)
                        {
                            if (filterPromptDefinition is ColumnFilterPromptDefn)
                            {
                                SVPrompt svPrompt = new SVPrompt((ColumnFilterPromptDefn)filterPromptDefinition, promptselections[promptSelectionsIdx].PersistedPromptValuePairList);
                                prompts.Add(svPrompt);
                                promptSelectionsIdx++;
                            }
                        }
                    }
                }
            }
            MetadataObjRef reportRef = new MetadataObjRef();
            reportRef.ObjPath = reportPath;
            reportRef.ObjType = MetadataObjDefn__Type.REPORT;

            // The selections go in as they are, with the list built above as the matching
            // definitions; ApplyPrompts reads both lists by the same index.
            DataModelList dataModelList = ApplyPrompts(reportRef, promptselections, prompts, viewName);
            DataModel resultModel = null;
            if (dataModelList != null && dataModelList.DmList.Count > 0)
            {
                resultModel = SearchModel(dataModelList, viewName);
            }
            m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager:GetFilteredDataModel.", TraceLevel.traceInfo);
            return resultModel;
        }

        /// <summary>
        /// Fetches a report's prompt data models in one batch with the cache bypassed. A non-empty
        /// ObjPath is requested by path; otherwise the whole reference is sent. Either branch
        /// leaves the loop after success, and an expiry error restarts the loop after one
        /// reconnect.
        /// </summary>
        public DataModelList GetReportPromptDataModelList(MetadataObjRef reportRef)
        {
            bool reconnect = false;
            VerifyConnection();
            DataModelList responseList = null;
            while (true)
            {
                m_svc.Trace("Entering OBIEE:PELMELIOServiceManager:GetReportPromptDataModelList.", TraceLevel.traceInfo);
                DataModelSvsOpts dmsvsOpts = new DataModelSvsOpts();
                dmsvsOpts.BatchSize = -1;
                dmsvsOpts.BypassCache = true; //Bug Fix:15921099
                responseList = null;
                if (reportRef.ObjPath != null && !reportRef.ObjPath.Equals(string.Empty))
                {
                    try
                    {
                        responseList = m_DataModelSvs.getReportPromptDataModels(reportRef.ObjPath, dmsvsOpts);
                    }
                    catch (BISvsException ex)
                    {
                        if (CheckExpiredException(ex, ref reconnect))
                            continue;
                        if (ex.StackTrace != null)
                            m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptDataModelList failed during calling PELMELIO.DataModelSvs.getReportPromptDataModels with report path:" + ex.Message + "\n" + ex.StackTrace, TraceLevel.traceError);
                        else
                            m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptDataModelList failed during calling PELMELIO.DataModelSvs.getReportPromptDataModels with report path:" + ex.Message, TraceLevel.traceError);
                        throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
                    }
                    catch (Exception ex)
                    {
                        if (ex.StackTrace != null)
                            m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptDataModelList failed during calling PELMELIO.DataModelSvs.getReportPromptDataModels with report path:" + ex.Message + "\n" + ex.StackTrace, TraceLevel.traceError);
                        else
                            m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptDataModelList failed during calling PELMELIO.DataModelSvs.getReportPromptDataModels with report path:" + ex.Message, TraceLevel.traceError);
                        throw new PELMELIOException(null, ex.Message, ex);
                    }
                    // Leaves the loop after the path request so the reference request below is not
                    // also made.
                    break;
                }
                try
                {
                    responseList = m_DataModelSvs.getReportPromptDataModels(reportRef, dmsvsOpts);
                }
                catch (BISvsException BISE)
                {
                    if (CheckExpiredException(BISE, ref reconnect))
                        continue;
                    if (BISE.StackTrace != null)
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptDataModelList failed during calling PELMELIO.DataModelSvs.getReportPromptDataModels with MetadataObjRef:" + BISE.Message + "\n" + BISE.StackTrace, TraceLevel.traceError);
                    else
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptDataModelList failed during calling PELMELIO.DataModelSvs.getReportPromptDataModels with MetadataObjRef:" + BISE.Message, TraceLevel.traceError);
                    throw new PELMELIOException(BISE.GetCode(), BISE.GetMessage(), BISE);
                }
                catch (Exception e)
                {
                    if (e.StackTrace != null)
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptDataModelList failed during calling PELMELIO.DataModelSvs.getReportPromptDataModels with MetadataObjRef:" + e.Message + "\n" + e.StackTrace, TraceLevel.traceError);
                    else
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptDataModelList failed during calling PELMELIO.DataModelSvs.getReportPromptDataModels with MetadataObjRef:" + e.Message, TraceLevel.traceError);
                    throw new PELMELIOException(null, e.Message, e);
                }
                break;
            }
            m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager:GetReportPromptDataModelList.", TraceLevel.traceInfo);
            return responseList;
        }

        /// <summary>
        /// Gets prompt data models after the given prompt selections are applied. It first fetches
        /// the unfiltered prompt models through GetReportPromptDataModelList so their StateId can
        /// be reused. It then makes the filtered request, by path when one is set and by reference
        /// otherwise. Only the first fetch has the reconnect retry, and failures of the filtered
        /// request are traced and wrapped.
        /// </summary>
        public DataModelList GetFilteredReportPromptDataModelList(MetadataObjRef reportRef, GFPSelections gfp)
        {
            m_svc.Trace("Entering OBIEE:PELMELIOServiceManager:GetFilteredReportPromptDataModelList.", TraceLevel.traceInfo);
            DataModelSvsOpts dmsvsOpts = new DataModelSvsOpts();
            dmsvsOpts.BatchSize = -1;
            dmsvsOpts.BypassCache = true; //Bug Fix:15921099       
            DataModelList responseList = null;
            try
            {
                // Reuse the state of the initial prompt data models
                DataModelList initialList = GetReportPromptDataModelList(reportRef);
                // Carries the state id of the unfiltered request into the filtered one.
                dmsvsOpts.StateId = initialList.StateId;
            }
            catch (BISvsException ex)
            {
                if (ex.StackTrace != null)
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptDataModelList failed during calling PELMELIO.DataModelSvs.getReportPromptDataModels with MetadataObjRef:" + ex.Message + "\n" + ex.StackTrace, TraceLevel.traceError);
                else
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptDataModelList failed during calling PELMELIO.DataModelSvs.getReportPromptDataModels with MetadataObjRef:" + ex.Message, TraceLevel.traceError);
                throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
            }
            catch (Exception e)
            {
                if (e.StackTrace != null)
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptDataModelList failed during calling PELMELIO.DataModelSvs.getReportPromptDataModels with MetadataObjRef:" + e.Message + "\n" + e.StackTrace, TraceLevel.traceError);
                else
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptDataModelList failed during calling PELMELIO.DataModelSvs.getReportPromptDataModels with MetadataObjRef:" + e.Message, TraceLevel.traceError);
                throw new PELMELIOException(null, e.Message, e);
            }
            if (reportRef.ObjPath != null && !reportRef.ObjPath.Equals(string.Empty))
            {
                try
                {
                    responseList = m_DataModelSvs.getReportPromptDataModels(reportRef.ObjPath, gfp, null, dmsvsOpts);
                }
                catch (BISvsException ex)
                {
                    if (ex.StackTrace != null)
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptDataModelList failed during calling PELMELIO.DataModelSvs.getReportPromptDataModels with report path:" + ex.Message + "\n" + ex.StackTrace, TraceLevel.traceError);
                    else
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptDataModelList failed during calling PELMELIO.DataModelSvs.getReportPromptDataModels with report path:" + ex.Message, TraceLevel.traceError);
                    throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
                }
                catch (Exception e)
                {
                    if (e.StackTrace != null)
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptDataModelList failed during calling PELMELIO.DataModelSvs.getReportPromptDataModels with report path:" + e.Message + "\n" + e.StackTrace, TraceLevel.traceError);
                    else
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptDataModelList failed during calling PELMELIO.DataModelSvs.getReportPromptDataModels with report path:" + e.Message, TraceLevel.traceError);
                    throw new PELMELIOException(null, e.Message, e);
                }
            }
            else
            {
                try
                {
                    responseList = m_DataModelSvs.getReportPromptDataModels(reportRef, gfp, null, dmsvsOpts);
                }
                catch (BISvsException BISE)
                {
                    if (BISE.StackTrace != null)
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptDataModelList failed during calling PELMELIO.DataModelSvs.getReportPromptDataModels with MetadataObjRef:" + BISE.Message + "\n" + BISE.StackTrace, TraceLevel.traceError);
                    else
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptDataModelList failed during calling PELMELIO.DataModelSvs.getReportPromptDataModels with MetadataObjRef:" + BISE.Message, TraceLevel.traceError);
                    throw new PELMELIOException(BISE.GetCode(), BISE.GetMessage(), BISE);
                }
                catch (Exception e)
                {
                    if (e.StackTrace != null)
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptDataModelList failed during calling PELMELIO.DataModelSvs.getReportPromptDataModels with MetadataObjRef:" + e.Message + "\n" + e.StackTrace, TraceLevel.traceError);
                    else
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptDataModelList failed during calling PELMELIO.DataModelSvs.getReportPromptDataModels with MetadataObjRef:" + e.Message, TraceLevel.traceError);
                    throw new PELMELIOException(null, e.Message, e);
                }
            }
            m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager:GetFilteredReportPromptDataModelList.", TraceLevel.traceInfo);
            return responseList;
        }

        /// <summary>
        /// Fetches the values of one prompt from its runtime data at the given page index, in one
        /// batch with the cache bypassed and no filter expression sent. It returns the first model
        /// of the response as a PromptListDataModel. Expiry errors get one reconnect and retry.
        /// </summary>
        public PromptListDataModel GetReportPromptValues(PromptListDataModel pldm, Expression expr, int pageIdx)
        {
            bool reconnect = false;
            VerifyConnection();
            while (true)
            {
                m_svc.Trace("Entering OBIEE:PELMELIOServiceManager:GetReportPromptValues", TraceLevel.traceInfo);
                DataModelSvsOpts dmsvsOpts = new DataModelSvsOpts();
                dmsvsOpts.BypassCache = true;
                dmsvsOpts.BatchSize = -1;
                DataModelList responseList = null;
                try
                {
                    responseList = m_DataModelSvs.getReportPromptValues(pldm.RuntimeData, null, pageIdx, dmsvsOpts);
                }
                catch (BISvsException ex)
                {
                    if (CheckExpiredException(ex, ref reconnect))
                        continue;
                    if (ex.StackTrace != null)
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptValues failed during calling PELMELIO.DataModelSvs.getReportPromptValues:" + ex.Message + "\n" + ex.StackTrace, TraceLevel.traceError);
                    else
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptValues failed during calling PELMELIO.DataModelSvs.getReportPromptValues:" + ex.Message, TraceLevel.traceError);
                    throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
                }
                catch (Exception e)
                {
                    if (e.StackTrace != null)
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptValues failed during calling PELMELIO.DataModelSvs.getReportPromptValues:" + e.Message + "\n" + e.StackTrace, TraceLevel.traceError);
                    else
                        m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptValues failed during calling PELMELIO.DataModelSvs.getReportPromptValues:" + e.Message, TraceLevel.traceError);
                    throw new PELMELIOException(null, e.Message, e);
                }
                // An empty response, or a first model that is not a prompt list, is traced here
                // and gives null rather than an exception.
                try
                {
                    PromptListDataModel result = (PromptListDataModel)responseList.DmList[0];
                    m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager:GetReportPromptValues.", TraceLevel.traceInfo);
                    return result;
                }
                catch (Exception e)
                {
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:GetReportPromptValues failed:" + e.Message, TraceLevel.traceError);
                    return null;
                }
            }
        }

        /// <summary>
        /// First page, with no filter.
        /// </summary>
        public PromptListDataModel GetReportPromptValues(PromptListDataModel pldm)
        {
            return GetReportPromptValues(pldm, null, 0);
        }

        /// <summary>
        /// Given page, with no filter.
        /// </summary>
        public PromptListDataModel GetReportPromptValues(PromptListDataModel pldm, int pageIdx)
        {
            return GetReportPromptValues(pldm, null, pageIdx);
        }

        /// <summary>
        /// Lazy, searchable source of prompt values for a list control, starting from the first
        /// window the server returned. Each GetNextAvailable call hands back one page of value
        /// pairs and advances mPageIndex. With a search active, pages come from requests filtered
        /// by the search expression. Otherwise it uses the first window or fetches pages through
        /// the manager. mFirstModel marks that nothing has been returned since construction or the
        /// last search.
        /// </summary>
        public class PromptValidValueDB : ILazyDataSource, ISearchDataSource
        {
            /// <summary>
            /// The first window as received. Later page requests reuse its runtime data, and
            /// GetNextAvailable inspects it for marker values.
            /// </summary>
            protected PromptListDataModel mFirstDatamodelList;
            protected PromptListDataModel mdatamodelList;
            /// <summary>
            /// First filtered window from the last non-empty search, or null when no search is
            /// active.
            /// </summary>
            protected PromptListDataModel mdatamodelSearchList;
            protected PELMELIOServiceManager mSvsMgr;
            protected ListExpression mEx;
            /// <summary>
            /// Passed to SVPrompt.GetValuePairFromDMList for every page.
            /// </summary>
            protected readonly Boolean mAllChoicesIncluded;
            /// <summary>
            /// Zero-based index of the page requested next; Search resets it and each returned page
            /// increments it.
            /// </summary>
            protected int mPageIndex;
            protected Boolean mFirstModel = true;

            public PromptValidValueDB(PromptListDataModel datamodelList, PELMELIOServiceManager svsMgr, Boolean AllChoicesIncluded)
            {
                this.mFirstDatamodelList = datamodelList;
                this.mdatamodelList = datamodelList;
                this.mSvsMgr = svsMgr;
                this.mAllChoicesIncluded = AllChoicesIncluded;
            }

            /// <summary>
            /// Before the first read there is always more data. After that, more remains until the
            /// current window reports itself as the last one. A null current window, which a failed
            /// page fetch can leave behind, ends the paging.
            /// </summary>
            public Boolean MoreDataAvailable()
            {
                if (mdatamodelList == null)
                    return false;
                if (mFirstModel)
                    return true;
                return !mdatamodelList.IsLastWindow;
            }

            /// <summary>
            /// Chooses where the next page comes from. With a search active, the first call uses
            /// the stored search window and later calls fetch filtered pages. Without a search, a
            /// first window that is final and not empty is used as it is, unless it holds only
            /// marker values. Otherwise pages are fetched through the manager by index. The chosen
            /// window is converted to value pairs.
            /// </summary>
            public ArrayList GetNextAvailable()
            {
                ArrayList arrList = new ArrayList();
                bool hasBothAllColumnsAndEmptyValue = false;
                if (MoreDataAvailable() == true)
                {
                    if (this.mdatamodelSearchList != null)
                    {
                        if (!mFirstModel)
                        {
                            this.mdatamodelList = GetReportPromptValues();
                        }
                        else
                        {
                            //Start with the 1st list
                            this.mdatamodelList = this.mdatamodelSearchList;
                        }
                    }
                    else if (mFirstDatamodelList.IsLastWindow && (this.mFirstDatamodelList.Items.Count > 0))
                    {
                        String firstValue = mFirstDatamodelList.Items[0].KeyValue.ToString();
                        // A single marker item means the window holds no real values. For example,
                        // a final first window of one KEY_EMPTYVALUE item is replaced by a fetch
                        // of page mPageIndex.
                        if ((mFirstDatamodelList.Items.Count == 1) && (KEY_ALLCOLUMNSVALUE == firstValue || KEY_EMPTYVALUE == firstValue))
                        {
                            // The only value is the all-values or empty marker, so fetch the real values.
                            this.mdatamodelList = mSvsMgr.GetReportPromptValues(mFirstDatamodelList, mPageIndex);
                        }
                        else if ((mFirstDatamodelList.Items.Count == 2) &&
                          KEY_EMPTYVALUE == firstValue &&
                          KEY_ALLCOLUMNSVALUE ==
                          mFirstDatamodelList.Items[1].KeyValue.ToString())
                        {
                            // Both the empty marker and the all-values marker came back; fetch the real values
                            // and put the all-values pair back in front.
                            hasBothAllColumnsAndEmptyValue = true;

                            this.mdatamodelList = mSvsMgr.GetReportPromptValues(mFirstDatamodelList, mPageIndex);
                        }
                        else
                        {
                            // Real values in a final first window are returned without another
                            // request.
                            this.mdatamodelList = mFirstDatamodelList;
                        }
                    }
                    else
                    {
                        // The first window is not final or is empty, so the page is fetched by
                        // index.
                        this.mdatamodelList = mSvsMgr.GetReportPromptValues(mFirstDatamodelList, mPageIndex);
                    }



                    if (this.mFirstModel)
                    {
                        this.mFirstModel = false;
                    }
                    arrList = new ArrayList(SVPrompt.GetValuePairFromDMList(mdatamodelList, this.mAllChoicesIncluded, null));
                    if (hasBothAllColumnsAndEmptyValue)
                        arrList.Insert(0, PromptDialog.AllColumnValuesPair);
                    // Incremented even when the page was the first window, so after the first call
                    // the next fetch asks for page 1.
                    mPageIndex++;
                }
                return arrList;
            }

            /// <summary>
            /// Fetches the current page of prompt values filtered by the stored search expression,
            /// with the cache bypassed. It returns the first prompt list model in the response, or
            /// null when there is none.
            /// </summary>
            private PromptListDataModel GetReportPromptValues()
            {
                PromptListDataModel pldm = null;
                DataModelSvsOpts opts = new DataModelSvsOpts();
                opts.BypassCache = true;
                // Every page uses the first window's runtime data with the current expression and
                // page index.
                foreach (IDataModel dm in mSvsMgr.DataModelSvs.getReportPromptValues(mFirstDatamodelList.RuntimeData, mEx, mPageIndex, opts).DmList)
                {
                    if (dm is PromptListDataModel)
                    {
                        pldm = (PromptListDataModel)dm;
                        break;
                    }
                }
                return pldm;
            }

            /// <summary>
            /// Starts a new search from page 0. Text that is empty or made only of percent signs
            /// clears the search, so paging falls back to the unfiltered path. Otherwise the text
            /// becomes a one-term expression with op, and the first filtered window is fetched at
            /// once. For example, "%%" clears and "ab%" searches. A null sSearch throws at Replace.
            /// </summary>
            public virtual void Search(ListExpression__Operator op, string sSearch)
            {
                this.mPageIndex = 0;
                this.mFirstModel = true;
                // Percent signs are stripped only for this emptiness test; the text is searched
                // with its percent signs kept.
                if (String.IsNullOrEmpty(sSearch.Replace("%", "")))
                {
                    this.mdatamodelSearchList = null;
                    return;
                }
                this.mEx = PELMELIOServiceManager.CreateSearchExpression(op, new string[] { sSearch });
                this.mdatamodelSearchList = GetReportPromptValues();
            }
        }

        /// <summary>
        /// Lazy source of a column's valid values for list controls. Each window keeps its
        /// continuation key in item 0 and its values from item 1 on. The first call returns the
        /// window given to the constructor, and each later call fetches the next window by that
        /// key.
        /// </summary>
        public class ColumnValidValueDB : ILazyDataSource
        {
            protected ListDataModel mdatamodelList;
            protected DataModelSvs mDataModelSvs;
            protected Boolean mFirstModel = true;

            public ColumnValidValueDB(ListDataModel datamodelList, DataModelSvs DMSvs)
            {
                this.mdatamodelList = datamodelList;
                this.mDataModelSvs = DMSvs;
            }

            /// <summary>
            /// After the first read, more remains while the current window's item 0 holds a
            /// continuation key; a null key marks the end.
            /// </summary>
            public Boolean MoreDataAvailable()
            {
                if (mdatamodelList == null)
                    return false;
                if (mFirstModel)
                    return true;
                return mdatamodelList.Items[0].KeyValue != null;
            }

            public ArrayList GetNextAvailable()
            {
                ArrayList coll = new ArrayList();
                if (MoreDataAvailable() == true)
                {
                    if (this.mFirstModel)
                    {
                        this.mFirstModel = false;
                    }
                    else if (this.mdatamodelList.Items[0].KeyValue != null)
                    {
                        // Replaces the current window before reading, so the values returned are
                        // the next window's; the first call skips this and reads the constructor's
                        // window.
                        this.mdatamodelList = (ListDataModel)(this.mDataModelSvs.getColumnValidValuesNext(this.mdatamodelList.Items[0].KeyValue.ToString()));
                    }
                    // Starts at 1 because item 0 is the continuation key; null keys are skipped.
                    for (Int32 i = 1; i < mdatamodelList.Items.Count; i++)
                    {
                        object key = mdatamodelList.Items[i].KeyValue;
                        if (key != null)
                            coll.Add(key.ToString());
                    }
                }
                return coll;
            }
        }

        /// <summary>
        /// Valid-value source for a column given by SQL formula and subject area, with server-side
        /// search. The first unfiltered window is fetched inside the base constructor call and
        /// becomes the starting window.
        /// </summary>
        public class RegularColumnValidValueDB : ColumnValidValueDB, ISearchDataSource
        {
            private readonly String mSubject;
            private SQLExpression mSql;
            private ListDataModel mFirstDataModel;

            public RegularColumnValidValueDB(String subject, SQLExpression sql, DataModelSvs DMSvs)
                : base((ListDataModel)DMSvs.getColumnValidValues(sql.Sql, subject, null, new DataModelSvsOpts()), DMSvs)
            {
                this.mFirstDataModel = this.mdatamodelList;
                this.mSubject = subject;
                this.mSql = sql;
            }

            /// <summary>
            /// Resets paging and replaces the current window. Text that is empty or made only of
            /// percent signs fetches the unfiltered first window again. Anything else fetches a
            /// first window filtered by a list expression of [formula, text], with the cache
            /// bypassed. A null sSearch throws at Replace.
            /// </summary>
            public void Search(ListExpression__Operator op, string sSearch)
            {
                this.mFirstModel = true;
                if (String.IsNullOrEmpty(sSearch.Replace("%", "")))
                {
                    this.mdatamodelList = (ListDataModel)this.mDataModelSvs.getColumnValidValues(this.mSql.Sql, this.mSubject, null, new DataModelSvsOpts());
                    return;
                }
                ListExpression ex = PELMELIOServiceManager.CreateFilterSearchExpression(op, this.mSql.Sql, new string[] { sSearch });
                DataModelSvsOpts dmsvsOpts = new DataModelSvsOpts();
                dmsvsOpts.BypassCache = true;
                this.mdatamodelList = (ListDataModel)this.mDataModelSvs.getColumnValidValues(this.mSql.Sql, this.mSubject, ex, dmsvsOpts);
            }
        }

        /// <summary>
        /// Rebuilds a column formula from a saved prompt when no definition is available. A regular
        /// column becomes a single SQL expression from the saved formula. Any other column becomes
        /// a column expression carrying the saved formula use and two sub-formulas: the saved
        /// formula marked DISPLAY, then the saved code formula marked CODE.
        /// </summary>
        private ColumnFormula ConstructColumnFormula(SVPrompt svPrompt)
        {
            ColumnFormula columnFormula = new ColumnFormula();
            if (svPrompt.IsRegularColumn)
            {
                SQLExpression sqlExpr = new SQLExpression();
                sqlExpr.Sql = svPrompt.PersistedFormula;
                columnFormula.Expr = sqlExpr;
            }
            else
            {
                ColumnExpression columnExpr = new ColumnExpression();
                columnFormula.Expr = columnExpr;
                columnExpr.FormulaUse = svPrompt.PersistedFormulaUse;

                ColumnFormula displayFormula = new ColumnFormula();
                SQLExpression displaySql = new SQLExpression();
                displaySql.Sql = svPrompt.PersistedFormula;
                displayFormula.FormulaUse = ColumnFormula__FormulaUse.DISPLAY;
                displayFormula.Expr = displaySql;
                if (columnExpr.ColumnFormulaList == null)
                {
                    columnExpr.ColumnFormulaList = new List<ColumnFormula>();
                }
                columnExpr.ColumnFormulaList.Add(displayFormula);

                ColumnFormula codeFormula = new ColumnFormula();
                SQLExpression codeSql = new SQLExpression();
                codeSql.Sql = svPrompt.PersistedCodeFormula;
                codeFormula.FormulaUse = ColumnFormula__FormulaUse.CODE;
                codeFormula.Expr = codeSql;
                columnExpr.ColumnFormulaList.Add(codeFormula);
            }
            return columnFormula;
        }

        /// <summary>
        /// Creates a prompt value with its operator chosen from the prompt. Without a definition, a
        /// saved operator string is mapped by SetPromptOperator, and a missing one leaves the
        /// operator unset. With a definition whose operator is PROMPT_USER, the saved string is
        /// mapped, so a null saved operator becomes IN. Any other defined operator is copied as it
        /// is.
        /// </summary>
        private GFPSelections__PromptValue ConstructPromptVal(SVPrompt svPrompt)
        {
            GFPSelections__PromptValue promptVal = new GFPSelections__PromptValue();
            if (svPrompt.Defn == null)
            {
                if (svPrompt.PersistedOperator != null)
                {
                    SetPromptOperator(svPrompt, promptVal);
                }
            }
            else if (svPrompt.Defn.PromptOperator.Operator.Value == PromptOperatorDefn__Operator.PROMPT_USER)
            {
                SetPromptOperator(svPrompt, promptVal);
            }
            else
            {
                promptVal.Operator = svPrompt.Defn.PromptOperator.Operator.Value;
            }
            return promptVal;
        }

        /// <summary>
        /// Builds a prompt selection map from saved selections, sends it to the interaction service
        /// and returns the resulting data models. Selections and definitions are read by the same
        /// index, so svPromptDefnList needs at least as many entries as promptSelections. For each
        /// prompt it keys the map by a column formula, gathers non-empty code values, picks the
        /// values to send, sets the operator and fills key values. A null for either list returns
        /// null.
        /// </summary>
        public DataModelList ApplyPrompts(MetadataObjRef reportRef, List<SVPrompt> promptSelections, List<SVPrompt> svPromptDefnList, String viewName)
        {
            if (svPromptDefnList == null || promptSelections == null)
            {
                return null;
            }
            m_svc.Trace("Entering OBIEE:PELMELIOServiceManager:ApplyPrompts", TraceLevel.traceInfo);

            GFPSelections gfpSel = new GFPSelections();
            gfpSel.PromptValueMap = new Dictionary<GFPSelections__PromptId, GFPSelections__PromptValue>();

            ArrayList SelectedValList = new ArrayList();
            int SVPromptIdx = 0;
            foreach (SVPrompt svPrompt in promptSelections)
            {
                ColumnFormula cf = null;
                // The selection may not carry its definition, so fall back to the definition list or build the formula.
                if (svPrompt.Defn != null)
                {
                    cf = svPrompt.Defn.Formula;
                }
                else if (svPromptDefnList[SVPromptIdx].Defn != null)
                {
                    cf = svPromptDefnList[SVPromptIdx].Defn.Formula;
                }
                else
                {
                    cf = ConstructColumnFormula(svPrompt);
                }
                GFPSelections__ColumnPromptId promptID = new GFPSelections__ColumnPromptId();
                // The column formula is the prompt id's key; the same id object has its data type
                // set further down.
                promptID.Id = cf;
                ArrayList arrLFinal = new ArrayList();
                // Records which of the first two BETWEEN slots held a code value, so that a lone
                // value can later be placed as the lower or the upper bound. It is only set when
                // the matching definition exists and its operator is BETWEEN.
                bool[] betweenHasValueBefore = new bool[2];
                for (int promptValuePairIdx = 0; promptValuePairIdx < (svPrompt.PersistedPromptValuePairList).Count; promptValuePairIdx++)
                {
                    SVPrompt.PromptValuePair svpvp = svPrompt.PersistedPromptValuePairList[promptValuePairIdx];
                    // Only non-empty code values count; a null or empty code leaves its slot
                    // unmarked and adds nothing.
                    if (svpvp.CodeValue != null && !svpvp.CodeValue.Equals(String.Empty))
                    {
                        arrLFinal.Add(svpvp.CodeValue);
                        if (svPromptDefnList[SVPromptIdx].Defn != null)
                        {
                            PromptOperatorDefn__Operator? op = svPromptDefnList[SVPromptIdx].Defn.PromptOperator.Operator;
                            if (op.Value == PromptOperatorDefn__Operator.BETWEEN && promptValuePairIdx < 2)
                            {
                                betweenHasValueBefore[promptValuePairIdx] = true;
                            }
                        }
                    }
                }

                ArrayList arrL = null;
                if (arrLFinal.Count <= 0)
                {
                    // No code values at all: the id is typed as a string and the empty marker is
                    // the only value, in both lists.
                    promptID.DataType = TypeUtil__DataType.STRING; //Default
                    // Use KEY_EMPTYVALUE instead of null since a null default can't be processed by the server.
                    arrL = new ArrayList();
                    arrL.Add(KEY_EMPTYVALUE);
                    arrLFinal.Add(KEY_EMPTYVALUE);
                }
                else if (!svPrompt.IsRegularColumn && (svPrompt.PersistedFormulaUse == ColumnFormula__FormulaUse.CODE))
                {
                    // Non-regular prompts based on CODE take the saved code type. arrL stays null
                    // on this path, so the code values are used below.
                    promptID.DataType = svPrompt.PersistedFormulauseCodeType;
                }
                else
                {
                    // The type comes from the saved data type, and the display values are
                    // collected as the alternative list.
                    SetPromptDataType(svPrompt, promptID);
                    arrL = new ArrayList();
                    foreach (SVPrompt.PromptValuePair svpvp in svPrompt.PersistedPromptValuePairList)
                    {
                        arrL.Add(svpvp.DisplayValue);
                    }
                }

                // Code values win whenever any exist, except for non-regular prompts not based on
                // CODE, which send display values. For example, a regular column with codes [10,
                // 20] and displays [A, B] sends 10 and 20, while a non-regular DISPLAY prompt
                // sends A and B.
                ArrayList arrL2 = arrL;
                if (!svPrompt.IsRegularColumn)
                {
                    if (svPrompt.PersistedFormulaUse == ColumnFormula__FormulaUse.CODE && arrLFinal != null && arrLFinal.Count > 0)
                    {
                        arrL2 = arrLFinal;
                    }
                }
                else if (arrLFinal != null && arrLFinal.Count > 0)
                {
                    arrL2 = arrLFinal;
                }

                SVPrompt svPromptDefn = svPromptDefnList[SVPromptIdx];
                // The operator comes from the matching definition entry, not from the selection.
                GFPSelections__PromptValue promptVar = ConstructPromptVal(svPromptDefnList[SVPromptIdx]);
                promptVar.KeyValues = new List<object>();
                // BETWEEN is recognised either from the definition's operator or from a saved
                // operator string equal to "BETWEEN".
                if ((svPromptDefn.Defn != null && svPromptDefn.Defn.PromptOperator.Operator.Value == PromptOperatorDefn__Operator.BETWEEN)
                    || (svPromptDefn.PersistedOperator != null && svPromptDefn.PersistedOperator.Equals("BETWEEN")))
                {
                    if (arrL2 != null && arrL2.Count > 0)
                    {
                        // Two or more values give the lower and upper bounds from the first two,
                        // and any further values are not sent. For [5, 9] KeyValues is [5] and
                        // SecKeyValue is 9.
                        if (arrL2.Count >= 2)
                        {
                            promptVar.KeyValues.Add(arrL2[0]);
                            promptVar.SecKeyValue = arrL2[1];
                        }
                        else // Combo Box Prompts don't have secondary value...
                        {
                            // A single value becomes the upper bound only when the second slot
                            // held the code. For example, pairs [empty, 9] give SecKeyValue 9 and
                            // no lower bound. A prompt recognised only by its saved operator never
                            // marks slots, so its lone value is the lower bound.
                            if (betweenHasValueBefore[1])
                            {
                                promptVar.SecKeyValue = arrL2[0];
                            }
                            else
                            {
                                promptVar.KeyValues.Add(arrL2[0]);
                            }
                        }
                    }
                }
                else
                {
                    bool AllValueIsSet = false;
                    if (svPrompt.PersistedPromptValuePairList != null)
                    {
                        // The all-values marker anywhere in the list replaces everything else: the
                        // id is typed as a string, the operator becomes PROMPT_USER, and the
                        // marker is the only key value.
                        foreach (var v in arrL2)
                        {
                            if (v != null && v.ToString().Equals(KEY_ALLCOLUMNSVALUE))
                            {
                                promptID.DataType = TypeUtil__DataType.STRING;
                                promptVar.Operator = PromptOperatorDefn__Operator.PROMPT_USER;
                                promptVar.KeyValues.Add(KEY_ALLCOLUMNSVALUE);
                                AllValueIsSet = true;
                                break;
                            }
                        }
                        // Without the marker every value is sent in order, under the operator
                        // chosen above.
                        if (AllValueIsSet == false)
                        {
                            foreach (var v in arrL2)
                            {
                                promptVar.KeyValues.Add(v);
                            }

                        }
                    }
                    
                }
                // Dictionary.Add throws when a prompt id equal to one already added comes up
                // again.
                gfpSel.PromptValueMap.Add(promptID, promptVar);
                SVPromptIdx++;
            }
            DataModelList dml = null;
            // All rows from row 0 are requested.
            InteractionSvsOpts dmsvsOpts = new InteractionSvsOpts();
            dmsvsOpts.BatchSize = -1;
            dmsvsOpts.StartRow = "0";

            try
            {
                List<string> viewNames = new List<string>();
                // A null view name sends a null view list instead of an empty one.
                if (viewName != null)
                {
                    viewNames.Add(viewName);
                }
                else
                {
                    viewNames = null;
                }
                // References without a path, such as those built from copied XML, are sent whole;
                // the others are sent by path.
                if (reportRef.ObjPath == null)
                {
                    dml = m_InteractionSvs.applyPrompt(reportRef, viewNames, gfpSel, dmsvsOpts);
                }
                else
                {
                    dml = m_InteractionSvs.applyPrompt(reportRef.ObjPath, viewNames, gfpSel, dmsvsOpts);
                }
            }
            catch (BISvsException ex)
            {
                if (ex.StackTrace != null)
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:ApplyPrompts failed during calling PELMELIO.InteractionSvs.applyPrompt" + ex.Message + "\n" + ex.StackTrace, TraceLevel.traceError);
                else
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:ApplyPrompts failed during calling PELMELIO.InteractionSvs.applyPrompt" + ex.Message, TraceLevel.traceError);
                throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
            }
            catch (Exception e)
            {
                if (e.StackTrace != null)
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:ApplyPrompts failed during calling PELMELIO.InteractionSvs.applyPrompt" + e.Message + "\n" + e.StackTrace, TraceLevel.traceError);
                else
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:ApplyPrompts failed during calling PELMELIO.InteractionSvs.applyPrompt" + e.Message, TraceLevel.traceError);
                throw new PELMELIOException(null, e.Message, e);
            }
            m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager:ApplyPrompts", TraceLevel.traceInfo);
            return dml;
        }

        /// <summary>
        /// Maps the saved column data type to the type sent with the prompt id. Int and Integer
        /// both become INT, Double and Real become DOUBLE, Number becomes DECIMAL and Smallint
        /// becomes SHORT. Any type not listed leaves the id's data type as it was.
        /// </summary>
        private static void SetPromptDataType(SVPrompt svPrompt, GFPSelections__ColumnPromptId promptID)
        {
            switch (svPrompt.PersistedDataType)
            {
                case DataType.Date:
                    promptID.DataType = TypeUtil__DataType.DATE;
                    break;
                case DataType.Double:
                    promptID.DataType = TypeUtil__DataType.DOUBLE;
                    break;
                case DataType.Float:
                    promptID.DataType = TypeUtil__DataType.FLOAT;
                    break;
                case DataType.Int:
                    promptID.DataType = TypeUtil__DataType.INT;
                    break;
                case DataType.Integer:
                    promptID.DataType = TypeUtil__DataType.INT;
                    break;
                case DataType.Number:
                    promptID.DataType = TypeUtil__DataType.DECIMAL;
                    break;
                case DataType.Real:
                    promptID.DataType = TypeUtil__DataType.DOUBLE;
                    break;
                case DataType.Smallint:
                    promptID.DataType = TypeUtil__DataType.SHORT;
                    break;
                case DataType.Timestamp:
                    promptID.DataType = TypeUtil__DataType.TIMESTAMP;
                    break;
                case DataType.Time:
                    promptID.DataType = TypeUtil__DataType.TIME;
                    break;
                case DataType.Char:
                    promptID.DataType = TypeUtil__DataType.CHAR;
                    break;
                default:
                    break;
            }
        }



        /// <summary>
        /// Maps a saved operator string to a prompt operator by exact, case-sensitive match. LIKE
        /// and ISLIKE both give LIKE, and ISNOTLIKE and NOT_LIKE both give NOT_LIKE. Any other
        /// string, including null, falls back to IN.
        /// </summary>
        internal static void SetPromptOperator(SVPrompt svPrompt, GFPSelections__PromptValue promptVar)
        {
            switch (svPrompt.PersistedOperator)
            {
                case "IN":
                    promptVar.Operator = PromptOperatorDefn__Operator.IN;
                    break;
                case "NOT_IN":
                    promptVar.Operator = PromptOperatorDefn__Operator.NOT_IN;
                    break;
                case "LESS":
                    promptVar.Operator = PromptOperatorDefn__Operator.LESS;
                    break;
                case "GREATER":
                    promptVar.Operator = PromptOperatorDefn__Operator.GREATER;
                    break;
                case "GREATER_OR_EQ":
                    promptVar.Operator = PromptOperatorDefn__Operator.GREATER_OR_EQ;
                    break;
                case "LESS_OR_EQ":
                    promptVar.Operator = PromptOperatorDefn__Operator.LESS_OR_EQ;
                    break;
                case "CONTAINS_ANY":
                    promptVar.Operator = PromptOperatorDefn__Operator.CONTAINS_ANY;
                    break;
                case "CONTAINS_ALL":
                    promptVar.Operator = PromptOperatorDefn__Operator.CONTAINS_ALL;
                    break;
                case "BEGIN_WITH":
                    promptVar.Operator = PromptOperatorDefn__Operator.BEGIN_WITH;
                    break;
                case "BETWEEN":
                    promptVar.Operator = PromptOperatorDefn__Operator.BETWEEN;
                    break;
                case "BOTTOM":
                    promptVar.Operator = PromptOperatorDefn__Operator.BOTTOM;
                    break;
                case "ENDS_WITH":
                    promptVar.Operator = PromptOperatorDefn__Operator.ENDS_WITH;
                    break;
                case "NOT_CONTAINS":
                    promptVar.Operator = PromptOperatorDefn__Operator.NOT_CONTAINS;
                    break;
                case "TOP":
                    promptVar.Operator = PromptOperatorDefn__Operator.TOP;
                    break;
                case "LIKE":
                case "ISLIKE":
                    promptVar.Operator = PromptOperatorDefn__Operator.LIKE;
                    break;
                case "ISNOTLIKE":
                case "NOT_LIKE":
                    promptVar.Operator = PromptOperatorDefn__Operator.NOT_LIKE;
                    break;
                default:
                    promptVar.Operator = PromptOperatorDefn__Operator.IN;
                    break;
            }
        }

        /// <summary>
        /// Asks the interaction service to scroll one view of the report with the caller's options
        /// and returns the new data models. There is no reconnect retry; failures are traced and
        /// wrapped.
        /// </summary>
        public DataModelList ApplyScroll(MetadataObjRef reportRef, String viewName, InteractionSvsOpts interSvsOpt)
        {
            m_svc.Trace("Entering OBIEE:PELMELIOServiceManager:ApplyScroll", TraceLevel.traceInfo);
            List<String> viewNames = new List<String>();
            viewNames.Add(viewName);
            DataModelList dml = null;
            try
            {
                dml = m_InteractionSvs.applyScroll(reportRef, viewNames, interSvsOpt);
            }
            catch (BISvsException ex)
            {
                if (ex.StackTrace != null)
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:ApplyScroll failed during calling PELMELIO.InteractionSvs.applyScroll " + ex.Message + "\n" + ex.StackTrace, TraceLevel.traceError);
                else
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:ApplyScroll failed during calling PELMELIO.InteractionSvs.applyScroll " + ex.Message, TraceLevel.traceError);
                throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
            }
            catch (Exception e)
            {
                if (e.StackTrace != null)
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:ApplyScroll failed during calling PELMELIO.InteractionSvs.applyScroll " + e.Message + "\n" + e.StackTrace, TraceLevel.traceError);
                else
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:ApplyScroll failed during calling PELMELIO.InteractionSvs.applyScroll " + e.Message, TraceLevel.traceError);
                throw new PELMELIOException(null, e.Message, e);
            }
            m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager:ApplyScroll", TraceLevel.traceInfo);
            return dml;
        }
        #endregion


        /// <summary>
        /// Depth-first search by exact ModelId, like SearchModel, except that a matching list is
        /// returned itself rather than its first child. A null model, or an id that is null or
        /// blank after trimming, gives null.
        /// </summary>
        private DataModel GetDataModelById(DataModel mdl, String viewId)
        {
            if (mdl == null || viewId == null || viewId.Trim().Length == 0)
            {
                return null;
            }
            if (viewId.Equals(mdl.ModelId))
            {
                return mdl;
            }

            if (mdl is DataModelList)
            {
                DataModelList dmList = (DataModelList)mdl;
                if (dmList.DmList == null)
                    return null;
                //Traverse the children DMs of the DataModelList
                foreach (DataModel pkgMdl in dmList.DmList)
                {
                    DataModel d = GetDataModelById(pkgMdl, viewId);
                    if (d != null)
                        return d;
                }
            }
            return null;
        }

        /// <summary>
        /// Turns page-edge selections into a filter of static member groups and sends a page-select
        /// request for the view. A column reference without an id becomes a grand-total group
        /// holding the selected key. One with an id becomes a group on that column, with a member
        /// type that follows the column's flags and data type. Filters are built only when the
        /// reference carries a definition.
        /// </summary>
        public DataModelList ApplyPages(String viewName, MetadataObjRef objRef, ArrayList pageselections,
                                         ArrayList colRefExpressionList,
                                         InteractionSvsOpts intersvsOpts)
        {
            m_svc.Trace("Entering OBIEE:PELMELIOServiceManager:ApplyPages", TraceLevel.traceInfo);

            QDR reportFilter = new QDR();
            if (objRef != null && objRef.ObjDefn != null)
            {
                ReportDefn reportDefn = ((ReportDefn)objRef.ObjDefn);
                // The descriptor is used to look up each page column's definition by id.
                IReportDescriptor reportDescriptor = (IReportDescriptor)MetadataDescriptor.create(objRef.ObjDefn);
                bool doubleType = false;
                // The column reference list drives the loop and pageselections is read at the same
                // index, so it must hold at least as many items.
                for (int i = 0; i < colRefExpressionList.Count; i++)
                {
                    ColumnRefExpression columnRefExpression = (ColumnRefExpression)colRefExpressionList[i];
                    SVPagePrompt svPagePrompt = (SVPagePrompt)pageselections[i];
                    if (columnRefExpression.ColumnId == null)
                    {
                        {
                            StaticMemberGroup staticMemberGroup = new StaticMemberGroup();
                            staticMemberGroup.SpecialDimension = MemberGroup__SpecialDimension.GRAND_TOTAL;
                            Members members = new Members();
                            MemberValue memberValue = new MemberValue();
                            memberValue.Value = svPagePrompt.PersistedPagePromptValuePair.KeyValue;
                            if (members.MemberValues == null)
                                members.MemberValues = new List<MemberValue>();
                            members.MemberValues.Add(memberValue);
                            members.Type = Members__Type.ANY;
                            staticMemberGroup.Members = members;
                            if (reportFilter.MemberGroupList == null)
                                reportFilter.MemberGroupList = new List<StaticMemberGroup>();
                            reportFilter.MemberGroupList.Add(staticMemberGroup);
                        }
                    }
                    else
                    {
                        StaticMemberGroup staticMemberGroup = new StaticMemberGroup();
                        staticMemberGroup.SpecialDimension = MemberGroup__SpecialDimension.NONE;

                        staticMemberGroup.GroupType = columnRefExpression;
                        ColumnRefExpression crefExp = columnRefExpression;
                        String columnId = crefExp.ColumnId;
                        IColumn pgCol = reportDescriptor.GetCriteriaDescriptor().GetColumnByID(columnId);
                        // The double flag lives in the column definition apart from the data type.
                        // It is tested first and wins over the data type when choosing the member
                        // type.
                        doubleType = ((ColumnDefn)pgCol).DoubleColumn;
                        DataType columnDataType = ((ColumnDefn)pgCol).RpdDataType.Value;
                        Members members = new Members();
                        MemberValue memberValue = new MemberValue();
                        Object selectedKeyValue = svPagePrompt.PersistedPagePromptValuePair.KeyValue;
                        // A null selected key adds no group for this column.
                        if (selectedKeyValue != null)
                        {
                            String s = selectedKeyValue as String;
                            // A key equal to the total label is sent as KEY_NULL, with no column
                            // set on the group.
                            if (s != null && KEY_TOTAL == s)
                            {
                                selectedKeyValue = KEY_NULL;
                                staticMemberGroup.GroupType = null; //Null out the memberId!
                            }
                            memberValue.Value = selectedKeyValue;
                            if (members.MemberValues == null)
                                members.MemberValues = new List<MemberValue>();
                            members.MemberValues.Add(memberValue);
                            // In the sections below, we'll set the type based on a whole bunch of criteria; note that we
                            // need to put in the additional criterion of doubleType being false since some columns which
                            // are really number columns are exposed as 'charType' and those column types show up as "double"
                            // in the EUM_* and list files.  So we need to be aware of the case where we get a double column
                            // definition back from the server and actually want the MembersType for this member-set (page) to 
                            // be a character type because it maps to an actual character column.  Hence for example we don't
                            // just check that this dim is a 'double' tested by "doubleType == true" we also check that
                            // it also isn't really a character type by testing "doubleType == false && columndataType == something-char-type"
                            if (doubleType == true)
                            {
                                members.Type = Members__Type.NUMBER;
                            }
                            else if (columnDataType == DataType.Char)
                            {
                                members.Type = Members__Type.STRING;
                            }
                            else if (columnDataType == DataType.Real)
                            {
                                members.Type = Members__Type.REAL;
                            }
                            else if (columnDataType == DataType.Date)
                            {
                                // Date, timestamp and time keys go through Convert.ToDateTime,
                                // which parses strings with the current culture. This runs before
                                // the request's try block, so a key that does not parse reaches
                                // the caller as a FormatException, not a PELMELIOException.
                                members.Type = Members__Type.START_DATE;
                                memberValue.Value = Convert.ToDateTime(selectedKeyValue);
                            }
                            else if (columnDataType == DataType.Timestamp)
                            {
                                members.Type = Members__Type.TIME_STAMP;
                                memberValue.Value = Convert.ToDateTime(selectedKeyValue);
                            }
                            else if (columnDataType == DataType.Double)
                            {
                                members.Type = Members__Type.DOUBLE;
                            }
                            else if (columnDataType == DataType.Float)
                            {
                                // Float maps to NUMBER, the same member type used for columns with
                                // the double flag.
                                members.Type = Members__Type.NUMBER;
                            }
                            else if (columnDataType == DataType.Time)
                            {
                                members.Type = Members__Type.TIME;
                                memberValue.Value = Convert.ToDateTime(selectedKeyValue);
                            }
                            else if (columnDataType == DataType.Smallint)
                            {
                                // Smallint columns are sent as DOUBLE members.
                                members.Type = Members__Type.DOUBLE;
                            }
                            else
                            {
                                // Any other data type, including Int and Integer, is sent as
                                // STRING.
                                members.Type = Members__Type.STRING;
                            }
                            staticMemberGroup.Members = members;
                            if (reportFilter.MemberGroupList == null)
                                reportFilter.MemberGroupList = new List<StaticMemberGroup>();
                            reportFilter.MemberGroupList.Add(staticMemberGroup);
                        }
                    }
                }
            }

            // Overrides the caller's batch size so that all rows come back.
            intersvsOpts.BatchSize = -1;
            DataModelList dml = null;
            try
            {
                // References with a path go straight to the interaction service; those without one
                // go through a descriptor wrapped around it.
                if (objRef.ObjPath != null && !objRef.ObjPath.Equals(string.Empty))
                {
                    dml = m_InteractionSvs.pageSelect(objRef, viewName, reportFilter, intersvsOpts);
                }
                else
                {
                    dml = new InteractiveSvsDescriptor(m_InteractionSvs).pageSelect(objRef, viewName, reportFilter, intersvsOpts);
                }
            }
            catch (BISvsException ex)
            {
                if (ex.StackTrace != null)
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:ApplyPages failed during calling PELMELIO.InteractionSvs.pageSelect " + ex.Message + "\n" + ex.StackTrace, TraceLevel.traceError);
                else
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:ApplyPages failed during calling PELMELIO.InteractionSvs.pageSelect " + ex.Message, TraceLevel.traceError);
                throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
            }
            catch (Exception e)
            {
                if (e.StackTrace != null)
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:ApplyPages failed during calling PELMELIO.InteractionSvs.pageSelect " + e.Message + "\n" + e.StackTrace, TraceLevel.traceError);
                else
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:ApplyPages failed during calling PELMELIO.InteractionSvs.pageSelect " + e.Message, TraceLevel.traceError);
                throw new PELMELIOException(null, e.Message, e);
            }

            m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager:ApplyPages", TraceLevel.traceInfo);
            return dml;
        }

        /// <summary>
        /// Exports one view of a catalog report as PNG with default options and returns the export
        /// result. Errors are traced and wrapped, with no reconnect retry.
        /// </summary>
        public ViewExportResult GetChartImage(String reportPath, String viewName)
        {
            ViewExportResult exportResult = null;
            try
            {
                ExportSvsOpts options = null;
                exportResult = m_ExportSvs.exportReportView(reportPath, viewName, OutputForm.PNG, options);
            }
            catch (BISvsException ex)
            {
                if (ex.StackTrace != null)
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:GetChartImage failed during calling PELMELIO.ExportSvsOpts.exportReportView by passing report path" + ex.Message + "\n" + ex.StackTrace, TraceLevel.traceError);
                else
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:GetChartImage failed during calling PELMELIO.ExportSvsOpts.exportReportView by passing report path " + ex.Message, TraceLevel.traceError);
                throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
            }
            catch (Exception e)
            {
                if (e.StackTrace != null)
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:GetChartImage failed during calling PELMELIO.ExportSvsOpts.exportReportView by passing report path" + e.Message + "\n" + e.StackTrace, TraceLevel.traceError);
                else
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:GetChartImage failed during calling PELMELIO.ExportSvsOpts.exportReportView by passing report path" + e.Message, TraceLevel.traceError);
                throw new PELMELIOException(null, e.Message, e);
            }
            m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager:GetChartImage", TraceLevel.traceInfo);
            return exportResult;
        }

        /// <summary>
        /// Does the same PNG export for a report given by its definition rather than by path.
        /// </summary>
        public ViewExportResult GetChartImage(IReport reportDef, String viewName)
        {
            ViewExportResult exportResult = null;
            try
            {
                ExportSvsOpts options = null;
                exportResult = m_ExportSvs.exportReportView(reportDef, viewName, OutputForm.PNG, options);
            }
            catch (BISvsException ex)
            {
                if (ex.StackTrace != null)
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:GetChartImage failed during calling PELMELIO.ExportSvsOpts.exportReportView by passing report definition" + ex.Message + "\n" + ex.StackTrace, TraceLevel.traceError);
                else
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:GetChartImage failed during calling PELMELIO.ExportSvsOpts.exportReportView by passing report definition " + ex.Message, TraceLevel.traceError);
                throw new PELMELIOException(ex.GetCode(), ex.GetMessage(), ex);
            }
            catch (Exception e)
            {
                if (e.StackTrace != null)
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:GetChartImage failed during calling PELMELIO.ExportSvsOpts.exportReportView by passing report definition" + e.Message + "\n" + e.StackTrace, TraceLevel.traceError);
                else
                    m_svc.Trace("OBIEE:PELMELIOServiceManager:GetChartImage failed during calling PELMELIO.ExportSvsOpts.exportReportView by passing report definition" + e.Message, TraceLevel.traceError);
                throw new PELMELIOException(null, e.Message, e);
            }
            m_svc.Trace("Leaving OBIEE:PELMELIOServiceManager:GetChartImage", TraceLevel.traceInfo);
            return exportResult;
        }

        /// <summary>
        /// Looks up the presentation column for a formula in a subject area. Any failure is traced
        /// and gives null instead of an exception.
        /// </summary>
        public PresentationColumn GetPresenationColumn(String subjectArea, String formula)
        {
            PresentationColumn presentationColumn = null;
            RPDMetadataSvsOpts rpdmSvsOpts = new RPDMetadataSvsOpts();
            try
            {
                presentationColumn = m_RPDMetadataSvs.getPresentationColumn(subjectArea, formula, rpdmSvsOpts);
            }
            catch (Exception ex)
            {
                m_svc.Trace("OBIEE:PELMELIOServiceManager:GetPresenationColumn failed - " + ex.Message, TraceLevel.traceError);
            }
            return presentationColumn;
        }

        /// <summary>
        /// Reports whether the column found for the formula is aggregatable. Unlike
        /// GetPresenationColumn, lookup errors reach the caller unwrapped, and a null lookup result
        /// throws.
        /// </summary>
        public Boolean IsMeasureColumn(String subjectArea, String formula)
        {
            PresentationColumn presentationColumn = null;
            RPDMetadataSvsOpts rpdmSvsOpts = new RPDMetadataSvsOpts();
            presentationColumn = m_RPDMetadataSvs.getPresentationColumn(subjectArea, formula, rpdmSvsOpts);
            return presentationColumn.Aggregatable;
        }

        /// <summary>
        /// The context string recorded by InitConnectionSync.
        /// </summary>
        public string ConnectionContext
        {
            get { return this.mConnectionContext; }
        }
        /// <summary>
        /// Set at logon and emptied at logoff.
        /// </summary>
        public string AnalyticsURL
        {
            get { return this.mAnalyticsURL; }
        }

        /// <summary>
        /// Nulls the handles set by InitializeAllServices, except the discovery handle. The
        /// security handle is also kept, so LogOff can still run afterwards.
        /// </summary>
        internal void UnInitializeAllServices()
        {
            m_MetadataSvs = null;
            m_DataModelSvs = null;
            m_ExportSvs = null;
            m_EditorSvs = null;
            m_RPDMetadataSvs = null;
            m_ReportEditorSvs = null;
            m_InteractionSvs = null;
            m_MetadataResolverSvs = null;
        }
    }
}
