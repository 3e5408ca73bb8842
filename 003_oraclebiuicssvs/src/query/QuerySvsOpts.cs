/*
 * Carries the per-call query options that the QuerySvs methods accept: async flag, correlation id,
 * page size, output format, presentation info, type and cache use. The properties only wrap
 * fields. ReadExternal and WriteExternal stream the seven fields in one fixed order and then hand
 * off to SvsOpts for the inherited fields. The static constructor registers the server-side class
 * name as an alias the first time the type is used.
 */
using System;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.query;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs;

namespace oracle.bi.ui.cs.svs.query
{
	/// <summary>
	/// Query SVS Opts
	/// </summary>
	public class QuerySvsOpts : oracle.bi.ui.cs.fwk.service.SvsOpts, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		private Boolean async;
		private String correlationId;
		/// <summary>
		/// Stays 0 unless set, and nothing here checks its range, so the value goes to the stream
		/// as given.
		/// </summary>
		private Int32 maxRowsPerPage;
		private String outputFormat;
		private Boolean presentationInfo;
		private String type;
		private Boolean useCache;

		public Boolean Async
		{
			get
			{
				return async;
			}

			set
			{
				this.async = value;
			}
		}

		public String CorrelationId
		{
			get
			{
				return correlationId;
			}

			set
			{
				this.correlationId = value;
			}
		}

		public Int32 MaxRowsPerPage
		{
			get
			{
				return maxRowsPerPage;
			}

			set
			{
				this.maxRowsPerPage = value;
			}
		}

		public String OutputFormat
		{
			get
			{
				return outputFormat;
			}

			set
			{
				this.outputFormat = value;
			}
		}

		public Boolean PresentationInfo
		{
			get
			{
				return presentationInfo;
			}

			set
			{
				this.presentationInfo = value;
			}
		}

		public String Type
		{
			get
			{
				return type;
			}

			set
			{
				this.type = value;
			}
		}

		public Boolean UseCache
		{
			get
			{
				return useCache;
			}

			set
			{
				this.useCache = value;
			}
		}

		/// <summary>
		/// Reads in exactly the order WriteExternal writes: the booleans and the int straight from
		/// the stream, the strings through CSSerializer, and the SvsOpts fields last. Reordering
		/// one method without the other shifts every later field.
		/// </summary>
		public override void ReadExternal(AMFObjectInput input)
		{
			async = input.ReadBoolean();
			correlationId = (String)CSSerializer.ReadObject(input);
			maxRowsPerPage = input.ReadInt();
			outputFormat = (String)CSSerializer.ReadObject(input);
			presentationInfo = input.ReadBoolean();
			type = (String)CSSerializer.ReadObject(input);
			useCache = input.ReadBoolean();
			base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			output.WriteBoolean(async);
			CSSerializer.WriteObject(output, correlationId);
			output.WriteInt(maxRowsPerPage);
			CSSerializer.WriteObject(output, outputFormat);
			output.WriteBoolean(presentationInfo);
			CSSerializer.WriteObject(output, type);
			output.WriteBoolean(useCache);
			base.WriteExternal(output);
		}

		static QuerySvsOpts()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.query.QuerySvsOpts", "oracle.bi.ui.cs.svs.query.QuerySvsOpts");
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public QuerySvsOpts()
		{
		}
	}
}
