/*
 * Holds a gauge set's optional display type and moves it through an AMF stream as one serialized
 * object. Reading and writing are exact mirrors and carry no base-class data.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.chart;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
	public class GaugeFormatSpec__GaugeDescription__GaugeSetDisplay : IExternalizable
	{
		static GaugeFormatSpec__GaugeDescription__GaugeSetDisplay()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.GaugeFormatSpec$GaugeDescription$GaugeSetDisplay", "oracle.bi.ui.cs.svs.metadata.chart.GaugeFormatSpec__GaugeDescription__GaugeSetDisplay");
		}


		private GaugeFormatSpec__GaugeDescription__GaugeSetDisplay__GaugeSetDisplayType? gaugeSetDisplayType;
		public GaugeFormatSpec__GaugeDescription__GaugeSetDisplay__GaugeSetDisplayType? GaugeSetDisplayType
		{
			get { return gaugeSetDisplayType; }
			set { gaugeSetDisplayType = value; }
		}

		public virtual void ReadExternal(AMFObjectInput input)
		{
			// If the read returns null, the field stays null rather than taking an enum member, so
			// callers must check it before use.
			gaugeSetDisplayType = (GaugeFormatSpec__GaugeDescription__GaugeSetDisplay__GaugeSetDisplayType?)CSSerializer.ReadObject(input);
		}

		public virtual void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, gaugeSetDisplayType);
		}
	}
}
