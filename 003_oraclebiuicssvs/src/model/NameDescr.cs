/*
 * Holds a description, a display name and a name as strings, and exchanges them over AMF before
 * the AbstractXMLizable2 fields. Caption extends it, so these strings follow Caption's own fields
 * in a Caption's stream.
 */
namespace oracle.bi.ui.cs.svs.model
{
    using oracle.bi.ui.cs.fwk.common;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    public class NameDescr : AbstractXMLizable2
    {
        private string descr;
        private string displayName;
        private string name;
        public string Descr
        {
            get
            {
                return descr;
            }
            set
            {
                this.descr = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                this.displayName = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Runs before the type is first used, so the server's NameDescr name maps to this class by
        /// the time any instance is deserialized.
        /// </summary>
        static NameDescr()
        {
            // register aliases for proper communicaiton between server-client
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.NameDescr", "oracle.bi.ui.cs.svs.model.NameDescr");
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // Strings are read in the order descr, displayName, name, the same as WriteExternal.
            // Subclasses such as Caption read their own fields first and then call into this
            // method.
            this.descr = CSSerializer.ReadObject<string>(input);
            this.displayName = CSSerializer.ReadObject<string>(input);
            this.name = CSSerializer.ReadObject<string>(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.descr);
            CSSerializer.WriteObject(output, this.displayName);
            CSSerializer.WriteObject(output, this.name);
            base.WriteExternal(output);
        }
    }
}
