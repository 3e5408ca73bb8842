/*
 * Describes how a visualization varies color: whether thresholds may be edited, a nullable bin
 * format type, a bin count, a ramp style and a view-type tag. The boolean and the int go through
 * the stream's own calls, while the nullable enum, the RampStyle and the string go through
 * CSSerializer. Servers that fail the version 2 check receive only base data, but ReadExternal
 * always reads all five fields.
 */
using System;
using oracle.bi.ui.cs.fwk.common;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.metadata.visualformats;
using oracle.bi.ui.cs.svs.model;
using oracle.bi.ui.cs.svs.model.expression;

namespace oracle.bi.ui.cs.svs.metadata.visualformats 
{
		[ClientVersion(2)]
		public class VaryColor : AbstractXMLizable, IExternalizable 
		{
				private bool allowThresholdEdit;
				private VaryColor__BinFormatType? binType;
				private int numBins;
				private RampStyle rampStyle;
				private String viewTypeRelatedTag;
				public bool AllowThresholdEdit {
						get {
								return allowThresholdEdit;
						}
						set {
								this.allowThresholdEdit = value;
						}
				}
				public VaryColor__BinFormatType? BinType {
						get {
								return binType;
						}
						set {
								this.binType = value;
						}
				}
				public int NumBins {
						get {
								return numBins;
						}
						set {
								this.numBins = value;
						}
				}
				public RampStyle RampStyle {
						get {
								return rampStyle;
						}
						set {
								this.rampStyle = value;
						}
				}
				public String ViewTypeRelatedTag {
						get {
								return viewTypeRelatedTag;
						}
						set {
								this.viewTypeRelatedTag = value;
						}
				}
				public override void ReadExternal(AMFObjectInput input) 
				{
						allowThresholdEdit = input.ReadBoolean();
						// binType is nullable, so it is read as an object and cast to the nullable
						// enum; if the serializer returns null, the cast yields null rather than a
						// default enum member.
						binType = (VaryColor__BinFormatType?)CSSerializer.ReadObject(input);
						numBins = input.ReadInt();
						rampStyle = (RampStyle)CSSerializer.ReadObject(input);
						viewTypeRelatedTag = (String)CSSerializer.ReadObject(input);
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
						// The field order here (boolean, bin type, int, ramp style, tag) must
						// match ReadExternal exactly.
						output.WriteBoolean(allowThresholdEdit);
						CSSerializer.WriteObject(output, binType);
						output.WriteInt(numBins);
						CSSerializer.WriteObject(output, rampStyle);
						CSSerializer.WriteObject(output, viewTypeRelatedTag);
						base.WriteExternal(output);
				}
				static VaryColor()
				{
						CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.visualformats.VaryColor", "oracle.bi.ui.cs.svs.metadata.visualformats.VaryColor");
				}
		}
}
