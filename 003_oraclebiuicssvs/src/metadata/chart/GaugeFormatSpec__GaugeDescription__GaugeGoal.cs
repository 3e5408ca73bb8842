/*
 * Holds one optional goal type for a gauge and moves it through an AMF stream as a single object,
 * with ReadExternal and WriteExternal as exact mirrors.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.chart;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
	public class GaugeFormatSpec__GaugeDescription__GaugeGoal : IExternalizable
	{
		static GaugeFormatSpec__GaugeDescription__GaugeGoal()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.GaugeFormatSpec$GaugeDescription$GaugeGoal", "oracle.bi.ui.cs.svs.metadata.chart.GaugeFormatSpec__GaugeDescription__GaugeGoal");
		}


		private GaugeFormatSpec__GaugeDescription__GaugeGoal__GaugeGoalType? gaugeGoalType;
		public GaugeFormatSpec__GaugeDescription__GaugeGoal__GaugeGoalType? GaugeGoalType
		{
			get { return gaugeGoalType; }
			set { gaugeGoalType = value; }
		}

		public virtual void ReadExternal(AMFObjectInput input)
		{
			// If the read returns null, the nullable field stays null; a boxed value of any other
			// type makes the cast throw InvalidCastException.
			gaugeGoalType = (GaugeFormatSpec__GaugeDescription__GaugeGoal__GaugeGoalType?)CSSerializer.ReadObject(input);
		}

		public virtual void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, gaugeGoalType);
		}
	}
}
