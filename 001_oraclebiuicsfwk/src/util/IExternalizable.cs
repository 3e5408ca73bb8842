/*
 * Lets a type read and write its own AMF representation.
 */
namespace oracle.bi.ui.cs.fwk.util
{
    using oracle.bi.ui.cs.fwk.util.amf;

    public interface IExternalizable
    {
        void ReadExternal(AMFObjectInput input);
        void WriteExternal(AMFObjectOutput output);
    }
}
