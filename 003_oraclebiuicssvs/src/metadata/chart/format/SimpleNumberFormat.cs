/*
 * Simple number format that adds nothing to SimpleNumericFormatBase. Both streaming methods only
 * forward to the base class, so its stream layout is the base layout.
 */
namespace oracle.bi.ui.cs.svs.metadata.chart.format
{
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    public class SimpleNumberFormat : SimpleNumericFormatBase, IExternalizable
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
        static SimpleNumberFormat()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.format.SimpleNumberFormat", "oracle.bi.ui.cs.svs.metadata.chart.format.SimpleNumberFormat");
        }
    }
}
