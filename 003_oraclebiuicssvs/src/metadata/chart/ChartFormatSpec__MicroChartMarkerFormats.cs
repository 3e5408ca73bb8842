/*
 * Wraps a list of ChartFormatSpec__MicroChartMarkerFormat entries and externalizes it in AMF. The
 * static constructor registers aliases for both this type and the element type. Reading uses
 * ReadGenericObject with the exact list type, and its result is cast to that typed list before the
 * base class reads its data.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;   
namespace oracle.bi.ui.cs.svs.metadata.chart 
{
    public class ChartFormatSpec__MicroChartMarkerFormats : AbstractXMLizable, IExternalizable
    {
        static ChartFormatSpec__MicroChartMarkerFormats()
{
                CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$MicroChartMarkerFormats", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__MicroChartMarkerFormats");
                // The element type's alias is registered here as well, so it is in place once this
                // type's static constructor has run.
                CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$MicroChartMarkerFormat", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__MicroChartMarkerFormat");
        }

        private List<ChartFormatSpec__MicroChartMarkerFormat> markerFormats;
        public List<ChartFormatSpec__MicroChartMarkerFormat> MarkerFormats
        {
            get { return this.markerFormats;}
            set { this.markerFormats = value;}
        }

        #region  IExternalizable implementation

        public override void ReadExternal(AMFObjectInput input) 
        {
                // ReadGenericObject is passed the target list type, and its result is cast to that
                // same type. A null result leaves markerFormats null.
                markerFormats = (List<ChartFormatSpec__MicroChartMarkerFormat>)CSSerializer.ReadGenericObject(input, typeof(List<ChartFormatSpec__MicroChartMarkerFormat>));
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output) 
        {
                CSSerializer.WriteObject(output, markerFormats);
            base.WriteExternal(output);
        }

        #endregion

    }

}
