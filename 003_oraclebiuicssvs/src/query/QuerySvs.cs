using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.svs.query;
using oracle.bi.ui.cs.svs.model.expression;
using oracle.bi.ui.cs.svs.metadata.rpd;

namespace oracle.bi.ui.cs.svs.query
{
	/// <summary>
	/// Service to submit queries to the BI Server
	/// </summary>
	public class QuerySvs : BISvs
	{
		/// <summary>
		/// These five values are sent ahead of the arguments on every call, so each proxy method
		/// depends on them being set before it is used.
		/// </summary>
		private String version, connId, pageId, parentClsName, accMethodName;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public QuerySvs()
		{
		}

		/// <summary>
		/// The parameterless constructor leaves all five context values null, and they are then
		/// forwarded as nulls on every call.
		/// </summary>
		public QuerySvs(String version, String connId, String pageId, String parentClsName, String accMethodName)
		{
			this.version = version;
			this.connId = connId;
			this.pageId = pageId;
			this.parentClsName = parentClsName;
			this.accMethodName = accMethodName;
		}
		/// <summary>
		/// Get distinct values for a column for a given sort order
		/// </summary>
		/// <param name="columnName"></param>
		/// <param name="dataType"></param>
		/// <param name="sortOrder"></param>
		/// <param name="filterOpts"></param>
		/// <param name="queryOpts"></param>
		/// <returns></returns>
		public List<System.Object> getColumnValidValues(String columnName, Nullable<DataType> dataType, String sortOrder, oracle.bi.ui.cs.svs.model.expression.Expression filterOpts, QuerySvsOpts queryOpts)
		{
			// The remote class and method are named by string, so renaming a method here does not
			// rename the server operation; the cast fails if the server returns a different type.
			return (List<System.Object>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.query.QuerySvs", "getColumnValidValues", version, connId, pageId, parentClsName, accMethodName, columnName, dataType, sortOrder, filterOpts, queryOpts);
		}

		/// <summary>
		/// Get the next set of distinct values in column value list		
		/// </summary>
		/// <param name="columnName"></param>
		/// <param name="dataType"></param>
		/// <returns></returns>
		public List<System.Object> getColumnValidValuesNext(String columnName, Nullable<DataType> dataType)
		{
			// This takes only the column and type, so it continues a list started by
			// getColumnValidValues under the same context values rather than starting a new one.
			return (List<System.Object>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.query.QuerySvs", "getColumnValidValuesNext", version, connId, pageId, parentClsName, accMethodName, columnName, dataType);
		}

		/// <summary>
		/// Run a SQLQuery.
		/// </summary>
		/// <param name="sqlQuery"></param>
		/// <param name="queryOpts"></param>
		/// <returns></returns>
		public System.Object executeSQLQuery(String sqlQuery, QuerySvsOpts queryOpts)
		{
			// The result is returned uncast because its shape depends on the options, for example
			// whether Async is set.
			return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.query.QuerySvs", "executeSQLQuery", version, connId, pageId, parentClsName, accMethodName, sqlQuery, queryOpts);
		}

		/// <summary>
		/// If there are more pages, start the fetch of the next data page
		/// </summary>
		/// <param name="queryResultSetIDVar"></param>
		/// <returns></returns>
		public System.Object fetchNext(String queryResultSetIDVar)
		{
			// The result set ID is the one returned by an earlier execute call under the same
			// context.
			return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.query.QuerySvs", "fetchNext", version, connId, pageId, parentClsName, accMethodName, queryResultSetIDVar);
		}

		/// <summary>
		/// Cancel the query
		/// </summary>
		/// <param name="queryResultSetIDVar"></param>
		public void cancelQuery(string queryResultSetIDVar)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.query.QuerySvs", "cancelQuery", version, connId, pageId, parentClsName, accMethodName, queryResultSetIDVar);
		}

		/// <summary>
		/// Executes a given SQL and writes back it's results
		/// </summary>
		/// <param name="sqlQuery">the SQL to execute</param>
		/// <param name="strtID">the ID to use when saving the returned data for write back</param>
		/// <returns></returns>
		public List<object> executeReportWriteback(String sqlQuery, String strtID)
		{
			// strtID is passed through unchanged as the key under which the returned data is saved
			// for write back.
			return (List<object>)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.query.QuerySvs", "executeReportWriteback", version, connId, pageId, parentClsName, accMethodName, sqlQuery, strtID);
		}

		/// <summary>
		/// Build the logical sql for the given report.
		/// </summary>
		/// <param name="reqID"></param>
		/// <param name="queryOpts"></param>
		/// <returns></returns>
		public String getReportLogicalSQL(String reqID, Object queryOpts)
		{
			// queryOpts is typed as Object here, unlike the execute methods, so any value is
			// forwarded as given.
			return (String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.query.QuerySvs", "getReportLogicalSQL", version, connId, pageId, parentClsName, accMethodName, reqID, queryOpts);
		}

		/// <summary>
		/// Build the XML logical sql for the given report.
		/// </summary>
		/// <param name="reqID"></param>
		/// <param name="queryOpts"></param>
		/// <returns></returns>
		public String getReportXMLLogicalSQL(String reqID, Object queryOpts)
		{
			return (String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.query.QuerySvs", "getReportXMLLogicalSQL", version, connId, pageId, parentClsName, accMethodName, reqID, queryOpts);
		}

		/// <summary>
		/// Run a reportQuery.
		/// </summary>
		/// <param name="reqID"></param>
		/// <param name="queryOpts"></param>
		/// <returns></returns>
		public QueryResultSet executeReportQuery(String reqID, QuerySvsOpts queryOpts)
		{
			return (QueryResultSet)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.query.QuerySvs", "executeReportQuery", version, connId, pageId, parentClsName, accMethodName, reqID, queryOpts);
		}

		/// <summary>
		/// Run a reportQuery that returns results as XML.
		/// </summary>
		/// <param name="reqID"></param>
		/// <param name="queryOpts"></param>
		/// <returns></returns>
		public QueryResultSet executeReportXMLQuery(String reqID, QuerySvsOpts queryOpts)
		{
			return (QueryResultSet)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.query.QuerySvs", "executeReportXMLQuery", version, connId, pageId, parentClsName, accMethodName, reqID, queryOpts);
		}

		/// <summary>
		/// Get row count for a report.
		/// </summary>
		/// <param name="metadataObj"></param>
		/// <param name="maxRowsPerPage"></param>
		/// <param name="queryOpts"></param>
		/// <returns></returns>
		public int getReportRowCount(ReportDefn metadataObj, int maxRowsPerPage, QuerySvsOpts queryOpts)
		{
			// The cast to int throws if the server returns null or a non-integer value.
			return (int)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.query.QuerySvs", "getReportRowCount", version, connId, pageId, parentClsName, accMethodName, metadataObj, maxRowsPerPage, queryOpts);
		}
		/// <summary>
		/// This overload sends a report ID instead of a ReportDefn under the same remote method
		/// name, so the server tells them apart by argument type.
		/// </summary>
		public int getReportRowCount(String reqID, int maxRowsPerPage, QuerySvsOpts queryOpts)
		{
			return (int)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.query.QuerySvs", "getReportRowCount", version, connId, pageId, parentClsName, accMethodName, reqID, maxRowsPerPage, queryOpts);
		}

		/// <summary>
		/// Get XML result row count for a report.
		/// </summary>
		/// <param name="reqID"></param>
		/// <param name="maxRowsPerPage"></param>
		/// <param name="queryOpts"></param>
		/// <returns></returns>
		public int getReportXMLRowCount(String reqID, int maxRowsPerPage, QuerySvsOpts queryOpts)
		{
			return (int)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.query.QuerySvs", "getReportXMLRowCount", version, connId, pageId, parentClsName, accMethodName, reqID, maxRowsPerPage, queryOpts);
		}

		/// <summary>
		/// Shutdown the Service
		/// </summary>
		/// <returns></returns>
		public Boolean shutdown()
		{
			// The cast to Boolean throws if the server returns null.
			return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.query.QuerySvs", "shutdown", version, connId, pageId, parentClsName, accMethodName);
		}

		/// <summary>
		/// Marks the service as disabled.
		/// </summary>
		/// <param name="resultVar"></param>
		public void disable(String resultVar)
		{
			BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.query.QuerySvs", "disable", version, connId, pageId, parentClsName, accMethodName, resultVar);
		}

		/// <summary>
		/// Check if the service supports async execution
		/// </summary>
		/// <returns></returns>
		public Boolean supportsAsyncExec()
		{
			return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.query.QuerySvs", "supportsAsyncExec", version, connId, pageId, parentClsName, accMethodName);
		}

		/// <summary>
		/// Check if the service is available
		/// </summary>
		/// <returns></returns>
		public Boolean isAvailable()
		{
			return (Boolean)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.query.QuerySvs", "isAvailable", version, connId, pageId, parentClsName, accMethodName);
		}

		/// <summary>
		/// Returns the name of the Service
		/// </summary>
		/// <returns></returns>
		public String getServiceName()
		{
			return (String)BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.query.QuerySvs", "getServiceName", version, connId, pageId, parentClsName, accMethodName);
		}

		/// <summary>
		/// returns the flattened config property
		/// </summary>
		/// <param name="propertyPath"></param>
		/// <returns></returns>
		public System.Object getFlattenedConfigProperty(String propertyPath)
		{
			// propertyPath is forwarded as given; the value is returned uncast because its type
			// depends on the property.
			return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.query.QuerySvs", "getFlattenedConfigProperty", version, connId, pageId, parentClsName, accMethodName, propertyPath);
		}

		/// <summary>
		/// returns the config property
		/// </summary>
		/// <returns></returns>
		public System.Object getConfigProperty(String propertyPath)
		{
			return BIController.GetInstance().Invoke("oracle.bi.nanserver.svs.query.QuerySvs", "getConfigProperty", version, connId, pageId, parentClsName, accMethodName, propertyPath);
		}
	}
}
