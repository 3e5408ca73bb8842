/*
 * Describes one parameter: its name, type, prompt and description text, a position number, and
 * whether it is mandatory, multi-valued and removable. Serialization mixes raw AMF primitives,
 * used for the two booleans and the integer, with object-encoded values for the strings and the
 * nullable flag. The reader must follow the writer's order exactly before both hand off to
 * AbstractXMLizable.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.actions
{
    public class ParameterType : AbstractXMLizable, IExternalizable
    {
        private string description;
        /// <summary>
        /// Plain booleans, false by default, with no unset state, unlike removable.
        /// </summary>
        private bool mandatory;
        private bool multiValues;
        private string name;
        /// <summary>
        /// Written as a raw AMF integer, so it always holds a value; it is zero when never set.
        /// </summary>
        private int order;
        private string prompt;
        /// <summary>
        /// Nullable, so null marks the flag as not given, as distinct from false.
        /// </summary>
        private bool? removable;
        private string type;

        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }

        public bool Mandatory
        {
            get
            {
                return this.mandatory;
            }
            set
            {
                this.mandatory = value;
            }
        }

        public bool MultiValues
        {
            get
            {
                return this.multiValues;
            }
            set
            {
                this.multiValues = value;
            }
        }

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

        public int Order
        {
            get
            {
                return this.order;
            }
            set
            {
                this.order = value;
            }
        }

        public string Prompt
        {
            get
            {
                return this.prompt;
            }
            set
            {
                this.prompt = value;
            }
        }

        public bool? Removable
        {
            get
            {
                return this.removable;
            }
            set
            {
                this.removable = value;
            }
        }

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

        public override void ReadExternal(AMFObjectInput input)
        {
            this.description = (string)CSSerializer.ReadObject(input);
            // The booleans and the order value use the primitive readers, matching WriteBoolean
            // and WriteInt on the write side. Each field must use the same kind of call on both
            // sides.
            this.mandatory = input.ReadBoolean();
            this.multiValues = input.ReadBoolean();
            this.name = (string)CSSerializer.ReadObject(input);
            this.order = input.ReadInt();
            this.prompt = (string)CSSerializer.ReadObject(input);
            // Read through the object reader, so a null written for removable comes back as null.
            this.removable = (bool?)CSSerializer.ReadObject(input);
            this.type = (string)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        /// <summary>
        /// Stream order is description, mandatory, multiValues, name, order, prompt, removable,
        /// type, then the base fields.
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.description);
            output.WriteBoolean(this.mandatory);
            output.WriteBoolean(this.multiValues);
            CSSerializer.WriteObject(output, this.name);
            output.WriteInt(this.order);
            CSSerializer.WriteObject(output, this.prompt);
            CSSerializer.WriteObject(output, this.removable);
            CSSerializer.WriteObject(output, this.type);
            base.WriteExternal(output);
        }

        static ParameterType()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.actions.ParameterType", "oracle.bi.ui.cs.svs.metadata.actions.ParameterType");
        }
    }
}
