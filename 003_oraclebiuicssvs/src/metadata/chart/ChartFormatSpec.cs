/*
 * Groups a chart's formatting sections, namely axes, canvas, legend, micro-chart markers, plot
 * area, series and total labels, into one object that derives from PropertySpec and serializes
 * over AMF. Each section is its own type and is read and written through CSSerializer as a single
 * value, so any of them may be null. The seven sections travel in a fixed alphabetical order,
 * followed by whatever PropertySpec writes. The static constructor registers the server class name
 * as an alias for this type.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
    /// <summary>
    /// Extends PropertySpec rather than AbstractXMLizable, so the base fields appended after the
    /// seven sections are PropertySpec's.
    /// </summary>
    public class ChartFormatSpec : PropertySpec, IExternalizable
    {
        
        /// <summary>
        /// Holds the list of per-axis formats plus a sync flag; its layout is in
        /// ChartFormatSpec__AxesFormat.
        /// </summary>
        private ChartFormatSpec__AxesFormat axesFormat;
        
        private ChartFormatSpec__CanvasFormat canvasFormat;
        
        private ChartFormatSpec__LegendFormat legendFormat;
        
        private ChartFormatSpec__MicroChartMarkerFormats microChartMarkerFormats;
        
        private ChartFormatSpec__PlotAreaFormat plotAreaFormat;
        
        private ChartFormatSpec__SeriesFormat seriesFormat;
        
        private ChartFormatSpec__TotalLabels totalLabels;
        
        public ChartFormatSpec__AxesFormat AxesFormat
        {
            get
            {
                return this.axesFormat;
            }
            set
            {
                this.axesFormat = value;
            }
        }
        
        public ChartFormatSpec__CanvasFormat CanvasFormat
        {
            get
            {
                return canvasFormat;
            }
            set
            {
                this.canvasFormat = value;
            }
        }
        
        public ChartFormatSpec__LegendFormat LegendFormat
        {
            get
            {
                return legendFormat;
            }
            set
            {
                this.legendFormat = value;
            }
        }
        
        public ChartFormatSpec__MicroChartMarkerFormats MicroChartMarkerFormats
        {
            get
            {
                return this.microChartMarkerFormats;
            }
            set
            {
                this.microChartMarkerFormats = value;
            }
        }
        
        public ChartFormatSpec__PlotAreaFormat PlotAreaFormat
        {
            get
            {
                return this.plotAreaFormat;
            }
            set
            {
                this.plotAreaFormat = value;
            }
        }
        
        public ChartFormatSpec__SeriesFormat SeriesFormat
        {
            get
            {
                return seriesFormat;
            }
            set
            {
                this.seriesFormat = value;
            }
        }
        
        public ChartFormatSpec__TotalLabels TotalLabels
        {
            get
            {
                return this.totalLabels;
            }
            set
            {
                this.totalLabels = value;
            }
        }
        
        /// <summary>
        /// Only this class's alias is registered here; ChartFormatSpec__AxesFormat, for one,
        /// registers its own alias and that of its list element type.
        /// </summary>
        static ChartFormatSpec()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec");
        }
        /// <summary>
        /// Seven reads in the same order as WriteExternal; inserting a section means changing both
        /// methods at the same position.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            this.axesFormat = (ChartFormatSpec__AxesFormat) CSSerializer.ReadObject(input);
            this.canvasFormat = (ChartFormatSpec__CanvasFormat) CSSerializer.ReadObject(input);
            this.legendFormat = (ChartFormatSpec__LegendFormat) CSSerializer.ReadObject(input);
            this.microChartMarkerFormats = (ChartFormatSpec__MicroChartMarkerFormats) CSSerializer.ReadObject(input);
            this.plotAreaFormat = (ChartFormatSpec__PlotAreaFormat) CSSerializer.ReadObject(input);
            this.seriesFormat = (ChartFormatSpec__SeriesFormat) CSSerializer.ReadObject(input);
            this.totalLabels = (ChartFormatSpec__TotalLabels) CSSerializer.ReadObject(input);
            // PropertySpec's fields come last on the stream, matching the base call in
            // WriteExternal.
            base.ReadExternal(input);
        }
        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.axesFormat);
            CSSerializer.WriteObject(output, this.canvasFormat);
            CSSerializer.WriteObject(output, this.legendFormat);
            CSSerializer.WriteObject(output, this.microChartMarkerFormats);
            CSSerializer.WriteObject(output, this.plotAreaFormat);
            CSSerializer.WriteObject(output, this.seriesFormat);
            CSSerializer.WriteObject(output, this.totalLabels);
            base.WriteExternal(output);
        }
    }
}
