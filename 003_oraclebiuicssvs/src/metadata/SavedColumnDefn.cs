/*
 * Defines an AMF-externalizable column definition whose wire form is exactly that of ColumnDefn;
 * its static constructor registers the server-side class alias once, before the type is first
 * used.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata
{
    [ClientVersion(3.0)]
    public class SavedColumnDefn: ColumnDefn, IExternalizable
    {
        override public void ReadExternal(AMFObjectInput input)
        {
            base.ReadExternal(input);
        }

        override public void WriteExternal(AMFObjectOutput output)
        {
            // Both outcomes of the version check end in base.WriteExternal, so the bytes written
            // do not depend on targetVer.
            double targetVer = output.TargetVersion;
            if (!VersionUtil.isSupportedByServer(targetVer, 3.0))
            {
                base.WriteExternal(output);
                return;
            }
            base.WriteExternal(output);
        }

        static SavedColumnDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.SavedColumnDefn", "oracle.bi.ui.cs.svs.metadata.SavedColumnDefn");
        }

        public SavedColumnDefn()
        {
        }
    }
}
