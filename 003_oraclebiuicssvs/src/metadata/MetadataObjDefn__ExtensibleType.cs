/*
 * Serializable type that carries only the AbstractXMLizable state and is tagged with client
 * version 2. Its static constructor maps the server's '$'-separated nested class name to this
 * double-underscore name.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;

namespace oracle.bi.ui.cs.svs.metadata
{
	[ClientVersion(new double[] { 2d })]
	public class MetadataObjDefn__ExtensibleType : AbstractXMLizable, IExternalizable
	{
		public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input)
		{
			base.ReadExternal(input);
		}

		public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output)
		{
			double targetVersion = output.TargetVersion;
			double[] versions = new double[1];
			versions[0] = (double)2;
			// The outcome of this version check does not change what is written, since both paths
			// write only the base state.
			if (!oracle.bi.ui.cs.fwk.util.VersionUtil.isSupportedByServer(targetVersion, versions))
			{
				base.WriteExternal(output);
				return;
			}
			base.WriteExternal(output);
		}

		static MetadataObjDefn__ExtensibleType()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.MetadataObjDefn$ExtensibleType", "oracle.bi.ui.cs.svs.metadata.MetadataObjDefn__ExtensibleType");
		}

	}
}
