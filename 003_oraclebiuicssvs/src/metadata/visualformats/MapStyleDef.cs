/*
 * Holds a map style as three strings (a color class, a fill and a tag) and serializes them over
 * AMF. Writing is gated on a version 2 check against the target server, matching the ClientVersion
 * attribute. Reading always expects all three values before the base class's data.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.format;
using oracle.bi.ui.cs.svs.metadata.visualformats;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.expression;

namespace oracle.bi.ui.cs.svs.metadata.visualformats 
{
		[ClientVersion(2)]
		public class MapStyleDef : AbstractXMLizable, IExternalizable 
		{
				private String colorClass;
				private String fill;
				private String tag;
				public String ColorClass {
						get {
								return colorClass;
						}
						set {
								this.colorClass = value;
						}
				}
				public String Fill {
						get {
								return fill;
						}
						set {
								this.fill = value;
						}
				}
				public String Tag {
						get {
								return tag;
						}
						set {
								this.tag = value;
						}
				}
				public override void ReadExternal(AMFObjectInput input) 
				{
						colorClass = (String)CSSerializer.ReadObject(input);
						fill = (String)CSSerializer.ReadObject(input);
						tag = (String)CSSerializer.ReadObject(input);
						base.ReadExternal(input);
				}
				public override void WriteExternal(AMFObjectOutput output) 
				{
						double targetVersion = output.TargetVersion;
						// When the target server fails the version 2 check, only the base class's
						// data is written, and the three style strings are left out of the stream.
						if (!VersionUtil.isSupportedByServer(targetVersion, 2)) 
						{
								base.WriteExternal(output);
								return;
						}
						// The order here is colorClass, fill, tag, the same order in which
						// ReadExternal reads them.
						CSSerializer.WriteObject(output, colorClass);
						CSSerializer.WriteObject(output, fill);
						CSSerializer.WriteObject(output, tag);
						base.WriteExternal(output);
				}
				static MapStyleDef()
				{
						CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.visualformats.MapStyleDef", "oracle.bi.ui.cs.svs.metadata.visualformats.MapStyleDef");
				}
		}
}
