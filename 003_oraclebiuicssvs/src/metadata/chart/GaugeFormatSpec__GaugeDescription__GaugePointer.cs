/*
 * Describes a gauge pointer as a column definition plus a pointer format and serializes them over
 * AMF. Both methods handle column, then pointerFormat, then the base class's data, and the two
 * methods must keep that order in step.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.chart;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
	public class GaugeFormatSpec__GaugeDescription__GaugePointer : AbstractXMLizable, IExternalizable
	{
		static GaugeFormatSpec__GaugeDescription__GaugePointer()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.GaugeFormatSpec$GaugeDescription$GaugePointer", "oracle.bi.ui.cs.svs.metadata.chart.GaugeFormatSpec__GaugeDescription__GaugePointer");
		}


		private ColumnDefn column;
		public ColumnDefn Column
		{
			get { return column; }
			set { column = value; }
		}

		private GaugeFormatSpec__GaugeDescription__GaugePointer__PointerFormat pointerFormat;
		public GaugeFormatSpec__GaugeDescription__GaugePointer__PointerFormat PointerFormat
		{
			get { return pointerFormat; }
			set { pointerFormat = value; }
		}

		public override void ReadExternal(AMFObjectInput input)
		{
			// Fields are read in the exact order WriteExternal wrote them, and the base class
			// reads last because it was written last.
			column = (ColumnDefn)CSSerializer.ReadObject(input);
			pointerFormat = (GaugeFormatSpec__GaugeDescription__GaugePointer__PointerFormat)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, column);
			CSSerializer.WriteObject(output, pointerFormat);
			base.WriteExternal(output);
		}
	}
}
