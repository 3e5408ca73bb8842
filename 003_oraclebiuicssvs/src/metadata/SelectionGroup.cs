/*
 * Holds a column id paired with a group number and serializes them over AMF ahead of the
 * AbstractXMLizable base state. ReadExternal must consume the values in exactly the order
 * WriteExternal emits them: columnId, then groupId, then the base class.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata
{
    public class SelectionGroup: AbstractXMLizable, IExternalizable
    {
        private string columnId;
        private int groupId;

        public string ColumnId
        {
            get
            {
                return this.columnId;
            }
            set
            {
                this.columnId = value;
            }
        }

        public int GroupId
        {
            get
            {
                return this.groupId;
            }
            set
            {
                this.groupId = value;
            }
        }

        override public void ReadExternal(AMFObjectInput input)
        {
            // columnId goes through the generic object reader and is cast to string, so a
            // non-string value in the stream would throw InvalidCastException here.
            columnId = (string) CSSerializer.ReadObject(input);
            groupId = input.ReadInt();
            base.ReadExternal(input);
        }

        override public void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, columnId);
            // groupId is written as a raw int, so a group that was never set goes out as 0 rather
            // than as an absent value.
            output.WriteInt(groupId);
            base.WriteExternal(output);
        }

        static SelectionGroup()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.SelectionGroup", "oracle.bi.ui.cs.svs.metadata.SelectionGroup");
        }

        public SelectionGroup()
        {
        }
    }
}
