/*
 * Registers the server alias for item tree nodes. Serialization passes straight through to
 * AbstractTreeNode, whose associated item, children, hidden flag, key, label and parent make up
 * the whole wire form.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model.tree;

namespace oracle.bi.ui.cs.svs.datamodel
{
    public class ItemTreeNode : AbstractTreeNode , IExternalizable
    {
        static ItemTreeNode()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.datamodel.ItemTreeNode", "oracle.bi.ui.cs.svs.datamodel.ItemTreeNode");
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
