/*
 * Holds how one headline label is shown: a caption, a display format, and a flag for using the
 * measure's property as the label text. WriteExternal asks VersionUtil.isSupportedByServer whether
 * the target version accepts 1.2. If it does not, only the AbstractXMLizable2 state is written;
 * otherwise the caption, the display format and the flag come before it. ReadExternal reads those
 * three fields with no version check, in the same order, then the base state.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;

namespace oracle.bi.ui.cs.svs.metadata.headline
{
	[ClientVersion(new double[] { 1.2 })]
	public class HeadlineViewDefn__HeadlineLabelFormat : AbstractXMLizable2, IExternalizable
	{
		private Caption caption;
		private DisplayFormat displayFormat;
		private bool useMeasurePropertyAsLabel;

		public Caption Caption
		{
			get
			{
				return this.caption;
			}
			set
			{
				caption = value;
			}
		}

		public DisplayFormat DisplayFormat
		{
			get
			{
				return this.displayFormat;
			}
			set
			{
				displayFormat = value;
			}
		}

		public bool UseMeasurePropertyAsLabel
		{
			get
			{
				return this.useMeasurePropertyAsLabel;
			}
			set
			{
				useMeasurePropertyAsLabel = value;
			}
		}

		public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input)
		{
			caption = (Caption)(object)CSSerializer.ReadObject(input, new double[0]);
			displayFormat = (DisplayFormat)(object)CSSerializer.ReadObject(input, new double[0]);
			useMeasurePropertyAsLabel = input.ReadBoolean(new double[0]);
			base.ReadExternal(input);
		}

		public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output)
		{
			double targetVersion = output.TargetVersion;
			double[] versions = new double[1];
			versions[0] = (double)1.2;
			// Example: the list is {1.2}. When the check is false, the three label fields are left
			// out of the stream and only the base class writes.
			if (!oracle.bi.ui.cs.fwk.util.VersionUtil.isSupportedByServer(targetVersion, versions))
			{
				base.WriteExternal(output);
				return;
			}
			oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput objectOutput1 = output;
			Caption value1 = caption;
			double[] versions1 = new double[0];
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(objectOutput1, (object)value1, versions1);
			oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput objectOutput2 = output;
			DisplayFormat value2 = displayFormat;
			double[] versions2 = new double[0];
			oracle.bi.ui.cs.fwk.util.CSSerializer.WriteObject(objectOutput2, (object)value2, versions2);
			// Written with the stream's WriteBoolean, matching ReadBoolean on the read side. It
			// sits between the display format and the base state.
			output.WriteBoolean(useMeasurePropertyAsLabel, new double[0]);
			base.WriteExternal(output);
		}

		static HeadlineViewDefn__HeadlineLabelFormat()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.headline.HeadlineViewDefn$HeadlineLabelFormat", "oracle.bi.ui.cs.svs.metadata.headline.HeadlineViewDefn__HeadlineLabelFormat");
		}

	}
}
