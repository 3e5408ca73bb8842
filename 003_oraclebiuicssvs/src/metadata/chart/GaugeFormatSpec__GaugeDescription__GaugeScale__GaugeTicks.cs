/*
 * Holds a tick setting as a display flag and an integer count, written directly as an AMF boolean
 * and then an int, with no base-class data. Neither value is nullable, so a newly created instance
 * serializes as false and 0.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.chart;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
	public class GaugeFormatSpec__GaugeDescription__GaugeScale__GaugeTicks : IExternalizable
	{
		static GaugeFormatSpec__GaugeDescription__GaugeScale__GaugeTicks()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.GaugeFormatSpec$GaugeDescription$GaugeScale$GaugeTicks", "oracle.bi.ui.cs.svs.metadata.chart.GaugeFormatSpec__GaugeDescription__GaugeScale__GaugeTicks");
		}


		private bool display;
		public bool Display
		{
			get { return display; }
			set { display = value; }
		}

		private int number;
		public int Number
		{
			get { return number; }
			set { number = value; }
		}


		public virtual void ReadExternal(AMFObjectInput input)
		{
			display = input.ReadBoolean();
			// The int must be read after the boolean, matching the order in WriteExternal.
			number = input.ReadInt();
		}

		public virtual void WriteExternal(AMFObjectOutput output)
		{
			output.WriteBoolean(display);
			output.WriteInt(number);
		}
	}
}
