/*
 * Groups a major and a minor grid line setting, each a ChartFormatSpec__GridLine__Line, and
 * externalizes them in AMF. They are written as major, then minor, followed by the base class's
 * data. Unlike the data-label type, it derives from AbstractXMLizable2.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;  
namespace oracle.bi.ui.cs.svs.metadata.chart 
{
    public class ChartFormatSpec__GridLine : AbstractXMLizable2, IExternalizable
    {
        static ChartFormatSpec__GridLine()
{
                // Registers the `$`-separated alias for this type once, before the type is first
                // used.
                CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$GridLine", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__GridLine");
        }

        private ChartFormatSpec__GridLine__Line major;
        public ChartFormatSpec__GridLine__Line Major
        {
            get { return this.major;}
            set { this.major = value;}
        }

        private ChartFormatSpec__GridLine__Line minor;
        public ChartFormatSpec__GridLine__Line Minor
        {
            get { return this.minor;}
            set { this.minor = value;}
        }

        #region  IExternalizable implementation

        /// <summary>
        /// The order must match WriteExternal: major, minor, then the base class's data.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input) 
        {
                major = (ChartFormatSpec__GridLine__Line)CSSerializer.ReadObject(input);
                minor = (ChartFormatSpec__GridLine__Line)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output) 
        {
                CSSerializer.WriteObject(output, major);
                CSSerializer.WriteObject(output, minor);
            base.WriteExternal(output);
        }

        #endregion

    }

}
