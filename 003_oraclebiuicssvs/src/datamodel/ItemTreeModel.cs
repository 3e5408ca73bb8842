/*
 * Marks an ItemTreeNode as a tree model and registers its server-side alias. Both serialization
 * methods only delegate to the base, so its wire form is the node's.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model.tree;

namespace oracle.bi.ui.cs.svs.datamodel
{
    public class ItemTreeModel : ItemTreeNode , ITreeModel
    {
        static ItemTreeModel()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.ItemTreeModel", "oracle.bi.ui.cs.svs.datamodel.ItemTreeModel");
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            base.WriteExternal(output);
        }
    }
}
