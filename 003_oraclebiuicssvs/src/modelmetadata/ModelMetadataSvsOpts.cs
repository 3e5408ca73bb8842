/*
 * Carries model metadata options on top of the common service options: whether to exclude
 * hierarchical columns, whether to include hidden items, whether to load lazily, and a non-lazy
 * depth. Writing is gated on a version 3 check against the target server, matching the
 * ClientVersion(3) attribute, and servers that fail it receive only the base options. ReadExternal
 * always reads the three booleans and the int before the base data.
 */
using System;
using oracle.bi.ui.cs.fwk.service;
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using oracle.bi.ui.cs.svs.modelmetadata;

namespace oracle.bi.ui.cs.svs.modelmetadata 
{
		[ClientVersion(3)]
		public class ModelMetadataSvsOpts : SvsOpts, IExternalizable 
		{
				private Boolean excludeHierarchicalColumns;
				private Boolean includeHidden;
				private Boolean lazy;
				private int nonLazyDepth;
				public Boolean ExcludeHierarchicalColumns {
						get {
								return excludeHierarchicalColumns;
						}
						set {
								this.excludeHierarchicalColumns = value;
						}
				}
				public Boolean IncludeHidden {
						get {
								return includeHidden;
						}
						set {
								this.includeHidden = value;
						}
				}
				public Boolean Lazy {
						get {
								return lazy;
						}
						set {
								this.lazy = value;
						}
				}
				public int NonLazyDepth {
						get {
								return nonLazyDepth;
						}
						set {
								this.nonLazyDepth = value;
						}
				}

				public override void ReadExternal(AMFObjectInput input) 
				{
						// The order is fixed to exclude hierarchical columns, include hidden,
						// lazy, then non-lazy depth, the same order WriteExternal emits. Because
						// the three flags are all booleans, swapping two of them would silently
						// mix up their values.
						excludeHierarchicalColumns = input.ReadBoolean();
						includeHidden = input.ReadBoolean();
						lazy = input.ReadBoolean();
						nonLazyDepth = input.ReadInt();
						base.ReadExternal(input);
				}
				public override void WriteExternal(AMFObjectOutput output) 
				{
						double targetVersion = output.TargetVersion;
						if (!VersionUtil.isSupportedByServer(targetVersion, 3)) 
						{
								base.WriteExternal(output);
								return;
						}
						output.WriteBoolean(excludeHierarchicalColumns);
						output.WriteBoolean(includeHidden);
						output.WriteBoolean(lazy);
						output.WriteInt(nonLazyDepth);
						base.WriteExternal(output);
				}
				static ModelMetadataSvsOpts()
				{
						CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.modelmetadata.ModelMetadataSvsOpts", "oracle.bi.ui.cs.svs.modelmetadata.ModelMetadataSvsOpts");
				}
		}
}
