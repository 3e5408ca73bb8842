/*
 * Carries a marker label's caption and title and externalizes them in AMF, with writing gated on
 * the output's target version. The ClientVersion attribute and the check in WriteExternal both use
 * 4.1. When the target does not support 4.1, only the base class's data is written.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;   
namespace oracle.bi.ui.cs.svs.metadata.chart 
{
    [ClientVersion(4.1)]
    public class ChartFormatSpec__MarkerLabel : AbstractXMLizable, IExternalizable
    {
        static ChartFormatSpec__MarkerLabel()
{
                CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.ChartFormatSpec$MarkerLabel", "oracle.bi.ui.cs.svs.metadata.chart.ChartFormatSpec__MarkerLabel");
        }

        private Caption caption;
        public Caption Caption
        {
            get { return this.caption;}
            set { this.caption = value;}
        }

        private ChartTitle title;
        public ChartTitle Title
        {
            get { return this.title;}
            set { this.title = value;}
        }

        #region  IExternalizable implementation

        public override void ReadExternal(AMFObjectInput input) 
        {
                caption = (Caption)CSSerializer.ReadObject(input);
                title = (ChartTitle)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output) 
        {
            // When the output's TargetVersion is not supported at 4.1, caption and title are
            // skipped and only the base class writes. The early return keeps the base call from
            // running twice.
            if (!VersionUtil.isSupportedByServer(output.TargetVersion, 4.1))
            {
                base.WriteExternal(output);
                return;
            }

                // Caption first, then title, matching the order in which ReadExternal reads them.
                CSSerializer.WriteObject(output, caption);
                CSSerializer.WriteObject(output, title);
            base.WriteExternal(output);
        }

        #endregion

    }

}
