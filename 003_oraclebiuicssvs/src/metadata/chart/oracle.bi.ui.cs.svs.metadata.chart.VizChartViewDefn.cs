/*
 * Marks a chart view definition with client version 4.2 and adds no fields of its own. Both
 * reading and writing hand the stream straight to ChartViewDefn, and the static constructor
 * registers the alias for this type.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.expression;
using oracle.bi.ui.cs.svs.model.tree;
namespace oracle.bi.ui.cs.svs.metadata.chart {
    [oracle.bi.ui.cs.fwk.util.ClientVersion(new double[] { 4.2 })]
    public class VizChartViewDefn : oracle.bi.ui.cs.svs.metadata.chart.ChartViewDefn, oracle.bi.ui.cs.fwk.util.IExternalizable {
        public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input) {
            base.ReadExternal(input);
        }
        public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output) {
            // Asks VersionUtil whether the output's target version supports 4.2, the same version
            // carried by the class attribute.
            if(!oracle.bi.ui.cs.fwk.util.VersionUtil.isSupportedByServer(output.TargetVersion, new System.Double[] { 4.2 })) {
                base.WriteExternal(output);
                return ;
            }
            base.WriteExternal(output);
        }
        // Runs once before first use of the type and maps the dotted incoming name to this C#
        // type.
        static VizChartViewDefn() {
            oracle.bi.ui.cs.fwk.util.CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.chart.VizChartViewDefn", "oracle.bi.ui.cs.svs.metadata.chart.VizChartViewDefn");
        }
    }
}
