/*
 * Extends DisplayTotalDefn with an optional grand-total position and registers the '$'-qualified
 * server name against the double-underscore client name. Its one field goes into the stream before
 * all of the DisplayTotalDefn fields, since both hooks handle it first and then call the base.
 */
namespace oracle.bi.ui.cs.svs.metadata.table
{
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;
    using System;

    public class EdgeDefn__DisplayGrandTotalDefn : DisplayTotalDefn, IDisplayGrandTotal, IDisplayTotal, IExternalizable
    {
        private System.Nullable<EdgeDefn__GrandTotalPosition> grandTotalPosition;

        static EdgeDefn__DisplayGrandTotalDefn()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.table.EdgeDefn$DisplayGrandTotalDefn", "oracle.bi.ui.cs.svs.metadata.table.EdgeDefn__DisplayGrandTotalDefn");
        }

        public EdgeDefn__DisplayGrandTotalDefn()
        {
        }

        public override void ReadExternal(AMFObjectInput input)
        {
            // A null read gives a null GrandTotalPosition. The base then reads aggRule,
            // dataBodyFormat, id and memberFormat in that order.
            this.grandTotalPosition = (System.Nullable<EdgeDefn__GrandTotalPosition>)CSSerializer.ReadObject(input, new double[0]);
            base.ReadExternal(input);
        }

        public override void WriteExternal(AMFObjectOutput output)
        {
            CSSerializer.WriteObject(output, this.grandTotalPosition, new double[0]);
            base.WriteExternal(output);
        }

        public System.Nullable<EdgeDefn__GrandTotalPosition> GrandTotalPosition
        {
            get
            {
                return this.grandTotalPosition;
            }
            set
            {
                this.grandTotalPosition = value;
            }
        }
    }
}
