/*
 * Subject-area metadata carrying a business model name and a list of presentation tables on top of
 * MetadataObjDefn, serialized over AMF. Fields are written as businessModel, tables, then the
 * base, and read back in that order.
 */
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.rpd
{
    public class SubjectArea: MetadataObjDefn, IExternalizable
    {
        /// <summary>
        /// Version-tagged at 4.0, and its serializer calls pass 4.0 to match; tables has no tag and
        /// no version argument.
        /// </summary>
        [ClientVersion(4.0)]
        private string businessModel;

        private List<PresentationTable> tables;

        public string BusinessModel
        {
            get
            {
                return this.businessModel;
            }
            set
            {
                this.businessModel = value;
            }
        }

        public List<PresentationTable> Tables
        {
            get
            {
                return this.tables;
            }
            set
            {
                this.tables = value;
            }
        }

        override public void ReadExternal(AMFObjectInput input)
        {
            businessModel = (string) CSSerializer.ReadObject(input, 4.0);
            // Read with the explicit List<PresentationTable> type; the cast throws if a different
            // object comes back, while null passes through.
            tables = (List<PresentationTable>) CSSerializer.ReadGenericObject(input, typeof(List<PresentationTable>));
            base.ReadExternal(input);
        }

        override public void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, businessModel, 4.0);
            CSSerializer.WriteObject(output, tables);
            base.WriteExternal(output);
        }

        static SubjectArea()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.rpd.SubjectArea", "oracle.bi.ui.cs.svs.metadata.rpd.SubjectArea");
            // PresentationTable's alias is registered here too, since it is the element type of
            // tables.
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.rpd.PresentationTable", "oracle.bi.ui.cs.svs.metadata.rpd.PresentationTable");
        }

        public SubjectArea()
        {
        }
    }
}
