/*
 * Adds no fields to TableViewDefn: both transfer methods pass the stream straight to the base, so
 * the wire layout is that of TableViewDefn. The static constructor registers the server-side alias
 * for the pivot view.
 */
namespace oracle.bi.ui.cs.svs.metadata.pivot {
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;
    using oracle.bi.ui.cs.svs.metadata.table;

    /**
     * @class A pivot view defn
     */
    public class PivotViewDefn : TableViewDefn, IPivotView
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

        static PivotViewDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.pivot.PivotViewDefn", "oracle.bi.ui.cs.svs.metadata.pivot.PivotViewDefn");
        }
    }
}
