/*
 * Wraps a border position as a bare integer so it can travel as its own AMF class under the
 * server's nested-class alias.
 */
namespace oracle.bi.ui.cs.svs.metadata.format
{
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    public class Border__BorderPositionByNo : IExternalizable
    {
        private int value;
        public int Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        static Border__BorderPositionByNo()
        {
            // register aliases for proper communicaiton between server-client
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.format.Border$BorderPositionByNo", "oracle.bi.ui.cs.svs.metadata.format.Border__BorderPositionByNo");
        }

        public virtual void ReadExternal(AMFObjectInput input)
        {
            // Only one int is read or written and there is no base call, so the whole serialized
            // form is that one int.
            this.value = input.ReadInt();
        }

        public virtual void WriteExternal(AMFObjectOutput output)
        {
            output.WriteInt(this.value);
        }

    }
}
