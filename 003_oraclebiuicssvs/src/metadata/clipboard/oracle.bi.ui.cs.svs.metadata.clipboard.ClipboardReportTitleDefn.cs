/*
 * Holds the single title string of a clipboard report title and sends it over AMF. WriteExternal
 * writes the title and then the base state, and ReadExternal reads them back in that same order.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.metadata.clipboard {
    public class ClipboardReportTitleDefn : oracle.bi.ui.cs.fwk.common.AbstractXMLizable, oracle.bi.ui.cs.fwk.util.IExternalizable {
        private string title;
        public string Title { get { return this.title; } set { this.title = value; } }
        /// <summary>
        /// The string cast passes a null result through as null and throws InvalidCastException for
        /// any non-string result.
        /// </summary>
        public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
            this.title = ((System.String)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            base.ReadExternal(input);
        }
        public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.title, new System.Double[] {  });
            base.WriteExternal(output);
        }
        /// <summary>
        /// Runs once before first use and registers this type's alias.
        /// </summary>
        static ClipboardReportTitleDefn() {
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.clipboard.ClipboardReportTitleDefn", "oracle.bi.ui.cs.svs.metadata.clipboard.ClipboardReportTitleDefn");
        }
    }
}
