/*
 * Adds no state to AvailableFacet. Both overrides only delegate, so the stream layout is the same
 * as the facet's, and the class differs only by the alias registered in its static constructor.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.search;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs;

namespace oracle.bi.ui.cs.svs.search
{
	public class AvailableTag : AvailableFacet, oracle.bi.ui.cs.fwk.util.IExternalizable
	{
		public override void ReadExternal(AMFObjectInput input)
		{
			base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			base.WriteExternal(output);
		}

		static AvailableTag()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.search.AvailableTag", "oracle.bi.ui.cs.svs.search.AvailableTag");
		}
	}
}
