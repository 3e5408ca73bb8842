/*
 * Holds the treemap canvas height and width as doubles. They are written as two raw doubles before
 * the base data, but only when the output's target version passes the 1.2 check; otherwise just
 * the base data goes out. Reading always takes height, then width, then the base data.
 */
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
namespace oracle.bi.ui.cs.svs.metadata.treemap
{
    [ClientVersion(new double[]
	{
		1.2
	})]
    public class TreemapViewDefn__TreemapCanvasFormat : AbstractXMLizable
    {
        // Raw doubles have no null form, and unset values are 0.0.
        private double height;
        private double width;
        public double Height
        {
            get
            {
                return this.height;
            }
            set
            {
                this.height = value;
            }
        }
        public double Width
        {
            get
            {
                return this.width;
            }
            set
            {
                this.width = value;
            }
        }
        public override void ReadExternal(AMFObjectInput input)
        {
            this.height = input.ReadDouble(new double[0]);
            this.width = input.ReadDouble(new double[0]);
            base.ReadExternal(input);
        }
        public override void WriteExternal(AMFObjectOutput output)
        {
            double targetVersion = output.TargetVersion;
            double[] supportedVersions = new double[1];
            supportedVersions[0] = 1.2;
            // On failure the height and width are left out of the stream entirely, not written as
            // defaults.
            if (!VersionUtil.isSupportedByServer(targetVersion, supportedVersions))
            {
                base.WriteExternal(output);
                return;
            }
            // Height goes before width, the same order ReadExternal reads them.
            output.WriteDouble(this.height, new double[0]);
            output.WriteDouble(this.width, new double[0]);
            base.WriteExternal(output);
        }
        static TreemapViewDefn__TreemapCanvasFormat()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.treemap.TreemapViewDefn$TreemapCanvasFormat", "oracle.bi.ui.cs.svs.metadata.treemap.TreemapViewDefn__TreemapCanvasFormat");
        }
    }
}
