/*
 * Extends the base metadata object with one XML string. The string is written ahead of the
 * MetadataObjDefn fields and read back from the same position, and the nanserver-namespace name is
 * registered as an alias.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata;

namespace oracle.bi.ui.cs.svs.metadata.bip
{
	public class BIPMetadataObjDefn : MetadataObjDefn, IExternalizable
    {
        private string objXML;

        public string ObjXML
        {
            get
            {
                return this.objXML;
            }
            set
            {
                this.objXML = value;
            }
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // The XML string comes first on the stream, before every inherited field, matching
            // WriteExternal.
            this.objXML = (string)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.objXML);
            base.WriteExternal(output);
        }

        static BIPMetadataObjDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.bip.BIPMetadataObjDefn", "oracle.bi.ui.cs.svs.metadata.bip.BIPMetadataObjDefn");
        }
    }
}
