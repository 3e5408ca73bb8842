/*
 * Map view definition with no fields of its own. Both AMF methods pass directly to ViewDefn, and
 * the static constructor maps the oracle.bi.nanserver class name so incoming objects resolve to
 * this type.
 */
using oracle.bi.ui.cs.fwk.util;

namespace oracle.bi.ui.cs.svs.metadata.map
{
	public class MapViewDefn : ViewDefn, IExternalizable
	{
		public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input)
		{
			base.ReadExternal(input);
		}

		public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output)
		{
			base.WriteExternal(output);
		}

		static MapViewDefn()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.map.MapViewDefn", "oracle.bi.ui.cs.svs.metadata.map.MapViewDefn");
		}

	}
}
