/*
 * Extends the table view definition with a heatmap colour scheme and a properties object, and
 * marks the class with client version 2. WriteExternal checks the target version against 2 and
 * writes only the TableViewDefn state when the check fails. Otherwise heatmapColor and
 * heatmapProperties come before that state. ReadExternal reads both fields with no version check,
 * before the base state. The static constructor maps the oracle.bi.nanserver class name to this
 * class.
 */
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.svs.metadata.table;
using oracle.bi.ui.cs.svs.metadata.visualformats;
using oracle.bi.ui.cs.svs.model.tree;

namespace oracle.bi.ui.cs.svs.metadata.heatmap
{
	[ClientVersion(new double[] { 2d })]
	public class HeatmapViewDefn : TableViewDefn, IHeatmapView, ITableView, IView, IMetadataObjDefn, ITreeNode, IAsyncInvocResult, IExternalizable
	{
		private VaryColor heatmapColor;
		private HeatmapViewDefn__HeatmapProperties heatmapProperties;

		public VaryColor HeatmapColor
		{
			get
			{
				return this.heatmapColor;
			}
			set
			{
				heatmapColor = value;
			}
		}

		public HeatmapViewDefn__HeatmapProperties HeatmapProperties
		{
			get
			{
				return this.heatmapProperties;
			}
			set
			{
				heatmapProperties = value;
			}
		}

		public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input)
		{
			heatmapColor = (VaryColor)(object)CSSerializer.ReadObject(input, new double[0]);
			heatmapProperties = (HeatmapViewDefn__HeatmapProperties)(object)CSSerializer.ReadObject(input, new double[0]);
			base.ReadExternal(input);
		}

		public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output)
		{
			double targetVersion = output.TargetVersion;
			double[] versions = new double[1];
			versions[0] = (double)2;
			// Example: with the list {2}, a failed check leaves out both heatmap fields, so the
			// stream holds only what TableViewDefn.WriteExternal writes.
			if (!oracle.bi.ui.cs.fwk.util.VersionUtil.isSupportedByServer(targetVersion, versions))
			{
				base.WriteExternal(output);
				return;
			}
			oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput objectOutput1 = output;
			VaryColor value1 = heatmapColor;
			double[] versions1 = new double[0];
			CSSerializer.WriteObject(objectOutput1, (object)value1, versions1);
			oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput objectOutput2 = output;
			HeatmapViewDefn__HeatmapProperties value2 = heatmapProperties;
			double[] versions2 = new double[0];
			CSSerializer.WriteObject(objectOutput2, (object)value2, versions2);
			base.WriteExternal(output);
		}

		static HeatmapViewDefn()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.heatmap.HeatmapViewDefn", "oracle.bi.ui.cs.svs.metadata.heatmap.HeatmapViewDefn");
		}

	}
}
