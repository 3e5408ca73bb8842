/*
 * Holds an ordered list of column order references and moves it over AMF. WriteExternal writes the
 * list and then the base state, and ReadExternal reads it back in that same order. The static
 * constructor registers aliases for both this type and its element type.
 */
using System;
using System.Collections.Generic;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.metadata {
    public class ColumnOrder : oracle.bi.ui.cs.fwk.common.AbstractXMLizable, oracle.bi.ui.cs.fwk.util.IExternalizable {
        /// <summary>
        /// The property below returns and stores this same list reference, so callers share it
        /// rather than a copy.
        /// </summary>
        private System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.ColumnOrder__ColumnOrderRef> orderRefs;
        public System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.ColumnOrder__ColumnOrderRef> OrderRefs { get { return this.orderRefs; } set { this.orderRefs = value; } }
        public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
            // Read through ReadGenericObject with the closed list type, then cast to it; a null
            // result leaves orderRefs null.
            this.orderRefs = ((System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.ColumnOrder__ColumnOrderRef>)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadGenericObject(input, typeof(System.Collections.Generic.List<oracle.bi.ui.cs.svs.metadata.ColumnOrder__ColumnOrderRef>), new System.Double[] {  })));
            base.ReadExternal(input);
        }
        public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.orderRefs, new System.Double[] {  });
            base.WriteExternal(output);
        }
        static ColumnOrder() {
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ColumnOrder", "oracle.bi.ui.cs.svs.metadata.ColumnOrder");
            // Registering the element alias here puts it in place once ColumnOrder is initialised,
            // whether or not ColumnOrder__ColumnOrderRef itself has been initialised.
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.ColumnOrder$ColumnOrderRef", "oracle.bi.ui.cs.svs.metadata.ColumnOrder__ColumnOrderRef");
        }
    }
}
