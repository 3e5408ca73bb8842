/*
 * Describes one micro-chart marker by a color and a marker-type string and externalizes both in
 * AMF through CSSerializer. The order is color first, then type, then the base class's data.
 * ChartFormatSpec__MicroChartMarkerFormats keeps a list of these.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;   
namespace oracle.bi.ui.cs.svs.metadata.chart 
{
    public class ChartFormatSpec__MicroChartMarkerFormat : AbstractXMLizable, IExternalizable
    {
        static ChartFormatSpec__MicroChartMarkerFormat()
{
                CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$MicroChartMarkerFormat", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__MicroChartMarkerFormat");
        }

        private Color markerColor;
        public Color MarkerColor
        {
            get { return this.markerColor;}
            set { this.markerColor = value;}
        }

        /// <summary>
        /// A free string: nothing here checks its value, and a null from ReadObject stays null
        /// after the cast.
        /// </summary>
        private string markerType;
        public string MarkerType
        {
            get { return this.markerType;}
            set { this.markerType = value;}
        }

        #region  IExternalizable implementation

        /// <summary>
        /// The read order must match WriteExternal: markerColor, markerType, then base.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input) 
        {
                markerColor = (Color)CSSerializer.ReadObject(input);
                markerType = (string)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output) 
        {
                CSSerializer.WriteObject(output, markerColor);
                CSSerializer.WriteObject(output, markerType);
            base.WriteExternal(output);
        }

        #endregion

    }

}
