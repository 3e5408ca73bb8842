/*
 * Adds no fields to AbstractTreeNode: both transfer methods pass the stream to the base. The
 * static constructor registers an alias whose server-side name differs from this class's name by
 * an Impl suffix, so the two names do not match one to one.
 */
namespace oracle.bi.ui.cs.svs.model.tree {
    using oracle.bi.ui.cs.fwk.common;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    /**
     * @class An abstract tree model
     */
    public class AbstractTreeModel : AbstractTreeNode, ITreeModel
    {
        public override void ReadExternal(AMFObjectInput input)
        {
            base.ReadExternal(input);
            return;
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            base.WriteExternal(output);
            return;
        }

        static AbstractTreeModel()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.model.tree.AbstractTreeModelImpl", "oracle.bi.ui.cs.svs.model.tree.AbstractTreeModel");
        }
    }
}
