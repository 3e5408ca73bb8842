/*
 * Adds no fields to CriteriaDefn: both transfer methods pass the stream straight to the base, so
 * the wire format is that of CriteriaDefn. The static constructor registers a separate server-side
 * alias for this subclass.
 */
namespace oracle.bi.ui.cs.svs.metadata {
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    /**
     * @class A nested criteria defn
     */
    public class NestedCriteriaDefn : CriteriaDefn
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

        static NestedCriteriaDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.NestedCriteriaDefn", "oracle.bi.ui.cs.svs.metadata.NestedCriteriaDefn");
        }
    }
}
