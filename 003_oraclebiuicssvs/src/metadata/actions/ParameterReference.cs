/*
 * Carries a single parameter name over an AMF stream. The name is written before the
 * AbstractXMLizable fields and read back in that order, and the static constructor registers the
 * nanserver-namespace name as an alias.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.actions
{
    public class ParameterReference : AbstractXMLizable, IExternalizable
    {
        private string name;

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // The name reads back as null when the serializer returns null, since casting null to
            // string succeeds.
            this.name = (string)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.name);
            base.WriteExternal(output);
        }

        static ParameterReference()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.actions.ParameterReference", "oracle.bi.ui.cs.svs.metadata.actions.ParameterReference");
        }
    }
}
