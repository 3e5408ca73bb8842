/*
 * Serializes a derived criteria exactly as its SimpleCriteriaDefn base does, adding no fields, and
 * maps the server class name to this type when the class is first used.
 */
namespace oracle.bi.ui.cs.svs.metadata
{
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    /// <summary>
    /// Generated file
    /// </summary>		
    public class DerivedCriteriaDefn : SimpleCriteriaDefn
    {
        /// <summary>
        /// (non-Javadoc)
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            base.ReadExternal(input);
        }

        /// <summary>
        /// (non-Javadoc)
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            base.WriteExternal(output);
        }

        /// <summary>
        /// Runs once, on first use of the type, so the alias exists only after the class has been
        /// touched.
        /// </summary>
        static DerivedCriteriaDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.DerivedCriteriaDefn", "oracle.bi.ui.cs.svs.metadata.DerivedCriteriaDefn");
        }
    }
}
