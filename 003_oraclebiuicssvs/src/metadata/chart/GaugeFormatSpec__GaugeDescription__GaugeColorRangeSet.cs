/*
 * Carries a gauge's list of color ranges through an AMF stream. WriteExternal writes the list and
 * then the base class's data, and ReadExternal must consume them in that same order. The static
 * constructor runs before the type is first used, and it pairs this class and its list element
 * type with their dollar-separated counterpart names.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.chart;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
	public class GaugeFormatSpec__GaugeDescription__GaugeColorRangeSet : AbstractXMLizable, IExternalizable
	{
		static GaugeFormatSpec__GaugeDescription__GaugeColorRangeSet()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.GaugeFormatSpec$GaugeDescription$GaugeColorRangeSet", "oracle.bi.ui.cs.svs.metadata.chart.GaugeFormatSpec__GaugeDescription__GaugeColorRangeSet");
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$ColorRange", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__ColorRange");
		}


		private List<ChartFormatSpec__ColorRange> colorRanges;
		public List<ChartFormatSpec__ColorRange> ColorRanges
		{
			get { return colorRanges; }
			set { colorRanges = value; }
		}

		public override void ReadExternal(AMFObjectInput input)
		{
			// The list is read before the base data because WriteExternal writes it first;
			// swapping either side puts every later field out of step.
			colorRanges = (List<ChartFormatSpec__ColorRange>)CSSerializer.ReadGenericObject(input, typeof(List<ChartFormatSpec__ColorRange>));
			base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			CSSerializer.WriteObject(output, colorRanges);
			base.WriteExternal(output);
		}
	}
}
