/*
 * Holds a list of VisualRangeMarker thresholds for a funnel chart and streams it ahead of the
 * AbstractXMLizable base fields. The list is read with its concrete generic type supplied and
 * written as a plain object, and the property hands out the stored list itself.
 */
namespace oracle.bi.ui.cs.svs.metadata.chart
{
    using oracle.bi.ui.cs.fwk.common;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;
    using System.Collections.Generic;

    public class FunnelFormatSpec__FunnelThresholds : AbstractXMLizable, IExternalizable
    {
        private List<ChartFormatSpec__VisualRangeMarker> thresholds;

        public override void ReadExternal(AMFObjectInput input)
        {
            // ReadGenericObject is given the exact list type, so the cast matches it. The returned
            // list, or null, is stored as is.
            this.thresholds = (List<ChartFormatSpec__VisualRangeMarker>) CSSerializer.ReadGenericObject(input, typeof(List<ChartFormatSpec__VisualRangeMarker>), new double[0]);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.thresholds, new double[0]);
            base.WriteExternal(output);
        }

        /// <summary>
        /// Returns and stores the list reference itself, so a caller who adds or removes markers
        /// changes what WriteExternal will send.
        /// </summary>
        public List<ChartFormatSpec__VisualRangeMarker> Thresholds
        {
            get
            {
                return this.thresholds;
            }
            set
            {
                this.thresholds = value;
            }
        }

        /// <summary>
        /// Registers the alias of the list's element type along with this type's own alias, so both
        /// are set once this class is first used.
        /// </summary>
        static FunnelFormatSpec__FunnelThresholds()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.FunnelFormatSpec$FunnelThresholds", "oracle.bi.ui.cs.svs.metadata.chart.FunnelFormatSpec__FunnelThresholds");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$VisualRangeMarker", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__VisualRangeMarker");
        }
    }
}
