/*
 * Pairs a format string with a path and serializes them over AMF: format first, then path, then
 * the AbstractXMLizable fields.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.actions
{
	public class RequestMapType : AbstractXMLizable, IExternalizable
    {
        private string format;
        private string path;

        public string Format
        {
            get
            {
                return this.format;
            }
            set
            {
                this.format = value;
            }
        }

        public string Path
        {
            get
            {
                return this.path;
            }
            set
            {
                this.path = value;
            }
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // Both fields are strings, so an order mismatch between read and write raises no
            // error. The format would land in path and the path in format.
            this.format = (string)CSSerializer.ReadObject(input);
            this.path = (string)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.format);
            CSSerializer.WriteObject(output, this.path);
            base.WriteExternal(output);
        }

        static RequestMapType()
        {
            // Registers the nanserver-namespace name as an alias of this class.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.actions.RequestMapType", "oracle.bi.ui.cs.svs.metadata.actions.RequestMapType");
        }
    }
}
