/*
 * Adds no fields to CriteriaDefn: both transfer methods forward the stream unchanged to the base,
 * so this subclass has the same wire layout. The static constructor registers its own server-side
 * alias.
 */
namespace oracle.bi.ui.cs.svs.metadata {
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    /**
     * @class A physical criteria defn
     */
    public class PhysicalCriteriaDefn : CriteriaDefn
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

        static PhysicalCriteriaDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.PhysicalCriteriaDefn", "oracle.bi.ui.cs.svs.metadata.PhysicalCriteriaDefn");
        }
    }
}
