/*
 * Describes one grid line by its color and visibility and externalizes the pair in AMF. The color
 * goes through CSSerializer as an object, then visible is written as a raw boolean, then the base
 * class's data follows. ChartFormatSpec__GridLine holds two of these.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;   
namespace oracle.bi.ui.cs.svs.metadata.chart 
{
    public class ChartFormatSpec__GridLine__Line : AbstractXMLizable2, IExternalizable
    {
        static ChartFormatSpec__GridLine__Line()
{
                CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$GridLine$Line", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__GridLine__Line");
        }

        private Color color;
        public Color Color
        {
            get { return this.color;}
            set { this.color = value;}
        }

        /// <summary>
        /// Defaults to false until Visible is set or read from a stream.
        /// </summary>
        private bool visible;
        public bool Visible
        {
            get { return this.visible;}
            set { this.visible = value;}
        }

        #region  IExternalizable implementation

        /// <summary>
        /// Reads the color before the boolean, to match the writer's order.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input) 
        {
                color = (Color)CSSerializer.ReadObject(input);
                visible = input.ReadBoolean();
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output) 
        {
                CSSerializer.WriteObject(output, color);
                output.WriteBoolean(visible);
            base.WriteExternal(output);
        }

        #endregion

    }

}
