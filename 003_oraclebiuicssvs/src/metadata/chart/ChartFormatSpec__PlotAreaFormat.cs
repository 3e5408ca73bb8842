/*
 * Holds the plot area's fill color and externalizes it in AMF as one CSSerializer object, followed
 * by the base class's data. The static constructor registers the `$`-separated alias for the type
 * before first use.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;   
namespace oracle.bi.ui.cs.svs.metadata.chart 
{
    public class ChartFormatSpec__PlotAreaFormat : AbstractXMLizable, IExternalizable
    {
        static ChartFormatSpec__PlotAreaFormat()
{
                CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$PlotAreaFormat", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__PlotAreaFormat");
        }

        private Color fillColor;
        public Color FillColor
        {
            get { return this.fillColor;}
            set { this.fillColor = value;}
        }

        #region  IExternalizable implementation

        public override void ReadExternal(AMFObjectInput input) 
        {
                // This single field is read before the base class's data, to match WriteExternal.
                fillColor = (Color)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output) 
        {
                CSSerializer.WriteObject(output, fillColor);
            base.WriteExternal(output);
        }

        #endregion

    }

}
