/*
 * An IExternalizable with no state: both methods are empty, so it writes nothing to and reads
 * nothing from the AMF stream, and only its static constructor does work, registering its class
 * alias.
 */
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.fwk.util
{
    public class ObjectRef : IExternalizable
    {
        # region IExternalizable Interface Implementation

        public virtual void ReadExternal(AMFObjectInput input)
        {
        }

        public virtual void WriteExternal(AMFObjectOutput output)
        {
        }

        #region Private Static Block

        // private static block

        static ObjectRef()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.fwk.util.ObjectRef", "oracle.bi.ui.cs.fwk.util.ObjectRef");
        }

        #endregion
        # endregion
    }
}
