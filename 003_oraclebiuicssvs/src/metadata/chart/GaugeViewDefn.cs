/*
 * Adds no fields to the base graph view definition. Both AMF methods defer to BaseGraphViewDefn,
 * so the static alias registration is all this class adds.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.chart;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
	public class GaugeViewDefn : BaseGraphViewDefn, IExternalizable
	{
		static GaugeViewDefn()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.GaugeViewDefn", "oracle.bi.ui.cs.svs.metadata.chart.GaugeViewDefn");
		}


		public override void ReadExternal(AMFObjectInput input)
		{
			base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			base.WriteExternal(output);
		}
	}
}
