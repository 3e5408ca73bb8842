/*
 * Pairs a clipboard labels object with a ReportDefn and moves both over AMF. WriteExternal writes
 * labels, then report, then the AbstractXMLizable base state. ReadExternal must consume them in
 * that identical order, because swapping the two fields would hand the labels data to the report
 * cast and throw InvalidCastException.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
namespace oracle.bi.ui.cs.svs.metadata.clipboard {
    public class ClipboardReportQueryDefn : oracle.bi.ui.cs.fwk.common.AbstractXMLizable, oracle.bi.ui.cs.fwk.util.IExternalizable {
        private oracle.bi.ui.cs.svs.metadata.clipboard.ClipboardLabelsDefn labels;
        private oracle.bi.ui.cs.svs.metadata.ReportDefn report;
        public oracle.bi.ui.cs.svs.metadata.clipboard.ClipboardLabelsDefn Labels { get { return this.labels; } set { this.labels = value; } }
        public oracle.bi.ui.cs.svs.metadata.ReportDefn Report { get { return this.report; } set { this.report = value; } }
        /// <summary>
        /// Reads labels first and report second, then the base, mirroring WriteExternal; either
        /// field may come back null.
        /// </summary>
        public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
            this.labels = ((oracle.bi.ui.cs.svs.metadata.clipboard.ClipboardLabelsDefn)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            this.report = ((oracle.bi.ui.cs.svs.metadata.ReportDefn)(oracle.bi.ui.cs.fwk.util.CSSerializer.ReadObject(input, new System.Double[] {  })));
            base.ReadExternal(input);
        }
        public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.labels, new System.Double[] {  });
            oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(output, (System.Object)this.report, new System.Double[] {  });
            base.WriteExternal(output);
        }
        /// <summary>
        /// Runs once before first use and registers this type's alias.
        /// </summary>
        static ClipboardReportQueryDefn() {
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.clipboard.ClipboardReportQueryDefn", "oracle.bi.ui.cs.svs.metadata.clipboard.ClipboardReportQueryDefn");
        }
    }
}
