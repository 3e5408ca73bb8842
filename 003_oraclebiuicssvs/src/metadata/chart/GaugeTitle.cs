/*
 * Adds no fields to the chart title, and its AMF read and write simply defer to ChartTitle, so its
 * stream layout is the base class's.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.chart;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
	public class GaugeTitle : ChartTitle, IExternalizable
	{
		static GaugeTitle()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.GaugeTitle", "oracle.bi.ui.cs.svs.metadata.chart.GaugeTitle");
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
