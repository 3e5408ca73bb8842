/*
 * Represents one step of a color ramp: a caption, a map style color and an integer id.
 * WriteExternal writes them only after a version 2 check and sends just base-class data to servers
 * that fail it. ReadExternal always reads all three and then the base data.
 */
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.svs.metadata.visualformats;

namespace oracle.bi.ui.cs.svs.metadata.visualformats 
{
		[ClientVersion(2)]
		public class RampStyle__RampItem : AbstractXMLizable, IExternalizable 
		{
				private Caption caption;
				private MapStyleDef color;
				private int id;
				public Caption Caption {
						get {
								return caption;
						}
						set {
								this.caption = value;
						}
				}
				public MapStyleDef Color {
						get {
								return color;
						}
						set {
								this.color = value;
						}
				}
				public int Id {
						get {
								return id;
						}
						set {
								this.id = value;
						}
				}

				public override void ReadExternal(AMFObjectInput input) 
				{
						caption = (Caption)CSSerializer.ReadObject(input);
						color = (MapStyleDef)CSSerializer.ReadObject(input);
						// The id is read as a raw int, not through CSSerializer, to match the
						// WriteInt call in WriteExternal; the two must change together.
						id = input.ReadInt();
						base.ReadExternal(input);
				}
				public override void WriteExternal(AMFObjectOutput output) 
				{
						double targetVersion = output.TargetVersion;
						if (!VersionUtil.isSupportedByServer(targetVersion, 2)) 
						{
								base.WriteExternal(output);
								return;
						}
						CSSerializer.WriteObject(output, caption);
						CSSerializer.WriteObject(output, color);
						output.WriteInt(id);
						base.WriteExternal(output);
				}
				static RampStyle__RampItem()
				{
						CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.visualformats.RampStyle$RampItem", "oracle.bi.ui.cs.svs.metadata.visualformats.RampStyle__RampItem");
				}
		}
}
