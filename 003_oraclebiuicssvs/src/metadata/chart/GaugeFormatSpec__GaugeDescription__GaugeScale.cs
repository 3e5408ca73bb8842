/*
 * Describes a gauge's scale: its tick, label and default-scale settings, with the scale's bounds
 * held as expressions. ReadExternal and WriteExternal walk the fields in one fixed sequence that
 * mixes raw booleans with serialized objects, then hand off to the base class. Any change to one
 * method's sequence must also be made in the other.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.chart;
using oracle.bi.ui.cs.svs.model.expression;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
	public class GaugeFormatSpec__GaugeDescription__GaugeScale : AbstractXMLizable, IExternalizable
	{
		static GaugeFormatSpec__GaugeDescription__GaugeScale()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.GaugeFormatSpec$GaugeDescription$GaugeScale", "oracle.bi.ui.cs.svs.metadata.chart.GaugeFormatSpec__GaugeDescription__GaugeScale");
		}


		private bool defaultTicks;
		public bool DefaultTicks
		{
			get { return defaultTicks; }
			set { defaultTicks = value; }
		}

		private ChartFormatSpec__AxisLabel label;
		public ChartFormatSpec__AxisLabel Label
		{
			get { return label; }
			set { label = value; }
		}

		private GaugeFormatSpec__GaugeDescription__GaugeScale__LabelsDisplay? labelsDisplay;
		public GaugeFormatSpec__GaugeDescription__GaugeScale__LabelsDisplay? LabelsDisplay
		{
			get { return labelsDisplay; }
			set { labelsDisplay = value; }
		}

		private GaugeFormatSpec__GaugeDescription__GaugeScale__GaugeTicks majorTicks;
		public GaugeFormatSpec__GaugeDescription__GaugeScale__GaugeTicks MajorTicks
		{
			get { return majorTicks; }
			set { majorTicks = value; }
		}

		private GaugeFormatSpec__GaugeDescription__GaugeScale__GaugeTicks minorTicks;
		public GaugeFormatSpec__GaugeDescription__GaugeScale__GaugeTicks MinorTicks
		{
			get { return minorTicks; }
			set { minorTicks = value; }
		}

		private bool scaleDefault;
		public bool ScaleDefault
		{
			get { return scaleDefault; }
			set { scaleDefault = value; }
		}

		private Expression scaleMax;
		public Expression ScaleMax
		{
			get { return scaleMax; }
			set { scaleMax = value; }
		}

		private Expression scaleMin;
		public Expression ScaleMin
		{
			get { return scaleMin; }
			set { scaleMin = value; }
		}

		public override void ReadExternal(AMFObjectInput input)
		{
			// The booleans go through ReadBoolean and WriteBoolean directly rather than
			// CSSerializer, so both sides must use the raw calls; as plain bools they cannot come
			// back null.
			defaultTicks = input.ReadBoolean();
			label = (ChartFormatSpec__AxisLabel)CSSerializer.ReadObject(input);
			labelsDisplay = (GaugeFormatSpec__GaugeDescription__GaugeScale__LabelsDisplay?)CSSerializer.ReadObject(input);
			// majorTicks and minorTicks share one type, so only their position in the stream tells
			// them apart: swapping these two reads would silently exchange the settings instead of
			// failing.
			majorTicks = (GaugeFormatSpec__GaugeDescription__GaugeScale__GaugeTicks)CSSerializer.ReadObject(input);
			minorTicks = (GaugeFormatSpec__GaugeDescription__GaugeScale__GaugeTicks)CSSerializer.ReadObject(input);
			scaleDefault = input.ReadBoolean();
			// scaleMax comes before scaleMin in the stream; like the tick pair, the two share a
			// type and would swap without any error if the order drifted.
			scaleMax = (Expression)CSSerializer.ReadObject(input);
			scaleMin = (Expression)CSSerializer.ReadObject(input);
			base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			// This write order is the layout ReadExternal follows: a bool, four objects, a bool,
			// two objects, then the base data.
			output.WriteBoolean(defaultTicks);
			CSSerializer.WriteObject(output, label);
			CSSerializer.WriteObject(output, labelsDisplay);
			CSSerializer.WriteObject(output, majorTicks);
			CSSerializer.WriteObject(output, minorTicks);
			output.WriteBoolean(scaleDefault);
			CSSerializer.WriteObject(output, scaleMax);
			CSSerializer.WriteObject(output, scaleMin);
			base.WriteExternal(output);
		}
	}
}
