/*
 * Holds the labels part of a clipboard report query, which here is just its report title object.
 * WriteExternal writes reportTitle and then the AbstractXMLizable base state, and ReadExternal
 * reads them back in that order.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.metadata.clipboard {
    public class ClipboardLabelsDefn : oracle.bi.ui.cs.fwk.common.AbstractXMLizable, oracle.bi.ui.cs.fwk.util.IExternalizable {
        private oracle.bi.ui.cs.svs.metadata.clipboard.ClipboardReportTitleDefn reportTitle;
        public oracle.bi.ui.cs.svs.metadata.clipboard.ClipboardReportTitleDefn ReportTitle { get { return this.reportTitle; } set { this.reportTitle = value; } }
        /// <summary>
        /// The title object is read before the base state, matching WriteExternal. A null result
        /// stays null, and any other type throws InvalidCastException at the cast.
        /// </summary>
        public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
            this.reportTitle = ((oracle.bi.ui.cs.svs.metadata.clipboard.ClipboardReportTitleDefn)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            base.ReadExternal(input);
        }
        public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.reportTitle, new System.Double[] {  });
            base.WriteExternal(output);
        }
        /// <summary>
        /// Runs once before first use and registers this type's dotted alias.
        /// </summary>
        static ClipboardLabelsDefn() {
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.clipboard.ClipboardLabelsDefn", "oracle.bi.ui.cs.svs.metadata.clipboard.ClipboardLabelsDefn");
        }
    }
}
