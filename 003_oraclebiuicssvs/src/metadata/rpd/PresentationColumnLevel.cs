using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.util.rpc;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.svs.metadata.application;
using oracle.bi.ui.cs.svs.model.expression;
using oracle.bi.ui.cs.svs.metadata.application.storage;
using oracle.bi.ui.cs.svs.model.expression.visitor;
using oracle.bi.ui.cs.svs.metadata.application.federation;
using oracle.bi.ui.cs.svs.metadata.application.reporting;
using oracle.bi.ui.cs.svs.metadata.nls;
using oracle.bi.ui.cs.svs.metadata.pres;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.metadata.security;
using oracle.bi.ui.cs.svs.metadata.sql;
using oracle.bi.ui.cs.svs.sql;
using oracle.bi.ui.cs.svs.metadata.templates;
using oracle.bi.ui.cs.svs.metadata.variables;

namespace oracle.bi.ui.cs.svs.metadata.rpd {
	/// <summary>
	/// A level of a presentation column. It adds no fields of its own, so it travels as exactly the
	/// base metadata fields.
	/// </summary>
	public class PresentationColumnLevel : MetadataObjDefn, IExternalizable { 
	/// <summary>
	/// Registration lives here as well as in PresentationColumn; whichever static constructor runs
	/// first makes the alias available.
	/// </summary>
	static PresentationColumnLevel (){
		CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.rpd.PresentationColumnLevel",
			"oracle.bi.ui.cs.svs.metadata.rpd.PresentationColumnLevel");
	}

	/// <summary>
	/// Only delegates, but the override keeps the type bound to its own registered name on the
	/// wire.
	/// </summary>
	public override void ReadExternal(AMFObjectInput input)
	{
		base.ReadExternal(input);
	}
	public override void WriteExternal(AMFObjectOutput output)
	{
		base.WriteExternal(output);
	}

} // class PresentationColumnLevel
} // namespace
