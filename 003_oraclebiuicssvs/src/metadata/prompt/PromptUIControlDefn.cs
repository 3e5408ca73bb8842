/*
 * Adds no fields to AbstractXMLizable: both transfer methods pass the stream unchanged to the
 * base. The static constructor registers the server-side alias for the prompt UI control
 * definition.
 */
namespace oracle.bi.ui.cs.svs.metadata.prompt {
    using oracle.bi.ui.cs.fwk.common;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    /**
     * @class A prompt ui control defn
     */
    public class PromptUIControlDefn : AbstractXMLizable
    {
        public override void ReadExternal(AMFObjectInput input)
        {
            base.ReadExternal(input);
            return;
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            base.WriteExternal(output);
            return;
        }

        static PromptUIControlDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.prompt.PromptUIControlDefn", "oracle.bi.ui.cs.svs.metadata.prompt.PromptUIControlDefn");
        }
    }
}
