/*
 * Extends SavedColumnDefn without adding fields, so reading and writing pass straight up the chain
 * to ColumnDefn; the static constructor registers this type's own server alias, separate from the
 * parent's registration.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata
{
    [ClientVersion(3.0)]
    public class SavedRegularColumnDefn: SavedColumnDefn, IExternalizable
    {
        override public void ReadExternal(AMFObjectInput input)
        {
            base.ReadExternal(input);
        }

        override public void WriteExternal(AMFObjectOutput output)
        {
            // Both branches delegate to the parent, so targetVer changes nothing in the output
            // here.
            double targetVer = output.TargetVersion;
            if (!VersionUtil.isSupportedByServer(targetVer, 3.0))
            {
                base.WriteExternal(output);
                return;
            }
            base.WriteExternal(output);
        }

        static SavedRegularColumnDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.SavedRegularColumnDefn", "oracle.bi.ui.cs.svs.metadata.SavedRegularColumnDefn");
        }

        public SavedRegularColumnDefn()
        {
        }
    }
}
