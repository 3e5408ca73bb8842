/*
 * Holds the heatmap's show-legend flag and moves it over AMF. WriteExternal writes the flag only
 * when the target version check against 2 passes, before the AbstractXMLizable state. ReadExternal
 * reads it first, with no check.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata.heatmap
{
	[ClientVersion(new double[] { 2d })]
	public class HeatmapViewDefn__HeatmapProperties : AbstractXMLizable, IExternalizable
	{
		// A bool that defaults to false. It is written with WriteBoolean and read with ReadBoolean
		// rather than through CSSerializer.
		private bool showLegend;

		public bool ShowLegend
		{
			get
			{
				return this.showLegend;
			}
			set
			{
				showLegend = value;
			}
		}

		public override void ReadExternal(AMFObjectInput input)
		{
			showLegend = input.ReadBoolean(new double[0]);
			base.ReadExternal(input);
		}

		public override void WriteExternal(AMFObjectOutput output)
		{
			double targetVersion = output.TargetVersion;
			double[] versions = new double[1];
			versions[0] = (double)2;
			if (!oracle.bi.ui.cs.fwk.util.VersionUtil.isSupportedByServer(targetVersion, versions))
			{
				base.WriteExternal(output);
				return;
			}
			output.WriteBoolean(showLegend, new double[0]);
			base.WriteExternal(output);
		}

		static HeatmapViewDefn__HeatmapProperties()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.heatmap.HeatmapViewDefn$HeatmapProperties", "oracle.bi.ui.cs.svs.metadata.heatmap.HeatmapViewDefn__HeatmapProperties");
		}

	}
}
