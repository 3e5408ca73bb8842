/*
 * Adds no fields of its own. Both serialization methods just delegate to AbstractXMLizable, and
 * the static constructor registers this type's alias.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.model
{
	public class MembersBase : AbstractXMLizable, IExternalizable
	{
		public override void ReadExternal(AMFObjectInput input)
		{
			base.ReadExternal(input);
		}
		public override void WriteExternal(AMFObjectOutput output)
		{
			base.WriteExternal(output);
		}
		static MembersBase()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.MembersBase", "oracle.bi.ui.cs.svs.model.MembersBase");
		}
	}
}
