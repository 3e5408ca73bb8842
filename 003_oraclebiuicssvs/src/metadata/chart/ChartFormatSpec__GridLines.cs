/*
 * Pairs horizontal and vertical grid line groups with an IsDefault flag and externalizes them in
 * AMF. The flag is written as a raw boolean between the two groups. Both ReadExternal and
 * WriteExternal must keep the order horizontal, isDefault, vertical, then the base class's data.
 * Each group is a ChartFormatSpec__GridLine, which in turn holds a major and a minor line.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;  
namespace oracle.bi.ui.cs.svs.metadata.chart 
{
    public class ChartFormatSpec__GridLines : AbstractXMLizable, IExternalizable
    {
        static ChartFormatSpec__GridLines()
{
                CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$GridLines", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__GridLines");
        }

        private ChartFormatSpec__GridLine horizontal;
        public ChartFormatSpec__GridLine Horizontal
        {
            get { return this.horizontal;}
            set { this.horizontal = value;}
        }

        private bool isDefault;
        public bool IsDefault
        {
            get { return this.isDefault;}
            set { this.isDefault = value;}
        }

        private ChartFormatSpec__GridLine vertical;
        public ChartFormatSpec__GridLine Vertical
        {
            get { return this.vertical;}
            set { this.vertical = value;}
        }

        #region  IExternalizable implementation

        /// <summary>
        /// The boolean read in the middle must stay between the two object reads. Moving it would
        /// misalign the vertical group and the base data.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input) 
        {
                horizontal = (ChartFormatSpec__GridLine)CSSerializer.ReadObject(input);
                isDefault = input.ReadBoolean();
                vertical = (ChartFormatSpec__GridLine)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output) 
        {
                CSSerializer.WriteObject(output, horizontal);
                output.WriteBoolean(isDefault);
                CSSerializer.WriteObject(output, vertical);
            base.WriteExternal(output);
        }

        #endregion

    }

}
