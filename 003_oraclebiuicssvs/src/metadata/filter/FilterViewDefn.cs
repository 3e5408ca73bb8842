/*
 * Adds no fields of its own to ViewDefn, so its AMF form is exactly the base view's form under a
 * filter-specific server alias.
 */
namespace oracle.bi.ui.cs.svs.metadata.filter
{
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    public class FilterViewDefn : ViewDefn, IFilterView
    {
        static FilterViewDefn()
        {
            // register aliases for proper communicaiton between server-client
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.filter.FilterViewDefn", "oracle.bi.ui.cs.svs.metadata.filter.FilterViewDefn");
        }

        /// <summary>
        /// Passes through to ViewDefn; the overrides keep the override point if fields are added
        /// later.
        /// </summary>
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
