/*
 * Holds gauge chart formatting on top of ChartFormatSpec: a canvas format for the whole chart and
 * a description for each gauge, each with a read-write property. ReadExternal and WriteExternal
 * stream the canvas format first, then the description, then the base fields, so both sides must
 * keep this order. Either object may be null, as CSSerializer returns or as a caller sets it.
 */
namespace oracle.bi.ui.cs.svs.metadata.chart
{
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    public class GaugeFormatSpec : ChartFormatSpec, IExternalizable
    {
        private GaugeFormatSpec__GaugeCanvasFormat gaugeCanvasFormat;
        private GaugeFormatSpec__GaugeDescription gaugeDescription;

        /// <summary>
        /// Canvas format, then description, then ChartFormatSpec's own fields. A wrong object type
        /// at either position throws InvalidCastException from the cast.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            this.gaugeCanvasFormat = (GaugeFormatSpec__GaugeCanvasFormat) CSSerializer.ReadObject(input, new double[0]);
            this.gaugeDescription = (GaugeFormatSpec__GaugeDescription) CSSerializer.ReadObject(input, new double[0]);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            // Same three-step order as ReadExternal. Swapping the first two calls would make a
            // reader cast a description to a canvas format.
            CSSerializer.WriteObject(output, this.gaugeCanvasFormat, new double[0]);
            CSSerializer.WriteObject(output, this.gaugeDescription, new double[0]);
            base.WriteExternal(output);
        }

        public GaugeFormatSpec__GaugeCanvasFormat GaugeCanvasFormat
        {
            get
            {
                return this.gaugeCanvasFormat;
            }
            set
            {
                this.gaugeCanvasFormat = value;
            }
        }

        public GaugeFormatSpec__GaugeDescription GaugeDescription
        {
            get
            {
                return this.gaugeDescription;
            }
            set
            {
                this.gaugeDescription = value;
            }
        }

        /// <summary>
        /// Registers this type's alias once, before its first use.
        /// </summary>
        static GaugeFormatSpec()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.GaugeFormatSpec", "oracle.bi.ui.cs.svs.metadata.chart.GaugeFormatSpec");
        }
    }
}
