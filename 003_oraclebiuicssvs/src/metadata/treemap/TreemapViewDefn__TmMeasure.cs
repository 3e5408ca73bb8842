/*
 * Names one treemap measure by its column id and an optional visual type, serialized before the
 * base data. Writing is gated on the same target-version check as the other treemap classes. When
 * the target is not supported, only the base data is written, while reading always expects the
 * column id and visual type first.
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
    public class TreemapViewDefn__TmMeasure : AbstractXMLizable
    {
        private string columnId;
        // Null means no visual type was chosen; a null read is cast back to null, while an object
        // of another type throws InvalidCastException.
        private TreemapViewDefn__VisualType? visualType = null;
        public string ColumnId
        {
            get
            {
                return this.columnId;
            }
            set
            {
                this.columnId = value;
            }
        }
        public TreemapViewDefn__VisualType? VisualType
        {
            get
            {
                return this.visualType;
            }
            set
            {
                this.visualType = value;
            }
        }
        public override void ReadExternal(AMFObjectInput input)
        {
            this.columnId = (string)((object)CSSerializer.ReadObject(input, new double[0]));
            this.visualType = (TreemapViewDefn__VisualType? )((object)CSSerializer.ReadObject(input, new double[0]));
            base.ReadExternal(input);
        }
        public override void WriteExternal(AMFObjectOutput output)
        {
            double targetVersion = output.TargetVersion;
            double[] supportedVersions = new double[1];
            supportedVersions[0] = 1.2;
            // This uses the same one-element version list, {1.2}, as the ClientVersion attribute
            // on the class.
            if (!VersionUtil.isSupportedByServer(targetVersion, supportedVersions))
            {
                base.WriteExternal(output);
                return;
            }
            // Column id first, then visual type, matching the read order in ReadExternal.
            CSSerializer.WriteObject(output, this.columnId, new double[0]);
            CSSerializer.WriteObject(output, this.visualType, new double[0]);
            base.WriteExternal(output);
        }
        static TreemapViewDefn__TmMeasure()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.treemap.TreemapViewDefn$TmMeasure", "oracle.bi.ui.cs.svs.metadata.treemap.TreemapViewDefn__TmMeasure");
        }
    }
}
