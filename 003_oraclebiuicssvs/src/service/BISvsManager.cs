/*
 * Gives static access to nine services by type. Each accessor asks the BIController instance for
 * the provider for that service type and connection id, then casts it to the service class. A
 * provider of another class makes the cast throw InvalidCastException, while a null result passes
 * through as null.
 */
using System;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.svs.common;
using oracle.bi.ui.cs.svs.interaction;
using oracle.bi.ui.cs.svs.security;
using oracle.bi.ui.cs.svs.metadata;
using oracle.bi.ui.cs.svs.datamodel;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.editor.report;
using oracle.bi.ui.cs.svs.export;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.expression;

namespace oracle.bi.ui.cs.svs.service
{
	public class BISvsManager
	{
        /// <summary>
        /// Holds no state; all accessors are static, so no instance is needed to use them.
        /// </summary>
        public BISvsManager()
		{

        }
		public static SecuritySvs GetSecuritySvs(string connId)
		{
			// In every accessor the Type argument and the cast target are the same class, so a new
			// service follows this pattern with both changed together.
			return (SecuritySvs)BIController.GetInstance().GetSvsProvider(typeof(SecuritySvs),connId);
		}

		public static MetadataSvs GetMetadataSvs(string connId)
		{
			return (MetadataSvs)BIController.GetInstance().GetSvsProvider(typeof(MetadataSvs),connId);
		}

		public static DataModelSvs GetDataModelSvs(String connId)
		{
			return (DataModelSvs)BIController.GetInstance().GetSvsProvider(typeof(DataModelSvs),connId);
		}

		public static RPDMetadataSvs GetRPDMetadataSvs(String connId)
		{
			return (RPDMetadataSvs)BIController.GetInstance().GetSvsProvider(typeof(RPDMetadataSvs),connId);
		}

		public static ReportEditorSvs GetReportEditorSvs(String connId)
		{
			return (ReportEditorSvs)BIController.GetInstance().GetSvsProvider(typeof(ReportEditorSvs),connId);
		}

		public static ExportSvs GetExportSvs(String connId)
		{
			return (ExportSvs)BIController.GetInstance().GetSvsProvider(typeof(ExportSvs),connId);
		}

		public static InteractionSvs GetInteractionSvs(String connId)
		{
			return (InteractionSvs)BIController.GetInstance().GetSvsProvider(typeof(InteractionSvs),connId);
		}

        public static MetadataResolverSvs GetMetadataResolverSvs(string connId)
		{
			return (MetadataResolverSvs)BIController.GetInstance().GetSvsProvider(typeof(MetadataResolverSvs),connId);
		}
		public static DiscoverySvs GetDiscoverySvs(String connId)
		{
			return (DiscoverySvs)BIController.GetInstance().GetSvsProvider(typeof(DiscoverySvs),connId);
		}
	}
}
