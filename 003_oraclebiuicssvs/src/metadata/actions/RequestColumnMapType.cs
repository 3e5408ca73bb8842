/*
 * Pairs a column identifier with a path and round-trips both over AMF. The column ID is written
 * first, then the path, then the AbstractXMLizable fields, and ReadExternal reads them back in
 * that order.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.actions
{
    public class RequestColumnMapType : AbstractXMLizable, IExternalizable
    {
        private string columnID;
        private string path;

        public string ColumnID
        {
            get
            {
                return this.columnID;
            }
            set
            {
                this.columnID = value;
            }
        }

        public string Path
        {
            get
            {
                return this.path;
            }
            set
            {
                this.path = value;
            }
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // Both values are strings read by position. Swapping these two lines would exchange
            // column ID and path with no error, because both casts still succeed.
            this.columnID = (string)CSSerializer.ReadObject(input);
            this.path = (string)CSSerializer.ReadObject(input);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.columnID);
            CSSerializer.WriteObject(output, this.path);
            base.WriteExternal(output);
        }

        static RequestColumnMapType()
        {
            // Registers the nanserver-namespace name as an alias of this class.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.actions.RequestColumnMapType", "oracle.bi.ui.cs.svs.metadata.actions.RequestColumnMapType");
        }
    }
}
