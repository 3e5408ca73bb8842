/*
 * Carries a loaded flag and a single metadata root for a tree model and transfers both over AMF
 * ahead of the AbstractTreeModel fields. The static constructor registers the server-side alias
 * for this class.
 */
namespace oracle.bi.ui.cs.svs.metadata {
    using oracle.bi.ui.cs.fwk.common;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;
    using oracle.bi.ui.cs.svs.model.tree;

    /**
     * @class A metadata tree model
     */
    public class MetadataTreeModel : AbstractTreeModel, IExternalizable
    {
        private bool loaded;
        private IMetadataObjDefn root;

        public bool Loaded
        {
            get
            {
                return this.loaded;
            }
            set
            {
                this.loaded = value;
            }
        }

        public IMetadataObjDefn Root
        {
            get
            {
                return this.root;
            }
            set
            {
                this.root = value;
            }
        }

        /// <summary>
        /// Reads loaded and then root, mirroring WriteExternal. Root is read as an object and cast
        /// to IMetadataObjDefn, so an object of any other type in that position makes the cast
        /// throw.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            loaded = input.ReadBoolean();
            root = (IMetadataObjDefn)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
            return;
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            output.WriteBoolean(loaded);
            CSSerializer.WriteObject(output, root);
            base.WriteExternal(output);
            return;
        }

        static MetadataTreeModel()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.MetadataTreeModel", "oracle.bi.ui.cs.svs.metadata.MetadataTreeModel");
        }
    }
}
