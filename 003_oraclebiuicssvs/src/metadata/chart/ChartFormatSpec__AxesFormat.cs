/*
 * Holds the list of per-axis formats and a flag that ties the axes together, and serializes both
 * over AMF. The static constructor registers aliases for this class and for
 * ChartFormatSpec__AxisFormat, the list's element type, so list items named by the server resolve
 * to the client class.
 */
using System.Collections.Generic;

using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.chart
{
    public class ChartFormatSpec__AxesFormat : AbstractXMLizable, IExternalizable
    {
        
        private List<ChartFormatSpec__AxisFormat> axisFormats;
        
        /// <summary>
        /// Plain bool written with WriteBoolean, so it has no null state.
        /// </summary>
        private bool syncAxis;
        
        public List<ChartFormatSpec__AxisFormat> AxisFormats
        {
            get
            {
                return this.axisFormats;
            }
            set
            {
                this.axisFormats = value;
            }
        }
        
        public bool SyncAxis
        {
            get
            {
                return syncAxis;
            }
            set
            {
                this.syncAxis = value;
            }
        }
        
        static ChartFormatSpec__AxesFormat()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$AxesFormat", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__AxesFormat");
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$AxisFormat", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__AxisFormat");
        }
        public override void ReadExternal(AMFObjectInput input)
        {
            // The element type is passed so the list comes back typed as
            // List<ChartFormatSpec__AxisFormat>; the list has to be read before the flag, as it
            // was written.
            this.axisFormats = (List<ChartFormatSpec__AxisFormat>) CSSerializer.ReadGenericObject(input, typeof(List<ChartFormatSpec__AxisFormat>));
            this.syncAxis = (bool) input.ReadBoolean();
            base.ReadExternal(input);
        }
        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.axisFormats);
            output.WriteBoolean(this.syncAxis);
            base.WriteExternal(output);
        }
    }
}
