/*
 * One entry of a column order: a column id, an optional direction and a QDR, sent over AMF.
 * WriteExternal writes columnId, direction and qdr in that order, then the AbstractXMLizable base
 * state, and ReadExternal reads them back the same way. Only qdr carries a client version, 4.1,
 * both in its attribute and in its serializer calls. The alias for this type is registered by its
 * own static constructor and also by ColumnOrder's.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.metadata.format;
namespace oracle.bi.ui.cs.svs.metadata {
    public class ColumnOrder__ColumnOrderRef : oracle.bi.ui.cs.fwk.common.AbstractXMLizable, oracle.bi.ui.cs.fwk.util.IExternalizable {
        private string columnId;
        /// <summary>
        /// Nullable, so an entry with no direction reads back as null.
        /// </summary>
        private System.Nullable<oracle.bi.ui.cs.svs.metadata.ColumnOrder__Direction> direction;
        /// <summary>
        /// The 4.1 here matches the {4.1} arrays in this field's read and write calls, and the
        /// attribute and arrays are kept equal.
        /// </summary>
        [oracle.bi.ui.cs.fwk.util.ClientVersion(new double[] { 4.1 })]
        private oracle.bi.ui.cs.svs.model.QDR qdr;
        public string ColumnId { get { return this.columnId; } set { this.columnId = value; } }
        public System.Nullable<oracle.bi.ui.cs.svs.metadata.ColumnOrder__Direction> Direction { get { return this.direction; } set { this.direction = value; } }
        public oracle.bi.ui.cs.svs.model.QDR Qdr { get { return this.qdr; } set { this.qdr = value; } }
        /// <summary>
        /// Reads columnId, direction and qdr in write order, then the base state; a wrong order
        /// would break the casts.
        /// </summary>
        public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
            this.columnId = ((System.String)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            this.direction = ((System.Nullable<oracle.bi.ui.cs.svs.metadata.ColumnOrder__Direction>)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            this.qdr = ((oracle.bi.ui.cs.svs.model.QDR)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] { 4.1 })));
            base.ReadExternal(input);
        }
        public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.columnId, new System.Double[] {  });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.direction, new System.Double[] {  });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.qdr, new System.Double[] { 4.1 });
            base.WriteExternal(output);
        }
        /// <summary>
        /// Registers the same pair that ColumnOrder's static constructor also registers.
        /// </summary>
        static ColumnOrder__ColumnOrderRef() {
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ColumnOrder$ColumnOrderRef", "oracle.bi.ui.cs.svs.metadata.ColumnOrder__ColumnOrderRef");
        }
    }
}
