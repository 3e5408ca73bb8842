/*
 * Funnel view definition that adds no fields to BaseGraphViewDefn. Both streaming methods only
 * forward to the base class, so its stream layout is exactly the base layout.
 */
namespace oracle.bi.ui.cs.svs.metadata.chart
{
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    public class FunnelViewDefn : BaseGraphViewDefn, IExternalizable
    {
        public override void ReadExternal(AMFObjectInput input)
        {
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            base.WriteExternal(output);
        }

        /// <summary>
        /// Registers this type's alias once, before its first use.
        /// </summary>
        static FunnelViewDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.FunnelViewDefn", "oracle.bi.ui.cs.svs.metadata.chart.FunnelViewDefn");
        }
    }
}
