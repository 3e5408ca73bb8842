/*
 * Adds a single XML string to the base metadata object. On the AMF stream it sits before all
 * MetadataObjDefn fields, and the static constructor registers the nanserver-namespace name for
 * this type.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata;

namespace oracle.bi.ui.cs.svs.metadata.bisearch
{
	public class BISearchMetadataObjDefn : MetadataObjDefn, IExternalizable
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
            // Read first to mirror WriteExternal, which writes objXML before calling the base
            // class. A null string reads back as null.
            this.objXML = (string)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.objXML);
            base.WriteExternal(output);
        }

        static BISearchMetadataObjDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.bisearch.BISearchMetadataObjDefn", "oracle.bi.ui.cs.svs.metadata.bisearch.BISearchMetadataObjDefn");
        }
    }
}
