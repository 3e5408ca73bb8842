/*
 * Wraps a single clipboard report query for AMF transfer. WriteExternal writes reportQuery and
 * then the AbstractXMLizable base state, and ReadExternal reads them back in that same order. The
 * query in turn carries the labels and report of the clipboard.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.metadata.clipboard {
    public class ClipboardDefn : oracle.bi.ui.cs.fwk.common.AbstractXMLizable, oracle.bi.ui.cs.fwk.util.IExternalizable {
        private oracle.bi.ui.cs.svs.metadata.clipboard.ClipboardReportQueryDefn reportQuery;
        public oracle.bi.ui.cs.svs.metadata.clipboard.ClipboardReportQueryDefn ReportQuery { get { return this.reportQuery; } set { this.reportQuery = value; } }
        /// <summary>
        /// A null query read from the stream stays null; an object of any other type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
            this.reportQuery = ((oracle.bi.ui.cs.svs.metadata.clipboard.ClipboardReportQueryDefn)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            base.ReadExternal(input);
        }
        public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.reportQuery, new System.Double[] {  });
            base.WriteExternal(output);
        }
        /// <summary>
        /// Registers the alias once, before the first instance is created or any static member is
        /// used.
        /// </summary>
        static ClipboardDefn() {
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.clipboard.ClipboardDefn", "oracle.bi.ui.cs.svs.metadata.clipboard.ClipboardDefn");
        }
    }
}
