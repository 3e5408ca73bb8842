/*
 * Holds a variable name together with a type string and serializes the pair over AMF. The type is
 * written before the variable, followed by the AbstractXMLizable fields, and read back in that
 * order.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.actions
{
    public class VariableMapType : AbstractXMLizable, IExternalizable
    {
        private string type;
        private string variable;

        public string Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        public string Variable
        {
            get
            {
                return this.variable;
            }
            set
            {
                this.variable = value;
            }
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // Type precedes variable here, as in WriteExternal. Both are strings, so an order slip
            // would swap the two values without any cast failure.
            this.type = (string)CSSerializer.ReadObject(input);
            this.variable = (string)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.type);
            CSSerializer.WriteObject(output, this.variable);
            base.WriteExternal(output);
        }

        static VariableMapType()
        {
            // Registers the nanserver-namespace name as an alias of this class.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.actions.VariableMapType", "oracle.bi.ui.cs.svs.metadata.actions.VariableMapType");
        }
    }
}
