/*
 * Carries the treemap display settings: background border and fill colours, group and tile display
 * formats, integer height and width, and three flags for group labels, the legend and tile labels.
 * The nine fields are read and written in one alphabetical order, mixing objects from CSSerializer
 * with raw ints and booleans. The reader and writer therefore have to agree on both the order and
 * the kind of each value. As with the other treemap classes, writing drops to the base data alone
 * when the target version fails the 1.2 check, while reading always takes all nine.
 */
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.svs.metadata.format;
namespace oracle.bi.ui.cs.svs.metadata.treemap
{
    [ClientVersion(new double[]
	{
		1.2
	})]
    public class TreemapViewDefn__TreemapProperties : AbstractXMLizable
    {
        private Color bgdBorder;
        private Color bgdFill;
        private DisplayFormat groupFormat;
        // These ints are separate from the double height and width on the canvas format, and
        // nothing here ties the two together.
        private int height;
        private bool showGroupLabel;
        private bool showLegend;
        private bool showTileLabel;
        private DisplayFormat tileFormat;
        private int width;
        public Color BgdBorder
        {
            get
            {
                return this.bgdBorder;
            }
            set
            {
                this.bgdBorder = value;
            }
        }
        public Color BgdFill
        {
            get
            {
                return this.bgdFill;
            }
            set
            {
                this.bgdFill = value;
            }
        }
        public DisplayFormat GroupFormat
        {
            get
            {
                return this.groupFormat;
            }
            set
            {
                this.groupFormat = value;
            }
        }
        public int Height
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
        public bool ShowGroupLabel
        {
            get
            {
                return this.showGroupLabel;
            }
            set
            {
                this.showGroupLabel = value;
            }
        }
        public bool ShowLegend
        {
            get
            {
                return this.showLegend;
            }
            set
            {
                this.showLegend = value;
            }
        }
        public bool ShowTileLabel
        {
            get
            {
                return this.showTileLabel;
            }
            set
            {
                this.showTileLabel = value;
            }
        }
        public DisplayFormat TileFormat
        {
            get
            {
                return this.tileFormat;
            }
            set
            {
                this.tileFormat = value;
            }
        }
        public int Width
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
            // Colours and formats come through CSSerializer and are cast to their types; an object
            // of the wrong type throws InvalidCastException.
            this.bgdBorder = (Color)((object)CSSerializer.ReadObject(input, new double[0]));
            this.bgdFill = (Color)((object)CSSerializer.ReadObject(input, new double[0]));
            this.groupFormat = (DisplayFormat)((object)CSSerializer.ReadObject(input, new double[0]));
            // Height is a raw int between two object reads, so moving it, or writing it as an
            // object, would shift every later field.
            this.height = input.ReadInt(new double[0]);
            // The three flags are read in a row as raw booleans: group label, legend, then tile
            // label.
            this.showGroupLabel = input.ReadBoolean(new double[0]);
            this.showLegend = input.ReadBoolean(new double[0]);
            this.showTileLabel = input.ReadBoolean(new double[0]);
            this.tileFormat = (DisplayFormat)((object)CSSerializer.ReadObject(input, new double[0]));
            this.width = input.ReadInt(new double[0]);
            base.ReadExternal(input);
        }
        public override void WriteExternal(AMFObjectOutput output)
        {
            double targetVersion = output.TargetVersion;
            double[] supportedVersions = new double[1];
            supportedVersions[0] = 1.2;
            // For an unsupported target none of the nine fields is written, so the receiver gets
            // only the base data.
            if (!VersionUtil.isSupportedByServer(targetVersion, supportedVersions))
            {
                base.WriteExternal(output);
                return;
            }
            CSSerializer.WriteObject(output, this.bgdBorder, new double[0]);
            CSSerializer.WriteObject(output, this.bgdFill, new double[0]);
            CSSerializer.WriteObject(output, this.groupFormat, new double[0]);
            // The raw int and booleans here match the ReadInt and ReadBoolean calls in
            // ReadExternal one for one.
            output.WriteInt(this.height, new double[0]);
            output.WriteBoolean(this.showGroupLabel, new double[0]);
            output.WriteBoolean(this.showLegend, new double[0]);
            output.WriteBoolean(this.showTileLabel, new double[0]);
            CSSerializer.WriteObject(output, this.tileFormat, new double[0]);
            // Width is the last own field, written as a raw int just before the base data.
            output.WriteInt(this.width, new double[0]);
            base.WriteExternal(output);
        }
        static TreemapViewDefn__TreemapProperties()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.treemap.TreemapViewDefn$TreemapProperties", "oracle.bi.ui.cs.svs.metadata.treemap.TreemapViewDefn__TreemapProperties");
        }
    }
}
