/*
 * Declares a view definition type that adds no state to ViewDefn: both serialization methods hand
 * the stream straight to the base, and the static constructor only registers the server alias for
 * this class.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata
{
    public class SelectionViewDefn: ViewDefn, IExternalizable
    {
        override public void ReadExternal(AMFObjectInput input)
        {
            base.ReadExternal(input);
        }

        override public void WriteExternal(AMFObjectOutput output)
        {
            base.WriteExternal(output);
        }

        static SelectionViewDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.SelectionViewDefn", "oracle.bi.ui.cs.svs.metadata.SelectionViewDefn");
        }

        public SelectionViewDefn()
        {
        }
    }
}
