/*
 * Holds a pointer's color and its optional needle style and serializes both as AMF objects, color
 * first. It has no base class, so the stream holds only these two values.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.chart;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
	public class GaugeFormatSpec__GaugeDescription__GaugePointer__PointerFormat : IExternalizable
	{
		static GaugeFormatSpec__GaugeDescription__GaugePointer__PointerFormat()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.GaugeFormatSpec$GaugeDescription$GaugePointer$PointerFormat", "oracle.bi.ui.cs.svs.metadata.chart.GaugeFormatSpec__GaugeDescription__GaugePointer__PointerFormat");
		}


		private Color color;
		public Color Color
		{
			get { return color; }
			set { color = value; }
		}

		private GaugeFormatSpec__GaugeDescription__GaugePointer__NeedleStyle? needleStyle;
		public GaugeFormatSpec__GaugeDescription__GaugePointer__NeedleStyle? NeedleStyle
		{
			get { return needleStyle; }
			set { needleStyle = value; }
		}

		public virtual void ReadExternal(AMFObjectInput input)
		{
			// The casts depend on the stream delivering color before needleStyle, as WriteExternal
			// writes them; reordering either method breaks that pairing.
			color = (Color)CSSerializer.ReadObject(input);
			needleStyle = (GaugeFormatSpec__GaugeDescription__GaugePointer__NeedleStyle?)CSSerializer.ReadObject(input);
		}

		public virtual void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, color);
			CSSerializer.WriteObject(output, needleStyle);
		}
	}
}
