/*
 * Defines a folder node in the metadata tree, holding a list of child metadata definitions, and
 * moves it between client and server over AMF. The static constructor maps the server's class
 * names to the client types before first use. ReadExternal and WriteExternal handle the child list
 * first and then defer to the base class, so both sides must keep that same order.
 */
namespace oracle.bi.ui.cs.svs.metadata
{
    using System.Collections.Generic;
    using oracle.bi.ui.cs.svs.metadata;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;



    public class FolderDefn : MetadataObjDefn
    {
        private List<IMetadataObjDefn> children;
        public List<IMetadataObjDefn> Children
        {
            get
            {
                return children;
            }
            set
            {
                this.children = value;
            }
        }

        static FolderDefn()
        {
            // register aliases for proper communicaiton between server-client
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.FolderDefn", "oracle.bi.ui.cs.svs.metadata.FolderDefn");
            // Maps the server's concrete base class to the client interface, so children arriving
            // under that server name resolve against the declared element type.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.MetadataObjDefn", "oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn");
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // The children list is read before the base fields; swapping this with the base call
            // would misalign every later field in the stream.
            this.children = CSSerializer.ReadGenericObject<List<IMetadataObjDefn>>(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, children);
            base.WriteExternal(output);
        }

    }
}
