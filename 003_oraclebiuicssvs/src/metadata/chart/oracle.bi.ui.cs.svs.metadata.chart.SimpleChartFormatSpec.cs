/*
 * Holds a chart's simple format settings and moves them across an AMF stream. The settings are
 * client event selection, colour ranges, number formats for data labels, funnel slice labels and
 * three axes, scale markers for those axes, and a gauge scale. WriteExternal writes the twelve
 * fields in declaration order and then passes the stream to PropertySpec. ReadExternal consumes
 * them in that same order before calling the base, so the two methods must always change together.
 * The static constructor registers the dotted names under which this type and its colour range
 * element type are matched.
 */
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;
namespace oracle.bi.ui.cs.svs.metadata.chart {
    public class SimpleChartFormatSpec : oracle.bi.ui.cs.svs.model.PropertySpec, oracle.bi.ui.cs.fwk.util.IExternalizable {
        /// <summary>
        /// Tagged with client version 3; the same 3.0 appears in this field's ReadObject and
        /// WriteObject calls, and the attribute and both arrays are kept equal.
        /// </summary>
        [oracle.bi.ui.cs.fwk.util.ClientVersion(new double[] { 3d })]
        private string clientEventSelectString;
        [oracle.bi.ui.cs.fwk.util.ClientVersion(new double[] { 3d })]
        private oracle.bi.ui.cs.svs.metadata.format.FormatSpec__ClientEventSpec clientEventSpec;
        /// <summary>
        /// The only list field; on read the serializer result is cast to this exact closed list
        /// type, so any other returned type throws InvalidCastException.
        /// </summary>
        private System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__ColorRange> colorRanges;
        private oracle.bi.ui.cs.svs.metadata.chart.format.SimpleNumericFormatBase m_dataLabelsFormat;
        /// <summary>
        /// The only field here tagged version 4; the two event fields carry version 3 and every
        /// other field carries none.
        /// </summary>
        [oracle.bi.ui.cs.fwk.util.ClientVersion(new double[] { 4d })]
        private oracle.bi.ui.cs.svs.metadata.chart.format.SimpleNumericFormatBase m_funnelSliceLabelsFormat;
        private oracle.bi.ui.cs.svs.metadata.chart.GaugeFormatSpec__GaugeDescription__GaugeScale m_gaugeScale;
        private oracle.bi.ui.cs.svs.metadata.chart.format.SimpleNumericFormatBase m_xAxisFormat;
        private oracle.bi.ui.cs.svs.metadata.chart.ScaleMarkersSpec m_xAxisScaleMarkers;
        private oracle.bi.ui.cs.svs.metadata.chart.format.SimpleNumericFormatBase m_y1AxisFormat;
        private oracle.bi.ui.cs.svs.metadata.chart.ScaleMarkersSpec m_y1AxisScaleMarkers;
        private oracle.bi.ui.cs.svs.metadata.chart.format.SimpleNumericFormatBase m_y2AxisFormat;
        private oracle.bi.ui.cs.svs.metadata.chart.ScaleMarkersSpec m_y2AxisScaleMarkers;
        /// <summary>
        /// These properties get and set the backing fields directly with no checks, so a list
        /// assigned through ColorRanges is shared by reference with the caller.
        /// </summary>
        public string ClientEventSelectString { get { return this.clientEventSelectString; } set { this.clientEventSelectString = value; } }
        public oracle.bi.ui.cs.svs.metadata.format.FormatSpec__ClientEventSpec ClientEventSpec { get { return this.clientEventSpec; } set { this.clientEventSpec = value; } }
        public System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__ColorRange> ColorRanges { get { return this.colorRanges; } set { this.colorRanges = value; } }
        public oracle.bi.ui.cs.svs.metadata.chart.format.SimpleNumericFormatBase M_dataLabelsFormat { get { return this.m_dataLabelsFormat; } set { this.m_dataLabelsFormat = value; } }
        public oracle.bi.ui.cs.svs.metadata.chart.format.SimpleNumericFormatBase M_funnelSliceLabelsFormat { get { return this.m_funnelSliceLabelsFormat; } set { this.m_funnelSliceLabelsFormat = value; } }
        public oracle.bi.ui.cs.svs.metadata.chart.GaugeFormatSpec__GaugeDescription__GaugeScale M_gaugeScale { get { return this.m_gaugeScale; } set { this.m_gaugeScale = value; } }
        public oracle.bi.ui.cs.svs.metadata.chart.format.SimpleNumericFormatBase M_xAxisFormat { get { return this.m_xAxisFormat; } set { this.m_xAxisFormat = value; } }
        public oracle.bi.ui.cs.svs.metadata.chart.ScaleMarkersSpec M_xAxisScaleMarkers { get { return this.m_xAxisScaleMarkers; } set { this.m_xAxisScaleMarkers = value; } }
        public oracle.bi.ui.cs.svs.metadata.chart.format.SimpleNumericFormatBase M_y1AxisFormat { get { return this.m_y1AxisFormat; } set { this.m_y1AxisFormat = value; } }
        public oracle.bi.ui.cs.svs.metadata.chart.ScaleMarkersSpec M_y1AxisScaleMarkers { get { return this.m_y1AxisScaleMarkers; } set { this.m_y1AxisScaleMarkers = value; } }
        public oracle.bi.ui.cs.svs.metadata.chart.format.SimpleNumericFormatBase M_y2AxisFormat { get { return this.m_y2AxisFormat; } set { this.m_y2AxisFormat = value; } }
        public oracle.bi.ui.cs.svs.metadata.chart.ScaleMarkersSpec M_y2AxisScaleMarkers { get { return this.m_y2AxisScaleMarkers; } set { this.m_y2AxisScaleMarkers = value; } }
        /// <summary>
        /// Reads the fields in exactly the order WriteExternal writes them, and reads the base
        /// state last. The stream is positional, so skipping a field or moving the base call first
        /// would shift every value after it. Each cast leaves a field null when the serializer
        /// returns null, and throws InvalidCastException when it returns some other type.
        /// </summary>
        public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
            // The {3.0} array matches the one passed when this field is written.
            this.clientEventSelectString = ((System.String)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] { 3.0 })));
            this.clientEventSpec = ((oracle.bi.ui.cs.svs.metadata.format.FormatSpec__ClientEventSpec)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] { 3.0 })));
            // The list is read through ReadGenericObject with its closed generic type supplied,
            // yet on write it goes through plain WriteObject like every other field.
            this.colorRanges = ((System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__ColorRange>)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__ColorRange>), new System.Double[] {  })));
            // An empty version array goes with each field that has no ClientVersion attribute.
            this.m_dataLabelsFormat = ((oracle.bi.ui.cs.svs.metadata.chart.format.SimpleNumericFormatBase)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            // The {4.0} array pairs with the ClientVersion(4) on m_funnelSliceLabelsFormat and
            // with the matching write call.
            this.m_funnelSliceLabelsFormat = ((oracle.bi.ui.cs.svs.metadata.chart.format.SimpleNumericFormatBase)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] { 4.0 })));
            this.m_gaugeScale = ((oracle.bi.ui.cs.svs.metadata.chart.GaugeFormatSpec__GaugeDescription__GaugeScale)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            this.m_xAxisFormat = ((oracle.bi.ui.cs.svs.metadata.chart.format.SimpleNumericFormatBase)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            this.m_xAxisScaleMarkers = ((oracle.bi.ui.cs.svs.metadata.chart.ScaleMarkersSpec)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            this.m_y1AxisFormat = ((oracle.bi.ui.cs.svs.metadata.chart.format.SimpleNumericFormatBase)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            this.m_y1AxisScaleMarkers = ((oracle.bi.ui.cs.svs.metadata.chart.ScaleMarkersSpec)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            this.m_y2AxisFormat = ((oracle.bi.ui.cs.svs.metadata.chart.format.SimpleNumericFormatBase)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            this.m_y2AxisScaleMarkers = ((oracle.bi.ui.cs.svs.metadata.chart.ScaleMarkersSpec)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            // The PropertySpec state follows all twelve fields, mirroring the position it takes in
            // WriteExternal.
            base.ReadExternal(input);
        }
        /// <summary>
        /// Writes the fields in declaration order, then the base. A field added here must be read
        /// at the same position in ReadExternal, with the same version array.
        /// </summary>
        public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.clientEventSelectString, new System.Double[] { 3.0 });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.clientEventSpec, new System.Double[] { 3.0 });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.colorRanges, new System.Double[] {  });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.m_dataLabelsFormat, new System.Double[] {  });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.m_funnelSliceLabelsFormat, new System.Double[] { 4.0 });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.m_gaugeScale, new System.Double[] {  });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.m_xAxisFormat, new System.Double[] {  });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.m_xAxisScaleMarkers, new System.Double[] {  });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.m_y1AxisFormat, new System.Double[] {  });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.m_y1AxisScaleMarkers, new System.Double[] {  });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.m_y2AxisFormat, new System.Double[] {  });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.m_y2AxisScaleMarkers, new System.Double[] {  });
            base.WriteExternal(output);
        }
        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, and
        /// registers both aliases.
        /// </summary>
        static SimpleChartFormatSpec() {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.SimpleChartFormatSpec", "oracle.bi.ui.cs.svs.metadata.chart.SimpleChartFormatSpec");
            // Also registers the element type of colorRanges; the incoming name separates the
            // nested type with '$' where the C# name uses '__'.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$ColorRange", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__ColorRange");
        }
    }
}
