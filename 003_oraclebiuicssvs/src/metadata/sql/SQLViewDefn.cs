/*
 * Declares a view definition with no state of its own: it only registers its server-side alias and
 * delegates both externalization hooks to ViewDefn, so what it streams is exactly the base form.
 */
namespace oracle.bi.ui.cs.svs.metadata.sql
{
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    public class SQLViewDefn : ViewDefn, IExternalizable
    {
        static SQLViewDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.sql.SQLViewDefn", "oracle.bi.ui.cs.svs.metadata.sql.SQLViewDefn");
        }

        public SQLViewDefn()
        {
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
