/*
 * Describes a link to another metadata object: whether it is broken, its child definitions, the
 * target folder, path and type, plus an extended target type tagged with version 2. WriteExternal
 * emits broken, children, extensibleTargetObjType, targetFolder, targetObjType and targetPath in
 * that order, then the MetadataObjDefn state. ReadExternal reads the same sequence, so a new field
 * must go in at the same position in both methods. Only the extended target type is given a
 * version list ({2}); every other field gets an empty one.
 */
using oracle.bi.ui.cs.fwk.util;
using oracle.bi.ui.cs.fwk.util.amf;
using System.Collections.Generic;

namespace oracle.bi.ui.cs.svs.metadata
{
	public class MetadataObjLinkDefn : MetadataObjDefn, IExternalizable
	{
		private bool broken;
		private List<IMetadataObjDefn> children;
		[ClientVersion(new double[] { 2d })]
		private MetadataObjDefn__ExtensibleType extensibleTargetObjType;
		private FolderDefn targetFolder;
		/// <summary>
		/// A nullable enum that is boxed to object on write and cast back from the object read. A
		/// missing value therefore travels as null rather than as a default member.
		/// </summary>
		private MetadataObjDefn__Type? targetObjType;
		private string targetPath;

		public bool Broken
		{
			get
			{
				return this.broken;
			}
			set
			{
				broken = value;
			}
		}

		public List<IMetadataObjDefn> Children
		{
			get
			{
				return this.children;
			}
			set
			{
				children = value;
			}
		}

		public MetadataObjDefn__ExtensibleType ExtensibleTargetObjType
		{
			get
			{
				return this.extensibleTargetObjType;
			}
			set
			{
				extensibleTargetObjType = value;
			}
		}

		public FolderDefn TargetFolder
		{
			get
			{
				return this.targetFolder;
			}
			set
			{
				targetFolder = value;
			}
		}

		public MetadataObjDefn__Type? TargetObjType
		{
			get
			{
				return this.targetObjType;
			}
			set
			{
				targetObjType = value;
			}
		}

		public string TargetPath
		{
			get
			{
				return this.targetPath;
			}
			set
			{
				targetPath = value;
			}
		}

		public override void ReadExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput input)
		{
			// Read first because WriteExternal writes it first. The boolean uses the stream's own
			// ReadBoolean rather than CSSerializer.
			broken = input.ReadBoolean(new double[0]);
			children = (List<IMetadataObjDefn>)(object)CSSerializer.ReadGenericObject(input, typeof(List<IMetadataObjDefn>), new double[0]);
			oracle.bi.ui.cs.fwk.util.amf.AMFObjectInput objectInput = input;
			double[] versions1 = new double[1];
			versions1[0] = (double)2;
			extensibleTargetObjType = (MetadataObjDefn__ExtensibleType)(object)CSSerializer.ReadObject(objectInput, versions1);
			targetFolder = (FolderDefn)(object)CSSerializer.ReadObject(input, new double[0]);
			targetObjType = (MetadataObjDefn__Type?)(object)CSSerializer.ReadObject(input, new double[0]);
			targetPath = (string)(object)CSSerializer.ReadObject(input, new double[0]);
			base.ReadExternal(input);
		}

		public override void WriteExternal(oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput output)
		{
			output.WriteBoolean(broken, new double[0]);
			oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput objectOutput1 = output;
			List<IMetadataObjDefn> value1 = children;
			double[] versions1 = new double[0];
			CSSerializer.WriteObject(objectOutput1, (object)value1, versions1);
			oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput objectOutput2 = output;
			MetadataObjDefn__ExtensibleType value2 = extensibleTargetObjType;
			double[] versions2 = new double[1];
			versions2[0] = (double)2;
			CSSerializer.WriteObject(objectOutput2, (object)value2, versions2);
			oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput objectOutput3 = output;
			FolderDefn value3 = targetFolder;
			double[] versions3 = new double[0];
			CSSerializer.WriteObject(objectOutput3, (object)value3, versions3);
			oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput objectOutput4 = output;
			MetadataObjDefn__Type? value4 = targetObjType;
			double[] versions4 = new double[0];
			CSSerializer.WriteObject(objectOutput4, (object)value4, versions4);
			oracle.bi.ui.cs.fwk.util.amf.AMFObjectOutput objectOutput5 = output;
			string value5 = targetPath;
			double[] versions5 = new double[0];
			CSSerializer.WriteObject(objectOutput5, (object)value5, versions5);
			base.WriteExternal(output);
		}

		static MetadataObjLinkDefn()
		{
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.MetadataObjLinkDefn", "oracle.bi.ui.cs.svs.metadata.MetadataObjLinkDefn");
			// Maps the server's MetadataObjDefn name to the IMetadataObjDefn interface. That
			// interface is the element type of the children list read by ReadGenericObject.
			CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.MetadataObjDefn", "oracle.bi.ui.cs.svs.metadata.IMetadataObjDefn");
		}

	}
}
