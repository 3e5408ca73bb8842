/*
 * Serves as the base type of the data formats here. Its read and write only defer to the base
 * class, so its stream layout is exactly the base layout, and its static constructor registers the
 * remote alias for this type.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.format
{
	public class DataFormat : AbstractXMLizable2, IExternalizable
	{
		public override void ReadExternal(AMFObjectInput input)
		{
			base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			base.WriteExternal(output);
		}

		static DataFormat()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.DataFormat", "oracle.bi.ui.cs.svs.metadata.format.DataFormat");
		}
	}
}
