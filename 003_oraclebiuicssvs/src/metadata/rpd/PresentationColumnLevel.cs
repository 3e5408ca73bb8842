/*
 * Adds no fields of its own to MetadataObjDefn: its AMF read and write pass straight to the base,
 * and the static constructor maps the nanserver-package name to this class's name in
 * CSClassRegister.
 */
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.exception;
using oracle.bi.ui.cs.svs.model.expression;
using oracle.bi.ui.cs.svs.metadata.rpd;
using oracle.bi.ui.cs.svs.metadata.sql;

namespace oracle.bi.ui.cs.svs.metadata.rpd {
	public class PresentationColumnLevel : MetadataObjDefn, IExternalizable { 
	static PresentationColumnLevel (){
		CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.rpd.PresentationColumnLevel",
			"oracle.bi.ui.cs.svs.metadata.rpd.PresentationColumnLevel");
	}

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
